/*
 * Gives access to a kernel object `Core` that is set up on first use, and to its named services.
 * It also converts document status values between text codes, the DocumentKonStatus enum and byte
 * levels. get_core is the entry point: it refuses when `installed` is false, initializes the
 * kernel through init_kernel, then fetches a service by name if one is given. The account,
 * representation and protocol helpers all build on it. Most kernel failures are swallowed and
 * become false, an empty string or zero.
 */
using DevExpress.XtraSplashScreen;
using Microsoft.CSharp.RuntimeBinder;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using RENBERIO.SysLib;
using System;
using System.IO;
using System.IO.Compression;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace DrasaVex.Client.Desktop
{
	public static partial class KELite
	{
		//функция выдает настоящий КЕ
		public static bool get_core(ref object core_object, string service_name = "")
		{
			// Because of short-circuiting, init_kernel runs only while kernel_inited is false, so
			// a failed initialization is tried again on the next call.
			if (installed == false) return false;
			//если не инициализировался КЕ
			if ((kernel_inited == false) && (init_kernel() == false)) return false;
			//получаем КЕ
			core_object = Core;
			//если нет вызываемого сервиса, то выходим
			if (service_name == "") return true;
			//выдаем запрошенный сервис
			try
			{
				// core_object already holds Core here, so if GetService throws, the caller gets
				// false while the ref still points at the kernel itself.
				core_object = Core.GetService(service_name);
				return true;
			}
			catch
			{
				return false;
			}
		}

		//подобрать имя временного файла событий
		public static void init_events_file()
		{
			bool oper_result = false;
			string s1 = "";

			//поиск имени уникального временного файла
			for (int i = 0; i < 100; i++)
			{
				// GetTempFileName creates an empty file, and deleting it leaves a fresh name that
				// nothing uses; up to 100 names are tried, and events_file gets the last one tried
				// even if no delete succeeded.
				s1 = Path.GetTempFileName();

				try
				{
					File.Delete(s1);
					oper_result = true;
				}
				catch { }

				if (oper_result == true) break;
			}

			events_file = s1;
		}

		//создать KE
		private static bool init_kernel()
		{
			try
			{
				// kernel_inited becomes true only when Initialize returns without throwing.
				Core.Initialize("Balans-2N", Application.ProductVersion);
				kernel_inited = true;
				return true;
			}
			catch
			{
				return false;
			}
		}

		//код статуса из KE
		public static byte DocumentKonStatus_Level(DocumentKonStatus KonStatus)
		{
			// Any status not listed returns 0, the same level as Created; Sent and
			// SendWithConfirmation share 7, and Sending (6) ranks below them, e.g. Delivered gives
			// 10 and Received gives 8.
			byte ret = 0;

			switch (KonStatus)
			{
				case DocumentKonStatus.ValidateWarnings:
					{
						ret = 13;
						break;
					}
				case DocumentKonStatus.Created:
					{
						ret = 0;
						break;
					}
				case DocumentKonStatus.Unprocessed:
					{
						ret = 1;
						break;
					}
				case DocumentKonStatus.Checking:
					{
						ret = 2;
						break;
					}
				case DocumentKonStatus.CheckedErrors:
					{
						ret = 3;
						break;
					}
				case DocumentKonStatus.CheckedWarnings:
					{
						ret = 4;
						break;
					}
				case DocumentKonStatus.CheckedOK:
					{
						ret = 5;
						break;
					}
				case DocumentKonStatus.Sent:
					{
						ret = 7;
						break;
					}
				case DocumentKonStatus.Sending:
					{
						ret = 6;
						break;
					}
				case DocumentKonStatus.SendWithConfirmation:
					{
						ret = 7;
						break;
					}
				case DocumentKonStatus.Delivered:
					{
						ret = 10;
						break;
					}
				case DocumentKonStatus.Received:
					{
						ret = 8;
						break;
					}
				case DocumentKonStatus.notProcessed:
					{
						ret = 9;
						break;
					}
				case DocumentKonStatus.ProcessedOK:
					{
						ret = 12;
						break;
					}
				case DocumentKonStatus.ProcessedWarnings:
					{
						ret = 11;
						break;
					}
				default:
					break;
			}

			return ret;
		}

		//код статуса из KE
		public static DocumentKonStatus DocumentKonStatusByKonturStatus(string KonturStatus)
		{
			// Input is lowercased with str.lcase before matching, and unknown text yields Created.
			// Several codes collapse into one status: "new" becomes Unprocessed, "sending" becomes
			// Sent and "delivered" becomes Received, so "Delivered" ends at level 8 rather than
			// 10.
			DocumentKonStatus ret = DocumentKonStatus.Created;

			switch (str.lcase(KonturStatus))
			{
				case "new":
					{
						ret = DocumentKonStatus.Unprocessed;
						break;
					}
				case "unprocessed":
					{
						ret = DocumentKonStatus.Unprocessed;
						break;
					}
				case "checkprocessing":
					{
						ret = DocumentKonStatus.Checking;
						break;
					}
				case "checkederrors":
					{
						ret = DocumentKonStatus.CheckedErrors;
						break;
					}
				case "checkedwarnings":
					{
						ret = DocumentKonStatus.CheckedWarnings;
						break;
					}
				case "checkedok":
					{
						ret = DocumentKonStatus.CheckedOK;
						break;
					}
				case "sent":
					{
						ret = DocumentKonStatus.Sent;
						break;
					}
				case "sending":
					{
						ret = DocumentKonStatus.Sent;
						break;
					}
				case "sendwithconfirmation":
					{
						ret = DocumentKonStatus.Sent;
						break;
					}
				case "delivered":
					{
						ret = DocumentKonStatus.Received;
						break;
					}
				case "received":
					{
						ret = DocumentKonStatus.Received;
						break;
					}
				case "notprocessed":
					{
						ret = DocumentKonStatus.notProcessed;
						break;
					}
				case "processedwarning":
					{
						ret = DocumentKonStatus.ProcessedWarnings;
						break;
					}
				case "processed":
					{
						ret = DocumentKonStatus.ProcessedOK;
						break;
					}
				case "protocol":
					{
						ret = DocumentKonStatus.ValidateWarnings;
						break;
					}
				default:
					break;
			}

			return ret;
		}

		public static bool has_active_accounts()
		{
			bool ret = false;
			dynamic accounts = null;

			if (get_active_accounts(ref accounts))
			{
				// ret turns true on the first element, but the loop still walks the whole
				// enumeration.
				dynamic e = accounts.GetEnumerator();
				while (e.MoveNext())
				{
					ret = true;
				}
			}

			return ret;
		}

		public static bool get_active_accounts(ref object accounts)
		{
			try
			{
				dynamic k = null;
				if (get_core(ref k, "AccountService") == false) return false;

				// Any exception from the service lookup or GetActiveAccounts returns false and
				// leaves accounts as it was.
				accounts = k.GetActiveAccounts();
			}
			catch
			{
				return false;
			}

			return true;
		}

		//проверка версии КЕ
		public static bool Check_KELiteVersion(int vers1, int vers2, int vers3)
		{
			// Compares the first three dot-separated numbers of KELiteVersion with the required
			// triple in order: "2.5.10" against (2,5,3) returns true, and against (2,6,0) returns
			// false; fewer than three parts or a non-numeric part gives false, and extra parts are
			// ignored.
			string[] ss = KELiteVersion.Split('.');

			if (ss.Count() < 3) return false;

			int v1, v2, v3;
			try
			{
				v1 = Int32.Parse(ss[0]);
				v2 = Int32.Parse(ss[1]);
				v3 = Int32.Parse(ss[2]);
			}
			catch
			{
				return false;
			}

			if (v1 > vers1) return true;

			if (v1 == vers1)
			{
				if (v2 > vers2) return true;
				if ((v2 == vers2) && (v3 >= vers3)) return true;
			}

			return false;
		}

		public static string get_ke_represent(dynamic one_doc)
		{
			bool can_get_it = false;
			dynamic k = null;

			if (get_core(ref k, "DocumentUserRepresentationService") == false) return "";

			// This check sits outside the try, so an exception thrown here reaches the caller.
			can_get_it = k.CanGetUserRepresentation(one_doc.Id);
			if (can_get_it == false) return "";

			try
			{
				return k.GetUserRepresentation(one_doc.Id);
			}
			catch
			{
				return "";
			}
		}

		public static void dc_save(string savepath, string konguid, string dc_type, string draft_do)
		{
			if (dc_type == "PFR")
			{
				// When use_ke_api returns true, a PFR container is not saved here at all; every
				// other dc_type goes to the FNS handler, with sfr set only for exactly "SFR".
				if (use_ke_api() == true) return;

				KELite_PFR_DC_Info o = new KELite_PFR_DC_Info();
				o.outer_save_dc(savepath, konguid, draft_do);
				o = null;
			}
			else
			{
				KELite_FNS_DC_Info o2 = new KELite_FNS_DC_Info(); if (dc_type == "SFR") o2.sfr = true; else o2.sfr = false;
				o2.outer_save_dc(savepath, konguid, draft_do);
				o2 = null;
			}
		}

		public static void Set_B2KELite_Waiter(ref SplashScreenManager SplashManager_)
		{
			// Keeps the manager in the shared static SplashManager1.
			SplashManager1 = SplashManager_;
		}


		public static int bunch_count(dynamic PFR_DC)
		{
			dynamic k;

			// A null container, or any failure while searching or counting, yields 0.
			if (PFR_DC == null) return 0;

			int res = 0;
			try
			{
				k = PFR_DC.FindDocumentsByType("bunch");
				res = k.Count;
			}
			catch { }
			return res;
		}

		public static string parse_pfr_result(dynamic PFR_DC)
		{
			// There are three results: "" when no reportProtocol is obtained, "+" when its
			// representation contains the positive-status phrase, and "-" otherwise, including an
			// empty representation.
			string s = "-";
			dynamic rep = null;

			try
			{
				rep = get_ke_data(PFR_DC, "reportProtocol");
			}
			catch { }

			if (rep == null) return "";

			string s3 = get_ke_represent(rep); //получили представление документа

			// Both sides are lowercased, so the match ignores case; only a str.instr position
			// above zero counts as found.
			if (str.instr(str.lcase(s3), "статус протокола: положительный") > 0) s = "+"; return s;
		}
	}
}
