using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Passport
{
  partial class Box_Passport
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.theRecordBS = new System.Windows.Forms.BindingSource( this.components );
      this.theControlBS = new System.Windows.Forms.BindingSource( this.components );
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.theIssueOrg = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theIssueDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
      this.theNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theSeries = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theCertificateType = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueOrg.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSeries.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
      this.SuspendLayout();
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof( Rec );
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof( DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase );
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseTextOptions = true;
      this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl2.Location = new System.Drawing.Point( 2, 58 );
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size( 56, 13 );
      this.labelControl2.TabIndex = 20;
      this.labelControl2.Text = "Выдан:";
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl1.Location = new System.Drawing.Point( 170, 32 );
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size( 52, 13 );
      this.labelControl1.TabIndex = 19;
      this.labelControl1.Text = "Номер:";
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl4.Location = new System.Drawing.Point( 2, 32 );
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size( 56, 13 );
      this.labelControl4.TabIndex = 18;
      this.labelControl4.Text = "Серия:";
      // 
      // theIssueOrg
      // 
      this.theIssueOrg.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.theIssueOrg.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", this.theControlBS, "IsReadOnly", true ) );
      this.theIssueOrg.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.theRecordBS, "IssueOrg", true ) );
      this.theIssueOrg.Location = new System.Drawing.Point( 170, 55 );
      this.theIssueOrg.Name = "theIssueOrg";
      this.theIssueOrg.Size = new System.Drawing.Size( 155, 20 );
      this.theIssueOrg.TabIndex = 4;
      // 
      // theIssueDate
      // 
      this.theIssueDate.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", this.theControlBS, "IsReadOnly", true ) );
      this.theIssueDate.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.theRecordBS, "IssueDate", true ) );
      this.theIssueDate.EditValue = null;
      this.theIssueDate.Location = new System.Drawing.Point( 64, 55 );
      this.theIssueDate.Name = "theIssueDate";
      this.theIssueDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.theIssueDate.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.theIssueDate.Size = new System.Drawing.Size( 100, 20 );
      this.theIssueDate.TabIndex = 3;
      // 
      // theNumber
      // 
      this.theNumber.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.theNumber.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", this.theControlBS, "IsReadOnly", true ) );
      this.theNumber.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.theRecordBS, "Number", true ) );
      this.theNumber.Location = new System.Drawing.Point( 228, 29 );
      this.theNumber.Name = "theNumber";
      this.theNumber.Size = new System.Drawing.Size( 97, 20 );
      this.theNumber.TabIndex = 2;
      // 
      // theSeries
      // 
      this.theSeries.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.theRecordBS, "Series", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
      this.theSeries.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", this.theControlBS, "IsReadOnly", true ) );
      this.theSeries.Location = new System.Drawing.Point( 64, 29 );
      this.theSeries.Name = "theSeries";
      this.theSeries.Size = new System.Drawing.Size( 100, 20 );
      this.theSeries.TabIndex = 1;
      // 
      // theCertificateType
      // 
      this.theCertificateType.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.theCertificateType.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", this.theControlBS, "IsReadOnly", true ) );
      this.theCertificateType.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.theRecordBS, "CertType", true ) );
      this.theCertificateType.EditValue = "";
      this.theCertificateType.Location = new System.Drawing.Point( 0, 3 );
      this.theCertificateType.Name = "theCertificateType";
      this.theCertificateType.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.theCertificateType.Properties.NullText = "";
      this.theCertificateType.Properties.ShowClearButton = false;
      this.theCertificateType.Properties.ShowFooter = false;
      this.theCertificateType.Properties.View = this.theViewOfCertificateType;
      this.theCertificateType.Size = new System.Drawing.Size( 325, 20 );
      this.theCertificateType.TabIndex = 0;
      // 
      // theViewOfCertificateType
      // 
      this.theViewOfCertificateType.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name} );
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
      // Box
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.labelControl2 );
      this.Controls.Add( this.labelControl1 );
      this.Controls.Add( this.labelControl4 );
      this.Controls.Add( this.theIssueOrg );
      this.Controls.Add( this.theIssueDate );
      this.Controls.Add( this.theNumber );
      this.Controls.Add( this.theSeries );
      this.Controls.Add( this.theCertificateType );
      this.MinimumSize = new System.Drawing.Size( 325, 78 );
      this.Name = "Box";
      this.Size = new System.Drawing.Size( 325, 78 );
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueOrg.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSeries.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
      this.ResumeLayout( false );

    }

    #endregion

    private System.Windows.Forms.BindingSource theRecordBS;
    private System.Windows.Forms.BindingSource theControlBS;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private SDTextEdit theIssueOrg;
    private SDDateEdit theIssueDate;
    private SDTextEdit theNumber;
    private SDTextEdit theSeries;
    private DevExpress.XtraEditors.SearchLookUpEdit theCertificateType;
    private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCertificateType;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
    private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
  }
}
