using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Controls;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
  partial class StageBox
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
      this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
      this.theBegDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.theEndDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof(StageRec);
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
      // 
      // theBegDate
      // 
      this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BegDate", true));
      this.theBegDate.EditValue = null;
      this.theBegDate.Location = new System.Drawing.Point(81, 3);
      this.theBegDate.Name = "theBegDate";
      this.theBegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBegDate.Properties.CalendarTimeProperties.Buttons.AddRange((new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)}));
      this.theBegDate.Size = new System.Drawing.Size(110, 20);
      this.theBegDate.TabIndex = 63;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Options.UseTextOptions = true;
      this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl3.Location = new System.Drawing.Point(2, 6);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(73, 13);
      this.labelControl3.TabIndex = 64;
      this.labelControl3.Text = "Период, с:";
      // 
      // theEndDate
      // 
      this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EndDate", true));
      this.theEndDate.EditValue = null;
      this.theEndDate.Location = new System.Drawing.Point(253, 3);
      this.theEndDate.Name = "theEndDate";
      this.theEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theEndDate.Properties.CalendarTimeProperties.Buttons.AddRange((new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)}));
      this.theEndDate.Size = new System.Drawing.Size(110, 20);
      this.theEndDate.TabIndex = 65;
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(202, 6);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(45, 13);
      this.labelControl1.TabIndex = 66;
      this.labelControl1.Text = "по:";
      // 
      // StageBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.theEndDate);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.theBegDate);
      this.Controls.Add(this.labelControl3);
      this.Name = "StageBox";
      this.Size = new System.Drawing.Size(495, 49);
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private BindingSource theRecordBS;
    private BindingSource theControlBS;
    private OiDateEdit theBegDate;
    private LabelControl labelControl3;
    private OiDateEdit theEndDate;
    private LabelControl labelControl1;
  }
}
