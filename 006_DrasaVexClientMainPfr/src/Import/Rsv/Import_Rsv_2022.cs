/*
 * Imports a 2022-era РСВ XML file, format version 5.04, into a document in two kinds of data.
 * First the header is checked and the taxpayer and period are taken. Then persons are collected
 * for linking. For each file, the per-person blocks become RootRec sub-documents. The summary
 * sections are written once into the KPR cell storage through the alias c, which PrepareImport
 * must set before any parsing. Header checks throw CriticalError to stop the import, while faults
 * in a single person block go to AddError so the import can continue.
 */
using Rsv_2022 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Pfr.Dicts;


namespace DrasaVex.Client.Main.Pfr.Import.Rsv {
	internal class Import_Rsv_2022 : PfrDomImportBase {

		protected const string cFormName = "РСВ";
		protected const int cTemplateNum = 918;
		protected const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2022;

		/// <summary>
		/// The report period fields and fIsCorrection are copied from fDoc in PrepareImport.
		/// fIsCorrection later decides whether a cancellation mark in a person block is honoured.
		/// </summary>
		protected DateTime fRepDate = new DateTime();
		protected int fRepYear;
		protected B2WMonth fRepMonth;
		protected string fPlaceCode;
		/// <summary>
		/// Recreated empty in PrepareImport, so each import starts with a fresh set.
		/// </summary>
		protected HashSet<Guid> fImportedPersons;
		protected bool fIsCorrection;
		/// <summary>
		/// Set after the first LoadKprPart and never cleared in this class, so in a multi-file
		/// import the summary sections are read from the first data file only.
		/// </summary>
		protected bool fIsKprPartLoaded;
		protected IKprCellsStorage c; // Сокращение для fKprCells.

		/// <summary>
		/// Only f504 is ever assigned, because LoadFormatVersion throws for every other ВерсФорм
		/// value.
		/// </summary>
		protected EnFormatVersion fFormatVersion; // Заполняется в CheckHeader()

		protected enum EnFormatVersion {
			None = 0,
			f504 = 504,
		}

		protected override string FormName() { return cFormName; }

		protected override EnPersonLinkingSpecifics GetPersonLinkingSpecifics() {
			return EnPersonLinkingSpecifics.Snils;
		}

		/// <summary>
		/// Returns null when the user cancels either the file dialog or the options form, so no
		/// import starts.
		/// </summary>
		protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, System.Windows.Forms.IWin32Window aOwner) {
			var result = CommonAskFileNames(aDoc, aOwner);
			if (result == null)
				return null;

			// Passes the options form RequireLinking = true and AllowAppendingImport = false. Only
			// the person-dictionary choice is read back from it.
			var params_ = new PfrImportOptionsForm.Data() { RequireLinking = true, AllowAppendingImport = false };
			if (!PfrImportOptionsForm.Execute(params_))
				return null;
			
			fUseLinking = params_.UsePersonsDict;
			// Forced to false whatever the base class held, because appending is not offered for
			// this format.
			fIsAppendingImport = false; // Предложение внесения изменений не поддерживается для форматов ВыгрузкаДляПФР

			return result;
		}

		/// <summary>
		/// Takes the period, the correction state and an empty person set from the target document,
		/// and makes sure the cell storage exists before c aliases it.
		/// </summary>
		protected override void PrepareImport() {
			fRepYear = fDoc.Period.Year;
			fRepMonth = fDoc.Period.Month;
			fRepDate = fDoc.Period.BeginDate.Denull();
			fIsCorrection = fDoc.IsCorrection();
			fImportedPersons = new HashSet<Guid>();
			EnsureKprCellsCreated();
			c = fKprCells;
		}

		/// <summary>
		/// The root element must be named Файл, and ИдФайл must start with NO_RASCHSV_ in an
		/// ordinal, case-sensitive compare. Any other value raises a critical error that hints at a
		/// format mismatch.
		/// </summary>
		protected override void CheckHeader() {
			HeaderCheck_RootNameRequired("Файл");
			var fileNode = fXml.Root;
			var idfile = HeaderCheck_AttributeNotEmptyRequired(fileNode, "ИдФайл");
			if (!idfile.StartsWith("NO_RASCHSV_", StringComparison.Ordinal))
				throw CriticalError(PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + idfile + ")."));

			fFormatVersion = LoadFormatVersion();
		}

		/// <summary>
		/// Maps ВерсФорм to an enum value or throws. For example, "5.04" gives f504, "5.02" gets
		/// the message that pre-2022 files are refused, and "5.05" or any other text gets the
		/// unknown-version message.
		/// </summary>
		private EnFormatVersion LoadFormatVersion() {
			var root = fXml.Root;
			var verform = HeaderCheck_AttributeNotEmptyRequired(root, "ВерсФорм");
			switch (verform) {
				case "5.01":
				case "5.02":
				case "5.03":
					throw CriticalError(PossiblyFormatMismatchMessage("Загрузка файлов отчетной формы РСВ формата до 2022 года (ВерсФорм=5.01-5.03) не поддерживается в документы этого отчетного периода)."));
				case "5.04":
					return EnFormatVersion.f504;
				default:
					throw CriticalError(PossiblyFormatMismatchMessage("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + verform + "\")."));
			}
		}

		/// <summary>
		/// Checks the Документ node and fills the taxpayer and period of the import unit. The first
		/// file to fill them wins, because later files only write fields that are still empty.
		/// </summary>
		protected override void LoadAndCheckTaxpayer() {
			int repYear;
			B2WMonth repMonth;
			string treasMonthCode;
			string tax_id=null, tax_reg_code=null;
			string kind_code = null;
			var messageTemplate = "";

			var linkedNode = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
			kind_code = HeaderCheck_AttributeValueRequired(linkedNode, "КНД", "1151111");
			// A missing or non-numeric ОтчетГод becomes 0 through StableToInt, which then fails
			// the year comparison below and triggers the warning.
			repYear = Stable.StableToInt(HeaderCheck_AttributeNotEmptyRequired(linkedNode, "ОтчетГод"), 0);
			treasMonthCode = HeaderCheck_AttributeNotEmptyRequired(linkedNode, "Период");

			// An unknown period code is fatal, while a known code for another period only asks the
			// user whether to continue.
			if (!ParsePeriodCode(treasMonthCode, out repMonth)) {

				messageTemplate = "Неправильный или нераспознаваемый код отчетного периода в файле (" + treasMonthCode + ").";
				throw CriticalError(messageTemplate);
			}

			// A mismatch in either year or quarter triggers the breaking warning, which lets the
			// user stop the import.
			if (fDoc.Period.Year != repYear || fDoc.Period.Month != repMonth)
				AskBreakingWarning("Отчетный период загружаемого файла (" + Period.YearAndMonthToString(repYear, repMonth) + ") отличается от отчетного периода документа, в который идет загрузка (" + fDoc.Period.Year + ").", cContunieImportStrongQuestion);


			// ПоМесту must be one of the listed codes. The value is kept in fPlaceCode and is
			// written again into a KPR cell by ParseKprHeaders.
			fPlaceCode = HeaderCheck_AttributeValueRequired(linkedNode, "ПоМесту", new[] { "112", "120", "121", "122", "124", "214", "217", "222", "240", "335", "350" }, false);

			XElement subjNode;
			var nature = PersonNature.None;

			// The legal-person node is tried first, and its КПП may be empty. Only if it is absent
			// is the private-person node tried, and if both are absent the file is rejected.
			subjNode = linkedNode.XPathSelectElement("СвНП/НПЮЛ");
			if (subjNode != null) {
				nature = PersonNature.LegalPerson;
				tax_id= HeaderCheck_AttributeNotEmptyRequired(subjNode, "ИННЮЛ");
				tax_reg_code= XmlTools.StringAttribute(subjNode, "КПП", "");
			} else {
				subjNode = linkedNode.XPathSelectElement("СвНП/НПФЛ");
				if (subjNode != null) {
					nature = PersonNature.PrivatePerson;
					tax_id= HeaderCheck_AttributeNotEmptyRequired(subjNode, "ИННФЛ");
				} else {
					throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или НПФЛ."));
				}
			}

			// The unit's document is created on first use, so the first file to reach this point
			// builds it.
			if (fImUnit.Doc == null)
				fImUnit.CreateDocWithSubjects();

			// The taxpayer is filled only while its ИНН is empty. For example, a second file with
			// another ИНН leaves the values from the first file in place.
			if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty()) {
				fImUnit.Doc.Subjects.Tp.Nature = nature;
				fImUnit.Doc.Subjects.Tp.Inn = tax_id;
				fImUnit.Doc.Subjects.Tp.Kpp = tax_reg_code;
			}

			// Year 0 marks a period not yet set. The template number and КНД are written together
			// with it, so all four come from the same file.
			if (fImUnit.Doc.Subjects.Doc.Period.Year == 0) {
				fImUnit.Doc.Subjects.Doc.Period.Year = repYear;
				fImUnit.Doc.Subjects.Doc.Period.Month = repMonth;
				fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
				fImUnit.Doc.Subjects.Doc.Knd = kind_code;
			}
		}

		/// <summary>
		/// Turns a period code into a quarter and returns false for any unlisted code. Several
		/// codes share a quarter: "21", "51" and "83" all give Quartal1, and "34", "90" and "86"
		/// all give Quartal4.
		/// </summary>
		private bool ParsePeriodCode(string aCode, out B2WMonth rMonth) {
			switch (aCode) {
				case "21":
					rMonth = B2WMonth.Quartal1;
					break;
				case "31":
					rMonth = B2WMonth.Quartal2;
					break;
				case "33":
					rMonth = B2WMonth.Quartal3;
					break;
				case "34":
					rMonth = B2WMonth.Quartal4;
					break;
				case "51":
					rMonth = B2WMonth.Quartal1;
					break;
				case "52":
					rMonth = B2WMonth.Quartal2;
					break;
				case "53":
					rMonth = B2WMonth.Quartal3;
					break;
				case "90":
					rMonth = B2WMonth.Quartal4;
					break;
				case "83":
					rMonth = B2WMonth.Quartal1;
					break;
				case "84":
					rMonth = B2WMonth.Quartal2;
					break;
				case "85":
					rMonth = B2WMonth.Quartal3;
					break;
				case "86":
					rMonth = B2WMonth.Quartal4;
					break;
				// The out parameter is still assigned (None) on failure, because C# requires it.
				// Callers must check the return value rather than the month.
				default:
					rMonth = B2WMonth.None;
					return false;
			}
			return true;
		}

		// Загружает в объект ImUnit информацию о физлицах из файла, загружаемого сейчас (fXml).
		protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress) {
			// The first pass over a file registers every person block that has enough identity
			// data. It skips files without Документ or РасчетСВ and blocks without ДанФЛПолуч.
			var root = fXml.Root;
			var yaDoc = root.Element("Документ");
			if (yaDoc == null)
				return;

			var yaSv = yaDoc.Element("РасчетСВ");

			if (yaSv == null)
				return;

			// pAnnotation is the node bookmark that ties a registered person to its block.
			// LoadSection3 takes the bookmark of the same node again to look up that person.
			foreach (var yaPBlock in yaSv.Elements("ПерсСвСтрахЛиц").IterateWithProgress(aProgress)) {
				string pAnnotation = GetXmlNodeBookmark(yaPBlock);
				var yaPerson = yaPBlock.Element("ДанФЛПолуч");

				if (yaPerson == null)
					continue;
				
				// aFinalPass = false, so blocks with no ИНН, СНИЛС or surname come back null and
				// are not registered.
				var person = LoadPersonFromRsvPersonNode_2022(yaPerson,false);
				
				if (person!=null)
					RegisterImportedPerson(person, pAnnotation);
			}
		}

		/// <summary>
		/// Builds a person for linking from a ДанФЛПолуч node. The identity fields are read the
		/// same way as in ParseRsvPBlockNode_2022, except that the document series and number are
		/// split here.
		/// </summary>
		protected ImPfrPerson LoadPersonFromRsvPersonNode_2022(XElement aNode, bool aFinalPass) {

			var result = new ImPfrPerson();
			result.Inn = aNode.StringAttribute("ИННФЛ",aDefault:"").XTrim();
			result.Snils = B2Validators.NormalizeSnils(aNode.StringAttribute("СНИЛС",aDefault:""));
			var yaFio = aNode.Element("ФИО");
			if (yaFio != null) {
				result.Surname = XmlTools.StringAttribute(yaFio, "Фамилия", "");
				result.Name = XmlTools.StringAttribute(yaFio, "Имя", "");
				result.Patronymic = XmlTools.StringAttribute(yaFio, "Отчество", "");
			}
			result.BirthDate = XmlTools.DateAttribute(aNode, "ДатаРожд");
			// The numeric citizenship code is formatted with ToNumCode(3) before the dictionary
			// lookup. An unknown or missing code leaves CitizenshipCountryId unset.
			var country = CountriesDict.RecognizeCountry(XmlTools.IntAttribute(aNode, "Гражд", 0).ToNumCode(3));
			if (country != null)
				result.CitizenshipCountryId = country.Id;

			switch (XmlTools.StringAttribute(aNode, "Пол", "")) {
				case "1":
					result.Gender = BioGender.Male;
					break;
				case "2":
					result.Gender = BioGender.Female;
					break;
			}

			// The document data is filled if either the type code or the series-number text is
			// present. An unknown type code falls back to the "other documents" passport type.
			var certCode = XmlTools.IntAttribute(aNode, "КодВидДок", 0);
			var certRawSN = aNode.StringAttribute("СерНомДок",aDefault:"").XTrim();

			// When SplitTwoTokens succeeds, its two tokens become series and number. Otherwise the
			// whole trimmed text becomes the number and the series stays empty.
			if (certCode != 0 || certRawSN.NotNullOrEmpty()) {
				var certT = PassportTypesDict.GetByCode(certCode.ToNumCode(2));
				result.Passport.DocType = certT != null ? certT.Id : PassportTypesDict.OtherDocsPassportTypeId;
				string ser, num;
				if (certRawSN.SplitTwoTokens(' ', out ser, out num, true)) {
					result.Passport.Series = ser.XTrim();
					result.Passport.Number = num.XTrim();
				} else {
					result.Passport.Series = "";
					result.Passport.Number = certRawSN;
				}
			}

			// On the final pass the person is returned even with no identifying field.
			if (aFinalPass)
				return result;
			
			// A person needs at least one of ИНН, СНИЛС or surname. For example, a node with only
			// a birth date and gender yields null.
			if (result.Inn.NotNullOrEmpty() || result.Snils.NotNullOrEmpty() || result.Surname.NotNullOrEmpty())
				return result;
			return null;
		}

		/// <summary>
		/// Runs for each data file. The format version is read again per file, because CheckHeader
		/// runs per header and the values may differ.
		/// </summary>
		protected override void LoadDataFromCurrentFile(IProgressBlock aProgress) {
			fFormatVersion = LoadFormatVersion();
			// The flag makes the summary sections load once. The cells are saved right after this
			// first load, before any person data is parsed.
			if (!fIsKprPartLoaded) {
				LoadKprPart();
				fIsKprPartLoaded = true;
				SaveKprCells();
			}
			LoadSection3(aProgress);
		}

		/// <summary>
		/// The second pass turns each ПерсСвСтрахЛиц block into a RootRec. Whether a block is
		/// loaded, and which person it is tied to, depends on the linking option chosen in
		/// AskFilesForImportToDocument.
		/// </summary>
		private void LoadSection3(IProgressBlock aProgress) {
			ImPfrPerson linkedPerson = null;
			var calcNode = fXml.Root.XPathSelectElement("Документ/РасчетСВ");
			if (calcNode == null)
				return;

			foreach (var pBlockNode in calcNode.Elements("ПерсСвСтрахЛиц").IterateWithProgress(aProgress)) {
				string pAnnotation = GetXmlNodeBookmark(pBlockNode);
				bool doLoad = false;
				bool isLinked = false;
				// The lookup is skipped entirely under DontLinkAll. The bookmark must match the
				// one registered in LoadPersonsFromCurrentFile for the lookup to succeed.
				if (fUseLinking != ImUsePersonDict.DontLinkAll)
					isLinked = FindAndSaveImportedPerson(pAnnotation, out linkedPerson);

				// LinkAll and DontLoadNonLinked both load only linked blocks. DontLinkNonLinked
				// loads every block and keeps whatever person the lookup returned. DontLinkAll
				// loads every block with no person. Any other value leaves doLoad false, and the
				// block is skipped.
				switch (fUseLinking) {
					case ImUsePersonDict.LinkAll:
						doLoad = isLinked;
						break;
					case ImUsePersonDict.DontLoadNonLinked:
						doLoad = isLinked;
						break;
					case ImUsePersonDict.DontLinkNonLinked:
						doLoad = true;
						break;
					case ImUsePersonDict.DontLinkAll:
						linkedPerson = null;
						doLoad = true;
						break;
				}

				// ParseRsvPBlockNode_2022 always returns a record, so every block selected here is
				// saved under the main volume.
				if (doLoad) {
					var rec = ParseRsvPBlockNode_2022(pBlockNode, linkedPerson);
					if (rec != null)
						SaveImportedSubdoc(cSubDocType, rec, linkedPerson, fMainVolumeID);
				}
			}
		}

		/// <summary>
		/// Builds one sub-document record from a person block. The identity comes from ДанФЛПолуч,
		/// the cancellation flag from ПрАннулир, and the monthly payments from СвВыплСВОПС unless
		/// the block cancels.
		/// </summary>
		private Rsv_2022.RootRec ParseRsvPBlockNode_2022(XElement aPBlockNode, ImPfrPerson aLinkedPerson) {
			var result = new Rsv_2022.RootRec();
			// Property-change events are held back while the fields are filled, and resumed with
			// true at the end.
			result.SuspendPropertyChangedEvents();
			result.Doc = fDoc;
			result.SubDocType = cSubDocType;
			result.SubDocID = 0L;
			// A person is attached only when the lookup found one with a Candidate2. Otherwise
			// PfrPersonID keeps its default value.
			if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
				result.PfrPersonID = aLinkedPerson.Candidate2.ID;

			var yaPerson = aPBlockNode.Element("ДанФЛПолуч");
			if (yaPerson != null) {
				result.Inn = yaPerson.StringAttribute("ИННФЛ", aDefault: "").XTrim();
				result.Snils = B2Validators.NormalizeSnils(yaPerson.StringAttribute("СНИЛС", aDefault: ""));
				var yaFio = yaPerson.Element("ФИО");
				if (yaFio != null) {
					result.Surname = XmlTools.StringAttribute(yaFio, "Фамилия", "");
					result.Name = XmlTools.StringAttribute(yaFio, "Имя", "");
					result.Patronymic = XmlTools.StringAttribute(yaFio, "Отчество", "");
				}
				result.BirthDate = XmlTools.DateAttribute(yaPerson, "ДатаРожд");
				var country = CountriesDict.RecognizeCountry(XmlTools.IntAttribute(yaPerson, "Гражд", 0).ToNumCode(3));
				if (country != null)
					result.CitizenshipID = country.Id;

				switch (XmlTools.StringAttribute(yaPerson, "Пол", "")) {
					case "1":
						result.Gender = BioGender.Male;
						break;
					case "2":
						result.Gender = BioGender.Female;
						break;
				}

				var certCode = XmlTools.IntAttribute(yaPerson, "КодВидДок", 0);
				if (certCode != 0) {
					var certT = PassportTypesDict.GetByCode(certCode.ToNumCode(2));
					result.CertType = certT != null ? certT.Id : PassportTypesDict.OtherDocsPassportTypeId;
				}
				result.SeriesNumber = yaPerson.StringAttribute("СерНомДок", aDefault: "").XTrim();
			}

			bool isCancelling = false;
			// ПрАннулир = 1 is honoured only in a correcting document. In a primary document an
			// error is logged and the block is loaded as ordinary data.
			if (XmlTools.IntAttribute(aPBlockNode, "ПрАннулир", 0) == 1) {
				if (fIsCorrection)
					isCancelling = true;
				else
					AddError(ErrorLevel.Error, GetPlace(result) + ": Загружаемые сведения являются аннулирующими. Аннулирующие сведения допускаются только в уточняющем документе. Признак аннулирования проигнорирован. Если сведения об аннулировании являюся критичными, произведите импорт в уточняющий документ.", ErrorFlags.None);
			}
			result.IsCancelling = isCancelling;
			result.AutoCalc = false;

			// A cancelling block carries no payments, so its fees node is never read, even if
			// present.
			if (!isCancelling) {
				var feesNode = aPBlockNode.Element("СвВыплСВОПС");
				if (feesNode != null)
					ParseSection3FeesNode(feesNode, result);
			}

			// Resumes the events paused at the start of this method, passing true.
			result.ResumePropertyChangedEvents(true);
			return result;
		}

		/// <summary>
		/// Fills the main-rate and additional-rate monthly records. Each month node is checked in
		/// order: missing month, month outside 1..3, missing rate code, unknown rate code. The
		/// first failing check logs an error and that node is skipped.
		/// </summary>
		private void ParseSection3FeesNode(XElement aFeesNode, Rsv_2022.RootRec r) {
			var node = aFeesNode.Element("СвВыпл");
			if (node != null) {
				foreach (var monthNode in node.Elements("СвВыплМК")) {
					int month = XmlTools.IntAttribute(monthNode, "Месяц", 0);
					string rateCode = XmlTools.StringAttribute(monthNode, "КодКатЛиц", "");
					// Month 0 is also the default for an absent attribute, so it gets its own
					// message before the range check. For example, 4 or -1 reach the range message
					// instead.
					if (month == 0) {
						AddError(ErrorLevel.Error, GetPlace(r) + ": Не указан месяц выплат по основному тарифу.", ErrorFlags.None);
					} else if (month < 1 || month > 3) {
						AddError(ErrorLevel.Error, GetPlace(r) + ": Месяц выплат по основному тарифу (" + month.ToString() + ") выходит за допустимые рамки (от 1 до 3).", ErrorFlags.None);
					} else if (rateCode.IsNullOrEmpty()) {
						AddError(ErrorLevel.Error, GetPlace(r) + ": Не указан код тарифа выплат по основному тарифу.", ErrorFlags.None);
					} else if (!PfrRatesDicts.IsMainRateExistsInAnyYear(rateCode)) {
						AddError(ErrorLevel.Error, GetPlace(r) + ": Неизвестный код тарифа выплат по основному тарифу (" + rateCode + ").", ErrorFlags.None);
					} else {
						// All month nodes with the same rate code go to one record found by
						// FindMainRec. Each sets its own month slot, so months 1, 2 and 3 for rate
						// code X fill three slots of the same record.
						var mainRec = r.FindMainRec(rateCode, true);
						mainRec.SetFees(month, XmlTools.MoneyAttribute(monthNode, "СумВыпл", 0m));
						mainRec.SetBase(month, XmlTools.MoneyAttribute(monthNode, "ВыплОПС", 0m));
						mainRec.SetCivilBase(month, XmlTools.MoneyAttribute(monthNode, "ВыплОПСДог", 0m));
						mainRec.SetTax(month, XmlTools.MoneyAttribute(monthNode, "НачислСВ", 0m));
					}
				}
			}

			// The additional-rate block follows the same check order as the main-rate block, but
			// it uses КодСтрахЛиц and the additional-rate dictionary, and stores only fees and
			// charged tax.
			node = aFeesNode.Element("ВыплСВДоп");
			if (node != null) {
				foreach (var monthNode in node.Elements("ВыплСВДопМТ")) {
					int month = XmlTools.IntAttribute(monthNode, "Месяц", 0);
					string rateCode = XmlTools.StringAttribute(monthNode, "КодСтрахЛиц", "");
					if (month == 0) {
						AddError(ErrorLevel.Error, GetPlace(r), "Не указан месяц выплат по дополнительному тарифу.", ErrorFlags.None);
					} else if (month < 1 || month > 3) {
						AddError(ErrorLevel.Error, GetPlace(r), "Месяц выплат по дополнительному тарифу (" + month.ToString() + ") выходит за допустимые рамки (от 1 до 3).", ErrorFlags.None);
					} else if (rateCode.IsNullOrEmpty()) {
						AddError(ErrorLevel.Error, GetPlace(r), "Не указан код тарифа выплат по дополнительному тарифу.", ErrorFlags.None);
					} else if (!PfrRatesDicts.IsAddRateExistsInAnyYear(rateCode)) {
						AddError(ErrorLevel.Error, GetPlace(r), "Неизвестный код тарифа выплат по дополнительному тарифу (" + rateCode + ").", ErrorFlags.None);
					} else {
						var addRec = r.FindAddRec(rateCode, true);
						addRec.SetFees(month, XmlTools.MoneyAttribute(monthNode, "ВыплСВ", 0m));
						addRec.SetTax(month, XmlTools.MoneyAttribute(monthNode, "НачислСВ", 0m));
					}
				}
			}
		}

		/// <summary>
		/// Returns the person's full name for error messages, or null when there is no record.
		/// </summary>
		private static string GetPlace(Rsv_2022.RootRec r) {
			if (r != null)
				return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
			return null;
		}

		private static string GetPlace(ImPfrPerson r) {
			if (r != null)
				return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
			return null;
		}

		/// <summary>
		/// Writes the header, summary and farmer sections of the current file into the KPR cells.
		/// Each part is skipped when its node is absent.
		/// </summary>
		private void LoadKprPart() {
			EnsureKprCellsCreated();

			// The header cells are taken from Документ, which also holds ПоМесту, НомКорр and
			// СвНП.
			var node = fXml.Root.Element("Документ");
			if (node != null)
				ParseKprHeaders(node);

			node = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ");
			if (node != null)
				ParseSections12(node);

			node = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ_КФХ");
			if (node != null)
				ParseSections12_Farmers(node);
		}

		/// <summary>
		/// Unlike the other section parsers, this one writes through fKprCells directly.
		/// PrepareImport makes that the same storage as c.
		/// </summary>
		private void ParseKprHeaders(XElement aNode) {
			KprCellsStorageEx.SetValue(fKprCells, "600061000002", aNode.StringAttribute("ПоМесту", aDefault: ""));
			var nParts = XmlTools.IntAttribute(aNode, "НомКорр", 0);
			// Only a positive correction number is stored, padded to three digits. For example,
			// НомКорр = 2 gives "002", and 0 or an absent attribute leaves the cell untouched.
			if (nParts > 0) // Если корректировка не пуста - реальный код корректировки
				KprCellsStorageEx.SetValue(fKprCells, "600001600002", Stable.StableToString(nParts).PadLeft(3, '0'));

			// Present only for legal persons. When it exists, a "1" flag is set together with the
			// reorganization form, ИНН and КПП.
			var reorg = aNode.XPathSelectElement("СвНП/НПЮЛ/СвРеоргЮЛ"); // Реорганизация:
			if (reorg != null) {
				KprCellsStorageEx.SetValue(fKprCells, "600000500002", "1");
				KprCellsStorageEx.SetValue(fKprCells, "600000700002", reorg.StringAttribute("ФормРеорг", aDefault: ""));
				KprCellsStorageEx.SetValue(fKprCells, "600000800002", reorg.StringAttribute("ИННЮЛ", aDefault: ""));
				KprCellsStorageEx.SetValue(fKprCells, "600001000002", reorg.StringAttribute("КПП", aDefault: ""));
			}

			// NuIntAttribute is used, so an absent СрЧисл is passed on as no value rather than 0.
			var svNp = aNode.XPathSelectElement("СвНП");
			if (svNp != null)
				KprCellsStorageEx.SetValue(fKprCells, "600002100002", XmlTools.NuIntAttribute(svNp, "СрЧисл"));
		}

		/// <summary>
		/// Parses ОбязПлатСВ into cells. Repeating nodes get a running zero-based index, passed as
		/// the first index argument. The single-cell writes use fixed string keys, while the helper
		/// calls address cells by sheet, row and column numbers.
		/// </summary>
		private void ParseSections12(XElement aNode) {
			var templateID = aNode.StringAttribute("ТипПлат", aDefault: "");
			// Only "1" and "2" are stored. Any other ТипПлат leaves that cell unset.
			switch (templateID) {
				case "1":
				case "2":
					KprCellsStorageEx.SetValue(c, "700003400003", templateID);
					break;
			}
			KprCellsStorageEx.SetValue(c, "700000100003", aNode.StringAttribute("ОКТМО", aDefault: ""));

			// These counters run across the whole method and are not reset for each main-rate
			// node, so nested blocks from different main rates get consecutive indices.
			int mainRateIndex = -1;
			int addRateIndex = -1;
			int csRateIndex = -1;
			int svsRateIndex = -1;

			// Раздел 1

			ParseSect10Block(aNode.Element("УплПерОПС"), 70, 6,0,0);
			// The single ОПС and ОМС payment blocks go to sheet 70, rows 6 and 11, index 0. The
			// repeating blocks below go to rows 16 and 21, with one index per occurrence.
			ParseSect10Block(aNode.Element("УплПерОМС"), 70, 11,0,0);

			// Shared by several loops and reset to -1 before each loop that uses it.
			var index = -1;
			foreach (var node in aNode.Elements("УплПерОПСДоп")) {
				index++;
				ParseSect10Block(node, 70, 16,0,index);
			}

			index = -1;
			foreach (var node in aNode.Elements("УплПерДСО")) {
				index++;
				ParseSect10Block(node, 70, 21,0,index);
			}

			{
				var node = aNode.Element("УплПревОСС");
				if (node != null) {
					KprCellsStorageEx.SetValue(c, "700002800001", node.StringAttribute("КБК", aDefault: ""));
					KprCellsStorageEx.SetValue(c, "700002800002", node.NuMoneyAttribute("СумСВУплПер"));
					KprCellsStorageEx.SetValue(c, "700002800003", node.NuMoneyAttribute("СумСВУпл1М"));
					KprCellsStorageEx.SetValue(c, "700002800004", node.NuMoneyAttribute("СумСВУпл2М"));
					KprCellsStorageEx.SetValue(c, "700002800005", node.NuMoneyAttribute("СумСВУпл3М"));
				}
			}

			// РасчСВ по ОПС и ОМС
			foreach (var node in aNode.Elements("РасчСВ_ОПС_ОМС")) {
				// Each РасчСВ_ОПС_ОМС node is one main-rate block. Its ОПС and ОМС parts share the
				// index, and land on rows 6–17, 22–27, 28 and 29 of sheet 1.
				mainRateIndex++;

				// The parent's rate code is also copied into each nested additional and
				// special-condition block, which ties those blocks back to their main rate.
				var mainRate = node.StringAttribute("ТарифПлат", aDefault: "");
				KprCellsStorageEx.SetValue(c, "01nn00100002", mainRate, mainRateIndex, 0);
				var subNode = node.Element("РасчСВ_ОПС");
				if (subNode != null) {
					ParseSect11CountBlock(subNode.Element("КолСтрахЛицВс"), 1, 6, mainRateIndex, 0);
					ParseSect11CountBlock(subNode.Element("КолЛицНачСВВс"), 1, 7, mainRateIndex, 0);
					ParseSect11CountBlock(subNode.Element("ПревБазОПС"), 1, 8, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("ВыплНачислФЛ"), 1, 9, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НеОбложенСВ"), 1, 10, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("РасхПринВыч"), 1, 28, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("БазНачислСВ"), 1, 11, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("БазПревышОПС"), 1, 13, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НачислСВ"), 1, 14, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НачислСВНеПрев"), 1, 16, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НачислСВПрев"), 1, 17, mainRateIndex, 0);
				}
				subNode = node.Element("РасчСВ_ОМС");
				if (subNode != null) {
					ParseSect11CountBlock(subNode.Element("КолСтрахЛицВс"), 1, 22, mainRateIndex, 0);
					ParseSect11CountBlock(subNode.Element("КолЛицНачСВВс"), 1, 23, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("ВыплНачислФЛ"), 1, 24, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НеОбложенСВ"), 1, 25, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("РасхПринВыч"), 1, 29, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("БазНачислСВ"), 1, 26, mainRateIndex, 0);
					ParseSect11SumBlock(subNode.Element("НачислСВ"), 1, 27, mainRateIndex, 0);
				}
				subNode = node.Element("РасчСВ_ОПС428");
				if (subNode != null) {
					// For example, two main-rate nodes with two РасчСВ_428.1-2 children each give
					// addRateIndex values 0, 1, 2 and 3. Blocks 0–1 carry the first node's
					// ТарифПлат and blocks 2–3 carry the second's.
					foreach (var subNode2 in subNode.Elements("РасчСВ_428.1-2")) {
						addRateIndex++;
						KprCellsStorageEx.SetValue(c, "02nn01700002", mainRate, addRateIndex, 0);

						KprCellsStorageEx.SetValue(c, "02nn00200002", subNode2.StringAttribute("ПрОснСВДоп", aDefault: ""), addRateIndex, 0);
						ParseSect11CountBlock(subNode2.Element("КолЛицНачСВ"), 2, 6, addRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("ВыплНачислФЛ"), 2, 7, addRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("НеОбложенСВ"), 2, 8, addRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("БазНачислСВДоп"), 2, 9, addRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("НачислСВДоп"), 2, 10, addRateIndex, 0);
					}

					// Uses csRateIndex in the same running way as addRateIndex, but for sheet 4,
					// with the reason code and working-conditions class stored per block.
					foreach (var subNode2 in subNode.Elements("РасчСВ_428.3")) {
						csRateIndex++;
						KprCellsStorageEx.SetValue(c, "04nn01700002", mainRate, csRateIndex, 0);

						KprCellsStorageEx.SetValue(c, "04nn01400002", subNode2.StringAttribute("КодОснов", aDefault: ""), csRateIndex, 0);
						KprCellsStorageEx.SetValue(c, "04nn01600002", subNode2.StringAttribute("КласУслТруд", aDefault: ""), csRateIndex, 0);
						ParseSect11CountBlock(subNode2.Element("КолЛицНачСВ"), 4, 6, csRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("ВыплНачислФЛ"), 4, 7, csRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("НеОбложенСВ"), 4, 8, csRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("БазНачислСВДоп"), 4, 9, csRateIndex, 0);
						ParseSect11SumBlock(subNode2.Element("НачислСВДоп"), 4, 11, csRateIndex, 0);
					}
				}
			}

			// РасчСВ по ДСО
			foreach (var node in aNode.Elements("РасчСВ_ДСО")) {
				// Each РасчСВ_ДСО node is its own block on sheet 5, with no parent rate to copy.
				svsRateIndex++;
				KprCellsStorageEx.SetValue(c, "05nn01400002", node.StringAttribute("ПрРасчСум", aDefault: ""), svsRateIndex, 0);
				ParseSect11CountBlock(node.Element("КолЛицНачСВ"), 5, 6, svsRateIndex, 0);
				ParseSect11SumBlock(node.Element("ВыплНачислФЛ"), 5, 7, svsRateIndex, 0);
				ParseSect11SumBlock(node.Element("НеОбложенСВ"), 5, 8, svsRateIndex, 0);
				ParseSect11SumBlock(node.Element("БазНачислСВДСО"), 5, 9, svsRateIndex, 0);
				ParseSect11SumBlock(node.Element("НачислСВДСО"), 5, 11, svsRateIndex, 0);
			}

			// РасчСВ по ОСС
			int ossIndex = -1;
			{
				// Each РасчСВ_ОСС.ВНМКод child is one tariff block on sheet 6. The expense refund
				// and the excess-payment sums below exist once and are written without an index.
				var subNode = aNode.Element("РасчСВ_ОСС.ВНМ");
				if (subNode != null) {
					foreach (var raschSV_OSS_OMSCode in subNode.Elements("РасчСВ_ОСС.ВНМКод")) {
						ossIndex++;
						KprCellsStorageEx.SetValue(c, "06nn00100002", raschSV_OSS_OMSCode.StringAttribute("ТарифПлат", aDefault: ""), ossIndex, 0);
						ParseSect11CountBlock(raschSV_OSS_OMSCode.Element("КолСтрахЛицВс"), 6, 6, ossIndex, 0);
						ParseSect11CountBlock(raschSV_OSS_OMSCode.Element("КолЛицНачСВВс"), 6, 36, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("ВыплНачислФЛ"), 6, 7, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("НеОбложенСВ"), 6, 8, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("БазПревышСВ"), 6, 9, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("БазНачислСВ"), 6, 10, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("БазНачислСВИн"), 6, 15, ossIndex, 0);
						ParseSect11SumBlock(raschSV_OSS_OMSCode.Element("НачислСВ"), 6, 22, ossIndex, 0);
					}
					// Written at index 0, whatever the number of tariff blocks.
					ParseSect11SumBlock(subNode.Element("ВозмРасхСО"), 6, 24, 0, 0);
					var sub2Node = subNode.Element("УплСВПрев");
					if (sub2Node != null) {
						KprCellsStorageEx.SetValue(c, "060002800003", sub2Node.NuMoneyAttribute("СумВсегоПер"));
						KprCellsStorageEx.SetValue(c, "060002800005", sub2Node.NuMoneyAttribute("Сум1Посл3М"));
						KprCellsStorageEx.SetValue(c, "060002800006", sub2Node.NuMoneyAttribute("Сум2Посл3М"));
						KprCellsStorageEx.SetValue(c, "060002800007", sub2Node.NuMoneyAttribute("Сум3Посл3М"));
					}
				}
			}

			// Приложение 3 ПравТариф (pr)
			index = -1;
			// Every value is read with a Nu* or String accessor, so missing attributes become
			// empty cells rather than zeros. The register and certificate sub-nodes are optional
			// per block.
			foreach (var pr in aNode.Elements("ПравТариф3_18.1.427")) {
				index++;
				KprCellsStorageEx.SetValue(c, "27nn01400003", pr.StringAttribute("КодПлат", aDefault: ""), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00100003", pr.NuIntAttribute("СрЧисл_9МПр"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00100004", pr.NuIntAttribute("СрЧисл_Пер"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00200003", pr.NuMoneyAttribute("Дох248_9МПр"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00200004", pr.NuMoneyAttribute("Дох248_Пер"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00300003", pr.NuMoneyAttribute("ДохКр5.427_9МПр"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00300004", pr.NuMoneyAttribute("ДохКр5.427_Пер"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00400003", pr.NuDecimalAttribute("ДолДох5.427_9МПр"), index, 0);
				KprCellsStorageEx.SetValue(c, "27nn00400004", pr.NuDecimalAttribute("ДолДох5.427_Пер"), index, 0);
				var subNode = pr.Element("СвРеестрОрг");
				if (subNode != null) {
					KprCellsStorageEx.SetValue(c, "27nn00700003", subNode.DateAttribute("ДатаЗапОрг"), index, 0);
					KprCellsStorageEx.SetValue(c, "27nn00700004", subNode.StringAttribute("НомЗапОрг", aDefault: ""), index, 0);
				}
				subNode = pr.Element("СвСвидУдРег");
				if (subNode != null) {
					KprCellsStorageEx.SetValue(c, "27nn01200003", subNode.DateAttribute("ДатаРег"), index, 0);
					KprCellsStorageEx.SetValue(c, "27nn01200004", subNode.StringAttribute("РегНом", aDefault: ""), index, 0);
				}
			}

			// ПравТариф7.1.427 and ПравТариф15.1.427 occur at most once, so their cells have fixed
			// keys with no index.
			var pr1 = aNode.Element("ПравТариф7.1.427");
			if (pr1 != null) {
				KprCellsStorageEx.SetValue(c, "110000100003", pr1.NuMoneyAttribute("ДохВсПред"));
				KprCellsStorageEx.SetValue(c, "110000100004", pr1.NuMoneyAttribute("ДохВсПер"));
				KprCellsStorageEx.SetValue(c, "110000300003", pr1.NuMoneyAttribute("ДохЦелПостПред"));
				KprCellsStorageEx.SetValue(c, "110000300004", pr1.NuMoneyAttribute("ДохЦелПостПер"));
				KprCellsStorageEx.SetValue(c, "110000400003", pr1.NuMoneyAttribute("ДохГрантПред"));
				KprCellsStorageEx.SetValue(c, "110000400004", pr1.NuMoneyAttribute("ДохГрантПер"));
				KprCellsStorageEx.SetValue(c, "110000500003", pr1.NuMoneyAttribute("ДохЭкДеятПред"));
				KprCellsStorageEx.SetValue(c, "110000500004", pr1.NuMoneyAttribute("ДохЭкДеятПер"));
				KprCellsStorageEx.SetValue(c, "110000600003", pr1.NuMoneyAttribute("ДолДохПред"));
				KprCellsStorageEx.SetValue(c, "110000600004", pr1.NuMoneyAttribute("ДолДохПер"));
			}
			var pr2 = aNode.Element("ПравТариф15.1.427");
			if (pr2 != null) {
				KprCellsStorageEx.SetValue(c, "250000100003", pr2.NuIntAttribute("СрЧисл_9МПр"));
				KprCellsStorageEx.SetValue(c, "250000100004", pr2.NuIntAttribute("СрЧисл_Пер"));
				KprCellsStorageEx.SetValue(c, "250000200003", pr2.NuMoneyAttribute("Дох248_9МПр"));
				KprCellsStorageEx.SetValue(c, "250000200004", pr2.NuMoneyAttribute("Дох248_Пер"));
				KprCellsStorageEx.SetValue(c, "250000300003", pr2.NuMoneyAttribute("ДохКр12.427_9МПр"));
				KprCellsStorageEx.SetValue(c, "250000300004", pr2.NuMoneyAttribute("ДохКр12.427_Пер"));
				KprCellsStorageEx.SetValue(c, "250000400003", pr2.NuDecimalAttribute("ДолДох12.427_9МПр"));
				KprCellsStorageEx.SetValue(c, "250000400004", pr2.NuDecimalAttribute("ДолДох12.427_Пер"));
				var subNode = pr2.Element("СвРеестрОрг");
				if (subNode != null) {
					KprCellsStorageEx.SetValue(c, "250000700003", subNode.DateAttribute("ДатаЗапАкОрг"));
					KprCellsStorageEx.SetValue(c, "250000700004", subNode.StringAttribute("НомЗапАкОрг", aDefault: ""));
				}
			}

			// Приложение 8
			var ap8_2 = aNode.Element("СвПримТариф2.2.425");
			// The totals go to row 2 of sheet 13 from column 7. Each foreign-citizen entry goes to
			// row 1 with its own row index, passed as the second index argument with 0 as the
			// first.
			if (ap8_2 != null) {
				ParseApp8SumBlock(ap8_2.Element("ВыплатИт"), 13, 2, 7, 0, 0);
				index = -1;
				// Here index is the row index inside a single block, unlike the block index used
				// in Section 1 and 2.
				foreach (var p81_c in ap8_2.Elements("СвИноГражд")) {
					index++;
					KprCellsStorageEx.SetValue(c, "1300001xxx04", p81_c.StringAttribute("ИННФЛ", aDefault: ""), 0, index);
					KprCellsStorageEx.SetValue(c, "1300001xxx05", p81_c.StringAttribute("СНИЛС", aDefault: ""), 0, index);
					KprCellsStorageEx.SetValue(c, "1300001xxx06", p81_c.StringAttribute("Гражд", aDefault: ""), 0, index);
					var subNode = p81_c.Element("ФИО");
					if (subNode != null) {
						KprCellsStorageEx.SetValue(c, "1300001xxx01", subNode.StringAttribute("Фамилия", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1300001xxx02", subNode.StringAttribute("Имя", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1300001xxx03", subNode.StringAttribute("Отчество", aDefault: ""), 0, index);
					}
					ParseApp8SumBlock(p81_c.Element("СумВыплат"), 13, 1, 7, 0, index);
				}
			}
			// Built like the previous block, but on sheet 14 with sums from column 9. Each student
			// entry adds its training, student-team and register details, and any of those nodes
			// may be absent.
			var ap8_3 = aNode.Element("СвПримТариф1.3.422");
			if (ap8_3 != null) {
				ParseApp8SumBlock(ap8_3.Element("ВыплатИт"), 14, 2, 9, 0, 0);
				index = -1;
				foreach (var p81_c in ap8_3.Elements("СведОбуч")) {
					index++;
					var p82 = p81_c.StringAttribute("УникНомер", aDefault: "");
					KprCellsStorageEx.SetValue(c, "1400001xxx01", p82, 0, index);
					var subNode = p81_c.Element("ФИО");
					if (subNode != null) {
						KprCellsStorageEx.SetValue(c, "1400001xxx02", subNode.StringAttribute("Фамилия", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx03", subNode.StringAttribute("Имя", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx04", subNode.StringAttribute("Отчество", aDefault: ""), 0, index);
					}
					subNode = p81_c.Element("СведФормОбуч");
					if (subNode != null) {
						KprCellsStorageEx.SetValue(c, "1400001xxx07", subNode.StringAttribute("Номер", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx08", subNode.DateAttribute("Дата"), 0, index);
					}
					ParseApp8SumBlock(p81_c.Element("СумВыплат"), 14, 1, 9, 0, index);
					subNode = p81_c.Element("СведСтудОтряд");
					if (subNode != null) {
						KprCellsStorageEx.SetValue(c, "1400001xxx05", subNode.StringAttribute("Номер", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx06", subNode.DateAttribute("Дата"), 0, index);
					}
					subNode = p81_c.Element("СвРеестрМДО");
					if (subNode != null) {
						KprCellsStorageEx.SetValue(c, "1400001xxx14", subNode.StringAttribute("НаимМДО", aDefault: ""), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx15", subNode.DateAttribute("ДатаЗапис"), 0, index);
						KprCellsStorageEx.SetValue(c, "1400001xxx16", subNode.StringAttribute("НомерЗапис", aDefault: ""), 0, index);
					}
				}
			}
		}

		// Раздел 1
		private void ParseSect10Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex) {
			// Writes a payment block across columns 1–5: the КБК, then the period total and the
			// three monthly sums. A null node writes nothing.
			if (aNode != null) {
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 1, aNode.StringAttribute("КБК", aDefault: ""), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 2, aNode.NuMoneyAttribute("СумСВУплПер"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 3, aNode.NuMoneyAttribute("СумСВУпл1М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 4, aNode.NuMoneyAttribute("СумСВУпл2М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 5, aNode.NuMoneyAttribute("СумСВУпл3М"), aSheetIndex, aRowIndex);
			}
		}

		/// <summary>
		/// Writes counts into columns 3, 5, 6 and 7. Column 4 is left untouched, so the period
		/// total and the three monthly values are not contiguous.
		/// </summary>
		private void ParseSect11CountBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex) {
			if (aNode != null) {
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 3, aNode.NuIntAttribute("КолВсегоПер"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 5, aNode.NuIntAttribute("Кол1Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 6, aNode.NuIntAttribute("Кол2Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 7, aNode.NuIntAttribute("Кол3Посл3М"), aSheetIndex, aRowIndex);
			}
		}

		/// <summary>
		/// Writes sums into the same column layout as ParseSect11CountBlock, 3, 5, 6 and 7, using
		/// money values instead of integers.
		/// </summary>
		private void ParseSect11SumBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex) {
			if (aNode != null) {
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 3, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 5, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 6, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, 7, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
			}
		}


		// Приложение 3
		private void ParseApp3Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3, bool aIsCol4) {
			// Writes each of columns 3–6 only when its flag is set. For example, aIsCol1 and
			// aIsCol3 alone write the case count and the total expense.
			if (aNode != null) {
				if (aIsCol1)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 3, aNode.NuIntAttribute("ЧислСлуч"), aSheetIndex, aRowIndex);
				if (aIsCol2)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);
				if (aIsCol3)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 5, aNode.NuMoneyAttribute("РасхВсего"), aSheetIndex, aRowIndex);
				if (aIsCol4)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 6, aNode.NuMoneyAttribute("РасхФинФБ"), aSheetIndex, aRowIndex);
			}
		}

		// Приложение 4
		private void ParseApp4Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3) {
			// Works like ParseApp3Block but over columns 3–5: the recipient count, the payment
			// count and the expense.
			if (aNode != null) {
				if (aIsCol1)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 3, aNode.NuIntAttribute("ЧислПолуч"), aSheetIndex, aRowIndex);
				if (aIsCol2)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);
				if (aIsCol3)
					KprCellsStorageEx.SetValue(c, aSheet, aRow, 5, aNode.NuMoneyAttribute("Расход"), aSheetIndex, aRowIndex);
			}
		}

		// Приложение 8
		private void ParseApp8SumBlock(XElement aNode, int aSheet, int aRow, int aFirstCol, int aSheetIndex, int aRowIndex) {
			// Columns are relative to aFirstCol, with one column skipped after the total. For
			// example, aFirstCol = 7 writes columns 7, 9, 10 and 11, and 9 writes 9, 11, 12 and
			// 13.
			if (aNode != null) {
				KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 2, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 3, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
				KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 4, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
			}
		}

		/// <summary>
		/// Parses ОбязПлатСВ_КФХ into sheet-15 and sheet-16 cells. Only the period totals of the
		/// ОПС and ОМС payments are kept, not monthly sums.
		/// </summary>
		private void ParseSections12_Farmers(XElement aNode) {
			KprCellsStorageEx.SetValue(c, "150000100003", aNode.StringAttribute("ОКТМО", aDefault: "")); // OКТМО

			// Раздел 1
			var sub1Node = aNode.Element("УплПерОПС");
			if (sub1Node != null) {
				KprCellsStorageEx.SetValue(c, "150000300003", sub1Node.StringAttribute("КБК", aDefault: ""));
				KprCellsStorageEx.SetValue(c, "150000400003", sub1Node.NuMoneyAttribute("СумСВУплПер"));
			}
			sub1Node = aNode.Element("УплПерОМС");
			if (sub1Node != null) {
				KprCellsStorageEx.SetValue(c, "150000600003", sub1Node.StringAttribute("КБК", aDefault: ""));
				KprCellsStorageEx.SetValue(c, "150000700003", sub1Node.NuMoneyAttribute("СумСВУплПер"));
			}

			// Раздел 2
			sub1Node = aNode.Element("РасчСВ_КФХ");
			if (sub1Node != null) {
				int section2Index = -1;
				// Each СведЧлКФХ member takes the next row index, with sheet index 0. The birth
				// year is stored as a number, and the membership dates as dates.
				foreach (var sub2Node in sub1Node.Elements("СведЧлКФХ")) {
					section2Index++;
					KprCellsStorageEx.SetValue(c, "1600001xxx04", sub2Node.StringAttribute("ИННФЛ", aDefault: ""), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx05", sub2Node.StringAttribute("СНИЛС", aDefault: ""), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx06", sub2Node.NuIntAttribute("ГодРожд"), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx16", sub2Node.StringAttribute("Пол", aDefault: ""), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx17", sub2Node.StringAttribute("КодВидДок", aDefault: ""), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx18", sub2Node.StringAttribute("СерНомДок", aDefault: ""), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx07", sub2Node.DateAttribute("ДатаНачЧлКФХ"), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx08", sub2Node.DateAttribute("ДатаКонЧлКФХ"), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx09", sub2Node.NuMoneyAttribute("НачислСВОПС"), 0, section2Index);
					KprCellsStorageEx.SetValue(c, "1600001xxx10", sub2Node.NuMoneyAttribute("НачислСВОМС"), 0, section2Index);
					var person = sub2Node.Element("ФИО");
					if (person != null) {
						KprCellsStorageEx.SetValue(c, "1600001xxx01", person.StringAttribute("Фамилия", aDefault: ""), 0, section2Index);
						KprCellsStorageEx.SetValue(c, "1600001xxx02", person.StringAttribute("Имя", aDefault: ""), 0, section2Index);
						KprCellsStorageEx.SetValue(c, "1600001xxx03", person.StringAttribute("Отчество", aDefault: ""), 0, section2Index);
					}
				} // foreach
			}
		}
	}
}
