using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using DrasaVex.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Collects the outcome of one export or check run: the documents produced, errors not tied to
	/// any document, and the counts the report text and grid log are built from.
	/// </summary>
	public class ExportResult
	{
		/// <summary>
		/// Все сформированные документы в виде выгружаемых файлов
		/// </summary>
		public ReadOnlyCollection<ExportedDocument> Documents
		{
			get
			{
				// Callers get a read-only view, so documents can only be added through
				// AddDocument.
				return fDocuments.AsReadOnly();
			}
		}

		/// <summary>
		/// Общие ошибки выгрузки, которые не привязаны к конкретным документам
		/// </summary>
		public readonly ExchangeErrorsList CommonErrors = new ExchangeErrorsList(400);

		/// <summary>
		/// Выполняемое действие
		/// </summary>
		public ExportAction Action = ExportAction.Export;

		/// <summary>
		/// Количество документов, указанных в запросе на формирование документов
		/// </summary>
		public int TaskDocsCount = 0;

		/// <summary>
		/// Признак того, что выгрузка была прервана пользователем<br/>
		/// </summary>
		public bool AbortedByUser{ get; set;}

		/// <summary>
		/// Требуется ли отображать в текстовом отчёте по выгрузке карту содержимого файлов<br/>
		/// Сформированного документа<br/>
		/// Основное это для отладки.
		/// </summary>
		public bool BuildFileMap = false;

		/// <summary>
		/// Добавляет сформированный документ в результаты
		/// </summary>
		/// <param name="aDoc"></param>
		/// <returns></returns>
		public ExportedDocument AddDocument(DocSlot aDoc)
		{
			// The document keeps a reference back to this result, and documents stay in the order
			// they were added, which is the order they appear in reports.
			ExportedDocument vRet = new ExportedDocument(this, aDoc);
			fDocuments.Add(vRet);
			return vRet;
		}

		/// <summary>
		/// Максимальный уровень ошибки, встреченный с основными ошибками заголовка выгрузки<br/>
		/// и с ошибками всех документов.
		/// </summary>
		public ErrorLevel MaxErrorLevel()
		{
			// Levels are compared as integers, so this relies on the ErrorLevel enum being ordered
			// from least to most severe.
			int vRet = (int)CommonErrors.MaxErrorLevel();
			foreach (ExportedDocument vTmpDoc in fDocuments)
			{
				if ((int)vTmpDoc.MaxErrorLevel() > vRet) { vRet = (int)vTmpDoc.MaxErrorLevel(); }
			}
			return (ErrorLevel)vRet;
		}

		/// <summary>
		/// Имеется ли ошибка, которую следует показать пользователю в сообщении<br/>
		/// Это фатальные ошибки или критическая ошибка, если была указана выгрузка<br/>
		/// только одного документа, которая была прервана
		/// </summary>
		public bool HasErrorToShow()
		{
			if (CommonErrors.HasFatalError()) { return true; }

			// A critical error is shown in a message only when exactly one document was requested,
			// exactly one was produced, and it did not complete; with several documents it appears
			// only in the log.
			if (TaskDocsCount == 1 && fDocuments.Count == 1 && (!fDocuments[0].IsCompleted) && fDocuments[0].HasCriticalError()) { return true; }

			return false;
		}
		/// <summary>
		/// Возвращает сообщение об ошибке HasErrorToShow
		/// </summary>
		/// <returns></returns>
		public string GetErrorToShow()
		{
			ExchangeError vRet = null;
			vRet = CommonErrors.GetFirstFatalError();
			if (vRet != null)
			{
				return vRet.Message;
			}

			// Unlike HasErrorToShow, this does not check TaskDocsCount, so it can return a
			// document error even when HasErrorToShow is false. Call it only after HasErrorToShow
			// returns true.
			if (fDocuments.Count == 1 && (!fDocuments[0].IsCompleted))
			{
				vRet = fDocuments[0].GetFirstCriticalError();
				if (vRet != null)
				{
					return vRet.Message;
				}
			}

			// An empty string, not null, means there is nothing to show.
			return "";
		}

		/// <summary>
		/// Были ли обнаружены критические ошибки, мешающие сформировать документы
		/// </summary>
		public bool HasCriticalErrors()
		{
			if ((int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Critical)
			{
				return true;
			}
			foreach (ExportedDocument vDoc in fDocuments)
			{
				if ((int)vDoc.MaxErrorLevel() >= (int)ErrorLevel.Critical)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Возвращает первую ошибку с критическим уровнем, в том числе и в документах
		/// </summary>
		/// <returns></returns>
		public ExchangeError GetFirstCriticalError()
		{
			ExchangeError vRet = CommonErrors.GetFirstCriticalError();
			if (vRet != null)
			{
				return vRet;
			}

			foreach (ExportedDocument vDoc in fDocuments)
			{
				vRet = vDoc.GetFirstCriticalError();
				if (vRet != null)
				{
					return vRet;
				}
			}
			return null;
		}

		/// <summary>
		/// Получить текст первой критической ошибки
		/// </summary>
		/// <returns></returns>
		public string GetFirstCriticalErrorText()
		{
			ExchangeError vError = GetFirstCriticalError();
			if (vError != null)
			{
				return vError.Message;
			}
			return "";
		}

		/// <summary>
		/// Были ли обнаружены фатальные ошибки, мешающие сформировать документы
		/// </summary>
		public bool HasFatalError()
		{
			if ((int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Fatal)
			{
				return true;
			}
			foreach (ExportedDocument vDoc in fDocuments)
			{
				if ((int)vDoc.MaxErrorLevel() >= (int)ErrorLevel.Fatal)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Список имён всех файлов выгрузки отдельных документов
		/// </summary>
		/// <returns></returns>
		public List<string> AllFileNames()
		{
			List<string> vRet = new List<string>();
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vRet.AddRange(vDoc.FileNames());
			}
			return vRet;
		}
		public int AllFilesCount()
		{
			int vRet = 0;
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vRet += vDoc.FilesCount();
			}
			return vRet;
		}

		public List<string> AllCompletedFileNames()
		{
			List<string> vRet = new List<string>();
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vRet.AddRange(vDoc.CompletedFileNames());
			}
			return vRet;
		}
		public int AllCompletedFilesCount()
		{
			int vRet = 0;
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vRet += vDoc.CompletedFilesCount();
			}
			return vRet;
		}

		/// <summary>
		/// The empty third argument means the message is not tied to any field or document.
		/// </summary>
		internal void AbortByFatalError(string aMessage)
		{
			CommonErrors.Add(ErrorLevel.Fatal, aMessage, "");
		}

		/// <summary>
		/// Получить текст о том, какая версия схемы была выбрана для сформированных документов<br/>
		/// Используется для сообщения пользователю
		/// </summary>
		public string GetMessageAboutUsedSchemas(bool aMainOnly = false)
		{
			// Only the first document is consulted, on the assumption that all documents in a run
			// use the same schemas. The result is null when no document was produced.
			if (Documents.Count > 0)
			{
				return Documents[0].GetMessageAboutUsedSchemas(aMainOnly);
			}
			return null;
		}

		/// <summary>
		/// Удалить с диска все созданные файлы
		/// </summary>
		public void DeleteAllFilesFromDisk()
		{
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vDoc.DeleteAllFilesFromDisk();
			}
		}

		/// <summary>
		/// Сформировать текст файла протокола (сообщение об ошибках в cp1251)
		/// </summary>
		public string BuildLogReportText(ExchangeReportFormat aFormat, System.Text.Encoding aEncoding = null)
		{
			ExchangeReportFormer vReportFormer;
			bool vWriteHeader = false;
			// The epilogue is added before the report is built so it appears in the output. Each
			// Build call adds it again, so repeated calls rely on AddEpilogue being safe to
			// repeat.
			AddErrorsEpilogue();
			if(Action == ExportAction.Export){
				vWriteHeader = true;
			}else{
				// For a check, per-document headers are written only when more than one document
				// was requested. A single checked document is reported without a header.
				vWriteHeader = TaskDocsCount > 1;
			}
			// A caller-chosen encoding applies only to HTML. Otherwise the factory's default
			// former for the format is used.
			if(aFormat == ExchangeReportFormat.Html && aEncoding != null){
				vReportFormer = new HtmlExchangeReportFormer(aEncoding);
			}else{
				vReportFormer = ExchangeReportFormer.CreateReportFormer(aFormat);
			}
			vReportFormer.StartReport(Action==ExportAction.Check ? ExchangeReportTheme.Check : ExchangeReportTheme.Export);
			if (CommonErrors.Count > 0)
			{
				CommonErrors.WriteToReport(vReportFormer);
			}
			// With no documents and no common errors, a banner explains why the report is empty:
			// either nothing was requested (TaskDocsCount is 0) or documents were requested but
			// none produced a result.
			if (fDocuments.Count == 0)
			{
				if (CommonErrors.Count == 0)
				{
					if (TaskDocsCount == 0)
					{
						vReportFormer.WriteEmptyListBanner("Список документов к " + SwitchAction(Action, "выгрузке","проверке") + " пуст.", false);
					} else {
						vReportFormer.WriteEmptyListBanner("Сведения о " + SwitchAction(Action, "выгруженных","проверенных") + " документах отсутствуют.", false);
					}
				}
			}
			else
			{
				foreach (ExportedDocument vDoc in fDocuments)
				{
					vDoc.WriteToReport(vReportFormer, vWriteHeader);
				}
			}
			vReportFormer.EndReport();
			return vReportFormer.Text;
		}
		
		/// <summary>
		/// Сформировать текст файла протокола (сообщение об ошибках в cp1251) только для одного конкретного документа
		/// </summary>
		public string BuildLogReportTextForDocument(ExportedDocument aDocResult, ExchangeReportFormat aFormat, System.Text.Encoding aEncoding = null)
		{
			ExchangeReportFormer vReportFormer;
			bool vWriteHeader = false;
			AddErrorsEpilogue();
			// The whole-run epilogue is added too, and aDocResult is expected to be one of
			// fDocuments, so its epilogue may be added twice here.
			aDocResult.AddErrorsEpilogue();
			if(Action == ExportAction.Export){
				vWriteHeader = true;
			}else{
				// For a check, a single-document report never writes a header, whatever
				// TaskDocsCount is.
				vWriteHeader = false;
			}
			if(aFormat == ExchangeReportFormat.Html && aEncoding != null){
				vReportFormer = new HtmlExchangeReportFormer(aEncoding);
			}else{
				vReportFormer = ExchangeReportFormer.CreateReportFormer(aFormat);
			}
			vReportFormer.StartReport(Action==ExportAction.Check ? ExchangeReportTheme.Check : ExchangeReportTheme.Export);
			aDocResult.WriteToReport(vReportFormer, vWriteHeader);
			vReportFormer.EndReport();
			return vReportFormer.Text;
		}

		public string GetPostStatistics()
		{
			// A single document's statistics are returned as is, even when null. With several
			// documents, empty ones are skipped and the rest are joined with CRLF.
			if (Documents.Count == 1)
			{
				return Documents[0].PostStatistics;
			}
			return String.Join("\r\n", Documents.Where(x => x.PostStatistics.NotNullOrEmpty()).Select(x => x.PostStatistics));
		}

		/// <summary>
		/// Привести отчёт в html из того вида, который сгенерирован с помощью браузера в памяти компьютера<br/>
		/// к такому виду, который будет генерироваться при сохранении на диск
		/// </summary>
		public static string ConvertMemoryHtmlToFileHtml(string aText, System.Text.Encoding aEncoding)
		{
			return HtmlExchangeReportFormer.ConvertMemoryHtmlToFileHtml(aText, aEncoding);
		}

		internal string SwitchAction(string aExportActionString, string aCheckActionString)
		{
			return SwitchAction(Action, aExportActionString, aCheckActionString);
		}

		internal static string SwitchAction(ExportAction aAction, string aExportActionString, string aCheckActionString)
		{
			switch (aAction)
			{
				case ExportAction.Export:
					{
						return aExportActionString;
					}
				case ExportAction.Check:
					{
						return aCheckActionString;
					}
			}
			// Any action other than Check falls back to the export wording.
			return aExportActionString;
		}

		internal static int SwitchAction(ExportAction aAction, int aExportActionValue, int aCheckActionValue)
		{
			switch (aAction)
			{
				case ExportAction.Export:
					{
						return aExportActionValue;
					}
				case ExportAction.Check:
					{
						return aCheckActionValue;
					}
			}
			// Any action other than Check falls back to the export value.
			return aExportActionValue;
		}

		public void AddErrorsEpilogue()
		{
			CommonErrors.AddEpilogue();
			foreach (ExportedDocument vDoc in fDocuments)
			{
				vDoc.AddErrorsEpilogue();
			}
		}

		public void AddTimeElapsed(DateTime aStart, DateTime aEnd)
		{
			// Elapsed time is recorded only in development mode, as a debug-only info entry that
			// is forced past the display threshold. A 1 min 5.2 s run prints as
			// "00:01:05.2000000".
			if (B2Stuff.IsDevelopmentMode())
			{
				TimeSpan vTime = aEnd - aStart;
				CommonErrors.Add(ErrorLevel.Info, "Затрачено времени: " + vTime.ToString("c") + ".", "", ErrorFlags.DebugOnly | ErrorFlags.ForceOverThreshold);
			}
		}

		public string ExportFolder = "";

		/// <summary>
		/// This is internal rather than private so that ExportedDocument and related classes in the
		/// assembly can reach the list directly, bypassing AddDocument.
		/// </summary>
		internal readonly List<ExportedDocument> fDocuments = new List<ExportedDocument>();

		public ExlogGridResult BuildLogForGridControl(ExlogTarget aTarget)
		{
			bool vTargetMultiDocuments = false;
			ExlogGridBuilder vBuilder = new ExlogGridBuilder();
			vBuilder.Action = Action;
			vBuilder.Target = aTarget;
			AddErrorsEpilogue();
			if (Action == ExportAction.Export)
			{
				vTargetMultiDocuments = true;
			}
			else if (Documents.Count > 1)
			{
				vTargetMultiDocuments = true;
			}
			else
			{
				// A single checked document is shown without a document grouping only when the
				// target is MultiOperation.
				vTargetMultiDocuments = aTarget != ExlogTarget.MultiOperation;
			}
			if (CommonErrors.Count > 0)
			{
				vBuilder.CreateCommonErrorsGroup();
				vBuilder.AppendErrorsList(CommonErrors, true);
			}

			if (fDocuments.Count == 0)
			{
				if (CommonErrors.Count == 0)
				{
					vBuilder.CreateCommonErrorsGroup();
					// The "list is empty" text is used only for the default target. Any other
					// target always gets the "no information" text.
					if (aTarget == default(ExlogTarget) && TaskDocsCount == 0)
					{
						vBuilder.AddCustomError(ErrorLevel.Error, "Список документов к " + SwitchAction(Action, "выгрузке", "проверке") + " пуст.");
					}
					else
					{
						vBuilder.AddCustomError(ErrorLevel.Error, "Сведения о " + SwitchAction(Action, "выгруженных", "проверенных") + " документах отсутствуют.");
					}
				}
			}
			else
			{
				foreach (ExportedDocument vDoc in fDocuments)
				{
					vDoc.WriteToExlogBuilder(vBuilder, vTargetMultiDocuments);
				}
			}
			vBuilder.BuildComplete();
			return vBuilder.CreateResult();
		}
	}
}
