/*
 * Shows a document check outcome as a modal dialog: execute picks the icon, heading and hint from
 * the status and KELite flags, then shows the results file as plain text or in an embedded
 * browser. Both icons share one position and both result views share one rectangle, so visibility
 * alone decides which of each pair is seen.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using DrasaVex.Domain.Enums;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop
{
    public class KELite_Check_Errors : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private SimpleButton simpleButton1;
        private LabelControl protocol_label;
        private LabelControl labelControl2;
        private PictureEdit Warning_pictureBox;
        private PictureEdit Error_pictureBox;
        private WebBrowser webBrowser1;
        private TextBox txt_err;

        public KELite_Check_Errors()
        {
            this.InitializeComponent();
        }

        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        public void execute(DocumentKonStatus check_result, string results_file)
        {
            this.Text = "Проверка в Контур.Экстерн";
            protocol_label.Text = "Сообщение оператора ЭДО:";
            // These defaults are the error layout with the hint hidden; a status that is neither
            // warnings nor errors keeps them.
            Warning_pictureBox.Visible = false;
            Error_pictureBox.Visible =  true;
            labelControl2.Visible = false;

            if (check_result == DocumentKonStatus.CheckedWarnings)
            {
                protocol_label.Text = "Документ проверен в Контур.Экстерн." + Environment.NewLine
                                    + "Имеются следующие предупреждения, не препятствующие отправке документа:";
                Warning_pictureBox.Visible = true;
                Error_pictureBox.Visible = false;
                labelControl2.Visible = true;
            }
            if (check_result == DocumentKonStatus.CheckedErrors)
            {
                // Errors in the representation notice get their own heading, and the default error
                // icon stays.
                if (KELite.KELite_Warrant_Error)
                {
                    protocol_label.Text = "Этот документ нельзя отправить из-за следующих ошибок в информационном сообщении о представительстве:";
                }
                else
                {
                    protocol_label.Text = "Документ проверен в Контур.Экстерн." + Environment.NewLine
                                        + "Этот документ нельзя отправлять из-за следующих ошибок:";
                }
                labelControl2.Visible = true;
            }

            // Text box and browser share one rectangle, so only one is shown. Text mode needs
            // results_file to be readable, since ReadAllText throws otherwise, while browser mode
            // navigates to it.
            if (KELite.use_ke_api())
            {
                txt_err.Visible = true;
                webBrowser1.Visible = false;
                txt_err.Text = System.IO.File.ReadAllText(results_file);
            }
            else
            {
                txt_err.Visible = false;
                webBrowser1.Visible = true;
                webBrowser1.Navigate(results_file);
            }
            // ShowDialog blocks until the form closes, so execute returns only after the user
            // dismisses it.
            this.ShowDialog(Application.OpenForms["MainForm"]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Check_Errors));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.protocol_label = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.Warning_pictureBox = new DevExpress.XtraEditors.PictureEdit();
            this.Error_pictureBox = new DevExpress.XtraEditors.PictureEdit();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.txt_err = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Warning_pictureBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Error_pictureBox.Properties)).BeginInit();
            base.SuspendLayout();
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(196, 319);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(106, 30);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Закрыть";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);

            this.protocol_label.Appearance.Options.UseTextOptions = true;
            this.protocol_label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.protocol_label.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.protocol_label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.protocol_label.Location = new System.Drawing.Point(55, 21);
            this.protocol_label.Name = "protocol_label";
            this.protocol_label.Size = new System.Drawing.Size(407, 48);
            this.protocol_label.TabIndex = 1;
            this.protocol_label.Text = "Протокол проверки документа оператором ЭДО:";

            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(12, 273);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(467, 40);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Список ошибок или предупреждений можно просмотреть позднее, воспользовавшись " +
                                      "кнопкой \"Информация о документообороте\".";

            this.Warning_pictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.Warning_pictureBox.EditValue = ((object)(resources.GetObject("Warning_pictureBox.EditValue")));
            this.Warning_pictureBox.Location = new System.Drawing.Point(12, 21);
            this.Warning_pictureBox.Name = "Warning_pictureBox";
            this.Warning_pictureBox.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Warning_pictureBox.Properties.Appearance.Options.UseBackColor = true;
            this.Warning_pictureBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Warning_pictureBox.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Disabled;
            this.Warning_pictureBox.Properties.ZoomAccelerationFactor = 1D;
            this.Warning_pictureBox.Size = new System.Drawing.Size(37, 33);
            this.Warning_pictureBox.TabIndex = 2;

            this.Error_pictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.Error_pictureBox.EditValue = ((object)(resources.GetObject("Error_pictureBox.EditValue")));
            this.Error_pictureBox.Location = new System.Drawing.Point(12, 21);
            this.Error_pictureBox.Name = "Error_pictureBox";
            this.Error_pictureBox.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Error_pictureBox.Properties.Appearance.Options.UseBackColor = true;
            this.Error_pictureBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Error_pictureBox.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Disabled;
            this.Error_pictureBox.Properties.ShowMenu = false;
            this.Error_pictureBox.Properties.ZoomAccelerationFactor = 1D;
            this.Error_pictureBox.Size = new System.Drawing.Size(37, 33);
            this.Error_pictureBox.TabIndex = 3;

            this.webBrowser1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.webBrowser1.Location = new System.Drawing.Point(12, 73);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(467, 183);
            this.webBrowser1.TabIndex = 4;

            this.txt_err.BackColor = System.Drawing.Color.White;
            this.txt_err.Location = new System.Drawing.Point(12, 73);
            this.txt_err.Multiline = true;
            this.txt_err.Name = "txt_err";
            this.txt_err.ReadOnly = true;
            this.txt_err.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_err.Size = new System.Drawing.Size(467, 183);
            this.txt_err.TabIndex = 7;
            

            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(491, 361);
            base.Controls.Add(this.txt_err);
            base.Controls.Add(this.webBrowser1);
            base.Controls.Add(this.Error_pictureBox);
            base.Controls.Add(this.Warning_pictureBox);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.protocol_label);
            base.Controls.Add(this.simpleButton1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "KELite_Check_Errors";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Предупреждения";
            ((System.ComponentModel.ISupportInitialize)(this.Warning_pictureBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Error_pictureBox.Properties)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
