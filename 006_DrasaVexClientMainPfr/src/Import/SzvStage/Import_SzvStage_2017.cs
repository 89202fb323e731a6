/*
 * Reads an SZV-STAZH XML file into the current document as per-person sub-documents, plus the
 * ODV-1 section for the non-pension variant. The overrides of PfrDomImportBase cover the steps:
 * file and option selection, period and cell-storage setup, header and version checks, a persons
 * pass keyed by SNILS, and a data pass that builds one RootRec per ЗЛ node. DetectFileVersion sets
 * the namespaces fDef, fIS and fAF from the root element name, so it must run before any element
 * lookup. LoadDataFromCurrentFile calls it again for that reason. State is kept in fields between
 * these calls: period values, correction type, the cell alias and the pension payment list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.SzvStage
{
	/// <summary>
	/// Constructed with true, it acts as the pension variant. The header check then accepts only
	/// type codes 1 and 2, ODV-1 is skipped, and contribution and payment data is copied into every
	/// record.
	/// </summary>
	internal class Import_SzvStage_2017 : PfrDomImportBase
	{
		protected const string cFormName = "СЗВ-СТАЖ";
		protected const int cTemplateNum = 660;
		/// <summary>
		/// These three root namespaces are tried in this order by DetectFileVersion. The one that
		/// matches decides which form, IS and AF namespaces are used for the rest of the file.
		/// </summary>
		protected XNamespace fDef2020 = @"http://пф.рф/СЗВ-СТАЖ/2020-08-10";
		protected XNamespace fDef2018 = @"http://пф.рф/ВС/СЗВ-СТАЖ/2018-03-22";
		protected XNamespace fDef2017 = @"http://пф.рф/ВС/СЗВ-СТАЖ/2018-01-29";
		/// <summary>
		/// Stays unset until DetectFileVersion matches a root name, and every lookup of the form's
		/// own elements is built on it.
		/// </summary>
		protected XNamespace fDef;
		protected XNamespace fVS2 = @"http://пф.рф/ВС/типы/2017-10-23";
		protected XNamespace fUT2 = @"http://пф.рф/УТ/2017-08-21";
		protected XNamespace fAF4 = @"http://пф.рф/АФ/2017-08-21";
		protected XNamespace fAF5 = @"http://пф.рф/АФ/2018-12-07";
		protected XNamespace fAF;
		protected XNamespace fIS2_2017 = @"http://пф.рф/ВС/ИС/типы/2017-09-11";
		protected XNamespace fIS4_2018 = @"http://пф.рф/ВС/ИС/типы/2018-11-20";
		protected XNamespace fIS5_2020 = @"http://пф.рф/ВС/ИС/2020-08-10";
		protected XNamespace fIS;
		protected bool fIsPension;
		protected int fRepYear;
		protected int fRepMonth;
		protected int fCorrYear;
		protected int fCorrMonth;
		/// <summary>
		/// Starts as Source and is overwritten each time LoadAndCheckTaxpayer or LoadTitleData
		/// reads the type code.
		/// </summary>
		protected PfrCorrType fCorrType = PfrCorrType.Source;
		protected bool fPensionMainCharges;
		protected EnYesNoAbsent fPensionAddCharged;
		protected EnFileVersion fFileVersion;
		/// <summary>
		/// Records which root namespace was matched. None, the default, is left in place when no
		/// case of the switch runs.
		/// </summary>
		protected enum EnFileVersion
		{
			None,
			f2020 = 2020,
			f2018 = 2018,
			f2017 = 2017
		}
		/// <summary>
		/// Set only once the bases node has actually been written. If an earlier file had no
		/// ОснованияДНП node, a later file on the same instance can still fill the cells.
		/// </summary>
		protected bool fIsKprPartLoaded;
		/// <summary>
		/// Assigned in PrepareImport after EnsureKprCellsCreated, and null before that call.
		/// </summary>
		protected IKprCellsStorage c; // частый сокращенный алиас для краткости кода
		/// <summary>
		/// Rebuilt from each file's Уплата nodes by LoadPensionInfo, then copied into every record
		/// of that file.
		/// </summary>
		private readonly List<TNpf> fNpfs = new List<TNpf>();
		
		public Import_SzvStage_2017(bool aIsPension)
		{
			fIsPension = aIsPension;
		}
		
		#region методы PfrInportBase
		protected override string FormName()
		{
			return cFormName;
		}

		protected override EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
		{
			return EnPersonLinkingSpecifics.Snils;
		}

		/// <summary>
		/// Returns null if either the file dialog or the options form is cancelled. Appending is
		/// forced off under LinkAll: with LinkAll and appending ticked, fIsAppendingImport ends up
		/// false.
		/// </summary>
		protected override IReadOnlyList<string> AskFilesForImportToDocument(DrasaVex.Client.Main.Common.Records.DocSlot aDoc, IWin32Window aOwner)
		{
			// запросить имена файлов
			var tFiles = CommonAskFileNames(aDoc, aOwner);
			if (tFiles == null)
				return null; // отказ в диалоге
						
			// определить дальнейшие параметры
			var tParams = new PfrImportOptionsForm.Data()
			{
				RequireLinking = false, // linking не требуется для формы
				AllowAppendingImport = true // разрешить дополнение загружаемыми данными
			};
			
			if (!PfrImportOptionsForm.Execute(tParams))
				return null;
			
			fUseLinking = tParams.UsePersonsDict;
			
			// сколько-нибудь правильных флагов сочетаний флагов не так уж и много, но как-то проще все это явно разложить вот так:
			fIsAppendingImport = fUseLinking != ImUsePersonDict.LinkAll && tParams.IsAppendingImport;
			
			return tFiles;
		}
		
		/// <summary>
		/// Uses the document period's year and the month of its begin date. The alias c is set only
		/// after the storage exists, so it never points at an empty slot.
		/// </summary>
		protected override void PrepareImport()
		{
			fRepYear = fDoc.Period.Year;
			fRepMonth = fDoc.Period.BeginDate.Denull().Month;
			EnsureKprCellsCreated();
			c = fKprCells;
		}
		
		protected override void CheckHeader()
		{
			DetectFileVersion();
			
			var tRoot = fXml.Root;
			HeaderCheck_ChildNodeRequired(tRoot, fDef + cFormName);
			HeaderCheck_ChildNodeRequired(tRoot, fDef + "ОДВ-1");
		}

		/// <summary>
		/// The switch reads the returned index as the position of the matched name in the argument
		/// list: 0 is the first namespace, 2 the last. The two older versions share fAF4 and differ
		/// only in the form and IS namespaces.
		/// </summary>
		private void DetectFileVersion()
		{
			var tFileKind = HeaderCheck_RootNameRequired(
				fDef2020 + "ЭДПФР",
				fDef2018 + "ЭДПФР",
				fDef2017 + "ЭДПФР");
			// по рабочему процессу проверка ошибки возникнуть не должна, т.к. структура файла при попытке пройти грид валидации проверяется
			switch (tFileKind)
			{
				case 0:
					fFileVersion = EnFileVersion.f2020;
					fDef = fDef2020;
					fIS = fIS5_2020;
					fAF = fAF5;
					break;
				case 1:
					fFileVersion = EnFileVersion.f2018;
					fDef = fDef2018;
					fIS = fIS4_2018;
					fAF = fAF4;
					break;
				case 2:
					fFileVersion = EnFileVersion.f2017;
					fDef = fDef2017;
					fIS = fIS2_2017;
					fAF = fAF4;
					break;
			}
		}
		
		/// <summary>
		/// The type code must fit the variant: non-pension accepts only 0, pension accepts 1 or 2,
		/// and anything else aborts. The year must be at least 2016 and the period code exactly 0.
		/// </summary>
		protected override void LoadAndCheckTaxpayer()
		{
			var tSzvNode = HeaderCheck_ChildNodeRequired(fXml.Root, fDef + cFormName);
			var tPeriodNode = HeaderCheck_ChildNodeRequired(tSzvNode, fDef + "ОтчетныйПериод");
			
			var tTypeStr = HeaderCheck_StringNodeRequired(tSzvNode, fDef + "Тип");
			switch (tTypeStr)
			{
				case "0":
					if (fIsPension)
						throw CriticalError("Файл содержит сведения \"СЗВ-СТАЖ - исходные\" и не предназначен для загрузки в текущий документ.");
					fCorrType = PfrCorrType.Source;
					break;
				case "1":
					if (!fIsPension)
						throw CriticalError("Файл содержит сведения \"СЗВ-СТАЖ - дополняющие\" и не предназначен для загрузки в текущий документ.");
					fCorrType = PfrCorrType.Additional;
					break;
				case "2":
					if (!fIsPension)
						throw CriticalError("Файл содержит сведения СЗВ-СТАЖ о назначении пенсии и не предназначен для загрузки в текущий документ.");
					fCorrType = PfrCorrType.PensionSetting;
					break;
				default:
					throw CriticalError("Отсутствует или неверно указан тип сведений.");
			}
						
			fCorrYear  = HeaderCheck_IntNodeRequired(tPeriodNode, fDef + "Год");
			fCorrMonth = HeaderCheck_IntNodeRequired(tPeriodNode, fDef + "Код");
			
			if (fCorrYear < 2016)
				throw CriticalError("Отчетный год должен быть не меньше 2016.");
			if (fCorrMonth != 0)
				// исходные должны быть непременно за календарный год
				throw CriticalError("Код отчетного периода должен быть равен 0 (сведения за год).");

			// Additional-type files skip this comparison. For other types, file year 2019 in a
			// 2020 document goes to AskBreakingWarning rather than aborting at once.
			if (fCorrType != PfrCorrType.Additional && fRepYear != fCorrYear)
			{
				// Точных правил сверки периода файла с периодом документа нет, поэтому вместо запрета спрашиваем пользователя, продолжать ли загрузку.
				var tErrText = "Отчетный период загружаемого файла ("+fCorrYear+") отличается от отчетного периода документа, в который идет загрузка ("+fRepYear+"), в то время как тип сведений загружаемого файла не является \"Дополняющие\".";
				AskBreakingWarning(tErrText, cContunieImportStrongQuestion);
			}
			
			var tOrgNode = HeaderCheck_ChildNodeRequired(tSzvNode, fDef + "Страхователь");
			XmlTools.StringElement(tOrgNode, fUT2 + "РегНомер", "");
			XmlTools.StringElement(tOrgNode, fUT2 + "ИНН", "");
			XmlTools.StringElement(tOrgNode, fUT2 + "КПП", "");
		}

		/// <summary>
		/// A missing form node registers nobody. The bookmark is computed the same way in
		/// LoadDataFromCurrentFile and passed to FindAndSaveImportedPerson there, which ties the
		/// two passes to the same ЗЛ node.
		/// </summary>
		protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
		{
			var tSzvNode = fXml.Root.Element(fDef + cFormName);
			if (tSzvNode != null)
				foreach (var tPersonNode in tSzvNode.Elements(fDef + "ЗЛ").IterateWithProgress(aProgress))
				{
					var tBookmark = GetXmlNodeBookmark(tPersonNode);
					// тут же проверка данных
					var tPers = LoadPersonFromSzvStageNode(tPersonNode, false);
					if (tPers != null)
						RegisterImportedPerson(tPers, tBookmark);
				}
		}

		/// <summary>
		/// LoadPersonsFromCurrentFile passes false, so the SNILS checks run and a blank or invalid
		/// SNILS yields a warning and null. With true, the person is returned unchecked. If ФИО is
		/// missing, the name fields keep their defaults.
		/// </summary>
		protected ImPfrPerson LoadPersonFromSzvStageNode(XElement aNode, bool aFinalPass)
		{
			var tPersRec = new ImPfrPerson();
			tPersRec.Snils = XmlTools.StringElement(aNode, fDef + "СНИЛС", "");
			var tFio = aNode.Element(fDef + "ФИО");
			if (tFio != null)
			{
				tPersRec.Surname = XmlTools.StringElement(tFio, fUT2 + "Фамилия", "");
				tPersRec.Name = XmlTools.StringElement(tFio, fUT2 + "Имя", "");
				tPersRec.Patronymic = XmlTools.StringElement(tFio, fUT2 + "Отчество", "");
			}
			
			if (!aFinalPass)
			{
				if (tPersRec.Snils.IsNullOrWhiteSpace())
				{
					AddError(ErrorLevel.Warning, tPersRec.Surname.Fio(tPersRec.Name, tPersRec.Patronymic) + ": не указан СНИЛС застрахованного лица. Сведения по этому сотруднику загружены не будут.");
					return null;
				}
				
				string tError;
				if (!B2Validators.ValidateSnils(tPersRec.Snils, out tError))
				{
					AddError(ErrorLevel.Warning, tPersRec.Surname.Fio(tPersRec.Name, tPersRec.Patronymic) + ", СНИЛС " + tPersRec.Snils + ": " + tError+". Сведения по этому сотруднику загружены не будут.");
					return null;
				}
			}
			
			return tPersRec;
		}
		
		/// <summary>
		/// Runs after the persons pass, once per file. The linking mode decides which ЗЛ nodes
		/// become records. LinkAll and DontLoadNonLinked load only persons that were found.
		/// DontLinkNonLinked loads all of them, linking those found. DontLinkAll loads all of them
		/// with no link.
		/// </summary>
		protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
		{
			DetectFileVersion();
			
			LoadTitleData();
			
			if (!fIsPension)
				LoadOdv1Data();
			
			var tSzvNode = fXml.Root.Element(fDef + cFormName);
			if (tSzvNode != null)
			{
				if (fIsPension)
					LoadPensionInfo(tSzvNode);
				
				foreach(var tPerNode in tSzvNode.Elements(fDef + "ЗЛ").IterateWithProgress(aProgress))
				{
					bool tSaveCurrPerson = false, tLoadAssociatePersRec = false;
					ImPfrPerson tAssociatedPerson = null;
					var tBookmark = PfrDomImportBase.GetXmlNodeBookmark(tPerNode);
					// The lookup is skipped entirely under DontLinkAll, because that case discards
					// its result anyway.
					if (fUseLinking != ImUsePersonDict.DontLinkAll)
						tSaveCurrPerson = FindAndSaveImportedPerson(tBookmark, out tAssociatedPerson);

					switch (fUseLinking)
					{
						// обработка разных вариантов импорта
						case ImUsePersonDict.LinkAll:
							// исключительно уже известный персонал, если не нашли в дикте - лесом
							// отмеченных же мы в диктонарь уже поместили - их в итоговой обработке определят ошибочными
							tLoadAssociatePersRec = tSaveCurrPerson;
							break;
						case ImUsePersonDict.DontLoadNonLinked:
							// так же как и выше: используется для начисления / отчета, если не привязали - не загружаем
							tLoadAssociatePersRec = tSaveCurrPerson;
							break;
						case ImUsePersonDict.DontLinkNonLinked:
							// вариант для ф-ии полной автоматической обработки
							tLoadAssociatePersRec = true;
							break;
						case ImUsePersonDict.DontLinkAll:
							// не привязываем никого
							tSaveCurrPerson = false; // таким образом, если тут true, значит они таки все уже мы привязали ранее и показали их в диалоге для подтверждения привязки, никого не дадим обработать
							tAssociatedPerson = null; // обнулим ссылку
							tLoadAssociatePersRec = true;
							break;
					}

					if (tLoadAssociatePersRec)
					{
						// загружаем персональную карточку (и привязываем в любом случае - все должны обработать, даже неопознанных, нужно дать возможность понять с чем идет работа: мало ли - в плагине нор нашли, в ведомости указан ошибочный брутто и т.п.
						var tDocRec = ParseSzvStageDocumentNode_2018(tPerNode, tAssociatedPerson);
						
						if (tDocRec != null)
						{
							if (fIsPension)
								FillRecordWithPensionInfo(tDocRec);
							// The sub-document type follows the variant, the same way
							// ParseSzvStageDocumentNode_2018 sets SubDocType, and every record
							// goes to the main volume.
							SaveImportedSubdoc(fIsPension
							                   ? PfrSubDocType.SzvStagePension2017
							                   : PfrSubDocType.SzvStage2017,
							                   tDocRec, tAssociatedPerson, fMainVolumeID);
						}
					}
				}
			}
		}
		#endregion

		#region Title
		private void LoadTitleData()
		{
			var tSzvNode = HeaderCheck_ChildNodeRequired(fXml.Root, fDef + cFormName);
			
			// Unlike LoadAndCheckTaxpayer, an unknown type code only gives a warning and is
			// treated as Source, while code "2" aborts here outside the pension variant.
			var tTypeStr = HeaderCheck_StringNodeRequired(tSzvNode, fDef + "Тип");
			switch (tTypeStr)
			{
				case "0":
					fCorrType = PfrCorrType.Source;
					break;
				case "1":
					fCorrType = PfrCorrType.Additional;
					break;
				case "2":
					if (!fIsPension)
						throw CriticalError("Файл содержит сведения СЗВ-СТАЖ о назначении пенсии и не предназначен для загрузки в текущий документ.");
					fCorrType = PfrCorrType.PensionSetting;
					break;
				default:
					fCorrType = PfrCorrType.Source;
					AddError(ErrorLevel.Warning, "Отсутствует или неверно указан тип формы. Тип формы принимается как \"Исходная\".");
					break;
			}
						
			var tPeriodNode = HeaderCheck_ChildNodeRequired(tSzvNode, fDef + "ОтчетныйПериод");
			fCorrYear  = HeaderCheck_IntNodeRequired(tPeriodNode, fDef + "Год");
			fCorrMonth = HeaderCheck_IntNodeRequired(tPeriodNode, fDef + "Код");
		}
		#endregion
		
		#region Kpr
		/// <summary>
		/// Writes one flat row per Основание, with j as the shared row index. The first ОУТ of a
		/// basis shares its row and each further ОУТ opens a new one. Example: basis A with two ОУТ
		/// and basis B with none give rows 0 and 1 for A and row 2 for B, numbered 1 and 2. Totals
		/// go to row 0.
		/// </summary>
		private void LoadOdv1Data()
		{
			if (fIsKprPartLoaded)
				return;
			
			var tOdv1Node = HeaderCheck_ChildNodeRequired(fXml.Root, fDef + "ОДВ-1");
			var tBasesNode = tOdv1Node.Element(fDef + "ОснованияДНП");
			if (tBasesNode == null)
				return; // а была ли задача? :-)
			
			int j = -1;
			int tOvdNum = 0;
			bool tIsMultiOut = false;
			foreach (var tOvd in tBasesNode.Elements(fDef + "Основание"))
			{
				j++;
				tOvdNum ++;
				
				c.SetValue("600003100001", tOvdNum, 0, j);
				c.SetValue("600003100002", XmlTools.StringElement(tOvd, fIS + "Подразделение", ""), 0, j);
				c.SetValue("600003100003", XmlTools.StringElement(tOvd, fIS + "ПрофессияДолжность", ""), 0, j);
				c.SetValue("600003100004", XmlTools.NuIntElement(tOvd, fIS + "КоличествоШтат"), 0, j);
				c.SetValue("600003100005", XmlTools.NuIntElement(tOvd, fIS + "КоличествоФакт"), 0, j);
				c.SetValue("600003100006", XmlTools.StringElement(tOvd, fIS + "Описание", ""), 0, j);
				c.SetValue("600003100007", XmlTools.StringElement(tOvd, fIS + "Документы", ""), 0, j);
				
				// Reset for each basis, so its first ОУТ writes into the basis row instead of
				// advancing j.
				tIsMultiOut = true;
				foreach (var tOut in tOvd.Elements(fDef + "ОУТ"))
				{
					if (tIsMultiOut)
						tIsMultiOut = false;
					else
						j++;

					c.SetValue("600003100008", XmlTools.StringElement(tOut, fDef + "Код", ""), 0, j);
					c.SetValue("600003100009", XmlTools.StringElement(tOut, fDef + "ПозицияСписка", ""), 0, j);
				}
			}
			
			c.SetValue("600003200004", XmlTools.NuIntElement(tBasesNode, fIS + "ВсегоШтат"), 0, 0);
			c.SetValue("600003300004", XmlTools.NuIntElement(tBasesNode, fIS + "ВсегоФакт"), 0, 0);

			fIsKprPartLoaded = true;
			SaveKprCells();
		}
		#endregion

		#region парсинг Document.SzvStage
		/// <summary>
		/// The record is filled with change events suspended and resumed only at the end.
		/// PfrPersonID is set only when the linked person has Candidate2. CorrYear is copied only
		/// for non-Source types. Stage periods are appended in file order.
		/// </summary>
		private RootRec ParseSzvStageDocumentNode_2018(XElement aDocNode, ImPfrPerson aLinkedPerson)
		{
			var tRec = new RootRec(false, fIsPension);
			tRec.SuspendPropertyChangedEvents();
			
			tRec.Doc = fDoc;
			tRec.SubDocType = fIsPension ? PfrSubDocType.SzvStagePension2017 : PfrSubDocType.SzvStage2017;
			tRec.SubDocID = 0;
			if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
				tRec.PfrPersonID = aLinkedPerson.Candidate2.ID;
			
			ParseSzvStageDocumentNode_PersonData(aDocNode, tRec);
			tRec.CorrType = fCorrType;
			if (tRec.CorrType != PfrCorrType.Source)
				tRec.CorrYear = fCorrYear; // для дополнений получается из шапки документа
			
			foreach (var tNode in aDocNode.Elements(fDef + "СтажевыйПериод"))
			{
				var tStage = ParseStageNode(tNode);
				if (tStage != null)
					tRec.StageRecs.Add(tStage);
			}

			// Like the other person-level lookups, this one uses the file's namespace.
			tRec.IsDismiss1231 = aDocNode.DateElement(fDef + "ДатаУвольнения") != null;
			
			tRec.ResumePropertyChangedEvents(true);
						
			return tRec;
		}

		private void ParseSzvStageDocumentNode_PersonData(XElement aDocNode, RootRec aRec)
		{
			aRec.Snils = XmlTools.StringElement(aDocNode, fDef + "СНИЛС", "");
			var tFioNode = aDocNode.Element(fDef + "ФИО");
			if (tFioNode != null)
			{
				aRec.Surname = XmlTools.StringElement(tFioNode, fUT2 + "Фамилия", "");
				aRec.Name = XmlTools.StringElement(tFioNode, fUT2 + "Имя", "");
				aRec.Patronymic = XmlTools.StringElement(tFioNode, fUT2 + "Отчество", "");
			}
		}

		/// <summary>
		/// Period dates stay null when Период is absent, and a record is returned even when the
		/// node is empty.
		/// </summary>
		private StageRec ParseStageNode(XElement aNode)
		{
			var tRec = new StageRec();
			
			var tPeriodNode = aNode.Element(fIS + "Период");
			if (tPeriodNode != null)
			{
				tRec.BegDate = tPeriodNode.DateElement(fUT2 + "С");
				tRec.EndDate = tPeriodNode.DateElement(fUT2 + "По");
			}
			
			foreach (var tLhotaNode in aNode.Elements(fIS + "ЛьготныйСтаж"))
			{
				var tLhota = ParseLhotaNode(tLhotaNode);
				if (tLhota != null)
					tRec.LhotaRecs.Add(tLhota);
			}
			
			return tRec;
		}

		/// <summary>
		/// Section elements are read in the IS namespace, while the hour and calendar sub-elements
		/// use the VS2 namespace. Missing sections leave their fields at the LhotaRec defaults.
		/// </summary>
		private LhotaRec ParseLhotaNode(XElement aNode)
		{
			XElement tElem;
			XElement tChild;
			
			var tRec = new LhotaRec();
			
			tElem = aNode.Element(fIS + "ТУ");
			if (tElem != null)
			{
				tRec.TerrCond = XmlTools.StringElement(tElem,    fIS + "Основание", "");
				tRec.TerrFactor = XmlTools.NuDecimalElement(tElem,  fIS + "Коэффициент");
			}
			
			tElem = aNode.Element(fIS + "ОУТ");
			if (tElem != null)
			{
				tRec.SpecCond = XmlTools.StringElement(tElem,    fIS + "Код", "");
				tRec.ListPos = XmlTools.StringElement(tElem,    fIS + "ПозицияСписка", "");
			}
			
			tElem = aNode.Element(fIS + "ИС");
			if (tElem != null)
			{
				tRec.StageCond = XmlTools.StringElement(tElem,  fIS + "Основание", "");
				tChild = tElem.Element(fVS2 + "ВыработкаВчасах");
				if (tChild != null)
				{
					tRec.StageHours = XmlTools.NuIntElement(tChild, fVS2 + "Часы");
					tRec.StageMins  = XmlTools.NuIntElement(tChild, fVS2 + "Минуты");
				}
				tChild = tElem.Element(fVS2 + "ВыработкаКалендарная");
				if (tChild != null)
				{
					tRec.StageMonths = XmlTools.NuIntElement(tChild, fVS2 + "ВсеМесяцы");
					tRec.StageDays = XmlTools.NuIntElement(tChild, fVS2 + "ВсеДни");
				}
			}
			tRec.StageAdd = XmlTools.StringElement(aNode, fIS + "ДопСведенияИС", "");
			
			tElem = aNode.Element(fIS + "ВЛ");
			if (tElem != null)
			{
				tRec.EarlyCond = XmlTools.StringElement(tElem,    fIS + "Основание", "");
				tChild = tElem.Element(fVS2 + "ВыработкаВчасах");
				if (tChild != null)
				{
					// он тут будет только один
					var tEarlyCondValue = XmlTools.NuIntElement(tChild, fVS2 + "Часы");
					tRec.EarlyMins = XmlTools.NuIntElement(tChild, fVS2 + "Минуты");
					// The single Часы value goes to the first field that the dictionary enables
					// for this code, checked in the order hours, jumps, descents. For a code with
					// only jumps enabled, 12 lands in EarlyJumps. If none is enabled, the value is
					// dropped, while the minutes are always kept.
					if (tEarlyCondValue != null)
					{
						SzvStageDicts.EarlyCondEnablement tEarly = SzvStageDicts.GetEarlyCondEnablement(tRec.EarlyCond);
						if (tEarly.Hours)
							tRec.EarlyHours = tEarlyCondValue;
						else if (tEarly.Jumps)
							tRec.EarlyJumps = tEarlyCondValue;
						else if (tEarly.Descents)
							tRec.EarlyDescents = tEarlyCondValue;
					}
				}
				tChild = tElem.Element(fVS2 + "ВыработкаКалендарная");
				if (tChild != null)
				{
					tRec.EarlyMonths = XmlTools.NuIntElement(tChild, fVS2 + "ВсеМесяцы");
					tRec.EarlyDays   = XmlTools.NuIntElement(tChild, fVS2 + "ВсеДни");
				}
				tRec.EarlyRate = XmlTools.NuDecimalElement(tElem,    fIS + "ДоляСтавки");
			}
			
			return tRec;
		}
		#endregion
		
		#region pension
		/// <summary>
		/// Defaults are false and Absent when СВ is missing. When СВ is present, the additional
		/// flag becomes Yes or No, and a missing integer counts as 0, which means false or No. The
		/// payment list is cleared first so that entries from a previous file do not carry over.
		/// </summary>
		private void LoadPensionInfo(XElement aNode)
		{
			fPensionMainCharges = false;
			fPensionAddCharged = EnYesNoAbsent.Absent;
			var tNode = aNode.Element(fDef + "СВ");
			if (tNode != null)
			{
				fPensionMainCharges = tNode.IntElement(fDef + "НачисленыНаОПС", 0) == 1;
				fPensionAddCharged = tNode.IntElement(fDef + "НачисленыПоДТ", 0) == 1 ? EnYesNoAbsent.Yes : EnYesNoAbsent.No;
			}
			
			fNpfs.Clear();
			foreach (var tNpfNode in aNode.Elements(fDef + "Уплата"))
			{
				var tNpfRec = new TNpf();
				var tPeriodNode = tNpfNode.Element(fDef + "Период");
				if (tPeriodNode != null)
				{
					tNpfRec.Beg = tPeriodNode.DateElement(fUT2 + "С");
					tNpfRec.End = tPeriodNode.DateElement(fUT2 + "По");
				}
				tNpfRec.IsPayed = tNpfNode.IntElement(fDef + "Уплачено", 0) == 1;
				fNpfs.Add(tNpfRec);
			}
		}
		
		/// <summary>
		/// Each record gets its own new NpfRec objects built from fNpfs, so records of one file
		/// share the values but not the instances.
		/// </summary>
		private void FillRecordWithPensionInfo(RootRec aRec)
		{
			aRec.PensionMainCharges = fPensionMainCharges;
			aRec.PensionAddCharges = fPensionAddCharged;
			
			NpfRec tRec;
			foreach (var fNpf in fNpfs)
			{
				tRec = new NpfRec();
				tRec.BegDate = fNpf.Beg;
				tRec.EndDate = fNpf.End;
				tRec.IsPayed = fNpf.IsPayed;
				aRec.NpfRecs.Add(tRec);
			}
		}
		/// <summary>
		/// One Уплата entry: an optional period and whether Уплачено equals 1.
		/// </summary>
		private class TNpf {
			public DateTime? Beg, End;
			public bool IsPayed;
		}
		#endregion
	}
}
