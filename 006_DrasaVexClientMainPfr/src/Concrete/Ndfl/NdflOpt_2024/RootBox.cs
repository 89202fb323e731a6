/*
 * Editor panel for the options record with three checkboxes. Each checkbox binds its EditValue to
 * a RootRec property through theRecordBS and its ReadOnly to IsReadOnly through theControlBS. Both
 * binding sources are handed to the base box once the designer code has built them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024
{
  internal class RootBox: RootBox_Base
  {
    #region Designer support
    /// <summary>
    /// Owns both binding sources, which Dispose releases through this container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private BindingSource theRecordBS;
    private BindingSource theControlBS;

    private DevExpress.XtraEditors.GroupControl groupControl2;

    private DevExpress.XtraEditors.CheckEdit theTakenTaxSameAsCalc;
    private DevExpress.XtraEditors.CheckEdit theAutoCalc;
    private DevExpress.XtraEditors.CheckEdit theAddOneRate;





    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
      this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theAddOneRate = new DevExpress.XtraEditors.CheckEdit();
      this.theTakenTaxSameAsCalc = new DevExpress.XtraEditors.CheckEdit();
      this.theAutoCalc = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theAddOneRate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTakenTaxSameAsCalc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof(RootRec);
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof(BindableRecordBoxBase);
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.theAddOneRate);
      this.groupControl2.Controls.Add(this.theTakenTaxSameAsCalc);
      this.groupControl2.Controls.Add(this.theAutoCalc);
      this.groupControl2.Location = new System.Drawing.Point(20, 20);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(696, 154);
      this.groupControl2.TabIndex = 1;
      this.groupControl2.Text = "В добавляемых сведениях по умолчанию устанавливать следующие значения:";
      // 
      // theAddOneRate
      // 
      this.theAddOneRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AddOneRate", true));
      this.theAddOneRate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theAddOneRate.Location = new System.Drawing.Point(23, 110);
      this.theAddOneRate.Name = "theAddOneRate";
      this.theAddOneRate.Properties.Caption = "Добавлять одну, наиболее распространенную ставку";
      this.theAddOneRate.Size = new System.Drawing.Size(482, 19);
      this.theAddOneRate.TabIndex = 4;
      // 
      // theTakenTaxSameAsCalc
      // 
      this.theTakenTaxSameAsCalc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TakenTaxSameAsCalc", true));
      this.theTakenTaxSameAsCalc.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theTakenTaxSameAsCalc.Location = new System.Drawing.Point(23, 72);
      this.theTakenTaxSameAsCalc.Name = "theTakenTaxSameAsCalc";
      this.theTakenTaxSameAsCalc.Properties.Caption = "\"Удержано налога\" такое же, как \"Исчислено налога\"";
      this.theTakenTaxSameAsCalc.Size = new System.Drawing.Size(482, 19);
      this.theTakenTaxSameAsCalc.TabIndex = 2;
      // 
      // theAutoCalc
      // 
      this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AutoCalcTax", true));
      this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theAutoCalc.Location = new System.Drawing.Point(23, 37);
      this.theAutoCalc.Name = "theAutoCalc";
      this.theAutoCalc.Properties.Caption = "Авторасчет сумм налога";
      this.theAutoCalc.Size = new System.Drawing.Size(482, 19);
      this.theAutoCalc.TabIndex = 1;
      // 
      // RootBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupControl2);
      this.Name = "RootBox";
      this.Size = new System.Drawing.Size(735, 198);
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theAddOneRate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTakenTaxSameAsCalc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Designer support

    public RootBox()
    {
      // Must run first, because CorrectDataBindingMode and RegisterBindSources work on the
      // bindings and sources it creates.
      InitializeComponent();
      CorrectDataBindingMode();
      RegisterBindSources(theControlBS, theRecordBS);

      NeedPropertyChangedEvent = true;
    }

    #region Override SDBox Stuff

    protected override void PrepareSelfControls()
    {
      RefreshControls();
    }

    protected override void OnRecordChanged(RootRec aValue)
    {
      RefreshControls();
      base.OnRecordChanged(aValue);
    }


    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      base.OnRecordPropertyChanged(e);
    }

    #endregion

    void RefreshControls()
    {
      var i = Record;

    }
  }
}
