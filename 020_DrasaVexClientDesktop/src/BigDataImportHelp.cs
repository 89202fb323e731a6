/*
 * A modal dialog that shows a caption, a heading and a block of text. Show_Text fills the three
 * texts and then blocks in ShowDialog until the close button calls Close. The designer-built
 * controls are held in fields, and Dispose releases the components container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop
{
    public class BigDataImportHelp : XtraForm
    {
        private IContainer components;

        private LabelControl top_label;

        private SimpleButton simpleButton1;

        private MemoEdit text_memo;

        public BigDataImportHelp()
        {
            InitializeComponent();
        }

        public void Show_Text(string form_caption, string top_text, string inner_text)
        {
            base.Text = form_caption;
            top_label.Text = top_text;
            text_memo.Text = inner_text;
            // Application.OpenForms returns null when no open form has the name "MainForm", so in
            // that case the dialog opens with no owner. ShowDialog does not return until
            // simpleButton1_Click closes the form.
            ShowDialog(Application.OpenForms["MainForm"]);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            top_label = new LabelControl();
            simpleButton1 = new SimpleButton();
            text_memo = new MemoEdit();
            ((ISupportInitialize)text_memo.Properties).BeginInit();
            base.SuspendLayout();

            top_label.AutoSizeMode = LabelAutoSizeMode.None;
            top_label.Location = new Point(14, 2);
            top_label.Name = "top_label";
            top_label.Size = new Size(382, 32);
            top_label.TabIndex = 0;
            top_label.Text = "Верхний текст:";

            simpleButton1.Location = new Point(133, 324);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(144, 30);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "Закрыть";
            simpleButton1.Click += new EventHandler(simpleButton1_Click);

            text_memo.EditValue = "";
            text_memo.Location = new Point(14, 40);
            text_memo.Name = "text_memo";
            text_memo.Size = new Size(382, 275);
            text_memo.TabIndex = 2;

            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(409, 363);
            base.ControlBox = false;
            base.Controls.Add(text_memo);
            base.Controls.Add(simpleButton1);
            base.Controls.Add(top_label);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "BigDataImportHelp";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Text = "Заголовок формы";
            ((ISupportInitialize)text_memo.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
