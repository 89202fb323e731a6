using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using static DrasaVex.Client.UserInterface.ProgressInternal.ProgressIterators;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.Queries;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Common {
	// Базовый класс для импорта ПФР. Поддерживает загрузку файла в документ и массовую загрузку (ПФР+КПР)
	internal class PfrImportBase2 : IPfrImportBase {

		// *** Параметры загрузки ***

		// Тип добавления для загрузки сведений на КПР.
		// Глобально свойство следует устанавливать перед вызовом ImportFileToDocument
		public EnKprPartAppendingImportType AppendingTypeForKprPart {
			get { return fAppendingTypeForKprPart; }
			set { fAppendingTypeForKprPart = value; }
		}

		// Тип добавления для загрузки сведений на ПФР
		// Глобально свойство следует устанавливать перед вызовом ImportFileToDocument
		public EnPfrPartAppendingImportType AppendingTypeForPfrPart {
			get { return fAppendingTypeForPfrPart; }
			set { fAppendingTypeForPfrPart = value; }
		}

		// *** Выборка файла для импорта с графическими дилогами ***

		public ImportResult AskAndImportFilesToDocument(DocSlot aDoc, IWin32Window aOwner) {
			fSilentMode = EnSilentMode.Interactive;
			var dFileNames = AskFilesForImportToDocument(aDoc, aOwner);
			// A null return means the user cancelled either the options dialog or the file dialog.
			// Nothing is imported.
			if (dFileNames == null) {
				return null;
			}
			ImportResult dImResult = null;
			// The import runs inside the progress executor, and the result is captured by the
			// lambda. It stays null if the delegate never assigns it.
			ProgressManager.Execute(x => { dImResult = ImportFilesToDocument(aDoc, dFileNames, x); }, "Загрузка " + ((dFileNames.Count > 1) ? "файлов" : "файла") + " в документ", null, true);
			return dImResult;
		}

		// *** Обычный импорт файлов в документ ***
		// (импорт файла в существующий или новый документ ПФР)

		// Производит загрузку файлов в документ ПФР.
		public ImportResult ImportFilesToDocument(DocSlot aDoc, IReadOnlyList<string> aFiles, IProgressBlock aProgress) {
			ProgressManager.EnsureProgressPresent(ref aProgress);
			fImporterMode = EnPfrImporterMode.ToDocument;
			fDoc = aDoc;
			fFiles = aFiles;
			// The employer ID is taken from the document's sender before loading, so overrides can
			// compare it with file headers.
			fEmployerID = fDoc.Stream.Sender.TaxpayerID;
			fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
			fDocContext.InvalidateCache();
			fImResult = new ImportResult();
			fImUnit = fImResult.AddUnit();
			// Both person collections are cleared together. RegisterForLinking keeps them in step,
			// one list entry and one dictionary key per subdocument.
			fFilePersons.Clear();
			fFilePersons_BySubDocID.Clear();
			foreach (var dFileName in aFiles) {
				fImUnit.AddFile(dFileName, EnImportedFileType.SubFile);
			}
			PerformImport(aProgress);
			return fImResult;
		}

		// *** Импорт в составе массового импорта ***

		// aImUnit - существующий PfrImportUnit. Результаты загрузки будут добавлены к нему
		// Производит загрузку файлов в существующий документ
		public void ImportFilesForMassImport(DocSlot aDoc, IReadOnlyList<string> aFiles, ImportedUnit aImUnit, IProgressBlock aProgress) {
			// Mass import always runs silently and appends to the caller's existing unit and
			// result. Errors therefore accumulate with those of earlier steps.
			ProgressManager.EnsureProgressPresent(ref aProgress);
			fImporterMode = EnPfrImporterMode.MassImport;
			fSilentMode = EnSilentMode.Silent;
			fDoc = aDoc;
			fFiles = aFiles;
			fEmployerID = fDoc.Stream.Sender.TaxpayerID;
			fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
			fDocContext.InvalidateCache();
			fImResult = aImUnit.Parent;
			fImUnit = aImUnit;
			fFilePersons.Clear();
			fFilePersons_BySubDocID.Clear();
			foreach (var dFileName in aFiles) {
				fImUnit.AddFile(dFileName, EnImportedFileType.SubFile);
			}
			PerformImport(aProgress);
		}

		// ** VIRTUALS **

		// true, если загрузка КПР-содержимого входит в данный класс импорта
		protected virtual bool HasKprPartImport() {
			return false;
		}

		// ** IMPLEMENTATIONS **

		// Запрашивает у пользователя файл или файлы для загрузки на документ
		protected virtual IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner) {
			// Defaults are reset before the dialog so that values from an earlier run on this
			// instance do not leak in. CommonAskOptions overwrites them when the user confirms.
			fAppendingTypeForKprPart = EnKprPartAppendingImportType.ClearAndLoadFirst;
			fAppendingTypeForPfrPart = EnPfrPartAppendingImportType.ClearAndAppendAll;
			if (!CommonAskOptions()) {
				return null;
			}
			return CommonAskFileNames(aDoc, aOwner);
		}

		// Запрашивает у пользователя параметры загрузки, общие для всех документов импорта ПФР
		protected bool CommonAskOptions() {
			var dOptions = new PfrImportOptionsForm2.Data();
			if (!PfrImportOptionsForm2.Execute(dOptions)) {
				return false;
			}
			// Appending import never touches the KPR part and adds PFR data to what exists. A
			// normal import clears both parts, and KPR is taken from the first file only.
			if (dOptions.IsAppendingImport) {
				fAppendingTypeForKprPart = EnKprPartAppendingImportType.None;
				fAppendingTypeForPfrPart = EnPfrPartAppendingImportType.AppendToExisting;
			} else {
				fAppendingTypeForKprPart = EnKprPartAppendingImportType.ClearAndLoadFirst;
				fAppendingTypeForPfrPart = EnPfrPartAppendingImportType.ClearAndAppendAll;
			}
			UseLinking = dOptions.UseLinking;
			return true;
		}

		// Запрашивает имя (или имена) файла для загрузки
		protected IReadOnlyList<string> CommonAskFileNames(DocSlot aDoc, IWin32Window aOwner) {
			// получаем реализатор-наследник структуры PfrDocBase для запрашиваемого документа 
			var dDocImpl = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
			// Without an implementer for the form number there is no file selection, and the call
			// behaves like a cancel.
			if (dDocImpl == null) {
				return null;
			}
			string skprFilter = null;
			string spfrFilter = null;
			dDocImpl.GetFiltersForImport(aDoc, out skprFilter, out spfrFilter);

			// The KPR and PFR filters are prepended only when the KPR filter is non-empty. Each is
			// expected to be a complete "text|mask" pair, so the result reads like
			// "kpr|*.a|pfr|*.b|Файлы XML|*.xml|Все файлы|*".
			var eFilter = "";
			if (skprFilter.NotNullOrEmpty()) {
				eFilter += skprFilter + "|" + spfrFilter + "|";
			}
			eFilter += "Файлы XML|*.xml|Все файлы|*";

			return OiDialogs.AskFileNamesForOpening("Укажите загружаемые файлы", eFilter, "ImportFolder", aOwner);
		}

		// Загрузка без контекста (например, первоначальная, когда идет импорт файла в новый документ)
		protected virtual void PerformImport(IProgressBlock aProgress) {
			// isFinalizingAllowed becomes true only after volume lookup, population and
			// PrepareImport have succeeded. A failure in those early steps therefore ends without
			// a document reload event.
			bool isFinalizingAllowed = false;
			double progressPos = 0;
			aProgress.SetAppearance(true, 1, 3);
			aProgress.StopEnabled = true;
			aProgress.Position = 0;

			aProgress.SubCaption = "Подготовка к загрузке";
			try {
				try {
					fHasKprPartToImport = HasKprPartImport();
					// создать и наполнить том если надо
					if (fHasKprPartToImport) {
						EnsureKprCellsCreated();
					}
					FindRequiredVolumes();
					PopulateDocumentIfNeed();

					PrepareImport();
					// Предварительная проверка заголовка файла и подготовка загрузки
					aProgress.Position = 0.05;
					aProgress.SubCaption = "Проверка формата загружаемых файлов";
					isFinalizingAllowed = true;
					// In mass import the unit may already own a document from an earlier step, so
					// one is created only when missing.
					if (fImUnit.Doc == null) {
						fImUnit.CreateDocWithSubjects();
					}
					fImUnit.Doc.Doc = fDoc; // связываем данные загрузки с существующим документом

					// очистка документа обязательна полная, если загрузка без дополнения, и только полная, если с дополнением
					aProgress.SubCaption = "Очистка и/или подготовка документа к загрузке";
					// ClearAndAppendAll deletes every subdocument of the main volume before
					// loading. Any other mode keeps them and only calls the preparation hook.
					if (fAppendingTypeForPfrPart == EnPfrPartAppendingImportType.ClearAndAppendAll) {
						ClearPfrPartBeforeImport();
					} else {
						PreparePfrPartBeforeAppendingImport();
					}

					// Progress layout: 0 to 0.05 is preparation, 0.05 to 0.6 is loading, and 0.6
					// to 1 is linking. When linking is skipped the bar stops at 0.6.
					progressPos += 0.05;
					aProgress.Position = progressPos;
					// Загрузка
					using (var dSubProgress = ProgressManager.CreateProjected(aProgress, progressPos, 0.6, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption)) {
						LoadDocumentData(dSubProgress);
					}
					// сопоставление со справочником
					if (UseLinking && fFilePersons.NotNullOrEmpty()) {
						using (var dSubProgress = ProgressManager.CreateProjected(aProgress, 0.6, 1, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption)) {
							LinkFilePersons(dSubProgress);
						}
					}
					// The unit counts as imported only if no critical error was recorded,
					// including errors added to individual files.
					fImUnit.IsImported = !fImUnit.HasCriticalErrors();

				}
				// различные исключения при прерывании по ошибкам
				catch (ExchangeCriticalErrorException e) {
					// A critical error is stored on the unit, with the current file name appended
					// when one is being read. If there is no unit, it goes to the overall result.
					if (fImUnit != null) {
						if ((fImFile != null) && fImFile.FileName.NotNullOrEmpty()) {
							fImUnit.CommonErrors.Add(ErrorLevel.Critical, e.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".");
						} else {
							fImUnit.CommonErrors.Add(ErrorLevel.Critical, e.Message);
						}
					} else {
						fImResult.CommonErrors.Add(ErrorLevel.Critical, e.Message);
					}
				}
				catch (ExchangeFatalErrorException e) {
					fImResult.CommonErrors.Add(ErrorLevel.Fatal, e.Message);
				}
				catch (ExchangeBreakCurrentDocException) {
					fImResult.AbortedByUser = true;
				}
				catch (ExchangeBreakAllDocsException) {
					fImResult.AbortedByUser = true;
				}
				catch (XmlException e) {
					AddError(ErrorLevel.Critical, "Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message);
				}
				catch (IOException e) {
					AddError(ErrorLevel.Critical, "Ошибка при чтении файла: " + e.Message.EndWith("."));
				}
			} finally {
				// FinalizeImport runs after every outcome. That includes exception types not
				// caught above, which still propagate after it.
				FinalizeImport();
			}
			// The reload event is raised through the main thread and only for a document with a
			// non-empty ID. This holds even when loading later failed with a caught error, so a
			// partly loaded document is still shown.
			if (isFinalizingAllowed && fDoc != null && !fDoc.ID.IsEmpty()) {
				// Событие перезагрузки документа
				ProgressManager.InvokeInMainThread(() => DocumentReloadNeedEvent.PublishMe(fDoc.ID));
			}
		}

		// Поиск обязательных томов в документе - основного и статического
		protected virtual void FindRequiredVolumes() {
			fMainVolumeID = fDocContext.FindVolumeByCode("main");
			fStaticVolumeID = fDocContext.FindVolumeByCode("static");
			// Only the main volume is mandatory. A zero static volume ID is accepted here.
			if (fMainVolumeID == 0) {
				throw CriticalError("Не удается найти основной том документа. Загрузка невозможна.");
			}
		}

		// Наполнение документа пустыми слотами подразделов
		protected virtual void PopulateDocumentIfNeed() {
			if (fDocContext.DocImplementer == null) {
				throw CriticalError("Не удается найти обработчик для данной отчетной формы.");
			}

			// Если нужно - заполняем пустые подразделы
			fDocContext.DocImplementer.AddNecessarySubDocs(fDocContext);
		}

		// ** VIRTUALS **

		// Производит предварительные действия (проверку доступа и т.п.) до начала загрузки
		protected virtual void PrepareImport() {
		}

		// Производит проверку переданного файла и формирует список ПФР-Сотрудников в соответствии с переданным файлом
		protected virtual void CheckFilesAndLoadPersonsList(bool aLoadPersonsList, IProgressBlock aProgress) {
		}

		// Очистка ПФР-содержимого текущего документа перед загрузкой
		protected virtual void ClearPfrPartBeforeImport() {
			WcfPfrDocQueries.DeleteAllSubDocs_Solo(fDocContext.DbName, fMainVolumeID);
		}

		// Специальная подготовка ПФР-содержимого текущего документа перед дополняющей загрузкой
		protected virtual void PreparePfrPartBeforeAppendingImport() {
		}

		// Производит загрузку из всех файлов
		protected virtual void LoadDocumentData(IProgressBlock aProgress) {
			// fIsFirstFile and fActionForKpr describe the file about to be read. LoadDataFromFile
			// overrides rely on both, so they must be set before each call.
			fIsFirstFile = true;
			if (!fHasKprPartToImport) {
				fActionForKpr = EnKprPartImportAction.Nothing;
			} else {
				switch (fAppendingTypeForKprPart) {
					case EnKprPartAppendingImportType.ClearAndLoadFirst:
					case EnKprPartAppendingImportType.ClearAndAppendAll:
						fActionForKpr = EnKprPartImportAction.Load;
						break;
					case EnKprPartAppendingImportType.AppendToExisting:
						fActionForKpr = EnKprPartImportAction.Append;
						break;
					case EnKprPartAppendingImportType.None:
						fActionForKpr = EnKprPartImportAction.Nothing;
						break;
				}
			}
			foreach (TFileProgress<ImportedFile> dIterationState in ProgressManager.IterateFilesListWithProgress(fImUnit.Files, aProgress, x => x.FileName)) {
				var dFileProgress = dIterationState.Progress;
				fImFile = dIterationState.Item;
				// The loop runs while the KPR action for the next file is still the one set before
				// it. After the first file the action is recomputed. ClearAndLoadFirst takes KPR
				// content only from the first file. ClearAndAppendAll loads the first file and
				// appends every later one. AppendToExisting appends for every file.
				fCurrFileBookmark = fImFile.ItemID2.ToString();
				dFileProgress.SubCaption = "Загрузка из файла: " + fImFile.FileName;
				// fImFile and fCurrFileBookmark are set only for the length of this call. While
				// they are set, AddError attaches errors to this file rather than to the unit.
				LoadDataFromFile(fImFile.FileName);
				fCurrFileBookmark = null;
				// fImFile is cleared only on normal return. If LoadDataFromFile throws, it stays
				// set, and the critical-error handler in PerformImport uses it to name the failing
				// file.
				fImFile = null;
				fIsFirstFile = false;
				if (!fHasKprPartToImport) {
					fActionForKpr = EnKprPartImportAction.Nothing;
				} else {
					switch (fAppendingTypeForKprPart) {
						case EnKprPartAppendingImportType.ClearAndLoadFirst:
							fActionForKpr = EnKprPartImportAction.Nothing;
							break;
						case EnKprPartAppendingImportType.ClearAndAppendAll:
						case EnKprPartAppendingImportType.AppendToExisting:
							fActionForKpr = EnKprPartImportAction.Append;
							break;
						case EnKprPartAppendingImportType.None:
							fActionForKpr = EnKprPartImportAction.Nothing;
							break;
					}
				}
			}
			AfterLoadingFiles();
			// KPR content is written once, after all files are read. Only ClearAndLoadFirst,
			// ClearAndAppendAll and AppendToExisting save. None leaves the stored KPR part
			// untouched.
			if (fHasKprPartToImport && (fKprCells != null)) {
				var dSavingPerformed = false;
				switch (fAppendingTypeForKprPart) {
					case EnKprPartAppendingImportType.ClearAndLoadFirst:
					case EnKprPartAppendingImportType.ClearAndAppendAll:
						dSavingPerformed = true;
						break;
					case EnKprPartAppendingImportType.AppendToExisting:
						dSavingPerformed = true; // режим импорта массового - записывать после новой загрузки
						break;
				}
				if (dSavingPerformed) {
					SaveKprCells();
				}
			}
		}

		// Собственно, загрузка из отдельного файла
		protected virtual void LoadDataFromFile(string aFileName) {
		}

		// Производится после загрузки со всех файлов
		protected virtual void AfterLoadingFiles() {
		}

		// Производится вне зависимости от исхода импорта в последнюю очередь, в том числе и после прерывания исключением
		protected virtual void FinalizeImport() {
		}

		// Данные о текущей позиции в XML-файле (для строки ошибки)
		protected virtual string GetXmlPositionString() {
			return null;
		}

		// ** Public/protected methods **

		// Регистрация загруженного КПР-содержимого - для сохранения
		protected void MarkKprCellsChanged() {
			fIsKprCellsChanged = true;
		}

		// Сохраняет импортированный подраздел документа
		protected long SaveImportedSubdoc(PfrSubDocType aSubDocType, ISDRootRecord aRecord, int aVolumeId, bool aRegisterForLinking) {
			// An empty GUID is passed for the new subdocument record. The record's type is set
			// before saving so that it is stored with the subdocument.
			var dSubDocRecGuid = Guid.Empty;
			aRecord.SubDocType = aSubDocType;
			var dSavedSlot = fDocContext.SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, dSubDocRecGuid, aRecord);
			// Registration uses the record after saving. It needs the subdocument ID, and records
			// without a nonzero ID and type are rejected.
			if (aRegisterForLinking) {
				RegisterForLinking(aRecord);
			}
			return dSavedSlot.SubDocID;
		}

		// Сохранить специальный (существующий в одном экземпляре) подраздел в указанном томе
		protected void SetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, ISDRootRecord aRecord) {
			fDocContext.SetSpecialSubdoc(aVolumeCode, aSubDocType, aRecord);
		}

		// Получить для просмотра специальный (существующий в одном экземпляре) подраздел указанного тома 
		protected ISDRootRecord GetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType) {
			return fDocContext.GetSpecialSubdoc(aVolumeCode, aSubDocType, false);
		}

		// Получить для редактирования специальный (существующий в одном экземпляре) подраздел указанного тома 
		protected ISDRootRecord GetSpecialSubdocForEditing(string aVolumeCode, PfrSubDocType aSubDocType) {
			return fDocContext.GetSpecialSubdocForEditing(aVolumeCode, aSubDocType, false);
		}

		// Регистрация загруженного подраздела - для указания необходимости сопоставления ПФР-лицу со справочником
		protected bool RegisterForLinking(ISDRootRecord aRecord) {
			// A record is skipped when it is null, is not yet saved, already has a PFR person ID,
			// or was registered before. It is also skipped when the subclass cannot describe the
			// person. Duplicates by subdocument ID are ignored, not replaced.
			if (aRecord == null) {
				return false;
			}
			if ((aRecord.SubDocID == 0) || (aRecord.SubDocType == 0)) {
				return false;
			}
			if (aRecord.PfrPersonID.NotEmpty()) {
				return false;
			}
			if (fFilePersons_BySubDocID.ContainsKey(aRecord.SubDocID)) {
				return false;
			}
			if (!CanFillFilePerson(aRecord)) {
				return false;
			}
			var dFilePerson = new ImpFilePerson();
			dFilePerson.SubDocID = aRecord.SubDocID;
			FillFilePerson(aRecord, dFilePerson);
			fFilePersons.Add(dFilePerson);
			fFilePersons_BySubDocID.Add(dFilePerson.SubDocID, dFilePerson);
			return true;
		}

		// Может ли ПФР-лицо быть сопоставлено со справочником - может ли быть заполнен объект fFilePerson
		protected virtual bool CanFillFilePerson(ISDRootRecord aRecord) {
			return false;
		}

		// Заполнение ПФР-лица, соответствующего загруженному подразделу
		protected virtual void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson) {
		}

		// Реализация шаблона загрузки КПР-содержимого

		// Инициализировать fKprCells (если не инициализирован) - создать и заполнить существующим на сервере содержимым
		protected void EnsureKprCellsCreated() {
			// KPR cells are created only once per instance. Later calls keep the existing storage
			// and do not reset the action or the changed flag.
			if (fKprCells == null) {
				fIsKprCellsChanged = false;
				if (fAppendingTypeForKprPart == EnKprPartAppendingImportType.ClearAndLoadFirst) {
					fKprCells = new ImpCellsStorage();
					fActionForKpr = EnKprPartImportAction.Load;
				} else if (fAppendingTypeForKprPart == EnKprPartAppendingImportType.ClearAndAppendAll) {
					fKprCells = new ImpCellsStorage();
					fActionForKpr = EnKprPartImportAction.Load;
				} else {
					fKprCells = ImpCellsStorage.CreateAndLoadExistingDoc(fDoc.ID);
					fActionForKpr = EnKprPartImportAction.Append;
				}
			}
		}

		// Загрузить существующее в базе КПР-содержимое. Используется при дополняющей загрузке
		protected void LoadExistingKprCells() {
			fKprCells = ImpCellsStorage.CreateAndLoadExistingDoc(fDoc.ID);
		}

		// Сохранить КПР-содержимое, полученное при загрузке. Будет создано, если еще не создано
		protected void SaveKprCells() {
			// If no cells exist yet, saving creates them first. In clearing modes that writes
			// empty KPR content.
			EnsureKprCellsCreated();
			var dCells = (ImpCellsStorage)(fKprCells);
			string errMsg;
			if (!dCells.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out errMsg)) {
				// A save failure ends the whole import as a critical error.
				throw CriticalError(errMsg + ". Загрузка прервана.");
			}
		}

		// Произвести процесс связывания с ПФР-справочником для fFilePersons с выводом диалогов
		protected void LinkFilePersons(IProgressBlock aProgress) {
			// Запрашиваем сведения о наборе полей для сопоставления
			var dDocImpl = ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);
			if (dDocImpl == null) {
				return;
			}
			var dLinkSdType = dDocImpl.GetSubDocTypeForPersonLinking();
			// Linking problems are reported as ordinary errors, not critical ones, so the import
			// is still counted as successful.
			if (dLinkSdType == PfrSubDocType.None) {
				fImUnit.CommonErrors.Add(ErrorLevel.Error, "Не удалось провести связывание загруженных сведений со справочником сотрудников. Для данной отчетной формы не реализовано связывание со справочником.");
				return;
			}
			var dLinkSdImpl = ImplementersProvider.GetSubDocImplementer(dLinkSdType) as IPfrSubDocPersonLinkingImplementer;
			if (dLinkSdImpl == null) {
				fImUnit.CommonErrors.Add(ErrorLevel.Error, "Не удалось провести связывание загруженных сведений со справочником сотрудников. Ошибка получения информации о наборе персональных сведений.");
				return;
			}
			var dFieldSet = dLinkSdImpl.GetFieldSet();
			if (dFieldSet == PersonLinkFieldSet.None) {
				fImUnit.CommonErrors.Add(ErrorLevel.Error, "Не удалось провести связывание загруженных сведений со справочником сотрудников. Отсутствует информация о наборе персональных сведений.");
				return;
			}
			// Linking needs at least one of the SNILS or INN flags in the field set.
			if ((dFieldSet & (PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn)) == 0) {
				fImUnit.CommonErrors.Add(ErrorLevel.Error, "Не удалось провести связывание загруженных сведений со справочником сотрудников. Отсутствует информация о наличии в персональных сведениях ИНН или СНИЛС.");
				return;
			}

			// Создаем объект для связывания
			var dImportLinker = new ImportLinker();
			dImportLinker.LinkPersonsAfterImport(fDoc, fDocContext, fFilePersons, dFieldSet, fImUnit, aProgress);
		}

		// ** Вспомогательные процедуры **

		//Прерывание загрузки
		//Показывает сообщение, спрашивает продолжать ли, и если нет - выбрасывает исключение ExchangeBreakCurrentDocException
		//Если продолжать, добавляет к документу предупреждение
		protected void AskBreakingWarning(string aMessage, string aFinalQuestion) {
			// Interactive mode asks the user, and a "No" ends the current document. Silent mode
			// continues and records only a warning. Any other mode records nothing.
			switch (fSilentMode) {
				case EnSilentMode.Interactive:
					if (!OiDialogs.YesNoMsgBox(Stuff.Combine(aMessage, System.Environment.NewLine + System.Environment.NewLine, aFinalQuestion))) {
						throw new ExchangeBreakCurrentDocException();
					}
					AddError(ErrorLevel.Warning, aMessage);
					break;
				case EnSilentMode.Silent:
					AddError(ErrorLevel.Warning, aMessage);
					break;
			}
		}

		// Название обрабатываемого формата
		protected virtual string FormName() {
			return null;
		}

		// Парсинг узла с реквизитами Фио ИМНС. Узел может отсутствовать (aNode == null), тогда все свойства aRec будут установлены в null
		protected void ParseImnsFioNode(XglNode aNode, IOiFio aRec) {
			if (aNode == null) {
				aRec.Surname = null;
				aRec.Name = null;
				aRec.Patronymic = null;
			} else {
				aRec.Surname = aNode.StringAttribute("Фамилия", null);
				aRec.Name = aNode.StringAttribute("Имя", null);
				aRec.Patronymic = aNode.StringAttribute("Отчество", null);
			}
		}

		// Парсинг узла с реквизитами Фио ИМНС. Узел может отсутствовать (aNode == null), тогда все значения в пфр-Фио будут установлены в null
		protected void ParseImnsFioNode(XglNode aNode, out string rSurname, out string rName, out string rPatronymic) {
			if (aNode == null) {
				rSurname = null;
				rName = null;
				rPatronymic = null;
			} else {
				rSurname = aNode.StringAttribute("Фамилия", null);
				rName = aNode.StringAttribute("Имя", null);
				rPatronymic = aNode.StringAttribute("Отчество", null);
			}
		}

		// Конвертация кода документа из сведений ИМНС в тип док-та, в терминах ПФР
		// Выдает null, если код пуст
		protected int? ConvertImnsPassportCodeToPaspType(string aCode) {
			// The code is parsed as an integer. Zero or unparsable text yields 0, not null, and
			// only an empty code yields null. Inputs such as "7" and "07" give the same integer
			// and therefore the same lookup code.
			if (aCode.IsNullOrEmpty()) {
				return null;
			}
			var dCodeInt = aCode.StableToInt(0);
			if (dCodeInt == 0) {
				return 0;
			}
			var dPassType = PassportTypesDict.GetByCode(dCodeInt.ToNumCode(2));
			// A nonzero code that the dictionary does not know becomes the "other documents" type
			// instead of failing.
			return (dPassType != null) ? dPassType.Id : PassportTypesDict.OtherDocsPassportTypeId;
		}

		// Конвертация кода страны из сведений ИМНС/НДФЛ в терминах ОКСМ код страны
		// Выдает null, если код некорректен
		protected int? ConvertImnsCountryCodeToCountryId(string aCode, bool aCitizenlessAs000 = false) {
			if (aCode.IsNullOrEmpty()) {
				return null;
			}
			string dCode = null;
			// A three-character code is looked up as it is, without parsing. With the flag set,
			// "000" maps to 990. Other lengths are parsed and zero-padded to three digits, so "4"
			// becomes "004". A zero or unparsable code yields null.
			if (aCode.Length == 3) {
				if (aCitizenlessAs000 && (aCode == "000")) {
					return 990;
				}
				dCode = aCode;
			} else {
				var dCodeInt = aCode.StableToInt(0);
				if (dCodeInt == 0) {
					return null;
				}
				dCode = dCodeInt.ToNumCode(3);
			}
			var dCountry = CountriesDict.RecognizeCountry(dCode);
			// An unknown country code gives null, like an empty one.
			return (dCountry != null) ? dCountry.Id : (int?)null;
		}

		// Разбиение серии номера документа ПФР-Формата
		protected void SplitPaspSeriesNumber(string aSeriesNumber, out string rSeries, out string rNumber) {
			PfrUtils.SplitPaspSeriesNumber(aSeriesNumber, out rSeries, out rNumber);
		}

		// Разбиение серии номера документа ПФР-Формата
		protected ValueTuple<string, string> SplitPaspSeriesNumber(string aSeriesNumber) {
			// The out arguments write straight into the tuple fields, so the tuple is returned
			// already filled.
			var dRes = new ValueTuple<string, string>();
			PfrUtils.SplitPaspSeriesNumber(aSeriesNumber, out dRes.Item1, out dRes.Item2);
			return dRes;
		}

		// Конвертация статуса налогоплательщика из Кода НДФЛ в ПФР-Формат
		// Выдает null, если код некорректен
		protected PfrResidentStatus? NdflResidentStatusCodeToEnum(string aCode) {
			// Unparsable text becomes -1 and therefore null. The code 0 is valid and means
			// Citizenless.
			switch (aCode.StableToInt(-1)) {
				case 1:
					return PfrResidentStatus.Resident;
				case 2:
					return PfrResidentStatus.NonResident;
				case 3:
					return PfrResidentStatus.NRSpecialist;
				case 4:
					return PfrResidentStatus.NRAssistant;
				case 5:
					return PfrResidentStatus.NRRefugee;
				case 6:
					return PfrResidentStatus.Patent;
				case 7:
					return PfrResidentStatus.ResSpecialist;
				case 8:
					return PfrResidentStatus.Remote;
				case 9:
					return PfrResidentStatus.NREaes;
				case 0:
					return PfrResidentStatus.ForAgent;
			}
			return null;
		}

		// Сформировать сообщение о том, что файл, возможно, не является файлом нужной отчетной формы - по переданной основе
		protected string PossiblyFormatMismatchMessage(string aBeginOfMessage) {
			string dForm;
			if (FormName().IsNullOrEmpty()) {
				dForm = "Вероятно, файл не является файлом со сведениями нужной отчетной формы.";
			} else {
				dForm = "Вероятно, файл не является файлом со сведениями формы '" + FormName() + "'.";
			}
			// The base text is trimmed and ends with a period, then the mismatch hint follows. The
			// hint names the form when FormName returns a non-empty value.
			return aBeginOfMessage.XTrim().EndWith(".") + " " + dForm;
		}

		// Сформировать сообщение о том, что файл, возможно, не является файлом нужной отчетной формы - из-за неподходящей версии формы
		protected string PossiblyVersFormMismatchMessage(string aFileVerStr) {
			return PossiblyFormatMismatchMessage("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + aFileVerStr + "\").");
		}

		// Проверки совместимости структуры файла с форматом отчетной формы

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут без требования его содержимого. При неудаче выбрасывает критическое исключение
		protected void HeaderCheck_AttributePresenceRequired(XglModelContext aNode, string aAttrName) {
			// Only presence is checked. An attribute that is present but empty passes.
			if (!aNode.HasAttribute(aAttrName)) {
				throw CriticalError(PossiblyFormatMismatchMessage("Отсутствует атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут без требования его содержимого. При неудаче выбрасывает критическое исключение
		protected void HeaderCheck_AttributePresenceRequired(XglNode aNode, string aAttrName) {
			if (!aNode.HasAttribute(aAttrName)) {
				throw CriticalError(PossiblyFormatMismatchMessage("Отсутствует атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с требованием только, чтобы он был непустым. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeNotEmptyRequired(XglModelContext aNode, string aAttrName) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, "");
			if (dValue.IsNullOrEmpty()) {
				throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с требованием только, чтобы он был непустым. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeNotEmptyRequired(XglNode aNode, string aAttrName) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, null);
			if (dValue.IsNullOrEmpty()) {
				throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с требуемым значением. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeValueRequired(XglModelContext aNode, string aAttrName, string aRequiredValue) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, "");
			if (dValue.IsNullOrEmpty()) {
				// An empty value is accepted only when the required value is also empty. Otherwise
				// the comparison is exact and case-sensitive.
				if (aRequiredValue.NotNullOrEmpty()) {
					throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
				}
			} else {
				if (dValue != aRequiredValue) {
					throw CriticalError(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + dValue + ") не совпадает с ожидаемым (" + aRequiredValue + ")."));
				}
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с требуемым значением. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeValueRequired(XglNode aNode, string aAttrName, string aRequiredValue) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, null);
			if (dValue.IsNullOrEmpty()) {
				if (aRequiredValue.NotNullOrEmpty()) {
					throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
				}
			} else {
				if (dValue != aRequiredValue) {
					throw CriticalError(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + dValue + ") не совпадает с ожидаемым (" + aRequiredValue + ")."));
				}
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с проверкой соответствия одному из списка. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeValueRequired(XglModelContext aNode, string aAttrName, string[] aRequiredValues, bool aIsEmptyValueAllowed = false) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, "");
			if (!aIsEmptyValueAllowed && dValue.IsNullOrEmpty()) {
				throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
			// Even when empty values are allowed, the value must still appear in the list. An
			// empty string therefore passes only if the list contains "".
			if (aRequiredValues.FindIndex(x => x == dValue) < 0) {
				throw CriticalError(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + dValue + ") не входит в список допустимых значений (" + string.Join(", ", aRequiredValues) + ")."));
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует обязательный атрибут с проверкой соответствия одному из списка. При неудаче выбрасывает критическое исключение. Возвращает значение атрибута
		protected string HeaderCheck_AttributeValueRequired(XglNode aNode, string aAttrName, string[] aRequiredValues, bool aIsEmptyValueAllowed = false) {
			HeaderCheck_AttributePresenceRequired(aNode, aAttrName);
			var dValue = aNode.StringAttribute(aAttrName, null);
			if (!aIsEmptyValueAllowed && dValue.IsNullOrEmpty()) {
				throw CriticalError(PossiblyFormatMismatchMessage("Не заполнен атрибут " + aNode.GetPath() + "/" + aAttrName + "."));
			}
			if (aRequiredValues.FindIndex(x => x == dValue) < 0) {
				throw CriticalError(PossiblyFormatMismatchMessage("Значение атрибута " + aNode.GetPath() + "/" + aAttrName + " (" + dValue + ") не входит в список допустимых значений (" + string.Join(", ", aRequiredValues) + ")."));
			}
			return dValue;
		}

		// Проверяет, что в заголовке (в текущей позиции) присутствует реквизит ИдФайл, и он начинается с требуемой строки
		// Вызывает критическую ошибку в случае неудачи
		protected string HeaderCheck_IdFileAttributeWithPrefixRequired(XglModelContext aNode, string aIdFilePrefix) {
			// The file ID must be present and non-empty before its prefix is checked.
			var dValue = HeaderCheck_AttributeNotEmptyRequired(aNode, "ИдФайл");
			if (!dValue.StartsWith(aIdFilePrefix)) {
				throw CriticalError(PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + dValue + ")."));
			}
			return dValue;
		}

		// Ищет индекс листа КПР-содержимого для добавления сведений (существующий по критерию или новый в конце). Выдает false, если загрузка КПР-содержимого не выполняется
		protected bool FindAppendingPlaceForSheet(int aSheet, bool aIsValidCriteria, Predicate<int> aSeekCriteria, out int rSheetIndex, out bool rIsNew) {
			// The method returns false, with index -1 and new=true, when KPR content is not
			// loaded.
			rIsNew = true;
			rSheetIndex = -1;
			if (fActionForKpr == EnKprPartImportAction.Nothing) {
				return false;
			}
			if (fKprCells == null) {
				return false;
			}
			// In Load mode no existing sheet is reused, and the index is always the current sheet
			// count.
			if (fActionForKpr == EnKprPartImportAction.Load) {
				// для Load можно добавлять в конец (без поиска на выборку)
				rSheetIndex = fKprCells.GetSheetsCount(aSheet);
				return true;
			}
			if (fActionForKpr == EnKprPartImportAction.Append) {
				// In Append mode the first existing sheet matching the criterion is reused. With
				// no match or an invalid criterion, a new sheet is placed at the end.
				if (aIsValidCriteria) {
					var dSheetsCount = fKprCells.GetSheetsCount(aSheet);
					for (var dSheet = 0; dSheet < dSheetsCount; dSheet++) {
						if (aSeekCriteria(dSheet)) {
							rSheetIndex = dSheet;
							rIsNew = false;
							return true;
						}
					}
				}
			}
			if (rSheetIndex < 0) {
				rSheetIndex = fKprCells.GetSheetsCount(aSheet);
			}
			return true;
		}

		// Критическая ошибка загрузки, возвращает исключение ExchangeCriticalErrorException для выбрасывания
		// Перехватывается в PerformImport, ошибка добавляется в fImUnit
		protected ExchangeCriticalErrorException CriticalError(string aMessage) {
			// The exception is returned, not thrown, so callers write "throw CriticalError(...)"
			// and the compiler sees the exit.
			return new ExchangeCriticalErrorException(aMessage);
		}

		// Добавление сообщения об ошибке
		// Если установлен fImFile, то оно добавляется к нему, иначе к fImUnit, иначе ошибка будет потеряна.
		protected void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None) {
			// With neither a file nor a unit set, the message is dropped.
			if (fImFile != null) {
				fImFile.Errors.Add(aLevel, aMessage, "", aFlags);
			} else if (fImUnit != null) {
				fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags);
			}
		}

		// Добавление сообщения об ошибке с привязкой к файлу (если задан) и месту в файле (заполняется "[Место]: " в начале aMessage)
		protected void AddError(ErrorLevel aLevel, string aPlace, string aMessage, ErrorFlags aFlags = ErrorFlags.None) {
			if (!aPlace.IsNullOrEmpty()) {
				aMessage = "[" + aPlace + "]: " + aMessage;
			}
			AddError(aLevel, aMessage, aFlags);
		}

		// Добавление сообщения об ошибке, связанной с ПФР-лицом - для указания места вида [ФИО]
		protected void AddPersonalError(ErrorLevel aLevel, string aMessage, ISDPersonFioSource aPerson, ErrorFlags aFlags = ErrorFlags.None) {
			var dPlace = "";
			if (aPerson != null) {
				// The place reads "FIO, ИНН x, СНИЛС y". Parts that are empty are left out.
				dPlace = Stuff.Fio(aPerson.PersonSurname, aPerson.PersonName, aPerson.PersonPatronymic).Combine(", " , (aPerson.PersonInn.NotNullOrEmpty()? "ИНН " + aPerson.PersonInn: "").Combine(", ", aPerson.PersonSnils.NotNullOrEmpty()? "СНИЛС " + aPerson.PersonSnils : "" ));
			}
			if (dPlace.NotNullOrEmpty()) {
				AddError(aLevel, "[" + dPlace + "] " + aMessage, aFlags);
			} else {
				AddError(aLevel, aMessage, aFlags);
			}
		}

		// Добавление сообщения об ошибке чтения, связанной с позицией в XML-файле
		protected void LogReadError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None) {
			var dPosStr = GetXmlPositionString();
			if (dPosStr.NotNullOrEmpty()) {
				// The position text is added only when an override of GetXmlPositionString
				// supplies one.
				AddError(aLevel, aMessage.EndWith(".") + " Приблизительное место в файле: " + dPosStr + ".", aFlags);
			} else {
				AddError(aLevel, aMessage, aFlags);
			}
		}

		// Сброс статусов проверки документа
		internal static void ResetDocumentCheckingFlags(Guid aDocID) {
			// All three check statuses of the document are reset to NotChecked.
			SetCheckStatusCommand.Execute(aDocID, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
		}

		// ** Fields **

		// Загрузка
		protected EnKprPartAppendingImportType fAppendingTypeForKprPart = EnKprPartAppendingImportType.ClearAndLoadFirst;
		protected EnPfrPartAppendingImportType fAppendingTypeForPfrPart = EnPfrPartAppendingImportType.ClearAndAppendAll;
		public bool UseLinking = true;

		// Служебное для загрузки
		protected IReadOnlyList<string> fFiles;
		protected DocSlot fDoc;
		protected PfrDocContext fDocContext;
		protected Guid fEmployerID;
		protected ImportResult fImResult;
		protected ImportedUnit fImUnit;
		protected ImportedFile fImFile;
		protected EnSilentMode fSilentMode;
		protected EnPfrImporterMode fImporterMode;

		// Служебное для общих процедур
		protected int fMainVolumeID = 0; // Основной том документа (общий для всех форм)
		protected int fStaticVolumeID = 0; // Статический том документа (общий для всех форм)
		protected bool fIsFirstFile = true;
		/// <summary>
		/// This holds the current file's item ID as a string while that file is being read, and
		/// null between files.
		/// </summary>
		protected string fCurrFileBookmark; // bookmark для сбора ошибок, для обозначения текущего файла

		// Служебное для общего наполнения документа
		protected IKprCellsStorage fKprCells; // Кэш содержимого КПР-части документа для загрузки
		protected bool fIsKprCellsChanged; // Ставится в MarkKprCellsChanged
		/// <summary>
		/// LoadDataFromFile and FindAppendingPlaceForSheet read this action, which is set per file
		/// by LoadDataFromFile.
		/// </summary>
		protected EnKprPartImportAction fActionForKpr = EnKprPartImportAction.Load;
		protected bool fHasKprPartToImport;
		protected object fDataForMassKprImporter;

		// Список сотрудников, загружаемых из файла
		protected readonly List<ImpFilePerson> fFilePersons = new List<ImpFilePerson>(); // formed on LOAD
		protected readonly Dictionary<long, ImpFilePerson> fFilePersons_BySubDocID = new Dictionary<long, ImpFilePerson>(); // formed on LOAD

		// Служебное для построения дерева узлов
		protected bool fIsRootFound;
		protected bool fIsDocumentNodeFound;
		protected bool fIsSubdocsNodeFound;
		protected bool fIsNode1Found, fIsNode2Found, fIsNode3Found;

		protected static string cContunieImportStrongQuestion = "Продолжать загрузку (НЕ рекомендуется)?";
		protected static string cContunieImportRelaxedQuestion = "Продолжать загрузку?";
	}
}
