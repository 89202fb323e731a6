/*
 * Edits a CertificateEdit record through a type lookup and four text or date fields. Each editor's
 * EditValue is bound to a record property through theRecordBS, and its ReadOnly is bound to the
 * control's own IsReadOnly through theControlBS. The base class swaps records into theRecordBS and
 * refreshes the ReadOnly bindings. This class only wires the two sources and fills the lookup once
 * the control loads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.RBox;
using DrasaVex.Domain.Certificate.Edit;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
  [System.ComponentModel.ToolboxItem(true)]
  public class PassportControl : Passport_BoxBase
  {
    public PassportControl()
    {
      InitializeComponent();

      // Runs after InitializeComponent so both sources exist. The base then points theControlBS at
      // this instance instead of the designer's type, so every ReadOnly binding reads this
      // control's IsReadOnly.
      RegisterBindSources(theControlBS, theRecordBS);
    }

    protected override void PrepareSelfControls()
    {
      PopulatePassportType();
    }

    private void PopulatePassportType()
    {
      // The base calls this on load, but not in design mode. The lookup writes the chosen item's
      // Id into CertificateType and shows its Name, which is the only visible grid column.
      theCertificateType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
      theCertificateType.Properties.ValueMember = "Id";
      theCertificateType.Properties.DisplayMember = "Name";
    }

    protected override void Dispose(bool disposing)
    {
      if ( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
      this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
      this.theCertificateType = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theIssueOrg = new DevExpress.XtraEditors.TextEdit();
      this.theIssueDate = new OiDateEdit();
      this.theNumber = new DevExpress.XtraEditors.TextEdit();
      this.theSeries = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueOrg.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSeries.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof(PassportControl);
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof(CertificateEdit);
      // 
      // theCertificateType
      // 
      this.theCertificateType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CertificateType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theCertificateType.EditValue = "";
      this.theCertificateType.Location = new System.Drawing.Point(0, 3);
      this.theCertificateType.Name = "theCertificateType";
      this.theCertificateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theCertificateType.Properties.NullText = "";
      this.theCertificateType.Properties.ShowClearButton = false;
      this.theCertificateType.Properties.ShowFooter = false;
      this.theCertificateType.Properties.View = this.theViewOfCertificateType;
      this.theCertificateType.Size = new System.Drawing.Size(325, 20);
      this.theCertificateType.TabIndex = 0;
      // 
      // theViewOfCertificateType
      // 
      this.theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name});
      this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.theViewOfCertificateType.Name = "theViewOfCertificateType";
      this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
      this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
      this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
      // 
      // theColOfCertificateType_Id
      // 
      this.theColOfCertificateType_Id.Caption = "gridColumn1";
      this.theColOfCertificateType_Id.FieldName = "Id";
      this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
      // 
      // theColOfCertificateType_Name
      // 
      this.theColOfCertificateType_Name.Caption = "gridColumn2";
      this.theColOfCertificateType_Name.FieldName = "Name";
      this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
      this.theColOfCertificateType_Name.Visible = true;
      this.theColOfCertificateType_Name.VisibleIndex = 0;
      // 
      // theIssueOrg
      // 
      this.theIssueOrg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theIssueOrg.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IssueOrg", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theIssueOrg.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theIssueOrg.Location = new System.Drawing.Point(170, 55);
      this.theIssueOrg.Name = "theIssueOrg";
      this.theIssueOrg.Size = new System.Drawing.Size(155, 20);
      this.theIssueOrg.TabIndex = 4;
      // 
      // theIssueDate
      // 
      this.theIssueDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IssueDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theIssueDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theIssueDate.EditValue = null;
      this.theIssueDate.Location = new System.Drawing.Point(64, 55);
      this.theIssueDate.Name = "theIssueDate";
      this.theIssueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theIssueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theIssueDate.Size = new System.Drawing.Size(100, 20);
      this.theIssueDate.TabIndex = 3;
      // 
      // theNumber
      // 
      this.theNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CertificateNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theNumber.Location = new System.Drawing.Point(228, 29);
      this.theNumber.Name = "theNumber";
      this.theNumber.Size = new System.Drawing.Size(97, 20);
      this.theNumber.TabIndex = 2;
      // 
      // theSeries
      // 
      this.theSeries.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Series", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theSeries.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theSeries.Location = new System.Drawing.Point(64, 29);
      this.theSeries.Name = "theSeries";
      this.theSeries.Size = new System.Drawing.Size(100, 20);
      this.theSeries.TabIndex = 1;
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl4.Location = new System.Drawing.Point(2, 32);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(56, 13);
      this.labelControl4.TabIndex = 10;
      this.labelControl4.Text = "Серия:";
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(170, 32);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(52, 13);
      this.labelControl1.TabIndex = 11;
      this.labelControl1.Text = "Номер:";
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseTextOptions = true;
      this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl2.Location = new System.Drawing.Point(2, 58);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(56, 13);
      this.labelControl2.TabIndex = 12;
      this.labelControl2.Text = "Выдан:";
      // 
      // PassportControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.labelControl4);
      this.Controls.Add(this.theIssueOrg);
      this.Controls.Add(this.theIssueDate);
      this.Controls.Add(this.theNumber);
      this.Controls.Add(this.theSeries);
      this.Controls.Add(this.theCertificateType);
      this.MinimumSize = new System.Drawing.Size(325, 78);
      this.Name = "PassportControl";
      this.Size = new System.Drawing.Size(325, 78);
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueOrg.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSeries.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource theControlBS;
    private System.Windows.Forms.BindingSource theRecordBS;
    private DevExpress.XtraEditors.SearchLookUpEdit theCertificateType;
    private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
    private DevExpress.XtraEditors.TextEdit theIssueOrg;
    private OiDateEdit theIssueDate;
    private DevExpress.XtraEditors.TextEdit theNumber;
    private DevExpress.XtraEditors.TextEdit theSeries;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
  }
}
