/*
 * Writes personal income tax certificates into one Windows-1251 XML file that is checked against a
 * fixed XSD. DoStartSheaf stores the master and the payment indicator, builds the file ID and
 * opens the file. It then writes the header, which leaves the Файл and Документ nodes open.
 * ExportSheet is called once per record and appends one НДФЛ-2 element inside Документ.
 * DoEndOfSheetAdding must come last to close both nodes and finish the XML. The XML writer fXml,
 * the file ID, the master and the indicator are shared by all these steps.
 */
using System;
using System.Linq;
using System.IO;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
	// Класс для выгрузки данных формы НДФЛ-2 в формате ФНС
	//
	internal class Sheaf_Ndfl_2018 : PfrExportSheafBase
	{
		// Фиксированная версия формата
		//
		protected const string cFormVersion = "5.06";
		/// <summary>
		/// The form code that WriteHeader puts into the КНД attribute of Документ.
		/// </summary>
		protected const string cKnd = "1151078";

		// Мастер документа
		//
		protected Master_Ndfl_2015 fMyMaster;

		// Признак отчетности
		//
		protected EnPaymentIndicator fPaymentIndicator;

		// ID файла
		//
		protected string fFileID;

		// Фиксируем информацию о используемых схемах файла
		//
		protected override void FillSchemaInfo()
		{
			// The base fills its schema info first, so the schema name and check method set here
			// replace whatever it set.
			base.FillSchemaInfo();

			Result.Schema = "NO_NDFL2_1_399_00_05_06_02.xsd";
			Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
		}

		// Комментарий см. в базовом классе
		//
		protected override void DoStartSheaf(Object aAddInfo)
		{
			// aAddInfo must hold a boxed EnPaymentIndicator, or the unboxing cast throws.
			// fMyMaster is null if the master is of another type, and Write_Taxpayer reads it for
			// legal persons.
			fMyMaster = Master as Master_Ndfl_2015;
			fPaymentIndicator = (EnPaymentIndicator)aAddInfo;

			// The same ID serves as the file name and as the ИдФайл attribute, so it has to be set
			// before WriteHeader runs.
			fFileID = GenerateFileIDForImns("NO_NDFL2_");
			String FullFileName = Path.Combine(Master.Folder, fFileID + ".xml");

			OpenXml(FullFileName, Stuff.Windows1251);

			fXml.StartXml();
			// WriteHeader closes the agent and signer nodes but leaves Файл and Документ open for
			// the certificates that follow.
			WriteHeader();
		}

		// Комментарий см. в базовом классе
		//
		protected override void DoEndOfSheetAdding()
		{
			// Nodes close in reverse order of opening: Документ first, then Файл.
			fXml.CloseNode("Документ");
			fXml.CloseNode("Файл");

			fXml.EndXml();
		}

		// Комментарий см. в базовом классе
		//
		public override void ExportSheet(ISDRootRecord aRecord, Int64 aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, Object aAddInfo)
		{
			// The as-cast yields null if the record is not a RootRec.
			RootRec MyRec = aRecord as RootRec;

			// Everything this subdocument writes happens inside the range opened for aSubDocID
			// under the key "main", and the range is disposed only after the element is closed.
			using (FileRangesMap<AffectedArea>.RangeKeeper Rng = OpenSubdocRange(aSubDocID, "main"))
			{
				fXml.OpenNode("НДФЛ-2");

				fXml.AddAttribute("НомСпр", MyRec.SheetNum.StableToString());
				// НомКорр is "00" for a source certificate, the two-digit code of CorrNum for a
				// correcting one and "99" for a cancelling one. Any other CorrType writes no
				// НомКорр.
				if (MyRec.CorrType == PfrCorrType.Source)
					fXml.AddAttribute("НомКорр", "00");
				else if (MyRec.CorrType == PfrCorrType.Correcting)
					fXml.AddAttribute("НомКорр", MyRec.CorrNum.NumToCode(2));
				else if (MyRec.CorrType == PfrCorrType.Cancelling)
					fXml.AddAttribute("НомКорр", "99");

				WriteSheet_IncomeReceiver(MyRec);
				// A cancelling certificate carries only the receiver block and no income sheets.
				if (MyRec.CorrType != PfrCorrType.Cancelling)
				{
					foreach (SheetRec Sheet in MyRec.Sheets)
					{
						// Auto-calculated values are refreshed before the sheet is written, so the
						// totals below match its current data.
						Sheet.RecalcAutoCalc();
						WriteSheet_IncomesInfo(MyRec, Sheet);
					}
				}

				fXml.CloseNode();
			}
		}

		// Выгружаем данные о получателе дохода
		//
		private void WriteSheet_IncomeReceiver(RootRec aRecord)
		{
			fXml.OpenNode("ПолучДох");

			fXml.AddAttributeN("ИННФЛ", aRecord.Inn);
			fXml.AddAttributeN("Статус", FormUtils.ResidentStatusToNuNum(aRecord.ResidentStatus).StableToString());
			fXml.AddAttribute("ДатаРожд", aRecord.BirthDate.StableToString());
			fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(aRecord.CitizenshipID));

			WriteFioForImns(aRecord.Surname, aRecord.Name, aRecord.Patronymic, EnWriteFio.wfRRN);

			// The identity document node is written only when at least one of type, series or
			// number is filled. Series and number are joined with a space.
			if (aRecord.PassportCertType.NotNullOrEmpty() || aRecord.PassportSeries.NotNullOrEmpty() || aRecord.PassportNumber.NotNullOrEmpty())
			{
				fXml.OpenNode("УдЛичнФЛ");
				fXml.AddAttribute("КодУдЛичн", PassportTypesDict.GetCodeByID(aRecord.PassportCertType));
				fXml.AddAttribute("СерНомДок", Stuff.Combine(aRecord.PassportSeries, " ", aRecord.PassportNumber));
				fXml.CloseNode();
			}

			fXml.CloseNode();
		}

		// Выгружаем информацию о доходе
		//
		private void WriteSheet_IncomesInfo(RootRec aRecord, SheetRec aSheet)
		{
			fXml.OpenNode("СведДох");

			// Each sheet becomes one СведДох element keyed by its rate.
			fXml.AddAttribute("Ставка", aSheet.Rate.StableToString());

			fXml.OpenNode("СумИтНалПер");
			// Income and tax base are written with two decimals, and the tax amounts further down
			// with none.
			fXml.AddAttribute("СумДохОбщ", aSheet.TotalIncomesSum.StableToString(2, true));
			fXml.AddAttribute("НалБаза", aSheet.TaxingIncome.StableToString(2, true));
			fXml.AddAttribute("НалИсчисл", aSheet.CalculTax.StableToString(0, true));
			fXml.AddAttribute("НалУдерж", aSheet.TakenTax.StableToString(0, true));
			// АвансПлатФикс is always present. It holds the sheet's advance payment only for the
			// Patent resident status and is 0 for every other status, including a null one after
			// Denull.
			if (aRecord.ResidentStatus.Denull() == PfrResidentStatus.Patent)
				fXml.AddAttribute("АвансПлатФикс", aSheet.AdvancePayemnt.StableToString(0, true));
			else
				fXml.AddAttribute("АвансПлатФикс", 0m.StableToString(0, true));
			fXml.AddAttribute("НалПеречисл", aSheet.TransferredTax.StableToString(0, true));
			fXml.AddAttribute("НалУдержЛиш", aSheet.OvertakenTax.StableToString(0, true));
			fXml.AddAttribute("НалНеУдерж", aSheet.NonTakenTax.StableToString(0, true));
			fXml.CloseNode();

			// Если есть вычеты ССИ
			//
			if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate) && (aSheet.YDeducts.Count > 0))
			{
				fXml.OpenNode("НалВычССИ");
				foreach (YDeductRec YDeduct in aSheet.YDeducts)
				{
					fXml.OpenNode("ПредВычССИ");
					fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(YDeduct.DeductID));
					fXml.AddAttribute("СумВычет", YDeduct.Sum.StableToString(2, true));
					fXml.CloseNode();
				}

				foreach (NotifRec Notif in aSheet.Notifs)
					WriteDeductNotif(Notif, "УведВыч");

				fXml.CloseNode();
			}

			// Помесячные доходы и вычеты
			//
			StructuredIncomes SIncomes = aSheet.StructuredIncomes;
			
			fXml.OpenNode("ДохВыч");
			// Each income is written with its two-digit month and its own deductions nested inside
			// it.
			foreach (StructuredIncomes.TIncome Income in SIncomes.AllIncomes())
			{
				fXml.OpenNode("СвСумДох");
				fXml.AddAttribute("Месяц", Stable.ToNumCode(Income.Parent.MonthNum, 2));
				fXml.AddAttribute("КодДоход", NdflDicts.IncomeIDToCode(Income.ID));
				fXml.AddAttribute("СумДоход", Income.Sum.StableToString(2, true));
				
				foreach (StructuredIncomes.TDeduct Deduct in Income.Deducts)
				{
					fXml.OpenNode("СвСумВыч");
					fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(Deduct.ID));
					fXml.AddAttribute("СумВычет", Deduct.Sum.StableToString(2, true));
					fXml.CloseNode();
				}
				
				fXml.CloseNode();
			}
			fXml.CloseNode();
			
			fXml.CloseNode();
		}

		// Выгружаем уведомление о праве на вычет
		//
		private void WriteDeductNotif(NotifRec aNotif, string aNodeName)
		{
			fXml.OpenNode(aNodeName);
			String NotifKindNum = null;

			// The three notice kinds map to "1", "2" and "3". Any other value leaves NotifKindNum
			// null when it reaches AddAttribute.
			switch (aNotif.DocType)
			{
				case EnNdflNotifType.PropertyNotif:
					NotifKindNum = "1";
					break;
				case EnNdflNotifType.SocialNotif:
					NotifKindNum = "2";
					break;
				case EnNdflNotifType.AdvancesNotif:
					NotifKindNum = "3";
					break;
			}

			fXml.AddAttribute("КодВидУвед", NotifKindNum);
			fXml.AddAttribute("НомерУвед", aNotif.Number);
			fXml.AddAttribute("ДатаУвед", aNotif.IssueDate.StableToString());
			fXml.AddAttribute("НОУвед", aNotif.ImnsNum);

			fXml.CloseNode();
		}

		// Формируем шапку файла выгрузки
		//
		private void WriteHeader()
		{
			fXml.OpenNode("Файл");
			fXml.AddAttribute("ВерсФорм", cFormVersion);
			fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
			fXml.AddAttribute("ИдФайл", fFileID);

			fXml.OpenNode("Документ");
			fXml.AddAttribute("КНД", cKnd);
			fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
			fXml.AddAttribute("ОтчетГод", Master.Doc.Period.Year.StableToString());
			// Признак is the numeric form of the payment indicator saved in DoStartSheaf.
			fXml.AddAttribute("Признак", FormUtils.PaymentIndicatorToNum(fPaymentIndicator).StableToString());
			fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);

			Write_Taxpayer();
			WriteSigner();
		}

		// Выгружаем сведения о налоговом агенте
		//
		private void Write_Taxpayer()
		{
			fXml.OpenNode("СвНА");
			fXml.AddAttribute("ОКТМО", Master.Subjects.Tp.OKTMO);
			fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);

			// A legal person gets СвНАЮЛ, with a reorganisation node when IsReorg is set, and a
			// private person gets СвНАФЛ. Any other nature writes neither child node.
			switch (Master.Subjects.Tp.Nature)
			{
				case PersonNature.LegalPerson:
					fXml.OpenNode("СвНАЮЛ");
					fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
					fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
					fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);
					if (fMyMaster.OptionsRec.IsReorg)
					{
						fXml.OpenNode("СвРеоргЮЛ");
						fXml.AddAttribute("ФормРеорг", ((Int32)fMyMaster.OptionsRec.ReorgType).StableToString());
						fXml.AddAttributeN("ИННЮЛ", fMyMaster.OptionsRec.ReorgInn);
						fXml.AddAttributeN("КПП", fMyMaster.OptionsRec.ReorgKpp);
						fXml.CloseNode();
					}
					fXml.CloseNode();
					break;
				case PersonNature.PrivatePerson:
					fXml.OpenNode("СвНАФЛ");
					fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
					WriteFioForImns(Master.Subjects.Tp.Fio, EnWriteFio.wfRRN);
					fXml.CloseNode();
					break;
			}

			fXml.CloseNode();
		}

		// Формирование сведений о подписанте
		//
		private void WriteSigner()
		{
			fXml.OpenNode("Подписант");
			// Only the first signer is used. ПрПодп is "1" for a boss; any other signer type gets
			// "2" and a СвПред node with the representative's document.
			ExchangeSubjects.DocSign Signer = Master.Subjects.Signers.FirstOrDefault();
			if (Signer != null)
			{
				if (Signer.SignerType == KprSignType.Boss)
				{
					fXml.AddAttribute("ПрПодп", "1");
					WriteFioForImns(Signer.Fio, EnWriteFio.wfRRN);
				}
				else
				{
					fXml.AddAttribute("ПрПодп", "2");
					WriteFioForImns(Signer.Fio, EnWriteFio.wfRRN);
					fXml.OpenNode("СвПред");
					fXml.AddAttribute("НаимДок", Signer.PresentDoc);
					fXml.AddAttributeN("НаимОрг", Signer.PresentOrgName);
					fXml.CloseNode();
				}
			}
			else
			{
				// With no signer, a warning is recorded and an empty Подписант node is still
				// written and closed.
				AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.", ErrorFlags.None);
			}
			fXml.CloseNode();
		}
	}
}
