/*
 * Builds one XML tax report file in windows-1251 encoding from the master document and its cell
 * storage. DoStartSheaf reads the period and liquidation details and picks the format version. It
 * then opens the file and writes the Файл/Документ header with taxpayer and signer, followed by
 * section 1 and section 2, leaving НДФЛ6.2, Документ and Файл open. ExportSheet is then called
 * once per subdocument record and appends one СправДох inside НДФЛ6.2. DoEndOfSheetAdding closes
 * the three open nodes and ends the XML. The report year chooses format 5.02 or 5.03, which
 * changes the ВерсФорм attribute, the XSD file and the section 1 layout.
 */
using Ndfl_2022 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using System;
using System.IO;
using System.Linq;

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DocSign = DrasaVex.Client.Main.Export.ExchangeSubjects.DocSign;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
	///<summary>Небольшие изменения по сравнению с предыдущим годом:
	///* В версии 5.03 СведСумНалУд указываются для каждого отдельного срока. Время конкретного срока не указывается
	///* Для 5.02 (2022) + Добавлены doc-диапазоны</summary>

	class Sheaf_Ndfl_2022 : PfrExportSheafBase
	{
		/// <summary>
		/// Format version chosen in DoStartSheaf from the report year; WriteHeader turns it into
		/// the ВерсФорм string and WriteSection1 uses it to pick the layout of СведСумНалУд.
		/// </summary>
		enum EnVersion
		{
			None = 0,
			v502 = 502,
			v503 = 503,
		}

		protected const string cFormVersion_502 = "5.02";
		protected const string cFormVersion_503 = "5.03";
		/// <summary>
		/// Written unchanged as the КНД attribute of the Документ node.
		/// </summary>
		protected const string cKnd = "1151100";

		/// <summary>
		/// Generated once in DoStartSheaf and used both as the file name (with ".xml" added) and as
		/// the ИдФайл attribute, so the two always match.
		/// </summary>
		protected string fFileID;
		protected Master_Ndfl_2022 fMyMaster;

		/// <summary>
		/// Cell storage taken from the master; section 1, section 2, liquidation details, place
		/// code, ОКТМО and phone are all read from it by sheet, cell and row coordinates.
		/// </summary>
		protected IKprCellsStorage fKprCells;

		/// <summary>
		/// True when a particular cell holds any non-empty value; it switches GetPeriodCode to the
		/// liquidation codes and makes Write_Taxpayer add СвРеоргЮЛ for legal persons.
		/// </summary>
		protected bool fIsLiquidation;
		protected string fPlaceCode;
		protected int fPeriodYear;
		protected string fPeriodCode;
		protected bool fIsCorrection;

		/// <summary>
		/// Stays None until DoStartSheaf sets it; WriteHeader's default branch writes 5.03 for any
		/// value other than v502, and WriteSection1 writes no СведСумНалУд for None.
		/// </summary>
		private EnVersion fVersion = EnVersion.None;

		///<summary>Устанавливает список файлов схем для проверки созданного XML.</summary>
		protected override void FillSchemaInfo()
		{
			// The base settings are applied first, and the schema name and check method are then
			// overridden.
			base.FillSchemaInfo();
			// Uses the same 2023 threshold as DoStartSheaf, so the XSD used for checking matches
			// the ВерсФорм written in the header.
			if (Master.Doc.Period.Year >= 2023)
				Result.Schema = "NO_NDFL6.2_1_231_00_05_03_02.xsd";
			else
				Result.Schema = "NO_NDFL6.2_1_231_00_05_02_03.xsd";
			Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
		}

		protected override void DoStartSheaf(object aAddInfo)
		{
			// Every field below must be set before WriteHeader runs, because the header reads
			// fVersion, fPeriodCode, fPlaceCode, fFileID and fIsLiquidation.
			fMyMaster = Master as Master_Ndfl_2022;
			fKprCells = fMyMaster.KprCells;

			// set version for exporting
			if (Master.Doc.Period.Year >= 2023)
				fVersion = EnVersion.v503;
			else
				fVersion = EnVersion.v502;

			// details
			fIsLiquidation = fKprCells.GetString(60, 10, 3, 0, 0).NotNullOrEmpty();
			fPlaceCode = fKprCells.GetString(60, 610, 3, 0, 0);
			// When non-empty, this code is used as the period code for a liquidation report
			// instead of the quarter-derived one.
			string liquidationPeriodCode = fKprCells.GetString(60, 620, 3, 0, 0);
			fPeriodYear = Master.Doc.Period.Year;
			fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature, liquidationPeriodCode);
			fIsCorrection = Master.Doc.IsCorrection();

			fFileID = GenerateFileIDForImns("NO_NDFL6.2_");
			string fileName = Path.Combine(Master.Folder, fFileID + ".xml");
			// The file is opened with windows-1251 encoding, so the declaration and the text of
			// every node use that code page.
			OpenXml(fileName, Stuff.Windows1251); //<?xml version="1.0" encoding="windows-1251">

			fXml.StartXml();

			// WriteHeader opens Файл and Документ and does not close them; they stay open until
			// DoEndOfSheetAdding.
			WriteHeader();

			// Opened here and left open so that section 1, section 2 and every СправДох written
			// later by ExportSheet nest inside it.
			fXml.OpenNode("НДФЛ6.2");

			WriteSection1();
			WriteSection2();
		}

		protected override void DoEndOfSheetAdding()
		{
			// Closes the nodes in reverse order of opening: НДФЛ6.2 from DoStartSheaf, then
			// Документ and Файл from WriteHeader.
			fXml.CloseNode("НДФЛ6.2"); //</НДФЛ6.2>
			fXml.CloseNode("Документ"); //</Документ>
			fXml.CloseNode("Файл"); //</Файл>

			fXml.EndXml();
		}

		public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
		{
			Ndfl_2022.RootRec rec = aRecord as Ndfl_2022.RootRec;
			// Range keyed by the subdocument id for everything written for this record; it is
			// disposed in finally, so it is released even if writing throws.
			FileRangesMap<AffectedArea>.RangeKeeper fileRange = OpenSubdocRange(aSubDocID, "main");

			try
			{
				//<СправДох>
				fXml.OpenNode("СправДох");
				fXml.AddAttribute("НомСпр", Stable.StableToString(rec.SheetNum));

				// A CorrType outside these three cases writes no НомКорр attribute at all.
				switch (rec.CorrType)
				{
					case PfrCorrType.Source:
						fXml.AddAttribute("НомКорр", "00"); //первичная
						break;

					case PfrCorrType.Correcting:
						fXml.AddAttribute("НомКорр", Stuff.NumToCode(rec.CorrNum, 2)); //корректирующая номер 01, 02,....
						break;

					case PfrCorrType.Cancelling:
						fXml.AddAttribute("НомКорр", "99"); //аннулирующая
						break;
				}
				WriteSheet_IncomeReceiver(rec);

				//Для аннулирующей секции послордние элементы не заполняются
				if (rec.CorrType != PfrCorrType.Cancelling)
				{
					foreach (var rec_sheet in rec.Sheets)
					{
						// Each sheet is recalculated before WriteSheet_IncomesInfo reads its
						// totals, deductions and incomes.
						rec_sheet.RecalcAutoCalc();
						WriteSheet_IncomesInfo(rec, rec_sheet);
					}
				}
				fXml.CloseNode(); //</СправДох>
			}
			finally
			{
				fileRange?.Dispose();
			}
		}

		// Получатель
		private void WriteSheet_IncomeReceiver(Ndfl_2022.RootRec aRecord)
		{
			fXml.OpenNode("ПолучДох"); //<ПолучДох>
			fXml.AddAttributeN("ИННФЛ", aRecord.Inn);

			fXml.AddAttributeN("Статус", Stable.StableToString(FormUtils.ResidentStatusToNuNum(aRecord.ResidentStatus)));
			fXml.AddAttribute("ДатаРожд", Stable.StableToString(aRecord.BirthDate)); //Дата рождения получателя
			fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(aRecord.CitizenshipID));

			WriteFioForImns(aRecord.Surname, aRecord.Name, aRecord.Patronymic, EnWriteFio.wfRRN);

			// УдЛичнФЛ is written when any of type, series or number is present; series and number
			// are joined by a space into one attribute.
			if (aRecord.PassportCertType.NotNullOrEmpty() || aRecord.PassportSeries.NotNullOrEmpty() || aRecord.PassportNumber.NotNullOrEmpty())
			{
				// <УдЛичнФЛ>
				fXml.OpenNode("УдЛичнФЛ");
				fXml.AddAttribute("КодУдЛичн", PassportTypesDict.GetCodeByID(aRecord.PassportCertType));
				fXml.AddAttribute("СерНомДок", Stuff.Combine(aRecord.PassportSeries, " ", aRecord.PassportNumber));
				fXml.CloseNode(); //</УдЛичнФЛ>
			}

			fXml.CloseNode(); //</ПолучДох>
		}

		//Одна таблица НДФЛ-2 со сведениями.
		private void WriteSheet_IncomesInfo(Ndfl_2022.RootRec aRecord, Ndfl_2022.SheetRec aSheet)
		{
			//<СведДох>
			fXml.OpenNode("СведДох");

			fXml.AddAttribute("Ставка", Stable.StableToString(aSheet.Rate));
			fXml.AddAttribute("КБК", aSheet.Kbk);

			//Итоговые суммы
			fXml.OpenNode("СумИтНалПер");
			// Income and base amounts are written with 2 decimal places, while the tax amounts
			// below use 0.
			fXml.AddAttribute("СумДохОбщ", Stable.StableToString(aSheet.TotalIncomesSum, 2, true));
			fXml.AddAttribute("НалБаза", Stable.StableToString(aSheet.TaxingIncome, 2, true));
			fXml.AddAttribute("НалИсчисл", Stable.StableToString(aSheet.CalculTax, 0, true));
			fXml.AddAttribute("НалУдерж", Stable.StableToString(aSheet.TakenTax, 0, true));
			fXml.AddAttribute("АвансПлатФикс", Stable.StableToString(aSheet.AdvancePayment, 0, true));
			fXml.AddAttribute("СумНалПрибЗач", Stable.StableToString(aSheet.ProfitTaxCredit, 0, true));
			fXml.AddAttribute("НалПеречисл", Stable.StableToString(aSheet.TransferredTax, 0, true));
			fXml.AddAttribute("НалУдержЛиш", Stable.StableToString(aSheet.OvertakenTax, 0, true));
			fXml.CloseNode();

			// Year deductions need both a rate that allows them and at least one entry.
			// Notifications are written only inside this block, so a sheet with notifications but
			// no year deductions exports none of them.
			if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate) && aSheet.YDeducts.Count > 0)
			{
				//<НалВычССИ>
				fXml.OpenNode("НалВычССИ");

				//<ПредВычССИ>
				foreach (var recYDeduct in aSheet.YDeducts)
				{
					fXml.OpenNode("ПредВычССИ");
					fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(recYDeduct.DeductID));
					fXml.AddAttribute("СумВычет", Stable.StableToString(recYDeduct.Sum, 2, true));
					fXml.CloseNode(); //</ПредВычССИ>
				}

				foreach (var rec_notif in aSheet.Notifs)
				{
					WriteDeductNotif(rec_notif, "УведВыч");
				}

				fXml.CloseNode(); //</НалВычССИ>
			}

			// Written when either the untaken income or the untaken tax is non-zero; both
			// attributes are then written, even if one of them is zero.
			if (aSheet.NonTakenIncome != 0 || aSheet.NonTakenTax != 0)
			{
				//<СумДохНеУд>
				fXml.OpenNode("СумДохНеУд");
				fXml.AddAttribute("СумДохНеУдерж", aSheet.NonTakenIncome);
				fXml.AddAttribute("СумНеУдНал", aSheet.NonTakenTax);
				fXml.CloseNode();
			}

			//<ДохВыч>
			{
				// ДохВыч is always written, even when AllIncomes yields nothing. Each income takes
				// its month from its parent group, and its deductions are nested inside its own
				// СвСумДох.
				var incomeInfo = aSheet.StructuredIncomes;
				fXml.OpenNode("ДохВыч");

				foreach (Ndfl_2022.StructuredIncomes.TIncome rec_income in incomeInfo.AllIncomes())
				{
					//<СвСумДох>
					fXml.OpenNode("СвСумДох");
					fXml.AddAttribute("Месяц", Stable.ToNumCode(rec_income.Parent.MonthNum, 2));
					fXml.AddAttribute("КодДоход", NdflDicts.IncomeIDToCode(rec_income.ID));
					fXml.AddAttribute("СумДоход", Stable.StableToString(rec_income.Sum, 2, true));

					foreach (Ndfl_2022.StructuredIncomes.TDeduct rec_deduct in rec_income.Deducts)
					{
						fXml.OpenNode("СвСумВыч");
						fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(rec_deduct.ID));
						fXml.AddAttribute("СумВычет", Stable.StableToString(rec_deduct.Sum, 2, true));
						fXml.CloseNode();
					}
					fXml.CloseNode(); //</СвСумДох>
				}
				fXml.CloseNode(); //</ДохВыч>
			}

			fXml.CloseNode(); //</СведДох>
		}

		private void WriteDeductNotif(Ndfl_2022.NotifRec aNotif, string aNodeName)
		{
			fXml.OpenNode(aNodeName);

			// Maps the notification type to code 1, 2 or 3; any other type leaves s null when it
			// is added as КодВидУвед.
			string s = null;
			switch (aNotif.DocType)
			{
				case EnNdflNotifType.PropertyNotif: //Уведомление о подтверждении права на имущественный вычет
					s = "1";
					break;
				case EnNdflNotifType.SocialNotif: //Уведомление о подтверждении права на социальный вычет
					s = "2";
					break;
				case EnNdflNotifType.AdvancesNotif: //Уведомление о подтверждении права на завышенные фиксированные авансовые платежи налога (сбора, взноса)
					s = "3";
					break;
			}//switch

			fXml.AddAttribute("КодВидУвед", s);
			fXml.AddAttribute("НомерУвед", aNotif.Number);
			fXml.AddAttribute("ДатаУвед", Stable.StableToString(aNotif.IssueDate));
			fXml.AddAttribute("НОУвед", aNotif.ImnsNum);

			fXml.CloseNode();
		}

		private void WriteHeader()
		{
			fXml.OpenNode("Файл"); //<Файл>

			// The default branch also catches None, so a header written before the version is set
			// would still claim 5.03.
			switch (fVersion)
			{
				case EnVersion.v502:
					fXml.AddAttribute("ВерсФорм", cFormVersion_502);
					break;
				case EnVersion.v503:
				default:
					fXml.AddAttribute("ВерсФорм", cFormVersion_503);
					break;
			}

			fXml.AddAttribute("ВерсПрог", DrasaVex.Client.Main.Export.Exporter.GetVersionStringForExport());
			fXml.AddAttribute("ИдФайл", fFileID);

			fXml.OpenNode("Документ"); //<Документ>
			fXml.AddAttribute("КНД", cKnd);
			fXml.AddAttribute("ДатаДок", Stable.StableToString(DateDoc()));

			fXml.AddAttribute("ОтчетГод", Stable.StableToString(Master.Doc.Period.Year));
			fXml.AddAttribute("Период", fPeriodCode);
			fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
			// The document-level correction number here is separate from the per-record НомКорр
			// written in ExportSheet.
			fXml.AddAttribute("НомКорр", Stable.StableToString(Master.Doc.CorrectionNumber));
			fXml.AddAttribute("ПоМесту", fPlaceCode);
			Write_Taxpayer();
			WriteSigner();
		}

		/// <summary>
		/// Returns the period code from the quarter and the liquidation state. A regular report
		/// gives Quartal1..4 → 21, 31, 33, 34, for example Quartal3 → "33". A liquidation report
		/// returns the explicit code when given, otherwise 51, 52, 53 or 90. A month that is not
		/// one of the four quarters falls through to "00" on both branches.
		/// </summary>
		private string GetPeriodCode(Period aPeriod, bool aIsLiquidation, PersonNature aNature, string aLiquidationPeriodCode = null)
		{
			if (!aIsLiquidation)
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
			else if (aLiquidationPeriodCode.NotNullOrEmpty())
				return aLiquidationPeriodCode;
			else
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

			return "00";
		}

		private void Write_Taxpayer()
		{
			fXml.OpenNode("СвНП"); //<СвНП>

			// When that cell equals "9", ОКТМО is taken from another cell instead of the taxpayer
			// settings.
			if (fKprCells.GetString(60, 10, 3, 0, 0) == "9")
				fXml.AddAttribute("ОКТМО", fKprCells.GetString(60, 15, 3, 0, 0));
			else
				fXml.AddAttribute("ОКТМО", Master.Subjects.Tp.OKTMO);

			if (fKprCells.GetString(60, 921, 3, 0, 0).NotNullOrEmpty())
				fXml.AddAttribute("Тлф", fKprCells.GetString(60, 921, 3, 0, 0)); //телефон может и отсутствовать, если в кпр не задан - берем из настроек
			else
				fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);

			// Only legal and private persons get a nested node; any other nature leaves СвНП with
			// just ОКТМО and phone.
			switch (Master.Subjects.Tp.Nature)
			{
				case PersonNature.LegalPerson: // юр. лицо
					fXml.OpenNode("НПЮЛ"); //<НПЮЛ>
					fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
					fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
					fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);

					// Reorganisation details are written only for a legal person whose liquidation
					// cell is non-empty, and that cell value goes into ФормРеорг.
					if (fIsLiquidation)
					{
						fXml.OpenNode("СвРеоргЮЛ"); //<СвРеоргЮЛ>
						fXml.AddAttribute("ФормРеорг", fKprCells.GetString(60, 10, 3, 0, 0));
						fXml.AddAttributeN("ИННЮЛ", fKprCells.GetString(60, 12, 3, 0, 0));
						fXml.AddAttributeN("КПП", fKprCells.GetString(60, 14, 3, 0, 0));
						fXml.CloseNode(); //</СвРеоргЮЛ>
					}

					fXml.CloseNode(); //</НПЮЛ> 
					break;

				case PersonNature.PrivatePerson: // физ. лицо
					fXml.OpenNode("НПФЛ"); //<НПФЛ>
					fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
					WriteFioForImns(Master.Subjects.Tp.Fio, EnWriteFio.wfRRN);
					fXml.CloseNode(); //</НПФЛ> 
					break;
			}

			fXml.CloseNode(); //</СвНП> 
		}

		private void WriteSigner()
		{
			fXml.OpenNode("Подписант"); //<Подписант>

			// Only the first signer is used. A Boss signer gives ПрПодп 1 with just the name; any
			// other type gives 2 plus a СвПред node with the document and organisation names.
			DocSign signer = Master.Subjects.Signers.FirstOrDefault();
			if (signer != null)
			{
				if (signer.SignerType == KprSignType.Boss)
				{
					fXml.AddAttribute("ПрПодп", "1"); //1. Налоговый агент 2. Представитель налогоплательщика
					WriteFioForImns(signer.Fio, EnWriteFio.wfRRN);
				}
				else
				{
					fXml.AddAttribute("ПрПодп", "2"); //1. Налоговый агент 2. Представитель налогоплательщика
					WriteFioForImns(signer.Fio, EnWriteFio.wfRRN);

					fXml.OpenNode("СвПред"); //<СвПред>
					fXml.AddAttribute("НаимДок", signer.PresentDoc);
					fXml.AddAttributeN("НаимОрг", signer.PresentOrgName);
					fXml.CloseNode(); //</СвПред>
				}
			}
			else
			{
				// With no signer a warning is recorded, but the Подписант node is still opened and
				// closed, left empty.
				AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");
			}

			fXml.CloseNode(); //</Подписант>
		}

		private void WriteSection1()
		{
			// Writes one ОбязНА per sheet of table 1, each with КБК, the withheld and returned
			// sums, and then the version-specific withholding details and the return rows.
			int sheets_count = fKprCells.GetSheetsCount(1);
			for (int tableCounter = 0; tableCounter < sheets_count; tableCounter++)
			{
				//<ОбязНА>
				fXml.OpenNode("ОбязНА");
				fXml.AddAttribute("КБК", fKprCells.GetString(1, 2, 4, tableCounter, 0));

				fXml.AddAttribute("СумНалУд", fKprCells.GetMoney(1, 3, 4, tableCounter, 0, 0));
				fXml.AddAttribute("СумНалВоз", fKprCells.GetMoney(1, 8, 4, tableCounter, 0, 0));

				//<СведСумНалУд>
				if (fVersion == EnVersion.v503)
				{
					decimal s1 = fKprCells.GetMoney(1, 17, 4, tableCounter, 0, 0); //сумма налога за 1-й срок
					decimal s2 = fKprCells.GetMoney(1, 18, 4, tableCounter, 0, 0); //сумма налога за 2-й срок
					decimal s3 = fKprCells.GetMoney(1, 19, 4, tableCounter, 0, 0); //сумма налога за 3-й срок
					decimal s4 = fKprCells.GetMoney(1, 20, 4, tableCounter, 0, 0); //сумма налога за 4-й срок

					//Выводится, если присутствует хотя бы одно не пустое значение
					if (s1 != 0 || s2 != 0 || s3 != 0 || s4 != 0)
					{
						fXml.OpenNode("СведСумНалУд");
						fXml.AddAttribute("СумНал1Срок", s1);
						fXml.AddAttribute("СумНал2Срок", s2);
						fXml.AddAttribute("СумНал3Срок", s3);
						fXml.AddAttribute("СумНал4Срок", s4);
						fXml.CloseNode();
					}
				}
				else if (fVersion == EnVersion.v502)
				{
					// Version 5.02 writes one СведСумНалУд per non-empty row, each carrying its
					// own date and sum, instead of four fixed terms.
					int k = fKprCells.GetRowsCount(1, tableCounter, 6);
					for (int rowIndex = 0; rowIndex < k; rowIndex++)
					{
						if (!fKprCells.IsRowEmpty(1, tableCounter, 6, rowIndex))
						{
							fXml.OpenNode("СведСумНалУд");
							fXml.AddAttribute("СрокНал", fKprCells.GetDate(1, 6, 2, tableCounter, rowIndex), XmlDateFormat.Russian);
							fXml.AddAttribute("СумНал", fKprCells.GetMoney(1, 6, 4, tableCounter, rowIndex, 0));
							fXml.CloseNode();
						}
					}
				}

				//<СведСумНалВоз>
				int rowCount = fKprCells.GetRowsCount(1, tableCounter, 11);
				// Return rows are written the same way for both versions, and empty rows are
				// skipped.
				for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
				{
					if (!fKprCells.IsRowEmpty(1, tableCounter, 11, rowIndex))
					{
						fXml.OpenNode("СведСумНалВоз");
						fXml.AddAttribute("ДатаВозвр", fKprCells.GetDate(1, 11, 2, tableCounter, rowIndex), XmlDateFormat.Russian);
						fXml.AddAttribute("СумНал", fKprCells.GetMoney(1, 11, 4, tableCounter, rowIndex, 0));
						fXml.CloseNode();
					}
				}

				fXml.CloseNode(); //</ОбязНА>
			}
		}

		private void WriteSection2()
		{
			// Writes one РасчСумНал per sheet of table 2, skipping sheets whose cells are all
			// empty or zero.
			int sheets_count = fKprCells.GetSheetsCount(2);
			for (int tableCounter = 0; tableCounter < sheets_count; tableCounter++)
			{
				// The short-circuit OR stops reading at the first non-empty cell. This list checks
				// exactly the cells written below, so when an attribute is added there, its cell
				// must be added here too, or a sheet holding only that value would be dropped.
				bool isNotAllEmpty = false;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetString(2, 1, 3, tableCounter, 0).NotNullOrEmpty();
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetString(2, 2, 3, tableCounter, 0).NotNullOrEmpty();
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 5, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 7, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 8, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 9, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 24, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetInt(2, 10, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetInt(2, 20, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 11, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 12, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 13, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 22, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 14, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 23, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 15, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 16, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 17, 3, tableCounter, 0, 0) != 0;
				isNotAllEmpty = isNotAllEmpty || fKprCells.GetMoney(2, 18, 3, tableCounter, 0, 0) != 0;

				if (isNotAllEmpty)
				{
					//<РасчСумНал>
					fXml.OpenNode("РасчСумНал");

					fXml.AddAttribute("Ставка", fKprCells.GetString(2, 1, 3, tableCounter, 0));
					fXml.AddAttribute("КБК", fKprCells.GetString(2, 2, 3, tableCounter, 0));

					fXml.AddAttribute("СумНачислНач", fKprCells.GetMoney(2, 5, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНачислДив", fKprCells.GetMoney(2, 7, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНачислДог", fKprCells.GetMoney(2, 8, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНачислРаб", fKprCells.GetMoney(2, 9, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНачислКвал", fKprCells.GetMoney(2, 24, 3, tableCounter, 0, 0));

					fXml.AddAttribute("КолФЛ", fKprCells.GetInt(2, 10, 3, tableCounter, 0, 0));
					fXml.AddAttribute("КолКвал", fKprCells.GetInt(2, 20, 3, tableCounter, 0, 0));

					fXml.AddAttribute("СумВыч", fKprCells.GetMoney(2, 11, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалИсч", fKprCells.GetMoney(2, 12, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалИсчДив", fKprCells.GetMoney(2, 13, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалИсчКвал", fKprCells.GetMoney(2, 22, 3, tableCounter, 0, 0));

					fXml.AddAttribute("СумФикс", fKprCells.GetMoney(2, 14, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалПриб", fKprCells.GetMoney(2, 23, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалУдерж", fKprCells.GetMoney(2, 15, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалНеУдерж", fKprCells.GetMoney(2, 16, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалИзлУдерж", fKprCells.GetMoney(2, 17, 3, tableCounter, 0, 0));
					fXml.AddAttribute("СумНалВозвр", fKprCells.GetMoney(2, 18, 3, tableCounter, 0, 0));

					fXml.CloseNode(); //</РасчСумНал>
				}
			}
		}
	}
}
