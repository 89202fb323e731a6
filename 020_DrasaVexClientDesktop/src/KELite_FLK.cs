/*
 * A modal dialog that shows validation error text and asks whether to continue. execute puts the
 * text into the memo, shows the form and returns Form_result, which only the two button handlers
 * set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.CoreLib;
using DevExpress.BarCodes;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace DrasaVex.Client.Desktop
{
    public class KELite_FLK : XtraForm
    {
        /// <summary>
        /// Stays false if the form is closed without a button on the first call; on a reused
        /// instance it keeps the last value.
        /// </summary>
        private bool Form_result;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit FLK_Errors_Memo;
        private DevExpress.XtraEditors.SimpleButton Proceed_Button;
        private DevExpress.XtraEditors.SimpleButton Cancel_Button;

        public KELite_FLK()
        {
            InitializeComponent();
        }

        public bool execute(string flk_errors_text)
        {
            this.FLK_Errors_Memo.Text = flk_errors_text;
            this.ShowDialog((IWin32Window)Application.OpenForms["MainForm"]);

            return Form_result;
        }

        /// <summary>
        /// Cancel: the caller of execute receives false.
        /// </summary>
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            this.Form_result = false;
            this.Close();
        }

        /// <summary>
        /// Proceed: the caller of execute receives true.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            this.Form_result = true;
            this.Close();
        }

        /// <summary>
        /// Focuses Cancel, so a key press on the focused button cancels rather than continues.
        /// </summary>
        private void OnShown(object sender, System.EventArgs e)
        {
            this.Cancel_Button.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FLK_Errors_Memo = new DevExpress.XtraEditors.MemoEdit();
            this.Proceed_Button = new DevExpress.XtraEditors.SimpleButton();
            this.Cancel_Button = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Errors_Memo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(493, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "При выгрузке данных были сформированы следующие ошибки и предупреждения:";
            // 
            // FLK_Errors_Memo
            // 
            this.FLK_Errors_Memo.Location = new System.Drawing.Point(10, 36);
            this.FLK_Errors_Memo.Name = "FLK_Errors_Memo";
            this.FLK_Errors_Memo.Size = new System.Drawing.Size(607, 334);
            this.FLK_Errors_Memo.TabIndex = 1;
            // 
            // Proceed_Button
            // 
            this.Proceed_Button.Location = new System.Drawing.Point(297, 376);
            this.Proceed_Button.Name = "Proceed_Button";
            this.Proceed_Button.Size = new System.Drawing.Size(150, 27);
            this.Proceed_Button.TabIndex = 2;
            this.Proceed_Button.Text = "Продолжить выгрузку";
            this.Proceed_Button.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Location = new System.Drawing.Point(467, 376);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(150, 27);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "Отмена";
            this.Cancel_Button.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // KELite_FLK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 411);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.Proceed_Button);
            this.Controls.Add(this.FLK_Errors_Memo);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_FLK";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выгрузка документа на диск";
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.FLK_Errors_Memo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
