using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023
  {
    partial class RootBox
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theIsCancelling = new DevExpress.XtraEditors.CheckEdit();
            this.theIncome = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCancelling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncome.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023.RootRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theInn
            // 
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theInn.Location = new System.Drawing.Point(241, 142);
            this.theInn.Name = "theInn";
            this.theInn.Size = new System.Drawing.Size(135, 20);
            this.theInn.TabIndex = 3;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Location = new System.Drawing.Point(33, 145);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(202, 13);
            this.labelControl6.TabIndex = 48;
            this.labelControl6.Text = "ИНН (020):";
            // 
            // thePatronymic
            // 
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePatronymic.Location = new System.Drawing.Point(241, 103);
            this.thePatronymic.Name = "thePatronymic";
            this.thePatronymic.Size = new System.Drawing.Size(135, 20);
            this.thePatronymic.TabIndex = 2;
            // 
            // theName
            // 
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theName.Location = new System.Drawing.Point(241, 77);
            this.theName.Name = "theName";
            this.theName.Size = new System.Drawing.Size(135, 20);
            this.theName.TabIndex = 1;
            // 
            // theSurname
            // 
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
            this.theSurname.Location = new System.Drawing.Point(241, 51);
            this.theSurname.Name = "theSurname";
            this.theSurname.Size = new System.Drawing.Size(135, 20);
            this.theSurname.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(33, 54);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(202, 13);
            this.labelControl1.TabIndex = 45;
            this.labelControl1.Text = "Фамилия (040):";
            // 
            // theSnils
            // 
            this.theSnils.CausesValidation = false;
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true));
            this.theSnils.Location = new System.Drawing.Point(241, 168);
            this.theSnils.Name = "theSnils";
            this.theSnils.Size = new System.Drawing.Size(135, 20);
            this.theSnils.TabIndex = 4;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(33, 171);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(202, 13);
            this.labelControl5.TabIndex = 50;
            this.labelControl5.Text = "СНИЛС (030):";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(33, 80);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(202, 13);
            this.labelControl2.TabIndex = 51;
            this.labelControl2.Text = "Имя (050):";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(33, 106);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(202, 13);
            this.labelControl3.TabIndex = 52;
            this.labelControl3.Text = "Отчество (060):";
            // 
            // theIsCancelling
            // 
            this.theIsCancelling.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIsCancelling.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsCancelling", true));
            this.theIsCancelling.Location = new System.Drawing.Point(241, 205);
            this.theIsCancelling.Name = "theIsCancelling";
            this.theIsCancelling.Properties.Appearance.Options.UseTextOptions = true;
            this.theIsCancelling.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theIsCancelling.Properties.Caption = "Признак аннулирования сведений о физическом лице (010)";
            this.theIsCancelling.Size = new System.Drawing.Size(348, 19);
            this.theIsCancelling.TabIndex = 5;
            this.theIsCancelling.CheckedChanged += new System.EventHandler(this.theIsCancelling_CheckedChanged);
            // 
            // theIncome
            // 
            this.theIncome.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theIncome.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Income", true));
            this.theIncome.Location = new System.Drawing.Point(241, 239);
            this.theIncome.Name = "theIncome";
            this.theIncome.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theIncome.Properties.Appearance.Options.UseTextOptions = true;
            this.theIncome.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theIncome.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theIncome.Size = new System.Drawing.Size(135, 20);
            this.theIncome.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(14, 229);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(221, 39);
            this.labelControl4.TabIndex = 55;
            this.labelControl4.Text = "Сведения о сумме выплат и иных вознаграждений, начисленных в пользу физического л" +
    "ица (070):";
            // 
            // RootBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.theIncome);
            this.Controls.Add(this.theIsCancelling);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.theSnils);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.theInn);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.thePatronymic);
            this.Controls.Add(this.theName);
            this.Controls.Add(this.theSurname);
            this.Controls.Add(this.labelControl1);
            this.Name = "RootBox";
            this.Size = new System.Drawing.Size(601, 296);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCancelling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncome.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private SDTextEdit theInn;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private SDTextEdit thePatronymic;
        private SDTextEdit theName;
        private SDTextEdit theSurname;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDSnilsEdit theSnils;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit theIsCancelling;
        private SDTextEdit theIncome;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
