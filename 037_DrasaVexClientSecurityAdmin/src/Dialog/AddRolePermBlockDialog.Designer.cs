using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Client.Security.Admin.Dialog
{
    partial class AddRolePermBlockDialog
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(AddRolePermBlockDialog));

            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            radioGroup = new DevExpress.XtraEditors.RadioGroup();
            btnNext = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize) groupControl1).BeginInit();
            ((System.Windows.Forms.Control) groupControl1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) radioGroup.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            ((System.Windows.Forms.Control) groupControl1).Controls.Add(radioGroup);
            ((System.Windows.Forms.Control) groupControl1).Location = new System.Drawing.Point(12, 12);
            ((System.Windows.Forms.Control) groupControl1).Name = "groupControl1";
            ((System.Windows.Forms.Control) groupControl1).Size = new System.Drawing.Size(488, 144);
            groupControl1.TabIndex = 0;
            ((System.Windows.Forms.Control) groupControl1).Text = "Добавляемые права будут применяться:";
            // 
            // radioGroup
            // 
            ((System.Windows.Forms.Control) radioGroup).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control) radioGroup).Location = new System.Drawing.Point(2, 20);
            ((System.Windows.Forms.Control) radioGroup).Name = "radioGroup";
            radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
                                                 {
                                                     new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                                         PermissionBlockType.General,
                                                         "ко всем налогоплательщикам, обособленным подразделениям, комплектам отчетности"),
                                                     new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                                         PermissionBlockType.ByTaxPayer,
                                                         "к некоторым налогоплательщикам"),
                                                     new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                                         PermissionBlockType.ByDepartment,
                                                         "к некоторым обособленным подразделениям налогоплательщиков"),
                                                     new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                                         PermissionBlockType.ByReportPack,
                                                         "к некоторым комплектам отчетности")
                                                 });
            ((System.Windows.Forms.Control) radioGroup).Size = new System.Drawing.Size(484, 122);
            radioGroup.TabIndex = 0;
            // 
            // btnNext
            // 
            btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnNext.Location = new System.Drawing.Point(294, 163);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(100, 25);
            btnNext.TabIndex = 1;
            btnNext.Text = "Далее >";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(400, 163);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Отмена";
            // 
            // AddRolePermBlockDialog
            // 
            AcceptButton = btnNext;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(513, 195);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            Controls.Add(groupControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddRolePermBlockDialog";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Добавление прав роли";
            ((System.ComponentModel.ISupportInitialize) groupControl1).EndInit();
            ((System.Windows.Forms.Control) groupControl1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) radioGroup.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.GroupControl         groupControl1;
        private DevExpress.XtraEditors.RadioGroup           radioGroup;
        private DevExpress.XtraEditors.SimpleButton         btnNext;
        private DevExpress.XtraEditors.SimpleButton         btnCancel;
    }
}
