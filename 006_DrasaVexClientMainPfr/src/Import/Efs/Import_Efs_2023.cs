/*
 * Imports ЕФС-1 XML files into a PFR report document, in the TD variant or the quarterly variant
 * chosen in the constructor. PrepareImport caches the report period and the KPR cell storage.
 * LoadDocumentData then runs an XGL model over each selected file. Per-person ЗЛ blocks become
 * saved sub-documents, while insurer, ДНП and ОСС blocks are written straight into KPR cells
 * through the shared field c. ДСВ blocks collect payment orders and per-person entries; after each
 * file, PostProcessDsv matches these by СНИЛС or name to the imported persons and attaches them to
 * existing or new sub-documents.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Efs {
	/// <summary>
	/// One instance serves one import run. PrepareImport resets the per-run lists and the KPR
	/// alias, and LoadDataFromFile clears the ДСВ entries after each file.
	/// </summary>
	internal class Import_Efs_2023 : PfrImportBase2 {
		/// <summary>
		/// Returned by FormName and also used as the second-level element name in both XGL models.
		/// </summary>
		protected const string cFormName = "ЕФС-1";
		/// <summary>
		/// Report year and month, copied from the document period in PrepareImport.
		/// </summary>
		protected int fRepYear;
		protected B2WMonth fRepMonth;
		protected string fPlaceCode;
		protected bool fIsKprPartLoaded;
		/// <summary>
		/// KPR cell storage shared by every handler that writes cells. It is assigned from
		/// fKprCells in PrepareImport, so those handlers depend on that call having run first.
		/// </summary>
		protected IKprCellsStorage c;
		// при переименовании во входных данных могут встретиться разные регистрационные номера; запоминаем прежний номер
		protected string fRegNumber1;
		#region  ==========  FormName, AskFilesForImportToDocument  ==========

		protected override string FormName() {
			return cFormName;
		}

		/// <summary>
		/// These defaults match the TD variant. The constructor sets the sub-document type and
		/// template number together from aIsTd, and fIsTd later also picks the XGL model and is
		/// passed to every RootRec created.
		/// </summary>
		protected int fTemplateNum = 961;
		protected PfrSubDocType fSubDocType = PfrSubDocType.EfTd2023;
		protected bool fIsTd = true;

		/// <summary>
		/// aIsTd true selects EfTd2023 with template 961; false selects Efs2023 with template 963.
		/// </summary>
		internal Import_Efs_2023(bool aIsTd)
			: base() {
			fIsTd = aIsTd;
			if (fIsTd) {
				fSubDocType = PfrSubDocType.EfTd2023;
				fTemplateNum = 961;
			}
			else {
				fSubDocType = PfrSubDocType.Efs2023;
				fTemplateNum = 963;
			}
		}

		/// <summary>
		/// Returns the list from CommonAskFileNames as is, and a null result is passed on as null.
		/// </summary>
		protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner) {
			IReadOnlyList<string> result = CommonAskFileNames(aDoc, aOwner);
			if (result == null)
				return null;
			return result;
		}

		#endregion  // FormName, AskFilesForImportToDocument

		#region  ==========  PrepareImport, LoadDocumentData  ==========

		/// <summary>
		/// Caches the period and fills the alias c, which all cell-writing handlers use. It also
		/// empties the ДСВ and registration lists, so entries from an earlier run on the same
		/// instance are not matched again.
		/// </summary>
		protected override void PrepareImport() {
			// запоминаем некоторые реквизиты документа
			fRepYear = fDoc.Period.Year;
			fRepMonth = fDoc.Period.Month;
			fRepDate = fDoc.Period.BeginDate.Denull();
			// создаем ячейки кпр, если они еще не созданы
			EnsureKprCellsCreated();
			c = fKprCells;
			// подготавливаем списки данных ДСВ
			fDsvOrders.Clear();
			fDsvEntries.Clear();
			fImportedSubDocs.Clear();
			fImportedSubDocsBySnils.Clear();
			fImportedSubDocsByFio.Clear();
		}

		/// <summary>
		/// Files are processed one by one, and the current file and its bookmark are set only while
		/// that file loads. When a mass KPR importer is present, its session wraps all files. If
		/// the cells it returns are not null, they replace fKprCells before saving. Cells are saved
		/// only when fKprCells exists.
		/// </summary>
		protected override void LoadDocumentData(IProgressBlock aProgress) {
			// Запуск массового импорта в КПР
			if (MassKprImporter != null) {
				// The start state returned here is kept in fDataForMassKprImporter and handed back
				// when the import finishes.
				fDataForMassKprImporter = MassKprImporter.StartImport();
			}
			foreach (var xItem0 in ProgressManager.IterateFilesListWithProgress<ImportedFile>(fImUnit.Files, aProgress, (aFile) => aFile.FileName)) {
				IProgressBlock xProgressFile = xItem0.Progress;
				fImFile = xItem0.Item;
				// The bookmark is the file's ItemID2 as text and is cleared after the file, so no
				// later step sees the previous file.
				fCurrFileBookmark = fImFile.ItemID2.ToString();
				xProgressFile.SubCaption = "Загрузка из файла: " + fImFile.FileName;
				LoadDataFromFile(fImFile.FileName);
				fCurrFileBookmark = null;
				fImFile = null;
			}
			// если выполняется массовый импорт, то будут получены новые кпр
			if (MassKprImporter != null) {
				IKprCellsStorage xResult = MassKprImporter.FinishImportAndGetCells(fDataForMassKprImporter);
				if (xResult != null) fKprCells = xResult;
			}
			if (fKprCells != null) {
				SaveKprCells();
			}
		}

		/// <summary>
		/// The TD model has no ДСВ or ОСС nodes. For TD files no orders or entries are collected,
		/// and PostProcessDsv works on empty lists.
		/// </summary>
		protected void LoadDataFromFile(string aFileName) {
			XglModel xModel;
			if (fIsTd) {
				xModel = BuildModel_Td();
			}
			else {
				xModel = BuildModel_Quart();
			}

			// The format is reset before each file so that Node_Root determines it again. If it
			// stays None, the format checks treat it like the 2024 layout, because they only test
			// for f2023.
			fFileFormat = EnFileFormat.None;
			using (XmlScanner xScanner = XmlScanner.Create(aFileName)) {
				XglRunner xRunner = new XglRunner();
				xRunner.Run(xScanner, xModel);
			}

			// ДСВ entries are linked and saved after every file and then dropped. fDsvOrders and
			// fImportedSubDocs keep growing over all files of the run, so CreateAndSaveOrdersList
			// rewrites the full orders list each time.
			PostProcessDsv();
			fDsvEntries.Clear();
		}

		#endregion

		#region  ==========  BuildModel  ==========

		/// <summary>Схема xgl для ТД</summary>
		protected XglModel BuildModel_Td() {
			// Nodes flagged LoadAsDom hand their loaded element to the handler through DomNode.
			XglModel xResult = new XglModel();
			XglModelNode xRoot, xSzv;

			/*
			 * XGL-схема
			 * 
			 * ЭДПФР
			 * 		ЕФС-1
			 * 			Страхователь [1]
			 * 			СтраховательЗаКоторого
			 * 			СЗВ
			 * 				ЗЛ [1]
			 * 				ДНП
			 */

			// формирование полной схемы без фильтров по типу выгрузки
			xResult.Root = xRoot = new XglModelNode("ЭДПФР", Node_Root);
			XglModelNode xEfs = new XglModelNode(cFormName); xRoot.Add(xEfs);
			// The last argument, 1 or 2, comes back to Node_Strah as AddInfo and tells the head
			// insurer from the other one.
			xEfs.Add(new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1));
			xEfs.Add(new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2));
			xEfs.Add(xSzv = new XglModelNode("СЗВ"));
			xSzv.Add(new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL));
			xSzv.Add(new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp));

			return xResult;
		}

		/// <summary>Схема xgl для ОКВ и КОР</summary>
		protected XglModel BuildModel_Quart() {
			// Same tree as the TD model, plus ДСВ under СЗВ and ОСС under ЕФС-1. Only quarterly
			// files therefore reach Node_Dsv and Node_Oss.
			XglModel xResult = new XglModel();
			XglModelNode xRoot, xSzv;

			/*
			 * XGL-схема
			 * 
			 * ЭДПФР
			 * 		ЕФС-1
			 * 			Страхователь [1]
			 * 			СтраховательЗаКоторого
			 * 			СЗВ
			 * 				ЗЛ [1]
			 * 				ДНП
			 * 				ДСВ
			 * 			ОСС
			 */


			// формирование полной схемы без фильтров по типу выгрузки
			xResult.Root = xRoot = new XglModelNode("ЭДПФР", Node_Root);
			XglModelNode xEfs = new XglModelNode(cFormName); xRoot.Add(xEfs);
			xEfs.Add(new XglModelNode("Страхователь", XglNodeFlags.LoadAsDom, Node_Strah, 1));
			xEfs.Add(new XglModelNode("СтраховательЗаКоторого", XglNodeFlags.LoadAsDom, Node_Strah, 2));
			xEfs.Add(xSzv = new XglModelNode("СЗВ"));
			xSzv.Add(new XglModelNode("ЗЛ", XglNodeFlags.LoadAsDom, Node_ZL));
			xSzv.Add(new XglModelNode("ДНП", XglNodeFlags.LoadAsDom, Node_Dnp));
			xSzv.Add(new XglModelNode("ДСВ", XglNodeFlags.LoadAsDom, Node_Dsv));
			xEfs.Add(new XglModelNode("ОСС", XglNodeFlags.LoadAsDom, Node_Oss));

			return xResult;
		}

		/// <summary>Поддержка разных вариантов формата</summary>
		protected void Node_Root(XglModelContext aContext) {
			// Namespace 2024-01-01 selects f2024 and 2022-09-22 selects f2023; any other namespace
			// also falls back to f2024. The f2023 value makes the ОСС reads use НаНачало and
			// Льгота60 instead of НаКонец and Льгота.
			string xNamespace = aContext.Xml.NameSpaceURI;
			if (xNamespace == "http://пф.рф/ЕФС-1/2024-01-01") {
				fFileFormat = EnFileFormat.f2024;
				return;
			}
			if (xNamespace == "http://пф.рф/ЕФС-1/2022-09-22") {
				fFileFormat = EnFileFormat.f2023;
				return;
			}
			fFileFormat = EnFileFormat.f2024;
		}

		/// <summary>Страхователь. Данные из некоторых тегов загружаем только для головной, первой организации</summary>
		protected void Node_Strah(XglModelContext aContext) {
			// только для КПР
			XglNode xNode = aContext.DomNode;
			// A null DomNode means nothing was loaded, and the handler writes no cells.
			if (xNode == null) return;
			// для головной организации
			bool xIsMain = (int)aContext.AddInfo == 1;
			if (xIsMain) {
				// сведения о телефоне, email
				c.SetValue("010092100002", xNode.StringElement("Телефон"));
				c.SetValue("010000200002", xNode.StringElement("АдресЭлПочты"));
				c.SetValue("010002100002", xNode.StringElement("КодКатСтрахФЛ"));
			}
			else {
				// банальные атрибуты, rs_010_indicat
				c.SetValue("010001600002", 1);		// typ_nas_punkt
				c.SetValue("010000400002", xNode.StringElement("РегНомер"));
				c.SetValue("010000900002", xNode.StringElement("ИНН"));
				c.SetValue("010001000002", xNode.StringElement("КПП"));
				// An ИНН of exactly 12 characters is handled as a person: the name is split on
				// spaces into three parts (indexed 0 to 2) for surname, first name and patronymic,
				// and ОГРНИП is used. Any other length keeps the name whole and uses ОГРН. Both
				// numbers go to the same cell.
				if (xNode.StringElement("ИНН").XLength() != 12) {
					c.SetValue("010000500002", xNode.StringElement("Наименование"));	 // syr_nazv
					c.SetValue("010001500002", xNode.StringElement("ОГРН"));
				}
				else {
					string xFio = xNode.StringElement("Наименование");
					string[] xArr = xFio.SplitN(' ', 3, "");
					c.SetValue("010000600002", xArr[0]);		// fam
					c.SetValue("010000700002", xArr[1]);		// imy
					c.SetValue("010000800002", xArr[2]);		// otch
					c.SetValue("010001500002", xNode.StringElement("ОГРНИП"));
				}
				c.SetValue("010001100002", xNode.StringElement("ОКФС"));
				c.SetValue("010001200002", xNode.StringElement("ОКОГУ"));
				c.SetValue("010001300002", xNode.StringElement("ОКПО"));
				c.SetValue("010001400002", xNode.StringElement("КодПоОКВЭД"));
				// телефон, email, категория
				c.SetValue("010092100002", xNode.StringElement("Телефон"));
				c.SetValue("010000200002", xNode.StringElement("АдресЭлПочты"));
				c.SetValue("010002000002", xNode.StringElement("КодКатСтрахФЛ"));
			}
		}

		/// <summary>Сведения о застрахованном лице</summary>
		protected void Node_ZL(XglModelContext aContext) {
			// создаем корневую запись для ПФР-отчета
			RootRec xRec = new RootRec(fIsTd, false);
			// сразу накидываем в нее данные
			XglNode xNode = aContext.DomNode;
			// Without a loaded element, the record built above is neither saved nor registered.
			if (xNode == null) return;
			xRec.Snils = xNode.StringElement("СНИЛС");
			xRec.Inn = xNode.StringElement("ИНН");
			XglNode xFio = xNode.SelectSingleNode("ФИО");
			if (xFio != null) {
				xRec.Surname = xFio.StringElement("Фамилия");
				xRec.Name = xFio.StringElement("Имя");
				xRec.Patronymic = xFio.StringElement("Отчество");
			}
			// ДатаРожденияОсобая replaces the ordinary birth date with separate day, month and
			// year. In that case BirthDate stays unset, and FillFilePerson copies no birth date.
			XglNode xSbd = xNode.SelectSingleNode("ДатаРожденияОсобая");
			if (xSbd != null) {
				xRec.IsSbd = true;
				xRec.SbdDay = xSbd.IntElement("День");
				xRec.SbdMonth = xSbd.IntElement("Месяц");
				xRec.SbdYear = xSbd.IntElement("Год");
			}
			else {
				xRec.IsSbd = false;
				xRec.BirthDate = xNode.DateElement("ДатаРождения");
			}
			xRec.StatusCode = xNode.StringElement("СтатусЗЛ");
			string xCitizenship = xNode.StringElement("Гражданство");
			// Code 000 maps straight to id 990. Any other non-empty code is normalized through
			// Stable with width 3 and looked up in CountriesDict; an unknown country, like an
			// empty code, leaves CitizenshipID unset.
			if (xCitizenship == "000") {
				xRec.CitizenshipID = 990;
			}
			else if (xCitizenship.NotNullOrEmpty()) {
				xCitizenship = Stable.ToNumCode(Stable.StableToInt(xCitizenship), 3);
				CountryDictItem xCountry = CountriesDict.RecognizeCountry(xCitizenship);
				if (xCountry != null) {
					xRec.CitizenshipID = xCountry.Id;
				}
			}
			// блок ТД-организации
			XglNode xTd = xNode.SelectSingleNode("СЗВ-ТД");
			// The TD part is read only when the person element has a СЗВ-ТД child.
			if (xTd != null) {
				LoadSzvTd(xRec, xTd);
			}
			// блоки периодов
			foreach (XglNode xBlock in xNode.SelectNodes("СЗВ-СТАЖ")) {
				xRec.IsSzvStage = true;
				StBlockRec xBlockRec = LoadStageBlock(xBlock);
				if (xBlockRec != null) xRec.StageBlocks.Add(xBlockRec);
			}

			// записываем вложенный документ
			SaveImportedSubdoc(fSubDocType, xRec, fMainVolumeID, true);
			// регистрируем вложенный документ для сопоставления с записями ДСВ
			RegisterImportedSubdoc(xRec);
		}

		/// <summary>Раздел ТД из сведений о ЗЛ</summary>
		protected void LoadSzvTd(RootRec aRec, XglNode aNode) {
			// IsSzvTd is set even when the block holds no applications or events. Each application
			// kind fills its own date and status pair, and the status code goes through
			// AppStatusCodeToEnum.
			aRec.IsSzvTd = true;
			// раздел заявлений
			XglNode xSub = aNode.SelectSingleNode("Заявления");
			if (xSub != null) {
				XglNode xApp = xSub.SelectSingleNode("ЗаявлениеОПродолжении");
				if (xApp != null) {
					aRec.Td_ContAppDate = xApp.DateElement("Дата");
					aRec.Td_ContAppStatus = AppStatusCodeToEnum(xApp.StringElement("СтатусЗаявления"));
				}
				xApp = xSub.SelectSingleNode("ЗаявлениеОПредоставлении");
				if (xApp != null) {
					aRec.Td_GetAppDate = xApp.DateElement("Дата");
					aRec.Td_GetAppStatus = AppStatusCodeToEnum(xApp.StringElement("СтатусЗаявления"));
				}
			}
			// события, трудовые отношения
			XglNode xTrub = aNode.SelectSingleNode("ТД");
			if (xTrub != null) {
				// Events and cancelled events go in document order into one Td_Events list, told
				// apart later by EvRecType.
				foreach (XglNode xEvent in xTrub.SelectAnyOfNodes("Мероприятие", "МероприятиеОтменяемое")) {
					TdEventRec xRec = null;
					if (xEvent.LocalName == "Мероприятие") {
						xRec = LoadTdEvent(xEvent);
					}
					else if (xEvent.LocalName == "МероприятиеОтменяемое") {
						xRec = LoadTdEventCancel(xEvent);
					}
					if (xRec != null) {
						aRec.Td_Events.Add(xRec);
					}
				}
			}
		}

		/// <summary>Мероприятие из раздела ТД-организации</summary>
		protected TdEventRec LoadTdEvent(XglNode aNode) {
			// Kind is decoded by EfsDicts from the Вид code, and the rename check at the end
			// depends on it.
			TdEventRec xResult = new TdEventRec();
			xResult.EvRecType = EnEfsTdRecType.Event;
			xResult.Uuid = aNode.StringElement("UUID");
			xResult.EvDate = aNode.DateElement("Дата");
			xResult.Kind = EfsDicts.TdEventKindFromCode(aNode.StringElement("Вид"));
			xResult.NorthCode = aNode.StringElement("РаботаКС");
			xResult.Details = aNode.StringElement("Сведения");
			xResult.Post = aNode.StringElement("Должность");
			xResult.PartTime = aNode.StringElement("ЯвляетсяСовместителем");
			xResult.JobDescription = aNode.StringElement("ВидПР");
			xResult.Division = aNode.StringElement("СтруктурноеПодразделение");
			xResult.FuncCodeGpc = aNode.StringElement("КодВФ");
			xResult.FuncCode = aNode.StringElement("КодВФпоОКЗ");
			XglNode xSub = aNode.SelectSingleNode("ОснованиеУвольнения");
			if (xSub != null) {
				xResult.DismBasisName = xSub.StringElement("НормативныйДокумент");
				string xReason = xSub.StringElement("КодПричиныУвольнения");
				// A reason code of ИНОЕ in any case gives Other. Otherwise, a normative document
				// naming the labour code in one of four spellings, ignoring case, gives WorkCodex.
				// Otherwise an empty reason gives Other, and anything else leaves DismBType at its
				// default. The reason code itself is stored in every case.
				if (string.Equals(xReason, "ИНОЕ", StringComparison.InvariantCultureIgnoreCase)) {
					xResult.DismBType = EnWjDismBaseType.Other;
				}
				else if (xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "Трудовой кодекс Российской Федерации", StringComparison.InvariantCultureIgnoreCase)) {
					xResult.DismBType = EnWjDismBaseType.WorkCodex;
				}
				else if (xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "Трудовой кодекс", StringComparison.InvariantCultureIgnoreCase)) {
					xResult.DismBType = EnWjDismBaseType.WorkCodex;
				}
				else if (xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "ТК", StringComparison.InvariantCultureIgnoreCase)) {
					xResult.DismBType = EnWjDismBaseType.WorkCodex;
				}
				else if (xResult.DismBasisName.NotNullOrEmpty() && string.Equals(xResult.DismBasisName, "ТК РФ", StringComparison.InvariantCultureIgnoreCase)) {
					xResult.DismBType = EnWjDismBaseType.WorkCodex;
				}
				else if (xReason.IsNullOrEmpty()) {
					xResult.DismBType = EnWjDismBaseType.Other;
				}
				xResult.DismReasonCode = xReason;
				xResult.DismBSect = xSub.StringElement("Статья");
				xResult.DismBPart = xSub.StringElement("Часть");
				xResult.DismBPara = xSub.StringElement("Пункт");
				xResult.DismBSubPara = xSub.StringElement("Подпункт");
				xResult.DismBMiniPara = xSub.StringElement("Абзац");
			}
			xResult.DismReason = aNode.StringElement("Причина");
			xResult.BegDate = aNode.DateElement("ДатаС");
			xResult.EndDate = aNode.DateElement("ДатаПо");
			// Only the first two Основание elements are kept, in the Bd1 and Bd2 fields; a third
			// and later ones are counted and ignored.
			int xBdIndex = 0;
			foreach (XglNode xBd in aNode.SelectNodes("Основание")) {
				xBdIndex++;
				if (xBdIndex == 1) {
					xResult.Bd1_Name = xBd.StringElement("Наименование");
					xResult.Bd1_IssueDate = xBd.DateElement("Дата");
					xResult.Bd1_Series = xBd.StringElement("Серия");
					xResult.Bd1_Number = xBd.StringElement("Номер");
				}
				else if (xBdIndex == 2) {
					xResult.Bd2_Name = xBd.StringElement("Наименование");
					xResult.Bd2_IssueDate = xBd.DateElement("Дата");
					xResult.Bd2_Series = xBd.StringElement("Серия");
					xResult.Bd2_Number = xBd.StringElement("Номер");
				}
			}
			// регистрационные номера при переименовании
			if (xResult.Kind == EnWjEventKind.Rename && fRegNumber1.IsNullOrEmpty()) {
				string xRegNumber1 = aNode.StringElement("РегНомер1");
				string xRegNumber2 = aNode.StringElement("РегНомер2");
				if (xRegNumber1.NotNullOrEmpty() && xRegNumber2.NotNullOrEmpty() && xRegNumber1 != xRegNumber2) {
					fRegNumber1 = xRegNumber1;
				}
			}

			return xResult; 
		}

		/// <summary>Отменяемое мероприятие из раздела ТД-организации</summary>
		protected TdEventRec LoadTdEventCancel(XglNode aNode) {
			// A cancel record keeps the original event date in SrcDate and the cancellation date
			// in EvDate, so EvDate means different dates for the two record types.
			return new TdEventRec() { EvRecType = EnEfsTdRecType.Cancel, Uuid = aNode.StringElement("UUID"), SrcDate = aNode.DateElement("ДатаМероприятия"), EvDate = aNode.DateElement("ДатаОтмены"), Kind = EfsDicts.TdEventKindFromCode(aNode.StringElement("Вид")), NorthCode = aNode.StringElement("РаботаКС"), PartTime = aNode.StringElement("ЯвляетсяСовместителем") };
		}

		/// <summary>Один блок данных СЗВ - за период</summary>
		protected StBlockRec LoadStageBlock(XglNode aNode) {
			// The correction type code goes through PfrCorrTypeFromCode, so an unknown code
			// becomes None.
			StBlockRec xBlockRec = new StBlockRec();
			xBlockRec.PeriodYear = aNode.IntElement("ОтчетныйПериод");
			xBlockRec.CorrType = PfrCorrTypeFromCode(aNode.StringElement("Тип"));
			xBlockRec.CorrYear = aNode.IntElement("КоррОтмПериод");
			foreach (XglNode xNode in aNode.SelectNodes("СтажевыйПериод")) {
				StageRec xRec = LoadStage(xNode);
				if (xRec != null) xBlockRec.StageRecs.Add(xRec);
			}

			return xBlockRec;
		}

		/// <summary>Запись о стажевом периоде одного ЗЛ и блока данных СЗВ</summary>
		protected StageRec LoadStage(XglNode aNode) {
			// A missing Период leaves both dates unset. Each ЛьготныйСтаж child yields one
			// LhotaRec.
			StageRec xRec = new StageRec();
			XglNode xSub = aNode.SelectSingleNode("Период");
			if (xSub != null) {
				xRec.BegDate = xSub.DateElement("С");
				xRec.EndDate = xSub.DateElement("По");
			}

			foreach (XglNode xNode in aNode.SelectNodes("ЛьготныйСтаж")) {
				LhotaRec xLhota = LoadLhota(xNode);
				if (xLhota != null) xRec.LhotaRecs.Add(xLhota);
			}
			return xRec;
		}

		/// <summary>Данные о льготном стаже</summary>
		protected LhotaRec LoadLhota(XglNode aNode) {
			// Each subsection is optional: absent ones leave their fields unset, and the numeric
			// fields are nullable.
			LhotaRec xLhota = new LhotaRec();
			XglNode xSub = aNode.SelectSingleNode("ТУ");
			if (xSub != null) {
				xLhota.TerrCond = xSub.StringElement("Основание");
				xLhota.TerrFactor = xSub.NuDecimalElement("Коэффициент");
				xLhota.TerrRate = xSub.NuDecimalElement("ДоляСтавки");
			}
			xSub = aNode.SelectSingleNode("ИС");
			if (xSub != null) {
				xLhota.StageCond = xSub.StringElement("Основание");
				XglNode xSub2 = xSub.SelectSingleNode("ВыработкаВчасах");
				if (xSub2 != null) {
					xLhota.StageHours = xSub2.NuIntElement("Часы");
					xLhota.StageMins = xSub2.NuIntElement("Минуты");
				}
				xSub2 = xSub.SelectSingleNode("ВыработкаКалендарная");
				if (xSub2 != null) {
					xLhota.StageMonths = xSub2.NuIntElement("ВсеМесяцы");
					xLhota.StageDays = xSub2.NuIntElement("ВсеДни");
				}
			}
			xLhota.StageAdd = aNode.StringElement("ДопСведенияИС");
			xSub = aNode.SelectSingleNode("ОУТ");
			if (xSub != null) {
				xLhota.SpecCond = xSub.StringElement("Код");
				xLhota.ListPos = xSub.StringElement("ПозицияСписка");
			}
			xSub = aNode.SelectSingleNode("ВЛ");
			if (xSub != null) {
				xLhota.EarlyCond = xSub.StringElement("Основание");
				XglNode xSub2 = xSub.SelectSingleNode("ВыработкаВчасах");
				if (xSub2 != null) {
					// значение тега "Часы" в зависимости от основания означает часы, прыжки или спуски
					int? xEarlyHours = xSub2.NuIntElement("Часы");
					xLhota.EarlyMins = xSub2.NuIntElement("Минуты");
					// The single Часы value is routed by what the ВЛ basis enables, checked in the
					// order hours, jumps, descents. Example: a value of 5 under a basis that
					// enables jumps but not hours lands in EarlyJumps. If none is enabled, the
					// value is dropped.
					if (xEarlyHours.HasValue) {
						EfsDicts.EarlyCondEnablement xEnablement = EfsDicts.GetEarlyCondEnablement(xLhota.EarlyCond);
						if (xEnablement.Hours) xLhota.EarlyHours = xEarlyHours;
						else if (xEnablement.Jumps) xLhota.EarlyJumps = xEarlyHours;
						else if (xEnablement.Descents) xLhota.EarlyDescents = xEarlyHours;
					}
				}
				xSub2 = xSub.SelectSingleNode("ВыработкаКалендарная");
				if (xSub2 != null) {
					// месяцы и дни исчисления 
					xLhota.EarlyMonths = xSub2.NuIntElement("ВсеМесяцы");
					xLhota.EarlyDays = xSub2.NuIntElement("ВсеДни");
				}
				// доля ставки
				xLhota.EarlyRate = xSub.NuDecimalElement("ДоляСтавки");
			}
			xSub = aNode.SelectSingleNode("СОУТ"); 
			if (xSub != null) {
				xLhota.SoutNumber = xSub.StringElement("Номер");
				xLhota.SoutClassCode = xSub.StringElement("Код");
			}

			return xLhota;
		}

		/// <summary>ДНП, без цикла по организациям. rs_600_indicat</summary>
		protected void Node_Dnp(XglModelContext aContext) {
			// только для КПР
			XglNode xNode = aContext.DomNode;
			// Without a loaded element, no ДНП cells are written.
			if (xNode == null) return;
			// тип корректировки
			string xType = xNode.StringElement("Тип");
			// Codes 1 to 3 are written as numbers. Any other value, empty included, leaves the
			// cell unset.
			switch (xType.Denull()) {
				case "1": c.SetValue("600000900002", 1); break;
				case "2": c.SetValue("600000900002", 2); break;
				case "3": c.SetValue("600000900002", 3); break;
			}
			// С какого периода действуют дополнительные сведения
			c.SetValue("600001200002", xNode.StringElement("КоррОтмПериод"));
			// Основания ДНП
			int xIndex = -1;
			// xIndex is the row of table 60/31 and is shared by bases and their ОУТ entries. Each
			// basis opens a new row, its first ОУТ goes on that same row, and every further ОУТ
			// takes the next row. Example: basis A with three ОУТ and basis B with one give rows
			// 0, 1, 2 for A (A's own attributes only on row 0) and row 3 for B.
			foreach (XglNode xNode2 in xNode.SelectNodes("ОснованиеДНП")) {
				++xIndex;
				// первая запись ОУТ пишется в ту же строку, что и основание
				bool xIsFirstRow = true;
				// банальные атрибуты
				c.SetValue(60, 31, 2, xNode2.StringElement("Подразделение"), 0, xIndex);
				c.SetValue(60, 31, 3, xNode2.StringElement("Профессия"), 0, xIndex);
				c.SetValue(60, 31, 4, xNode2.NuIntElement("КоличествоШтат"), 0, xIndex);
				c.SetValue(60, 31, 5, xNode2.NuIntElement("КоличествоФакт"), 0, xIndex);
				c.SetValue(60, 31, 6, xNode2.StringElement("Описание"), 0, xIndex);
				c.SetValue(60, 31, 7, xNode2.StringElement("Документы"), 0, xIndex);
				// Условия труда
				foreach (XglNode xNode3 in xNode2.SelectNodes("ОУТ")) {
					if (xIsFirstRow) {
						xIsFirstRow = false;
					}
					else {
						++xIndex;
					}
					c.SetValue(60, 31, 11, xNode3.StringElement("КодОснованиеВЛ"), 0, xIndex);
					c.SetValue(60, 31, 8, xNode3.StringElement("КодОУТ"), 0, xIndex);
					c.SetValue(60, 31, 9, xNode3.StringElement("ПозицияСписка"), 0, xIndex);
				}
			}
			// Staff totals are written once, after all rows.
			c.SetValue("600003200004", xNode.NuIntElement("ВсегоШтат"));
			c.SetValue("600003300004", xNode.NuIntElement("ВсегоФакт"));
		}

		/// <summary>Сведения ОСС</summary>
		protected void Node_Oss(XglModelContext aContext) {
			XglNode xNode = aContext.DomNode;
			// Without a loaded element, nothing from ОСС is written.
			if (xNode == null) {
				return;
			}
			// Сведения об ОСС
			c.SetValue("090003100003", xNode.StringElement("НомерКорректировки"));
			// The cessation cell is written only for value 1; any other value leaves the cell as
			// it was.
			string xCessation = xNode.StringElement("ОтметкаОПрекращении").Denull();
			if (xCessation == "1")
				c.SetValue("090003200003", "1");
			XglNode xSub = xNode.SelectSingleNode("Численность");
			if (xSub != null) {
				c.SetValue("090003300003", xSub.NuIntElement("Среднесписочная"));
				c.SetValue("090003400003", xSub.NuIntElement("РабПоОбСоцСтрах"));
				c.SetValue("090003500003", xSub.NuIntElement("РабИнв"));
				c.SetValue("090003600003", xSub.NuIntElement("РабОпас"));
			}
			//Сведения по ССВ
			XglNode xSubSubDoc = xNode.SelectSingleNode("РССВ");
			// The three subsections are independent, and each is read only when present.
			if (xSubSubDoc != null) {
				ReadNode_Rssv(xSubSubDoc);
			}
			//Исчисленного страхового взноса
			XglNode xSubSubDoc2 = xNode.SelectSingleNode("ИсчСтрахВзнос");
			if (xSubSubDoc2 != null) {
				ReadNode_IschStrahVznos(xSubSubDoc2);
			}
			//РПО
			XglNode xSubSubDoc3 = xNode.SelectSingleNode("РПО");
			if (xSubSubDoc3 != null) {
				ReadNode_Rpo(xSubSubDoc3);
			}
		}

		/// <summary>Обработка свойств формы 7-3 (РССВ)</summary>
		protected void ReadNode_Rssv(XglNode aNode) {
			//СуммаВыплИн
			Read_Rssv_SumsForPeriods(aNode, "СуммаВыплИн", 9, 7, 3, 7, 4, 5, 6);
			//СуммаНеПодлОбл
			Read_Rssv_SumsForPeriods(aNode, "СуммаНеПодлОбл", 9, 8, 3, 7, 4, 5, 6);
			//БазаИсч
			Read_Rssv_SumsForPeriods(aNode, "БазаИсч", 9, 9, 3, 7, 4, 5, 6);
			//СуммаИнв
			Read_Rssv_SumsForPeriods(aNode, "СуммаИнв", 9, 10, 3, 7, 4, 5, 6);
			//СтраховойТариф
			c.SetValue("090001100003", aNode.NuDecimalElement("СтраховойТариф"));
			//СкидкаТариф
			c.SetValue("090001200003", aNode.NuDecimalElement("СкидкаТариф"));
			//НадбавкаТариф
			c.SetValue("090001300003", aNode.NuDecimalElement("НадбавкаТариф"));
			//Льгота60
			if (fFileFormat == EnFileFormat.f2023)
				c.SetValue("090001600003", aNode.NuIntElement("Льгота60"));
			else
				c.SetValue("090001600003", aNode.NuIntElement("Льгота"));
			//ТарифУчСкидНадб
			c.SetValue("090001500003", aNode.NuDecimalElement("ТарифУчСкидНадб"));
			//ИсчислСтрахВзн
			Read_Rssv_SumsForPeriods(aNode, "ИсчислСтрахВзн", 9, 19, 3, 7, 4, 5, 6);
			// ОбщБаза fills sheet 12: Всего goes to row 2 at index 0, each ОсновнойВЭД to row 3,
			// and each СКЕ to row 1. Each list keeps its own index from 0.
			XglNode xSub = aNode.SelectSingleNode("ОблБаза");
			if (xSub != null) {
				//Тип
				c.SetValue("120000500022", xSub.StringElement("Тип"));
				//Всего
				XglNode xSub2 = xSub.SelectSingleNode("Всего");
				if (xSub2 != null) {
					Read_Rssv_GrSumsVed(xSub2, 12, 2, 0);
				}
				int xIndex = -1;
				//ОсновнойВЭД
				foreach (XglNode xSub3 in xSub.SelectNodes("ОсновнойВЭД")) {
					++xIndex;
					c.SetValue(12, 3, 21, xSub3.StringElement("НаименованиеВЭД"), 0, xIndex);  //наименование ВЭД
					c.SetValue(12, 3, 1, xSub3.StringElement("КодПоОКВЭД"), 0, xIndex); 			//код ОКВЭД
					c.SetValue(12, 3, 22, xSub3.StringElement("Подразделение"), 0, xIndex); 		//подразделение
					c.SetValue(12, 3, 3, xSub3.NuDecimalElement("СтраховойТариф"), 0, xIndex); //ставка страхового тарифа
					c.SetValue(12, 3, 4, xSub3.NuDecimalElement("СкидкаТариф"), 0, xIndex); 		//ставка скидки
					c.SetValue(12, 3, 5, xSub3.NuDecimalElement("НадбавкаТариф"), 0, xIndex); 		//ставка надбавки
					c.SetValue(12, 3, 19, xSub3.NuDecimalElement("ТарифУчСкидНадб"), 0, xIndex);   	//итоговый тариф
					Read_Rssv_GrSumsVed(xSub3, 12, 3, xIndex);
				}
				// The index restarts, so СКЕ rows are numbered from 0 however many ОсновнойВЭД
				// rows came before.
				xIndex = -1;
				//СКЕ
				foreach (XglNode xSub3 in xSub.SelectNodes("СКЕ")) {
					++xIndex;
					c.SetValue(12, 1, 21, xSub3.StringElement("НаименованиеВЭД"), 0, xIndex);  //наименование ВЭД
					c.SetValue(12, 1, 1, xSub3.StringElement("КодПоОКВЭД"), 0, xIndex); 			//код ОКВЭД
					c.SetValue(12, 1, 22, xSub3.StringElement("Подразделение"), 0, xIndex); 		//подразделение
					c.SetValue(12, 1, 3, xSub3.NuDecimalElement("СтраховойТариф"), 0, xIndex); //ставка страхового тарифа
					Read_Rssv_GrSumsVed(xSub3, 12, 1, xIndex);
				}
			}
		}

		/// <summary>Чтение записи РССВ о выплатах по трём периодам</summary>
		protected void Read_Rssv_SumsForPeriods(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3) {
			// Writes ВсегоСНачала into aColTotal, the format-dependent boundary sum into aColStart
			// and the three months into aCol1 to aCol3. A missing element writes nothing. For
			// СуммаВыплИн the caller passes sheet 9, row 7 and columns 3, 7, 4, 5, 6.
			XglNode xSub = aParentNode.SelectSingleNode(aNodeName);
			if (xSub != null) {
				c.SetValue(aSheet, aRow, aColTotal, xSub.NuMoneyElement("ВсегоСНачала"));
				// For f2023 files the boundary sum comes from НаНачало, for all other files from
				// НаКонец, into the same column.
				if (fFileFormat == EnFileFormat.f2023)
					c.SetValue(aSheet, aRow, aColStart, xSub.NuMoneyElement("НаНачало"));
				else
					c.SetValue(aSheet, aRow, aColStart, xSub.NuMoneyElement("НаКонец"));
				c.SetValue(aSheet, aRow, aCol1, xSub.NuMoneyElement("ПервыйМесяц"));
				c.SetValue(aSheet, aRow, aCol2, xSub.NuMoneyElement("ВторойМесяц"));
				c.SetValue(aSheet, aRow, aCol3, xSub.NuMoneyElement("ТретийМесяц"));
			}
		}

		/// <summary>Чтение записи в разделе основного ВЭД или СКЕ раздела РССВ</summary>
		protected void Read_Rssv_GrSumsVed(XglNode aParentNode, int aSheet, int aRow, int aRowIndex) {
			// Each База sum is paired with its invalid-worker sum: СНачала goes to columns 6/10,
			// the format-dependent boundary to 23/24, and the three months to 7/11, 8/12 and 9/13
			// at index aRowIndex.
			XglNode xSub = aParentNode.SelectSingleNode("База");
			if (xSub != null) {
				Read_Rssv_GrSumsVed_Pair(xSub, "СНачала", aSheet, aRow, aRowIndex, 6, 10);
				if (fFileFormat == EnFileFormat.f2023)
					Read_Rssv_GrSumsVed_Pair(xSub, "НаНачало", aSheet, aRow, aRowIndex, 23, 24);
				else
					Read_Rssv_GrSumsVed_Pair(xSub, "НаКонец", aSheet, aRow, aRowIndex, 23, 24);
				Read_Rssv_GrSumsVed_Pair(xSub, "ПервыйМесяц", aSheet, aRow, aRowIndex, 7, 11);
				Read_Rssv_GrSumsVed_Pair(xSub, "ВторойМесяц", aSheet, aRow, aRowIndex, 8, 12);
				Read_Rssv_GrSumsVed_Pair(xSub, "ТретийМесяц", aSheet, aRow, aRowIndex, 9, 13);
			}
			// Исчислено has no invalid-worker column. Its three-month total goes to column 26 and
			// its months to 27, 16 and 17.
			xSub = aParentNode.SelectSingleNode("Исчислено");
			if (xSub != null) {
				c.SetValue(aSheet, aRow, 18, xSub.NuMoneyElement("ВсегоСНачала"), 0, aRowIndex);
				if (fFileFormat == EnFileFormat.f2023)
					c.SetValue(aSheet, aRow, 25, xSub.NuMoneyElement("НаНачало"), 0, aRowIndex);
				else
					c.SetValue(aSheet, aRow, 25, xSub.NuMoneyElement("НаКонец"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, 26, xSub.NuMoneyElement("ВсегоЗаТриМес"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, 27, xSub.NuMoneyElement("ПервыйМесяц"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, 16, xSub.NuMoneyElement("ВторойМесяц"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, 17, xSub.NuMoneyElement("ТретийМесяц"), 0, aRowIndex);
			}
		}

		/// <summary>Чтение пары сумм (всего и по инвалидам) в разделе основного ВЭД или СКЕ раздела РССВ</summary>
		protected void Read_Rssv_GrSumsVed_Pair(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aRowIndex, int aColTotal, int aColInv) {
			// A missing child writes nothing, so the pair of cells keeps its previous values.
			XglNode xSub = aParentNode.SelectSingleNode(aNodeName);
			if (xSub != null) {
				c.SetValue(aSheet, aRow, aColTotal, xSub.NuMoneyElement("Всего"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, aColInv, xSub.NuMoneyElement("СуммаИнв"), 0, aRowIndex);
			}
		}

		/// <summary>Обработка свойств раздела исчисленных страховых взносов</summary>
		protected void ReadNode_IschStrahVznos(XglNode aNode) {
			// Each Запись becomes one row of sheet 20, row group 1, indexed from 0 in document
			// order. The Организация part is optional, while counts, payment pairs and tariffs are
			// written for every record.
			int xIndex = -1;
			foreach (XglNode xNode in aNode.SelectNodes("Запись")) {
				XglNode xSub;
				++xIndex;
				//Организация
				xSub = xNode.SelectSingleNode("Организация");
				if (xSub != null) {
					//РегНомер
					c.SetValue(20, 1, 2, xSub.StringElement("РегНомер"), 0, xIndex);
					//ИНН
					c.SetValue(20, 1, 3, xSub.StringElement("ИНН"), 0, xIndex);
					//КПП
					c.SetValue(20, 1, 16, xSub.StringElement("КПП"), 0, xIndex);
					//КодПоОКВЭД
					c.SetValue(20, 1, 4, xSub.StringElement("КодПоОКВЭД"), 0, xIndex);
				}
				//РабОбщ
				c.SetValue(20, 1, 5, xNode.NuIntElement("РабОбщ"), 0, xIndex);
				//РабИнв
				c.SetValue(20, 1, 17, xNode.NuIntElement("РабИнв"), 0, xIndex);
				//СНачала
				Read_IschStrahVznos_Pair(xNode, "СНачала", 20, 1, xIndex, 6, 7);
				//ПервыйМесяц
				Read_IschStrahVznos_Pair(xNode, "ПервыйМесяц", 20, 1, xIndex, 8, 9);
				//ВторойМесяц
				Read_IschStrahVznos_Pair(xNode, "ВторойМесяц", 20, 1, xIndex, 10, 11);
				//ТретийМесяц
				Read_IschStrahVznos_Pair(xNode, "ТретийМесяц", 20, 1, xIndex, 12, 13);
				//СтраховойТариф
				c.SetValue(20, 1, 14, xNode.NuDecimalElement("СтраховойТариф"), 0, xIndex);
				//СкидкаТариф
				c.SetValue(20, 1, 18, xNode.NuDecimalElement("СкидкаТариф"), 0, xIndex);
				//НадбавкаТариф
				c.SetValue(20, 1, 19, xNode.NuDecimalElement("НадбавкаТариф"), 0, xIndex);
				//ТарифУчСкидНадб
				c.SetValue(20, 1, 15, xNode.NuDecimalElement("ТарифУчСкидНадб"), 0, xIndex);
			}
		}

		/// <summary>
		/// Writes ВыплРаб into aColTotal and ВыплИнв into aColInv of the indexed row when the named
		/// child exists; otherwise it writes nothing.
		/// </summary>
		protected void Read_IschStrahVznos_Pair(XglNode aParentNode, string aNodeName, int aSheet, int aRow, int aRowIndex, int aColTotal, int aColInv) {
			XglNode xSub = aParentNode.SelectSingleNode(aNodeName);
			if (xSub != null) {
				c.SetValue(aSheet, aRow, aColTotal, xSub.NuMoneyElement("ВыплРаб"), 0, aRowIndex);
				c.SetValue(aSheet, aRow, aColInv, xSub.NuMoneyElement("ВыплИнв"), 0, aRowIndex);
			}
		}

		/// <summary>Раздел РПО, таблица 11</summary>
		protected void ReadNode_Rpo(XglNode aNode) {
			// Nested blocks are optional at every level, and a missing level skips all cells below
			// it. Класс1, Класс2 and Класс4 are still written when Класс3 is absent.
			c.SetValue("190000300003", aNode.NuIntElement("ОбщЧисл"));
			c.SetValue("190000400003", aNode.NuIntElement("ПрошЧисл"));
			XglNode xSubSubDoc = aNode.SelectSingleNode("Результат");
			if (xSubSubDoc != null) {
				c.SetValue("190001100003", xSubSubDoc.NuIntElement("КоличРабМест"));
				XglNode xSub = xSubSubDoc.SelectSingleNode("Оценки");
				if (xSub != null) {
					c.SetValue("190001100004", xSub.NuIntElement("Всего"));
					XglNode xSub2 = xSub.SelectSingleNode("Классы");
					if (xSub2 != null) {
						c.SetValue("190001100005", xSub2.NuIntElement("Класс1"));
						c.SetValue("190001100006", xSub2.NuIntElement("Класс2"));
						XglNode xSub3 = xSub2.SelectSingleNode("Класс3");
						if (xSub3 != null) {
							c.SetValue("190001100007", xSub3.NuIntElement("Подкласс3.1"));
							c.SetValue("190001100008", xSub3.NuIntElement("Подкласс3.2"));
							c.SetValue("190001100009", xSub3.NuIntElement("Подкласс3.3"));
							c.SetValue("190001100010", xSub3.NuIntElement("Подкласс3.4"));
						}
						c.SetValue("190001100011", xSub2.NuIntElement("Класс4"));
					}
				}
			}
		}

		/// <summary>Запись в КПР атрибутов, которые могут встретиться в разных местах документа только один раз</summary>
		protected void PostFileImport() {
			// Writes the registration number remembered by LoadTdEvent into its KPR cell, but only
			// when one was captured.
			if (fRegNumber1.NotNullOrEmpty()) {
				c.SetValue("010002000002", fRegNumber1);
			}
	   }

		#endregion

		#region  ==========  CanFillFilePerson, FillFilePerson ==========

		/// <summary>Определяем, годится ли данный документ для заполнения файл-персоны</summary>
		protected override bool CanFillFilePerson(ISDRootRecord aRecord) {
			// Accepts only records of the sub-document type chosen in the constructor, so the TD
			// and quarterly importers each fill persons from their own records.
			if (aRecord.SubDocType == fSubDocType) return true;
			return false;
		}

		/// <summary>Заполняем ранее созданную файл-персону сведениями из данного вложенного документа. Формат EFS 2023</summary>
		protected override void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson) {
			// Records that are not RootRec are ignored. The birth date is copied only for an
			// ordinary date; a special birth date leaves the file person's date untouched.
			RootRec xRec = aRecord as RootRec;
			if (xRec == null)
				return;
			aFilePerson.Surname = xRec.Surname;
			aFilePerson.Name = xRec.Name;
			aFilePerson.Patronymic = xRec.Patronymic;
			aFilePerson.Inn = xRec.Inn;
			aFilePerson.Snils = xRec.Snils;
			if (!xRec.IsSbd)
				aFilePerson.BirthDate = xRec.BirthDate;
			aFilePerson.CizizenshipID = xRec.CitizenshipID;
		}

		#endregion

		#region  ==========  Общие ==========

		/// <summary>Код статуса заявления о продолжении или предоставлении</summary>
		/// <param name="aCode">Код статуса заявления</param>
		protected EnTdAppState AppStatusCodeToEnum(string aCode) {
			// 1 maps to Applied and 0 to Cancelled; empty or any other code gives None.
			if (aCode.IsNullOrEmpty()) return EnTdAppState.None;
			switch (aCode) {
				case "1": return EnTdAppState.Applied;
				case "0": return EnTdAppState.Cancelled;
			}
			return EnTdAppState.None;
		}

		/// <summary>Код сведения о корректировке / отмене</summary>
		/// <param name="aValue">Код сведения о корректировке / отмене</param>
		static PfrCorrType PfrCorrTypeFromCode(string aValue) {
			// Codes 1 to 5 map to the five correction types; empty or unknown codes give None.
			if (aValue.IsNullOrEmpty()) return PfrCorrType.None;
			switch (aValue) {
				case "1": return PfrCorrType.Source;
				case "2": return PfrCorrType.PensionSetting;
				case "3": return PfrCorrType.Correcting;
				case "4": return PfrCorrType.Cancelling;
				case "5": return PfrCorrType.OssPayment;
			}
			return PfrCorrType.None;
		}

		#endregion

		#region  ==========  Файл расчетов с физическими лицами Efs  ( ДСВ ) ==========

		/// <summary>Список перечислений, произведённых одним поручением, указанным в реестре ДСВ</summary>
		protected readonly List<TOrder> fDsvOrders = new List<TOrder>();
		/// <summary>Данные по одной записи в списке перечислений, указанных в реестре ДСВ</summary>
		protected readonly List<TDsvEntry> fDsvEntries = new List<TDsvEntry>();
		/// <summary>Список вложенных документов, загруженных во время импорта - для сведения с ними вложенных документов ДСВ</summary>
		protected readonly List<TImportedSubDoc> fImportedSubDocs = new List<TImportedSubDoc>();
		/// <summary>Списки вложенных документов, загруженных во время импорта, сгруппированных по СНИЛС</summary>
		protected readonly MultiMap<string, TImportedSubDoc> fImportedSubDocsBySnils = new MultiMap<string, TImportedSubDoc>();
		/// <summary>Списки вложенных документов, загруженных во время импорта, сгруппированных по ФИО</summary>
		protected readonly MultiMap<string, TImportedSubDoc> fImportedSubDocsByFio = new MultiMap<string, TImportedSubDoc>();
		/// <summary>Формат файла</summary>
		protected EnFileFormat fFileFormat = EnFileFormat.None;
		/// <summary>Дата за которую выполняется отчет</summary>
		protected DateTime fRepDate = DateTime.MinValue;
		#region  ==========  Описание формата файла  ==========

		/// <summary>Список форматов XML-файла, которые поддерживаются импортом</summary>
		protected enum EnFileFormat {
			/// <summary>Формат не установлен</summary>
			None = 0,
			/// <summary>Формат 2023-го года</summary>
			f2023 = 2023,
			/// <summary>Формат 2024-го года</summary>
			f2024 = 2024,
		}

		/// <summary>Одно перечисление, выполненное одним платежным поручением</summary>
		protected class TOrder {
			/// <summary>Идентификатор записи</summary>
			public string ID;
			/// <summary>Дата платежного поручения</summary>
			public DateTime? Date;
			/// <summary>Дата исполнения ПП</summary>
			public DateTime? ExecDate;
			/// <summary>Номер платежного поручения</summary>
			public string Number;
			/// <summary>Номер реестра сведений</summary>
			public string ReestrNumber;
			/// <summary>Итоговая сумма ДСВ работодателя и ДСВ работника</summary>
			public decimal? Sum;
			/// <summary>Итоговая сумма ДСВ работников</summary>
			public decimal? WorkerSum;
			/// <summary>Итоговая сумма ДСВ работодателя</summary>
			public decimal? EmployerSum;
			/// <summary>Численность ЗЛ, по которым сформирована запись в реестре сведений</summary>
			public int? PersonsCount;
			/// <summary>Период, за который сформирована запись в реестре сведений</summary>
			public int? PeriodYear;

			public TOrder() {
			}

		}

		/// <summary>Одна запись в списке перечислений, указанных в реестре ДСВ</summary>
		protected class TDsvEntry {
			/// <summary>Ссылка на запись о поручении</summary>
			public TOrder Order;
			/// <summary>Фамилия</summary>
			public string Surname;
			/// <summary>Имя</summary>
			public string Name;
			/// <summary>Отчество</summary>
			public string Patronymic;
			/// <summary>СНИЛС</summary>
			public string Snils;
			/// <summary>Сумма ДСВ работника</summary>
			public decimal? WorkerSum;
			/// <summary>Сумма взносов работодателя</summary>
			public decimal? EmployerSum;

			/// <summary>Загружаемый вложенный документ, с которым сопоставлена запись</summary>
			public TImportedSubDoc LinkedSubDoc;


			/// <summary>Определение совпадения ФИО - безотносительно регистров букв</summary>
			public bool IsSameFio(TImportedSubDoc aSrc) {
				// Comparison ignores case using the invariant culture. Two nulls count as equal,
				// so persons both lacking a patronymic match, but null and an empty string do not.
				if (!string.Equals(Surname, aSrc.Surname, StringComparison.InvariantCultureIgnoreCase)) return false;
				if (!string.Equals(Name, aSrc.Name, StringComparison.InvariantCultureIgnoreCase)) return false;
				if (!string.Equals(Patronymic, aSrc.Patronymic, StringComparison.InvariantCultureIgnoreCase)) return false;
				return true;
			}
		}

		/// <summary>Один вложенный документ, созданный при импорте</summary>
		protected class TImportedSubDoc {
			/// <summary>Сведения о персоне относятся к новому вложенному документу</summary>
			public bool IsNew;
			/// <summary>ID назначенный новому вложенному документу</summary>
			public long SubDocID;
			/// <summary>Фамилия</summary>
			public string Surname;
			/// <summary>Имя</summary>
			public string Name;
			/// <summary>Отчество</summary>
			public string Patronymic;
			/// <summary>СНИЛС</summary>
			public string Snils;

			public TImportedSubDoc() { }
		}

		#endregion

		/// <summary>Раздел ДСВ: платежное поручение и реестр перечислений по ЗЛ</summary>
		protected void Node_Dsv(XglModelContext aContext) {
			// Without a loaded element, the ДСВ block is skipped.
			XglNode xNode = aContext.DomNode;
			if (xNode == null) return;
			TOrder xOrder = Read_Dsv_Order(xNode);
			if (xOrder == null) return;
			// The order is kept even when no РеестрДСВ follows, so it still appears in the saved
			// orders list.
			fDsvOrders.Add(xOrder);
			XglNode xReestr = xNode.SelectSingleNode("РеестрДСВ");
			if (xReestr != null) {
				foreach (XglNode xZl in xReestr.SelectNodes("ЗЛ")) {
					// Each ЗЛ in the register becomes one entry that refers to its order. Matching
					// to persons waits for PostProcessDsv, after the whole file is read.
					TDsvEntry xEntry = new TDsvEntry();
					xEntry.Order = xOrder;
					XglNode xFio = xZl.SelectSingleNode("ФИО");
					if (xFio != null) {
						xEntry.Surname = xFio.StringElement("Фамилия");
						xEntry.Name = xFio.StringElement("Имя");
						xEntry.Patronymic = xFio.StringElement("Отчество");
					}
					xEntry.Snils = xZl.StringElement("СНИЛС");
					xEntry.WorkerSum = xZl.NuMoneyElement("СуммаДСВРаботника");
					xEntry.EmployerSum = xZl.NuMoneyElement("СуммаВзносовРаботодателя");
					fDsvEntries.Add(xEntry);
				}
			}
		}

		/// <summary>Чтение сведений о платежном поручении из раздела ДСВ</summary>
		protected TOrder Read_Dsv_Order(XglNode aNode) {
			// Every order gets a fresh lower-case GUID as its ID. DsvEntryRec.OrderID later refers
			// to it, which ties per-person sums to the saved order.
			TOrder xResult = new TOrder();
			xResult.ID = Guid.NewGuid().ToString().XToLower();
			XglNode xPayment = aNode.SelectSingleNode("ПлатежноеПоручение");
			if (xPayment != null) {
				XglNode xDetails = xPayment.SelectSingleNode("Реквизиты");
				if (xDetails != null) {
					xResult.Date = xDetails.DateElement("Дата");
					xResult.Number = xDetails.StringElement("Номер");
				}
				xResult.ExecDate = xPayment.DateElement("ДатаИсполнения");
				xResult.Sum = xPayment.NuMoneyElement("СуммаИтогоПП");
			}
			// Period, register number, totals and person count are read from the ДСВ block itself,
			// not from ПлатежноеПоручение.
			xResult.PeriodYear = aNode.NuIntElement("Период");
			xResult.ReestrNumber = aNode.StringElement("НомерРеестра");
			xResult.WorkerSum = aNode.NuMoneyElement("СуммаВсегоДСВРаботника");
			xResult.EmployerSum = aNode.NuMoneyElement("СуммаВсегоВзносовРаботодателя");
			xResult.PersonsCount = aNode.NuIntElement("КоличествоЗЛвРеестре");
			return xResult;
		}

		/// <summary>Регистрация загруженного вложенного документа для сопоставления с ним записей ДСВ</summary>
		protected TImportedSubDoc RegisterImportedSubdoc(RootRec aRec) {
			// Copies SubDocID from the record saved just before in Node_ZL. PostProcessDsv uses it
			// to read the existing document back and to number new documents above it. The
			// document is indexed by СНИЛС when present and by FIO key when all three name parts
			// exist; one with neither is kept only in fImportedSubDocs and cannot be matched.
			TImportedSubDoc xItem = new TImportedSubDoc() {
				IsNew = false,
				SubDocID = aRec.SubDocID,
				Surname = aRec.Surname,
				Name = aRec.Name,
				Patronymic = aRec.Patronymic,
				Snils = aRec.Snils
			};
			fImportedSubDocs.Add(xItem);
			string xFio = FioKey(xItem.Surname, xItem.Name, xItem.Patronymic);
			if (xItem.Snils.NotNullOrEmpty()) {
				fImportedSubDocsBySnils.Add(xItem.Snils, xItem);
			}
			if (xFio.NotNullOrEmpty()) {
				fImportedSubDocsByFio.Add(xFio, xItem);
			}
			return xItem;
		}

		/// <summary>Регистрация вложенного документа, автоматически созданного для сведений ДСВ о персоне, по которой нет данных в ЭДПФР</summary>
		protected TImportedSubDoc RegisterNewDsvOnlySubDoc(TDsvEntry aEntry) {
			// IsNew is set and SubDocID stays 0 until PostProcessDsv numbers the document. It goes
			// into the same maps, so later ДСВ entries for the same person in this file link to it
			// instead of creating another.
			TImportedSubDoc xItem = new TImportedSubDoc() {
				IsNew = true,
				SubDocID = 0,
				Surname = aEntry.Surname,
				Name = aEntry.Name,
				Patronymic = aEntry.Patronymic,
				Snils = aEntry.Snils
			};
			fImportedSubDocs.Add(xItem);
			string xFio = FioKey(xItem.Surname, xItem.Name, xItem.Patronymic);
			if (xItem.Snils.NotNullOrEmpty()) {
				fImportedSubDocsBySnils.Add(xItem.Snils, xItem);
			}
			if (xFio.NotNullOrEmpty()) {
				fImportedSubDocsByFio.Add(xFio, xItem);
			}
			return xItem;
		}

		/// <summary>
		/// Обработка сведений ДСВ
		/// </summary>
		protected void PostProcessDsv() {
			// If the orders list cannot be saved, nothing else runs, and LoadDataFromFile then
			// drops this file's entries.
			if (!CreateAndSaveOrdersList()) return;
			LinkDsvEntriesToImportedSubDocs();
			// списки загруженных вложенных документов были нужны только для связывания
			fImportedSubDocsByFio.Clear();
			fImportedSubDocsBySnils.Clear();
			// назначаем новым вложенным документам ID. Для этого определяем максимальный ID среди фактически загруженных документов
			long xMaxID = fImportedSubDocs.Where(x => !x.IsNew).Select(x => x.SubDocID).MaxOrDefault(0);
			foreach (TImportedSubDoc xDoc in fImportedSubDocs) {
				if (xDoc.IsNew) {
					++xMaxID;
					xDoc.SubDocID = xMaxID;
				}
			}
			// разносим записи ДСВ по вложенным документам
			// сначала группируем записи по вложенным документам
			MultiMap<long, TDsvEntry> xEntrySet = new MultiMap<long, TDsvEntry>();
			// Every entry has a link by now, since LinkDsvEntriesToImportedSubDocs registers a
			// document for each unmatched entry.
			foreach (TDsvEntry xDsvEntry in fDsvEntries) {
				if (xDsvEntry.LinkedSubDoc != null) {
					xEntrySet.Add(xDsvEntry.LinkedSubDoc.SubDocID, xDsvEntry);
				}
			}
			foreach (var xDsvItem in xEntrySet.AllCoupledValues()) {
				// All entries in a group share one linked document. The first entry therefore
				// supplies that document and, for a new one, the person's name and СНИЛС.
				TDsvEntry xFirstEntry = xDsvItem.FirstOrDefault;
				TImportedSubDoc xLinkedSubDoc = xFirstEntry.LinkedSubDoc;
				// A new document gets a fresh RootRec with IsDsv set and one DsvEntryRec per
				// entry, and is saved the same way as an imported person.
				if (xLinkedSubDoc.IsNew) {
					RootRec xSubDoc = new RootRec(fIsTd, false);
					xSubDoc.Surname = xFirstEntry.Surname;
					xSubDoc.Name = xFirstEntry.Name;
					xSubDoc.Patronymic = xFirstEntry.Patronymic;
					xSubDoc.Snils = xFirstEntry.Snils;
					xSubDoc.IsDsv = true;
					foreach (TDsvEntry xItem in xDsvItem) {
						DsvEntryRec xDsvEntry = new DsvEntryRec();
						xDsvEntry.OrderID = xItem.Order.ID;
						xDsvEntry.WorkerSum = xItem.WorkerSum;
						xDsvEntry.EmployerSum = xItem.EmployerSum;
						xSubDoc.DsvEntries.Add(xDsvEntry);
					}
					// записываем вложенный документ
					SaveImportedSubdoc(fSubDocType, xSubDoc, fMainVolumeID, true);
				}
				else {
					// An existing document is read back by ID, marked IsDsv, extended with the
					// entries and saved in place. If the read gives no RootRec, that group's
					// entries are not stored.
					long xV7SubDocID = xLinkedSubDoc.SubDocID;
					RootRec xSubDoc = fDocContext.ReadSubDoc(xV7SubDocID) as RootRec;
					if (xSubDoc != null) {
						xSubDoc.IsDsv = true;
						foreach (TDsvEntry xItem in xDsvItem) {
							DsvEntryRec xDsvEntry = new DsvEntryRec();
							xDsvEntry.OrderID = xItem.Order.ID;
							xDsvEntry.WorkerSum = xItem.WorkerSum;
							xDsvEntry.EmployerSum = xItem.EmployerSum;
							xSubDoc.DsvEntries.Add(xDsvEntry);
						}
						fDocContext.SaveExistingSubDoc((ISDRootRecord)xSubDoc);
					}
				}
			}
		}

		/// <summary>Создание и сохранение в doc-структуре списка платежек, перечисливших ДСВ</summary>
		protected bool CreateAndSaveOrdersList() {
			// The special static sub-document holds the orders list. If it cannot be obtained, a
			// critical import error is reported and the method returns false.
			DsvOrdersRootRec xSubDoc = fDocContext.GetSpecialSubdocForEditing("static", PfrSubDocType.Efs2023_Orders, false) as DsvOrdersRootRec;
			if (xSubDoc == null) {
				AddError(ErrorLevel.Critical, "Ошибка получения вкладки со списком платежных поручений ДСВ. Сведения ДСВ не были загружены.", ErrorFlags.ForImportSystem);
				return false;
			}

			// The list is cleared and rebuilt from all orders gathered so far in this run, so each
			// call replaces the previous content instead of appending to it.
			xSubDoc.Orders.Clear();
			foreach (TOrder xItem in fDsvOrders) {
				// Read_Dsv_Order already assigns an ID, so a new one is made only when it is
				// missing. The ID stays on the TOrder, so entries saved later still point at it.
				if (xItem.ID.IsNullOrEmpty()) {
					xItem.ID = System.Guid.NewGuid().ToString().ToLowerInvariant();
				}
				DsvOrderRec xOrderRec = new DsvOrderRec();
				xOrderRec.OrderID = xItem.ID;
				xOrderRec.Date = xItem.Date;
				xOrderRec.ExecDate = xItem.ExecDate;
				xOrderRec.Number = xItem.Number;
				xOrderRec.ReestrNumber = xItem.ReestrNumber;
				xOrderRec.Sum = xItem.Sum;
				xOrderRec.WorkerSum = xItem.WorkerSum;
				xOrderRec.EmployerSum = xItem.EmployerSum;
				xOrderRec.PersonsCount = xItem.PersonsCount.Denull();
				xOrderRec.PeriodYear = xItem.PeriodYear;
				xSubDoc.Orders.Add(xOrderRec);
			}

			// The filled sub-document is explicitly stored back under the same key and type.
			fDocContext.SetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, xSubDoc);
			return true;
		}

		/// <summary>
		/// Сопоставление сведений по перечислениям и вложенных документов
		/// </summary>
		protected void LinkDsvEntriesToImportedSubDocs() {
			// With СНИЛС, an entry links to the first document registered under that СНИЛС whose
			// name also matches, so a СНИЛС match with a different name creates a new document.
			// Without СНИЛС, the FIO key rules below apply. Anything still unmatched gets a new
			// DSV-only document.
			foreach (TDsvEntry xItem in fDsvEntries) {
				if (xItem.Snils.NotNullOrEmpty()) {
					// по СНИЛС ищем документ с совпадающим ФИО
					IMultiMapItem<TImportedSubDoc> xCollection = fImportedSubDocsBySnils.GetValues(xItem.Snils);
					int xCount = ((IReadOnlyCollection<TImportedSubDoc>)xCollection).Count;
					if (xCount > 0) {
						foreach (TImportedSubDoc xES in xCollection) {
							if (xItem.IsSameFio(xES)) {
								xItem.LinkedSubDoc = xES;
								break;
							}
						}
					}
				}
				else {
					string xKey = FioKey(xItem.Surname, xItem.Name, xItem.Patronymic);
					if (xKey.NotNullOrEmpty()) {
						// без СНИЛС совпавшие ФИО считаются идентификацией одного и того же человека
						IMultiMapItem<TImportedSubDoc> xCollection = fImportedSubDocsByFio.GetValues(xKey);
						int xCount = ((IReadOnlyCollection<TImportedSubDoc>)xCollection).Count;
						// A single FIO candidate is accepted only if it has no СНИЛС, so an entry
						// without СНИЛС never attaches to a person identified by one. With several
						// candidates or none, only an unnumbered new document without СНИЛС,
						// created earlier in this loop, qualifies.
						if (xCount == 1) {				// match
							TImportedSubDoc xES = xCollection.FirstOrDefault;
							// связываем только с персоной без СНИЛС
							if (xES.Snils.IsNullOrEmpty())
								xItem.LinkedSubDoc = xES;
						}
						else {
							// ищем только между новыми документами без СНИЛС
							foreach (TImportedSubDoc xES in xCollection) {
								if (xES.SubDocID == 0 && xES.Snils.IsNullOrEmpty()) {
									xItem.LinkedSubDoc = xES;
									break;
								}
							}
						}
					}
				}
				// если связь не найдена - создаем и регистрируем вложенный документ только с персоной
				if (xItem.LinkedSubDoc == null) {
					// Registering the new document adds it to the maps, so the next entry for the
					// same person finds it. Example: two entries with СНИЛС S and the same name,
					// and no imported person, end up on one new document.
					xItem.LinkedSubDoc = RegisterNewDsvOnlySubDoc(xItem);
				}
			}
		}

		/// <summary>Ключ фамилия | имя | отчество</summary>
		protected static string FioKey(string aSurname, string aName, string aPatronymic) {
			// Returns null unless all three parts are non-empty; otherwise it joins them with |
			// and lower-cases the result, so A, B, C gives a|b|c. A person without a patronymic
			// gets no key, and if they also lack СНИЛС, each of their ДСВ entries gets its own new
			// document.
			if (aSurname.NotNullOrEmpty() && aName.NotNullOrEmpty() && aPatronymic.NotNullOrEmpty()) {
				string xKey = aSurname + "|" + aName + "|" + aPatronymic;
				return xKey.ToLowerInvariant();
			}
			return null;
		}

		#endregion
	}
}
