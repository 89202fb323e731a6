/*
 * Shows a modal dialog that collects the options for exporting one document to disk: the target
 * folder, a folder-cleanup flag (visible only in development mode), a schema-check flag and sender
 * details edited through a SenderControl. Execute creates and disposes the form, and IntExecute
 * runs the whole sequence: it fills the controls from the document, restores the saved settings,
 * shows the dialog and, on OK, fills an Options object and saves the settings again. OK closes the
 * dialog only after ValidateForm accepts the input. A counter of refresh locks keeps
 * RefreshControls from running while the controls are being filled.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.IO; 
using System.Windows.Forms; 
using DevExpress.XtraEditors; 
using DrasaVex.Client.Main.Common.Records; 
using DrasaVex.Client.Main.Export.Controls; 
using DrasaVex.Client.UserInterface; 
using DrasaVex.CoreLib; 
using DrasaVex.Domain.Enums; 

namespace DrasaVex.Client.Main.Export
   {
   public class ExportOneOptionsForm: XtraForm
      {
      /// <summary>
      /// Settings section shared by StorePersistent and RestorePersistent; renaming it makes
      /// previously saved dialog values unreachable.
      /// </summary>
      private const string cPersistentStorageName = "ExportOptionsForm";

      /// <summary>
      /// Result handed back to the caller and filled by AssembleValues; ExportFolder starts as an
      /// empty string, not null.
      /// </summary>
      public class Options
         {
         public string ExportFolder = "";
         public bool CleanupFolder;
         public bool CheckSchema;
         public SenderProperties Sender = new SenderProperties();

         public Options() {}
         }

      /// <summary> Запуск диалога выгрузки </summary>
      public static bool Execute(DocSlot aDoc, out Options rOptions)
         {
         // The using block disposes the form after the dialog closes, on both the OK and the
         // cancel path.
         using (ExportOneOptionsForm f=new ExportOneOptionsForm())
            {
            return f.IntExecute(aDoc, out rOptions);
            } 
         } 

      /// <summary>
      /// Set per document in IntExecute; it controls the checkbox's Enabled state, whether the
      /// choice is saved and the value of Options.CheckSchema.
      /// </summary>
      private bool fIsSchemaCheckingAllowed = true;

      /// <summary> Запуск диалога выгрузки - внутр.метод </summary>
      private bool IntExecute(DocSlot aDoc, out Options rOptions)
         {
         // rOptions is assigned before anything else, so a cancelled dialog still gives the caller
         // a default Options with an empty folder alongside false.
         rOptions = new Options();
         fDoc = aDoc;
         fNature = fDoc.Stream.Sender.Nature;
         fIsBranch = fDoc.Stream.Sender.IsBranch();
         //
         theCleanupFolder.Visible = B2Stuff.IsDevelopmentMode();
         //
         fIsSchemaCheckingAllowed = Exporter.CanCheckDocument(aDoc.DocForm.FormNum);
         theCheckSchema.Enabled = fIsSchemaCheckingAllowed;
         //
         theDocInfo.Text = aDoc.XxlDescription();
         //
         theSender.PrepareForOperation(SenderControl.EnHostOperation.ExportToDisk);
         // The sender control is prepared for this operation and document before its saved values
         // are restored from the same settings section.
         theSender.PrepareForOneDoc(fDoc);
         //
         RestorePersistent();
         RefreshControls();
         DialogResult nRes=ShowDialog();
         if(nRes == DialogResult.OK)
            {
            // Settings are written only on OK, so cancelling leaves the stored values as they
            // were.
            AssembleValues(rOptions);
            StorePersistent();
            return true;
            } 
         return false; 
         } 

      /// <summary>
      /// Depth of nested LockRefresh calls; RefreshControls does its work only while this is zero.
      /// </summary>
      private int fRefreshLocksCount;

      //
      // CODE ***********************************************************************
      //

      private DrasaVex.Client.Main.Common.Records.DocSlot fDoc;
      private DrasaVex.Domain.Enums.PersonNature fNature;
      private bool fIsBranch;

      /// <summary> Конструктор </summary>
      private ExportOneOptionsForm()
         {
         // Refresh stays locked during designer initialization; the count returns to zero here
         // without a refresh, and IntExecute calls RefreshControls itself later.
         fRefreshLocksCount++;
         InitializeComponent();
         fRefreshLocksCount--;
         }  // ExportOneOptionsForm

      #region Members
      /// <summary> Сохранение выбранных значений перед закрытием диалога </summary>
      private void StorePersistent()
         {
         using (var st = SettingsStorage.DialogSettings(cPersistentStorageName))
            {
            st.SetValue("ExportFolder",theExportFolder.Text);
            st.SetValue("CleanupFolder",theCleanupFolder.Checked);
            // Saving the schema choice only when checking is allowed keeps a forced-off checkbox
            // from overwriting the user's stored preference.
            if (fIsSchemaCheckingAllowed)
               st.SetValue("CheckSchema",theCheckSchema.Checked);
            theSender.StorePersistent(st, null);
            }
         }  // StorePersistent

      /// <summary> Восстановление выбранных значений при открытии диалога </summary>
      private void RestorePersistent()
         {
         LockRefresh();
         using (var st = SettingsStorage.DialogSettings(cPersistentStorageName))
            {
            theExportFolder.Text=st.GetString("ExportFolder","");
            // Outside development mode the cleanup checkbox keeps its designer default of
            // unchecked.
            if(B2Stuff.IsDevelopmentMode())
               theCleanupFolder.Checked=st.GetBool("CleanupFolder",false);
            // The stored value defaults to true; when checking is not allowed the result is false
            // whatever was stored.
            theCheckSchema.Checked=fIsSchemaCheckingAllowed && st.GetBool("CheckSchema",true);
            theSender.RestorePersistent(st, null);
            }
         // If no outer lock is held, the count drops to zero and RefreshControls runs once after
         // all values are in place.
         UnlockRefresh();
         }  // RestorePersistent

      /// <summary> размещение значений выбранных параметров </summary>
      private void DistributeValues()
         {
         // Only effect is the refresh triggered when the count returns to zero.
         LockRefresh();
         UnlockRefresh();
         }  // DistributeValues

      /// <summary> Формирование выходной структуры значенией выбранных параметров </summary>
      private void AssembleValues(Options v)
         {
         v.ExportFolder=theExportFolder.Text;
         // Outside development mode cleanup is always reported as false, whatever the hidden
         // checkbox holds.
         if (B2Stuff.IsDevelopmentMode())
            v.CleanupFolder = theCleanupFolder.Checked;
         else
            v.CleanupFolder=false;
         v.CheckSchema = fIsSchemaCheckingAllowed && theCheckSchema.Checked;
         theSender.AssembleValues(v.Sender);
         }  // AssembleValues

      /// <summary> Авторефреш </summary>
      private void RefreshControls()
         {
         if (!IsRefreshLocked())
            {
            theCheckSchema.Enabled=fIsSchemaCheckingAllowed;
            } 
         }  // RefreshControls
      #endregion

      #region Locking - rules of refresh locking
      /// <summary> Запрос на остановку автоматического рефреша </summary>
      private void LockRefresh()
         {
         fRefreshLocksCount++;
         }  // LockRefresh

      /// <summary> Снятие запрета на автоматический рефреш (только после LockRefresh) </summary>
      private void UnlockRefresh()
         {
         fRefreshLocksCount--;
         // Only the outermost unlock refreshes: with two nested locks, going from 2 to 1 does
         // nothing and going from 1 to 0 calls RefreshControls.
         if (fRefreshLocksCount == 0)
            RefreshControls(); // пошли домой
         } 

      /// <summary> запрашивает - наложен ли запрет на рефреш (!)остановка рефреша! </summary>
      /// <returns></returns>
      private bool IsRefreshLocked()
         {
         return fRefreshLocksCount > 0;
         } 
      #endregion

      #region Event Handlers

      /// <summary> "Выгрузить" </summary>
      private void theOK_Click(object sender, EventArgs e)
         {
         // On failure ValidateForm has already stopped the process and the dialog stays open for
         // correction.
         if (ValidateForm())
            {
            DialogResult=DialogResult.OK;
            Close();
            } 
         } 


      /// <summary>
      /// валидация формы при нажатии Ok (но не только)
      /// и предупреждение, если это нужно ;)
      /// \Wrns{07-03-2012}
      /// </summary>
      /// <returns></returns>
      private bool ValidateForm()
         {
         string cTitle=this.Text;
         string s;
         // Validation works on the same Options that AssembleValues would return on OK.
         var v=new Options();
         AssembleValues(v);
         // A folder made only of spaces is rejected just like an empty one.
         if (Stuff.IsNullOrWhiteSpace(v.ExportFolder))
            {
            OiDialogs.ErrorMsgBox("Не указана папка выгрузки.", null);
            return false;
            } 
         if (!v.Sender.Validate(out s))
            {
            OiDialogs.ErrorMsgBox(s, null);
            return false;
            } 
         // A false result stops validation here without any message from this method.
         if(!theSender.ValidateWarrantSituation(false))
            return false;
         try
            {
            // CreateDirectory also creates missing parent folders and succeeds if the folder
            // already exists; any failure, such as a bad path or denied access, is shown and keeps
            // the dialog open.
            Directory.CreateDirectory(v.ExportFolder);
            }
         catch (Exception ex)
            {
            OiDialogs.ErrorMsgBox("Ошибка создания папки "+v.ExportFolder+":\n"+ex.Message, null);
            return false;
            } 

         // Confirmation is asked only when cleanup is requested in development mode and the
         // folder, which already exists at this point, holds files to remove; answering No keeps
         // the dialog open.
         if(v.CleanupFolder && B2Stuff.IsDevelopmentMode() && Exporter.IsFolderContainFilesToCleanup(v.ExportFolder))
            {
            if(!OiDialogs.YesNoMsgBox("В папке \""+v.ExportFolder+"\" уже присутствуют выгруженные данные.\nПеред повторной выгрузкой в эту же папку все выгруженные ранее данные будут удалены.\n\nПродолжать выгрузку?", null, MessageBoxDefaultButton.Button1))
               return false;
            } 

         return true;
         }  // ValidateForm

      /// <summary> "Выбор..." папки для выгрузки </summary>
      private void theBrowseExportFolder_Click(object sender, EventArgs e)
         {
         // A null or empty result, as from a cancelled folder picker, leaves the current path
         // unchanged.
         string s=OiDialogs.AskFolderName("Укажите папку для выгрузки",theExportFolder.Text,"ExportFolder",true,null);
         if (Stuff.NotNullOrEmpty(s))
            theExportFolder.Text=s;
         }  // theBrowseExportFolder_Click
      #endregion Event Handlers

      #region Win Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
         {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportOneOptionsForm));
         theBottomPanel = new DevExpress.XtraEditors.PanelControl();
         theCancel = new DevExpress.XtraEditors.SimpleButton();
         theOK = new DevExpress.XtraEditors.SimpleButton();
         theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
         theCleanupFolder = new DevExpress.XtraEditors.CheckEdit();
         theCheckSchema = new DevExpress.XtraEditors.CheckEdit();
         theBrowseExportFolder = new DevExpress.XtraEditors.SimpleButton();
         theExportFolder = new DevExpress.XtraEditors.TextEdit();
         labelControl1 = new DevExpress.XtraEditors.LabelControl();
         theDocInfo = new DevExpress.XtraEditors.MemoEdit();
         theSelectedInfo = new DevExpress.XtraEditors.LabelControl();
         theSender = new DrasaVex.Client.Main.Export.Controls.SenderControl();
         ((System.ComponentModel.ISupportInitialize)(theBottomPanel)).BeginInit();
         theBottomPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(theBottomSeparator)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(theCleanupFolder.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(theCheckSchema.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(theExportFolder.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(theDocInfo.Properties)).BeginInit();
         SuspendLayout();
         // 
         // theBottomPanel
         // 
         theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         theBottomPanel.Controls.Add(theCancel);
         theBottomPanel.Controls.Add(theOK);
         theBottomPanel.Controls.Add(theBottomSeparator);
         theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         theBottomPanel.Location = new System.Drawing.Point(0, 471);
         theBottomPanel.Name = "theBottomPanel";
         theBottomPanel.Size = new System.Drawing.Size(731, 59);
         theBottomPanel.TabIndex = 2;
         // 
         // theCancel
         // 
         theCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right));
         theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         theCancel.Image = (Image)resources.GetObject("theCancel.Image");
         theCancel.Location = new System.Drawing.Point(604, 15);
         theCancel.Name = "theCancel";
         theCancel.Size = new System.Drawing.Size(115, 32);
         theCancel.TabIndex = 6;
         theCancel.Text = "Отменить";
         // 
         // theOK
         // 
         theOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right));
         theOK.Image = (Image)resources.GetObject("theOK.Image");
         theOK.Location = new System.Drawing.Point(474, 15);
         theOK.Name = "theOK";
         theOK.Size = new System.Drawing.Size(115, 32);
         theOK.TabIndex = 5;
         theOK.Text = "Выгрузить";
         theOK.Click += new System.EventHandler(theOK_Click);
         // 
         // theBottomSeparator
         // 
         theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
         theBottomSeparator.Location = new System.Drawing.Point(0, 0);
         theBottomSeparator.Name = "theBottomSeparator";
         theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
         theBottomSeparator.Size = new System.Drawing.Size(731, 10);
         theBottomSeparator.TabIndex = 3;
         theBottomSeparator.TabStop = false;
         // 
         // theCleanupFolder
         // 
         theCleanupFolder.Location = new System.Drawing.Point(129, 206);
         theCleanupFolder.Name = "theCleanupFolder";
         theCleanupFolder.Properties.Caption = "Очищать папку перед выгрузкой";
         theCleanupFolder.Size = new System.Drawing.Size(587, 19);
         theCleanupFolder.TabIndex = 3;
         theCleanupFolder.Visible = false;
         // 
         // theCheckSchema
         // 
         theCheckSchema.Location = new System.Drawing.Point(129, 179);
         theCheckSchema.Name = "theCheckSchema";
         theCheckSchema.Properties.Caption = "Производить форматно-логический контроль выгружаемого файла";
         theCheckSchema.Size = new System.Drawing.Size(587, 19);
         theCheckSchema.TabIndex = 2;
         // 
         // theBrowseExportFolder
         // 
         theBrowseExportFolder.Image = (Image)resources.GetObject("theBrowseExportFolder.Image");
         theBrowseExportFolder.Location = new System.Drawing.Point(620, 138);
         theBrowseExportFolder.Name = "theBrowseExportFolder";
         theBrowseExportFolder.Size = new System.Drawing.Size(96, 26);
         theBrowseExportFolder.TabIndex = 1;
         theBrowseExportFolder.Text = "Выбор ...";
         theBrowseExportFolder.Click += new System.EventHandler(theBrowseExportFolder_Click);
         // 
         // theExportFolder
         // 
         theExportFolder.Location = new System.Drawing.Point(129, 141);
         theExportFolder.Name = "theExportFolder";
         theExportFolder.Size = new System.Drawing.Size(486, 20);
         theExportFolder.TabIndex = 0;
         // 
         // labelControl1
         // 
         labelControl1.Location = new System.Drawing.Point(12, 144);
         labelControl1.Name = "labelControl1";
         labelControl1.Size = new System.Drawing.Size(111, 13);
         labelControl1.TabIndex = 34;
         labelControl1.Text = "Папка для выгрузки: ";
         // 
         // theDocInfo
         // 
         theDocInfo.Location = new System.Drawing.Point(12, 31);
         theDocInfo.MinimumSize = new System.Drawing.Size(0, 50);
         theDocInfo.Name = "theDocInfo";
         theDocInfo.Properties.ReadOnly = true;
         theDocInfo.Size = new System.Drawing.Size(704, 93);
         theDocInfo.TabIndex = 10;
         // 
         // theSelectedInfo
         // 
         theSelectedInfo.Location = new System.Drawing.Point(12, 12);
         theSelectedInfo.Name = "theSelectedInfo";
         theSelectedInfo.Size = new System.Drawing.Size(196, 13);
         theSelectedInfo.TabIndex = 32;
         theSelectedInfo.Text = "Сведения о выгружаемом документе: ";
         // 
         // theSender
         // 
         theSender.Location = new System.Drawing.Point(11, 243);
         theSender.Name = "theSender";
         theSender.Size = new System.Drawing.Size(705, 222);
         theSender.TabIndex = 4;
         // 
         // ExportOneOptionsForm
         // 
         AcceptButton = theOK;
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         CancelButton = theCancel;
         ClientSize = new System.Drawing.Size(731, 530);
         Controls.Add(theBottomPanel);
         Controls.Add(theSender);
         Controls.Add(theCleanupFolder);
         Controls.Add(theCheckSchema);
         Controls.Add(theBrowseExportFolder);
         Controls.Add(theExportFolder);
         Controls.Add(labelControl1);
         Controls.Add(theDocInfo);
         Controls.Add(theSelectedInfo);
         FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         Icon = (Icon)resources.GetObject("$this.Icon");
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "ExportOneOptionsForm";
         ShowInTaskbar = false;
         StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         Text = "Выгрузка документа на диск";
         ((System.ComponentModel.ISupportInitialize)(theBottomPanel)).EndInit();
         theBottomPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(theBottomSeparator)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(theCleanupFolder.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(theCheckSchema.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(theExportFolder.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(theDocInfo.Properties)).EndInit();
         ResumeLayout(false);
         PerformLayout();
         }
      #endregion

      private IContainer components;
      private DevExpress.XtraEditors.PanelControl theBottomPanel;
      private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
      private DevExpress.XtraEditors.SimpleButton theCancel;
      private DevExpress.XtraEditors.SimpleButton theOK;
      private DevExpress.XtraEditors.CheckEdit theCleanupFolder;
      private DevExpress.XtraEditors.CheckEdit theCheckSchema;
      private DevExpress.XtraEditors.SimpleButton theBrowseExportFolder;
      private DevExpress.XtraEditors.TextEdit theExportFolder;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraEditors.MemoEdit theDocInfo;
      private DevExpress.XtraEditors.LabelControl theSelectedInfo;
      private SenderControl theSender;

      }
   }
