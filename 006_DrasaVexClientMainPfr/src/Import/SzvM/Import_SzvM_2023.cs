/*
 * Imports a 2023-format SZV-M XML file (root Файл, ВерсФорм 5.01) into an open PFR document: it
 * checks the header, reads the taxpayer and reporting period and compares them with the target
 * document, and turns each ПерсСвФЛ element into a SzvM_2023 subdocument record. The code needs a
 * set order of calls. PrepareImport must run first, because it aliases the form-5 cell cache into
 * c, which LoadTitleData writes through. CheckHeader sets fFormatVersion, which
 * LoadAndCheckTaxpayer dispatches on, and that step sets fIsLiquidation, which LoadTitleData
 * reads. Persons are read in one pass for linking and the data in a second pass, where the chosen
 * linking mode decides which elements are stored.
 */
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Import.Common;

namespace DrasaVex.Client.Main.Pfr.Import.SzvM
{
using Export = DrasaVex.Client.Main.Export;
internal class Import_SzvM_2023 : Common.PfrDomImportBase
{
	#region Fields

	protected const string cFormName = "<1151162>";

	protected const int cTemplateNum = 934;

	/// <summary>
	/// Subdocument type stamped on every record built in ParseSzvMDocumentNode_2023 and passed to
	/// SaveImportedSubdoc.
	/// </summary>
	protected const Domain.Enums.PfrSubDocType cSubDocType = Domain.Enums.PfrSubDocType.SzvMData;

	/// <summary>
	/// Period of the target document, copied in PrepareImport.
	/// </summary>
	protected int fRepYear;
	protected Domain.Enums.B2WMonth fRepMonth;

	/// <summary>
	/// Period and liquidation flag taken from the file's Документ attributes in
	/// LoadAndCheckTaxpayer_501; fIsLiquidation later decides whether LoadTitleData writes the
	/// liquidation cell.
	/// </summary>
	protected int fFileYear;
	protected bool fIsLiquidation;
	protected Domain.Enums.B2WMonth fFileMonth;

	/// <summary>
	/// "Модуль (кеш) формы 5 КПР" (документа подразделения Таблица 3) --
	/// то есть совокупность данных, вводимых обычным способом в отчет формы 5 СЗВ-М --
	/// либо подгружаемых в процессе импорта из файла данных.
	/// </summary>
	protected Export.Cells.IKprCellsStorage c;
	
	/// <summary>
	/// Флаг { истинен <=> "модуль (кеш) формы 5 КПР" (документа подразделения Таблица 3) --
	///      уже подгружен из БД }
	/// </summary>
	protected bool fIsKprPartLoaded;

	/// <summary>
	/// Format versions recognised from ВерсФорм; None remains until CheckHeader runs, and
	/// LoadFormatVersion rejects any version other than 5.01.
	/// </summary>
	protected enum EnFormatVersion
	{
		None = 0,
		f501 = 501,
	}

	protected EnFormatVersion fFormatVersion;

	#endregion

	#region Override-методы

	protected override string FormName()
	{
		return cFormName;
	}

	/// <summary>
	/// Persons from the file are matched by SNILS.
	/// </summary>
	protected override Common.PfrImportBase.EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
	{
		return Common.PfrImportBase.EnPersonLinkingSpecifics.Snils;
	}

	/// <summary>
	/// Asks for the file names first and then for the linking options; returning null at either
	/// step cancels the import.
	/// </summary>
	protected override IReadOnlyList<string> AskFilesForImportToDocument(Main.Common.Records.DocSlot aDoc, IWin32Window aOwner)
	{
		var fileNamesForImport = this.CommonAskFileNames(aDoc, aOwner);
		if (fileNamesForImport == null) { return null; }

		var impFormData = new Common.PfrImportOptionsForm.Data()
		{
			RequireLinking = false, // (!) Символическое значение.
			AllowAppendingImport = true,
		};
		if (!Common.PfrImportOptionsForm.Execute(impFormData)) { return null; }
		this.fUseLinking = impFormData.UsePersonsDict;
		// Appending import is honoured only when not every person is linked; with LinkAll it is
		// forced off whatever the option form returned.
		this.fIsAppendingImport = (this.fUseLinking != Common.ImUsePersonDict.LinkAll) && impFormData.IsAppendingImport;

		return fileNamesForImport;
	}

	protected override void PrepareImport()
	{
		this.fRepYear = this.fDoc.Period.Year;
		this.fRepMonth = this.fDoc.Period.Month;

		// Для работы с Таблицей 3 ("Модуль (кеш) формы 5 КПР" (документа подразделения Таблица 3)):
		this.EnsureKprCellsCreated(); // (!)
		// LoadTitleData and the per-file SaveKprCells both work through this alias, so it must be
		// set before any data is loaded.
		this.c = this.fKprCells; // Для более короткого написания.
	}

	protected override void CheckHeader()
	{
		this.HeaderCheck_RootNameRequired("Файл");
		var root = fXml.Root;
		// Атрибут ИдФайл
		var idFajl = this.HeaderCheck_AttributeNotEmptyRequired(root, "ИдФайл");
		// Only the first 12 characters of ИдФайл are compared; an id with any other prefix, or one
		// shorter than the prefix, stops the import with a critical error.
		if (idFajl.Left(12) != "NO_PERSSVFL_") { throw CriticalError(PossiblyFormatMismatchMessage($@"Неверное значение атрибута ИдФайл ({idFajl}).")); }
		// Атрибут ВерсФорм
		this.fFormatVersion = LoadFormatVersion();
	}
	
	private EnFormatVersion LoadFormatVersion()
	{
		var root = fXml.Root;
		// The attribute must be present and non-empty, and only the exact string 5.01 is accepted.
		var verForm = this.HeaderCheck_AttributeNotEmptyRequired(root, "ВерсФорм");
		switch (verForm)
		{
			case "5.01": return EnFormatVersion.f501; // Версия 5.01
			default: throw this.CriticalError(this.PossiblyFormatMismatchMessage($@"Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=""{verForm}"")."));
		}
	}

	/// <summary>
	/// Dispatches on the version set by CheckHeader; because LoadFormatVersion throws on anything
	/// else, f501 is the only value that reaches here after a successful header check.
	/// </summary>
	protected override void LoadAndCheckTaxpayer()
	{
		// Версия 5.01
		if (fFormatVersion == EnFormatVersion.f501)
		{
			LoadAndCheckTaxpayer_501();
			return;
		}

		// Неизвестная версия, программа не должна была дойти до этого кода.
	}
	
	private void LoadAndCheckTaxpayer_501()
	{
		const string cSvNPNodePath = @"СвНП";
		const string cSvNPLegalEntryNodePath = cSvNPNodePath+"/НПЮЛ";
		const string cSvNPPrivatePersonNodePath = cSvNPNodePath+"/НПФЛ";

		string inn = null;
		string kpp = null;
		string ogrn = null;
		string knd = null;
		var taxpayerType = default(Domain.Enums.PersonNature);

		// Документ is required, and its КНД must equal 1151162; the same value is later stored as
		// the document's Knd when the subjects are first filled.
		var documentNode = this.HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
		// Атрибут КНД
		knd = this.HeaderCheck_AttributeValueRequired(documentNode, "КНД", "1151162");
		
		// Атрибут ОтчетГод
		this.fFileYear = Stable.StableToInt(this.HeaderCheck_AttributeNotEmptyRequired(documentNode, "ОтчетГод"), 0);
		// Атрибут Период
		string period = this.HeaderCheck_AttributeNotEmptyRequired(documentNode, "Период");
		this.fFileMonth = PeriodCodeToMonthID(period); // 1-12 (B2WMonth) или 0 = неизвестно, по коду периода из набора @"01"--@"12", @"71"--@"82", @"AC"--@"DE".
		// Derived from the same period code; for example 79 gives September with fIsLiquidation
		// true, while 09 gives September with it false.
		fIsLiquidation = PeriodCodeTo_IsLiquidation(period);

		// A year of 0 or less, or a period code outside the known set (which maps to None), stops
		// the import.
		if (fFileYear <= 0 || fFileMonth == Domain.Enums.B2WMonth.None) { throw this.CriticalError(this.PossiblyFormatMismatchMessage($@"Не удалось определить отчетный период сведений, находящихся в файле.")); }
		// A period that differs from the target document's does not stop the import by itself; it
		// is handed to AskBreakingWarning with the strong continue question.
		if (fDoc.Period.Year != fFileYear || fDoc.Period.Month != fFileMonth)
		{
			string msg = $@"Отчетный период загружаемого файла ({fDoc.Period.Caption()}) отличается от отчетного периода документа, в который идет загрузка ({Main.Common.Records.Period.YearAndMonthToString(fFileYear, fFileMonth, Main.Common.Records.YearAndMonthToStringOptions.None)}).";
			this.AskBreakingWarning(msg, Common.PfrImportBase.cContunieImportStrongQuestion);
		}
		// НПЮЛ is tried first and НПФЛ only when it is absent; a file with neither stops the
		// import. For a legal entity КПП is optional; for a private person КПП stays null and
		// ОГРНИП is read instead.
		var xSvNPLegalEntryNode = documentNode.XPathSelectElement(cSvNPLegalEntryNodePath);
		if (xSvNPLegalEntryNode != null) // Плательщик - юридическое лицо.
		{
			taxpayerType = Domain.Enums.PersonNature.LegalPerson;
			// Атрибут ИННЮЛ
			inn = this.HeaderCheck_AttributeNotEmptyRequired(xSvNPLegalEntryNode, "ИННЮЛ"); //Длина 10 символов
			// Атрибут КПП
			kpp = XmlTools.StringAttribute(xSvNPLegalEntryNode, "КПП");
		}
		else //Плательщик - физическое лицо.
		{
			xSvNPLegalEntryNode = documentNode.XPathSelectElement(cSvNPPrivatePersonNodePath);
			if (xSvNPLegalEntryNode != null)
			{
				taxpayerType = Domain.Enums.PersonNature.PrivatePerson;
				// Атрибут ИННФЛ
				inn = this.HeaderCheck_AttributeNotEmptyRequired(xSvNPLegalEntryNode, "ИННФЛ"); //Длина 12 символов
				ogrn = XmlTools.StringAttribute(xSvNPLegalEntryNode, "ОГРНИП");
			}
			else
			{
				throw this.CriticalError(this.PossiblyFormatMismatchMessage(@"Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
			}
		}

		// The import unit outlives a single file, so the document and its subjects are created
		// only once.
		if (fImUnit.Doc == null)
		{
			fImUnit.CreateDocWithSubjects();
		}
		// Taxpayer data is written only while the INN is still empty, so with several files the
		// first file's taxpayer is kept. Likewise, the period, template number and КНД are set
		// only while the year is still 0.
		if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
		{
			fImUnit.Doc.Subjects.Tp.Nature = taxpayerType;
			fImUnit.Doc.Subjects.Tp.Inn = inn;
			fImUnit.Doc.Subjects.Tp.Kpp = kpp;
			fImUnit.Doc.Subjects.Tp.OGRN = ogrn;
		}
		if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
		{
			fImUnit.Doc.Subjects.Doc.Period.Year = fFileYear;
			fImUnit.Doc.Subjects.Doc.Period.Month = fFileMonth;
			fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
			fImUnit.Doc.Subjects.Doc.Knd = knd;
		}
	}
	
	/// <summary>
	/// Maps a period code to a month. Codes 01–12 are ordinary months and 71–82 are the liquidation
	/// months listed below. The two-letter codes follow a grid: the letter A–D picks the quarter
	/// and C, D or E picks the first, second or third month in it, so DD gives November. Null,
	/// empty or unknown codes give None, which LoadAndCheckTaxpayer_501 rejects.
	/// </summary>
	private Domain.Enums.B2WMonth PeriodCodeToMonthID(string aCode)
	{
		if (aCode.IsNullOrEmpty()) { return Domain.Enums.B2WMonth.None; }
		switch (aCode)
		{
			case "01": return Domain.Enums.B2WMonth.Month01;
			case "02": return Domain.Enums.B2WMonth.Month02;
			case "03": return Domain.Enums.B2WMonth.Month03;
			case "04": return Domain.Enums.B2WMonth.Month04;
			case "05": return Domain.Enums.B2WMonth.Month05;
			case "06": return Domain.Enums.B2WMonth.Month06;
			case "07": return Domain.Enums.B2WMonth.Month07;
			case "08": return Domain.Enums.B2WMonth.Month08;
			case "09": return Domain.Enums.B2WMonth.Month09;
			case "10": return Domain.Enums.B2WMonth.Month10;
			case "11": return Domain.Enums.B2WMonth.Month11;
			case "12": return Domain.Enums.B2WMonth.Month12;
			// 71 – ликвидационный баланс на 1 января;
			case "71": return Domain.Enums.B2WMonth.Month01;
			// 72 – ликвидационный баланс на 1 февраля;
			case "72": return Domain.Enums.B2WMonth.Month02;
			// 73 – ликвидационный баланс на 1 марта;
			case "73": return Domain.Enums.B2WMonth.Month03;
			// 74 – ликвидационный баланс на 1 апреля;
			case "74": return Domain.Enums.B2WMonth.Month04;
			// 75 – ликвидационный баланс на 1 мая;
			case "75": return Domain.Enums.B2WMonth.Month05;
			// 76 – ликвидационный баланс на 1 июня;
			case "76": return Domain.Enums.B2WMonth.Month06;
			// 77 – ликвидационный баланс на 1 июля;
			case "77": return Domain.Enums.B2WMonth.Month07;
			// 78 – ликвидационный баланс на 1 августа;
			case "78": return Domain.Enums.B2WMonth.Month08;
			// 79 – ликвидационный баланс на 1 сентября;
			case "79": return Domain.Enums.B2WMonth.Month09;
			// 80 – ликвидационный баланс на 1 октября;
			case "80": return Domain.Enums.B2WMonth.Month10;
			// 81 – ликвидационный баланс на 1 ноября;
			case "81": return Domain.Enums.B2WMonth.Month11;
			// 82 – ликвидационный баланс на 1 декабря;
			case "82": return Domain.Enums.B2WMonth.Month12;
			case "AC": return Domain.Enums.B2WMonth.Month01;
			case "AD": return Domain.Enums.B2WMonth.Month02;
			case "AE": return Domain.Enums.B2WMonth.Month03;
			case "BC": return Domain.Enums.B2WMonth.Month04;
			case "BD": return Domain.Enums.B2WMonth.Month05;
			case "BE": return Domain.Enums.B2WMonth.Month06;
			case "CC": return Domain.Enums.B2WMonth.Month07;
			case "CD": return Domain.Enums.B2WMonth.Month08;
			case "CE": return Domain.Enums.B2WMonth.Month09;
			case "DC": return Domain.Enums.B2WMonth.Month10;
			case "DD": return Domain.Enums.B2WMonth.Month11;
			case "DE": return Domain.Enums.B2WMonth.Month12;
			default: return Domain.Enums.B2WMonth.None;
		}
	}
	
	/// <summary>
	/// Uses the same code set as PeriodCodeToMonthID. It returns true for 71–82 and for the
	/// two-letter codes, and false for 01–12 and for empty or unknown codes, so an unrecognised
	/// code never marks liquidation.
	/// </summary>
	private bool PeriodCodeTo_IsLiquidation(string aCode)
	{
		if (aCode.IsNullOrEmpty()) { return false; }
		switch (aCode)
		{
			case "01": return false;
			case "02": return false;
			case "03": return false;
			case "04": return false;
			case "05": return false;
			case "06": return false;
			case "07": return false;
			case "08": return false;
			case "09": return false;
			case "10": return false;
			case "11": return false;
			case "12": return false;
			// 71 – ликвидационный баланс на 1 января;
			case "71": return true;
			// 72 – ликвидационный баланс на 1 февраля;
			case "72": return true;
			// 73 – ликвидационный баланс на 1 марта;
			case "73": return true;
			// 74 – ликвидационный баланс на 1 апреля;
			case "74": return true;
			// 75 – ликвидационный баланс на 1 мая;
			case "75": return true;
			// 76 – ликвидационный баланс на 1 июня;
			case "76": return true;
			// 77 – ликвидационный баланс на 1 июля;
			case "77": return true;
			// 78 – ликвидационный баланс на 1 августа;
			case "78": return true;
			// 79 – ликвидационный баланс на 1 сентября;
			case "79": return true;
			// 80 – ликвидационный баланс на 1 октября;
			case "80": return true;
			// 81 – ликвидационный баланс на 1 ноября;
			case "81": return true;
			// 82 – ликвидационный баланс на 1 декабря;
			case "82": return true;
			case "AC": return true;
			case "AD": return true;
			case "AE": return true;
			case "BC": return true;
			case "BD": return true;
			case "BE": return true;
			case "CC": return true;
			case "CD": return true;
			case "CE": return true;
			case "DC": return true;
			case "DD": return true;
			case "DE": return true;
			default: return false;
		}
	}
	
	/// <summary>
	/// First pass: builds an ImPfrPerson from each ПерсСвФЛ under Документ and registers it under
	/// the element's bookmark; the data pass later finds the person again through the same
	/// bookmark. A missing Документ yields no persons.
	/// </summary>
	protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
	{
		var root = fXml.Root;
		var documentNode = root.Element("Документ");
		if (documentNode == null) { return; }
		foreach (var node in ProgressManager.IterateWithProgress(documentNode.Elements("ПерсСвФЛ"), aProgress))
		{
			string bookmark = GetXmlNodeBookmark(node);
			ImPfrPerson person = LoadPersonFromSzvMNode_2023(node, false);
			if (person != null)
			{
				RegisterImportedPerson(person, bookmark);
			}
		}
	}
	
	/// <summary>
	/// Reads only the identifying fields: ИННФЛ, СНИЛС and, when ФИО exists, the three name parts.
	/// </summary>
	protected ImPfrPerson LoadPersonFromSzvMNode_2023(XElement aNode, bool aFinalPass)
	{
		var person = new ImPfrPerson();

		// Атрибут ИННФЛ
		person.Inn = XmlTools.StringAttribute(aNode, "ИННФЛ");
		// Атрибут СНИЛС
		person.Snils = XmlTools.StringAttribute(aNode, "СНИЛС");
		
		var nodeFIO = aNode.Element("ФИО");
		if (nodeFIO != null)
		{
			person.Surname = XmlTools.StringAttribute(nodeFIO, "Фамилия");
			person.Name = XmlTools.StringAttribute(nodeFIO, "Имя");
			person.Patronymic = XmlTools.StringAttribute(nodeFIO, "Отчество");
		}
		return person;
	}

	protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
	{
		var bookmark = default(string);
		var person = default(ImPfrPerson);

		LoadTitleData(); // (!) Загружает из XML-файла некоторые данные таблицы 3 и сохраняет в "Модуль (кеш) формы 5 КПР" (документа подразделения Таблица 3).
		// Следующая строка: Сохранение данных, загруженных функцией LoadTitleData():
		this.SaveKprCells();

		bool personFound;
		bool skip;
		var root = fXml.Root;
		var documentNode = root.Element("Документ");
		if (documentNode == null) { return; }
		foreach (var node in ProgressManager.IterateWithProgress(documentNode.Elements("ПерсСвФЛ"), aProgress))
		{
			// skip starts as true, so a linking mode not listed in the switch below stores nothing
			// for the element.
			skip = true;
			personFound = false;
			// The bookmark lookup is skipped only in DontLinkAll; in every other mode person
			// receives whatever FindAndSaveImportedPerson returns through its out parameter.
			if (this.fUseLinking != Common.ImUsePersonDict.DontLinkAll)
			{
				bookmark = GetXmlNodeBookmark(node);
				personFound = FindAndSaveImportedPerson(bookmark, out person);
			}
			switch (this.fUseLinking)
			{
				// LinkAll, DontLoadNonLinked and CancelOnBadLinking drop unmatched elements.
				// DontLinkNonLinked keeps every element with whatever person was found.
				// DontLinkAll keeps every element with no person, so no PfrPersonID is set.
				case Common.ImUsePersonDict.LinkAll: skip = !personFound; break;
				case Common.ImUsePersonDict.DontLoadNonLinked: skip = !personFound; break;
				case Common.ImUsePersonDict.DontLinkNonLinked: skip = false; break;
				case Common.ImUsePersonDict.DontLinkAll: personFound = false; person = null; skip = false; break;
				case Common.ImUsePersonDict.CancelOnBadLinking: skip = !personFound; break;
			}
			if (!skip)
			{
				// Each parsed record is saved to fMainVolumeID together with the matched person,
				// if any.
				Concrete.SzvM.SzvM_2023.RootRec rec = ParseSzvMDocumentNode_2023(node, person);
				if (rec != null)
				{
					SaveImportedSubdoc(Import_SzvM_2023.cSubDocType, rec, person, this.fMainVolumeID);
				}
			}
		}
	}
	
	/// <summary>
	/// Загружает из XML-файла некоторые данные таблицы 3 и сохраняет в "модуль (кеш) формы 5 КПР" (документа подразделения Таблица 3).
	/// </summary>
	private void LoadTitleData()
	{
		// Writes file-level values into the form-5 cell cache: ПоМесту, Тлф from СвНП, and, for a
		// reorganised legal entity, ФормРеорг together with that entity's ИННЮЛ and КПП. Missing
		// attributes are written as empty strings, but the liquidation cell is written only when
		// fIsLiquidation is true.
		var root = fXml.Root;
		var documentNode = root.Element("Документ");
		if (documentNode == null) { return; }
		// Атрибут ПоМесту
		Export.Cells.KprCellsStorageEx.SetValue(c, "600061000002", XmlTools.StringAttribute(documentNode, "ПоМесту", ""), 0, 0);

		if (fIsLiquidation) { Export.Cells.KprCellsStorageEx.SetValue(c, "600000500002", "1", 0, 0); }
		var nodeSvNP = documentNode.XPathSelectElement(@"СвНП");
		if (nodeSvNP != null)
		{
			// Атрибут Тлф
			Export.Cells.KprCellsStorageEx.SetValue(c, "600092100002", XmlTools.StringAttribute(nodeSvNP, "Тлф", ""), 0, 0);
		}
		string typeReorg = "";
		// СвРеоргЮЛ is looked for only under НПЮЛ, so a private-person taxpayer never sets the
		// reorganisation cells.
		var nodeSvNPReorg = documentNode.XPathSelectElement(@"СвНП/НПЮЛ/СвРеоргЮЛ");
		if (nodeSvNPReorg != null)
		{
			// Атрибут ФормРеорг
			typeReorg =  XmlTools.StringAttribute(nodeSvNPReorg, "ФормРеорг", "");
			Export.Cells.KprCellsStorageEx.SetValue(c, "600000700002", typeReorg, 0, 0);
			// Атрибут ИННЮЛ
			Export.Cells.KprCellsStorageEx.SetValue(c, "600000800002", XmlTools.StringAttribute(nodeSvNPReorg, "ИННЮЛ", ""), 0, 0);
			// Атрибут КППРеорг
			Export.Cells.KprCellsStorageEx.SetValue(c, "600001000002", XmlTools.StringAttribute(nodeSvNPReorg, "КПП", ""), 0, 0);
		}
	}
	
	/// <summary>
	/// Builds one unsaved record for each ПерсСвФЛ element, bound to the target document.
	/// </summary>
	private Concrete.SzvM.SzvM_2023.RootRec ParseSzvMDocumentNode_2023(XElement aDocNode, ImPfrPerson aLinkedPerson)
	{
		var rec = new Concrete.SzvM.SzvM_2023.RootRec();
		// Notifications stay held back while the fields are filled. They are resumed with
		// aSuppressPendingNotification false, unlike the raw import readers, which pass true.
		rec.SuspendPropertyChangedEvents(); // (!)
		rec.Doc = this.fDoc;
		rec.SubDocType = Import_SzvM_2023.cSubDocType;
		rec.SubDocID = 0;
		// PfrPersonID is set only when linking produced a person with a Candidate2; otherwise it
		// keeps its default value.
		if ((aLinkedPerson != null) && (aLinkedPerson.Candidate2 != null))
		{
			rec.PfrPersonID = aLinkedPerson.Candidate2.ID;
		}
		ParseSzvMDocumentNode_PersonData(aDocNode, rec);
		// ПрАннулир is read as a boolean and СумВыпл as a money amount.
		rec.IsCancelling = XmlTools.BoolAttribute(aDocNode, "ПрАннулир");
		rec.Income = XmlTools.MoneyAttribute(aDocNode, "СумВыпл");
		rec.ResumePropertyChangedEvents(aSuppressPendingNotification: false);
		return rec;
	}

	/// <summary>
	/// Copies the identifying fields straight from the XML, so the record keeps the file's values
	/// even when it is linked to an existing person.
	/// </summary>
	private void ParseSzvMDocumentNode_PersonData(XElement aDocNode, Concrete.SzvM.SzvM_2023.RootRec aRec)
	{
		// Атрибут ИННФЛ
		aRec.Inn = XmlTools.StringAttribute(aDocNode, "ИННФЛ");
		// Атрибут СНИЛС
		aRec.Snils = XmlTools.StringAttribute(aDocNode, "СНИЛС");

		var nodeFIO = aDocNode.Element("ФИО");
		if (nodeFIO != null)
		{
			aRec.Surname = XmlTools.StringAttribute(nodeFIO, "Фамилия");
			aRec.Name = XmlTools.StringAttribute(nodeFIO, "Имя");
			aRec.Patronymic = XmlTools.StringAttribute(nodeFIO, "Отчество");
		}
	}

	/// <summary>
	/// Copies the name parts, INN and SNILS from an ImPfrPerson onto a record, overwriting any
	/// values already parsed into it.
	/// </summary>
	private void FillRecordWithPersonData(Concrete.SzvM.SzvM_2023.RootRec aRec, ImPfrPerson aPerson)
	{
		aRec.Surname = aPerson.Surname;
		aRec.Name = aPerson.Name;
		aRec.Patronymic = aPerson.Patronymic;
		aRec.Inn = aPerson.Inn;
		aRec.Snils = aPerson.Snils;
	}

	#endregion
}
}
