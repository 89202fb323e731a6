/*
 * Imports 6-NDFL XML files into a document as per-person income subdocuments plus a set of summary
 * values stored in KPR cells. CheckHeader validates the root and reads the format version.
 * LoadAndCheckTaxpayer compares the file's period with the document and fills the taxpayer and
 * period of the import unit when they are still empty. A person pass registers each СправДох
 * recipient under its node bookmark, and the data pass finds that person again by the same
 * bookmark, builds a RootRec with its SheetRec children and saves it. PrepareImport must run
 * before the KPR part is parsed, because ParseSection1 reads the fDocVersion it sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	/// <summary>
	/// Fixes the form name, the template number and the subdocument type; it links persons by INN
	/// and implements the import steps for 6-NDFL files.
	/// </summary>
	internal class Import_Ndfl_2022 : PfrDomImportBase
	{
		protected const string cFormName = "6-НДФЛ";
		protected const int cTemplateNum = 908;
		/// <summary>
		/// Both Parse2NdflDocumentNode_2022 and SaveImportedSubdoc use this subdocument type, so
		/// every saved record carries it.
		/// </summary>
		protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl6Data2022;
		/// <summary>
		/// These three are copied from the target document's period in PrepareImport.
		/// </summary>
		protected int fRepYear;
		protected B2WMonth fRepMonth;
		protected DateTime fRepDate = new DateTime();

		protected override string FormName()
		{
			return cFormName;
		}

		protected override PfrImportBase.EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
		{
			return PfrImportBase.EnPersonLinkingSpecifics.Inn;
		}

		/// <summary>
		/// Returns null if the user cancels either the file dialog or the options form. Otherwise
		/// it stores the chosen linking mode and appending flag, which LoadDataFromCurrentFile
		/// later reads.
		/// </summary>
		protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			IReadOnlyList<string> names = CommonAskFileNames(aDoc, aOwner);
			if (names == null)
			{
				return null;
			}

			PfrImportOptionsForm.Data data = new PfrImportOptionsForm.Data
			{
				RequireLinking = true,
				AllowAppendingImport = true
			};

			if (!PfrImportOptionsForm.Execute(data))
			{
				return null;
			}

			fUseLinking = data.UsePersonsDict;
			fIsAppendingImport = data.IsAppendingImport;

			return names;
		}

		/// <summary>
		/// Sets the document version from the target document's period, not from the file. For
		/// example, a period year of 2023 or later gives v2023, and a year of 2022 gives v2022.
		/// </summary>
		protected override void PrepareImport()
		{
			fRepYear = fDoc.Period.Year;
			fRepMonth = fDoc.Period.Month;
			fRepDate = Stuff.Denull(fDoc.Period.BeginDate);

			if (fDoc.Period.Year >= 2023)
			{
				fDocVersion = EnDocVersion.v2023;
			}
			else
			{
				fDocVersion = EnDocVersion.v2022;
			}

			// c is an alias for fKprCells, so fKprCells has to exist before the assignment.
			EnsureKprCellsCreated();
			c = fKprCells;
		}

		/// <summary>
		/// The root must be named Файл, and ИдФайл must be non-empty and begin with NO_NDFL6.2_.
		/// Anything else is a critical error before any data is read.
		/// </summary>
		protected override void CheckHeader()
		{
			HeaderCheck_RootNameRequired("Файл");

			XElement Root = fXml.Root;
			string FileName = HeaderCheck_AttributeNotEmptyRequired(Root, "ИдФайл");

			// Compares only the first characters, as many as the prefix has, so any suffix after
			// NO_NDFL6.2_ is accepted.
			if (Stuff.Left(FileName, "NO_NDFL6.2_".Length) != "NO_NDFL6.2_")
			{
				throw CriticalError(PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + FileName + ")."));
			}

			fFormatVersion = LoadFormatVersion();
		}

		/// <summary>
		/// Accepts exactly three ВерсФорм strings. The enum value is the version times 100, so
		/// "5.02" becomes f502 (502). Any other string, such as "5.04", throws a critical error.
		/// </summary>
		private EnFormatVersion LoadFormatVersion()
		{
			XElement Root = fXml.Root;

			string VerS = HeaderCheck_AttributeNotEmptyRequired(Root, "ВерсФорм");
			switch (VerS)
			{
				case "5.01":
					return EnFormatVersion.f501;
				case "5.02":
					return EnFormatVersion.f502;
				case "5.03":
					return EnFormatVersion.f503;
				default:
					throw CriticalError(PossiblyFormatMismatchMessage("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + VerS + "\")."));
			}
		}

		/// <summary>
		/// All three supported versions share one reader. The switch has no default, so
		/// fFormatVersion must already be set by CheckHeader.
		/// </summary>
		protected override void LoadAndCheckTaxpayer()
		{
			switch (fFormatVersion)
			{
				case EnFormatVersion.f501:
				case EnFormatVersion.f502:
				case EnFormatVersion.f503:
					LoadAndCheckTaxpayer_501();
					break;
			}
		}

		/// <summary>
		/// Reads the Документ header: KND, year and period code. It checks them against the target
		/// document, then selects a legal-person or private-person taxpayer node.
		/// </summary>
		private void LoadAndCheckTaxpayer_501()
		{
			int YearID;
			B2WMonth MonthID;
			string Inn = null;
			string Kpp = null;
			string s;
			string KndCode = null;
			PersonNature PersonNature = PersonNature.None;

			XElement Document = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
			// The КНД attribute must equal 1151100; HeaderCheck_AttributeValueRequired raises the
			// failure otherwise.
			KndCode = HeaderCheck_AttributeValueRequired(Document, "КНД", "1151100");
			YearID = (HeaderCheck_AttributeNotEmptyRequired(Document, "ОтчетГод")).StableToInt(0);
			string PeriodCode = HeaderCheck_AttributeNotEmptyRequired(Document, "Период");
			MonthID = PeriodCodeToMonthID(PeriodCode);
			// A year of 0 or less, or a period code that PeriodCodeToMonthID does not know, stops
			// the import here.
			if (YearID <= 0 || MonthID == B2WMonth.None)
			{
				throw CriticalError(PossiblyFormatMismatchMessage("Не удалось определить отчетный период сведений, находящихся в файле."));
			}

			// A period that differs from the target document does not fail by itself. It goes
			// through AskBreakingWarning with the strong continue question.
			if (fDoc.Period.Year != YearID || fDoc.Period.Month != MonthID)
			{
				s = "Отчетный период загружаемого файла (" + Period.YearAndMonthToString(YearID, MonthID) + ") отличается от отчетного периода документа, в который идет загрузка (" + fDoc.Period.Caption() + ").";
				AskBreakingWarning(s, DrasaVex.Client.Main.Pfr.Import.Common.PfrImportBase.cContunieImportStrongQuestion);
			}

			// НПЮЛ is tried first. A legal person needs ИННЮЛ, while КПП is optional. Only without
			// it is НПФЛ tried, which needs ИННФЛ and has no KPP. If neither node exists, the
			// import stops.
			XElement TaxpayerNode = Document.XPathSelectElement("СвНП/НПЮЛ");
			if (TaxpayerNode != null)
			{
				PersonNature = PersonNature.LegalPerson;
				Inn = HeaderCheck_AttributeNotEmptyRequired(TaxpayerNode, "ИННЮЛ");
				Kpp = XmlTools.StringAttribute(TaxpayerNode, "КПП");
			}
			else
			{
				TaxpayerNode = Document.XPathSelectElement("СвНП/НПФЛ");
				if (TaxpayerNode != null)
				{
					PersonNature = PersonNature.PrivatePerson;
					Inn = HeaderCheck_AttributeNotEmptyRequired(TaxpayerNode, "ИННФЛ");
				}
				else
				{
					throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
				}
			}

			// Requires the НДФЛ6.2 node before anything is written into the import unit.
			XElement RootNode = HeaderCheck_NodeByXPathRequired(Document, "НДФЛ6.2");

			if (fImUnit.Doc == null)
				fImUnit.CreateDocWithSubjects();

			// The taxpayer is written only while the unit's INN is empty, so taxpayer data already
			// in the unit is never overwritten.
			if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
			{
				fImUnit.Doc.Subjects.Tp.Nature = PersonNature;
				fImUnit.Doc.Subjects.Tp.Inn = Inn;
				fImUnit.Doc.Subjects.Tp.Kpp = Kpp;
			}

			// A period year of 0 marks unset subjects. Only then are the period, template number
			// and KND stored, all four together.
			if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
			{
				fImUnit.Doc.Subjects.Doc.Period.Year = YearID;
				fImUnit.Doc.Subjects.Doc.Period.Month = MonthID;
				fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
				fImUnit.Doc.Subjects.Doc.Knd = KndCode;
			}
		}

		/// <summary>
		/// Quarterly codes map to the last month of the quarter, for example "31" gives Month06.
		/// The listed annual codes give Month12. Empty or unknown codes give None, which
		/// LoadAndCheckTaxpayer_501 treats as an unreadable period.
		/// </summary>
		private B2WMonth PeriodCodeToMonthID(string aCode)
		{
			if (aCode.IsNullOrEmpty())
			{
				return B2WMonth.None;
			}

			switch (aCode)
			{
				case "21": return B2WMonth.Month03; // 1 кв, очн.
				case "31": return B2WMonth.Month06; // 2 кв, очн.
				case "33": return B2WMonth.Month09; // 3 кв, очн.
				case "34": // год, очн.
				case "51": // год, 2НДФЛ 2010
				case "52": // год, 2НДФЛ 2011
				case "53": // год, 2НДФЛ 2012
				case "90": // год, 2НДФЛ 2009
				case "83": // год, 2НДФЛ 2016 (ч. II)
				case "84": // год, 2НДФЛ 2017 (ч. II)
				case "85": // год, 2НДФЛ 2018 (ч. II)
				case "86": // год, 2НДФЛ 2019 (ч. II)
					return B2WMonth.Month12;
				default:
					return B2WMonth.None;
			}
		}

		/// <summary>
		/// The person pass dispatches on the version in the same way as the taxpayer check.
		/// </summary>
		protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
		{
			switch (fFormatVersion)
			{
				case EnFormatVersion.f501:
				case EnFormatVersion.f502:
				case EnFormatVersion.f503:
					LoadPersonsFromCurrentFile_501(aProgress);
					break;
			}
		}

		/// <summary>
		/// A missing Документ or НДФЛ6.2 node simply returns with nothing registered, with no
		/// error.
		/// </summary>
		private void LoadPersonsFromCurrentFile_501(IProgressBlock aProgress)
		{
			XElement Root = fXml.Root;
			XElement DocumentNode = Root.Element("Документ");
			if (DocumentNode == null)
			{
				return;
			}

			XElement Section1Node = DocumentNode.Element("НДФЛ6.2");
			if (Section1Node == null)
			{
				return;
			}

			ImPfrPerson Person;
			string Bookmark;

			foreach (XElement SheetNode in Section1Node.Elements("СправДох").IterateWithProgress(aProgress))
			{
				// Errors are reported here but not in the data pass. A СправДох without ПолучДох
				// is therefore warned about once and skipped in both passes.
				if (!CheckNdflDocumentNodeForMinimalConsistency(SheetNode, true))
				{
					continue;
				}

				// The bookmark is the key that LoadDataFromCurrentFile_501 later passes to
				// FindAndSaveImportedPerson to get this person back.
				Bookmark = GetXmlNodeBookmark(SheetNode);
				XElement IncomerNode = SheetNode.Element("ПолучДох");
				if (IncomerNode != null)
				{
					Person = LoadPersonFrom2NdflIncomerNode_2010(IncomerNode, false);
					if (Person != null)
					{
						RegisterImportedPerson(Person, Bookmark);
					}
				}
			}
		}

		/// <summary>
		/// Re-reads the version from the current file's root, so each file is parsed with its own
		/// ВерсФорм.
		/// </summary>
		protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
		{
			fFormatVersion = LoadFormatVersion();
			// The KPR part is loaded from the first file only, and only when no MassKprImporter is
			// set. The flag stops later files from loading it again, and SaveKprCells runs right
			// after that single load.
			if (MassKprImporter == null && !fIsKprPartLoaded)
			{
				LoadKprPart();
				fIsKprPartLoaded = true;
				SaveKprCells();
			}
			switch (fFormatVersion)
			{
				case EnFormatVersion.f501:
				case EnFormatVersion.f502:
				case EnFormatVersion.f503:
					LoadDataFromCurrentFile_501(aProgress);
					break;
			}
		}

		/// <summary>
		/// Second pass: for each consistent СправДох it decides from the linking mode whether to
		/// load it. It then parses the node and saves the result as a subdocument of cSubDocType.
		/// </summary>
		private void LoadDataFromCurrentFile_501(IProgressBlock aProgress)
		{
			string Bookmark;
			ImPfrPerson Person = null;
			bool PersonFound, UsePerson;

			XElement Section1Node = fXml.Root.XPathSelectElement("Документ/НДФЛ6.2");
			if (Section1Node == null)
			{
				return;
			}

			RootRec N;

			foreach (XElement SheetNode in Section1Node.Elements("СправДох").IterateWithProgress(aProgress))
			{
				if (!CheckNdflDocumentNodeForMinimalConsistency(SheetNode, false))
				{
					continue;
				}

				UsePerson = false;
				PersonFound = false;

				// With DontLinkAll the lookup is skipped entirely.
				if (fUseLinking != ImUsePersonDict.DontLinkAll)
				{
					Bookmark = GetXmlNodeBookmark(SheetNode);
					PersonFound = FindAndSaveImportedPerson(Bookmark, out Person);
				}

				// LinkAll, DontLoadNonLinked and CancelOnBadLinking load a sheet only if a person
				// was found. DontLinkNonLinked loads every sheet with whatever Person the lookup
				// returned. DontLinkAll loads every sheet with Person cleared to null.
				switch (fUseLinking)
				{
					case ImUsePersonDict.LinkAll: UsePerson = PersonFound; break;
					case ImUsePersonDict.DontLoadNonLinked: UsePerson = PersonFound; break;
					case ImUsePersonDict.DontLinkNonLinked: UsePerson = true; break;
					case ImUsePersonDict.DontLinkAll:
						PersonFound = false;
						Person = null;
						UsePerson = true;
						break;
					case ImUsePersonDict.CancelOnBadLinking: UsePerson = PersonFound; break;
				}

				if (UsePerson)
				{
					N = Parse2NdflDocumentNode_2022(SheetNode, Person);
					if (N != null)
					{
						SaveImportedSubdoc(cSubDocType, N, Person, fMainVolumeID);
					}
				}
			}
		}

		/// <summary>
		/// Only checks that ПолучДох is present. aReportErrors controls the warning and does not
		/// change the result.
		/// </summary>
		private bool CheckNdflDocumentNodeForMinimalConsistency(
			XElement aDocNode,
			bool aReportErrors
			)
		{
			XElement IncomerNode = aDocNode.Element("ПолучДох");

			if (IncomerNode == null)
			{
				if (aReportErrors)
				{
					AddError(ErrorLevel.Warning, "Узел СправДох не содержит обязательного узла ПолучДох со сведениями о получателе доходов. " +
						"Справка о доходах не может быть загружена и проигнорирована.", aDocNode);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds one RootRec from a СправДох node. Change events are suspended while it is filled
		/// and resumed with true at the end.
		/// </summary>
		private RootRec Parse2NdflDocumentNode_2022(XElement aDocNode, ImPfrPerson aLinkedPerson)
		{
			ImPfrPerson Person = null;
			RootRec R = new RootRec();

			R.SuspendPropertyChangedEvents();

			R.Doc = fDoc;
			R.SubDocType = cSubDocType;
			R.SubDocID = 0;

			// The record's person ID comes only from the linked person's Candidate2. With no link,
			// or no Candidate2, it stays at its default.
			if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
				R.PfrPersonID = aLinkedPerson.Candidate2.ID;

			XElement IncomerNode = aDocNode.Element("ПолучДох");
			if (IncomerNode != null)
			{
				Person = ParseIncomerNode(R, IncomerNode);
			}
			else
			{
				// Without ПолучДох an empty person still exists, so ParseSheetNode always has a
				// person to attach warnings to.
				Person = new ImPfrPerson();
			}

			R.SheetNum = XmlTools.IntAttribute(aDocNode, "НомСпр", 0);
			// A missing НомКорр, "0" or "00" gives Source, and "99" gives Cancelling. Any other
			// value gives Correcting, with the number parsed, so "2" gives CorrNum 2.
			switch (XmlTools.StringAttribute(aDocNode, "НомКорр").Denull())
			{
				case "":
				case "0":
				case "00":
					R.CorrType = PfrCorrType.Source;
					break;
				case "99":
					R.CorrType = PfrCorrType.Cancelling;
					break;
				default:
					R.CorrType = PfrCorrType.Correcting;
					R.CorrNum = XmlTools.StringAttribute(aDocNode, "НомКорр").StableToInt(0);
					break;
			}

			// A cancelling record keeps only its header and person fields; its СведДох sheets are
			// not read.
			if (R.CorrType != PfrCorrType.Cancelling)
			{
				SheetRec S;
				foreach (XElement SheetNode in aDocNode.Elements("СведДох"))
				{
					S = ParseSheetNode(SheetNode, R, Person);
					if (S != null)
						R.Sheets.Add(S);
				}
			}

			R.ResumePropertyChangedEvents(true);

			return R;
		}
		
		/// <summary>
		/// Copies the recipient's identity fields from the parsed person into the record and
		/// returns that person. The passport fields stay unset when the person has no Passport.
		/// </summary>
		private ImPfrPerson ParseIncomerNode(RootRec aRec, XElement aNode)
		{
			RootRec N = aRec;
			ImPfrPerson P = LoadPersonFrom2NdflIncomerNode_2010(aNode, true);

			N.Surname = P.Surname;
			N.Name = P.Name;
			N.Patronymic = P.Patronymic;
			N.Inn = P.Inn;
			N.BirthDate = P.BirthDate;
			N.CitizenshipID = P.CitizenshipCountryId.ZeroToNull();
			N.ResidentStatus = P.ResidentStatus.ZeroToNull<PfrResidentStatus>(unchecked((PfrResidentStatus)(-1)));
			if (P.Passport != null)
			{
				N.PassportCertType = P.Passport.DocType.ZeroToNull();
				N.PassportSeries = P.Passport.Series;
				N.PassportNumber = P.Passport.Number;
			}
			

			return P;
		}

		/// <summary>
		/// Turns one СведДох node into a SheetRec: monthly incomes with nested deductions, yearly
		/// deductions, notifications, totals and untaken amounts. Each group is read only if its
		/// node is present.
		/// </summary>
		private SheetRec ParseSheetNode(XElement aSheetNode, RootRec aRootRec, ImPfrPerson aFilePerson)
		{
			SheetRec S = new SheetRec();
			S.SuspendPropertyChangedEvents();

			// The three auto-derivation flags are cleared before any value is assigned.
			S.AutoCalcTax = false;
			S.TakenTaxSameAsCalc = false;
			S.TransferredSameAsTaken = false;

			decimal TaxRate = XmlTools.DecimalAttribute(aSheetNode, "Ставка", 0);

			S.Rate = TaxRate;

			// только с формата версии 5.02
			if (fFormatVersion != EnFormatVersion.f501)
			{
				S.Kbk = XmlTools.StringAttribute(aSheetNode, "КБК", "");
			}

			/* Загрузка из тегов ДохВыч */

			S.StructuredIncomes.BeginUpdate();
			XElement IncomesNode = aSheetNode.Element("ДохВыч");
			if (IncomesNode != null)
			{
				string KodDohod;
				int CurMonth;
				StructuredIncomes.TIncome Income;
				StructuredIncomes.TDeduct Deduct;

				foreach (XElement PlNode in IncomesNode.Elements("СвСумДох"))
				{
					CurMonth = XmlTools.IntAttribute(PlNode, "Месяц", 0);
					KodDohod = XmlTools.StringAttribute(PlNode, "КодДоход", "");
					int IncId = NdflDicts.IncomeCodeToID(KodDohod);
					// A month outside 1..12 gives a personal warning. For example, Месяц="13" or a
					// missing Месяц (read as 0) skips that income together with all of its
					// СвСумВыч deductions.
					if (CurMonth < 1 || CurMonth > 12)
					{
						AddPersonalError(ErrorLevel.Warning, "Месяц отсутствует или указан неверно: (" + XmlTools.StringAttribute(PlNode, "Месяц", "") + ").", aFilePerson);
						continue;
					}

					// Each СвСумДох becomes its own income for its month, and each СвСумВыч under
					// it becomes a deduction of that income.
					Income = S.StructuredIncomes.AddIncome(CurMonth);
					Income.ID = IncId;
					Income.Sum = XmlTools.DecimalAttribute(PlNode, "СумДоход", 0m);

					foreach (XElement NNode in PlNode.Elements("СвСумВыч"))
					{
						Deduct = Income.AddDeduct();
						Deduct.ID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(NNode, "КодВычет", ""));
						Deduct.Sum = XmlTools.MoneyAttribute(NNode, "СумВычет", 0m);
					}
				}
			}
            S.StructuredIncomes.EndUpdate();

			/* Загрузка из тегов НалВычССИ */

			EnNdflNotifType DocType;
			// Every ПредВычССИ becomes a yearly deduction and every УведВыч becomes a notification
			// record.
			XElement A = aSheetNode.Element("НалВычССИ");
			if (A != null)
			{
				foreach (XElement SocYearNode in A.Elements("ПредВычССИ"))
				{
					S.YDeducts.Add(new YDeductRec
					{
						DeductID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(SocYearNode, "КодВычет", "")),
						Sum = XmlTools.MoneyAttribute(SocYearNode, "СумВычет", 0m)
					});
				}
				foreach (XElement DocNode in A.Elements("УведВыч"))
				{
					DocType = EnNdflNotifType.None;
					// Codes 1, 2 and 3 pick a notification type. Any other code, or a missing one,
					// keeps None, but the notification is still added.
					switch (XmlTools.StringAttribute(DocNode, "КодВидУвед", "").StableToInt(0))
					{
						case 1: // Уведомление на получение налогового вычета
							DocType = EnNdflNotifType.PropertyNotif; break;
						case 2: // Уведомление в связи с лечением и(или) обучением 
							DocType = EnNdflNotifType.SocialNotif; break;
						case 3:
							DocType = EnNdflNotifType.AdvancesNotif; break;
					}
					S.Notifs.Add(new NotifRec
					{
						DocType = DocType,
						Number = XmlTools.StringAttribute(DocNode, "НомерУвед", ""),
						IssueDate = XmlTools.DateAttribute(DocNode, "ДатаУвед"),
						ImnsNum = XmlTools.StringAttribute(DocNode, "НОУвед", "")
					});
				}
			}

			/* Загрузка из тегов Итоговых сумм */

			XElement TaxNode = aSheetNode.Element("СумИтНалПер");
			// Without СумИтНалПер the totals keep their defaults. СумНалПрибЗач is read only from
			// format 5.02 on, the same way as КБК.
			if (TaxNode != null)
			{
				S.TotalIncomes = XmlTools.MoneyAttribute(TaxNode, "СумДохОбщ", 0);
				S.TaxingIncome = XmlTools.MoneyAttribute(TaxNode, "НалБаза", 0);
				S.CalculTax = XmlTools.MoneyAttribute(TaxNode, "НалИсчисл", 0);
				S.TakenTax = XmlTools.MoneyAttribute(TaxNode, "НалУдерж", 0);
				S.AdvancePayment = XmlTools.MoneyAttribute(TaxNode, "АвансПлатФикс", 0);
				if (fFormatVersion != EnFormatVersion.f501)
				{
					S.ProfitTaxCredit = XmlTools.MoneyAttribute(TaxNode, "СумНалПрибЗач", 0);
				}
				S.TransferredTax = XmlTools.MoneyAttribute(TaxNode, "НалПеречисл", 0);
				S.OvertakenTax = XmlTools.MoneyAttribute(TaxNode, "НалУдержЛиш", 0);
			}

			/* Загрузка из тегов Недоудержанных сумм */

			XElement NonTakNode = aSheetNode.Element("СумДохНеУд");
			// The untaken-tax and untaken-income amounts are read only when СумДохНеУд exists.
			if (NonTakNode != null)
			{
				S.NonTakenTax = XmlTools.MoneyAttribute(NonTakNode, "СумНеУдНал", 0);
				S.NonTakenIncome = XmlTools.MoneyAttribute(NonTakNode, "СумДохНеУдерж", 0);
			}

			// Caches are committed before events resume, so the resumed notifications see the
			// final values.
			S.CommitCaches();

			S.ResumePropertyChangedEvents(true);

			return S;
		}
		#region Загрузка КПР

		/// <summary>
		/// Values are ВерсФорм times 100, as produced by LoadFormatVersion; None means no version
		/// has been read yet.
		/// </summary>
		protected enum EnFormatVersion
		{
			None = 0,
			f501 = 501,
			f502 = 502,
			f503 = 503
		}

		/// <summary>
		/// Chosen from the target document's period year in PrepareImport; it gates which Section 1
		/// layout ParseSection1 reads.
		/// </summary>
		protected enum EnDocVersion
		{
			None = 0,
			v2022 = 2022,
			v2023 = 2023
		}

		/// <summary>
		/// Set after the first KPR load so that later files in the same run skip it.
		/// </summary>
		protected bool fIsKprPartLoaded = false;

		protected IKprCellsStorage c;
		protected EnFormatVersion fFormatVersion;
		protected EnDocVersion fDocVersion;

		/// <summary>
		/// Makes sure fKprCells exists, then fills it from the file now loaded.
		/// </summary>
		private void LoadKprPart()
		{
			EnsureKprCellsCreated();
			LoadKprPartTo(fXml, fKprCells);
		}

		/// <summary>
		/// Fills any cells storage from any XDocument. Section 1 is still gated by this instance's
		/// fFormatVersion and fDocVersion, so both must be set before the call.
		/// </summary>
		internal void LoadKprPartTo(XDocument aXml, IKprCellsStorage aCells)
		{
			// Header values come from Документ. The two sections need НДФЛ6.2 and are skipped
			// entirely without it.
			XElement DocumentElement = aXml.Root.Element("Документ");
			if (DocumentElement != null)
			{
				ParseKprHeaders(DocumentElement, aCells);
			}

			DocumentElement = aXml.Root.XPathSelectElement("Документ/НДФЛ6.2");
			if (DocumentElement != null)
			{
				ParseSection1(DocumentElement, aCells);
				ParseSection2(DocumentElement, aCells);
			}
		}
		private void ParseKprHeaders(XElement aNode, IKprCellsStorage aCells)
		{
			aCells.SetValue("600061000003", XmlTools.StringAttribute(aNode, "ПоМесту", ""));

			string Period = XmlTools.StringAttribute(aNode, "Период", "");
			// Only the listed annual codes are copied into the cell. A quarterly code such as "21"
			// leaves that cell untouched.
			switch (Period.Denull())
			{
				case "51": // год, 2НДФЛ 2010
				case "52": // год, 2НДФЛ 2011
				case "53": // год, 2НДФЛ 2012
				case "90": // год, 2НДФЛ 2009
				case "83": // год, 2НДФЛ 2016(ч. II)
				case "84": // год, 2НДФЛ 2017(ч. II)
				case "85": // год, 2НДФЛ 2018(ч. II)
				case "86": // год, 2НДФЛ 2019(ч. II)
					aCells.SetValue("600062000003", Period);
					break;
			}

			XElement TaxpayerNode = aNode.XPathSelectElement("СвНП");
			if (TaxpayerNode != null)
			{
				aCells.SetValue("600092100003", XmlTools.StringAttribute(TaxpayerNode, "Тлф", ""));
			}

			string FormReorg = "";

			// The reorganization cells are set only when СвРеоргЮЛ exists under НПЮЛ; FormReorg
			// stays empty otherwise.
			XElement ReorgNode = aNode.XPathSelectElement("СвНП/НПЮЛ/СвРеоргЮЛ");
			if (ReorgNode != null)
			{
				FormReorg = XmlTools.StringAttribute(ReorgNode, "ФормРеорг", "");
				aCells.SetValue("600001000003", FormReorg);
				aCells.SetValue("600001200003", XmlTools.StringAttribute(ReorgNode, "ИННЮЛ", ""));
				aCells.SetValue("600001400003", XmlTools.StringAttribute(ReorgNode, "КПП", ""));
			}

			// ОКТМО from СвНП is stored only when the reorganization form is "9".
			if (FormReorg == "9")
			{
				XElement NpNode = aNode.XPathSelectElement("СвНП");
				if (NpNode != null)
				{
					aCells.SetValue("600001500003", XmlTools.StringAttribute(NpNode, "ОКТМО", ""));
				}
			}
		}

		/// <summary>
		/// Each ОбязНА row gets an index starting at 0, since LineNum starts at -1 and is
		/// incremented first. Nested rows are stored under a second index that restarts at 0 for
		/// each row.
		/// </summary>
		private void ParseSection1(XElement aNode, IKprCellsStorage aCells)
		{
			int LineNum = -1;
			int SubLineNum;
			XElement NachNode;
			int VozLineNum;

			foreach (XElement Line in aNode.Elements("ОбязНА"))
			{
				LineNum++;

				aCells.SetValue("01nn00200004", XmlTools.StringAttribute(Line, "КБК", ""), LineNum);
				aCells.SetValue("01nn00300004", XmlTools.NuMoneyAttribute(Line, "СумНалУд"), LineNum);
				aCells.SetValue("01nn00800004", XmlTools.NuMoneyAttribute(Line, "СумНалВоз"), LineNum);

				SubLineNum = -1;

				// Which withholding layout is read depends on both versions. f501 or f502 with
				// v2022 reads dated СведСумНалУд rows. f503 with v2023 reads one СведСумНалУд with
				// four sums. Any other pair, such as f503 in a v2022 document, reads neither.
				if (((fFormatVersion == EnFormatVersion.f501) ||
					(fFormatVersion == EnFormatVersion.f502)) &&
					(fDocVersion == EnDocVersion.v2022))
				{
					SubLineNum = -1;
					foreach (XElement SubLine in Line.Elements("СведСумНалУд"))
					{
						SubLineNum++;

						aCells.SetValue("01nn006xxx02", XmlTools.DateAttribute(SubLine, "СрокНал"), LineNum, SubLineNum);
						aCells.SetValue("01nn006xxx04", XmlTools.NuMoneyAttribute(SubLine, "СумНал"), LineNum, SubLineNum);
					}
				}

				if ((fFormatVersion == EnFormatVersion.f503) &&
					(fDocVersion == EnDocVersion.v2023))
				{
					NachNode = Line.Element("СведСумНалУд");

					if (NachNode != null)
					{
						aCells.SetValue("01nn01700004", XmlTools.NuMoneyAttribute(NachNode, "СумНал1Срок"), LineNum); // До 01.02.2022
						aCells.SetValue("01nn01800004", XmlTools.NuMoneyAttribute(NachNode, "СумНал2Срок"), LineNum); // с 01.02.2022 по 31.07.2022
						aCells.SetValue("01nn01900004", XmlTools.NuMoneyAttribute(NachNode, "СумНал3Срок"), LineNum); // с 01.08.2022 по 31.12.2022
						aCells.SetValue("01nn02000004", XmlTools.NuMoneyAttribute(NachNode, "СумНал4Срок"), LineNum); // После 31.12.2022
					}
				}

				// The refund rows СведСумНалВоз are read for every version combination.
				VozLineNum = -1;

				foreach (XElement VozLine in Line.Elements("СведСумНалВоз"))
				{
					VozLineNum++;

					aCells.SetValue("01nn011xxx02", XmlTools.DateAttribute(VozLine, "ДатаВозвр"), LineNum, VozLineNum);
					aCells.SetValue("01nn011xxx04", XmlTools.NuMoneyAttribute(VozLine, "СумНал"), LineNum, VozLineNum);
				}
			}
		}

		/// <summary>
		/// One row per РасчСумНал, indexed from 0. КБК defaults to an empty string, while rates,
		/// sums and counts use the Nu- readers.
		/// </summary>
		private void ParseSection2(XElement aNode, IKprCellsStorage aCells)
		{
			int LineNum = -1;

			foreach (XElement Line in aNode.Elements("РасчСумНал"))
			{
				LineNum++;

				aCells.SetValue("02nn00100003", XmlTools.NuDecimalAttribute(Line, "Ставка"), LineNum);
				aCells.SetValue("02nn00200003", XmlTools.StringAttribute(Line, "КБК", ""), LineNum);
				aCells.SetValue("02nn00500003", XmlTools.NuMoneyAttribute(Line, "СумНачислНач"), LineNum);
				aCells.SetValue("02nn00700003", XmlTools.NuMoneyAttribute(Line, "СумНачислДив"), LineNum);
				aCells.SetValue("02nn00800003", XmlTools.NuMoneyAttribute(Line, "СумНачислДог"), LineNum);
				aCells.SetValue("02nn00900003", XmlTools.NuMoneyAttribute(Line, "СумНачислРаб"), LineNum);
				aCells.SetValue("02nn02400003", XmlTools.NuMoneyAttribute(Line, "СумНачислКвал"), LineNum);
				aCells.SetValue("02nn01000003", XmlTools.NuIntAttribute(Line, "КолФЛ"), LineNum);
				aCells.SetValue("02nn02000003", XmlTools.NuIntAttribute(Line, "КолКвал"), LineNum);
				aCells.SetValue("02nn01100003", XmlTools.NuMoneyAttribute(Line, "СумВыч"), LineNum);
				aCells.SetValue("02nn01200003", XmlTools.NuMoneyAttribute(Line, "СумНалИсч"), LineNum);
				aCells.SetValue("02nn01300003", XmlTools.NuMoneyAttribute(Line, "СумНалИсчДив"), LineNum);
				aCells.SetValue("02nn02200003", XmlTools.NuMoneyAttribute(Line, "СумНалИсчКвал"), LineNum);
				aCells.SetValue("02nn01400003", XmlTools.NuMoneyAttribute(Line, "СумФикс"), LineNum);
				aCells.SetValue("02nn02300003", XmlTools.NuMoneyAttribute(Line, "СумНалПриб"), LineNum);
				aCells.SetValue("02nn01500003", XmlTools.NuMoneyAttribute(Line, "СумНалУдерж"), LineNum);
				aCells.SetValue("02nn01600003", XmlTools.NuMoneyAttribute(Line, "СумНалНеУдерж"), LineNum);
				aCells.SetValue("02nn01700003", XmlTools.NuMoneyAttribute(Line, "СумНалИзлУдерж"), LineNum);
				aCells.SetValue("02nn01800003", XmlTools.NuMoneyAttribute(Line, "СумНалВозвр"), LineNum);
			}
		}

		#endregion
	}
}
