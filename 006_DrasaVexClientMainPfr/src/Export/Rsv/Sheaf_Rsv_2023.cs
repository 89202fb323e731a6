/*
 * Writes one XML calculation file in Windows-1251 from a master document, its cell storage and
 * per-person subdocuments. DoStartSheaf reads the liquidation flag, place code and period, then
 * creates the file named by the generated ID. It writes the Файл/Документ header with taxpayer and
 * signer, opens РасчетСВ and emits the first cell-driven sections. Each ExportSheet call appends
 * one ПерсСвСтрахЛиц element inside the still-open РасчетСВ. DoEndOfSheetAdding writes the last
 * cell-driven section and closes all three open nodes. fVer picks the schema, form version and
 * engine identifier together.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using System;
using System.IO;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
	internal class Sheaf_Rsv_2023 : PfrExportSheafBase
	{
		protected const string cFormVersion502 = "5.02";
		protected const string cFormVersion503 = "5.03";
		protected const string cFormVersion504 = "5.04";
		protected const string cFormVersion505 = "5.05";
		protected const string cFormVersion506 = "5.06";
		protected const string cKnd = "1151111";
		/// <summary>
		/// Set in DoStartSheaf; every cell read below goes through fKprCells, so DoStartSheaf must
		/// run before any other writer.
		/// </summary>
		protected Master_Rsv_2023 fMyMaster;
		protected IKprCellsStorage fKprCells;		
		protected string fFileID;		
		/// <summary>
		/// True when cell (60, 5, 2, 0, 0) holds a non-empty string; it switches GetPeriodCode to
		/// the liquidation codes and adds СвРеоргЮЛ for legal persons.
		/// </summary>
		protected bool fIsLiquidation;
		protected string fPlaceCode;
		protected int fPeriodYear;
		protected string fPeriodCode;
		/// <summary>
		/// False unless the options record turns it on; when true, every month of every record is
		/// written, including months whose sums are all zero.
		/// </summary>
		protected bool fExportAllMonths;
		/// <summary>
		/// Only matters together with RootRec.IsCancelling in ExportSheet.
		/// </summary>
		protected bool fIsCorrection;

		protected EnVer fVer;

		#region Вспомогательные методы

		protected override void BeforeStartSheaf()
		{
			base.BeforeStartSheaf();

			fVer = EnVer.v506;
		}

		protected override void FillSchemaInfo()
		{
			base.FillSchemaInfo();

			// Both v506 and any other value, None included, fall to the 5.06 schema, so only v505
			// selects the older one.
			switch (fVer)
			{
				case EnVer.v505:
					Result.Schema = "NO_RASCHSV_1_162_00_05_05_03.xsd";
					break;
				case EnVer.v506:
				default:
					Result.Schema = "NO_RASCHSV_1_162_00_05_06_04.xsd";
					break;
			}

			Result.SchemaCheckMethod = SchemaCheckMethod.Schematron;
		}

		protected override void DoStartSheaf(Object aAddInfo)
		{
			// Requires a Master_Rsv_2023 master, since KprCells and OptionsRec are read from it.
			fMyMaster = (Master as Master_Rsv_2023);
			fKprCells = fMyMaster.KprCells;

			fIsLiquidation = KprCellsStorageEx.GetString(fKprCells, 60, 5, 2, 0, 0).NotNullOrEmpty();
			fPlaceCode = KprCellsStorageEx.GetString(fKprCells, 60, 610, 2, 0, 0);
			fPeriodYear = Master.Doc.Period.Year;
			// Depends on fIsLiquidation from the line above, so these assignments must keep their
			// order.
			fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature);
			fIsCorrection = Master.Doc.IsCorrection();

			fExportAllMonths = false;

			if (fMyMaster.OptionsRec != null)
			{
				fExportAllMonths = fMyMaster.OptionsRec.ExportAllMonths;
			}

			// Generated before WriteHeader because the header writes this same value as ИдФайл,
			// and it also names the file in Master.Folder.
			fFileID = GenerateFileIDForImns("NO_RASCHSV_");
			var fname = Path.Combine(Master.Folder, fFileID + ".xml");

			OpenXml(fname, Stuff.Windows1251);

			// Файл, Документ and РасчетСВ stay open across all ExportSheet calls and are closed
			// only in DoEndOfSheetAdding.
			fXml.StartXml();
			WriteHeader();
			fXml.OpenNode("РасчетСВ");

			WriteKprSections1();
		}

		protected override void DoEndOfSheetAdding()
		{
			// The last cell-driven section must come after every person element and before
			// РасчетСВ closes.
			WriteKprSections2();

			fXml.CloseNode("РасчетСВ");
			fXml.CloseNode("Документ");
			fXml.CloseNode("Файл");

			fXml.EndXml();
		}
		#endregion

		public override void ExportSheet(ISDRootRecord aRecord, Int64 aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
		{
			RootRec lRec = aRecord as RootRec;
			bool lIsCancelling = false;
			// A record is annulled only inside a correction document; in a primary document its
			// IsCancelling flag is ignored.
			if (fIsCorrection && lRec.IsCancelling)
			{
				lIsCancelling = true;
			}

			using (OpenSubdocRange(aSubDocID, "main"))
			{
				fXml.OpenNode("ПерсСвСтрахЛиц");
				if (lIsCancelling)
				{
					fXml.AddAttribute("ПрАннулир", "1");
				}

				fXml.OpenNode("ДанФЛПолуч");//ОбязПлатСВ 6.2
				fXml.AddAttributeN("ИННФЛ", lRec.Inn);
				fXml.AddAttribute("СНИЛС", lRec.Snils);
				fXml.AddAttribute("ДатаРожд", lRec.BirthDate.StableToString());

				fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(lRec.CitizenshipID));
				fXml.AddAttribute("Пол", GenderToCode(lRec.Gender));

				fXml.AddAttribute("КодВидДок", PassportTypesDict.GetCodeByID(lRec.CertType));
				fXml.AddAttribute("СерНомДок", lRec.SeriesNumber);

				WriteFioForImns(lRec.Surname, lRec.Name, lRec.Patronymic, EnWriteFio.wfNNN);
				fXml.CloseNode();

				// An annulled person gets only the identity block and the ПрАннулир mark, with no
				// payment data.
				if (!lIsCancelling)
				{
					WritePayments(lRec);
				}

				fXml.CloseNode();
			}
		}

		/// <summary>
		/// Any gender other than Male or Female maps to an empty string.
		/// </summary>
		private static string GenderToCode(BioGender aValue)
		{
			switch (aValue)
			{
				case BioGender.Male:
					return "1";
				case BioGender.Female:
					return "2";
			}

			return "";
		}

		#region Запись заголовков
		private void WriteHeader()
		{
			fXml.OpenNode("Файл");

			switch (fVer)
			{
				case EnVer.v505:
					fXml.AddAttribute("ВерсФорм", cFormVersion505);
					break;
				case EnVer.v506:
				default:
					fXml.AddAttribute("ВерсФорм", cFormVersion506);
					break;
			}

			fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
			fXml.AddAttribute("ИдФайл", fFileID);

			fXml.OpenNode("Документ");

			fXml.AddAttribute("КНД", cKnd);
			fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
			fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber.StableToString());
			fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
			fXml.AddAttribute("Период", fPeriodCode);
			fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
			fXml.AddAttribute("ПоМесту", fPlaceCode);

			#region Запись данных о плательщике
			Write_Taxpayer();
			#endregion

			WriteSigner();
		}

		/// <summary>
		/// Examples: a non-liquidation Quartal3 gives "33"; a liquidation legal person in Quartal4
		/// gives "90". A month that is not a quarter, or a liquidation for a nature that is neither
		/// legal nor private, gives "00".
		/// </summary>
		private String GetPeriodCode(Period aPeriod, Boolean aIsLiquidation, PersonNature aNature)
		{
			if (!aIsLiquidation)
			{
				switch (aPeriod.Month)
				{
					case B2WMonth.Quartal1:
						return "21";
					case B2WMonth.Quartal2:
						return "31";
					case B2WMonth.Quartal3:
						return "33";
					case B2WMonth.Quartal4:
						return "34";
				}

				return "00";
			}
			else
			{
				switch (aNature)
				{
					case PersonNature.LegalPerson:
						switch (aPeriod.Month)
						{
							case B2WMonth.Quartal1:
								return "51";
							case B2WMonth.Quartal2:
								return "52";
							case B2WMonth.Quartal3:
								return "53";
							case B2WMonth.Quartal4:
								return "90";
						}
						break;
					case PersonNature.PrivatePerson:
						switch (aPeriod.Month)
						{
							case B2WMonth.Quartal1:
								return "83";
							case B2WMonth.Quartal2:
								return "84";
							case B2WMonth.Quartal3:
								return "85";
							case B2WMonth.Quartal4:
								return "86";
						}
						break;
				}
			}
			return "00";
		}

		private void Write_Taxpayer()
		{
			fXml.OpenNode("СвНП");

			fXml.AddAttributeN("СрЧисл", KprCellsStorageEx.GetNuInt(fKprCells, 60, 21, 2, 0, 0));
			fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);

			// For any other nature, СвНП carries only the СрЧисл and Тлф attributes.
			switch (Master.Subjects.Tp.Nature)
			{
				case PersonNature.LegalPerson:
					Write_Taxpayer_Legal();
					break;
				case PersonNature.PrivatePerson:
					Write_Taxpayer_PrivatePerson();
					break;
				default:
					break;
			}

			fXml.CloseNode();
		}

		private void Write_Taxpayer_Legal()
		{
			fXml.OpenNode("НПЮЛ");

			fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
			fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
			fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);

			// Written only for liquidation; its three values come from rows 7, 8 and 10 of the
			// same cell block.
			if (fIsLiquidation)
			{
				fXml.OpenNode("СвРеоргЮЛ");

				fXml.AddAttribute("ФормРеорг", KprCellsStorageEx.GetString(fKprCells, 60, 7, 2, 0, 0));
				fXml.AddAttributeN("ИННЮЛ", KprCellsStorageEx.GetString(fKprCells, 60, 8, 2, 0, 0));
				fXml.AddAttributeN("КПП", KprCellsStorageEx.GetString(fKprCells, 60, 10, 2, 0, 0));

				fXml.CloseNode();
			}

			fXml.CloseNode(); // тег "НПЮЛ"
		}

		private void Write_Taxpayer_PrivatePerson()
		{
			fXml.OpenNode("НПФЛ");

			fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
			WriteFioForImns(Master.Subjects.Tp.Fio, "ФИО", EnWriteFio.wfNNN);

			fXml.CloseNode(); // тег "НПФЛ"
		}
		#endregion

		private void WriteSigner()
		{
			fXml.OpenNode("Подписант");

			#region Подписи

			// Only the first signer is used. Boss writes ПрПодп "1" with the name; any other type
			// writes "2", adds the name only when filled, and always adds СвПред.
			var lSigner = Master.Subjects.Signers.FirstOrDefault();

			if (lSigner != null)
			{
				if (lSigner.SignerType == KprSignType.Boss)
				{
					fXml.AddAttribute("ПрПодп", "1");
					WriteFioForImns(lSigner.Fio, EnWriteFio.wfNNN);
				}
				else
				{
					fXml.AddAttribute("ПрПодп", "2");
					if (!lSigner.Fio.IsEmpty())
					{
						WriteFioForImns(lSigner.Fio, EnWriteFio.wfNNN);
					}

					fXml.OpenNode("СвПред");
					fXml.AddAttribute("НаимДок", lSigner.PresentDoc);
					fXml.AddAttributeN("НаимОрг", lSigner.PresentOrgName);
					fXml.CloseNode();
				}
			}
			else
			{
				// A warning only: export goes on and an empty Подписант node is still written.
				AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");
			}
			#endregion

			fXml.CloseNode();
		}

		private void WritePayments(RootRec aRecord)
		{
			bool lHasMainRecs;
			bool lHasAddRecs;
			if (fExportAllMonths)
			{
				lHasMainRecs = aRecord.MainRecs.Count > 0;
				lHasAddRecs = aRecord.AddRecs.Count > 0;
			}
			else
			{
				// Without ExportAllMonths, a record counts only when at least one of its three
				// months has a nonzero sum. If neither list qualifies, the method returns and no
				// payment block is written at all.
				lHasMainRecs = aRecord.MainRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
				lHasAddRecs = aRecord.AddRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
			}

			if (!lHasMainRecs && !lHasAddRecs)
			{
				return;
			}

			// Past the early return, СвВыпл is opened even when only additional records qualify,
			// so it can end up with no children.
			fXml.OpenNode("СвВыплСВОПС");
			fXml.OpenNode("СвВыпл");

			foreach (MainRec lMain in aRecord.MainRecs)
			{
				for (Int32 lOffset = 1; lOffset <= 3; lOffset++)
				{
					// Example: a main record with nonzero sums only in month 2 yields one СвВыплМК
					// with Месяц="2" when ExportAllMonths is off, and three elements when it is
					// on.
					if (fExportAllMonths || !lMain.IsMonthContainsOnlyZeroSums(lOffset))
					{
						fXml.OpenNode("СвВыплМК");
						fXml.AddAttribute("Месяц", lOffset.StableToString());
						fXml.AddAttribute("КодКатЛиц", lMain.Code);

						// СумВыпл is always written; the following three amounts appear only when
						// nonzero.
						fXml.AddAttribute("СумВыпл", lMain.GetFees(lOffset).StableToString(2, true));
						if (lMain.GetBase(lOffset) != 0m)
						{
							fXml.AddAttribute("ВыплОПС", lMain.GetBase(lOffset).StableToString(2, true));
						}

						if (lMain.GetCivilBase(lOffset) != 0m)
						{
							fXml.AddAttribute("ВыплОПСДог", lMain.GetCivilBase(lOffset).StableToString(2, true));
						}

						if (lMain.GetTax(lOffset) != 0m)
						{
							fXml.AddAttribute("НачислСВ", lMain.GetTax(lOffset).StableToString(2, true));
						}

						fXml.CloseNode();
					}
				}
			}

			fXml.CloseNode();

			// ВыплСВДоп is written only when some additional record qualifies; both of its amounts
			// are written even when zero.
			if (lHasAddRecs)
			{
				fXml.OpenNode("ВыплСВДоп");

				foreach (AddRec lAdd in aRecord.AddRecs)
				{
					for (Int32 lOffset = 1; lOffset <= 3; lOffset++)
					{
						if (fExportAllMonths || !lAdd.IsMonthContainsOnlyZeroSums(lOffset))
						{
							fXml.OpenNode("ВыплСВДопМТ");
							fXml.AddAttribute("Месяц", lOffset.StableToString());
							fXml.AddAttribute("КодСтрахЛиц", lAdd.Code);

							fXml.AddAttribute("ВыплСВ", lAdd.GetFees(lOffset).StableToString(2, true));
							fXml.AddAttribute("НачислСВ", lAdd.GetTax(lOffset).StableToString(2, true));

							fXml.CloseNode();
						}
					}
				}

				fXml.CloseNode();
			}

			fXml.CloseNode(); // Тег "СвВыплСВОПС"
		}

		/// <summary>
		/// Only the engine identifier differs by version (941 for v505, 100941 otherwise); the
		/// paths are the same.
		/// </summary>
		private void WriteKprSections1()
		{
			switch (fVer)
			{
				case EnVer.v505:
					ExportSubTagsByKprEngine(
						941,
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ",
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ");
					break;
				case EnVer.v506:
				default:
					ExportSubTagsByKprEngine(
						100941,
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ",
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ");
					break;
			}
		}

		private void WriteKprSections2()
		{
			switch (fVer)
			{
				case EnVer.v505:
					ExportSubTagsByKprEngine(
						941,
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ_6.1.431");
					break;
				case EnVer.v506:
				default:
					ExportSubTagsByKprEngine(
						100941,
						"/Файл/Документ/РасчетСВ/ОбязПлатСВ_6.1.431");
					break;
			}
		}

		/// <summary>
		/// The numeric values match the form version digits. None is never assigned here, and it
		/// would take the v506 branches.
		/// </summary>
		protected enum EnVer
		{
			None = 0,
			v505 = 505,
			v506 = 506,
		}
	}
}
