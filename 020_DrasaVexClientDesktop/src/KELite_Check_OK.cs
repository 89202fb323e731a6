/*
 * Tells the user a check passed and lets them choose to send now. execute builds the message from
 * the KELite flags and shows the form modally, and the send button records the choice in a static
 * flag before closing. Because ShowDialog blocks, that flag is already set when execute returns.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using DrasaVex.Domain;
using System.Windows.Forms;
using System.Drawing;

namespace DrasaVex.Client.Desktop
{
    public class KELite_Check_OK : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private SimpleButton simpleButton1;
        private LabelControl Check_OK_Text;
        private PictureEdit pictureEdit1;
        private SimpleButton simpleButton2;

        public KELite_Check_OK()
        {
            this.InitializeComponent();
        }

        public void execute()
        {
            // The recipient name defaults to the tax office and becomes the statistics agency only
            // when ke_rosstat is true.
            string fns_name = "ИФНС";
            if (KELite.ke_rosstat == true)
            {
                fns_name = "Росстат";
            }
            if (KELite.found_warnings == true)
            {
                this.Check_OK_Text.Text = "Документ проверен в Контур.Экстерн." + Environment.NewLine
                                        + "При проверке получены предупреждения." + Environment.NewLine
                                        + "Этот документ можно отправлять в " + fns_name + ".";
            }
            else
            {
                this.Check_OK_Text.Text = "Документ проверен в Контур.Экстерн." + Environment.NewLine
                                        + "Ошибок и предупреждений нет." + Environment.NewLine
                                        + "Этот документ можно отправлять в " + fns_name + ".";
            }
            
            this.ShowDialog(Application.OpenForms["MainForm"]);
        }

        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Only this button sets send_fns_now. Closing any other way leaves it unchanged, and this
        /// form never resets it, so a true from an earlier call is kept.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            KELite.send_fns_now = true;
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Check_OK));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.Check_OK_Text = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            base.SuspendLayout();
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(243, 82);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(136, 32);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Закрыть";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);

            this.Check_OK_Text.Appearance.Options.UseTextOptions = true;
            this.Check_OK_Text.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Check_OK_Text.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.Check_OK_Text.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.Check_OK_Text.Location = new System.Drawing.Point(83, 15);
            this.Check_OK_Text.Name = "Check_OK_Text";
            this.Check_OK_Text.Size = new System.Drawing.Size(296, 51);
            this.Check_OK_Text.TabIndex = 1;
            this.Check_OK_Text.Text = "Документ проверен в Контур.Экстерн."
                                    + "Ошибок и замечаний не найдено."
                                    + "Этот документ можно отправлять в ИФНС.";

            this.pictureEdit1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(14, 15);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.ByteArray;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Disabled;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(53, 40);
            this.pictureEdit1.TabIndex = 2;
            // simpleButton2
            this.simpleButton2.Image = global::DrasaVex.Client.Desktop.Properties.Resources.ImportToDoc_16;
            this.simpleButton2.Location = new System.Drawing.Point(27, 82);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(147, 32);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "Отправить";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // KELite_Check_OK
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 126);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.Check_OK_Text);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_Check_OK";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Проверка в Контур.Экстерн";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
