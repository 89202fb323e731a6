/*
 * Runs one special, non-standard export of a document. ExportDocument first stores the parameters,
 * resolves the folder, sender properties, exchange subjects and cells, then calls the subclass's
 * DoExport followed by CompleteDocExport, and always calls FinalizeDocExport. Critical and IO
 * exceptions become critical errors on Result. A processing exception, raised through BreakExport,
 * ends the export without an added message. The protected helpers build file IDs, pick a document
 * date and shorten file names for the log.
 */
using DrasaVex.Client.UserInterface;
using System;

using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common;



namespace DrasaVex.Client.Main.Export.SpecialExport
{
	/// <summary>
	/// Базовый класс для специальных типов выгрузок: технологических, для отладки и т.д.
	/// </summary>
	internal abstract class SpecialExporterBase
	{
		public DocSlot Doc { get; protected set; }
		public bool ForChecking { get; protected set; }
		public String Folder { get; protected set; }
		public ExportingParams ExportingParams { get; protected set; }
		public bool CheckBySchema { get; protected set; }
		public ExportedDocument Result { get; protected set; }
		public ExportedFile CurrFile { get; protected set; }
		public IKprCellsStorage KprCells {
			get { return fCells; }
		}
		public SenderProperties Sender { get; protected set; }
		public ExchangeSubjects Subjects { get; protected set; }

		protected RoCellsStorage fCells;
		
		protected IProgressBlock fProgressBlock;
		protected SolvPower fSolvPower;

		protected bool fIsAbortedBySolver;


		internal void ExportDocument(DocSlot aDoc, String aFolder, ExportingParams aParams, ExportedDocument aResult) {
			// A stub progress block is used when none is given, so subclasses can report progress
			// without null checks.
			fProgressBlock = aParams.ProgressBlock ?? ProgressManager.CreateStubProgressBlock(null);
			Doc = aDoc;
			ExportingParams = aParams;
			ForChecking = ExportingParams.ForChecking;
			Folder = aFolder;
			// In checking mode with no folder, output goes to the system temp directory.
			if(ForChecking&&Stuff.IsNullOrEmpty(Folder)){
			String lTemp=System.IO.Path.GetTempPath();
			Folder = lTemp; 
			}
			CheckBySchema = aParams.CheckSchema;
			Result = aResult;

			// Sender must be resolved before the subjects, because CreateFromDocSlot takes it.
			Sender = ExportingParams.Sender ?? new SenderProperties();
			Subjects = ExchangeSubjects.CreateFromDocSlot(Doc, Sender, ExportingParams.ImitateSignaturesIfAbsent);

			fCells = RoCellsStorage.LoadFromDoc(Doc);

			try {
				try {
					// The folder is created only when a path is set. A failure here is caught
					// below as an IOException.
					if(Stuff.NotNullOrEmpty(Folder)&&!System.IO.Directory.Exists(Folder)){System.IO.Directory.CreateDirectory(Folder); };
					DoExport();
					// Skipped when DoExport throws, so in that case Result.IsCompleted is not
					// updated here.
					CompleteDocExport();
				}
				catch(OiCriticalErrorException ex) {
					Result.CommonErrors.Add(ErrorLevel.Critical, ex.Message, "");
				}
				catch (OiProcessingException) {
					// Nothing to do.
				}
				catch(System.IO.IOException ex) {
					Result.CommonErrors.Add(ErrorLevel.Critical, "Ошибка при работе с файлами: " + ex.Message.EndWith("."), "");
				}
			}
			finally {
				FinalizeDocExport();
			}
		}

	
		protected abstract void DoExport();

		protected void BreakExport() {
			// Caught silently by ExportDocument, so a subclass must put its own errors into Result
			// before calling this.
			throw new OiProcessingException();
		}

		protected virtual void InitializeProgressBlock() {
		}
		

		/// <summary>
		/// Завершить экспорт документа. После вызова метода - работа с выгрузками невозможна.
		/// </summary>
		protected virtual void CompleteDocExport() {
			// Completed only if no file is incomplete and no critical error was recorded.
			Result.IsCompleted = !Result.HasIncompleteFiles() && !Result.HasCriticalError();
		}

		protected virtual void FinalizeDocExport() {
		}

		protected string GenerateFileIDForImns(string aPrefix) {

			// Format: prefix, then the higher and the target tax office codes, then sender INN
			// immediately followed by KPP, then today's date as yyyyMMdd and a new GUID, with
			// parts joined by underscores. The GUID makes each call unique.
			string lId = aPrefix + Subjects.Receiver.OverImns + "_" +
				Subjects.Receiver.ToImns + "_" + Subjects.Sender.GetSenderInn() +
				Subjects.Sender.GetSenderKpp() + "_" +
				DateTime.Today.ToString("yyyyMMdd", Stable.Culture) + "_" + Guid.NewGuid().ToString();
			return lId;
		}

		protected DateTime DateDoc() {

			if (Doc != null) {
						// The signing date wins. An archived document that imitates missing
						// signatures falls back to its period end date, and anything else gets
						// today.
						if (Doc.SignDate.HasValue) {
							return Doc.SignDate.Value;
						} if (Doc.Status == EnDocStatus.Archived && ExportingParams != null
					&& ExportingParams.ImitateSignaturesIfAbsent && Doc.Period != null && Doc.Period.EndDate.HasValue) {
							return Doc.Period.EndDate.Value;
					}
			}
			return DateTime.Today;	
			}
		
		protected string GetFileNameForLog(string aFileName) {
			if(Stuff.IsNullOrEmpty(aFileName)) {
				return aFileName;
			}
			// Только для тестовой выгрузки - в отчёте будет только имя файла без полного пути
			if(ForChecking) {
				return aFileName.SplitFileName(EnSplitFilePart.NameAndExt);
			} else {
				return aFileName;
			}
		}
	}
}
