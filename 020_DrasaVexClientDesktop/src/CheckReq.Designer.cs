using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using Microsoft.CSharp.RuntimeBinder;
using System.Data;

namespace DrasaVex.Client.Desktop
{
    public partial class CheckReq : XtraForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckReq));
            this.page_btn = new DevExpress.XtraEditors.SimpleButton();
            this.yes_btn = new DevExpress.XtraEditors.SimpleButton();
            this.no_btn = new DevExpress.XtraEditors.SimpleButton();
            this.text_lbl = new DevExpress.XtraEditors.LabelControl();
            this.question_lbl = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // page_btn
            // 
            this.page_btn.Location = new System.Drawing.Point(265, 117);
            this.page_btn.Name = "page_btn";
            this.page_btn.Size = new System.Drawing.Size(112, 28);
            this.page_btn.TabIndex = 0;
            this.page_btn.Text = "Страница сервиса";
            this.page_btn.Click += new System.EventHandler(this.page_btn_Click);
            // 
            // yes_btn
            // 
            this.yes_btn.Location = new System.Drawing.Point(12, 117);
            this.yes_btn.Name = "yes_btn";
            this.yes_btn.Size = new System.Drawing.Size(104, 28);
            this.yes_btn.TabIndex = 0;
            this.yes_btn.Text = "Да";
            this.yes_btn.Click += new System.EventHandler(this.yes_btn_Click);
            // 
            // no_btn
            // 
            this.no_btn.Location = new System.Drawing.Point(140, 117);
            this.no_btn.Name = "no_btn";
            this.no_btn.Size = new System.Drawing.Size(104, 28);
            this.no_btn.TabIndex = 0;
            this.no_btn.Text = "Нет";
            this.no_btn.Click += new System.EventHandler(this.no_btn_Click);
            // 
            // text_lbl
            // 
            this.text_lbl.Appearance.Options.UseTextOptions = true;
            this.text_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.text_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.text_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.text_lbl.Location = new System.Drawing.Point(12, 12);
            this.text_lbl.Name = "text_lbl";
            this.text_lbl.Size = new System.Drawing.Size(364, 66);
            this.text_lbl.TabIndex = 1;
            this.text_lbl.Text = resources.GetString("text_lbl.Text");
            // 
            // question_lbl
            // 
            this.question_lbl.Location = new System.Drawing.Point(12, 88);
            this.question_lbl.Name = "question_lbl";
            this.question_lbl.Size = new System.Drawing.Size(231, 13);
            this.question_lbl.TabIndex = 2;
            this.question_lbl.Text = "Вы уверены, что хотите провести проверку?";
            // 
            // CheckReq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 157);
            this.ControlBox = false;
            this.Controls.Add(this.question_lbl);
            this.Controls.Add(this.text_lbl);
            this.Controls.Add(this.no_btn);
            this.Controls.Add(this.yes_btn);
            this.Controls.Add(this.page_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CheckReq";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка реквизитов контрагентов";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
    public class answer
    {
        public string line;
        public string inn;
        public string kpp;
        public string data_dog;
        public string error_code;
        public string error_text;
    }
}
