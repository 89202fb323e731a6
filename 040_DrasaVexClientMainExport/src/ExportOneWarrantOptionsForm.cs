/*
 * Shows a modal dialog that collects an export folder and a schema-check flag, and returns them as
 * a TData, or null when the user cancels. Execute creates the form in a using block. IntExecute
 * then loads the last accepted values from dialog settings keyed by cFormName, shows the form, and
 * on OK saves the values back before building the result. The OK button closes the dialog only
 * after ValidateForm finds a non-blank folder that Directory.CreateDirectory can create. Refreshes
 * go through fRefreshing, which is suspended while the designer code runs and while settings are
 * restored.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export
{
  internal class ExportOneWarrantOptionsForm : XtraForm
  {
    private const string cFormName = "ExportOneWarrantOptionsForm";

    private readonly SuspendableAction fRefreshing;

    #region Data class

    /// <summary>
    /// Values handed back to the caller; Folder holds the text box contents exactly as typed.
    /// </summary>
    internal class TData
    {
      public string Folder;
      public bool CheckBySchema;
    }

    #endregion

    /// <summary>
    /// Returns null when the dialog ends with anything other than OK, because IntExecute returns
    /// null in that case.
    /// </summary>
    public static TData Execute()
    {
      return OiDialogs.ExecuteDialogSafe(
        () =>
        {
          using (ExportOneWarrantOptionsForm aForm = new ExportOneWarrantOptionsForm())
            return aForm.IntExecute();
        });
    }

    private TData IntExecute()
    {
      // Settings are loaded before the form is shown, so each call reopens with the folder and
      // flag from the last accepted run.
      RestorePersistent();
      DistributeValues();
      RefreshControls();

      DialogResult aResult = ShowDialog();
      if (aResult == DialogResult.OK)
      {
        // Settings are stored only on OK, so cancelling leaves the previously saved values
        // untouched.
        StorePersistent();
        return AssembleValues();
      }
      return null;
    }

    #region Constructors and destructor

    private ExportOneWarrantOptionsForm()
    {
      // The action is suspended around InitializeComponent so that designer property assignments
      // run while refreshes are held back.
      fRefreshing = new SuspendableAction(IntRefreshControls);
      fRefreshing.Suspend();
      InitializeComponent();
      fRefreshing.Unsuspend();
    }

    #endregion

    #region Persistent

    private void StorePersistent()
    {
      using (SettingsStorage aStorage = SettingsStorage.DialogSettings(cFormName))
      {
        aStorage.SetValue("ExportFolder", theExportFolder.Text);
        aStorage.SetValue("CheckSchema", theCheckSchema.Checked);
      }
    }

    private void RestorePersistent()
    {
      fRefreshing.Suspend();
      using (SettingsStorage aStorage = SettingsStorage.DialogSettings(cFormName))
      {
        // On first use the defaults are an empty folder and an unchecked box, and ValidateForm
        // rejects the empty folder.
        theExportFolder.Text = aStorage.GetString("ExportFolder", "");
        theCheckSchema.Checked = aStorage.GetBool("CheckSchema", false);
      }
      fRefreshing.Unsuspend();
    }

    #endregion

    #region DistributeValues, AssembleValues and RefreshControls

    private void DistributeValues()
    {
      fRefreshing.Suspend();
      fRefreshing.Unsuspend();
    }

    private TData AssembleValues()
    {
      return new TData
      {
        Folder = theExportFolder.Text,
        CheckBySchema = theCheckSchema.Checked
      };
    }

    private void RefreshControls()
    {
      fRefreshing.DoAction();
    }

    private void IntRefreshControls()
    {
    }

    #endregion

    #region Handlers of events

    private void theOK_Click(object sender, EventArgs e)
    {
      if (ValidateForm())
      {
        // theOK has no designer DialogResult, so ShowDialog returns OK only through this line, and
        // a failed validation keeps the dialog open.
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private bool ValidateForm()
    {
      TData aOptions = AssembleValues();
      // A blank folder is rejected before the disk is touched.
      if (aOptions.Folder.IsNullOrWhiteSpace())
      {
        OiDialogs.ErrorMsgBox("Не указана папка выгрузки.", Text);
        return false;
      }

      String aMessage = null;
      // CreateDirectory also succeeds for an existing folder, so this checks the path and creates
      // any missing levels; on failure the error text arrives in aMessage.
      bool aResult = Stuff.SafeIO(() => { Directory.CreateDirectory(aOptions.Folder); }, out aMessage);
      if (!aResult)
      {
        OiDialogs.ErrorMsgBox("Ошибка создания папки " + aOptions.Folder + ":" + "\n" + aMessage, Text);
        return false;
      }

      return true;
    }

    private void theBrowseExportFolder_Click(object sender, EventArgs e)
    {
      // The current text is the starting folder; an empty answer leaves the text box unchanged.
      string aFolder = OiDialogs.AskFolderName("Укажите папку для выгрузки", theExportFolder.Text, "ExportFolder", true, null);
      if (aFolder.NotNullOrEmpty())
        theExportFolder.Text = aFolder;
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    private IContainer components;

    private PanelControl theBottomPanel;
    private SeparatorControl theBottomSeparator;
    private SimpleButton theCancel;
    private SimpleButton theOK;
    private SimpleButton theBrowseExportFolder;
    private TextEdit theExportFolder;
    private LabelControl labelControl1;
    private CheckEdit theCheckSchema;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportOneWarrantOptionsForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theBrowseExportFolder = new DevExpress.XtraEditors.SimpleButton();
      this.theExportFolder = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theCheckSchema = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 103);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(738, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(611, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 1;
      this.theCancel.Text = "Отменить";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(481, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = "Выгрузить";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(738, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theBrowseExportFolder
      // 
      this.theBrowseExportFolder.Image = ((System.Drawing.Image)(resources.GetObject("theBrowseExportFolder.Image")));
      this.theBrowseExportFolder.Location = new System.Drawing.Point(630, 21);
      this.theBrowseExportFolder.Name = "theBrowseExportFolder";
      this.theBrowseExportFolder.Size = new System.Drawing.Size(96, 26);
      this.theBrowseExportFolder.TabIndex = 36;
      this.theBrowseExportFolder.Text = "Выбор ...";
      this.theBrowseExportFolder.Click += new System.EventHandler(this.theBrowseExportFolder_Click);
      // 
      // theExportFolder
      // 
      this.theExportFolder.Location = new System.Drawing.Point(139, 24);
      this.theExportFolder.Name = "theExportFolder";
      this.theExportFolder.Size = new System.Drawing.Size(486, 20);
      this.theExportFolder.TabIndex = 35;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(22, 27);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(111, 13);
      this.labelControl1.TabIndex = 37;
      this.labelControl1.Text = "Папка для выгрузки: ";
      // 
      // theCheckSchema
      // 
      this.theCheckSchema.Location = new System.Drawing.Point(139, 62);
      this.theCheckSchema.Name = "theCheckSchema";
      this.theCheckSchema.Properties.Caption = "Производить форматно-логический контроль выгружаемого файла";
      this.theCheckSchema.Size = new System.Drawing.Size(587, 19);
      this.theCheckSchema.TabIndex = 38;
      // 
      // ExportOneWarrantOptionsForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(738, 162);
      this.Controls.Add(this.theCheckSchema);
      this.Controls.Add(this.theBrowseExportFolder);
      this.Controls.Add(this.theExportFolder);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExportOneWarrantOptionsForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Выгрузка ИСОП";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theExportFolder.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCheckSchema.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
