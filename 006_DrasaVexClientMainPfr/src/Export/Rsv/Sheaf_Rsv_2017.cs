/*
 * Writes a Windows-1251 XML calculation file for one reporting period. DoStartSheaf reads the
 * period, options and KPR cell values into fields, names and opens the file, and writes the
 * Файл/Документ header. It then opens РасчетСВ and adds the sections produced by the KPR engine.
 * ExportSheet is then called once per person record and appends one ПерсСвСтрахЛиц block inside
 * РасчетСВ. DoEndOfSheetAdding closes the three nodes left open and ends the XML, so it must come
 * last.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using Taxpayer = DrasaVex.Client.Main.Export.ExchangeSubjects.Taxpayer;
using System.IO;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv {
	internal class Sheaf_Rsv_2017 : PfrExportSheafBase {
		/// <summary>
		/// Written as the ВерсФорм attribute of the root Файл node.
		/// </summary>
		protected const string cFormVersion = "5.01";
		/// <summary>
		/// Written as the КНД attribute of the Документ node.
		/// </summary>
		protected const string cKnd = "1151111";
		/// <summary>
		/// All fields below are set in DoStartSheaf and only read afterwards by the writers, so no
		/// writer may run before it.
		/// </summary>
		protected Master_Rsv_2017 fMyMaster;
		/// <summary>
		/// Holds the liquidation flag, the place code and the reorganization attributes, each read
		/// by fixed cell coordinates.
		/// </summary>
		protected IKprCellsStorage fKprCells;
		protected string fFileID;
		protected bool fIsLiquidation;
		protected string fPlaceCode;
		protected int fPeriodYear;
		protected string fPeriodCode;
		/// <summary>
		/// When true, every month of every rate record is written even if all its sums are zero. A
		/// person with any record at all also gets a payment section.
		/// </summary>
		protected bool fExportAllMonths;
		/// <summary>
		/// Offset added to the month index 1..3 inside a quarter to get the calendar month. For
		/// example, Quartal3 gives 6, so the months become 7, 8 and 9.
		/// </summary>
		protected int fBaseMonth;

		/// <summary>
		/// Keeps the base defaults and then sets the schema file and classic XSD checking.
		/// </summary>
		protected override void FillSchemaInfo() {
			base.FillSchemaInfo();
			Result.Schema = "NO_RASCHSV_1_162_00_05_01_12.xsd";
			Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
		}

		protected override void DoStartSheaf(object aAddInfo) {
			//Инициализация
			fMyMaster = Master as Master_Rsv_2017;
			fKprCells = fMyMaster.KprCells;
			// The liquidation flag only checks whether this cell holds any text. It changes the
			// period code and adds the reorganization node for legal persons.
			fIsLiquidation = fKprCells.GetString(60, 5, 2, 0).NotNullOrEmpty();
			fPlaceCode = fKprCells.GetString(60, 610, 2, 0);
			fPeriodYear = Master.Doc.Period.Year;
			// Must run after fIsLiquidation is set, because the period code depends on it.
			fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature);
			fExportAllMonths = false;
			if (fMyMaster.OptionsRec != null) {
				fExportAllMonths = fMyMaster.OptionsRec.ExportAllMonths;
			}
			// A period that is not a quarter falls to the default of 0, so its months are numbered
			// 1 to 3.
			switch (Master.Doc.Period.Month) {
				case B2WMonth.Quartal1: fBaseMonth = 0; break;
				case B2WMonth.Quartal2: fBaseMonth = 3; break;
				case B2WMonth.Quartal3: fBaseMonth = 6; break;
				case B2WMonth.Quartal4: fBaseMonth = 9; break;
				default: fBaseMonth = 0; break;
			}
			//XML
			fFileID = GenerateFileIDForImns("NO_RASCHSV_");
			// The generated ID both names the file and is written to ИдФайл, so it has to exist
			// before WriteHeader runs.
			string lFileName = Path.Combine(Master.Folder, fFileID + ".xml");
			OpenXml(lFileName, Stuff.Windows1251);
			fXml.StartXml();
			//Шапка
			WriteHeader();
			//Раздел 1.1.
			fXml.OpenNode("РасчетСВ");
			// РасчетСВ, Документ and Файл are all left open here. Per-person blocks from
			// ExportSheet are nested inside them until DoEndOfSheetAdding closes them.
			WriteSections12();
		} //DoStartSheaf


		protected override void DoEndOfSheetAdding() {
			// Closes the nodes in the reverse of the order DoStartSheaf opened them.
			fXml.CloseNode("РасчетСВ");
			fXml.CloseNode("Документ");
			fXml.CloseNode("Файл");
			fXml.EndXml();
		} //DoEndOfSheetAdding


		/// <summary>
		/// Expects a RootRec and writes one ПерсСвСтрахЛиц block for it inside the "main"
		/// subdocument range.
		/// </summary>
		public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo) {
			//Приведем запись к правильному типу
			var lpaR = aRecord as RootRec;
			using (OpenSubdocRange(aSubDocID, "main")) {
				//Раздел 1.1
				fXml.OpenNode("ПерсСвСтрахЛиц");
				// The record's own correction number is used only when the document is a
				// correction (number above 0). Otherwise "0" is written.
				fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber > 0 ? lpaR.CorrNum.StableToString() : "0");
				fXml.AddAttribute("Период", fPeriodCode);
				fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
				fXml.AddAttribute("Номер", lpaR.SheetNum.StableToString());
				// Uses the export day, not the document date that the header writes.
				fXml.AddAttribute("Дата", DateTime.Today.StableToString());
				fXml.OpenNode("ДанФЛПолуч");
				fXml.AddAttributeN("ИННФЛ", lpaR.Inn);
				fXml.AddAttribute("СНИЛС", lpaR.Snils);
				fXml.AddAttribute("ДатаРожд", lpaR.BirthDate.StableToString());
				fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(lpaR.CitizenshipID));
				fXml.AddAttribute("Пол", GenderToCode(lpaR.Gender));
				fXml.AddAttribute("КодВидДок", PassportTypesDict.GetCodeByID(lpaR.CertType));
				fXml.AddAttribute("СерНомДок", lpaR.SeriesNumber);
				// Each insurance flag is written as "1" when active and "2" otherwise.
				fXml.AddAttribute("ПризОПС", lpaR.ActiveOPS ? "1" : "2");
				fXml.AddAttribute("ПризОМС", lpaR.ActiveOMS ? "1" : "2");
				fXml.AddAttribute("ПризОСС", lpaR.ActiveOSS ? "1" : "2");
				WriteFioForImns(lpaR.Surname, lpaR.Name, lpaR.Patronymic, EnWriteFio.wfRRN);
				fXml.CloseNode();
				//Раздел 1.2
				WritePayments(lpaR);
				// Closes ПерсСвСтрахЛиц.
				fXml.CloseNode();
			}
		} //ExportSheet


		/// <summary>
		/// Any value other than Male or Female yields an empty string.
		/// </summary>
		private static string GenderToCode(BioGender aValue) {
			switch (aValue) {
                case BioGender.Male:
                    return "1";
                case BioGender.Female:
                    return "2";
                default:
                    return "";
            }
		} //GenderToCode

		/// <summary>
		/// Leaves both Файл and Документ open for the sections that follow.
		/// </summary>
		private void WriteHeader() {
			fXml.OpenNode("Файл");
			{
				fXml.AddAttribute("ВерсФорм", cFormVersion);
				fXml.AddAttribute("ВерсПрог", Client.Main.Export.Exporter.GetVersionStringForExport());
				fXml.AddAttribute("ИдФайл", fFileID);
				fXml.OpenNode("Документ");
				{
					fXml.AddAttribute("КНД", cKnd);
					fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
					fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber.StableToString());
					fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
					fXml.AddAttribute("Период", fPeriodCode);
					fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
					fXml.AddAttribute("ПоМесту", fPlaceCode);
					Write_Taxpayer();
					WriteSigner();
				}
			}
		} //WriteHeader


		/// <summary>
		/// Outside liquidation only the quarter matters. In liquidation the code depends on both
		/// the taxpayer nature and the quarter. For example, a liquidating legal person in Quartal4
		/// gets "90", and a private person in Quartal2 gets "84". Any other combination, such as a
		/// month that is not a quarter or another nature, falls through to "00".
		/// </summary>
		private string GetPeriodCode(Client.Main.Common.Records.Period aPeriod, bool aIsLiquidation, PersonNature aNature) {
			if (!aIsLiquidation) {
				switch (aPeriod.Month) {
                    case B2WMonth.Quartal1:
                        return "21";
                    case B2WMonth.Quartal2:
                        return "31";
                    case B2WMonth.Quartal3:
                        return "33";
                    case B2WMonth.Quartal4:
                        return "34";
                }
			} else {
				switch (aNature) {
						case PersonNature.LegalPerson:
						switch (aPeriod.Month) {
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
						switch (aPeriod.Month) {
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
		} //GetPeriodCode


		/// <summary>
		/// A private person with an INN is written as НПИП and one without as НПФЛ. Any other
		/// nature gets no child node inside СвНП.
		/// </summary>
		private void Write_Taxpayer() {
			fXml.OpenNode("СвНП");
			fXml.AddAttribute("ОКВЭД", Master.Subjects.Tp.OKVED);
			fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);
			switch (Master.Subjects.Tp.Nature) {
				case PersonNature.LegalPerson:
					Write_Taxpayer_Legal();
					break;
				case PersonNature.PrivatePerson:
					if (Master.Subjects.Tp.Inn.NotNullOrEmpty()) {
						Write_Taxpayer_Businessman();
					} else {
						Write_Taxpayer_PrivatePerson();
					}
					break;
			}
			fXml.CloseNode();
		} //Write_Taxpayer


		private void Write_Taxpayer_Legal() {
			fXml.OpenNode("НПЮЛ");
			fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
			fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
			fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);
			// Reorganization details are written only when the liquidation cell is filled.
			if (fIsLiquidation) {
				fXml.OpenNode("СвРеоргЮЛ");
				fXml.AddAttribute("ФормРеорг", fKprCells.GetString(60, 7, 2, 0));
				fXml.AddAttributeN("ИННЮЛ", fKprCells.GetString(60, 8, 2, 0));
				fXml.AddAttributeN("КПП", fKprCells.GetString(60, 10, 2, 0));
				fXml.CloseNode();
			}
			fXml.CloseNode();
		} //Write_Taxpayer_Legal


		private void Write_Taxpayer_Businessman() {
			fXml.OpenNode("НПИП");
			fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
			WriteFioForImns(Master.Subjects.Tp.Fio, "ФИОИП", EnWriteFio.wfRRN);
			fXml.CloseNode();
		} //Write_Taxpayer_Businessman


		/// <summary>
		/// With an INN only that number is written. Otherwise the birth data, citizenship, identity
		/// document and home address are written.
		/// </summary>
		private void Write_Taxpayer_PrivatePerson() {
			Taxpayer lTaxPayer = Master.Subjects.Tp;
			fXml.OpenNode("НПФЛ");
			WriteFioForImns(lTaxPayer.Fio, EnWriteFio.wfRRN);
			if (lTaxPayer.Inn.NotNullOrEmpty()) {
				fXml.SimpleNode("ИННФЛ", lTaxPayer.Inn);
			} else {
				fXml.OpenNode("СвНПФЛ");
				fXml.AddAttribute("ДатаРожд", lTaxPayer.BirthDate.StableToString());
				fXml.AddAttribute("МестоРожд", lTaxPayer.BirthPlace);
				// An empty or whitespace country code is replaced by "643".
				fXml.AddAttribute("Гражд", lTaxPayer.ForeignLocCountryCode.CaseNullOrWhiteSpace("643"));
				fXml.OpenNode("УдЛичнФЛ");
				fXml.AddAttribute("КодВидДок", lTaxPayer.Passport.DocTypeCode);
				// Series and number are joined with a space.
				fXml.AddAttribute("СерНомДок", lTaxPayer.Passport.Series.Combine(" ", lTaxPayer.Passport.Number));
				fXml.AddAttribute("ВыдДок", lTaxPayer.Passport.IssueOrg);
				fXml.AddAttribute("ДатаДок", lTaxPayer.Passport.IssueDate.StableToString());
				fXml.CloseNode();
				WriteAddressForImns(lTaxPayer.HomeAddress, "АдрМЖРФ");
				fXml.CloseNode();
			}
			fXml.CloseNode();
		} //Write_Taxpayer_PrivatePerson

		/// <summary>
		/// Only the first signer is used. Boss gives ПрПодп "1" with a FIO. Any other type gives
		/// "2", writes the FIO only if it is not empty, and adds the representative's document in
		/// СвПред. With no signers a warning is logged and an empty Подписант node is still
		/// written.
		/// </summary>
		private void WriteSigner() {
			fXml.OpenNode("Подписант");
			var lpaSign = Master.Subjects.Signers.FirstOrDefault();
			if (lpaSign != null) {
				if (lpaSign.SignerType == KprSignType.Boss) {
					fXml.AddAttribute("ПрПодп", "1");
					WriteFioForImns(lpaSign.Fio, EnWriteFio.wfRRN);
				} else {
					fXml.AddAttribute("ПрПодп", "2");
					if (!lpaSign.Fio.IsEmpty()) {
						WriteFioForImns(lpaSign.Fio, EnWriteFio.wfRRN);
					}
					fXml.OpenNode("СвПред");
					fXml.AddAttribute("НаимДок", lpaSign.PresentDoc);
					fXml.AddAttributeN("НаимОрг", lpaSign.PresentOrgName);
					fXml.CloseNode();
				}
			} else {
				AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");
			}
			fXml.CloseNode();
		} //WriteSigner

		
		/// <summary>
		/// Without ExportAllMonths, a list qualifies if any record has a non-zero sum in at least
		/// one of its three months. For example, one main record with sums only in month 2
		/// qualifies and produces a single СвВыплМК row. If neither list qualifies, the whole
		/// СвВыплСВОПС block is skipped.
		/// </summary>
		private void WritePayments(RootRec aRecord) {
			bool lIsMainHasNonZeroRecords;
			bool lIsAddHasNonZeroRecords;
			if(fExportAllMonths) {
				lIsMainHasNonZeroRecords = aRecord.MainRecs.Count > 0;
				lIsAddHasNonZeroRecords = aRecord.AddRecs.Count > 0;
			} else {
				lIsMainHasNonZeroRecords = aRecord.MainRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
				lIsAddHasNonZeroRecords =  aRecord.AddRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
			}
			
			if (!lIsMainHasNonZeroRecords && !lIsAddHasNonZeroRecords) {
				return;
			}
			// СвВыпл is written with its totals even when only the additional list qualifies. In
			// that case it has no month rows unless ExportAllMonths is set.
			fXml.OpenNode("СвВыплСВОПС");
			//Раздел 1.2.1
			fXml.OpenNode("СвВыпл");
			fXml.AddAttribute("СумВыплВс3", aRecord.ThisPeriodMainFeesTotal.StableToString(2, true));
			fXml.AddAttribute("ВыплОПСВс3", aRecord.ThisPeriodMainBaseTotal.StableToString(2, true));
			fXml.AddAttribute("ВыплОПСДогВс3", aRecord.ThisPeriodMainCivilBaseTotal.StableToString(2, true));
			fXml.AddAttribute("НачислСВВс3", aRecord.ThisPeriodMainTaxTotal.StableToString(2, true));
			foreach (MainRec lpaP in aRecord.MainRecs) {
				for (int i = 1; i <= 3; i++) {
					if (fExportAllMonths || !lpaP.IsMonthContainsOnlyZeroSums(i)) {
						fXml.OpenNode("СвВыплМК");
						// Calendar month = fBaseMonth + i, formatted by ToNumCode with width 2.
						// For example, Quartal2 with i = 3 gives 6.
						fXml.AddAttribute("Месяц", (fBaseMonth + i).ToNumCode(2));
						fXml.AddAttribute("КодКатЛиц", lpaP.Code);
						fXml.AddAttribute("СумВыпл", lpaP.GetFees(i).StableToString(2, true));
						// Fees are always written, but base, civil base and tax attributes are
						// left out when they are zero.
						if (lpaP.GetBase(i) != 0) {
							fXml.AddAttribute("ВыплОПС", lpaP.GetBase(i).StableToString(2, true));
						}
						if (lpaP.GetCivilBase(i) != 0) {
							fXml.AddAttribute("ВыплОПСДог", lpaP.GetCivilBase(i).StableToString(2, true));
						}
						if (lpaP.GetTax(i) != 0) {
							fXml.AddAttribute("НачислСВ", lpaP.GetTax(i).StableToString(2, true));
						}
						fXml.CloseNode();
					}
				}
			}
			fXml.CloseNode();
			//Раздел 1.2.2
			if (lIsAddHasNonZeroRecords) {
				fXml.OpenNode("ВыплСВДоп");
				fXml.AddAttribute("ВыплСВВс3", aRecord.ThisPeriodAddFeesTotal.StableToString(2, true));
				fXml.AddAttribute("НачислСВВс3", aRecord.ThisPeriodAddTaxTotal.StableToString(2, true));
				foreach (AddRec lpaP in aRecord.AddRecs) {
					for (int i = 1; i <= 3; i++) {
						if (fExportAllMonths || !lpaP.IsMonthContainsOnlyZeroSums(i)) {
							fXml.OpenNode("ВыплСВДопМТ");
							fXml.AddAttribute("Месяц", (fBaseMonth + i).ToNumCode(2));
							fXml.AddAttribute("Тариф", lpaP.Code);
							fXml.AddAttribute("ВыплСВ", lpaP.GetFees(i).StableToString(2, true));
							// Unlike the main rows, both amounts are written here even when they
							// are zero.
							fXml.AddAttribute("НачислСВ", lpaP.GetTax(i).StableToString(2, true));
							fXml.CloseNode();
						}
					}
				}
				fXml.CloseNode();
			}
			fXml.CloseNode();
		} //WritePayments


		/// <summary>
		/// Delegates the obligation sections to the KPR engine, using identifier 650 and these two
		/// XPath targets under РасчетСВ.
		/// </summary>
		private void WriteSections12() {
			ExportSubTagsByKprEngine(650, new string[] {
				"/Файл/Документ/РасчетСВ/ОбязПлатСВ",
				"/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ"
			});
		}

	} //Sheaf_Rsv_2017
}
