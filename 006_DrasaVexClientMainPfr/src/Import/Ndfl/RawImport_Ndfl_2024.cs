/*
 * Imports one person's 2024 6-NDFL data from an XML data node into record objects and saves them
 * as a subdocument. CanReadSubDocType accepts two subdocument types, and ReadSubDocFromDataNode
 * dispatches on the type, but only the data type is read. That read builds a RootRec holding the
 * person's identity fields and one SheetRec per Sheet element. Each sheet holds monthly incomes
 * with their deductions, yearly deductions, notices and totals. The records use the inherited fDoc
 * and fMainVolumeID and are handed to SaveImportedSubdoc with property-changed events already
 * resumed.
 */
using DevExpress.Utils;

using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.Import.RawPersons;

using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	internal class RawImport_Ndfl_2024 : PfrRawImportBase
	{

		protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType)
		{
			switch (aSubDocType)
			{
				case EnB2WPfrSubDocType.pst6NdflData2024:
					{
						return true;
					}
				case EnB2WPfrSubDocType.pst6NdflKpr2024:
					{
						return true;
					}
				default:
					{
						return false;
					}
			}
		}


		protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
		{
			switch (aSubDocType)
			{
				case EnB2WPfrSubDocType.pst6NdflData2024:
					{
						Read_6NdflData2024(aDataNode, aDataType, aImPerson);
						break;
					}
				case EnB2WPfrSubDocType.pst6NdflKpr2024:
					{
						//Пока не требуется.
						break;
					}
				default:
					{
						break;
					}
			}
		}


		private void Read_6NdflData2024(XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
		{
			var dRootRec = new RootRec();
			// Events stay suspended until all fields and sheets are filled; the root resumes with
			// false at the end, unlike each sheet, which resumes with true.
			dRootRec.SuspendPropertyChangedEvents();

			dRootRec.Doc = fDoc;
			dRootRec.SubDocType = PfrSubDocType.Ndfl6Data2024;
			dRootRec.SubDocID = 0;
			dRootRec.Surname = aDataNode.StringAttribute("Surname");
			dRootRec.Name = aDataNode.StringAttribute("Name");
			dRootRec.Patronymic = aDataNode.StringAttribute("Patronymic");
			dRootRec.Inn = aDataNode.StringAttribute("Inn");
			dRootRec.BirthDate = aDataNode.DateAttribute("BirthDate");
			dRootRec.CitizenshipID = CountriesDict.FindByCodeAndGetID(aDataNode.StringAttribute("CitizenshipCode"));
			// Only the codes 0 to 8 and 20 are mapped; any other value leaves ResidentStatus
			// unassigned by this method.
			switch (aDataNode.IntAttribute("ResidentStatus"))
			{
				case 0:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.None;
						break;
					}
				case 1:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.Resident;
						break;
					}
				case 2:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.NonResident;
						break;
					}
				case 3:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.NRSpecialist;
						break;
					}
				case 4:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.NRAssistant;
						break;
					}
				case 5:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.NRRefugee;
						break;
					}
				case 6:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.Patent;
						break;
					}
				case 7:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.ResSpecialist;
						break;
					}
				case 8:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.Remote;
						break;
					}
				case 20:
					{
						dRootRec.ResidentStatus = PfrResidentStatus.ForAgent;
						break;
					}
			}
			dRootRec.PassportCertType = RawCertTypeIDToCertTypeID(aDataNode.NuIntAttribute("PassportTypeID"));
			dRootRec.PassportSeries = aDataNode.StringAttribute("PassportSeries");
			dRootRec.PassportNumber = aDataNode.StringAttribute("PassportNumber");

			// A SheetNum of 0, or one read as 0, is stored as null.
			dRootRec.SheetNum = aDataNode.IntAttribute("SheetNum").ZeroToNull();
			// Source is passed as the second argument to the conversion; CorrNum is read only for
			// a correcting record and is otherwise left unset.
			dRootRec.CorrType = RawNdflCorrTypeToCorrType(aDataNode.StringAttribute("CorrType"), PfrCorrType.Source);
			if (dRootRec.CorrType == PfrCorrType.Correcting)
			{
				dRootRec.CorrNum = aDataNode.IntAttribute("CorrNum");
			}

			foreach (var dSheetNode in aDataNode.Elements("Sheet"))
			{
				var dSheetRec = new SheetRec();
				dSheetRec.SuspendPropertyChangedEvents();
				// Both flags are cleared before any amount is assigned and are read from the XML
				// only after all sums are set, so they stay off while the imported values are
				// filled in.
				dSheetRec.AutoCalcTax = false;
				dSheetRec.TakenTaxSameAsCalc = false;
				
				//Десятикратное значение ставки должно быть целым по ограничениям в XML-схеме, поэтому тут деление на 10
				var dRate = dSheetNode.DecimalAttribute("Rate10") / 10;
				dSheetRec.Rate = dRate;
				dSheetRec.Kbk = dSheetNode.StringAttribute("Kbk");

				// BeginUpdate and EndUpdate bracket all AddIncome calls for the sheet; every
				// month's incomes are added inside this pair.
				dSheetRec.StructuredIncomes.BeginUpdate();

				foreach (var dMonthNode in dSheetNode.Elements("m"))
				{
					var dNDFLMonth = dMonthNode.IntAttribute("n");
					// A month number outside 1 to 12 skips that month node together with all its
					// incomes and deductions.
					if (dNDFLMonth >= 1 && dNDFLMonth <= 12)
					{
						foreach (var dIncomeNode in dMonthNode.Elements("i"))
						{
							// Incomes are attached to their month through AddIncome, and each
							// income's deductions are attached to that income through AddDeduct.
							var dIncomeRec = dSheetRec.StructuredIncomes.AddIncome(dNDFLMonth);
							// Income and deduction codes are converted to dictionary IDs through
							// NdflDicts rather than stored as raw codes.
							dIncomeRec.ID = NdflDicts.IncomeCodeToID(dIncomeNode.StringAttribute("c"));
							dIncomeRec.Sum = dIncomeNode.MoneyAttribute("s");
							foreach (var dDeductNode in dIncomeNode.Elements("d"))
							{
								var dDeductRec = dIncomeRec.AddDeduct();
								dDeductRec.ID = NdflDicts.DeductCodeToID(dDeductNode.StringAttribute("c"));
								dDeductRec.Sum = dDeductNode.MoneyAttribute("s");
							}
						}
					}
				}

				dSheetRec.StructuredIncomes.EndUpdate();

				// Yearly deductions are kept apart from the per-income deductions and go into the
				// sheet's YDeducts list.
				foreach (var dYdeductNode in dSheetNode.Elements("YDeduct"))
				{
					var dYDeductRec = new YDeductRec();
					dYDeductRec.DeductID = NdflDicts.DeductCodeToID(dYdeductNode.StringAttribute("c"));
					dYDeductRec.Sum = dYdeductNode.MoneyAttribute("s");
					dSheetRec.YDeducts.Add(dYDeductRec);
				}

				foreach (var dNotifNode in dSheetNode.Elements("Notif"))
				{
					var dNotifRec = new NotifRec();
					// Only types 1, 2 and 3 are mapped; any other value leaves DocType unassigned,
					// but the notice is still added.
					switch (dNotifNode.IntAttribute("type"))
					{
						case 1:
							{
								dNotifRec.DocType = EnNdflNotifType.SocialNotif;
								break;
							}
						case 2:
							{
								dNotifRec.DocType = EnNdflNotifType.PropertyNotif;
								break;
							}
						case 3:
							{
								dNotifRec.DocType = EnNdflNotifType.AdvancesNotif;
								break;
							}
					}
					dNotifRec.Number = dNotifNode.StringAttribute("num");
					dNotifRec.IssueDate = dNotifNode.DateAttribute("date");
					dNotifRec.ImnsNum = dNotifNode.StringAttribute("imns");
					dSheetRec.Notifs.Add(dNotifRec);
				}

				// The totals are taken as stored in the XML rather than computed from the incomes
				// read above.
				dSheetRec.TotalIncomes = dSheetNode.MoneyAttribute("TotalIncome");
				dSheetRec.TaxingIncome = dSheetNode.MoneyAttribute("TaxingIncome");
				dSheetRec.CalculTax = dSheetNode.MoneyAttribute("CalculTax");
				dSheetRec.TakenTax = dSheetNode.MoneyAttribute("TakenTax");
				dSheetRec.OvertakenTax = dSheetNode.MoneyAttribute("OvertakenTax");
				dSheetRec.NonTakenIncome = dSheetNode.MoneyAttribute("NonTakenIncome");
				dSheetRec.NonTakenTax = dSheetNode.MoneyAttribute("NonTakenTax");
				dSheetRec.AdvancePayment = dSheetNode.MoneyAttribute("AdvancePayment");
				dSheetRec.ProfitTaxCredit = dSheetNode.MoneyAttribute("ProfitTaxCredit");
				dSheetRec.ForeignTax = dSheetNode.MoneyAttribute("ForeignTax");
				dSheetRec.TakenTaxSameAsCalc = dSheetNode.BoolAttribute("TakenTaxSameAsCalc");
				dSheetRec.AutoCalcTax = dSheetNode.BoolAttribute("AutoCalc");

				// CommitCaches runs before events resume, so the recalculation triggered by the
				// resume sees the committed data.
				dSheetRec.CommitCaches();
				//В конце вызовем пересчет, теперь все нужные зависимые значения пересчитались
				dSheetRec.ResumePropertyChangedEvents(true);
				dRootRec.Sheets.Add(dSheetRec);
			}

			dRootRec.ResumePropertyChangedEvents(false);

			// The RootRec is passed in with SubDocID 0, under the same subdocument type set on it.
			SaveImportedSubdoc(PfrSubDocType.Ndfl6Data2024, dRootRec, aImPerson, fMainVolumeID);
		}
	}
}
