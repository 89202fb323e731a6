/*
 * Imports SZV-M XML files into an open document in two passes over the same person list. After the
 * user picks files and linking options, the header is checked and read: form type, correction year
 * and month, and insurer. The first pass validates each person's SNILS and INN and registers them
 * for linking by node bookmark. The second pass looks those persons up again, decides per linking
 * mode whether to keep each record, and saves one data subdocument per record plus a single header
 * subdocument. The check against the target period relies on PrepareImport having filled fRepYear
 * and fRepMonth before the header is read.
 */
using SzvM_2016 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016;
using SzvMOpt_2016 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvMOpt_2016;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.SzvM
{
	class Import_SzvM_2016 : PfrDomImportBase
	{
		/// <summary>
		/// Element namespace for the form itself; the surname, name and patronymic inside a
		/// person's name element use the fUT namespace instead.
		/// </summary>
		protected XNamespace fDef = @"http://пф.рф/ВС/СЗВ-М/2017-01-01";
		protected XNamespace fUT = @"http://пф.рф/унифицированныеТипы/2014-01-01";

		/// <summary>
		/// Serves both as the form name returned to the base class and as the local name of the
		/// form element directly under the root.
		/// </summary>
		protected const string cFormName = @"СЗВ-М";
		protected const int	cTemplateNum = 623;
		/// <summary>
		/// One data subdocument is saved per person record; the header subdocument type holds the
		/// correction type and period written by LoadTitleData.
		/// </summary>
		protected const PfrSubDocType cSubDocType = PfrSubDocType.SzvMData;
		protected const PfrSubDocType cOptSubDocType = PfrSubDocType.SzvMHeader;

		/// <summary>
		/// Target document period, filled by PrepareImport and compared with the file's period in
		/// LoadAndCheckTaxpayer.
		/// </summary>
		protected int fRepYear;
		protected int fRepMonth;
		/// <summary>
		/// Stays Source unless the header gives another valid form type code.
		/// </summary>
		protected PfrCorrType fCorrType = PfrCorrType.Source;
		/// <summary>
		/// Period from the file; it stays 0 until the header is read, which is why LoadTitleData
		/// copies these values only when they are in range.
		/// </summary>
		protected int fCorrYear;
		protected int fCorrMonth;

		//////////////////////////////////////////////////////////////////////////

		protected override string FormName()
		{
			return cFormName;
		}

		//////////////////////////////////////////////////////////////////////////

		protected override EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
		{
			// Для этого типа документов можно линковать только по СНИЛС -
			// в документе нет достаточно информации для фильтрации по ФИО+ГОД+ИНН.
			return EnPersonLinkingSpecifics.Snils;
		}

		//////////////////////////////////////////////////////////////////////////

		protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			// A null result means the file dialog was cancelled; cancelling the options form below
			// also returns null.
			IReadOnlyList<string> retval = CommonAskFileNames(aDoc, aOwner);
			if (retval == null) return null;

			// Linking is not required, so the user may import without matching persons to the
			// dictionary.
			PfrImportOptionsForm.Data imOptions = new PfrImportOptionsForm.Data
			{
				RequireLinking = false,
				AllowAppendingImport = true
			};

			if (!PfrImportOptionsForm.Execute(imOptions))
				return null;

			fUseLinking = imOptions.UsePersonsDict;
			// Appending is only honoured outside LinkAll; for example, LinkAll with the appending
			// box ticked still gives false.
			fIsAppendingImport = fUseLinking != ImUsePersonDict.LinkAll && imOptions.IsAppendingImport;

			return retval;
		}

		//////////////////////////////////////////////////////////////////////////

		protected override void PrepareImport()
		{
			fRepYear = fDoc.Period.Year;
			// The month is taken from the start date of the document period.
			fRepMonth = fDoc.Period.BeginDate.Denull().Month;
		}

		//////////////////////////////////////////////////////////////////////////

		protected override void CheckHeader()
		{
			// The root must be ЭДПФР in the form namespace and must hold the form element; both
			// are required header nodes.
			HeaderCheck_RootNameRequired(fDef + @"ЭДПФР");

			XElement docNode = fXml.Root;
			HeaderCheck_ChildNodeRequired(docNode, fDef + cFormName);
		}

		//////////////////////////////////////////////////////////////////////////

		protected override void LoadAndCheckTaxpayer()
		{
			XElement docNode = HeaderCheck_ChildNodeRequired(fXml.Root, fDef + cFormName);

			#region Раздел 1. Данные корректировки
			{
				XElement tciNode = HeaderCheck_ChildNodeRequired(docNode, fDef + @"ОтчетныйПериод");
				// The form type is read from the form node, not from the period node. Codes 1, 2
				// and 3 map to Source, Additional and Cancelling; any other value falls back to
				// Source with an Info message.
				switch (HeaderCheck_StringNodeRequired(docNode, fDef + @"ТипФормы"))
				{
					case "1":	fCorrType = PfrCorrType.Source; break;
					case "2":	fCorrType = PfrCorrType.Additional; break;
					case "3":	fCorrType = PfrCorrType.Cancelling; break;

					default:
						fCorrType = PfrCorrType.Source;
						AddError(ErrorLevel.Info,
							@"Отсутствует или неверно указан тип формы. Тип формы принимается как ""Исходная""."
							);
						break;
				}
				fCorrYear = HeaderCheck_IntNodeRequired(tciNode, fDef + @"КалендарныйГод");
				fCorrMonth = HeaderCheck_IntNodeRequired(tciNode, fDef + @"Месяц");

				// A year before 2016 or a month outside 1–12 ends the import with a critical
				// error.
				if (fCorrYear < 2016) throw CriticalError(@"Отчетный год должен быть не меньше 2016.");
				if (fCorrMonth < 1 || fCorrMonth > 12) throw CriticalError(@"Отчетный месяц должен быть от 1 до 12.");

				// Only a Source form must match the target period. For example, a document for
				// 3/2017 and a Source file for 4/2017 trigger the warning and ask whether to
				// continue; Additional and Cancelling files are not checked.
				if (fCorrType == PfrCorrType.Source && (fRepYear != fCorrYear || fRepMonth != fCorrMonth))
				{
					string msg = @"Отчетный период загружаемого файла (" + fCorrMonth + @"/" + fCorrYear +
						@") отличается от отчетного периода документа, в который идет загрузка (" + fRepMonth + @"/" + fRepYear +
						@"), в то время как тип формы загружаемого документа является ""Исходная"".";
					AskBreakingWarning(msg, cContunieImportStrongQuestion);
				}
			}
			#endregion

			#region Раздел 2. Данные страхователя
			{
				XElement tcNode = HeaderCheck_ChildNodeRequired(docNode, fDef + @"Страхователь");
				XmlTools.StringElement(tcNode, fDef + @"РегНомер", "");
				XmlTools.StringElement(tcNode, fDef + @"ИНН", "");
				XmlTools.StringElement(tcNode, fDef + @"КПП", "");
			}
			#endregion
		}

		//////////////////////////////////////////////////////////////////////////

		protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
		{
			string bookmarkValue;

			// A missing form or person-list element leaves the file with no persons and adds no
			// error.
			XElement rootNode = fXml.Root.Element(fDef + cFormName);
			if (rootNode == null) return;
			XElement recordsListNode = rootNode.Element(fDef + @"СписокЗЛ");
			if (recordsListNode == null) return;

			foreach (XElement xrecNode in ProgressManager.IterateWithProgress(recordsListNode.Elements(fDef + @"ЗЛ"), aProgress))
			{
				// The bookmark identifies this node so that the second pass can find the person
				// registered here.
				bookmarkValue = GetXmlNodeBookmark(xrecNode);

				// Persons that fail validation come back null and are not registered.
				ImPfrPerson pers = LoadPersonFromSzvMNode_2016(xrecNode, false);
				if (pers != null)
					RegisterImportedPerson(pers, bookmarkValue);
			}
		}

		//------------------------------------------------------------------------

		protected ImPfrPerson LoadPersonFromSzvMNode_2016(XElement aNode, bool aFinalPass)
		{
			// Missing identity elements become empty strings, and a missing name element leaves
			// all three name parts unset.
			ImPfrPerson retval = new ImPfrPerson();

			retval.Inn = XmlTools.StringElement(aNode, fDef + @"ИНН", "");
			retval.Snils = XmlTools.StringElement(aNode, fDef + @"СНИЛС", "");

			XElement nameNode = aNode.Element(fDef + @"ФИО");
			if (nameNode != null)
			{
				retval.Surname = XmlTools.StringElement(nameNode, fUT + @"Фамилия", "");
				retval.Name = XmlTools.StringElement(nameNode, fUT + @"Имя", "");
				retval.Patronymic = XmlTools.StringElement(nameNode, fUT + @"Отчество", "");
			}

			// Validation runs only when aFinalPass is false. A blank or invalid SNILS, or a
			// non-empty invalid INN, drops the person with an Info message; an empty INN is
			// accepted.
			if (!aFinalPass)
			{
				string invalidFieldMsg;
				if (retval.Snils.IsNullOrWhiteSpace())
				{
					AddError(ErrorLevel.Info, retval.Surname.Fio(retval.Name, retval.Patronymic) + @": не указан СНИЛС застрахованного лица. Сведения по этому сотруднику загружены не будут.");
					return null;
				}
				if (!B2Validators.ValidateSnils(retval.Snils, out invalidFieldMsg))
				{
					AddError(ErrorLevel.Info, retval.Surname.Fio(retval.Name, retval.Patronymic) + @", СНИЛС " + retval.Snils + @": " + invalidFieldMsg + @". Сведения по этому сотруднику загружены не будут.");
					return null;
				}

				if (retval.Inn.NotNullOrEmpty() && !B2Validators.ValidateInn(retval.Inn, out invalidFieldMsg, aInnType: B2Validators.InnType.AutoDetect))
				{
					AddError(ErrorLevel.Info, retval.Surname.Fio(retval.Name, retval.Patronymic) + @", СНИЛС " + retval.Snils + @", ИНН " + retval.Inn + @": " + invalidFieldMsg + @". Сведения по этому сотруднику загружены не будут.");
					return null;
				}
			}

			return retval;
		}
		
		//////////////////////////////////////////////////////////////////////////

		protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
		{
			string bookmarkValue;
			ImPfrPerson person = null;
			// The header subdocument is written before the records, even when the file has no
			// person list.
			LoadTitleData();

			XElement rootNode = fXml.Root.Element(fDef + cFormName);
			if (rootNode == null) return;
			XElement recordsListNode = rootNode.Element(fDef + @"СписокЗЛ");
			if (recordsListNode == null) return;

			bool personFound;
			bool saveRecord;

			foreach (XElement xrecNode in ProgressManager.IterateWithProgress(recordsListNode.Elements(fDef + @"ЗЛ"), aProgress))
			{
				saveRecord = false;
				personFound = false;

				// For every mode except DontLinkAll, the node's bookmark is used to look up the
				// person registered in the first pass.
				if (fUseLinking != ImUsePersonDict.DontLinkAll)
				{
					bookmarkValue = GetXmlNodeBookmark(xrecNode);
					personFound = FindAndSaveImportedPerson(bookmarkValue, out person);
				}
				// LinkAll and DontLoadNonLinked keep only found persons; DontLinkNonLinked keeps
				// every record and links it when a person is found; DontLinkAll keeps every record
				// unlinked.
				switch (fUseLinking)
				{
					case ImUsePersonDict.LinkAll:
						saveRecord = personFound;
						break;
					case ImUsePersonDict.DontLoadNonLinked:
						saveRecord = personFound;
						break;
					case ImUsePersonDict.DontLinkNonLinked:
						saveRecord = true;
						break;
					case ImUsePersonDict.DontLinkAll:
						saveRecord = true;
						personFound = false;
						// Clearing the person here means the record is saved without a
						// PfrPersonID.
						person = null;
						break;
				}

				if (saveRecord)
				{
					// The saved record goes into the main volume together with the linked person,
					// or with null.
					SzvM_2016.RootRec szvmRec = ParseSzvMDocumentNode_2016(xrecNode, person);
					if (szvmRec != null)
						SaveImportedSubdoc(cSubDocType, szvmRec, person, fMainVolumeID);
				}
			}
		}

		//------------------------------------------------------------------------

		private void LoadTitleData()
		{
			// The header subdocument is stored under the "static" key; it is fetched, updated and
			// written back.
			SzvMOpt_2016.RootRec optRec = GetSpecialSubdocForEditing(@"static", cOptSubDocType) as SzvMOpt_2016.RootRec;
			optRec.CorrType = fCorrType;
			// These are the same ranges as LoadAndCheckTaxpayer enforces, so values still at 0
			// from an unread header do not overwrite existing ones.
			if (fCorrYear >= 2016)
				optRec.CorrYear = fCorrYear;
			if (fCorrMonth >= 1 && fCorrMonth <= 12)
				optRec.CorrMonth = fCorrMonth;
			SetSpecialSubdoc(@"static", cOptSubDocType, optRec);
		}

		//------------------------------------------------------------------------
		// Разбирает узел '//ЭДПФР/СЗВ-М/СписокЗЛ/ЗЛ'
		//
		private SzvM_2016.RootRec ParseSzvMDocumentNode_2016(XElement aDocNode, ImPfrPerson aLinkedPerson)
		{
			SzvM_2016.RootRec retval = new SzvM_2016.RootRec();
			// Change notifications are held back while fields are filled, then resumed without
			// discarding the pending notification.
			retval.SuspendPropertyChangedEvents();
			retval.Doc = fDoc;
			retval.SubDocType = cSubDocType;
			retval.SubDocID = 0;
			// The person ID is set only when the linked person has a Candidate2.
			if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
				retval.PfrPersonID = aLinkedPerson.Candidate2.ID;

			ParseSzvMDocumentNode_PersonData(aDocNode, retval);

			retval.ResumePropertyChangedEvents(aSuppressPendingNotification: false);
			return retval;
		}

		//////////////////////////////////////////////////////////////////////////
		
		private void ParseSzvMDocumentNode_PersonData(XElement aDocNode, SzvM_2016.RootRec aRec)
		{
			// Reads the same fields as LoadPersonFromSzvMNode_2016, but without any validation.
			aRec.Inn = XmlTools.StringElement(aDocNode, fDef + @"ИНН", "");
			aRec.Snils = XmlTools.StringElement(aDocNode, fDef + @"СНИЛС", "");

			XElement nameNode = aDocNode.Element(fDef + @"ФИО");
			if (nameNode != null)
			{
				aRec.Surname = XmlTools.StringElement(nameNode, fUT + @"Фамилия", "");
				aRec.Name = XmlTools.StringElement(nameNode, fUT + @"Имя", "");
				aRec.Patronymic = XmlTools.StringElement(nameNode, fUT + @"Отчество", "");
			}
		}

		//------------------------------------------------------------------------

		private void FillRecordWithPersonData(SzvM_2016.RootRec aRec, ImPfrPerson aPerson)
		{
			var rec = aRec;
			var p = aPerson;

			// Overwrites the record's five identity fields with the person's values.
			rec.Surname = p.Surname;
			rec.Name = p.Name;
			rec.Patronymic = p.Patronymic;
			rec.Inn = p.Inn;
			rec.Snils = p.Snils;
		}
	}
}
