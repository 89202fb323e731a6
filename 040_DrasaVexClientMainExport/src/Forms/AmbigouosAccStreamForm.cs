/*
 * Shows a modal dialog where the user picks which of several report streams, given by ID, an
 * imported unit should be loaded into. Execute creates and disposes the form, and IntExecute does
 * the work. IntExecute builds one RowItem per ID and binds the rows to the grid. It also writes
 * the unit's file names and subject info into the read-only memo, then shows the dialog. Yes
 * returns the chosen row's stream ID. No skips this document, and Cancel aborts the load. A lock
 * counter suppresses RefreshControls while the form is being built or filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DrasaVex.Client.Main.Export.Helpers;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.Forms
{
  public class AmbigouosAccStreamForm : DevExpress.XtraEditors.XtraForm
  {
    const string cFormName = "AmbigouosAccStreamForm";

    /// <summary>
    /// Returns the dialog result; rAccStreamID holds the chosen ID only on Yes and stays the empty
    /// Guid otherwise.
    /// </summary>
    public static DialogResult Execute (ImportedUnit aImUnit, List<Guid> aAccStreamsIDs, out Guid rAccStreamID)
    {
      using (AmbigouosAccStreamForm lForm = new AmbigouosAccStreamForm())
      {
        return lForm.IntExecute(aImUnit, aAccStreamsIDs, out rAccStreamID);
      }
    }

    #region private section

    /// <summary>
    /// Nesting counter: while it is above zero, RefreshControls returns at once.
    /// </summary>
    private int fRefreshLocksCount;
    /// <summary>
    /// Rows follow the order of aAccStreamsIDs, so a selected grid row index indexes this list
    /// directly.
    /// </summary>
    readonly List<RowItem> fRows = new List<RowItem>();

    DxGridControlHelper xList;

    private AmbigouosAccStreamForm()
    {
      this.fRefreshLocksCount++;
      this.InitializeComponent();
      this.fRefreshLocksCount--;
    }

    private DialogResult IntExecute (ImportedUnit aImUnit, List<Guid> aAccStreamsIDs, out Guid rAccStreamID)
    {
      // The out parameter needs a value on every path; callers get this empty Guid unless the
      // result is Yes.
      rAccStreamID = new Guid();
      // Must be created before ShowDialog, because the click handlers and the Yes branch read the
      // selection through it.
      this.xList = new DxGridControlHelper(this.theList);
      this.DistributeValues(aImUnit, aAccStreamsIDs);
      this.RefreshControls();

      DialogResult lRes = base.ShowDialog();

      switch (lRes)
      {
        case DialogResult.Yes:
          int lRowIndex = xList.GetSelectedRowIndex();
          // Yes is set only after ValidateForm passes or by a double click with index >= 0, so the
          // index here is non-negative.
          rAccStreamID = fRows[lRowIndex].AccStream.ID;
          break;
      }

      return lRes;
    }

    internal class RowItem
    {
      public readonly DrasaVex.Client.Main.Common.Records.ReportStream AccStream;

      public string Name
      {
        get { return AccStream.Caption(); }
      }

      public string TaxpayerName
      {
        get { return AccStream.Sender.Caption(DrasaVex.Client.Main.Common.Records.Person.CaptionType.ShortName, DrasaVex.Client.Main.Common.Records.Person.CaptionInn.Simple); }
      }

      /// <summary>
      /// Loads the record immediately, so N IDs mean N loads before the dialog appears.
      /// </summary>
      public RowItem (Guid aAccStreamID)
      {
        AccStream = DrasaVex.Client.Main.Common.Records.ReportStream.LoadRecord(aAccStreamID);
      }
    }

    private void DistributeValues(ImportedUnit aImUnit, List<Guid> aAccStreamsIDs)
    {
      this.LockRefresh();

      System.Text.StringBuilder lS = null;

      this.fRows.Clear();

      foreach (Guid lGuid in aAccStreamsIDs)
      {
        this.fRows.Add(new RowItem(lGuid));
      }

      this.theList.DataSource = this.fRows;

      lS = new System.Text.StringBuilder();

      // With one file the memo gets a single labelled line; with several, a heading and then one
      // name per line; with none, no file text.
      if (aImUnit.Files.Count > 0)
      {
        if (aImUnit.Files.Count == 1)
        {
          lS.Append(@"Файл: " + aImUnit.Files[0].FileName + "\r\n");
        }
        else
        {
          lS.Append(@"Файлы: ");

          foreach (ImportedFile lIF in aImUnit.Files)
          {
            lS.Append(lIF.FileName + "\r\n");
          }
        }
      }

      if (aImUnit.Doc != null)
      {
        lS.Append(aImUnit.Doc.Subjects.GetLongInfoText());
      }

      theDocInfo.Text = lS.ToString();

      this.UnlockRefresh();
    }

    private void RefreshControls()
    {
      if (this.IsRefreshLocked())
      {
        return;
      }
    }

    #region refrech lock

    private void LockRefresh()
    {
      this.fRefreshLocksCount++;
    }

    /// <summary>
    /// Only the outermost unlock refreshes: after Lock, Lock, Unlock the count is 1 and nothing is
    /// refreshed.
    /// </summary>
    private void UnlockRefresh()
    {
      this.fRefreshLocksCount--;

      if (fRefreshLocksCount == 0)
      {
        this.RefreshControls();
      }
    }

    private bool IsRefreshLocked()
    {
      return (this.fRefreshLocksCount > 0);
    }

    #endregion

    /// <summary>
    /// No asks the caller to skip just this document, unlike Cancel, whose button aborts the whole
    /// load.
    /// </summary>
    private void theDontImport_Click (object sender, EventArgs e)
    {
      DialogResult = DialogResult.No;
      Close();
    }

    private void theCancel_Click (object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void theOK_Click (object sender, EventArgs e)
    {
      if (this.ValidateForm() == false)
      {
        return;
      }

      DialogResult = DialogResult.Yes;
      Close();
    }

    private void theListView_RowClick (object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
      // A single click only moves the selection; a double click confirms like OK but needs a
      // selected row.
      if (e.Clicks <= 1)
      {
        return;
      }

      int lRowIndex = xList.GetSelectedRowIndex();

      if (lRowIndex >= 0)
      {
        DialogResult = DialogResult.Yes;
        Close();
      }
    }

    /// <summary>
    /// With no row selected, shows an error and keeps the dialog open by returning false.
    /// </summary>
    private bool ValidateForm()
    {
      int lRowIndex = xList.GetSelectedRowIndex();

      if (lRowIndex < 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо выбрать комплект отчетности из списка.");
        return false;
      }

      return true;
    }

    #region Dispose

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      DevExpress.XtraGrid.Columns.GridColumn theColName;
      DevExpress.XtraGrid.Columns.GridColumn theColTaxpayerName;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmbigouosAccStreamForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theDontImport = new DevExpress.XtraEditors.SimpleButton();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theMainLabel = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theDocInfo = new DevExpress.XtraEditors.MemoEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.theList = new DevExpress.XtraGrid.GridControl();
      this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
      theColName = new DevExpress.XtraGrid.Columns.GridColumn();
      theColTaxpayerName = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDocInfo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
      this.SuspendLayout();
      // 
      // theColName
      // 
      theColName.Caption = @"Наименование";
      theColName.FieldName = @"Name";
      theColName.Name = @"theColName";
      theColName.Visible = true;
      theColName.VisibleIndex = 0;
      theColName.Width = 317;
      // 
      // theColTaxpayerName
      // 
      theColTaxpayerName.Caption = @"Налогоплательщик";
      theColTaxpayerName.FieldName = @"TaxpayerName";
      theColTaxpayerName.Name = @"theColTaxpayerName";
      theColTaxpayerName.Visible = true;
      theColTaxpayerName.VisibleIndex = 1;
      theColTaxpayerName.Width = 431;
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theDontImport);
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 391);
      this.theBottomPanel.Name = @"theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(790, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theDontImport
      // 
      this.theDontImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDontImport.Image = ((System.Drawing.Image)(resources.GetObject(@"theDontImport.Image")));
      this.theDontImport.Location = new System.Drawing.Point(407, 15);
      this.theDontImport.Name = @"theDontImport";
      this.theDontImport.Size = new System.Drawing.Size(203, 32);
      this.theDontImport.TabIndex = 4;
      this.theDontImport.Text = @"Не загружать этот документ";
      this.theDontImport.Click += new System.EventHandler(this.theDontImport_Click);
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject(@"theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(616, 15);
      this.theCancel.Name = @"theCancel";
      this.theCancel.Size = new System.Drawing.Size(162, 32);
      this.theCancel.TabIndex = 1;
      this.theCancel.Text = @"Прервать загрузку";
      this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject(@"theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(164, 15);
      this.theOK.Name = @"theOK";
      this.theOK.Size = new System.Drawing.Size(237, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = @"Загружать в указанный комплект";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = @"theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(790, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theMainLabel
      // 
      this.theMainLabel.Appearance.Font = new System.Drawing.Font(@"Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.theMainLabel.Appearance.Options.UseFont = true;
      this.theMainLabel.Location = new System.Drawing.Point(12, 12);
      this.theMainLabel.Name = @"theMainLabel";
      this.theMainLabel.Size = new System.Drawing.Size(669, 13);
      this.theMainLabel.TabIndex = 3;
      this.theMainLabel.Text = @"Имеется несколько комплектов отчетности, куда можно поместить загружаемый докуме" +
    @"нт. Выберите нужный.";
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 40);
      this.labelControl1.Name = @"labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(308, 13);
      this.labelControl1.TabIndex = 4;
      this.labelControl1.Text = @"Сведения о загружаемом документе, полученные из файла:";
      // 
      // theDocInfo
      // 
      this.theDocInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theDocInfo.Location = new System.Drawing.Point(12, 59);
      this.theDocInfo.Name = @"theDocInfo";
      this.theDocInfo.Properties.ReadOnly = true;
      this.theDocInfo.Size = new System.Drawing.Size(766, 109);
      this.theDocInfo.TabIndex = 5;
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(12, 187);
      this.labelControl2.Name = @"labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(404, 13);
      this.labelControl2.TabIndex = 6;
      this.labelControl2.Text = @"Выберите комплект отчетности, куда будет помещен загружаемый документ:";
      // 
      // theList
      // 
      this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theList.Location = new System.Drawing.Point(12, 206);
      this.theList.MainView = this.theListView;
      this.theList.Name = @"theList";
      this.theList.Size = new System.Drawing.Size(766, 179);
      this.theList.TabIndex = 7;
      this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
      // 
      // theListView
      // 
      this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
      this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
      this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
      this.theListView.Appearance.VertLine.Options.UseBackColor = true;
      this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            theColName,
            theColTaxpayerName});
      this.theListView.GridControl = this.theList;
      this.theListView.Name = @"theListView";
      this.theListView.OptionsBehavior.Editable = false;
      this.theListView.OptionsBehavior.ReadOnly = true;
      this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theListView.OptionsView.ShowGroupPanel = false;
      this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
      // 
      // AmbigouosAccStreamForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(790, 450);
      this.Controls.Add(this.theList);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.theDocInfo);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.theMainLabel);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject(@"$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(750, 450);
      this.Name = cFormName;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Выберите нужный комплект отчетности";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDocInfo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    DevExpress.XtraEditors.PanelControl theBottomPanel;
    DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    DevExpress.XtraEditors.SimpleButton theCancel;
    DevExpress.XtraEditors.SimpleButton theOK;
    DevExpress.XtraEditors.LabelControl theMainLabel;
    DevExpress.XtraEditors.LabelControl labelControl1;
    DevExpress.XtraEditors.MemoEdit theDocInfo;
    DevExpress.XtraEditors.LabelControl labelControl2;
    DevExpress.XtraGrid.GridControl theList;
    DevExpress.XtraGrid.Views.Grid.GridView theListView;
    #endregion
    DevExpress.XtraEditors.SimpleButton theDontImport;
  }
  #endregion
}
