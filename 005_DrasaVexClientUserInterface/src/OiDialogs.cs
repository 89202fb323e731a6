/*
 * Static helpers that show message boxes and file or folder pickers with default captions. The
 * plain message boxes pass through IntMessageBox, which picks DevExpress XtraMessageBox or
 * WinForms MessageBox from StyleOfMsgBox. IntMessageBox and the file and folder pickers run inside
 * ExecuteDialogSafe, which marshals the call onto the thread of the form registered with
 * SetUIThreadForm and hides the wait form while the dialog is open. The pickers can read a
 * remembered folder from SettingsStorage under a caller-given key and store the chosen folder back
 * under that key. GreenInfoMsgBox and CustomMsgBox call XtraMessageBox directly, so they run on
 * the calling thread and do not hide the wait form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface {
    public static class OiDialogs {
        /// <summary>
        /// Selects the library that IntMessageBox uses; Standard and any other value not equal to
        /// DevExpress fall into the default branch and use WinForms MessageBox.
        /// </summary>
        public enum StyleOfMB {
            Standard,
            DevExpress
        }

        /// <summary>
        /// The lambdas in IntMessageBox read this when they run, so a change affects every later
        /// message box; the static constructor starts it at DevExpress.
        /// </summary>
        public static StyleOfMB StyleOfMsgBox { get; set; }

        /// <summary>
        /// Owner window for every message box in this class; it is set once in the static
        /// constructor and never reassigned, so a main form opened after the class is first used is
        /// not picked up.
        /// </summary>
        private static IWin32Window _owner;

        /// <summary>
        /// Runs once, before the first use of any member, so the lock object and the owner exist
        /// before any dialog is shown.
        /// </summary>
        static OiDialogs() {
            fUIThreadForm = null;
            fUILock = new object();
            StyleOfMsgBox = StyleOfMB.DevExpress;
            // The OpenForms indexer matches a form by its Name property and yields null when no
            // open form has that name, in which case the boxes have no explicit owner.
            _owner = Application.OpenForms["MainForm"];
        }

        /// <summary>
        /// A null or empty title is replaced with a default caption; the button result is discarded
        /// because OK is the only button.
        /// </summary>
        public static void ErrorMsgBox(string aMessage, string aTitle = null) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Ошибка";
            }
            IntMessageBox(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Same as ErrorMsgBox except for the Stop icon.
        /// </summary>
        public static void CriticalErrorMsgBox(string aMessage, string aTitle = null) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Ошибка";
            }
            IntMessageBox(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Shows only an OK button with the Information icon, under a default caption when no title
        /// is given.
        /// </summary>
        public static void InfoMsgBox(string aMessage, string aTitle = null) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Информация";
            }
            IntMessageBox(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only for DialogResult.Yes; every other result counts as false. The default
        /// button is passed through to the overload of IntMessageBox that takes it.
        /// </summary>
        public static bool YesNoMsgBox(string aMessage, string aTitle = null, MessageBoxDefaultButton aDefaultButton = MessageBoxDefaultButton.Button1) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Вопрос";
            }
            var _rez = IntMessageBox(aMessage, aTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, aDefaultButton);
            return _rez == DialogResult.Yes;
        }

        /// <summary>
        /// Returns the raw DialogResult so the caller can tell Cancel apart from No.
        /// </summary>
        public static DialogResult YesNoCancelMsgBox(string aMessage, string aTitle = null, MessageBoxDefaultButton aDefaultButton = MessageBoxDefaultButton.Button1) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Вопрос";
            }
            return IntMessageBox(aMessage, aTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, aDefaultButton);
        }

        /// <summary>
        /// Returns true only for DialogResult.OK; Cancel and any other result give false.
        /// </summary>
        public static bool OkCancelMsgBox(string aMessage, string aTitle = null, MessageBoxDefaultButton aDefaultButton = MessageBoxDefaultButton.Button1) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Вопрос";
            }
            var _rez = IntMessageBox(aMessage, aTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, aDefaultButton);
            return _rez == DialogResult.OK;
        }

        /// <summary>
        /// Отображает MessageBox с отладочной информацией.
        /// </summary>
        /// <param name="aMessage">Текст сообщения.</param>
        /// <param name="aTitle">Заголовок окна</param>
        public static void DebugMsgBox(string aMessage, string aTitle = null) {
            // MessageBoxIcon.None shows the box without any icon.
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Debug";
            }
            IntMessageBox(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Отображает MessageBox с зеленым значком и информацией.
        /// </summary>
        /// <param name="aMessage">Текст сообщения.</param>
        /// <param name="aTitle">Заголовок окна</param>
        public static void GreenInfoMsgBox(string aMessage, string aTitle = null) {
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Информация";
            }
            // Builds the icon from a bitmap resource on every call.
            var ico = Icon.FromHandle(Properties.Resources.green_checked_32.GetHicon());

            // A single OK button; the owner is the one captured by the static constructor.
            var _args = new XtraMessageBoxArgs {
                Text = aMessage,
                Caption = aTitle,
                Buttons = new[] { DialogResult.OK },
                Icon = ico,
                Owner = _owner
            };
            XtraMessageBox.Show(_args);
        }

        /// <summary>
        /// Отображает MessageBox с кастомными кнопками, замещающими стандартные.
        /// </summary>
        /// <param name="aMessage">Текст сообщения.</param>
        /// <param name="aTitle">Заголовок окна</param>
        /// <param name="dRez">Массив с кнопками</param>
        /// <param name="ico">Иконка</param>
        public static DialogResult CustomMsgBox(string aMessage, string aTitle, DialogResult[] dRez, Icon ico) {
            // Without a title the caption falls back to "Debug", the same default as DebugMsgBox.
            if (Stuff.IsNullOrEmpty(aTitle)) {
                aTitle = "Debug";
            }


            // The buttons come straight from the caller's array, and the returned DialogResult is
            // the one bound to the button that was clicked.
            var _args = new XtraMessageBoxArgs {
                Text = aMessage,
                Caption = aTitle,
                Buttons = dRez,
                Icon = ico,
                Owner = _owner
            };

            return XtraMessageBox.Show(_args);
        }

        /// <summary>
        /// Used by the boxes with only an OK button; the wrapping in ExecuteDialogSafe runs the
        /// Show call on the UI thread with the wait form hidden.
        /// </summary>
        private static DialogResult IntMessageBox(string aMessage, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon) {
            return ExecuteDialogSafe(() => {
                switch (StyleOfMsgBox) {
                    case StyleOfMB.DevExpress:
                        return XtraMessageBox.Show(_owner, aMessage, aCaption, aButtons, aIcon);
                    default:
                        return MessageBox.Show(_owner, aMessage, aCaption, aButtons, aIcon);
                }
            });
        }

        /// <summary>
        /// Used by the question boxes so the caller's choice of default button reaches both
        /// libraries.
        /// </summary>
        private static DialogResult IntMessageBox(string aMessage, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon, MessageBoxDefaultButton aDefaultButton) {
            return ExecuteDialogSafe(() => {
                switch (StyleOfMsgBox) {
                    case StyleOfMB.DevExpress:
                        return XtraMessageBox.Show(_owner, aMessage, aCaption, aButtons, aIcon, aDefaultButton);
                    default:
                        return MessageBox.Show(_owner, aMessage, aCaption, aButtons, aIcon, aDefaultButton);
                }
            });
        }

        /// <summary>
        /// Отображает диалоговое окно, предназначенное для запроса имени файла для сохранения данных.
        /// </summary>
        /// <param name="aCaption">Заголовок окна</param>
        /// <param name="aFilter">Фильтр имён файлов, которые отображаются в окне (например, "Все файлы|*.*")</param>
        /// <param name="aFileName">Имя файла по умолчанию</param>
        /// <param name="aRestoreLastFolderName">Ключ в хранилище настроек для восстановления предыдущей папки (добавляется к имени приложения) - если не заполнен, то не используется</param>
        /// <param name="aOwner">Родительское окно</param>
        /// <param name="aInitialFolder">Папка по умолчанию</param>
        public static string AskFileNameForSaving(string aCaption, string aFilter, string aFileName, string aRestoreLastFolderName = null, IWin32Window aOwner = null, string aInitialFolder = null) {
            // Returns the chosen full path, or an empty string when the dialog is cancelled or the
            // name is blank.
            return ExecuteDialogSafe(() => IntAskFileNameForSaving(aCaption, aFilter, aFileName, aRestoreLastFolderName, aOwner, aInitialFolder));
        }

        /// <summary>
        /// Fills in the default caption and filter, replaces the initial folder with the remembered
        /// one when a key is given, shows the dialog, normalises the result to a path or "", and
        /// saves the chosen file's folder under the key.
        /// </summary>
        private static string IntAskFileNameForSaving(string aCaption, string aFilter, string aFileName, string aRestoreLastFolderName, IWin32Window aOwner, string aInitialFolder) {
            string _res = "";

            if (Stuff.IsNullOrEmpty(aCaption)) {
                aCaption = "Укажите имя файла";
            }

            if (Stuff.IsNullOrEmpty(aFilter)) {
                aFilter = "Все файлы|*";
            }

            if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                // The caller's initial folder is passed along as the second argument, and whatever
                // storage returns becomes the dialog's initial directory.
                aInitialFolder = SettingsStorage.GetLastFolder(aRestoreLastFolderName, aInitialFolder);
            }

            using (var _dialog = new SaveFileDialog()) {
                _dialog.AutoUpgradeEnabled = true;
                // The target file usually does not exist yet, so only its folder has to exist;
                // OverwritePrompt asks before an existing file is replaced.
                _dialog.CheckFileExists = false;
                _dialog.CheckPathExists = true;
                _dialog.FileName = aFileName;
                _dialog.Filter = aFilter;
                _dialog.InitialDirectory = aInitialFolder;
                _dialog.OverwritePrompt = true;
                // Without a key, the process's current directory is put back after the dialog
                // closes; with a key, the folder is tracked in settings instead.
                _dialog.RestoreDirectory = Stuff.IsNullOrEmpty(aRestoreLastFolderName);
                _dialog.ShowHelp = false;
                _dialog.Title = aCaption;
                _dialog.ValidateNames = true;

                DialogResult _dlgRez;
                // The caller's owner is used here, not the _owner field; without one, ShowDialog
                // falls back to the active window.
                if (aOwner != null) {
                    _dlgRez = _dialog.ShowDialog(aOwner);
                }
                else {
                    _dlgRez = _dialog.ShowDialog();
                }

                // Only OK yields a name, and a whitespace-only name is treated like a cancel.
                if (_dlgRez == DialogResult.OK) {
                    _res = _dialog.FileName;
                    if (Stuff.IsNullOrWhiteSpace(_res)) {
                        _res = "";
                    }
                }

                // Returning inside the using block still disposes the dialog.
                if (Stuff.IsNullOrEmpty(_res)) {
                    return "";
                }

                // Stores the folder of the chosen file, e.g. "C:\Data\report.xlsx" is stored as
                // "C:\Data"; nothing is stored when GetDirectoryName gives null or an empty
                // string.
                if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                    var _folderName = Path.GetDirectoryName(_res);
                    if (!Stuff.IsNullOrEmpty(_folderName)) {
                        SettingsStorage.SetLastFolder(aRestoreLastFolderName, _folderName);
                    }
                }
            }
            return _res;
        }

        /// <summary>
        /// Отображает диалоговое окно, предназначенное для запроса имени файла для открытия данных.
        /// </summary>
        /// <param name="aCaption">Заголовок окна</param>
        /// <param name="aFilter">Фильтр имён файлов, которые отображаются в окне (например, "Все файлы|*.хх")</param>
        /// <param name="aFileName">Имя файла по умолчанию</param>
        /// <param name="aRestoreLastFolderName">Ключ в хранилище настроек для восстановления предыдущей папки (добавляется к имени приложения) - если не заполнен, то не используется</param>
        /// <param name="aOwner">Родительское окно</param>
        /// <param name="aInitialFolder">Папка по умолчанию</param>
        public static string AskFileNameForOpening(string aCaption, string aFilter, string aFileName, string aRestoreLastFolderName, IWin32Window aOwner = null, string aInitialFolder = null) {
            // Returns the chosen full path, or an empty string when the dialog is cancelled.
            return ExecuteDialogSafe(() => IntAskFileNameForOpening(aCaption, aFilter, aFileName, aRestoreLastFolderName, aOwner, aInitialFolder));
        }

        /// <summary>
        /// Follows the same steps as IntAskFileNameForSaving, with an OpenFileDialog that allows
        /// one file and has no overwrite prompt.
        /// </summary>
        private static string IntAskFileNameForOpening(string aCaption, string aFilter, string aFileName, string aRestoreLastFolderName, IWin32Window aOwner, string aInitialFolder) {
            string _res = "";

            if (Stuff.IsNullOrEmpty(aCaption)) {
                aCaption = "Укажите имя файла";
            }

            if (Stuff.IsNullOrEmpty(aFilter)) {
                aFilter = "Все файлы|*";
            }

            if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                aInitialFolder = SettingsStorage.GetLastFolder(aRestoreLastFolderName, aInitialFolder);
            }

            using (var _dialog = new OpenFileDialog()) {
                _dialog.Multiselect = false;
                _dialog.AutoUpgradeEnabled = true;
                // The file must already exist, so a typed name of a missing file cannot be
                // confirmed.
                _dialog.CheckFileExists = true;
                _dialog.CheckPathExists = true;
                _dialog.FileName = aFileName;
                _dialog.Filter = aFilter;
                _dialog.InitialDirectory = aInitialFolder;
                _dialog.RestoreDirectory = Stuff.IsNullOrEmpty(aRestoreLastFolderName);
                _dialog.ShowHelp = false;
                _dialog.Title = aCaption;
                _dialog.ValidateNames = true;

                DialogResult _dlgRez;
                if (aOwner != null) {
                    _dlgRez = _dialog.ShowDialog(aOwner);
                }
                else {
                    _dlgRez = _dialog.ShowDialog();
                }

                if (_dlgRez == DialogResult.OK) {
                    _res = _dialog.FileName;
                    if (Stuff.IsNullOrWhiteSpace(_res)) {
                        _res = "";
                    }
                }

                if (Stuff.IsNullOrEmpty(_res)) {
                    return "";
                }

                if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                    var _folderName = Path.GetDirectoryName(_res);
                    if (!Stuff.IsNullOrEmpty(_folderName)) {
                        SettingsStorage.SetLastFolder(aRestoreLastFolderName, _folderName);
                    }
                }
            }
            return _res;
        }

        /// <summary>
        /// Отображает диалоговое окно, предназначенное для запроса имени нескольких файлов для открытия данных.
        /// </summary>
        /// <param name="aCaption">Заголовок окна</param>
        /// <param name="aFilter">Фильтр имён файлов, которые отображаются в окне (например, "Все файлы|*.*")</param>
        /// <param name="aRestoreLastFolderName">Ключ в хранилище настроек для восстановления предыдущей папки (добавляется к имени приложения) - если не заполнен, то не используется</param>
        /// <param name="aOwner">Родительское окно</param>
        /// <param name="aInitialFolder">Папка по умолчанию</param>
        public static string[] AskFileNamesForOpening(string aCaption, string aFilter, string aRestoreLastFolderName, IWin32Window aOwner = null, string aInitialFolder = null) {
            // Returns the chosen paths, or null when the dialog is cancelled; callers check for
            // null, never for an empty array.
            return ExecuteDialogSafe(() => IntAskFileNamesForOpening(aCaption, aFilter, aRestoreLastFolderName, aOwner, aInitialFolder));
        }

        /// <summary>
        /// Follows the same steps as IntAskFileNameForOpening, but with multiple selection and no
        /// preset file name.
        /// </summary>
        private static string[] IntAskFileNamesForOpening(string aCaption, string aFilter, string aRestoreLastFolderName, IWin32Window aOwner, string aInitialFolder) {
            string[] _res = null;

            if (Stuff.IsNullOrEmpty(aCaption)) {
                aCaption = "Укажите файлы";
            }

            if (Stuff.IsNullOrEmpty(aFilter)) {
                aFilter = "Все файлы|*";
            }

            if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                aInitialFolder = SettingsStorage.GetLastFolder(aRestoreLastFolderName, aInitialFolder);
            }

            using (var _dialog = new OpenFileDialog()) {
                _dialog.Multiselect = true;
                _dialog.AutoUpgradeEnabled = true;
                _dialog.CheckFileExists = true;
                _dialog.CheckPathExists = true;
                _dialog.Filter = aFilter;
                _dialog.InitialDirectory = aInitialFolder;
                _dialog.RestoreDirectory = Stuff.IsNullOrEmpty(aRestoreLastFolderName);
                _dialog.ShowHelp = false;
                _dialog.Title = aCaption;
                _dialog.ValidateNames = true;

                DialogResult _dlgRez;
                if (aOwner != null) {
                    _dlgRez = _dialog.ShowDialog(aOwner);
                }
                else {
                    _dlgRez = _dialog.ShowDialog();
                }

                _res = null;
                if (_dlgRez == DialogResult.OK) {
                    // An empty FileNames array is turned into null, so null is the only result
                    // that means nothing was chosen.
                    _res = _dialog.FileNames;
                    if (_res != null && _res.Length == 0) {
                        _res = null;
                    }
                }

                if (_res == null) {
                    return null;
                }

                if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                    // The remembered folder is taken from the first selected path only.
                    var _folderName = Path.GetDirectoryName(_res[0]);
                    if (!Stuff.IsNullOrEmpty(_folderName)) {
                        SettingsStorage.SetLastFolder(aRestoreLastFolderName, _folderName);
                    }
                }
            }
            return _res;
        }

        /// <summary>
        /// Отображает диалоговое окно, предназначенное для выбора папки.
        /// </summary>
        /// <param name="aCaption">Текстовое описание окна</param>
        /// <param name="aFolderName">Имя папки, отображаемой по умолчанию</param>
        /// <param name="aRestoreLastFolderName">Ключ в хранилище настроек для восстановления предыдущей папки (добавляется к имени приложения) - если не заполнен, то не используется</param>
        /// <param name="aShowNewFolderButton">Флаг активности кнопки "Создать папку"</param>
        /// <param name="aOwner">Родительское окно</param>
        public static string AskFolderName(string aCaption, string aFolderName, string aRestoreLastFolderName, bool aShowNewFolderButton = true, IWin32Window aOwner = null) {
            // Returns the chosen folder, or an empty string when the dialog is cancelled or the
            // path is blank.
            return ExecuteDialogSafe(() => IntAskFolderName(aCaption, aFolderName, aRestoreLastFolderName, aShowNewFolderButton, aOwner));
        }

        /// <summary>
        /// Unlike the file pickers, there is no default caption: the description is set only when
        /// aCaption is non-empty.
        /// </summary>
        private static string IntAskFolderName(string aCaption, string aFolderName, string aRestoreLastFolderName, bool aShowNewFolderButton, IWin32Window aOwner) {
            string _res = "";

            if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                // The remembered folder replaces aFolderName and becomes the preselected path.
                aFolderName = SettingsStorage.GetLastFolder(aRestoreLastFolderName, aFolderName);
            }

            using (var _dialog = new FolderBrowserDialog()) {
                if (Stuff.NotNullOrEmpty(aCaption)) {
                    _dialog.Description = aCaption;
                }
                _dialog.ShowNewFolderButton = aShowNewFolderButton;
                _dialog.SelectedPath = aFolderName;

                DialogResult _dlgRez;
                if (aOwner != null) {
                    _dlgRez = _dialog.ShowDialog(aOwner);
                }
                else {
                    _dlgRez = _dialog.ShowDialog();
                }

                if (_dlgRez == DialogResult.OK) {
                    // A whitespace-only path is treated like a cancel.
                    _res = _dialog.SelectedPath;
                    if (Stuff.IsNullOrWhiteSpace(_res)) {
                        _res = "";
                    }
                }

                if (Stuff.IsNullOrEmpty(_res)) {
                    return "";
                }

                if (!Stuff.IsNullOrEmpty(aRestoreLastFolderName)) {
                    // Stores the selected folder itself, not its parent as the file pickers do.
                    SettingsStorage.SetLastFolder(aRestoreLastFolderName, _res);
                }
            }
            return _res;
        }

        /// <summary>
        /// Form whose thread InvokeInMainThread marshals onto; while it is null or disposed, work
        /// runs on the caller's thread.
        /// </summary>
        private static Form fUIThreadForm;
        /// <summary>
        /// Guards only the swap in SetUIThreadForm; reads elsewhere take no lock.
        /// </summary>
        private static readonly object fUILock;

        /// <summary>
        /// Swaps in a new form and returns the previous one so the caller can restore it; e.g.
        /// setting A when nothing is set returns null, and then setting B returns A.
        /// </summary>
        public static Form SetUIThreadForm(Form aNewValue) {
            Form _res = null;
            lock (fUILock) {
                _res = fUIThreadForm;
                fUIThreadForm = aNewValue;
            }
            return _res;
        }

        /// <summary>
        /// Reads the field without taking the lock.
        /// </summary>
        public static Form GetUIThreadForm() {
            return fUIThreadForm;
        }

        /// <summary>
        /// A null action is ignored. With no live registered form, or when already on that form's
        /// thread, the action runs at once; otherwise Control.Invoke runs it on the form's thread
        /// and blocks until it ends, and an exception raised there is rethrown to the caller.
        /// </summary>
        public static void InvokeInMainThread(Action aAction) {
            if (aAction == null) {
                return;
            }
            // Copied to a local so a concurrent SetUIThreadForm cannot swap the form between the
            // disposal check and the Invoke.
            var _form = fUIThreadForm;
            if (_form == null || _form.IsDisposed) {
                aAction();
            }
            else {
                if (_form.InvokeRequired) {
                    _form.Invoke(aAction);
                }
                else {
                    aAction();
                }
            }
        }

        /// <summary>
        /// Runs the action on the UI thread with the wait form hidden; the object from
        /// WaitFormManager.Hide is disposed when the action ends, even if it throws.
        /// </summary>
        public static void ExecuteDialogSafe(Action aAction) {
            InvokeInMainThread(() => {
                using (var _w = WaitFormManager.Hide()) {
                    aAction();
                }
            });
        }

        /// <summary>
        /// The result is captured in a local from inside the lambda; because Invoke blocks, the
        /// value is set before the method returns it.
        /// </summary>
        public static T ExecuteDialogSafe<T>(Func<T> aAction) {
            // Stays default(T), e.g. null for a string, if the action throws before assigning it.
            var dRes = default(T);
            InvokeInMainThread(() => {
                using (var _w = WaitFormManager.Hide()) {
                    dRes = aAction();
                }
            });
            return dRes;
        }
    }
}
