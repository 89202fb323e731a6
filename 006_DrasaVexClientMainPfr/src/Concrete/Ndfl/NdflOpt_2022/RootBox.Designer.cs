namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022
{   
    partial class RootBox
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
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.theAddOneRate = new DevExpress.XtraEditors.CheckEdit();
            this.theTransferredTaxSameAsTaken = new DevExpress.XtraEditors.CheckEdit();
            this.theTakenTaxSameAsCalc = new DevExpress.XtraEditors.CheckEdit();
            this.theAutoCalc = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAddOneRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTransferredTaxSameAsTaken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTakenTaxSameAsCalc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022.RootRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.theAddOneRate);
            this.groupControl2.Controls.Add(this.theTransferredTaxSameAsTaken);
            this.groupControl2.Controls.Add(this.theTakenTaxSameAsCalc);
            this.groupControl2.Controls.Add(this.theAutoCalc);
            this.groupControl2.Location = new System.Drawing.Point(20, 20);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(696, 185);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "В добавляемых сведениях по умолчанию устанавливать следующие значения:";
            // 
            // theAddOneRate
            // 
            this.theAddOneRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AddOneRate", true));
            this.theAddOneRate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theAddOneRate.Location = new System.Drawing.Point(23, 143);
            this.theAddOneRate.Name = "theAddOneRate";
            this.theAddOneRate.Properties.Caption = "Добавлять одну, наиболее распространенную ставку";
            this.theAddOneRate.Size = new System.Drawing.Size(482, 19);
            this.theAddOneRate.TabIndex = 4;
            // 
            // theTransferredTaxSameAsTaken
            // 
            this.theTransferredTaxSameAsTaken.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "TransferredTaxSameAsTaken", true));
            this.theTransferredTaxSameAsTaken.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theTransferredTaxSameAsTaken.Location = new System.Drawing.Point(23, 106);
            this.theTransferredTaxSameAsTaken.Name = "theTransferredTaxSameAsTaken";
            this.theTransferredTaxSameAsTaken.Properties.Caption = "\"Перечислено налога\" такое же, как \"Удержано налога\"";
            this.theTransferredTaxSameAsTaken.Size = new System.Drawing.Size(482, 19);
            this.theTransferredTaxSameAsTaken.TabIndex = 3;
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
            this.Size = new System.Drawing.Size(735, 229);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAddOneRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTransferredTaxSameAsTaken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTakenTaxSameAsCalc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit theTransferredTaxSameAsTaken;
        private DevExpress.XtraEditors.CheckEdit theTakenTaxSameAsCalc;
        private DevExpress.XtraEditors.CheckEdit theAutoCalc;
        private DevExpress.XtraEditors.CheckEdit theAddOneRate;
    }

}
