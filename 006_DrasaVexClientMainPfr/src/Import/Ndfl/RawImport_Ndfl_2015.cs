/*
 * Turns 2-NDFL XML data nodes into typed records for two sub-document kinds. The base importer
 * checks CanReadSubDocType, then routes each node through ReadSubDocFromDataNode. A per-person
 * data node becomes a root record holding sheets. Each sheet carries monthly incomes with nested
 * deductions, yearly deductions, notices and tax totals, and the root is saved against the person
 * and the main volume. A title node becomes an options record stored once as a special
 * sub-document. Both records suspend property-change events while they are filled.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl {
	internal class RawImport_Ndfl_2015 : PfrRawImportBase {
		/// <summary>
		/// Returning false for every other type keeps the base importer from sending those nodes
		/// here.
		/// </summary>
		protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType) {
			return aSubDocType switch {
				EnB2WPfrSubDocType.pst2NdflData2015 => true,
				EnB2WPfrSubDocType.pst2NdflTitle2017 => true,
				_ => false,
			};
		}

		protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, string aDataType, ImPfrPerson aImPerson) {
			// Types outside the two handled cases are ignored without error.
			switch( aSubDocType ) {
				case EnB2WPfrSubDocType.pst2NdflData2015:
					Read_2NdflData2015(aDataNode, aDataType, aImPerson);
					break;
				case EnB2WPfrSubDocType.pst2NdflTitle2017:
					Read_2NdflTitle2017(aDataNode, aDataType);
					break;
			}
		}

		private void Read_2NdflData2015(XElement aDataNode, string aDataType, ImPfrPerson aImPerson) {
			Concrete.Ndfl.Ndfl_2015.RootRec rootRec = new Concrete.Ndfl.Ndfl_2015.RootRec();
			// Events stay suspended while dozens of properties are set one by one; they are
			// resumed with false only after all sheets are attached.
			rootRec.SuspendPropertyChangedEvents();

			rootRec.Doc = fDoc;
			rootRec.SubDocType = PfrSubDocType.Ndfl2Data2015;
			rootRec.SubDocID = 0;
			rootRec.Surname = XmlTools.StringAttribute(aDataNode, "Surname", "");
			rootRec.Name = XmlTools.StringAttribute(aDataNode, "Name", "");
			rootRec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic", "");
			rootRec.Inn = XmlTools.StringAttribute(aDataNode, "Inn", "");
			rootRec.BirthDate = XmlTools.DateAttribute(aDataNode, "BirthDate");
			rootRec.CitizenshipID = CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode", ""));
			// Raw codes 0–7 map onto PfrResidentStatus, with codes 2 and 3 both giving
			// NonResident; any other value leaves the record's default status untouched.
			int iResidentStatus = XmlTools.IntAttribute(aDataNode, "ResidentStatus");
			switch( iResidentStatus ) {
				case 0:
					rootRec.ResidentStatus = PfrResidentStatus.None;
					break;

				case 1:
					rootRec.ResidentStatus = PfrResidentStatus.Resident;
					break;

				case 2:
					rootRec.ResidentStatus = PfrResidentStatus.NonResident;
					break;

				case 3:
					rootRec.ResidentStatus = PfrResidentStatus.NonResident;
					break;

				case 4:
					rootRec.ResidentStatus = PfrResidentStatus.NRAssistant;
					break;

				case 5:
					rootRec.ResidentStatus = PfrResidentStatus.NRRefugee;
					break;

				case 6:
					rootRec.ResidentStatus = PfrResidentStatus.Patent;
					break;

				case 7:
					rootRec.ResidentStatus = PfrResidentStatus.ResSpecialist;
					break;
			}
			// The nullable read lets a missing passport type pass through as null into the
			// conversion.
			rootRec.PassportCertType = RawCertTypeIDToCertTypeID(XmlTools.NuIntAttribute(aDataNode, "PassportTypeID"));
			rootRec.PassportSeries = XmlTools.StringAttribute(aDataNode, "PassportSeries", "");
			rootRec.PassportNumber = XmlTools.StringAttribute(aDataNode, "PassportNumber", "");

			// A missing or zero sheet number becomes null rather than 0.
			rootRec.SheetNum = XmlTools.IntAttribute(aDataNode, "SheetNum", 0).ZeroToNull();
			rootRec.CorrType = RawNdflCorrTypeToCorrType(XmlTools.StringAttribute(aDataNode, "CorrType", ""), PfrCorrType.Source);
			// The correction number is read only for correcting forms; source forms keep the
			// record's default.
			if( rootRec.CorrType == PfrCorrType.Correcting )
				rootRec.CorrNum = XmlTools.IntAttribute(aDataNode, "CorrNum");
			rootRec.PaymentIndicator = RawNdflPaymentIndCodeToEnum(XmlTools.StringAttribute(aDataNode, "PaymentIndicator", ""), EnPaymentIndicator.Taken);

			// разбор секций
			foreach( XElement eSheetNode in aDataNode.Elements("Sheet") ) {
				SheetRec sheetRec = new SheetRec();
				sheetRec.SuspendPropertyChangedEvents();
				sheetRec.AutoCalcTax = false; // False потому что в входящих файлах расчёта нет, а клиент сам посчитает.
				sheetRec.TakenTaxSameAsCalc = false; // клиент работает с входящими данными. Это упрощает число обработчиков.
				sheetRec.TransferredSameAsTaken = false; // клиент работает с входящими данными. Это упрощает число обработчиков.

				// Rate10 stores the rate multiplied by ten, e.g. 130 becomes 13 and 135 becomes
				// 13.5.
				decimal processedRate = XmlTools.DecimalAttribute(eSheetNode, "Rate10") / 10;
				sheetRec.Rate = processedRate;
				// BeginUpdate and EndUpdate bracket the batch of income additions below.
				sheetRec.StructuredIncomes.BeginUpdate();
				foreach( XElement eMonthNode in eSheetNode.Elements("m") ) {
					int monthNum = XmlTools.IntAttribute(eMonthNode, "n");
					// Months outside 1–12 are skipped together with all incomes and deductions
					// nested under them.
					if( monthNum >= 1 && monthNum <= 12 ) {
						foreach( XElement eIncomeNode in eMonthNode.Elements("i") ) {
							Concrete.Ndfl.Ndfl_2015.StructuredIncomes.TIncome income = sheetRec.StructuredIncomes.AddIncome(monthNum);
							// Income and deduction codes are text in the file and are converted to
							// dictionary IDs.
							income.ID = NdflDicts.IncomeCodeToID(XmlTools.StringAttribute(eIncomeNode, "c", ""));
							income.Sum = XmlTools.MoneyAttribute(eIncomeNode, "s");
							foreach( XElement eDeductNode in eIncomeNode.Elements("d") ) {
								Concrete.Ndfl.Ndfl_2015.StructuredIncomes.TDeduct deduct = income.AddDeduct();
								deduct.ID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(eDeductNode, "c", ""));
								deduct.Sum = XmlTools.MoneyAttribute(eDeductNode, "s");
							}
						}
					}
				}
				sheetRec.StructuredIncomes.EndUpdate();
				foreach( XElement eYDeductNode in eSheetNode.Elements("YDeduct") ) {
					YDeductRec yDeductRec = new YDeductRec();
					yDeductRec.DeductID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(eYDeductNode, "c", ""));
					yDeductRec.Sum = XmlTools.MoneyAttribute(eYDeductNode, "s");
					sheetRec.YDeducts.Add(yDeductRec);
				}
				foreach( XElement eNotifNode in eSheetNode.Elements("Notif") ) {
					NotifRec notifRec = new NotifRec();
					// A missing type reads as 0, which, like any value other than 1–3, leaves
					// DocType at its default.
					switch( XmlTools.IntAttribute(eNotifNode, "type", 0) ) {
						case 1:
							notifRec.DocType = EnNdflNotifType.SocialNotif;
							break;

						case 2:
							notifRec.DocType = EnNdflNotifType.PropertyNotif;
							break;

						case 3:
							notifRec.DocType = EnNdflNotifType.AdvancesNotif;
							break;
					}
					notifRec.Number = XmlTools.StringAttribute(eNotifNode, "num", "");
					notifRec.IssueDate = XmlTools.DateAttribute(eNotifNode, "date");
					notifRec.ImnsNum = XmlTools.StringAttribute(eNotifNode, "imns", "");
					sheetRec.Notifs.Add(notifRec);
				}

				// Totals are copied from the file rather than computed, while the three flags
				// still hold false.
				sheetRec.TotalIncomes = XmlTools.MoneyAttribute(eSheetNode, "TotalIncome");
				sheetRec.TaxingIncome = XmlTools.MoneyAttribute(eSheetNode, "TaxingIncome");
				sheetRec.CalculTax = XmlTools.MoneyAttribute(eSheetNode, "CalculTax");
				sheetRec.TakenTax = XmlTools.MoneyAttribute(eSheetNode, "TakenTax");
				sheetRec.OvertakenTax = XmlTools.MoneyAttribute(eSheetNode, "OvertakenTax");
				sheetRec.TransferredTax = XmlTools.MoneyAttribute(eSheetNode, "TransferredTax");
				sheetRec.NonTakenTax = XmlTools.MoneyAttribute(eSheetNode, "NonTakenTax");
				sheetRec.AdvancePayemnt = XmlTools.MoneyAttribute(eSheetNode, "AdvancePayment");
				// The flags set false at the start of the sheet are replaced here by the file's
				// values, after all amounts are already in place.
				sheetRec.TakenTaxSameAsCalc = XmlTools.BoolAttribute(eSheetNode, "TakenTaxSameAsCalc");
				sheetRec.TransferredSameAsTaken = XmlTools.BoolAttribute(eSheetNode, "TransferredTaxSameAsTaken");
				sheetRec.AutoCalcTax = XmlTools.BoolAttribute(eSheetNode, "AutoCalc");
				// The sheet commits its caches and resumes events with true, unlike the root,
				// which resumes with false.
				sheetRec.CommitCaches();
				sheetRec.ResumePropertyChangedEvents(true);
				rootRec.Sheets.Add(sheetRec);
			}
			rootRec.ResumePropertyChangedEvents(false);
			// The sub-document is saved under the given person and the main volume.
			SaveImportedSubdoc(PfrSubDocType.Ndfl2Data2015, rootRec, aImPerson, fMainVolumeID);
		}

		private void Read_2NdflTitle2017(XElement aDataNode, string aDataType) {
			var rootRec = new Concrete.Ndfl.NdflOpt_2017.RootRec();
			rootRec.SuspendPropertyChangedEvents();

			rootRec.Doc = fDoc;
			rootRec.SubDocType = PfrSubDocType.Ndfl2Options2017;
			rootRec.SubDocID = 0;
			// Reorganization details are read only when the flag is set; otherwise they keep their
			// defaults.
			rootRec.IsReorg = XmlTools.BoolAttribute(aDataNode, "IsReorgActive", false);
			if( rootRec.IsReorg ) {
				// The integer is cast straight to EnReorgType, with 0 when the attribute is
				// absent.
				rootRec.ReorgType = (Concrete.Ndfl.NdflOpt_2017.EnReorgType)XmlTools.IntAttribute(aDataNode, "ReorgType", 0);
				rootRec.ReorgName = XmlTools.StringAttribute(aDataNode, "RName", "");
				rootRec.ReorgInn = XmlTools.StringAttribute(aDataNode, "RInn", "");
				rootRec.ReorgKpp = XmlTools.StringAttribute(aDataNode, "RKpp", "");
				rootRec.ReorgOktmo = XmlTools.StringAttribute(aDataNode, "ROktmo", "");
			}
			rootRec.ResumePropertyChangedEvents(false);

			// Unlike data nodes, the options record is not tied to a person; it is stored as a
			// special sub-document under the "static" key.
			SetSpecialSubdoc("static", PfrSubDocType.Ndfl2Options2017, rootRec);
		}

		/// <summary>
		/// Both word codes and digit codes are accepted, e.g. "ntaken" or "1" give NonTaken; any
		/// other text, including empty, returns aDefault, which the caller passes as Taken.
		/// </summary>
		private static EnPaymentIndicator RawNdflPaymentIndCodeToEnum(string aCode, EnPaymentIndicator aDefault = EnPaymentIndicator.Taken) { return aCode switch {
			"taken" or "0" => EnPaymentIndicator.Taken,
			"ntaken" or "1" => EnPaymentIndicator.NonTaken,
			"rtaken" or "2" => EnPaymentIndicator.ReorgTaken,
			"rntaken" or "3" => EnPaymentIndicator.ReorgNonTaken,
			_ => aDefault,
		}; }
	}
}
