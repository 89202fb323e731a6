/*
 * Writes one tax form as a Windows-1251 XML file from two sources: the master's cell storage
 * (header, section 1 and section 2 totals) and per-person records (one СправДох each).
 * DoStartSheaf reads the settings, opens the file, writes the header and both sections, and leaves
 * Файл, Документ and НДФЛ6.2 open. Each ExportSheet call then appends one СправДох inside НДФЛ6.2.
 * DoEndOfSheetAdding closes the three open nodes. So the order start, records, end must hold, and
 * all steps share the fXml writer, fKprCells and the period fields set at start.
 */
using Ndfl_2024 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Linq;

using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Common.Dicts;

#endregion

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
	/// <summary>
	/// Sheaf for one form layout; all output goes through fXml, which the base class provides after
	/// OpenXml.
	/// </summary>
	internal class Sheaf_Ndfl_2024 : PfrExportSheafBase
	{
		#region Private Enums

		private enum EnVersion
		{
			None = 0,
			v505 = 505
		}

		#endregion

		#region Constants

		/// <summary>
		/// Written as the ВерсФорм attribute of the Файл node.
		/// </summary>
		protected const string cFormVersion_505 = "5.05";
		/// <summary>
		/// Written as the КНД attribute of the Документ node.
		/// </summary>
		protected const string cKnd = "1151100";

		#endregion

		#region Fields

		/// <summary>
		/// Built in DoStartSheaf; it is both the output file name (plus ".xml") and the ИдФайл
		/// attribute, so the two always match.
		/// </summary>
		protected string fFileID;

		protected Master_Ndfl_2024 fMyMaster;
		protected IKprCellsStorage fKprCells;

		/// <summary>
		/// True when cell (60,10,3) is non-empty; it switches GetPeriodCode to its liquidation
		/// codes and adds СвРеоргЮЛ for legal persons.
		/// </summary>
		protected bool fIsLiquidation;
		protected string fPlaceCode;
		/// <summary>
		/// Passed to RecalcAutoCalc and to the deduction check in WriteSheet_IncomesInfo.
		/// </summary>
		protected Int32 fPeriodYear;
		protected string fPeriodCode;
		protected bool fIsCorrection;
		/// <summary>
		/// Set to v505 in DoStartSheaf; the header writes the fixed cFormVersion_505 string
		/// regardless.
		/// </summary>
		private EnVersion fVersion = EnVersion.None;

		#endregion

		#region Methods

		/// <summary>
		/// Adds the schema name and XSD check method after the base settings.
		/// </summary>
		protected override void FillSchemaInfo()
		{
			base.FillSchemaInfo();

			Result.Schema = "NO_NDFL6.2_1_231_00_05_05_02.xsd";
			Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
		}

		/// <summary>
		/// Each field is set before the writer that reads it: fKprCells before the cell reads,
		/// fPeriodCode and fFileID before WriteHeader. WriteHeader must come before the НДФЛ6.2
		/// node, and sections 1 and 2 are written before any ExportSheet record is appended.
		/// </summary>
		protected override void DoStartSheaf(Object aAddInfo)
		{
			fMyMaster = Master as Master_Ndfl_2024;
			fKprCells = fMyMaster.KprCells;
			fVersion = EnVersion.v505;
			fIsLiquidation = fKprCells.GetString(60, 10, 3, 0, 0).NotNullOrEmpty();
			fPlaceCode = fKprCells.GetString(60, 610, 3, 0, 0);
			
			// An explicit period code from this cell replaces the computed one, but only in the
			// liquidation case (see GetPeriodCode).
			var liqPerCode = fKprCells.GetString(60, 620, 3, 0, 0);
			fPeriodYear = Master.Doc.Period.Year;
			fPeriodCode = this.GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature, liqPerCode);
			fIsCorrection = Master.Doc.IsCorrection();

			fFileID = GenerateFileIDForImns("NO_NDFL6.2_");

			string tempName = Path.Combine(Master.Folder, fFileID + ".xml");
			OpenXml(tempName, Stuff.Windows1251);
			fXml.StartXml();
			this.WriteHeader();
			fXml.OpenNode("НДФЛ6.2");
			this.WriteSection1();
			this.WriteSection2();
		}

		/// <summary>
		/// Closes the nodes in reverse of their opening: НДФЛ6.2 from DoStartSheaf, then Документ
		/// and Файл, which WriteHeader leaves open.
		/// </summary>
		protected override void DoEndOfSheetAdding()
		{
			fXml.CloseNode("НДФЛ6.2");
			fXml.CloseNode("Документ");
			fXml.CloseNode("Файл");
			fXml.EndXml();
		}


		/// <summary>
		/// Writes one СправДох element for a person's record inside the open НДФЛ6.2 node, within
		/// the subdocument range for aSubDocID.
		/// </summary>
		public override void ExportSheet(ISDRootRecord aRecord, Int64 aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
		{
			var record = aRecord as Ndfl_2024.RootRec;
			using (OpenSubdocRange(aSubDocID, "main"))
			{
				fXml.OpenNode("СправДох");
				fXml.AddAttribute("НомСпр", record.SheetNum.StableToString());

				// НомКорр depends on the record's own correction type: Source gives "00",
				// Correcting gives CorrNum as a two-digit code, Cancelling gives "99". Any other
				// type writes no НомКорр.
				switch (record.CorrType)
				{
					case Domain.Enums.PfrCorrType.Source:
						fXml.AddAttribute("НомКорр", "00");
						break;

					case Domain.Enums.PfrCorrType.Correcting:
						fXml.AddAttribute("НомКорр", record.CorrNum.NumToCode(2));
						break;

					case Domain.Enums.PfrCorrType.Cancelling:
						fXml.AddAttribute("НомКорр", "99");
						break;
				}

				WriteSheet_IncomeReceiver(record);

				// A cancelling record carries only the receiver data (ПолучДох) and no СведДох
				// elements.
				if (record.CorrType != Domain.Enums.PfrCorrType.Cancelling)
				{
					foreach (var ndfl in record.Sheets)
					{
						// Each sheet is recalculated for the report year before its values are
						// read by WriteSheet_IncomesInfo.
						ndfl.RecalcAutoCalc(fPeriodYear);
						WriteSheet_IncomesInfo(record, ndfl);
					}
				}

				fXml.CloseNode();
			}
		}

		/// <summary>
		/// Writes the ПолучДох node: INN, resident status code, birth date, citizenship code and
		/// the full name.
		/// </summary>
		private void WriteSheet_IncomeReceiver(Ndfl_2024.RootRec aRecord)
		{
			fXml.OpenNode("ПолучДох");

			fXml.AddAttributeN("ИННФЛ", aRecord.Inn);
			fXml.AddAttributeN("Статус", Ndfl_2024.FormUtils.ResidentStatusToNuNum(aRecord.ResidentStatus).StableToString());
			fXml.AddAttribute("ДатаРожд", aRecord.BirthDate.StableToString());
			fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(aRecord.CitizenshipID));
			this.WriteFioForImns(aRecord.Surname, aRecord.Name, aRecord.Patronymic, EnWriteFio.wfRRN);
			
			// The identity document node is written if any of type, series or number is filled.
			// Series and number are joined with a space into СерНомДок.
			if (aRecord.PassportCertType.NotNullOrEmpty() ||
				aRecord.PassportSeries.NotNullOrEmpty() ||
				aRecord.PassportNumber.NotNullOrEmpty())
			{
				fXml.OpenNode("УдЛичнФЛ");

				fXml.AddAttribute("КодУдЛичн", PassportTypesDict.GetCodeByID(aRecord.PassportCertType));
				fXml.AddAttribute("СерНомДок", Stuff.Combine(aRecord.PassportSeries, " ", aRecord.PassportNumber));

				fXml.CloseNode();
			}

			fXml.CloseNode();
		}

		/// <summary>
		/// Writes one СведДох per rate/KBK sheet. Totals and base use two decimals, and tax amounts
		/// use zero decimals. The second brace block (ДохВыч) still sits inside СведДох, which the
		/// final CloseNode ends.
		/// </summary>
		private void WriteSheet_IncomesInfo(Ndfl_2024.RootRec aRecord, Ndfl_2024.SheetRec aSheet)
		{
			fXml.OpenNode("СведДох");
			{
				fXml.AddAttribute("Ставка",	aSheet.Rate.StableToString());
				fXml.AddAttribute("КБК", aSheet.Kbk);

				fXml.OpenNode("СумИтНалПер");
				{
					fXml.AddAttribute("СумДохОбщ", aSheet.TotalIncomesSum.StableToString(2, true));
					fXml.AddAttribute("НалБаза", aSheet.TaxingIncome.StableToString(2, true));
					fXml.AddAttribute("НалИсчисл", aSheet.CalculTax.StableToString(0, true));
					fXml.AddAttribute("АвансПлатФикс", aSheet.AdvancePayment.StableToString(0, true));
					fXml.AddAttribute("СумНалПрибЗач", aSheet.ProfitTaxCredit.StableToString(0, true));
					fXml.AddAttribute("СумНалИнГос", aSheet.ForeignTax.StableToString(0, true));
					fXml.AddAttribute("НалУдерж", aSheet.TakenTax.StableToString(0, true));
					fXml.AddAttribute("НалУдержЛиш", aSheet.OvertakenTax.StableToString(0, true));
				}
				fXml.CloseNode();

				// НалВычССИ appears only when year deductions are allowed for this year, rate and
				// KBK and at least one exists. Notifications are written only inside that node, so
				// a sheet without YDeducts exports no УведВыч.
				if (NdflDicts.IsAnyYearDeductAllowedEx(fPeriodYear, aSheet.Rate, aSheet.Kbk) && 
					aSheet.YDeducts.Count > 0)
				{
					fXml.OpenNode("НалВычССИ");
					foreach (var deduct in aSheet.YDeducts)
					{
						fXml.OpenNode("ПредВычССИ");
						fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(deduct.DeductID));
						fXml.AddAttribute("СумВычет", deduct.Sum.StableToString(2, true));
						fXml.CloseNode();
					}
					foreach (var notif in aSheet.Notifs)
					{
						this.WriteDeductNotif(notif, "УведВыч");
					}
					fXml.CloseNode();
				}

				// The not-withheld pair is written only if either amount is nonzero. For example,
				// income 0 and tax 0 skip the node, while income 500 and tax 0 write it.
				if (aSheet.NonTakenIncome != 0 || aSheet.NonTakenTax != 0)
				{
					fXml.OpenNode("СумДохНеУд");
					fXml.AddAttribute("СумДохНеУдерж", aSheet.NonTakenIncome);
					fXml.AddAttribute("СумНеУдНал", aSheet.NonTakenTax);
					fXml.CloseNode();
				}
			}

			{
				// ДохВыч is always opened, even if AllIncomes yields nothing. Each income gives a
				// СвСумДох with its parent's month as a two-digit code and a nested СвСумВыч per
				// deduction.
				var vyIncomes = aSheet.StructuredIncomes;
				fXml.OpenNode("ДохВыч");
				foreach (var income in vyIncomes.AllIncomes())
				{
					fXml.OpenNode("СвСумДох");
					fXml.AddAttribute("Месяц", income.Parent.MonthNum.ToNumCode(2));
					fXml.AddAttribute("КодДоход", NdflDicts.IncomeIDToCode(income.ID));
					fXml.AddAttribute("СумДоход", income.Sum.StableToString(2, true));

					foreach (var deduct in income.Deducts)
					{
						fXml.OpenNode("СвСумВыч");
						fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(deduct.ID));
						fXml.AddAttribute("СумВычет", deduct.Sum.StableToString(2, true));
						fXml.CloseNode();
					}

					fXml.CloseNode();
				}
				fXml.CloseNode();
			}
			fXml.CloseNode();
		}

		/// <summary>
		/// Writes one notification node under the given name. PropertyNotif, SocialNotif and
		/// AdvancesNotif map to "1", "2" and "3". Any other type leaves typeStr null.
		/// </summary>
		private void WriteDeductNotif(Ndfl_2024.NotifRec aNotif, string aNodeName)
		{
			fXml.OpenNode(aNodeName);

			string typeStr = null;
			switch (aNotif.DocType)
			{
				case EnNdflNotifType.PropertyNotif: typeStr = "1"; break;
				case EnNdflNotifType.SocialNotif: typeStr = "2"; break;
				case EnNdflNotifType.AdvancesNotif: typeStr = "3"; break;
			}
			fXml.AddAttribute("КодВидУвед", typeStr);
			fXml.AddAttribute("НомерУвед", aNotif.Number);
			fXml.AddAttribute("ДатаУвед", aNotif.IssueDate.StableToString());
			fXml.AddAttribute("НОУвед", aNotif.ImnsNum);

			fXml.CloseNode();
		}

		/// <summary>
		/// Opens Файл and Документ and fills their attributes, then appends taxpayer and signer.
		/// Neither node is closed here; DoEndOfSheetAdding closes both after all records.
		/// </summary>
		private void WriteHeader()
		{
			fXml.OpenNode("Файл");
			{
				var version = fVersion;
				fXml.AddAttribute("ВерсФорм", cFormVersion_505);
				fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
				fXml.AddAttribute("ИдФайл", fFileID);

				fXml.OpenNode("Документ");
				fXml.AddAttribute("КНД", cKnd);
				fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
				fXml.AddAttribute("ОтчетГод", Master.Doc.Period.Year.StableToString());
				fXml.AddAttribute("Период", fPeriodCode);
				fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
				// This correction number comes from the document, unlike the per-record НомКорр in
				// ExportSheet.
				fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber.StableToString());
				fXml.AddAttribute("ПоМесту", fPlaceCode);

				this.Write_Taxpayer();
				this.WriteSigner();
			}
		}

		/// <summary>
		/// Maps the period month to a code, with a separate table for liquidation. In the
		/// liquidation case a non-empty aLiquidationPeriodCode wins outright. Any month outside the
		/// four listed falls through to "00". Example: liquidation, empty override, Quartal3 gives
		/// "90"; the same month without liquidation gives "34".
		/// </summary>
		private string GetPeriodCode(Common.Records.Period aPeriod, bool aIsLiquidation, PersonNature aNature, string aLiquidationPeriodCode = null)
		{
			if (!aIsLiquidation)
			{
				switch (aPeriod.Month)
				{
					case Domain.Enums.B2WMonth.OtherInYear:
						return "21";
					case Domain.Enums.B2WMonth.Quartal1:
						return "31";
					case Domain.Enums.B2WMonth.Quartal2:
						return "33";
					case Domain.Enums.B2WMonth.Quartal3:
						return "34";
				}
			}
			else
			{
				if (aLiquidationPeriodCode.NotNullOrEmpty())
					return aLiquidationPeriodCode;

				switch (aPeriod.Month)
				{
					case Domain.Enums.B2WMonth.OtherInYear:
						return "51";
					case Domain.Enums.B2WMonth.Quartal1:
						return "52";
					case Domain.Enums.B2WMonth.Quartal2:
						return "53";
					case Domain.Enums.B2WMonth.Quartal3:
						return "90";
				}
			}
			return "00";
		}

		/// <summary>
		/// Writes СвНП with OKTMO, phone and a taxpayer node chosen by the taxpayer's nature.
		/// Natures other than legal or private person get neither НПЮЛ nor НПФЛ.
		/// </summary>
		private void Write_Taxpayer()
		{
			fXml.OpenNode("СвНП");

			// When cell (60,10,3) holds "9", OKTMO comes from cell (60,15,3) instead of the
			// taxpayer's own OKTMO.
			if (fKprCells.GetString(60, 10, 3, 0, 0) == "9")
			{
				fXml.AddAttribute("ОКТМО", fKprCells.GetString(60, 15, 3, 0, 0));
			}
			else
			{
				fXml.AddAttribute("ОКТМО", Master.Subjects.Tp.OKTMO);
			}

			// A phone typed into cell (60,921,3) takes priority over the taxpayer's stored phone.
			if (fKprCells.GetString(60, 921, 3, 0, 0).NotNullOrEmpty())
			{
				fXml.AddAttribute("Тлф", fKprCells.GetString(60, 921, 3, 0, 0));
			}
			else
			{
				fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);
			}

			switch (Master.Subjects.Tp.Nature)
			{
				case PersonNature.LegalPerson:
					fXml.OpenNode("НПЮЛ");

					fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
					fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
					fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);

					// The reorganization node reuses cell (60,10,3), the same cell that set
					// fIsLiquidation, as ФормРеорг, and takes INN and KPP from cells 12 and 14.
					if (fIsLiquidation)
					{
						fXml.OpenNode("СвРеоргЮЛ");
						fXml.AddAttribute("ФормРеорг", fKprCells.GetString(60, 10, 3, 0, 0));
						fXml.AddAttributeN("ИННЮЛ", fKprCells.GetString(60, 12, 3, 0, 0));
						fXml.AddAttributeN("КПП", fKprCells.GetString(60, 14, 3, 0, 0));
						fXml.CloseNode();
					}

					fXml.CloseNode();
					break;

				case PersonNature.PrivatePerson:
					fXml.OpenNode("НПФЛ");
					fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
					WriteFioForImns(Master.Subjects.Tp.Fio, PfrExportSheafBase.EnWriteFio.wfRRN);
					fXml.CloseNode();
					break;
			}
			fXml.CloseNode();
		}

		/// <summary>
		/// Only the first signer is used. A Boss signer writes ПрПодп "1" and the name. Any other
		/// type writes "2", the name and a СвПред node with PresentDoc.
		/// </summary>
		private void WriteSigner()
		{
			fXml.OpenNode("Подписант");

			var sign = Master.Subjects.Signers.FirstOrDefault();
			if (sign != null)
			{
				if (sign.SignerType == KprSignType.Boss)
				{
					fXml.AddAttribute("ПрПодп", "1");
					WriteFioForImns(sign.Fio, PfrExportSheafBase.EnWriteFio.wfRRN);
				}
				else
				{
					fXml.AddAttribute("ПрПодп", "2");
					WriteFioForImns(sign.Fio, PfrExportSheafBase.EnWriteFio.wfRRN);

					fXml.OpenNode("СвПред");
					fXml.AddAttribute("НаимДок", sign.PresentDoc);
					fXml.CloseNode();
				}
			}
			else
			{
				// With no signers the Подписант node is still written empty, and only a warning is
				// recorded; export continues.
				AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.", ErrorFlags.None);
			}
			fXml.CloseNode();
		}


		#region Section 1

		/// <summary>
		/// Writes one ОбязНА per sheet of section 1. The СумНалУд and СумНалВоз attributes and the
		/// guards for their detail nodes read the same cells (3 and 8).
		/// </summary>
		private void WriteSection1()
		{
			int sheetCnt = fKprCells.GetSheetsCount(1);
			for (int k = 0; k < sheetCnt; k++)
			{
				fXml.OpenNode("ОбязНА");

				fXml.AddAttribute("КБК", fKprCells.GetString(1, 2, 4, k, 0));
				fXml.AddAttribute("СумНалУд", fKprCells.GetMoney(1, 3, 4, k, 0, 0));
				fXml.AddAttribute("СумНалВоз", fKprCells.GetMoney(1, 8, 4, k, 0, 0));

				decimal cnt1_1 = fKprCells.GetMoney(1, 3, 4, k, 0, 0);

				decimal cnt2_1 = fKprCells.GetMoney(1, 17, 4, k, 0, 0);
				decimal cnt2_2 = fKprCells.GetMoney(1, 18, 4, k, 0, 0);
				decimal cnt2_3 = fKprCells.GetMoney(1, 19, 4, k, 0, 0);
				decimal cnt2_4 = fKprCells.GetMoney(1, 20, 4, k, 0, 0);
				decimal cnt2_5 = fKprCells.GetMoney(1, 22, 4, k, 0, 0);
				decimal cnt2_6 = fKprCells.GetMoney(1, 23, 4, k, 0, 0);

				// СведСумНалУд is written only if the withheld total or any of its six term
				// amounts is nonzero. If all seven are zero the node is omitted, but ОбязНА still
				// carries СумНалУд = 0.
				if (cnt1_1 != 0 ||
					cnt2_1 != 0 || cnt2_2 != 0 || cnt2_3 != 0 || cnt2_4 != 0 || cnt2_5 != 0 || cnt2_6 != 0)
				{
					fXml.OpenNode("СведСумНалУд");
					fXml.AddAttribute("СумНал1Срок", cnt2_1);
					fXml.AddAttribute("СумНал2Срок", cnt2_2);
					fXml.AddAttribute("СумНал3Срок", cnt2_3);
					fXml.AddAttribute("СумНал4Срок", cnt2_4);
					fXml.AddAttribute("СумНал5Срок", cnt2_5);
					fXml.AddAttribute("СумНал6Срок", cnt2_6);
					fXml.CloseNode();
				}

				decimal cnt1_2 = fKprCells.GetMoney(1, 8, 4, k, 0, 0);

				decimal cnt3_1 = fKprCells.GetMoney(1, 9, 4, k, 0, 0);
				decimal cnt3_2 = fKprCells.GetMoney(1, 10, 4, k, 0, 0);
				decimal cnt3_3 = fKprCells.GetMoney(1, 12, 4, k, 0, 0);
				decimal cnt3_4 = fKprCells.GetMoney(1, 13, 4, k, 0, 0);
				decimal cnt3_5 = fKprCells.GetMoney(1, 24, 4, k, 0, 0);
				decimal cnt3_6 = fKprCells.GetMoney(1, 25, 4, k, 0, 0);

				// Same rule for refunds: СведСумНалВоз is emitted only when cell 8 or one of cells
				// 9, 10, 12, 13, 24, 25 is nonzero.
				if (cnt1_2 != 0 ||
					cnt3_1 != 0 || cnt3_2 != 0 || cnt3_3 != 0 || cnt3_4 != 0 || cnt3_5 != 0 || cnt3_6 != 0)
				{
					fXml.OpenNode("СведСумНалВоз");
					fXml.AddAttribute("СумНалВоз1Срок", cnt3_1);
					fXml.AddAttribute("СумНалВоз2Срок", cnt3_2);
					fXml.AddAttribute("СумНалВоз3Срок", cnt3_3);
					fXml.AddAttribute("СумНалВоз4Срок", cnt3_4);
					fXml.AddAttribute("СумНалВоз5Срок", cnt3_5);
					fXml.AddAttribute("СумНалВоз6Срок", cnt3_6);
					fXml.CloseNode();
				}

				fXml.CloseNode();
			}
		}

		#endregion

		#region Section 2

		/// <summary>
		/// Writes one РасчСумНал per sheet of section 2, skipping sheets that hold no data.
		/// </summary>
		private void WriteSection2()
		{
			int sheetCnt = fKprCells.GetSheetsCount(2);
			for (int k = 0; k < sheetCnt; k++)
			{
				// The emptiness test checks exactly the cells written below: two non-empty
				// strings, two nonzero counts and the money cells. One nonzero value is enough to
				// write the whole node with all attributes, zeros included.
				bool tmphf =
					fKprCells.GetString(2, 1, 3, k, 0).NotNullOrEmpty() ||
					fKprCells.GetString(2, 2, 3, k, 0).NotNullOrEmpty() ||
					fKprCells.GetInt(2, 10, 3, k, 0,	0)  != 0 ||
					fKprCells.GetInt(2, 20, 3, k, 0, 0)  != 0 ||
					fKprCells.GetMoney(2, 5, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 24, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 11, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 28, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 12, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 22, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 14, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 23, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 37, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 15, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 6, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 7, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 8, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 9, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 33, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 34, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 16, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 17, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 18, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 29, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 30, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 31, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 32, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 35, 3, k, 0, 0) != 0 ||
					fKprCells.GetMoney(2, 36, 3, k, 0, 0) != 0;
				if (tmphf)
				{
					fXml.OpenNode("РасчСумНал");
					fXml.AddAttribute("Ставка", fKprCells.GetString(2, 1, 3, k, 0));
					fXml.AddAttribute("КБК", fKprCells.GetString(2, 2, 3, k, 0));
					fXml.AddAttribute("КолФЛ", fKprCells.GetInt(2, 10, 3, k, 0, 0));
					fXml.AddAttribute("КолКвал", fKprCells.GetInt(2, 20, 3, k, 0, 0));
					fXml.AddAttribute("СумНачислНач", fKprCells.GetMoney(2, 5, 3, k, 0, 0));
					fXml.AddAttribute("СумНачислКвал", fKprCells.GetMoney(2, 24, 3, k, 0, 0));
					fXml.AddAttribute("СумВыч", fKprCells.GetMoney(2, 11, 3, k, 0, 0));
					fXml.AddAttribute("НалБаза", fKprCells.GetMoney(2, 28, 3, k, 0, 0));
					fXml.AddAttribute("СумНалИсч", fKprCells.GetMoney(2, 12, 3, k, 0, 0));
					fXml.AddAttribute("СумНалИсчКвал", fKprCells.GetMoney(2, 22, 3, k, 0, 0));
					fXml.AddAttribute("СумФикс", fKprCells.GetMoney(2, 14, 3, k, 0, 0));
					fXml.AddAttribute("СумНалПриб", fKprCells.GetMoney(2, 23, 3, k, 0, 0));
					fXml.AddAttribute("СумНалИнГос", fKprCells.GetMoney(2, 37, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж", fKprCells.GetMoney(2, 15, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж1Мес", fKprCells.GetMoney(2, 6, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж23_1Мес", fKprCells.GetMoney(2, 7, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж2Мес", fKprCells.GetMoney(2, 8, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж23_2Мес", fKprCells.GetMoney(2, 9, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж3Мес", fKprCells.GetMoney(2, 33, 3, k, 0, 0));
					fXml.AddAttribute("СумНалУдерж23_3Мес", fKprCells.GetMoney(2, 34, 3, k, 0, 0));
					fXml.AddAttribute("СумНалНеУдерж", fKprCells.GetMoney(2, 16, 3, k, 0, 0));
					fXml.AddAttribute("СумНалИзлУдерж", fKprCells.GetMoney(2, 17, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр", fKprCells.GetMoney(2, 18, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр1Мес", fKprCells.GetMoney(2, 29, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр23_1Мес", fKprCells.GetMoney(2, 30, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр2Мес", fKprCells.GetMoney(2, 31, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр23_2Мес", fKprCells.GetMoney(2, 32, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр3Мес", fKprCells.GetMoney(2, 35, 3, k, 0, 0));
					fXml.AddAttribute("СумНалВозвр23_3Мес", fKprCells.GetMoney(2, 36, 3, k, 0, 0));
					fXml.CloseNode();
				}
			}
		}

		#endregion

		#endregion
	}
}
