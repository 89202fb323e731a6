/*
 * Loads one or more files into an existing PFR document and records what happened in an
 * ImportResult. AskAndImportFilesToDocument asks the user for file names and runs
 * ImportFilesToDocument under a progress window. ImportFilesToDocument sets the shared fields
 * (document, context, employer, result unit, file list) and then calls PerformImport.
 * PerformImport runs a fixed order of virtual steps that subclasses override: find volumes, add
 * required subdocuments, prepare, clear the main volume, load data, then link persons.
 * Subdocuments saved with SaveImportedSubdoc can be registered as file persons, and
 * LinkFilePersons later matches them against the persons directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Domain.Events;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Efs
{
	/// <summary>
	/// Each import run overwrites the fields below, so an instance serves one import at a time; the
	/// two file-person collections are cleared at the start of every run.
	/// </summary>
	internal class PfrImportBase2 :
		IPfrImportBase
	{
		protected IReadOnlyList<string> fFiles;
		protected DocSlot fDoc;
		protected PfrDocContext fDocContext;
		protected Guid fEmployerID;
		protected ImportResult fImResult;
		protected ImportedUnit fImUnit;
		/// <summary>
		/// The file currently being read; while it is set, AddError attaches messages to it instead
		/// of to the unit.
		/// </summary>
		protected ImportedFile fImFile;
		/// <summary>
		/// Set to Interactive only by AskAndImportFilesToDocument and read by AskBreakingWarning to
		/// decide whether to show a dialog.
		/// </summary>
		protected EnSilentMode fSilentMode;
		protected EnPfrImporterMode fImporterMode;
		/// <summary>
		/// Zero means the "main" volume was not found, and FindRequiredVolumes then aborts the
		/// import.
		/// </summary>
		protected int fMainVolumeID;
		/// <summary>
		/// May stay zero without error; only the main volume is required.
		/// </summary>
		protected int fStaticVolumeID;
		protected string fCurrFileBookmark;
		/// <summary>
		/// Created lazily by EnsureKprCellsCreated; SaveKprCells casts it to ImpCellsStorage, so
		/// another implementation assigned here would make that cast throw.
		/// </summary>
		protected IKprCellsStorage fKprCells;
		public IPfrMassKprImporter MassKprImporter;
		protected object fDataForMassKprImporter;

		//-------------------------- public methods

		public ImportResult AskAndImportFilesToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			// Calling ImportFilesToDocument directly does not touch the mode, so it keeps whatever
			// value it had before.
			fSilentMode = EnSilentMode.Interactive;

			IReadOnlyList<string> tFileNames = AskFilesForImportToDocument(aDoc, aOwner);
			// Null comes from a cancelled dialog or from a form with no implementer; both return
			// null rather than an empty result.
			if (tFileNames == null) {
				return null;
			}
			ImportResult tResult = null;
			// The lambda assigns the captured tResult inside the progress run; the caption uses
			// the plural word when more than one file is chosen.
			ProgressManager.Execute(
				(x) => tResult = ImportFilesToDocument(aDoc, tFileNames, x),
				"Загрузка " + (tFileNames.Count > 1 ? "файлов" : "файла") + " в документ",
				null, true);
			return tResult;
		}

		public ImportResult ImportFilesToDocument(DocSlot aDoc, IReadOnlyList<string> aFiles, IProgressBlock aProgress)
		{
			// Guarantees a non-null progress block, so the later steps use it without null checks.
			ProgressManager.EnsureProgressPresent(ref aProgress);

			fImporterMode = EnPfrImporterMode.ToDocument;
			fDoc = aDoc;
			fFiles = aFiles;

			fEmployerID = fDoc.Stream.Sender.TaxpayerID;
			fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
			if (fDocContext != null) {
				// Если для документа контекст уже получался, то будем считать, что это попытка перезагрузки документа,
				// поэтому контекст на всякий случай сбросим, чтобы все подтиражировалось в соответствии с текущим составом РСВ-1.
				fDocContext.InvalidateCache();
			}

			fImResult = new ImportResult();
			fImUnit = fImResult.AddUnit();

			// Reset so persons registered in an earlier run on this instance are not linked again.
			fFilePersons.Clear();
			fFilePersons_BySubDocID.Clear();

			foreach (string tFileName in aFiles) {
				// Every file is listed in the unit before reading starts, so it appears in the
				// result even if the import fails.
				fImUnit.AddFile(tFileName, EnImportedFileType.MainFile);
			}

			PerformImport(aProgress);

			return fImResult;
		}
		//--- virtual
		protected virtual IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			return CommonAskFileNames(aDoc, aOwner);
		}

		//--------------------------- protected methods

		protected IReadOnlyList<string> CommonAskFileNames(DocSlot aDoc, IWin32Window aOwner)
		{
			// Without an implementer for the form number there are no format filters, so the
			// method returns null just as a cancelled dialog does.
			var tDocImplementer = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
			if (tDocImplementer == null) {
				return null;
			}
			string tXlFilter;
			string tXlExtension;
			tDocImplementer.GetFiltersForImport(aDoc, out tXlFilter, out tXlExtension);

			// For example, an implementer returning "Excel files" and "*.xlsx" gives "Excel
			// files|*.xlsx|Файлы XML|*.xml|Все файлы|*", so the format-specific filter comes
			// first.
			string tFilter = "";
			if (tXlFilter.NotNullOrEmpty()) {
				tFilter += tXlFilter + "|" + tXlExtension + "|";
			}
			tFilter += "Файлы XML|*.xml|Все файлы|*";

			return OiDialogs.AskFileNamesForOpening("Укажите загружаемые файлы", tFilter, "ImportFolder", aOwner, null);
		}

		//--------------------------

		//--- virtual

		/// <summary>Пооперационный процесс загрузки.</summary>
		protected virtual void PerformImport(IProgressBlock aProgress)
		{
			// Becomes true only after preparation has passed; the document reload event below
			// depends on it.
			bool tFileSequenceRead = false;
			double tBusy = 0;
			Action tAfterImportAction = null;
			IProgressBlock tLocalF;
			IProgressBlock tLocalB;

			// Position runs from 0 to 1: 0.05 after preparation, 0.1 after clearing, loading fills
			// 0.1 to 0.6, and linking fills 0.6 to 1.
			aProgress.SetAppearance(true, 1, 3);
			aProgress.StopEnabled = true;
			aProgress.Position = 0;
			aProgress.SubCaption = "Подготовка к загрузке";
			try {
				// Order matters: volumes must be known before PopulateDocumentIfNeed and
				// ClearDocumentBeforeImport, which work on the main volume.
				FindRequiredVolumes();
				PopulateDocumentIfNeed();
				PrepareImport();

				aProgress.Position = 0.05;
				aProgress.SubCaption = "Проверка формата загружаемых файлов";

				tFileSequenceRead = true;

				// The unit's document record is created on demand and then bound to the target
				// document.
				if (fImUnit.Doc == null) {
					fImUnit.CreateDocWithSubjects();
				}
				fImUnit.Doc.Doc = fDoc;

				aProgress.SubCaption = "Очистка и подготовка документа к загрузке";
				// The main volume is emptied before loading, so an import replaces its contents
				// instead of appending to them.
				ClearDocumentBeforeImport();

				tBusy += 0.05;
				aProgress.Position = tBusy;

				// The projected block maps the child's whole range onto 0.1–0.6 of the parent, so
				// LoadDocumentData can report progress from 0 to 1.
				tLocalF = ProgressManager.CreateProjected(aProgress, tBusy, 0.6, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption);
				try {
					LoadDocumentData(tLocalF);
				}
				finally {
					// Disposed in finally so the projected block is released even when loading
					// throws.
					if (tLocalF != null) tLocalF.Dispose();
				}
				// Linking runs only if RegisterForLinking added at least one file person during
				// loading.
				if (fFilePersons.NotNullOrEmpty()) {
					tLocalB = ProgressManager.CreateProjected(aProgress, 0.6, 1, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption);
					try {
						LinkFilePersons(tLocalB);
					}
					finally {
						if (tLocalB != null) tLocalB.Dispose();
					}
				}
				// The unit counts as imported only when no critical errors were recorded in it.
				fImUnit.IsImported = !fImUnit.HasCriticalErrors();
			}
			catch (ExchangeCriticalErrorException tExc) {
				// A known current file name is appended to the message; with no unit at all, the
				// error goes to the whole result.
				if (fImUnit != null) {
					if (fImFile != null && fImFile.FileName.NotNullOrEmpty()) {
						fImUnit.CommonErrors.Add(
							ErrorLevel.Critical,
							tExc.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".");
					}
					else {
						fImUnit.CommonErrors.Add(ErrorLevel.Critical, tExc.Message);
					}
				}
				else {
					fImResult.CommonErrors.Add(ErrorLevel.Critical, tExc.Message);
				}
			}
			catch (ExchangeFatalErrorException tExc) {
				// Fatal errors are recorded on the whole result, not on the unit.
				fImResult.CommonErrors.Add(ErrorLevel.Fatal, tExc.Message);
			}
			catch (ExchangeBreakCurrentDocException) {
				// Both break exceptions only mark the result as aborted by the user; no error
				// message is added.
				fImResult.AbortedByUser = true;
			}
			catch (ExchangeBreakAllDocsException) {
				fImResult.AbortedByUser = true;
			}
			catch (System.Xml.XmlException tExc) {
				// XML errors carry the parser's line and position so the user can find the bad
				// spot.
				AddError(ErrorLevel.Critical, "Ошибка формата XML, строка " + tExc.LineNumber + ", позиция " + tExc.LinePosition + ": " + tExc.Message);
			}
			catch (System.IO.IOException tExc) {
				AddError(ErrorLevel.Critical, "Ошибка при чтении файла: " + tExc.Message.EndWith("."));
			}
			finally {
				// Runs after success and after every handled exception; an exception of another
				// type still runs it and then propagates.
				FinalizeImport();
			}
			// The reload event is sent only if preparation passed and the document has a non-empty
			// ID; InvokeInMainThread runs it on the main thread.
			if (tFileSequenceRead && fDoc != null && fDoc.ID.NotEmpty()) {
				if (tAfterImportAction == null) {
					tAfterImportAction = () => {
						DocumentReloadNeedEvent.PublishMe(fDoc.ID);
					};
				}
				ProgressManager.InvokeInMainThread(tAfterImportAction);
			}
		}

		protected virtual void FindRequiredVolumes()
		{
			// Looks the volumes up by the codes "main" and "static"; only a missing main volume
			// stops the import.
			fMainVolumeID = fDocContext.FindVolumeByCode("main");
			fStaticVolumeID = fDocContext.FindVolumeByCode("static");
			if (fMainVolumeID == 0) {
				throw CriticalError("Не удается найти основной том документа. Загрузка невозможна.");
			}
		}

		protected virtual void PopulateDocumentIfNeed()
		{
			if (fDocContext.DocImplementer == null) {
				throw CriticalError("Не удается найти обработчик для данной отчетной формы.");
			}
			// Adds the subdocuments the form requires before the main volume is cleared and
			// loaded.
			fDocContext.DocImplementer.AddNecessarySubDocs(fDocContext);
		}

		protected virtual void PrepareImport()
		{
		}

		protected virtual void CheckFilesAndLoadPersonsList(bool aLoadPersonsList, IProgressBlock aProgress)
		{
		}

		protected virtual void ClearDocumentBeforeImport()
		{
			// Deletes every subdocument of the main volume in the context's database; this step
			// does not touch the static volume.
			WcfPfrDocQueries.DeleteAllSubDocs_Solo(fDocContext.DbName, fMainVolumeID);
		}

		protected virtual void PrepareDocumentBeforeAppendingImport()
		{
		}

		protected virtual void LoadDocumentData(IProgressBlock aProgress)
		{
		}

		protected virtual void FinalizeImport()
		{
		}

		protected virtual string GetXmlPositionString()
		{
			return null;
		}

		//-------------------------- for importing to PFR document

		/// <summary>Сохраняет подтом данных в документ и возвращает идентификатор сохраненного подтома. Опционально регистрирует подтом для связывания.</summary>
		protected long SaveImportedSubdoc(PfrSubDocType aSubDocType, ISDRootRecord aRecord, int aVolumeId, bool aRegisterForLinking)
		{
			// An empty reason GUID is always passed to the save.
			Guid tReasonGuid = Guid.Empty;
			// The type is set on the record before saving, so RegisterForLinking does not reject
			// it as type None.
			aRecord.SubDocType = aSubDocType;
			TSavedSubdocInfo tSavedInfo = fDocContext.SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, tReasonGuid, aRecord);
			if (aRegisterForLinking) {
				// RegisterForLinking rejects records whose SubDocID is still 0, so registration
				// works only if the record holds its ID at this point.
				RegisterForLinking(aRecord);
			}
			return tSavedInfo.SubDocID;
		}

		/// <summary>Вызывает метод <see cref="PfrDocContext"/>.SetSpecialSubdoc.</summary>
		protected void SetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType, ISDRootRecord aRecord)
		{
			fDocContext.SetSpecialSubdoc(aVolumeCode, aSubDocType, aRecord);
		}

		/// <summary>Вызывает метод <see cref="PfrDocContext"/>.GetSpecialSubdoc.</summary>
		protected ISDRootRecord GetSpecialSubdoc(string aVolumeCode, PfrSubDocType aSubDocType)
		{
			return fDocContext.GetSpecialSubdoc(aVolumeCode, aSubDocType, false);
		}

		/// <summary>Вызывает метод <see cref="PfrDocContext"/>.GetSpecialSubdocForEditing.</summary>
		protected ISDRootRecord GetSpecialSubdocForEditing(string aVolumeCode, PfrSubDocType aSubDocType)
		{
			return fDocContext.GetSpecialSubdocForEditing(aVolumeCode, aSubDocType, false);
		}

		/// <summary>Регистрирует информацию об импортированном подтоме с целью последующего связывания со справочником Персон ОПС.</summary>
		protected bool RegisterForLinking(ISDRootRecord aRecord)
		{
			// Each guard returns false; true is returned only when a new file person was added to
			// both collections.
			if (aRecord == null) {
				return false;
			}
			if (aRecord.SubDocID == 0 || aRecord.SubDocType == PfrSubDocType.None) {
				return false;
			}
			if (aRecord.PfrPersonID.NotEmpty()) {
				// В подотоме уже указан PFR_PERSON_ID.
				return false;
			}
			// A second registration with the same subdocument ID is ignored, and the first entry
			// is kept.
			if (fFilePersons_BySubDocID.ContainsKey(aRecord.SubDocID)) {
				return false;
			}
			if (!CanFillFilePerson(aRecord)) {
				return false;
			}
			ImpFilePerson tFilePerson = new ImpFilePerson();
			tFilePerson.SubDocID = aRecord.SubDocID;
			FillFilePerson(aRecord, tFilePerson);
			fFilePersons.Add(tFilePerson);
			fFilePersons_BySubDocID.Add(aRecord.SubDocID, tFilePerson);
			return true;
		}

		/// <summary>
		/// The base returns false, so nothing is registered unless a subclass overrides this method
		/// and FillFilePerson.
		/// </summary>
		protected virtual bool CanFillFilePerson(ISDRootRecord aRecord)
		{
			return false;
		}

		protected virtual void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson)
		{
		}

		/// <summary>Создает хранилище ячеек, если оно еще не создано.</summary>
		protected void EnsureKprCellsCreated()
		{
			if (fKprCells == null) {
				fKprCells = new ImpCellsStorage();
			}
		}

		/// <summary>Записывает в документ ячейки из хранилища.</summary>
		protected void SaveKprCells()
		{
			EnsureKprCellsCreated();

			ImpCellsStorage tImpCells = (ImpCellsStorage)fKprCells;
			string tMessage;
			if (!tImpCells.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out tMessage)) {
				throw CriticalError(tMessage + ". Загрузка прервана.");
			}
		}

		//-------------------------- processing persons

		/// <summary>Связывает временную таблицу Персональных сведений со справочником Персон.</summary>
		protected void LinkFilePersons(IProgressBlock aProgress)
		{
			// Each failed check below adds a warning and returns instead of aborting the import,
			// so loaded data stays in the document unlinked.
			var tDocImplementer = ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);
			if (tDocImplementer == null) {
				return;
			}
			PfrSubDocType tSubDocType = tDocImplementer.GetSubDocTypeForPersonLinking();
			if (tSubDocType == PfrSubDocType.None) {
				// Для данной отчетной формы не требуется связывания данных со справочником Персон.
// ReSharper disable once WrongIndentSize
fImUnit.CommonErrors.Add(ErrorLevel.Warning, "Не удалось провести связывание загруженных сведений со справочником сотрудников." +
" Для данной отчетной формы не реализовано связывание со справочником.");
				return;
			}

			var tSubDocImplementer = ImplementersProvider.GetSubDocImplementer(tSubDocType) as IPfrSubDocPersonLinkingImplementer;
			if (tSubDocImplementer == null) {
// ReSharper disable once WrongIndentSize
fImUnit.CommonErrors.Add(
				ErrorLevel.Warning,
				"Не удалось провести связывание загруженных сведений со справочником сотрудников." +
				" Ошибка получения информации о наборе персональных сведений.");
				return;
			}

			PersonLinkFieldSet tLinkFieldSet = tSubDocImplementer.GetFieldSet();
			if (tLinkFieldSet == PersonLinkFieldSet.None) {
				fImUnit.CommonErrors.Add(
					ErrorLevel.Warning,
					"Не удалось провести связывание загруженных сведений со справочником сотрудников." +
					" Отсутствует информация о наборе персональных сведений.");
				return;
			}
			// The field set must include SNILS or INN; a set with neither flag cannot be matched,
			// so linking is skipped with a warning.
			if ((tLinkFieldSet & (PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn)) == 0) {
				fImUnit.CommonErrors.Add(
					ErrorLevel.Warning,
					"Не удалось провести связывание загруженных сведений со справочником сотрудников." +
					" Отсутствует информация о наличии в персональных сведениях ИНН или СНИЛС.");
				return;
			}
			// The linker gets the full list of file persons along with the unit, so it can report
			// its own problems there.
			ImportLinker tLinker = new ImportLinker();
			tLinker.LinkPersonsAfterImport(fDoc, fDocContext, fFilePersons, tLinkFieldSet, fImUnit, aProgress);
		}

		//-------------------------- helpers

		protected readonly List<ImpFilePerson> fFilePersons = new List<ImpFilePerson>();
		protected readonly Dictionary<Int64, ImpFilePerson> fFilePersons_BySubDocID = new Dictionary<Int64, ImpFilePerson>();

		protected void AskBreakingWarning(string aMessage, string aFinalQuestion)
		{
			// Interactive: "No" throws the break exception, which PerformImport records as a user
			// abort; "Yes" records the message as an Error. Silent only records it, and any other
			// mode does nothing.
			switch (fSilentMode) {
			case EnSilentMode.Interactive:
				if (!OiDialogs.YesNoMsgBox(aMessage.Combine(Environment.NewLine + Environment.NewLine, aFinalQuestion))) {
					throw new ExchangeBreakCurrentDocException();
				}
				AddError(ErrorLevel.Error, aMessage);
				break;
			case EnSilentMode.Silent:
				AddError(ErrorLevel.Error, aMessage);
				break;
			}
		}

		/// <summary>
		/// Question texts meant to be passed as aFinalQuestion to AskBreakingWarning.
		/// </summary>
		protected static string cContunieImportStrongQuestion = "Продолжать загрузку (НЕ рекомендуется)?";
		protected static string cContunieImportRelaxedQuestion = "Продолжать загрузку?";

		//-------------------- errors

		protected virtual string FormName()
		{
			return null;
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so callers write "throw
		/// CriticalError(...)".
		/// </summary>
		protected ExchangeCriticalFileErrorException CriticalFileError(string aMessage)
		{
			return new ExchangeCriticalFileErrorException(aMessage);
		}

		protected ExchangeCriticalFileErrorException CriticalError(string aMessage)
		{
			return new ExchangeCriticalFileErrorException(aMessage);
		}

		protected void AddError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
		{
			// The error goes to the current file, otherwise to the unit; if neither is set, it is
			// not recorded.
			if (fImFile != null) {
				fImFile.Errors.Add(aLevel, aMessage, "", aFlags);
			}
			else if (fImUnit != null) {
				fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags);
			}
		}

		protected void AddError(ErrorLevel aLevel, string aPlace, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
		{
			// For example, place "Section 2" and message "bad value" become "[Section 2]: bad
			// value".
			if (aPlace.NotNullOrEmpty()) {
				aMessage = "[" + aPlace + "]: " + aMessage;
			}
			AddError(aLevel, aMessage, aFlags);
		}

		protected void AddPersonalError(ErrorLevel aLevel, string aMessage, ImPfrPerson aPerson, ErrorFlags aFlags = ErrorFlags.None)
		{
			string tPerson = "";
			if (aPerson != null) {
				// Builds the person's full name, followed by INN and SNILS when present, joined
				// with commas; empty parts are left out.
				tPerson = Stuff.Fio(aPerson.Surname, aPerson.Name, aPerson.Patronymic)
					.Combine(", ", (aPerson.Inn.NotNullOrEmpty() ? "ИНН " + aPerson.Inn : "")
					.Combine(", ",  aPerson.Snils.NotNullOrEmpty() ? "СНИЛС " + aPerson.Snils : ""));
			}
			if (tPerson.NotNullOrEmpty()) {
				AddError(aLevel, "[" + tPerson + "] " + aMessage, aFlags);
			}
			else {
				AddError(aLevel, aMessage, aFlags);
			}
		}

		protected void LogReadError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None)
		{
			// The base GetXmlPositionString returns null, so the plain message is logged unless a
			// subclass reports a position in the file.
			string tPosition = null;
			tPosition = GetXmlPositionString();
			if (tPosition.NotNullOrEmpty()) {
				AddError(
					aLevel,
					aMessage.EndWith(".") + " Приблизительное место в файле: " + tPosition + ".",
					aFlags);
			}
			else {
				AddError(aLevel, aMessage, aFlags);
			}
		}
	}
}
