/*
 * Shows the outcome of exporting or format-logic checking several documents as a modal dialog. The
 * static entry points first send a single-document result to ExportOneResultsForm; otherwise they
 * create this form, store the action and the ExportResult, and fill the controls. DistributeValues
 * turns each document of the log into a ListItem that computes its grid columns, conclusion text,
 * colour and image on demand, and fills the summary header. Button refreshes go through a
 * SuspendableAction that is held suspended while the controls are being filled. The log stays in
 * fLog only while the dialog is shown, and every button handler reads it from there.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using DrasaVex.Client.Main.Common;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Enums;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Окно с результатами выгрузки для нескольких документов.
	/// </summary>
	public partial class ExportManyResultsForm : XtraForm
	{
		/// <summary>
		/// Перечисление типов открытия окна.
		/// </summary>
		public enum EnAction
		{
			/// <summary>
			/// Выгрузка документа.
			/// </summary>
			Export = 0,
			/// <summary>
			/// Проверка ФЛК документа.
			/// </summary>
			Check = 1
		}

		/// <summary>
		/// Запись со значениями для строки списка документов.
		/// </summary>
		public class ListItem
		{
			/// <summary>
			/// Parent-элемент.
			/// </summary>
			public ExportManyResultsForm Parent;

			/// <summary>
			/// Backing field for DocResult; the result-based members (Conclusion, FilesCount, image
			/// and colour) read it, while the descriptive columns read fDoc.
			/// </summary>
			private ExportedDocument fDocResult;
			/// <summary>
			/// Результат выгрузки документаю
			/// </summary>
			public ExportedDocument DocResult
			{
				get { return fDocResult; }
				set 
				{
					fDocResult = value;
					// Keeps Doc in step with the result, so setting DocResult to null also clears
					// every descriptive column.
					Doc = fDocResult != null ? fDocResult.Doc : null;
				}
			}

			private Common.Records.DocSlot fDoc;
			/// <summary>
			/// Документ
			/// </summary>
			public Common.Records.DocSlot Doc
			{
				get { return fDoc; }
				set
				{
					fDoc = value;
				}
			}

			/// <summary>
			/// Наименование документа.
			/// </summary>
			public string DocName
			{
				get
				{
					// This null check, repeated in each display property below, makes a row
					// without a document show empty cells instead of throwing.
					if (fDoc == null)
						return "";
					else
						return fDoc.DocForm.NavigatorName;
				}
			}

			/// <summary>
			/// Номер экземпляра.
			/// </summary>
			public string InstanceNum
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.InstanceCaption();
				}
			}

			/// <summary>
			/// Номер корректировки.
			/// </summary>
			public string AdjustNum
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.CorrectionCaption();
				}
			}

			/// <summary>
			/// Отчетный период.
			/// </summary>
			public string PeriodName
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.Period.Caption(); 
				}
			}

			/// <summary>
			/// ИНН организации.
			/// </summary>
			public string Inn
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.Stream.Sender.Inn;
				}
			}

			/// <summary>
			/// КПП организации.
			/// </summary>
			public string Kpp
			{
				get
				{
					// The sender's Kpp is given as the alternative to the stream's own Kpp.
					if (fDoc == null)
						return "";
					else
						return fDoc.Stream.Kpp.CaseNullOrEmpty(fDoc.Stream.Sender.Kpp);
				}
			}

			/// <summary>
			/// Наименование организации.
			/// </summary>
			public string OrgName
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.Stream.Sender.ShortOrFullName();
				}
			}

			/// <summary>
			/// Поток данных.
			/// </summary>
			public string AccStream
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.Stream.Name;
				}
			}

			/// <summary>
			/// Код основной налоговой инспекции.
			/// </summary>
			public string Contora
			{
				get
				{
					if (fDoc == null)
						return "";
					else
						return fDoc.Stream.Receiver.Code;
				}
			}

			/// <summary>
			/// Наименование головной организации.
			/// </summary>
			public string MainOrg
			{
				get
				{
					// Only a branch sender shows its parent organisation; for any other sender the
					// cell is empty.
					if (fDoc == null)
						return "";
					else if (fDoc.Stream.Sender.IsBranch())
						return fDoc.Stream.Sender.ParentOrg.Caption(true);
					else
						return "";
				}
			}

			/// <summary>
			/// Итоговое сообщение о выгрузке.
			/// </summary>
			public string Conclusion
			{
				get
				{
					if (fDocResult == null)
						return "";

					var vRes = "";
					// A document counts as having files only when it completed, has no incomplete
					// files and has at least one completed file.
					bool vHasFiles = fDocResult.IsCompleted && !fDocResult.HasIncompleteFiles() && fDocResult.CompletedFilesCount() > 0;
					// A row not attached to a form falls back to export wording.
					EnAction vMainAction = Parent != null ? Parent.Action : EnAction.Export;
					ErrorLevel vMaxErrorLevel = fDocResult.MaxErrorLevel();
					switch (vMaxErrorLevel)
					{
						case ErrorLevel.Critical:
						case ErrorLevel.SystemError:
							// For critical and system errors the first critical error text is
							// shown as is; generic wording is used only when that text is empty.
							vRes = fDocResult.GetFirstCriticalErrorText();
							if (vRes.IsNullOrEmpty())
								vRes = ActionSwitch(vMainAction, "Ошибка выгрузки.", "Ошибка проведения проверки.");
							break;
						case ErrorLevel.Error:
							if (vHasFiles)
								vRes = ActionSwitch(vMainAction, "Выгружено с ошибками.", "Имеются ошибки.");
							else
								vRes = ActionSwitch(vMainAction, "Имеются ошибки. Документ не выгружен или выгружен не полностью.", "Имеются ошибки. Документ не выгружен для проверки.");
							break;
						case ErrorLevel.Warning:
							if (vHasFiles)
								vRes = ActionSwitch(vMainAction, "Выгружено с предупреждениями.", "Имеются предупреждения.");
							else
								vRes = ActionSwitch(vMainAction, "Имеются предупреждения. Документ не выгружен или выгружен не полностью.", "Имеются предупреждения. Документ не выгружен для проверки.");
							break;
						case ErrorLevel.Info:
							// Example: Info level with 3 completed files and none incomplete gives
							// "Выгружено успешно." on export; with no files the text is the same
							// for both actions.
							if (vHasFiles)
								vRes = ActionSwitch(vMainAction, "Выгружено успешно.", "Ошибок и предупреждений нет.");
							else
								vRes = "Ошибок и замечаний нет. Документ не выгружен или выгружен не полностью.";
							break;
					}

					return vRes;
				}
			}

			/// <summary>
			/// Получить изображение результата в зависимости от уровня ошибки документа.
			/// </summary>
			/// <returns></returns>
			public Image GetConclusionImage()
			{
				UiErrorLevel vUiErrorLevel = UiErrorLevel.NoData;
				if (fDocResult != null)
				{
					// Unlike Conclusion, IsCompleted is not part of this files check, here or in
					// GetConclusionColor.
					bool vHasFiles = !fDocResult.HasIncompleteFiles() && fDocResult.CompletedFilesCount() > 0;
					ErrorLevel vMaxErrorLevel = fDocResult.MaxErrorLevel();
					// Error levels map one step up on the UI scale: Critical to Fatal and
					// SystemError to Critical. An Info result without files becomes NoData.
					switch (vMaxErrorLevel)
					{
						case ErrorLevel.Critical:
							vUiErrorLevel = UiErrorLevel.Fatal;
							break;
						case ErrorLevel.SystemError:
							vUiErrorLevel = UiErrorLevel.Critical;
							break;
						case ErrorLevel.Error:
							vUiErrorLevel = UiErrorLevel.Error;
							break;
						case ErrorLevel.Warning:
							vUiErrorLevel = UiErrorLevel.Warning;
							break;
						case ErrorLevel.Info:
							vUiErrorLevel = vHasFiles ? UiErrorLevel.None : UiErrorLevel.NoData;
							break;
					}
				}

				// NoData, both for a missing result and for an Info result without files, yields
				// no image, so the cell keeps its default look.
				if (vUiErrorLevel != UiErrorLevel.NoData)
					return B2Images.GetErrorLevelInListsImage(vUiErrorLevel);
				else
					return null;
			}

			/// <summary>
			/// Получить цвет текста результата в гриде в зависимости от уровня ошибки документа.
			/// </summary>
			/// <returns></returns>
			public Color GetConclusionColor()
			{
				Color vRes = Color.Empty;

				if (fDocResult != null)
				{
					bool vHasFiles = !fDocResult.HasIncompleteFiles() && fDocResult.CompletedFilesCount() > 0;
					ErrorLevel vMaxErrorLevel = fDocResult.MaxErrorLevel();
					switch (vMaxErrorLevel)
					{
						case ErrorLevel.Critical:
							vRes = B2Colors.GetErrorTextColorInList(UiErrorLevel.Fatal);
							break;
						case ErrorLevel.SystemError:
							vRes = B2Colors.GetErrorTextColorInList(UiErrorLevel.Critical);
							break;
						case ErrorLevel.Error:
							vRes = B2Colors.GetErrorTextColorInList(UiErrorLevel.Error);
							break;
						case ErrorLevel.Warning:
							vRes = B2Colors.GetErrorTextColorInList(UiErrorLevel.Warning);
							break;
						case ErrorLevel.Info:
							vRes = vHasFiles ? B2Colors.GetErrorTextColorInList(UiErrorLevel.None) : B2Colors.GetErrorTextColorInList(UiErrorLevel.NoData);
							break;
					}
				}

				return vRes;
			}

			/// <summary>
			/// Количество успешно выгруженных файлов.
			/// </summary>
			public string FilesCount
			{
				get
				{
					if (fDocResult == null)
						return null;

					// Example: 0 completed files and a critical error gives an empty cell; without
					// a critical error it gives "0"; 2 files gives "2".
					var vCount = fDocResult.CompletedFilesCount();
					if (vCount > 0)
						return vCount.ToString();
					else if (!fDocResult.HasCriticalError())
						return "0";
					else
						return "";
				}
			}

			/// <summary>
			/// Same choice as the form-level ActionSwitch but takes the action as an argument,
			/// because a nested item has no access to fAction. Any unlisted action falls back to
			/// the export text.
			/// </summary>
			private string ActionSwitch(EnAction aAction, string aExportString, string aCheckString)
			{
				switch (aAction)
				{
					case EnAction.Export:
						return aExportString;
					case EnAction.Check:
						return aCheckString;
				}
				return aExportString;
			}
		}

		private const string cFormName = "ExportManyResultsForm";
		/// <summary>
		/// Одноразовая задача, чтобы не производить ненужные перерисовки при первоначальном открытии/проверке.
		/// </summary>
		private readonly SuspendableAction fRefreshing;

		/// <summary>
		/// Конструктор окна и инициализация компонентов.
		/// </summary>
		private ExportManyResultsForm()
		{
			// The refresh logic is wrapped so that calls through RefreshControls go to fRefreshing
			// instead of straight to IntRefreshControls. Suspending around InitializeComponent
			// covers the grid events raised while the designer wires up the controls.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		private EnAction fAction;
		/// <summary>
		/// Тип формы.
		/// </summary>
		public EnAction Action
		{
			get { return fAction; }
		}

		/// <summary>
		/// Set only for the lifetime of the dialog in IntExecute; the handlers and BuildSummaryInfo
		/// rely on it being non-null then.
		/// </summary>
		private ExportResult fLog;

		/// <summary>
		/// Открыть окно с логом выгрузки для нескольких документов.
		/// </summary>
		/// <param name="aLog"></param>
		public static void ExecuteAfterExport(ExportResult aLog)
		{
			// Small results are handled by ExportOneResultsForm, and this form is never created
			// for them. The using block disposes the form once the modal dialog closes.
			if (IsSuitableForOneDocResult(EnAction.Export, aLog))
				ExportOneResultsForm.ExecuteAfterExport(aLog);
			else
			{
				using (var vForm = new ExportManyResultsForm())
					vForm.IntExecute(EnAction.Export, aLog);
			}
		}

		/// <summary>
		/// Открыть окно с логом проверки ФЛК для нескольких документов.
		/// </summary>
		/// <param name="aLog"></param>
		public static void ExecuteAfterCheck(ExportResult aLog)
		{
			if (IsSuitableForOneDocResult(EnAction.Check, aLog))
				ExportOneResultsForm.ExecuteAfterCheck(aLog);
			else
			{
				using (var vForm = new ExportManyResultsForm())
					vForm.IntExecute(EnAction.Check, aLog);
			}
		}

		private void IntExecute(EnAction aAction, ExportResult aLog)
		{
			// Action and log must be stored before DistributeValues, because BuildList,
			// BuildSummaryInfo and every ActionSwitch call read them.
			fAction = aAction;
			fLog = aLog;
			DistributeValues();
			RefreshControls();
			// ShowDialog blocks until the user closes the form, and the dialog is owned by the
			// first open application form. fLog is cleared only after the dialog returns.
			ShowDialog(Application.OpenForms[0]);
			fLog = null;
		}

		/// <summary>
		/// Распределить значения аргументов по элементам управления.
		/// </summary>
		private void DistributeValues()
		{
			var vUnsuspender = fRefreshing;
			// Suspended while the data source is replaced, since binding can move the focused row
			// and raise FocusedRowChanged before the list is complete.
			vUnsuspender.Suspend();

			//Перерисовываем элементы управления в зависимости от действия.
			switch (fAction)
			{
				case EnAction.Export:
					Icon = Main.Export.Properties.Resources.Save_Icon;
					break;
				case EnAction.Check:
					Icon = Main.Export.Properties.Resources.CheckXsd_Icon;
					break;
			}
			Text = ActionSwitch("Выгрузка документов", "Форматно-логический контроль документов");
			theOpenAllLog.Text = ActionSwitch("Весь протокол выгрузки", "Весь протокол проверки");
			theOpenSelectedItemLog.Text = ActionSwitch("Протокол выгрузки выделенного документа", "Результаты проверки выделенного документа");
			// Viewing files is unavailable in check mode. IntRefreshControls applies the same rule
			// again on each refresh.
			theViewSelectedFiles.Enabled = fAction != EnAction.Check;

			//Предварительно заполняем список для вывода.
			theList.DataSource = BuildList();
			//Заполняем заголовок отчета.
			BuildSummaryInfo();

			// Refreshes the buttons for the row focused after binding, and does so while the
			// action is still suspended.
			RefreshControls();
			vUnsuspender.Unsuspend();
		}

		/// <summary>
		/// Сформировать описание результата выгрузки для всех документов.
		/// </summary>
		private void BuildSummaryInfo()
		{
			// The success branch builds its text from the maximum error level and counters. The
			// error branch shows only the error text.
			if (!fLog.HasErrorToShow())
			{ //Было успешно
				theImage.Image = theSummaryImages.Images["Success"];
				theMessage.Text = ActionSwitch("Выгрузка завершена. ", "Форматно-логический контроль завершен. ");
				switch (fLog.MaxErrorLevel())
				{
					case ErrorLevel.Info:
						theMessage.Text += "Ошибки и замечания отсутствуют.";
						break;
					case ErrorLevel.Warning:
						theMessage.Text += "Имеются замечания.";
						break;
					case ErrorLevel.Error:
						theMessage.Text += "Имеются ошибки.";
						break;
					case ErrorLevel.Critical:
					case ErrorLevel.SystemError:
						theMessage.Text += "Имеются ошибки.";
						break;
				}
				int vAllCount = fLog.Documents.Count;
				// A document is counted as done only if it completed with no incomplete files.
				// Example: 5 documents with 4 done and 7 files gives " Выгружено документов: 4 /
				// 5. Выгружено файлов: 7."
				int vCompleteCount = fLog.Documents.Count(x => x.IsCompleted && !x.HasIncompleteFiles());

				switch (fAction)
				{
					case EnAction.Export:
						theMessage.Text += " Выгружено документов: " + vCompleteCount + " / " + vAllCount + ".";
						theMessage.Text += " Выгружено файлов: " + fLog.AllCompletedFilesCount() + ".";
						theMessage.Text += "\nПапка выгрузки: ";
						// The export folder is added as a link whose text and data are both the
						// folder path; theMessage_LinkClicked opens any such link as a folder.
						theMessage.AddLinkToLabel(fLog.ExportFolder, fLog.ExportFolder);
						break;
					case EnAction.Check:
						theMessage.Text += " Проверено документов: " + vCompleteCount + " / " + vAllCount + ".";
						theMessage.Text += " Проверено файлов: " + fLog.AllCompletedFilesCount() + ".";
						break;
				}
			}
			else
			{ //Была ошибка
				theImage.Image = theSummaryImages.Images["Fail"];
				// When some files were produced the error text stands alone; when none were, it is
				// prefixed with a note that the action was interrupted.
				if (fLog.AllFilesCount() > 0)
				{
					theMessage.Text = fLog.GetErrorToShow();
				}
				else
				{
					theMessage.Text = ActionSwitch("Выгрузка", "Проверка") + " была прервана из-за возникшей ошибки:\n"
										+ fLog.GetErrorToShow();
				}
			}

			// The open-folder button is shown only for export, because a check has no export
			// folder to open.
			switch (fAction)
			{
				case EnAction.Export:
					// перейти в папку выгрузки
					theOpenFolder.Visible = true;
					break;
				case EnAction.Check:
					// убрать перейти в папку выгрузки
					theOpenFolder.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Обновить элементы управления.
		/// </summary>
		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		/// <summary>
		/// Обновить элементы управления.
		/// </summary>
		private void IntRefreshControls()
		{
			var vItem = GetSelectedItem();
			// Both buttons need a focused row with a result; viewing files also requires export
			// mode.
			theOpenSelectedItemLog.Enabled = vItem != null && vItem.DocResult != null;
			theViewSelectedFiles.Enabled = fAction != EnAction.Check && vItem != null && vItem.DocResult != null;
		}

		/// <summary>
		/// Создать список для вывода в грид.
		/// </summary>
		/// <returns></returns>
		private List<ListItem> BuildList()
		{
			var vRes = new List<ListItem>();
            // One row per document in log order. Parent is set first in the initializer, so
            // Conclusion can read the form's action.
            foreach (var vDoc in fLog.Documents)
            {
                vRes.Add(new ListItem { Parent = this, DocResult = vDoc });
            }
			return vRes;
		}

		private void theListView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			Color vTextColor = Color.Empty;
			Image vImage = null;
			// Negative row handles are not data rows and are left to default drawing.
			if (e.RowHandle >= 0)
			{
				ListItem vItem = (ListItem)theListView.GetRow(e.RowHandle);
				if (vItem != null)
				{
					// Only the conclusion cell gets a colour and image, and the document name cell
					// gets the document's small icon; other columns keep their default look.
					switch (e.Column.FieldName)
					{
						case "Conclusion":
							vTextColor = vItem.GetConclusionColor();
							vImage = vItem.GetConclusionImage();
							break;
						case "DocName":
							if (vItem.Doc != null)
								vImage = vItem.Doc.GetImage(EnImageSize.x16);
							break;
					}
				}
			}

			if (vTextColor != Color.Empty)
				DxGridUtils.SetColor(e, vTextColor);

			if (vImage != null)
				DxGridUtils.SetImage(e, vImage);
		}

		/// <summary>
		/// Открыть папку.
		/// </summary>
		private void OpenFolder(string aFolder)
		{
			// A missing folder is skipped without a message. Otherwise Process.Start hands the
			// directory path to the shell to open.
			if (Directory.Exists(aFolder))
				Process.Start(aFolder);
		}

		/// <summary>
		/// Открыть окно с логом выгрузки.
		/// </summary>
		private void OpenLogWindow()
		{
			if (fLog != null)
			{
				// Both HTML and plain-text versions of the whole log are built and passed to the
				// log browser together.
				var vReportHtml = fLog.BuildLogReportText(ExchangeReportFormat.Html, null);
				var vReportPlainText = fLog.BuildLogReportText(ExchangeReportFormat.Text, null);
				LogBrowserForm.Execute(vReportHtml, vReportPlainText, "Отчет по результатам " + ActionSwitch("выгрузки", "форматно-логического контроля"));
			}
		}

		/// <summary>
		/// Открыть окно с логом выгрузки для конкретного документа.
		/// </summary>
		private void OpenLogWindowForItem(ExportedDocument aDocResult)
		{
			if (fLog != null)
			{
				// Same as OpenLogWindow but limited to the single document's part of the log.
				var vReportHtml = fLog.BuildLogReportTextForDocument(aDocResult, ExchangeReportFormat.Html, null);
				var vReportPlainText = fLog.BuildLogReportTextForDocument(aDocResult, ExchangeReportFormat.Text, null);
				LogBrowserForm.Execute(vReportHtml, vReportPlainText, "Отчет по результатам " + ActionSwitch("выгрузки", "форматно-логического контроля") + " выделенного документа");
			}
		}

		/// <summary>
		/// Получить выбранную в гриде запись.
		/// </summary>
		/// <returns></returns>
		private ListItem GetSelectedItem()
		{
			// With no focused row the cast yields null, and callers check for that.
			return (ListItem)theListView.GetRow(theListView.FocusedRowHandle);
		}

		/// <summary>
		/// Открыть лог выгрузки для выбранного документа.
		/// </summary>
		private void OpenLogForSelectedDoc()
		{
			var vListItem = GetSelectedItem();
			if (vListItem == null) return;
			if (vListItem.DocResult == null) return;

			OpenLogWindowForItem(vListItem.DocResult);
		}

		/// <summary>
		/// Открыть файлы для выбранного документа.
		/// </summary>
		private void ViewFilesForSelectedDoc()
		{
			var vListItem = GetSelectedItem();
			if (vListItem == null) return;
			if (vListItem.DocResult == null) return;

			PilotXmlViewerForm.Execute(vListItem.DocResult);
		}

		private void theListView_RowClick(object sender, RowClickEventArgs e)
		{
			// Only a double click (two or more clicks) opens the row's log; a single click just
			// moves the focus.
			if (e.Clicks >= 2)
			{
				OpenLogForSelectedDoc();
			}
		}

		private void theOpenSelectedItemLog_Click(object sender, EventArgs e)
		{
			OpenLogForSelectedDoc();
		}

		private void theListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Keeps the selected-item buttons in step with the focused row.
			RefreshControls();
		}

		private void theOpenAllLog_Click(object sender, EventArgs e)
		{
			OpenLogWindow();
		}

		private void theMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e != null && e.Link != null)
			{
				string vLink = e.Link.LinkData.ToString();
				// The "#log" link data opens the full log. Any other link data is treated as a
				// folder path, and only in export mode.
				if (vLink == "#log")
				{
					OpenLogWindow();
				}
				else if (fAction == EnAction.Export)
				{
					OpenFolder(vLink);
				}
			}
		}

		private void theOpenFolder_Click(object sender, EventArgs e)
		{
			// Reads fLog directly, which is set while the dialog is shown.
			OpenFolder(fLog.ExportFolder);
		}

		/// <summary>
		/// Проверить результаты выгрузки выгружен только один документ и у него нет файлов.
		/// </summary>
		/// <param name="aLog"></param>
		/// <returns></returns>
		private static bool IsSuitableForOneDocResult(EnAction aAction, ExportResult aLog)
		{
			switch (aAction)
			{
				case EnAction.Export:
					// Export goes to the single-document form only for at most one document and
					// zero completed files. Example: one document with 2 files returns false and
					// stays in this form.
					if (aLog.Documents.Count <= 1)
						if (aLog.AllCompletedFilesCount() == 0) //Значит не только ошибка
							return true;
					break;
				case EnAction.Check:
					// A check of at most one document always goes to the single-document form,
					// whatever its files.
					if (aLog.Documents.Count <= 1)
						return true;
					break;

			}
			return false;
		}

        /// <summary>
        /// Выбрать текст в зависимости от типа формы.
        /// </summary>
        /// <param name="aExportString"></param>
        /// <param name="aCheckString"></param>
        /// <returns></returns>
        private string ActionSwitch(string aExportString, string aCheckString)
		{
			// Picks the text for the stored action. An unlisted action falls back to the export
			// text.
			switch (fAction)
			{
				case EnAction.Export:
					return aExportString;
				case EnAction.Check:
					return aCheckString;
			}
			return aExportString;
		}

		private void theViewSelectedFiles_Click(object sender, EventArgs e)
		{
			// Opens the viewer for the focused row's result; does nothing without one.
			ViewFilesForSelectedDoc();
		}
	}
}
