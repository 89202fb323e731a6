/*
 * Turns a formalized XML document into a PDF print form through the Diadoc API and opens the
 * resulting PDFs. CanPrintDocument reads header attributes of the file through SAXContentHandler
 * and sets DocumentType from the KND code. ToPdfFile then sends the file bytes with that
 * DocumentType, polls the service until the form is ready, and saves it next to the source or into
 * a given folder. Paths of saved PDFs collect in fResultFiles, which View reads to open them in
 * the shell. The auth token comes from the cache in mDiadocOptions, or from the DiadocAutorization
 * dialog when it is missing or stale.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;
using Diadoc.Api;
using Diadoc.Api.Proto;
using Diadoc.Api.Cryptography;

namespace DrasaVex.Client.PrintDoc.PrnServices
{
	/// <summary> ручная визуализация xml-файла на сервере      diadoc-api.kontur.ru      
	/// </summary> <remarks>      Курс на визуализацию в Диадок
	///   https://help.kontur.ru/50320/doc/Old/spravochnik-po-formatu-diadoc-2015-03-02/viztemplates
	/// 
	///   Свободные члены
	///   https://help.kontur.ru/50320/doc/%D1%81%D0%B2%D0%BE%D0%B1%D0%BE%D0%B4%D0%BD%D1%8B%D0%B5-%D1%87%D0%BB%D0%B5%D0%BD%D1%8B
	/// </remarks>
	public class ApiDiadocKonturruPdf
	{
		/// <summary>
		/// One sleep step of the polling loop in ToPdfFile; the countdown there is counted in these
		/// steps, so each unit of RetryAfter is waited as one second.
		/// </summary>
		private const int cПродолжительностьОднойСекунды = 1000; // Продолжительность одной секунды в миллисекундах

		private string fAuthToken; // авторизационная строка токена 
		/// <summary>
		/// Message of the latest ToPdfFile call; it is copied to the caller's rErrorMessage only
		/// when not empty.
		/// </summary>
		private string fErrorMessage;

		/// <summary>
		/// Paths of PDFs saved by the latest ToPdfFile call; it is recreated empty on each call and
		/// read by View, so View opens only the last batch.
		/// </summary>
		private Collection<string> fResultFiles;

		public string SourceFile;

		// параметры файла
		public string File_IdFile;	// Идентификатор файла
		public string File_VersForm;
		public string File_Doc_KND;
		public string File_Doc_Func;

		public DocumentType DocumentType;

		/// <summary>
		/// Raised once per second while ToPdfFile waits for a print form; aRetryAfter is the number
		/// of seconds left before the next poll, and setting rCancel to true stops the wait with a
		/// cancellation message.
		/// </summary>
		public delegate void GetIterationHandler(int aRetryAfter, ref bool rCancel);
		public event GetIterationHandler GetIteration;

		public bool CanPrintDocument(string aSourceFile, out string rErrorMessage)
		{
			bool CanPrintDocument = false;

			var aSax = new SAXContentHandler();

			// All parsed fields are reset first, so a missing or unsupported file leaves no values
			// from a previous call.
			SourceFile = "";

			// параметры файла
			File_IdFile = "";
			File_VersForm = "";
			File_Doc_KND = "";
			File_Doc_Func = "";

			DocumentType = DocumentType.UnknownDocumentType;

			if (File.Exists(aSourceFile))
			{
				// Parse errors are not caught here; RunParsing only closes its reader in a finally
				// block, so malformed XML raises to the caller.
				aSax.RunParsing(aSourceFile);

				rErrorMessage = "";
				SourceFile = aSourceFile;

				// параметры файла
				File_IdFile = aSax.IdFile;
				File_VersForm = aSax.VersForm;
				File_Doc_KND = aSax.KND;
				File_Doc_Func = aSax.Func;

				// Only these two KND codes are accepted, and both map to DocumentType.Invoice; any
				// other code returns false with an empty rErrorMessage.
				switch (File_Doc_KND)
				{
					case "1115131": 
						// Счет-фактура № XXX
						DocumentType = DocumentType.Invoice;
						CanPrintDocument = true;
						break;

					case "1115132": 
						// Корректировочный счет-фактура № XXX к счету-фактуре № YYY
						DocumentType = DocumentType.Invoice;
						CanPrintDocument = true;
						break;
				} // switch File_Doc_KND

			}
			else
			{
				rErrorMessage = "Файл \"" + aSourceFile + "\" не найден.";
			}

			return CanPrintDocument;
		}

		public void View()
		{
			// Nothing happens before the first ToPdfFile call. Only entries whose extension,
			// compared in lower case, is .pdf are opened.
			if (fResultFiles != null)
			{
				string anUrlAdres;

				foreach (var afile in fResultFiles)
				{
					anUrlAdres = afile;

					anUrlAdres = Path.GetExtension(anUrlAdres);

					if (Strings.LCase(anUrlAdres) == ".pdf")
					{
						if (File.Exists(afile))
						{
							OpenByShell(afile);
						}
						else
						{
							MessageBox.Show("Что-то пощло не так:\r\nФайл \"" + afile + "\" вроде был сформирован, но программа его не видит (исчез).", "Визуализация с помощью diadoc-api.kontur.ru.");
						}
					}
				} // foreach   
			}

		} // View

		private void OpenByShell(string aFileName)
		{
			var aProcess = new System.Diagnostics.Process();
			aProcess.StartInfo.FileName = aFileName;
			// Shell execution opens the PDF with whatever application is associated with its
			// extension.
			aProcess.StartInfo.UseShellExecute = true;
			aProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
			aProcess.Start();
		}

		public bool ToPdfFile(object aSource, string aTargetPath, string aTargetName, ref string rErrorMessage, ref Collection<string> rResultFiles)
		{
			bool isFilePdfRezult = false;
			string aResultSourceFile;
			string aTargetPath1, aFileName, aFileName1;
			string aFileName2;
			string errors = "";
			var aCursor = Cursor.Current;
			Application.DoEvents();

			fResultFiles = new Collection<string>();

			fErrorMessage = "";

			// The dynamic conversion requires aSource to hold a string at run time; any other type
			// throws a runtime binder exception.
			string aSource1 = (dynamic)aSource;

			aResultSourceFile = "";
			// Checks run in order (empty name, missing file, validity), and the first failure sets
			// the message and skips the service call.
			if (aSource1 == "")
			{
				fErrorMessage = "Не задан исходный(ые) файл(ы).";
			}
			else if (!File.Exists(aSource1))
			{
				fErrorMessage = "Не найден исходный файл:\r\n\"" + aSource1 + "\".";
			}
			else if (!IsValide(aSource1, ref errors))
			{
				fErrorMessage = errors;
			}
			else
			{
				aResultSourceFile = aSource1;

				byte[] aDataAsByte;

				DiadocApi aDiadocApi;
				PrintFormResult aPrintFormResult;
				string aPrintFileName;
				int aReTryAfter;
				bool isCanceled;
				string aFilePath;

				// обработка операции
				aDataAsByte = File.ReadAllBytes(aResultSourceFile);

				// The token is obtained before the API client is built. An empty token means the
				// cached one was unusable and the login dialog was cancelled or failed.
				fAuthToken = GetDiadocAuthToken(ref errors, false);

				if (fAuthToken == "")
				{
					fErrorMessage = "Не удалось подключится в Диадок.\r\n";
					fErrorMessage = fErrorMessage + errors;
				}
				else
				{
					WinApiCrypt aWinApiCrypt = new WinApiCrypt();

					aDiadocApi = new DiadocApi(mDiadocOptions.Get_KeyDiadocAPI(), mDiadocOptions.Get_DiadocServerURL(), aWinApiCrypt);

					bool isError;
					string aExceptionMessage;

					isError = false;
					aExceptionMessage = "";
					aPrintFileName = "";

					try
					{
						// The call returns an id of a print-form job, not the PDF itself. An empty
						// id skips the wait, and the method returns false without setting an error
						// message.
						aPrintFileName = aDiadocApi.GeneratePrintFormFromAttachment(fAuthToken, DocumentType, aDataAsByte, null);
					}
					catch (Exception anException)
					{
						isError = true;
						aExceptionMessage = anException.Message;
						var aSource2 = anException.Source;
					}

					if (isError)
					{
						fErrorMessage = "При обращении к .GeneratePrintFormFromAttachment произошла ошибка:\r\n\"" + aExceptionMessage + "\"";
					}
					else
					{
						if (aPrintFileName != "")
						{
							isCanceled = false;

							// дожидаемся формирования печатной формы

							aReTryAfter = 1; // Продолжительность одной секунды

							for (;;)
							{
								System.Threading.Thread.Sleep(cПродолжительностьОднойСекунды);

								aReTryAfter = aReTryAfter - 1;
								if (aReTryAfter > 0)
								{
									// посмотреть на прогресс формирования печатной формы

									if (GetIteration != null)
									{
										GetIteration(aReTryAfter, ref isCanceled);
									}
									if (!isCanceled)
									{
										continue;
									}
									else
									{
										// пользователь прервал формирование
										fErrorMessage = "Формирование прервано пользователем.";
										break;
									}
								}

								// Reset before each poll so that a failed call leaves no result
								// from the previous poll.
								aPrintFormResult = null;
								try
								{
									aPrintFormResult = aDiadocApi.GetGeneratedPrintForm(fAuthToken, aPrintFileName);
								}
								catch (Exception anException1)
								{
									isError = true;
									aExceptionMessage = anException1.Message;
									var s = anException1.Source;
								}

								if (isError)
								{
									fErrorMessage = "Сервис diadoc-api.kontur.ru не смог сформировать печатную форму.";
									// A parse failure on the server is recognised by this fragment
									// of the exception text and turned into a hint to run the
									// document checks; any other failure shows the raw text.
									if (_Lib2.Pos("AdditionalMessage=Bad document content. Could not parse", aExceptionMessage) > 0)
									{
										fErrorMessage = fErrorMessage + " Неправильное содержимое xml-файла." + "\r\n";
										fErrorMessage = fErrorMessage + "\r\n" + "Проверьте документ по контрольным соотношениям (F8) и проведите форматно-логический контроль (F9).";
									}
									else
									{
										fErrorMessage = fErrorMessage + "\r\n\"" + aExceptionMessage + "\"";
									}

									break;
								}

								if (aPrintFormResult.HasContent)
								{
									// сохраняем резудьтат формирования в pdf-файл

									// путь для формирования
									aFilePath = Path.GetDirectoryName(aResultSourceFile);

									// файл-оригинал
									aFileName = Path.GetFileNameWithoutExtension(aResultSourceFile);

									// путь для сохранения результата
									if (aTargetPath != "")
									{
										// With empty defaults, aTargetPath falls back to the
										// source folder and aTargetName to the source name plus
										// _diadoc, so C:\in\a.xml becomes C:\in\a_diadoc.pdf.
										aTargetPath1 = aTargetPath;
									}
									else
									{
										aTargetPath1 = aFilePath;
									}

									// имя файла с результатом
									if (aTargetName != "")
									{
										aFileName1 = aTargetName;
									}
									else
									{
										aFileName1 = aFileName +  "_diadoc";
									}
									aFileName2 = aTargetPath1 + "\\" + aFileName1 + ".pdf";

									try
									{
										aPrintFormResult.Content.SaveToFile(aFileName2);
									}
									catch (Exception anException2)
									{
										isError = true;
										aExceptionMessage = anException2.Message;
										var s1 = anException2.Source;
									}

									if (isError)
									{
										fErrorMessage = "При обращении к PrintFormResult.Content.SaveToFile произошла ошибка:\r\n\"" + aExceptionMessage + "\"";
										break;
									}

									// Existence of the file after saving is the success flag; this
									// is the only place the method's result becomes true.
									isFilePdfRezult = File.Exists(aFileName2);

									if (!isFilePdfRezult)
									{
										fErrorMessage = "После сохранения файла " + aFileName2 + " Файл не обнаружен.";
										break;
									}

									fResultFiles.Add(aFileName2);

									// The caller's collection is created when null and otherwise
									// appended to, so repeated calls accumulate their results.
									if (rResultFiles == null)
									{
										rResultFiles = new Collection<string>();
										rResultFiles.Add(aFileName2);
									}
									else
									{
										rResultFiles.Add(aFileName2);
									}

									break;
								}
								else
								{
									// No content yet, so the server's RetryAfter becomes the new
									// countdown in seconds.
									aReTryAfter = aPrintFormResult.RetryAfter;
								}
							} //  for
						}
					}
				}
			}

			// On success rErrorMessage keeps whatever value the caller passed in.
			if (fErrorMessage != "")
			{
				rErrorMessage = fErrorMessage;
			}

			// Restores the cursor captured on entry, whichever branch ended the work.
			Cursor.Current = aCursor;

			return isFilePdfRezult;
		} // ToPdfFile

		/// <summary>
		/// Returns the cached token unless aForced is set, the cache is empty, or the token is
		/// older than 0.98 of a day in OLE Automation time (about 23 hours 31 minutes). For
		/// example, a token stored at time T is renewed once now exceeds T + 0.98.
		/// </summary>
		public string GetDiadocAuthToken(ref string rErrors, bool aForced = false)
		{
			string GetDiadocAuthToken;

			var aNow = DateTime.Now;
			double anAuthTokenTime;
			bool aRenew;
			bool isAutentificate;

			GetDiadocAuthToken = "";

			aRenew = aForced;

			if (!aRenew)
			{
				GetDiadocAuthToken = mDiadocOptions.Get_AuthToken();
				if (GetDiadocAuthToken == "")
				{
					aRenew = true;
				}
				else
				{
					anAuthTokenTime = mDiadocOptions.Get_AuthTokenTime();

					aRenew = aNow.ToOADate() > anAuthTokenTime + 0.98;
				}
			}

			// Renewal shows the login dialog, which stores the new token itself; it is then read
			// back from the options, and a cancelled dialog yields an empty string.
			if (aRenew)
			{
				GetDiadocAuthToken = "";

				// авторизация в Диадок
				var aDiadocAutorization = new DiadocAutorization();
				isAutentificate = aDiadocAutorization.Execute();

				if (isAutentificate)
				{
					GetDiadocAuthToken = mDiadocOptions.Get_AuthToken();
				}
			}

			return GetDiadocAuthToken;

		} // GetDiadocAuthToken

		public bool IsValide(string aSourceFile, ref string rError)
		{
			//  Определяем действительность документа

			bool IsValide;

			IsValide = true;

			rError = "";

			return IsValide;
		}

		private bool isVSAX3Installed()
		{
			bool isVSAX3Installed;

			isVSAX3Installed = true;

			return isVSAX3Installed;
		}

    } // class ApiDiadocKonturruPdf

} // namespace DrasaVex.Client.PrintDoc.PrnServices
