/*
 * Shows exported files in a modal dialog, one file at a time, picked from a drop-down list. Each
 * static Execute overload wraps its source in TData: file names, an export result, a document, a
 * file or a schema check result. IntExecute turns that into a list of TItem records, detects each
 * file's type and encoding, then loads the first one. PopulateFileContent picks a view mode from
 * the detected type and fills the text box, the embedded browser or the PDF viewer; RefreshPanes
 * then shows the matching panes and the error grid. Schema checking runs once for all items on
 * demand, and its rows can move the caret to the reported place in the text and highlight it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Core;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using System.Diagnostics;
using DrasaVex.Client.Interface;
using Microsoft.Win32;

namespace DrasaVex.Client.Main.Export {

	//---------------------------------------------------------------------------------

	internal partial class PilotXmlViewerForm : XtraForm {

		//---------------------------------------------------------------------------------

		private const string cFormName = "PilotXmlViewerForm";
		/// <summary>
		/// Caption for the message box shown when the input yields no file to view.
		/// </summary>
		private const string cStdTitle = "Просмотр файлов выгрузки";
		/// <summary>
		/// Byte limits: 5*1024*1024 = 5,242,880 bytes for the text view, for the browser view of
		/// XML and for PDF loading, and 20,971,520 bytes for pictures in the browser. Larger files
		/// are shown only in part (text) or replaced by a size message.
		/// </summary>
		private const long cMaxFileTextLength = 5*1024*1024;
		private const long cMaxFileWebLength = 5*1024*1024;
		private const long cMaxFileImageLength = 20*1024*1024;
		/// <summary>
		/// Wraps IntRefreshControls. While it is suspended, the handlers of the file list and the
		/// two view toggles check IsSuspended and skip their work, so events raised by code during
		/// setup do not load content early.
		/// </summary>
		private SuspendableAction fRefreshing;

		/// <summary>
		/// Carries the dialog's input. Each Execute overload fills one source field, and IntExecute
		/// uses the first non-null one in the order ExResult, ExDoc, ExFile, ScResult, FileNames.
		/// AfterCheck means errors already exist, so switching the results toggle on starts no new
		/// schema check.
		/// </summary>
		private class TData {
			public IReadOnlyList<string> FileNames;
			public ExportResult ExResult;
			public ExportedDocument ExDoc;
			public ExportedFile ExFile;
			public SchemaCheckResult ScResult;
			public string Title;
			public bool AfterCheck;
		}

		/// <summary>
		/// Kept from the input; the viewable files themselves live in fItems.
		/// </summary>
		private ExportResult fExResult;
		private ExportedDocument fExDoc;
		/// <summary>
		/// One entry per viewable file. The drop-down list holds the same entries at the same
		/// indexes, which GetSelectedItem relies on.
		/// </summary>
		private List<TItem> fItems;
		private TItem fCurrentItem;
		/// <summary>
		/// fFileType and fEncoding copy the current item's detected values in PopulateFileContent;
		/// fFileSize is the byte length shown in the size label, 0 when not measured.
		/// </summary>
		private EnWebFileType fFileType;
		private System.Text.Encoding fEncoding;
		private long fFileSize;

		/// <summary>
		/// Set once schema rows exist for all items, either from input with AfterCheck or after
		/// XsdCheckAllFiles; while set, turning the results toggle on only lays out the panes
		/// again.
		/// </summary>
		private bool fIsXsdCheckPerformed;

		/// <summary>
		/// How the current file is laid out. PopulateFileContent picks the mode and RefreshPanes
		/// turns it into pane visibility; Error puts fErrorMessage into the text box.
		/// </summary>
		private enum EnViewMode {
			None,
			Error,
			TextOnly,
			TextAndWeb,
			WebOnly,
			PdfOnly,
		}

		/// <summary>
		/// Pane visibility as last computed by RefreshPanes. Focus moves, the position label,
		/// search and row clicks read these flags instead of control state.
		/// </summary>
		private bool fIsTextVisible;
		private bool fIsWebVisible;
		private bool fIsPdfVisible;
		private bool fIsXsdVisible;
		private bool fIsBusy;
		/// <summary>
		/// Character index at which each text box line starts, in line order: fLinesMap[k] is the
		/// start of 1-based line k+1. Grid rows use it to jump to a reported line.
		/// </summary>
		private List<int> fLinesMap;
		private EnViewMode fViewMode;
		private bool fXsdVisible;
		private string fErrorMessage;

		/// <summary>
		/// File kinds produced by format detection; None means no kind was assigned.
		/// </summary>
		private enum EnWebFileType {
			None,
			Xml,
			Picture,
			Text,
			Pdf,
		}

		/// <summary>
		/// One viewable file with its schema settings, detection outcome and schema check rows.
		/// </summary>
		private class TItem {
			public string FileName;
			public string Schema;
			public SchemaCheckMethod CheckMethod;

			/// <summary>
			/// Filled by DetectFileTypes. FileType and Encoding carry meaning only when
			/// IsFormatDetected is true, and DetectErrorMessage explains a failed detection.
			/// </summary>
			public bool IsFormatDetected;
			public EnWebFileType FileType;
			public Encoding Encoding;
			public string DetectErrorMessage;

			public ExportedFile ExFile;
			/// <summary>
			/// IsXsdChecked decides whether the error grid pane is shown for this item; Errors is
			/// the grid's row list and stays null until a check or imported errors fill it.
			/// </summary>
			public bool IsXsdChecked;
			public List<TErrorRow> Errors;

			/// <summary>
			/// True only for a detected XML file that has both a file name and a schema name.
			/// </summary>
			public bool CanCheckBySchema() {
				bool vResult = IsFormatDetected && FileType==EnWebFileType.Xml
					&& Stuff.NotNullOrEmpty(FileName) && Stuff.NotNullOrEmpty(Schema);
				return vResult;
			}
		}

		/// <summary>
		/// One grid row, built from exactly one of three sources: an exchange error, a schema
		/// checker error item, or a plain message with its level in CMessage and CLevel. The V*
		/// properties test the sources in that order. The grid columns bind to these property names
		/// through FieldName, so renaming one empties its column.
		/// </summary>
		private class TErrorRow {
			public ExchangeError ExError;
			public SchemaCheckResult.ErrorItem XsdError;
			public string CMessage;
			public ErrorLevel CLevel;

			/// <summary>
			/// Schema errors show their CriticalCode when present, otherwise a fixed error label;
			/// plain rows show the short name of CLevel, and a row without a message shows nothing.
			/// </summary>
			public string VLevelName { get {
					if (ExError!=null) return ExError.GetLevelName_Short();
					if (XsdError!=null) {
						if (Stuff.NotNullOrEmpty(XsdError.CriticalCode))
							return XsdError.CriticalCode;
						return "Ошибка";
					}
					if (Stuff.NotNullOrEmpty(CMessage))
						return ExchangeError.GetLevelName_Static(CLevel, bShort:true, eFlags:ErrorFlags.None);
					return null;
				} }
			/// <summary>
			/// The translated schema text is used when it is not empty, otherwise the raw message.
			/// </summary>
			public string VMessage { get {
					if (ExError!=null) return ExError.Message;
					if (XsdError!=null)
						return Stuff.CaseNullOrEmpty(XsdError.MessageTranslated, XsdError.Message);
					return CMessage;
				} }
			/// <summary>
			/// Schema positions of 0 or less become null, and such rows cannot be used to jump into
			/// the text; VColNum follows the same rule.
			/// </summary>
			public int? VRowNum { get {
					if (ExError!=null) return ExError.VRowNum;
					if (XsdError!=null) {
						if (XsdError.LineNumber>0) 
							return XsdError.LineNumber;
						else 
							return null;
					}
					return null;
				} }
			public int? VColNum { get {
					if (ExError!=null) return ExError.VColNum;
					if (XsdError!=null) {
						if (XsdError.LinePosition>0) 
							return XsdError.LinePosition;
						else 
							return null;
					}
					return null;
				} }
		}

		//---------------------------------------------------------------------------------

		public static void Execute(IReadOnlyList<string> aFileNames) {
			// Runs the dialog through OiDialogs.ExecuteDialogSafe; the using block disposes the
			// form once IntExecute returns. The other overloads differ only in the TData fields
			// they fill.
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {FileNames=aFileNames});
				}
			});
		}

		public static void Execute(ExportResult aExResult) {
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {ExResult=aExResult});
				}
			});
		}

		public static void Execute(ExportedDocument aExDoc) {
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {ExDoc=aExDoc});
				}
			});
		}

		public static void Execute(ExportedFile aExFile, string aTitle = null) {
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {ExFile=aExFile, Title=aTitle});
				}
			});
		}

		/// <summary>
		/// Same as the ExportedFile overload but with AfterCheck set, so the file's own exchange
		/// errors become the grid rows and no schema check runs later.
		/// </summary>
		public static void ExecuteAfterCheck(ExportedFile aExFile, string aTitle = null) {
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {ExFile=aExFile, Title=aTitle, AfterCheck=true});
				}
			});
		}

		/// <summary>
		/// A finished schema check result becomes one item with its rows already built; AfterCheck
		/// keeps the viewer from running its own check.
		/// </summary>
		public static void Execute(SchemaCheckResult aScResult, string aTitle = null) {
			OiDialogs.ExecuteDialogSafe(delegate {
				using (PilotXmlViewerForm vForm = new PilotXmlViewerForm()) {
					vForm.IntExecute(new TData {ScResult=aScResult, Title=aTitle, AfterCheck=true});
				}
			});
		}

		/// <summary>
		/// Builds fItems, prepares the controls and shows the dialog modally; settings are stored
		/// once it closes. The order matters: types are detected before the list is filled, and the
		/// list is filled while refresh is suspended, so the explicit RefreshFileContent call is
		/// what loads the first file.
		/// </summary>
		private void IntExecute(TData aData) {
			//-- создадим коллекцию, описывающую список файлов для просмотра
			fItems = new List<TItem>();
			if (aData.ExResult!=null) {
				fExResult = aData.ExResult;
				foreach (var vDoc in aData.ExResult.Documents) {
					foreach (var vFile in vDoc.Files) {
						// From these sources, entries without a file name are skipped.
						if (vFile.FileName.NotNullOrEmpty())
							AddFileItem(vFile);
					}
				}
			} else if (aData.ExDoc!=null) {
				fExDoc = aData.ExDoc;
				foreach (var vFile in fExDoc.Files) {
					if (vFile.FileName.NotNullOrEmpty())
						AddFileItem(vFile);
				}
			} else if (aData.ExFile!=null) {
				// The parent document is kept even when the file has no name and no item is added.
				fExDoc = aData.ExFile.Parent;
				if (aData.ExFile.FileName.NotNullOrEmpty()) {
					var vItem = AddFileItem(aData.ExFile);
					if (aData.AfterCheck) {
						// Only here are a file's exchange errors turned into grid rows; the other
						// sources start without rows unless ScResult supplies them.
						AddErrorsFromExchangeErrors(vItem, aData.ExFile.Errors);
					}
				}
			} else if (aData.ScResult!=null) {
				var vItem = CreateItemFromScResult(aData.ScResult);
				AddFileItem(vItem);
			} else if (aData.FileNames!=null) {
				foreach (var s in aData.FileNames) {
					if (s.NotNullOrEmpty())
						AddFileItem(s);
				}
			}

			if (aData.AfterCheck) {
				// The flag is set before Checked changes, so theViewXsdResults_CheckedChanged,
				// which fires on that assignment, finds the check already done and does not start
				// XsdCheckAllFiles.
				fIsXsdCheckPerformed = true;
				if (!theViewXsdResults.Checked)
					theViewXsdResults.Checked = true;
			}

			// With nothing to show, the dialog is not opened and settings are not stored.
			if (fItems.IsNullOrEmpty()) {
				OiDialogs.InfoMsgBox("Файлы для просмотра отсутствуют.", cStdTitle);
				return;
			}
			if (aData.Title.NotNullOrEmpty())
				Text = aData.Title;

			//-- определим типы файлов
			DetectFileTypes();

			//-- очистим статус
			theStatus.Text = "";

			//-- инициируем размещение контролов
			theVSplitContainer.Dock = DockStyle.Fill;
			// The vertical split and the PDF viewer both fill the area below the toolbar;
			// RefreshPanes later shows one of them at a time.
			theHSplitContainer.Dock = DockStyle.Fill;
			thePdf.Dock = DockStyle.Fill;

			//-- с чего-то управления не срабатывают, если не установить <VisiblePanel> контрола <theVSplitContainer>
			theVSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;

			//-- восстановим прежние установки
			RestorePersistent();
			//-- развернуем значения по управлениям
			DistributeValues();
			//-- обновим управление
			RefreshControls();

			//-- загрузим первый файл
			RefreshFileContent();

			//-- запустим диалог
			var vResult = ShowDialog();

			//-- сохраним установки
			StorePersistent();
		}

		/// <summary>
		/// Takes the schema name and check method from the exported file and keeps a reference to
		/// it.
		/// </summary>
		private TItem AddFileItem(ExportedFile aExFile) {
			TItem vResult = new TItem { ExFile=aExFile, FileName=aExFile.FileName
				, Schema=aExFile.Schema, CheckMethod= aExFile.SchemaCheckMethod };
			fItems.Add(vResult);
			return vResult;
		}

		/// <summary>
		/// A plain file name has no schema, so a schema check of it reports that no check is
		/// provided.
		/// </summary>
		private TItem AddFileItem(string aFileName) {
			TItem vResult = new TItem { FileName=aFileName
				, Schema=null, CheckMethod= SchemaCheckMethod.NoCheck };
			fItems.Add(vResult);
			return vResult;
		}

		private TItem AddFileItem(TItem aItem) {
			fItems.Add(aItem);
			return aItem;
		}

		/// <summary>
		/// Refresh is suspended around InitializeComponent, so change events raised while the
		/// designer code sets properties do not reach content loading.
		/// </summary>
		private PilotXmlViewerForm() {
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		/// <summary>
		/// Only the two view toggles are stored, under the form's settings name; the results toggle
		/// is not.
		/// </summary>
		private void StorePersistent() {
			using (var vStorage = DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName)) {
				vStorage.SetValue("ViewText", theViewByText.Checked);
				vStorage.SetValue("ViewXml", theViewByXml.Checked);
			}
		}

		/// <summary>
		/// Both toggles default to checked when nothing is stored. Suspension keeps their
		/// CheckedChanged handlers from calling RefreshPanes before any file is loaded.
		/// </summary>
		private void RestorePersistent() {
			fRefreshing.Suspend();
			using (var vStorage = DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName)) {
				theViewByText.Checked = vStorage.GetBool("ViewText", true);
				theViewByXml.Checked = vStorage.GetBool("ViewXml", true);
			}
			fRefreshing.Unsuspend();
		}

		/// <summary>
		/// Fills the drop-down with name and extension only, one entry per item in fItems order.
		/// The first entry is selected while suspended, so theFiles_SelectedIndexChanged does not
		/// load it yet.
		/// </summary>
		private void DistributeValues() {
			fRefreshing.Suspend();
			theFiles.Properties.Items.Clear();
			foreach (var vItem in fItems) {
				var vName = Stuff.SplitFileName(vItem.FileName, EnSplitFilePart.NameAndExt);
				theFiles.Properties.Items.Add(vName);
			}
			if (theFiles.Properties.Items.Count>0)
				theFiles.SelectedIndex = 0;
			fRefreshing.Unsuspend();
		}

		private void AssembleValues() {
		}

		private void RefreshControls() {
			fRefreshing.DoAction();
		}

		private void IntRefreshControls() {
		}

		//---------------------------------------------------------------------------------

		private void theOK_Click(object sender, EventArgs e) {
			// ValidateForm returns true, so this button closes the dialog with OK; the designer
			// keeps the button hidden.
			if (ValidateForm()) {
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		//---------------------------------------------------------------------------------

		private bool ValidateForm() {
			return true;
		}

		//---------------------------------------------------------------------------------

		private void theFiles_SelectedIndexChanged(object sender, EventArgs e) {
			// Loads the newly selected file unless the list is being changed by code.
			if (!fRefreshing.IsSuspended()) {
				RefreshFileContent();
			}
		}

		/// <summary>
		/// An index of -1 means no selection and yields null.
		/// </summary>
		private TItem GetSelectedItem() {
			var vIndex = theFiles.SelectedIndex;
			if (vIndex<0)
				return null;
			return fItems[vIndex];
		}

		/// <summary>
		/// Reloads only when the selection points to another item, or when aForce is set, as after
		/// schema checking has replaced the current item's rows. Focus then leaves the drop-down so
		/// keyboard input reaches the content.
		/// </summary>
		private void RefreshFileContent(bool aForce = false) {
			var vNew = GetSelectedItem();
			if (vNew==fCurrentItem && !aForce) return;
			fCurrentItem = vNew;

			PopulateFileContent(vNew);
			MoveFocusAwayFromFileList();
		}

		/// <summary>
		/// Chooses fViewMode, fills or clears each pane for that mode, binds the item's schema
		/// rows, then refreshes layout, labels and buttons. The busy flag blanks the position and
		/// size labels while loading.
		/// </summary>
		private void PopulateFileContent(TItem aItem) {
			SetBusyStatus(true);
			SetStatusText("Загрузка файла...");

			bool vHasFile = aItem.FileName.NotNullOrEmpty();
			// An item without a file name shows nothing. An undetected item shows fErrorMessage as
			// it stands, or a generic message when that is empty. fFileType and fEncoding are left
			// unchanged in both cases.
			if (!vHasFile) {
				fViewMode = EnViewMode.None;
			} else if (!aItem.IsFormatDetected) {
				fViewMode = EnViewMode.Error;
				if (fErrorMessage.IsNullOrEmpty())
					fErrorMessage = "Показ файла " + aItem.FileName + " невозможен.";
			} else {
				fFileType = aItem.FileType;
				fEncoding = aItem.Encoding;
				fErrorMessage = aItem.DetectErrorMessage;
				// Detected type to mode: Xml shows text and browser, Picture the browser only, Pdf
				// the PDF viewer, Text the text box only; any other type is an error with a fixed
				// message.
				switch (fFileType) {
					case EnWebFileType.Xml:
						fViewMode = EnViewMode.TextAndWeb;
						break;
					case EnWebFileType.Picture:
						fViewMode = EnViewMode.WebOnly;
						break;
					case EnWebFileType.Pdf:
						fViewMode = EnViewMode.PdfOnly;
						break;
					case EnWebFileType.Text:
						fViewMode = EnViewMode.TextOnly;
						break;
					default:
						fViewMode = EnViewMode.Error;
						fErrorMessage = "Показ файла данного формата будет реализован позднее.";
						break;
				}
			}

			// The size is measured only for a mode other than Error with a type other than None;
			// otherwise it stays 0 and the size label stays blank.
			fFileSize = 0;
			if (fViewMode!=EnViewMode.Error && fFileType!=EnWebFileType.None) {
				fFileSize = Stuff.SafeFileLength(aItem.FileName);
			}

			bool vNoData  = fViewMode==EnViewMode.None;
			if (vNoData) {
				SetMessageTextTo_Text("");
			} else if (fViewMode==EnViewMode.Error) {
				SetMessageTextTo_Text(fErrorMessage);
			} else {

				// Each pane is either filled or cleared, so content of the previous file does not
				// remain in a pane that becomes hidden.
				if (fViewMode==EnViewMode.TextOnly || fViewMode==EnViewMode.TextAndWeb) {
					PopulateFileContent_Text(aItem);
				} else {
					SetMessageTextTo_Text("");
				}

				if (fViewMode==EnViewMode.WebOnly || fViewMode==EnViewMode.TextAndWeb) {
					PopulateFileContent_WebBrowser(aItem);
				} else {
					SetMessageTextTo_WebBrowser("");
				}

				// PopulateFileContent_PdfViewer may switch fViewMode to Error when the file is too
				// large or fails to load, so the mode is tested again and the message goes to the
				// text box.
				if (fViewMode==EnViewMode.PdfOnly) {
					PopulateFileContent_PdfViewer(aItem);
					if (fViewMode==EnViewMode.Error) 
						SetMessageTextTo_Text(fErrorMessage);
				} else if (thePdf.IsDocumentOpened) {
					// Any mode other than PdfOnly closes a document left open in the viewer.
					thePdf.CloseDocument();
				}
			}

			// Rows appear only for items marked as checked; other items get an empty grid.
			if (aItem.IsXsdChecked) {
				PopulateFileContent_XsdResults(aItem);
			} else {
				PopulateFileContent_XsdResults(null);
			}

			// RefreshPanes runs before the labels are refreshed because RefreshPosInfo reads
			// fIsTextVisible, which RefreshPanes sets.
			RefreshPanes();
			SetStatusText("");
			SetBusyStatus(false);
			RefreshSizeInfo();
			RefreshPosInfo();
			RefreshRunButtons();
		}

		/// <summary>
		/// Turns fViewMode and the three toggles into pane visibility. Only in TextAndWeb do the
		/// view toggles matter: for example, with the text toggle off and the XML toggle on, only
		/// the browser panel of the horizontal split is shown. The error grid panel appears only
		/// when the results toggle is on and the current item is marked as checked.
		/// </summary>
		private void RefreshPanes() {
			//-- установим описывающий признак для текста/xml
			bool vTextChecked = theViewByText.Checked;
			bool vWebChecked = theViewByXml.Checked;
			bool vXsdChecked = theViewXsdResults.Checked;
			bool vTextVisible = false;
			bool vWebVisible = false;
			bool vAnyPdfVisible = false;
			bool vAnyVisible = false;
			bool vXsdExists = false;

			switch (fViewMode) {
				case EnViewMode.None:
					break;
				case EnViewMode.Error:
					vTextVisible = true;
					break;
				case EnViewMode.TextOnly:
					vTextVisible = true;
					break;
				case EnViewMode.WebOnly:
					vWebVisible = true;
					break;
				case EnViewMode.TextAndWeb:
					vTextVisible = vTextChecked;
					vWebVisible = vWebChecked;
					break;
				case EnViewMode.PdfOnly:
					vAnyPdfVisible = true;
					break;
			}

			if (fCurrentItem!=null) {
				vXsdExists = vXsdChecked && fCurrentItem.IsXsdChecked;
			}

			// Stored for focus handling, the position label, search and row clicks.
			fIsTextVisible = vTextVisible;
			fIsWebVisible = vWebVisible;
			fIsPdfVisible = vAnyPdfVisible;

			vAnyVisible = vTextVisible || vWebVisible;

			// When neither text nor browser is visible and the mode is not PdfOnly, as in None or
			// in TextAndWeb with both toggles off, no branch runs and the previous layout stays as
			// it was.
			if (vAnyVisible) {
				thePdf.Visible = false;
				theVSplitContainer.Visible = true;

				if (vTextVisible && vWebVisible) {
					theHSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
				} else if (vTextVisible && !vWebVisible) {
					theHSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
				} else if (!vTextVisible && vWebVisible) {
					theHSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
				}

				if (vXsdExists) {
					theVSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
				} else {
					theVSplitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
				}
			} else if (vAnyPdfVisible) {
				// PdfOnly hides the whole split area, the error grid included, and shows the
				// viewer in its place.
				theVSplitContainer.Visible = false;
				thePdf.Visible = true;
			}
		}

		/// <summary>
		/// Only Xml and Text files are read into the text box; other types get a message. The
		/// encoding comes from detection and falls back to Windows-1251 when detection gave none.
		/// </summary>
		private void PopulateFileContent_Text(TItem aItem) {
			if (fFileType==EnWebFileType.Pdf) {
				SetMessageTextTo_Text("Отображение pdf-файла " + aItem.FileName + " не предусмотрено.");
				return;
			}
			if (fFileType==EnWebFileType.Picture) {
				SetMessageTextTo_Text("Отображение графического файла " + aItem.FileName + " не предусмотрено.");
				return;
			}
			if (fFileType==EnWebFileType.None) {
				SetMessageTextTo_Text("Отображение файла " + aItem.FileName + " не предусмотрено.");
				return;
			}

			System.Text.Encoding vEncoding = fEncoding ?? Stuff.Windows1251;

			if (fFileType==EnWebFileType.Xml) {
				ReadFileToRichTextBoxLimited(theText, aItem.FileName, (int)cMaxFileTextLength, vEncoding);
			} else if (fFileType==EnWebFileType.Text) {
				ReadFileToRichTextBoxLimited(theText, aItem.FileName, (int)cMaxFileTextLength, vEncoding);
			} else {
				SetMessageTextTo_Text("Отображение файла " + aItem.FileName + " не предусмотрено.");
			}

			// Leaves the caret at the very start of the text with nothing selected.
			theText.SelectionLength = 0;
			theText.SelectionStart = 0;
		}

		//---------------------------------------------------------------------------------

		private const int cLineNumbersWidth = 90;

		/// <summary>
		/// Reads the file into the text box, capped at aMaxBytesCount bytes. Example: an 8 MB file
		/// with the 5,242,880-byte cap shows its first 5,242,880 bytes followed by a notice naming
		/// both sizes; a 1 MB file is read whole. Read errors and display errors both end up as a
		/// message in the text box.
		/// </summary>
		private void ReadFileToRichTextBoxLimited(RichTextBox aControl, string aFileName,
			int aMaxBytesCount, Encoding aEncoding)
		{
			string vText = null;
			bool vIsLimited = false;
			long vFileSize = Stuff.SafeFileLength(aFileName);

			var vErrorMessage = string.Empty;
			// Stuff.SafeIO runs the read and returns success as a bool with a message, so a failed
			// read is handled below instead of leaving this method as an exception.
			bool vSucceeded = Stuff.SafeIO(() => {
				if (vFileSize>aMaxBytesCount) {
					vIsLimited = true;
					vText = ReadFileTextPatrially(aFileName, aMaxBytesCount, aEncoding);
				} else {
					vIsLimited = false;
					vText = File.ReadAllText(aFileName, aEncoding);
				}
			}, out vErrorMessage);

			if (vSucceeded) {
				try {
					theText.Text = vText;
					// The lines map is built before the notice is appended, so grid line numbers
					// map onto lines of the file text only.
					BuildLinesMap(theText);
					if (vIsLimited) {
						var vInfoStr = "\r\n-----------------------------\r\n"
							+"\r\nФайл имеет размер " + Lingua.FineBytesLengthString(vFileSize, Lingua.EnFineBytesLength.DualForm)
							+ ".\r\nОтображаемая часть текста ограничена "+ Lingua.FineBytesLengthString(aMaxBytesCount, Lingua.EnFineBytesLength.DualForm)
							+ ".\r\nВоспользуйтесь внешней программой для просмотра полного содержимого.";
						theText.AppendText(vInfoStr);
					}
				} catch (Exception xc) {
					SetMessageTextTo_Text("Ошибка отображения файла " + aFileName + ":\r\n" + xc.Message);
				}
			} else {
				SetMessageTextTo_Text("Ошибка при чтении файла " + aFileName
					+ ":\r\n" + vErrorMessage);
			}
		}

		//---------------------------------------------------------------------------------

		private void PopulateFileContent_WebBrowser(TItem aItem) {
			// Browser view limits: 5,242,880 bytes for XML and 20,971,520 bytes for pictures. A
			// larger file gets a size message in the browser pane instead.
			long vMaxFileLength = cMaxFileWebLength;
			if (fFileType==EnWebFileType.Picture) 
				vMaxFileLength = cMaxFileImageLength;

			long vFileSize = Stuff.SafeFileLength(aItem.FileName, -1);
			if (vFileSize>vMaxFileLength) {
				SetMessageTextTo_WebBrowser("Размер файла составляет " + Lingua.FineBytesLengthString(vFileSize, Lingua.EnFineBytesLength.DualForm)
					+ ". Отображение больших файлов не предусмотрено. Воспользуйтесь внешними средствами просмотра.");
				return;
			}

			if (fFileType==EnWebFileType.Xml) {
				try {
					// An exception while displaying XML is caught and shown as a message in the
					// browser pane.
					theWeb.DisplayXmlFile(aItem.FileName);
				} catch (Exception xc) {
					SetMessageTextTo_WebBrowser("Ошибка отображения файла " + aItem.FileName + ": " + xc.Message);
				}
			} else if (fFileType==EnWebFileType.Picture) {
				theWeb.DisplayImageFile(aItem.FileName);
			} else if (fFileType==EnWebFileType.Text) {
				// PopulateFileContent calls this method only in the WebOnly and TextAndWeb modes,
				// that is for Picture and Xml; these remaining branches just show messages.
				SetMessageTextTo_WebBrowser("Отображение текстового файла " + aItem.FileName + " не предусмотрено.");
			} else if (fFileType==EnWebFileType.Pdf) {
				SetMessageTextTo_WebBrowser("Отображение pdf-файла " + aItem.FileName + " не предусмотрено.");
			} else {
				SetMessageTextTo_WebBrowser("Отображение файла " + aItem.FileName + " не предусмотрено.");
			}
		}

		//---------------------------------------------------------------------------------

		private void PopulateFileContent_PdfViewer(TItem aItem) {
			// Uses the same 5,242,880-byte limit as the browser view of XML. Failures show nothing
			// here; they set fViewMode to Error and fErrorMessage, which PopulateFileContent then
			// puts into the text box.
			long vMaxFileLength = cMaxFileWebLength;

			long vFileSize = Stuff.SafeFileLength(aItem.FileName, -1);
			if (vFileSize>vMaxFileLength) {
				fViewMode = EnViewMode.Error;
				fErrorMessage = "Размер файла составляет " + Lingua.FineBytesLengthString(vFileSize, Lingua.EnFineBytesLength.DualForm)
					+ ". Отображение больших файлов не предусмотрено. Воспользуйтесь внешними средствами просмотра.";
				return;
			}

			try {
				thePdf.LoadDocument(aItem.FileName);
			} catch (Exception xc) {
				fViewMode = EnViewMode.Error;
				fErrorMessage = "Ошибка отображения файла " + aItem.FileName + ": " + xc.Message;
			}
		}

		//---------------------------------------------------------------------------------

		private void SetMessageTextTo_WebBrowser(string aMessage) {
			string vMessage;
			if (aMessage.IsNullOrEmpty()) {
				vMessage = "&nbsp;";
			} else {
				vMessage = HtmlUtils.ShieldString(aMessage);
			}
			// The message is escaped before it goes into the HTML. An empty message becomes &nbsp;
			// so the page still renders blank.
			var vHtmlMessage = "<html><body><br /><font color=\"black\" size=\"2\"><b>" + vMessage + "</b></body></html>";
			theWeb.DisplayHtml(vHtmlMessage);
		}

		/// <summary>
		/// Clearing the lines map keeps row clicks from jumping to offsets of an earlier file while
		/// a message is shown.
		/// </summary>
		private void SetMessageTextTo_Text(string aMessage) {
			BuildLinesMap(null);
			theText.Text = aMessage;
		}

		//---------------------------------------------------------------------------------

		private void PopulateFileContent_XsdResults(TItem aItem) {
			// Without rows the grid is bound to the row type instead of a list, so rows of the
			// previous file do not remain.
			if (aItem!=null && aItem.Errors!=null) {
				theXsdList.DataSource = aItem.Errors;
			} else {
				theXsdList.DataSource = typeof(TErrorRow);
			}
		}

		//---------------------------------------------------------------------------------

		private void DetectFileTypes() {
			// Runs detection once for every item before any is shown; the out parameters write
			// straight into the item's fields.
			foreach (var vItem in fItems) {
				if (DetectFileType(vItem.FileName, out vItem.FileType, out vItem.Encoding, out vItem.DetectErrorMessage)) {
					vItem.IsFormatDetected = true;
				} else {
					vItem.IsFormatDetected = false;
				}
			}
		}

		//---------------------------------------------------------------------------------

		private bool DetectFileType(string aFileName, out EnWebFileType rFileType, out Encoding rEncoding, out string rErrorMessage) {
			// Returns true with a type for Picture, Xml, Pdf and Text, and only Xml and Text carry
			// an encoding. An empty name fails without a message; a missing file, a detector error
			// or an unknown format fail with a message stored in the item.
			rFileType = EnWebFileType.None;
			rEncoding = null;
			rErrorMessage = null;

			if (aFileName.IsNullOrEmpty()) return false;
			if (!File.Exists(aFileName)) {
				rErrorMessage = "Файл " + aFileName + " не найден.";
				return false;
			}
			string vExtLower = Stuff.SplitFileName(aFileName, EnSplitFilePart.Ext).XToLowerInvariant();

			FileEncodingDetector.TResult vCheckRes = FileEncodingDetector.DetectFileFormat(aFileName);
			if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Error) {
				rErrorMessage = vCheckRes.ErrorMessage;
				return false;
			} else if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Unknown) {
				rErrorMessage = "Не удалось определить формат файла " + aFileName + ".";
				return false;
			} else if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Picture) {
				rFileType = EnWebFileType.Picture;
				return true;
			} else if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Xml) {
				rEncoding = vCheckRes.Encoding;
				rFileType = EnWebFileType.Xml;
				return true;
			} else if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Pdf) {
				rFileType = EnWebFileType.Pdf;
				return true;
			} else if (vCheckRes.Format==FileEncodingDetector.EnFormatClass.Text) {
				rEncoding = vCheckRes.Encoding;
				rFileType = EnWebFileType.Text;
				return true;
			} else {
				rErrorMessage = "Неизвестный формат файла " + aFileName + ".";
				return false;
			}
		}

		//---------------------------------------------------------------------------------

		private void theViewByText_CheckedChanged(object sender, EventArgs e) {
			// A toggle change only lays out the panes again; the content for both views is already
			// loaded.
			if (!fRefreshing.IsSuspended()) {
				RefreshPanes();
			}
		}

		private void theViewByXml_CheckedChanged(object sender, EventArgs e) {
			if (!fRefreshing.IsSuspended()) {
				RefreshPanes();
				try {
					// Any exception from focusing the browser is ignored.
					if (fIsWebVisible)
						theWeb.Focus();
				} catch {
				}
			}
		}

		//---------------------------------------------------------------------------------

		private void RefreshSizeInfo() {
			// A single space keeps the label from collapsing. The size appears only when not
			// loading and when it is above 0, formatted by Lingua.FineBytesLengthString.
			string vSizeInfo = " ";
			if (!fIsBusy && fFileSize>0) {
				string vSizeStr = Lingua.FineBytesLengthString(fFileSize, Lingua.EnFineBytesLength.ShortUnit);
				vSizeInfo = "Размер: " + vSizeStr;
			}
			theSizeInfo.Text = vSizeInfo;
			theSizeInfo.Refresh();
		}

		//---------------------------------------------------------------------------------

		private void theText_SelectionChanged(object sender, EventArgs e) {
			// Fires on every caret move, including moves made by code while loading;
			// RefreshPosInfo blanks the label while busy.
			RefreshPosInfo();
		}

		private void RefreshPosInfo() {
			string vPosInfo = " ";
			if (!fIsBusy && fIsTextVisible) {
				int vSelStart = theText.SelectionStart;
				int vSelEnd = theText.SelectionStart + theText.SelectionLength;

				int vLine = 0;
				int vCol = 0;
				if (theText.SelectionLength==0) {
					GetRtfLineAndColumn(theText, vSelStart, out vLine, out vCol);
					vPosInfo = "Строка " + (vLine+1).ToString() + ", кол. " + (vCol+1);
				} else {
					int vLine2 = 0;
					int vCol2 = 0;
					GetRtfLineAndColumn(theText, vSelStart, out vLine, out vCol);
					GetRtfLineAndColumn(theText, vSelEnd, out vLine2, out vCol2);
					vPosInfo = "[" + (vLine+1).ToString() + ":" + (vCol+1).ToString() + "- " + (vLine2+1).ToString() + ":" + (vCol2+1).ToString() + "]";
				}
			}
			thePosInfo.Text = vPosInfo;
			thePosInfo.Refresh();
		}

		/// <summary>
		/// Line and column are 0-based. WordWrap is off in the designer, so a line here is a line
		/// of the text, not a wrapped screen row.
		/// </summary>
		private void GetRtfLineAndColumn(RichTextBox aControl, int aPos, out int rLine, out int rColumn) {
			int vLine = aControl.GetLineFromCharIndex(aPos);
			int vLineFirstChar = aControl.GetFirstCharIndexFromLine(vLine);
			int vColumn = aPos-vLineFirstChar;
			rLine = vLine;
			rColumn = vColumn;
		}

		//---------------------------------------------------------------------------------

		private void RefreshRunButtons() {
			// All buttons are disabled when there is no usable file; otherwise each type enables
			// its own set. Search is enabled only for XML, matching RunSearch, which works only in
			// the browser view.
			bool vButUnavailable = fViewMode==EnViewMode.None || fViewMode==EnViewMode.Error
				|| fCurrentItem.FileName.IsNullOrEmpty();

			if (vButUnavailable) {
				theOpenFolder.Enabled = false;
				theRunXmlSpy.Enabled = false;
				theRunNotepad.Enabled = false;
				theRunXmlNotepad.Enabled = false;
				theRunNotepadPlus.Enabled = false;
				theRunWordpad.Enabled = false;
				theOpenInBrowser.Enabled = false;
				theOpenInIE.Enabled = false;
				theSearch.Enabled = false;
				return;
			}

			switch (fFileType) {
				case EnWebFileType.None:
					theOpenFolder.Enabled = true;
					theRunXmlSpy.Enabled = false;
					theRunNotepad.Enabled = true;
					theRunXmlNotepad.Enabled = false;
					theRunNotepadPlus.Enabled = true;
					theRunWordpad.Enabled = true;
					theOpenInBrowser.Enabled = false;
					theOpenInIE.Enabled = false;
					theSearch.Enabled = false;
					break;
				case EnWebFileType.Xml:
					theOpenFolder.Enabled = true;
					theRunXmlSpy.Enabled = true;
					theRunNotepad.Enabled = true;
					theRunXmlNotepad.Enabled = true;
					theRunNotepadPlus.Enabled = true;
					theRunWordpad.Enabled = true;
					theOpenInBrowser.Enabled = true;
					theOpenInIE.Enabled = true;
					theSearch.Enabled = true;
					break;
				case EnWebFileType.Text:
					theOpenFolder.Enabled = true;
					theRunXmlSpy.Enabled = false;
					theRunNotepad.Enabled = true;
					theRunXmlNotepad.Enabled = false;
					theRunNotepadPlus.Enabled = true;
					theRunWordpad.Enabled = true;
					theOpenInBrowser.Enabled = false;
					theOpenInIE.Enabled = false;
					theSearch.Enabled = false;
					break;
				case EnWebFileType.Picture:
					theOpenFolder.Enabled = true;
					theRunXmlSpy.Enabled = false;
					theRunNotepad.Enabled = false;
					theRunXmlNotepad.Enabled = false;
					theRunNotepadPlus.Enabled = false;
					theRunWordpad.Enabled = false;
					theOpenInBrowser.Enabled = true;
					theOpenInIE.Enabled = true;
					theSearch.Enabled = false;
					break;
				default:
					theOpenFolder.Enabled = true;
					theRunXmlSpy.Enabled = false;
					theRunNotepad.Enabled = false;
					theRunXmlNotepad.Enabled = false;
					theRunNotepadPlus.Enabled = false;
					theRunWordpad.Enabled = false;
					theOpenInBrowser.Enabled = false;
					theOpenInIE.Enabled = false;
					theSearch.Enabled = false;
					break;
			}
		}

		private void theOpenFolder_Click(object sender, EventArgs e) {
			DoOpenFolder();
		}

		/// <summary>
		/// Opens the containing folder with the file selected, using explorer's /select switch. A
		/// missing folder gets a message, and a failed start is ignored.
		/// </summary>
		private void DoOpenFolder() {
			if (fCurrentItem.FileName.IsNullOrEmpty()) return;
			string vPath = Stuff.SplitFileName(fCurrentItem.FileName, EnSplitFilePart.Path);
			if (vPath.IsNullOrEmpty()) return;

			if (!Directory.Exists(vPath)) {
				OiDialogs.InfoMsgBox("Папка " + vPath + " не найдена.", Text);
				return;
			}

			try {
				Process.Start("explorer.exe", "/select," + fCurrentItem.FileName);
			} catch {
			}
		}


		private void theRunXmlSpy_Click(object sender, EventArgs e) {
			DoRunXmlSpy();
		}

		/// <summary>
		/// Looks up the editor's installation folder in the registry and its executable inside it;
		/// if either is missing, the user gets an info message instead.
		/// </summary>
		private void DoRunXmlSpy() {
			string vXmlSpyFileName = Stuff.GetRegValue_String(true, @"SOFTWARE\Altova\XML Spy\Setup", "InstallationDirectory", null,
				StuffRegistry.None);
			if (vXmlSpyFileName.NotNullOrEmpty()) {
				vXmlSpyFileName = Path.Combine(vXmlSpyFileName, "xmlspy.exe");
				if (!File.Exists(vXmlSpyFileName))
					vXmlSpyFileName = null;
			}

			if (vXmlSpyFileName.IsNullOrEmpty()) {
				OiDialogs.InfoMsgBox("На вашем компьютере не удалось обнаружить программу Altova Xml Spy.\r\n\r\nЕсли Altova Xml Spy будет установлена, то можно будет открыть созданный XML-файл в этой программе.", Text);
				return;
			}

			RunProcessMaximized(vXmlSpyFileName, "\"" + fCurrentItem.FileName + "\"");
		}

		private void theRunNotepad_Click(object sender, EventArgs e) {
			DoRunNotepad();
		}

		/// <summary>
		/// Notepad is started directly, with the file name passed unquoted.
		/// </summary>
		private void DoRunNotepad() {
			Process.Start("notepad.exe", fCurrentItem.FileName);
		}

		private void theRunXmlNotepad_Click(object sender, EventArgs e) {
			RunXmlNotepad();
		}

		/// <summary>
		/// The registry command for this editor's verb on XML files is cut down to its program path
		/// by GetFirstShellToken, then checked for existence.
		/// </summary>
		private void RunXmlNotepad() {
			string vXmlNotepad = Stuff.GetRegValue_String(Registry.ClassesRoot,
				@"xmlfile\shell\edit.XmlNotepad.2007\Command",
				"", null);
			if (vXmlNotepad.NotNullOrEmpty()) {
				vXmlNotepad = GetFirstShellToken(vXmlNotepad);
				if (vXmlNotepad.NotNullOrEmpty() && !File.Exists(vXmlNotepad))
					vXmlNotepad = null;
			}

			if (vXmlNotepad.IsNullOrEmpty()) {
				OiDialogs.InfoMsgBox("На вашем компьютере не удалось обнаружить программу Xml Notepad 2007.\r\n\r\nЕсли Xml Notepad будет установлена, то можно будет открыть созданный XML-файл в этой программе.", Text);
				return;
			}

			RunProcessMaximized(vXmlNotepad, "\"" + fCurrentItem.FileName + "\"");
		}

		private void theRunNotepadPlus_Click(object sender, EventArgs e) {
			DoRunNotepadPlus();
		}

		/// <summary>
		/// The App Paths entry is read from both the native and the Wow6432Node registry branch;
		/// the native one wins when both point to existing files.
		/// </summary>
		private void DoRunNotepadPlus() {
			string vNotepadPlus = Stuff.GetRegValue_String(true, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\notepad++.exe",
				"", null, StuffRegistry.DontSearchWow6432);
			string vNotepadPlus2 = Stuff.GetRegValue_String(true, @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\notepad++.exe",
				"", null, StuffRegistry.DontSearchWow6432);

			if (vNotepadPlus.NotNullOrEmpty() && !File.Exists(vNotepadPlus)) {
				vNotepadPlus = null;
			}

			if (vNotepadPlus2.NotNullOrEmpty() && !File.Exists(vNotepadPlus2)) {
				vNotepadPlus2 = null;
			}

			if (vNotepadPlus.IsNullOrEmpty() && vNotepadPlus2.IsNullOrEmpty()) {
				OiDialogs.InfoMsgBox("На вашем компьютере не удалось обнаружить программу Notepad++.\r\n\r\nЕсли Notepad++ будет установлена, то можно будет открыть созданный XML-файл в этой программе.", Text);
				return;
			}

			if (vNotepadPlus.IsNullOrEmpty() && vNotepadPlus2.NotNullOrEmpty()) {
				vNotepadPlus = vNotepadPlus2;
			}

			RunProcessMaximized(vNotepadPlus, "\"" + fCurrentItem.FileName + "\"");
		}

		private void theRunWordpad_Click(object sender, EventArgs e) {
			DoRunWordpad();
		}

		/// <summary>
		/// The open command may contain environment variables, which are expanded before the
		/// program path is cut out of it.
		/// </summary>
		private void DoRunWordpad() {
			string vWordpad = Stuff.GetRegValue_String(true, @"SOFTWARE\Classes\Applications\wordpad.exe\shell\open\command",
				"", null, StuffRegistry.None);
			if (vWordpad.NotNullOrEmpty()) {
				vWordpad = Environment.ExpandEnvironmentVariables(vWordpad);
				//-- получим путь к программе
				vWordpad = GetFirstShellToken(vWordpad);
				if (vWordpad.NotNullOrEmpty() && !File.Exists(vWordpad))
					vWordpad = null;
			}

			if (vWordpad.IsNullOrEmpty()) {
				OiDialogs.InfoMsgBox("На вашем компьютере не удалось обнаружить программу WordPad.\r\n\r\nЕсли WordPad будет установлена, то можно будет открыть созданный XML-файл в этой программе.", Text);
				return;
			}

			RunProcessMaximized(vWordpad, "\"" + fCurrentItem.FileName + "\"");
		}

		private void theOpenInBrowser_Click(object sender, EventArgs e) {
			OpenInDefaultBrowser();
		}

		private void OpenInDefaultBrowser() {
			string vBrowser = Stuff.GetRegValue_String(Microsoft.Win32.Registry.ClassesRoot,
				@"http\shell\open\command",
				"", null);
			if (vBrowser.NotNullOrEmpty()) {
				vBrowser = Environment.ExpandEnvironmentVariables(vBrowser);

				if (vBrowser.IndexOf("%1")>=0) {
					string vPart1, vPart2;
					SplitFirstShellToken(vBrowser, out vPart1, out vPart2);

					string vFullFileName = null;
					try {
						vFullFileName = new Uri(fCurrentItem.FileName).AbsoluteUri;
					} catch (UriFormatException) {
						OiDialogs.ErrorMsgBox("Не удалось открыть в браузере по умолчанию файл " + fCurrentItem.FileName + ".", Text);
						return;
					}

					vPart2 = vPart2.Replace("%1", vFullFileName);
					RunProcessMaximized(vPart1, vPart2);
				} else {
					RunProcessMaximized(vBrowser, "\"" + fCurrentItem.FileName + "\"");
				}
			}
		}

		private void theOpenInIE_Click(object sender, EventArgs e) {
			OpenInInternetExplorer();
		}

		/// <summary>
		/// Passes only the executable name and leaves finding it to the system; a failed start is
		/// ignored in RunProcessMaximized.
		/// </summary>
		private void OpenInInternetExplorer() {
			RunProcessMaximized("iexplore.exe", "\"" + fCurrentItem.FileName + "\"");
		}

		/// <summary>
		/// Returns the first space-separated token of a command line, keeping spaces inside double
		/// quotes and removing all quotes. Example: "C:\Program Files\App\app.exe" "%1" yields
		/// C:\Program Files\App\app.exe. A blank string yields null; a string with no unquoted
		/// space is returned whole without quotes.
		/// </summary>
		private static string GetFirstShellToken(string aStr) {
			aStr = aStr.XTrim();
			if (aStr.IsNullOrEmpty()) return null;
			var vForC = false;
			for (int i = 0; i < aStr.Length; i++) {
				switch (aStr[i]) {
					case '"':
						vForC = !vForC;
						break;
					case ' ':
						if (!vForC) {
							return aStr.Left(i).DeleteChar('"');
						}
						break;
				}
			}
			return aStr.DeleteChar('"');
		}

		/// <summary>
		/// Same scan as GetFirstShellToken, but also returns the rest after the separating space,
		/// untrimmed and with its quotes intact. Example: "C:\App\b.exe" -url "%1" gives
		/// C:\App\b.exe and -url "%1". Without an unquoted space, rPart2 is null.
		/// </summary>
		private static void SplitFirstShellToken(string aStr, out string rPart1, out string rPart2) {
			aStr = aStr.XTrim();
			rPart1 = aStr;
			rPart2 = null;
			if (aStr.IsNullOrEmpty()) return;
			var vForC = false;
			for (int i = 0; i < aStr.Length; i++) {
				switch (aStr[i]) {
					case '"':
						vForC = !vForC;
						break;
					case ' ':
						if (!vForC) {
							rPart1 = aStr.Left(i).DeleteChar('"');
							rPart2 = aStr.XSubstring(i+1);
							return;
						}
						break;
				}
			}
			rPart1 = aStr.DeleteChar('"');
			rPart2 = null;
		}

		/// <summary>
		/// Starts the program maximized; any exception from Process.Start is swallowed, so a failed
		/// launch shows nothing.
		/// </summary>
		private void RunProcessMaximized(string aProcess, string aCommand) {
			ProcessStartInfo vStartInfo = new ProcessStartInfo(aProcess, aCommand);
			vStartInfo.WindowStyle = ProcessWindowStyle.Maximized;
			try {
				Process.Start(vStartInfo);
			} catch {
			}
		}

		//---------------------------------------------------------------------------------

		private string ReadFileTextPatrially(string aFileName, int aMaxBytesCount, Encoding aEncoding) {
			// Reads at most aMaxBytesCount bytes from the start of the file and decodes them. The
			// decoder's replacement string is empty, so bytes that do not form a whole character,
			// such as a multi-byte UTF-8 character cut at the limit, are dropped instead of
			// turning into replacement marks. An empty file gives null.
			var vEncoding = System.Text.Encoding.GetEncoding(aEncoding.CodePage,
				new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));

			var vContent = new byte[aMaxBytesCount];
			int vRead = 0;
			using (FileStream vSource = new FileStream(aFileName, FileMode.Open, FileAccess.Read)) {
				vRead = vSource.Read(vContent, 0, aMaxBytesCount);
				vSource.Close();
			}
			if (vRead>0) {
				string vResult = vEncoding.GetString(vContent, 0, vRead);
				vContent = null;
				return vResult;
			} else {
				vContent = null;
				return null;
			}
		}

		//---------------------------------------------------------------------------------

		private void SetBusyStatus(bool aIsBusy) {
			// Sets the busy flag and redraws both info labels at once, so they go blank during
			// loading and are filled again afterwards.
			fIsBusy = aIsBusy;
			RefreshPosInfo();
			RefreshSizeInfo();
			thePosInfo.Refresh();
			theSizeInfo.Refresh();
		}

		private void SetStatusText(string aString) {
			// Empty text becomes a single space; Refresh repaints at once so the label updates
			// before the load that follows.
			theStatus.Text = Stuff.CaseNullOrEmpty(aString, " ");
			theStatus.Refresh();
		}

		/// <summary>
		/// Focus goes to the first visible pane in the order browser, text, PDF, and otherwise to
		/// the split container; exceptions are ignored.
		/// </summary>
		private void MoveFocusAwayFromFileList() {
			try {
				if (fIsWebVisible)
					theWeb.Focus();
				else if (fIsTextVisible)
					theText.Focus();
				else if (fIsPdfVisible)
					thePdf.Focus();
				else
					theVSplitContainer.Focus();
			} catch {
			}
		}
		//---------------------------------------------------------------------------------

		private void theViewXsdResults_CheckedChanged(object sender, EventArgs e) {
			// Checks run the first time the toggle is switched on; later switches only lay out the
			// panes again. Unlike the view toggles, this handler does not consult fRefreshing.
			if (theViewXsdResults.Checked && !fIsXsdCheckPerformed) {
				XsdCheckAllFiles();
			}
			RefreshPanes();
		}

		/// <summary>
		/// Checks every item under a progress window, then marks the check as done and forces a
		/// reload so the current item's new rows are bound. Setting Checked at the end raises
		/// CheckedChanged again, but the flag is already set, so no second check runs.
		/// </summary>
		private void XsdCheckAllFiles() {
			ProgressManager.Execute(delegate (IProgressBlock x) {
				x.IsProgressBarVisible = true;
				PerformXsdCheckAllFiles(x);
			}, "Проверка файлов ...", null, true);

			fIsXsdCheckPerformed = true;
			RefreshFileContent(true);
			if (!theViewXsdResults.Checked)
				theViewXsdResults.Checked = true;
		}

		private void PerformXsdCheckAllFiles(IProgressBlock aProgress) {
			foreach (var vItem in fItems.IterateWithProgress(aProgress)) {
				XsdCheckItem(vItem);
			}
		}

		/// <summary>
		/// Rebuilds the item's rows from scratch. Undetected and non-XML files get one info row and
		/// stay unmarked, so their grid pane stays hidden. Detected XML files are marked before the
		/// remaining tests, so a missing file, a missing schema name or a missing schema file still
		/// shows up as a row.
		/// </summary>
		private void XsdCheckItem(TItem aItem) {
			string vSchemaFullName = null;

			aItem.IsXsdChecked = false;
			aItem.Errors = new List<TErrorRow>();

			if (!aItem.IsFormatDetected) {
				aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для файла данного формата не предусмотрена проверка по схеме." });
				return;
			}

			if (aItem.FileType!=EnWebFileType.Xml) {
				aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для данного файла не предусмотрена проверка по схеме." });
				return;
			}

			//-- для файлов, успешно прошедших проверку, установим признак наличия протокола
			aItem.IsXsdChecked = true;

			if (aItem.FileName.NotNullOrEmpty() && !File.Exists(aItem.FileName)) {
				aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Error, CMessage = "Не найден файл " + aItem.FileName + "." });
				return;
			}
			if (aItem.Schema.IsNullOrEmpty()) {
				aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для данного файла не предусмотрена проверка по схеме." });
				return;
			}

			// The schema name is resolved inside the folder returned by
			// TemplateProvider.GetSchemaFilesFolder.
			vSchemaFullName = Path.Combine(TemplateProvider.GetSchemaFilesFolder(), aItem.Schema);
			if (!File.Exists(vSchemaFullName)) {
				aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Error, CMessage = "Не найден файл схемы форматно-логического контроля " + vSchemaFullName + "." });
				return;
			}

			var vResult = SchemaChecker.CheckFileByVsaxLight(aItem.FileName, vSchemaFullName, true, 100);

			// A result without errors gives one info row naming the schema. Otherwise each checker
			// error becomes a row, followed by a closing row naming the schema. A null result
			// leaves the list empty while the item stays marked.
			if (vResult!=null) {
				if (vResult.Errors.IsNullOrEmpty()) {
					aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Ошибок и замечаний не найдено. Для проверки использована схема: " + aItem.Schema });
				} else {
					foreach (var vErrorItem in vResult.Errors) {
						aItem.Errors.Add(new TErrorRow {XsdError=vErrorItem });
					}
					if (aItem.Schema.NotNullOrEmpty()) {
						aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для проверки использована схема: " + aItem.Schema });
					}
				}
			}
		}

		/// <summary>
		/// Builds an item from a finished schema check, with CheckMethod set to Schematron. Without
		/// a critical error it is marked as checked and gets rows as in XsdCheckItem; with one it
		/// gets a single Fatal row carrying the critical text and is not marked.
		/// </summary>
		private TItem CreateItemFromScResult(SchemaCheckResult aScResult) {
			var vResult = new TItem {
				FileName = aScResult.FileName
				, Schema = aScResult.SchemaFileName
				, CheckMethod = SchemaCheckMethod.Schematron
			};
			vResult.Errors = new List<TErrorRow>();

			if (aScResult.CriticalError.IsNullOrEmpty()) {
				vResult.IsXsdChecked = true;
				if (aScResult.Errors.NotNullOrEmpty()) {
					foreach (var vErrorItem in aScResult.Errors) {
						vResult.Errors.Add(new TErrorRow { XsdError = vErrorItem });
					}
					if (vResult.Schema.NotNullOrEmpty()) {
						vResult.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для проверки использована схема: " + vResult.Schema });
					}
				} else {
					vResult.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Ошибок и замечаний не найдено. Для проверки использована схема: " + vResult.Schema });
				}
			} else {
				vResult.IsFormatDetected = false;
				vResult.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Fatal, CMessage = aScResult.CriticalError });
			}

			return vResult;
		}

		/// <summary>
		/// Acts only once per item: when Errors is already set, nothing is added. The item is
		/// marked as checked, and each exchange error becomes a row followed by a row naming the
		/// schema, or a single info row when the list is null or empty.
		/// </summary>
		private void AddErrorsFromExchangeErrors(TItem aItem, ExchangeErrorsList aErrors) {
			if (aItem.Errors==null) {
				aItem.Errors = new List<TErrorRow>();
				aItem.IsXsdChecked = true;
				if (aErrors!=null && aErrors.Count>0) {
					foreach (var vErrorItem in aErrors.Errors) {
						aItem.Errors.Add(new TErrorRow { ExError = vErrorItem });
					}
					if (aItem.Schema.NotNullOrEmpty()) {
						aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Для проверки использована схема: " + aItem.Schema });
					}
				} else {
					aItem.Errors.Add(new TErrorRow { CLevel = ErrorLevel.Info, CMessage = "Ошибок и замечаний не найдено. Для проверки использована схема: " + aItem.Schema });
				}
			}
		}

		//---------------------------------------------------------------------------------

		private void BuildLinesMap(RichTextBox aText) {
			fLinesMap = new List<int>();

			if (aText==null) return;

			int vIndex = -1;
			while(true) {
				vIndex++;
				int vLineChar = aText.GetFirstCharIndexFromLine(vIndex);
				if (vLineChar<0) 
					return;
				fLinesMap.Add(vLineChar);
			}
		}

		/// <summary>
		/// Builds the same kind of map by scanning a string, counting \r\n, \r and \n each as one
		/// break. Example: "a\r\nb\n" gives [0, 3, 5], the last entry marking the empty line after
		/// the final break; an empty string gives [0].
		/// </summary>
		private void BuildLinesMap_Old(string aText) {
			fLinesMap = new List<int>();

			if (aText==null) return;

			var vOffset = 0;
			int vLen = aText.Length;
			if (vLen==0) {
				fLinesMap.Add(0);
				return;
			}
			while (vOffset<vLen) {
				fLinesMap.Add(vOffset);
				while (vOffset<vLen) {
					var vChar = aText[vOffset];
					if (vChar=='\r' || vChar=='\n') break;
					vOffset++;
				}
				if (vOffset<vLen && aText[vOffset]=='\r') vOffset++;
				if (vOffset<vLen && aText[vOffset]=='\n') vOffset++;
			}
			if (vLen>0) {
				if (aText[vLen-1]=='\r' || aText[vLen-1]=='\n') {
					fLinesMap.Add(vLen);
				}
			}
		}
		//---------------------------------------------------------------------------------

		private void SetLineAndColInText(int aLine, int aCol) {
			if (fLinesMap.IsNullOrEmpty()) return;

			int vOffset = 0;
			int vLen = fLinesMap[fLinesMap.Count-1];
			if (aLine<=fLinesMap.Count) {
				vOffset = fLinesMap[aLine-1];
				vOffset = vOffset + aCol - 1;
				if (vOffset>vLen) {
					vOffset = vLen;
				}
			} else {
				vOffset = vLen;
			}

			try {
				theText.Focus();
			} catch {
			}
			theText.SelectionStart = vOffset;
			theText.SelectionLength = 0;
		}

		//---------------------------------------------------------------------------------

		private void theXsdListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
			// Only double clicks act. With the text pane hidden, the user is told to switch to the
			// text view; otherwise the focused row is used, and rows lacking a row or a column
			// number are ignored.
			if (!fIsTextVisible) {
				if (e.Clicks>1) {
					MessageBox.Show("Если перейти на вкладку Вид «Текст»,\n\r"
						+ "то можно найти место ошибки в файле\n\r"
						+ "по двойному клику мыши.",
						Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			} else {
				if (e.Clicks>1) {
					var vData = theXsdListView.GetFocusedRow() as TErrorRow;
					if (vData==null) return;
					if (vData.VRowNum==null || vData.VColNum==null) return;

					int vLine = vData.VRowNum.Denull();
					int vCol = vData.VColNum.Denull();
					SetPositionAndHighlightText(vLine, vCol, vData.VMessage);
				}
			}
		}


		/// <summary>
		/// Tints the whole line at aLine light red, puts the caret at aCol and, if the line reaches
		/// that column, marks a stretch starting there in bold dark red. The stretch is the longest
		/// prefix of the text from aCol that the message contains both as it is and wrapped in
		/// double quotes.
		/// </summary>
		private void SetPositionAndHighlightText(int aLine, int aCol, string aMessage) {
			try {
				theText.Focus();
			} catch {
			}
			// The line must lie in 1..fLinesMap.Count before fLinesMap is indexed; a grid row that
			// carries a line number past the end of the mapped text does nothing here.
			if (aLine>0 && aLine<=fLinesMap.Count) {
				//-- устанавливаем выделение строки целиком
				int vLineStartCharIndex = 0; int vLineCharLen = 0;
				// A line's length runs up to the next line start, or to the end of the text for
				// the last mapped line.
				vLineStartCharIndex = fLinesMap[aLine-1];
				if (aLine<fLinesMap.Count)
					vLineCharLen = fLinesMap[aLine]-vLineStartCharIndex;
				else
					vLineCharLen = theText.Text.Length-vLineStartCharIndex;

				theText.SelectionStart = vLineStartCharIndex;
				theText.SelectionLength = vLineCharLen;
				var vFoundStr = theText.SelectedText;

				theText.SelectionBackColor = Color.FromArgb(255, 235, 235);
				theText.SelectionLength = 0;

				int vCol = aCol;
				if (vCol>0) {
					theText.SelectionStart = vLineStartCharIndex + vCol - 1;

					if (vFoundStr.Length>=vCol) {
						//-- определим длину поля
						var vStr = vFoundStr.Substring(vCol-1);
						var vSubStr = "";
						var i = -1;
						// If no prefix qualifies, the loop ends on the one-character prefix, and
						// that single character is marked.
						for (int vIndex = vStr.Length; vIndex>0; vIndex--) {
							vSubStr = vStr.Left(vIndex);
							i = aMessage.IndexOf(vSubStr, StringComparison.Ordinal);
							if (i>=0 && aMessage.IndexOf("\"" + vSubStr + "\"", StringComparison.Ordinal)>=0) {
								//-- определен длина и первое вхождение поля
								break;
							}
						}

						// When the found name is directly followed by =" the stretch is widened by
						// the value: the longest prefix from the opening quote that occurs in the
						// message and ends with a quote. Example: line <Doc Name="X1">, caret at
						// Name, message Attribute "Name" has invalid value "X1". The name step
						// gives Name, the value step gives "X1", and Name="X1" (9 characters) is
						// marked.
						if (i>=0 && vStr.Length>vSubStr.Length+2 && vStr.Substring(vSubStr.Length, 2)=="=\"") {
							var vSubStr2 = vStr.Substring(vSubStr.Length+1);
							var vSubStr3 = "";
							var i2 = -1;
							for (int vIndex = vSubStr2.Length; vIndex>0; vIndex--) {
								vSubStr3 = vSubStr2.Left(vIndex);
								i2 = aMessage.IndexOf(vSubStr3, StringComparison.Ordinal);
								if (i2>=0 && vSubStr3.Right(1)=="\"") {
									//-- определен длина ключевого поля для подчеркивания
									vSubStr = vSubStr + '=' + vSubStr3;
									break;
								}
							}
						}

						// Length, color and font are applied in turn to the same selection;
						// setting the length back to 0 leaves just a caret.
						theText.SelectionLength = vSubStr.Length;
						theText.SelectionColor = Color.FromArgb(180, 0, 0);
						theText.SelectionFont = new Font(theText.Font, FontStyle.Bold);
						theText.SelectionLength = 0;
					}
				}
			}
		}

		//---------------------------------------------------------------------------------
		// Поиск
		//---------------------------------------------------------------------------------

		private bool RunSearch() {
			// Search runs only in the browser view: focus, DoEvents to let the focus change be
			// processed, then the browser's own search. It returns true only when the search
			// started, which lets KeyDown mark Ctrl+F as handled; for an XML file shown only as
			// text, a hint about the XML view appears instead.
			if (fIsWebVisible) {
				try {
					theWeb.Focus();
					Application.DoEvents();
					theWeb.RunSearch();
					return true;
				} catch {
				}
			} else {
				if (fViewMode==EnViewMode.TextAndWeb) {
					MessageBox.Show("Если перейти на вкладку Вид «Xml»,\n\r"
						+ "то можно воспользоваться поиском по контексту.",
						Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			return false;
		}

		//---------------------------------------------------------------------------------

		private void PilotXmlViewerForm_KeyDown(object sender, KeyEventArgs e) {
			// KeyPreview is on in the designer, so the form sees Ctrl+F before the focused
			// control; the key passes on when search did not start.
			if ((e.KeyCode == Keys.F) && (e.Modifiers == Keys.Control)) {
				if (RunSearch())
					e.Handled = true;
			}
		}

		//---------------------------------------------------------------------------------

		private void theSearch_Click(object sender, EventArgs e) {
			// The result is not needed here; when search did not start, RunSearch has already
			// shown a hint or done nothing.
			RunSearch();
		}

		//---------------------------------------------------------------------------------
	}
}
