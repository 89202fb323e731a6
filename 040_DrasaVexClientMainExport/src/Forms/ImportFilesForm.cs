/*
 * Shows a modal dialog that collects a list of files to import and three import options, and
 * returns them as an ImportFilesOptions. Execute creates and disposes the form, and IntExecute
 * restores the saved option values, refreshes the controls and shows the dialog. Only on OK does
 * it assemble the result and save the options back. The file list lives in fFiles, the same list
 * instance the grid is bound to, and the add and delete handlers change it between BeginUpdate and
 * EndUpdate. A nesting counter (fRefreshLocksCount) holds off RefreshControls during bulk updates,
 * and the last unlock triggers one refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Helpers;
using DrasaVex.Client.Main.Export.Properties;

namespace DrasaVex.Client.Main.Export.Forms
{
   public partial class ImportFilesForm : XtraForm
   {
      #region Отображение и инициализация

      /// <summary>
      /// Returns true only when the dialog closes with OK; otherwise rOptions stays null. The using
      /// block disposes the form after IntExecute returns.
      /// </summary>
      public static bool Execute (out ImportFilesOptions rOptions)
      {
         using (var dForm = new ImportFilesForm())
         {
            return dForm.IntExecute(out rOptions);
         }
      }

      /// <summary>
      /// Key under which SettingsStorage keeps this dialog's saved choices.
      /// </summary>
      const string cFormName = nameof(ImportFilesForm);

      /// <summary>
      /// Rows of the grid, each holding a full path; AddFiles keeps paths unique without regard to
      /// case.
      /// </summary>
      readonly List<FileNameItem> fFiles = new List<FileNameItem>();

      /// <summary>
      /// The combo helpers map each entry to the int value of an enum, and AssembleValues casts it
      /// back.
      /// </summary>
      DxComboBoxHelper<int> fAlreadyExists;
      DxComboBoxHelper<int> fImportedDocsStatus;

      private ImportFilesForm ()
      {
         // The counter is raised around InitializeComponent so RefreshControls does nothing while
         // controls are being built. The direct decrement brings it back to zero without
         // triggering a refresh.
         fRefreshLocksCount++;
         InitializeComponent();
         fRefreshLocksCount--;

         fAlreadyExists = new DxComboBoxHelper<int>(theAlreadyExistsAction);
         var dItems1 = new DxComboBoxItems<int>();
         dItems1.Add((int)(ImportDocAlreadyExistsAction.DontImport), "Не загружать такие документы");
         dItems1.Add((int)(ImportDocAlreadyExistsAction.AskUser), "Задавать вопрос пользователю");
         dItems1.Add((int)(ImportDocAlreadyExistsAction.OverwriteInworking), "Загружать, заменяя содержимое присутствующего в базе документа");
         fAlreadyExists.SetItems(dItems1);

         fImportedDocsStatus = new DxComboBoxHelper<int>(theStatus);
         var dItems2 = new DxComboBoxItems<int>();
         dItems2.Add((int)(ImportedDocStatus.Inworking), "В работе");
         dItems2.Add((int)(ImportedDocStatus.Completed), "Готов к сдаче");
         dItems2.Add((int)(ImportedDocStatus.Delivered), "Сдан");
         fImportedDocsStatus.SetItems(dItems2);

         // Binds the grid to the same list instance that AddFiles and theDeleteFile_Click modify.
         fFiles.Clear();
         theFiles.DataSource = fFiles;
      }

      /// <summary>
      /// Saved values are applied before ShowDialog, and StorePersistent runs only after OK, so
      /// Cancel leaves the stored choices unchanged.
      /// </summary>
      bool IntExecute (out ImportFilesOptions rOptions)
      {
         rOptions = null;
         RestorePersistent();
         DistributeValues();
         RefreshControls();
         var dDialogResult = ShowDialog();
         if (dDialogResult == DialogResult.OK)
         {
            rOptions = new ImportFilesOptions();
            AssembleValues(rOptions);
            StorePersistent();
            return true;
         }
         return false;
      }

      void StorePersistent ()
      {
         using (var dSettings = SettingsStorage.DialogSettings(cFormName))
         {
            dSettings.SetValue("AlreadyExistsAction", fAlreadyExists.SelectedKey);
            dSettings.SetValue("ImportedStatus", fImportedDocsStatus.SelectedKey);
            dSettings.SetValue("PreferBigDocs", thePreferBigDocs.Checked);
         }
      }

      void RestorePersistent ()
      {
         LockRefresh();
         using (var dSettings = SettingsStorage.DialogSettings(cFormName))
         {
            // Defaults apply when nothing is stored yet: AskUser, Inworking and an unchecked box.
            fAlreadyExists.SelectedKey = dSettings.GetInt("AlreadyExistsAction", (int)ImportDocAlreadyExistsAction.AskUser);
            fImportedDocsStatus.SelectedKey = dSettings.GetInt("ImportedStatus", (int)ImportedDocStatus.Inworking);
            thePreferBigDocs.Checked = dSettings.GetBool("PreferBigDocs", false);
         }
         UnlockRefresh();
      }

      /// <summary>
      /// Only locks and unlocks, so its effect is one RefreshControls call once the counter is back
      /// to zero.
      /// </summary>
      void DistributeValues ()
      {
         LockRefresh();
         UnlockRefresh();
      }

      /// <summary>
      /// Files receives the full paths (FileName), not the displayed LocalFileName. The list is
      /// cleared first so that a reused record does not accumulate entries.
      /// </summary>
      void AssembleValues (ImportFilesOptions aRecord)
      {
         aRecord.AlreadyExistsAction = (ImportDocAlreadyExistsAction)fAlreadyExists.SelectedKey;
         aRecord.ImportedStatus = (ImportedDocStatus)fImportedDocsStatus.SelectedKey;
         aRecord.PreferBigDocs = thePreferBigDocs.Checked;
         aRecord.Files.Clear();
         foreach (var dItem in fFiles)
         {
            aRecord.Files.Add(dItem.FileName);
         }
      }

      /// <summary>
      /// OK needs at least one file, Delete at least one selected row, and View exactly one
      /// selected row. Example: with 3 files and 2 selected, OK and Delete are enabled, View is
      /// disabled, and the label reads "Выбрано файлов: 3", since it shows fFiles.Count.
      /// </summary>
      void RefreshControls ()
      {
         if (!IsRefreshLocked())
         {
            bool dEnableOK = false;
            bool dEnableView = false;
            bool dEnableDelete = false;

            if (fFiles.Count > 0)
            {
               // Если хотя бы один файл введён
               dEnableOK = true;

               var dSelectedRowsCount = theFilesView.SelectedRowsCount;

               // Если хотя бы один документ выбран, открываем доступ к кнопке "Удалить"
               if (dSelectedRowsCount > 0)
               {
                  dEnableDelete = true;
               }

               // Если выбран ровно один документ, открываем доступ к кнопке "Просмотреть"
               if (dSelectedRowsCount == 1)
               {
                  dEnableView = true;
               }
            }

            theDeleteFile.Enabled = dEnableDelete;
            theViewFile.Enabled = dEnableView;
            theOK.Enabled = dEnableOK;

            if (fFiles.Count > 0)
            {
               theSelectedInfo.Text = "Выбрано файлов: " + fFiles.Count;
            }
            else
            {
               theSelectedInfo.Text = null;
            }
         }
      }

      /// <summary>
      /// Lock and unlock pairs may nest; only the unlock that brings the count to zero calls
      /// RefreshControls.
      /// </summary>
      private int fRefreshLocksCount;

      void LockRefresh ()
      {
         fRefreshLocksCount++;
      }

      void UnlockRefresh ()
      {
         fRefreshLocksCount--;
         if (fRefreshLocksCount == 0)
         {
            RefreshControls();
         }
      }

      bool IsRefreshLocked () => fRefreshLocksCount > 0;

      #endregion

      #region Обработчики событий

      void theOK_Click (object sender, EventArgs e)
      {
         if (ValidateForm())
         {
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      bool ValidateForm ()
      {
         return true;
      }
      #endregion

      /// <summary>
      /// Compares paths after XToLowerInvariant, so adding "C:\A\NO_1.xml" while "c:\a\no_1.XML" is
      /// listed changes nothing. Repeats within the same batch are also dropped, because fFiles
      /// grows during the loop.
      /// </summary>
      private void AddFiles (IEnumerable<string> aFileNames)
      {
         theFiles.BeginUpdate();
         try
         {
            foreach (var dFileName in aFileNames)
            {
               var dUncased = dFileName.XToLowerInvariant();
               if (fFiles.FindIndex(t => t.FileName.XToLowerInvariant() == dUncased) < 0)
               {
                  fFiles.Add(new FileNameItem(dFileName));
               }
            }
         }
         finally
         {
            theFiles.EndUpdate();
         }
         RefreshControls();
      }

      /// <summary>
      /// Row object of the grid; LocalFileName and Folder match the columns' FieldName values and
      /// are recomputed from FileName on each read.
      /// </summary>
      internal class FileNameItem
      {
         public string FileName { get; set; }
         public string LocalFileName
         {
            // Uses SplitFileName with NameAndExt for the file-name column.
            get { return FileName.SplitFileName(EnSplitFilePart.NameAndExt); }
         }

         public string Folder
         {
            // Uses SplitFileName with Path for the folder column.
            get { return FileName.SplitFileName(EnSplitFilePart.Path); }
         }

         public FileNameItem (string aFileName)
         {
            FileName = aFileName;
         }
      }

      private void theAddFiles_Click (object sender, EventArgs e)
      {
         // Filter pairs are "description|patterns" separated by '|', with patterns within a pair
         // separated by ';'. The same "ImportFolder" key is passed as in theAddFolder_Click.
         var dFilter = "Файлы формата ФНС (NO_*.xml;UT*.xml;VO*.xml;o*.txt;77*.*;50*.*;1165050_*.xml)|NO_*.xml;UT*.xml;VO*.xml;o*.txt;77*.*;50*.*;1165050_*.xml|Файлы XML (*.xml)|*.xml|Все файлы (*.*)|*.*";
         var dFileNames = OiDialogs.AskFileNamesForOpening("Укажите файлы для загрузки", dFilter, "ImportFolder");
         // A null result from the dialog adds nothing.
         if (dFileNames == null)
            return;
         AddFiles(dFileNames);
      }

      private void theAddFolder_Click (object sender, EventArgs e)
      {
         var dFolder = OiDialogs.AskFolderName("Укажите папку с файлами для загрузки:", "C:\\", "ImportFolder", true);
         if (dFolder.IsNullOrEmpty())
            return;
         string[] dFiles = null;
         // Searches the folder and all its subfolders using only three of the patterns listed in
         // the file dialog's filter. When Stuff.SafeIO returns false, nothing is added and no
         // further message is shown here.
         if (!Stuff.SafeIO(() => dFiles = ("NO_*.xml;UT*.xml;VO*.xml".Split(';').SelectMany(x => Directory.GetFiles(dFolder, x, SearchOption.AllDirectories)).ToArray()), true))
            return;
         if (dFiles == null || dFiles.Length == 0)
         {
            OiDialogs.InfoMsgBox($"В папке {dFolder} не найдены подходящие для загрузки файлы.\r\nЕсли вы уверены, что это не так, добавьте файлы из папки в список вручную.", "Загрузка");
            return;
         }
         AddFiles(dFiles);
      }

      private List<FileNameItem> GetSelectedFiles ()
      {
         // GetSelectedRows yields grid row handles, which MainView.GetRow turns back into
         // FileNameItem objects.
         var dSelection = theFilesView.GetSelectedRows();
         var dResult = new List<FileNameItem>();
         foreach (var dSelectedIndex in dSelection)
         {
            dResult.Add((FileNameItem)theFiles.MainView.GetRow(dSelectedIndex));
         }
         return dResult;
      }

      private void theDeleteFile_Click (object sender, EventArgs e)
      {
         // Items are collected before anything is removed, because each removal shifts the rows
         // and the row handles would then point at other rows. Matching by reference removes
         // exactly the selected objects, even if two paths differ only in case.
         var dList = GetSelectedFiles();
         theFiles.BeginUpdate();
         try
         {
            foreach (var dItem in dList)
            {
               var dIndex = fFiles.FindIndex(t => object.ReferenceEquals(t, dItem));
               if (dIndex >= 0)
               {
                  fFiles.RemoveAt(dIndex);
               }
            }

            theFilesView.ClearSelection();
         }
         finally
         {
            theFiles.EndUpdate();
         }
      }

      private void theViewFile_Click (object sender, EventArgs e)
      {
         // The View button is already enabled only for a single selection; these checks repeat
         // that rule with a message.
         var dList = GetSelectedFiles();
         if (dList.Count == 0)
         {
            OiDialogs.ErrorMsgBox("Необходимо выбрать файл для просмотра.");
            return;
         }
         if (dList.Count > 1)
         {
            OiDialogs.ErrorMsgBox("Должен быть выбран один файл.");
            return;
         }

         FileViewForm.Execute(dList[0].FileName);
      }

      /// <summary>
      /// Every change of selection re-evaluates which buttons are enabled.
      /// </summary>
      private void theFilesView_SelectionChanged (object sender, DevExpress.Data.SelectionChangedEventArgs e)
      {
         RefreshControls();
      }
   }
}
