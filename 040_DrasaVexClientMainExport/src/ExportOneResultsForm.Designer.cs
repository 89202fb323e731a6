using System;
using System.Windows.Forms;
using System.Drawing;
using DrasaVex.Client.Main.Export.Properties;

namespace DrasaVex.Client.Main.Export
{
	partial class ExportOneResultsForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton theClose;
		private System.Windows.Forms.PictureBox theImage;
		private System.Windows.Forms.LinkLabel theMessage;
		private DevExpress.XtraEditors.SimpleButton theOpenFolder;
		private DevExpress.XtraEditors.SimpleButton theOpenLogReport;
		private System.Windows.Forms.ImageList theImages;
		private DevExpress.XtraEditors.SimpleButton theViewFiles;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportOneResultsForm));
            this.theClose = new DevExpress.XtraEditors.SimpleButton();
            this.theImage = new System.Windows.Forms.PictureBox();
            this.theMessage = new System.Windows.Forms.LinkLabel();
            this.theOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            this.theOpenLogReport = new DevExpress.XtraEditors.SimpleButton();
            this.theImages = new System.Windows.Forms.ImageList(this.components);
            this.theViewFiles = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
            this.SuspendLayout();
            // 
            // theClose
            // 
            this.theClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theClose.Image = ((System.Drawing.Image)(resources.GetObject("theClose.Image")));
            this.theClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theClose.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.theClose.Location = new System.Drawing.Point(551, 139);
            this.theClose.Name = "theClose";
            this.theClose.Size = new System.Drawing.Size(115, 142);
            this.theClose.TabIndex = 1;
            this.theClose.Text = "Закрыть";
            // 
            // theImage
            // 
            this.theImage.Image = global::DrasaVex.Client.Main.Export.Properties.Resources.CheckGreenHeavy;
            this.theImage.Location = new System.Drawing.Point(32, 37);
            this.theImage.Name = "theImage";
            this.theImage.Size = new System.Drawing.Size(64, 64);
            this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.theImage.TabIndex = 2;
            this.theImage.TabStop = false;
            // 
            // theMessage
            // 
            this.theMessage.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theMessage.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.theMessage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.theMessage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
            this.theMessage.Location = new System.Drawing.Point(114, 9);
            this.theMessage.Name = "theMessage";
            this.theMessage.Size = new System.Drawing.Size(552, 122);
            this.theMessage.TabIndex = 4;
            this.theMessage.Text = "Выгрузка завершена.";
            this.theMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.theMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.theMessage_LinkClicked);
            // 
            // theOpenFolder
            // 
            this.theOpenFolder.Image = global::DrasaVex.Client.Main.Export.Properties.Resources.ExplorerXP_32;
            this.theOpenFolder.Location = new System.Drawing.Point(32, 139);
            this.theOpenFolder.Name = "theOpenFolder";
            this.theOpenFolder.Size = new System.Drawing.Size(513, 44);
            this.theOpenFolder.TabIndex = 5;
            this.theOpenFolder.Text = "Перейти в папку с выгруженными файлами";
            this.theOpenFolder.Click += new System.EventHandler(this.theOpenFolder_Click);
            // 
            // theOpenLogReport
            // 
            this.theOpenLogReport.Image = ((System.Drawing.Image)(resources.GetObject("theOpenLogReport.Image")));
            this.theOpenLogReport.Location = new System.Drawing.Point(32, 239);
            this.theOpenLogReport.Name = "theOpenLogReport";
            this.theOpenLogReport.Size = new System.Drawing.Size(513, 42);
            this.theOpenLogReport.TabIndex = 7;
            this.theOpenLogReport.Text = "Открыть протокол выгрузки";
            this.theOpenLogReport.Click += new System.EventHandler(this.theOpenLogReport_Click);
            // 
            // theImages
            // 
            this.theImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("theImages.ImageStream")));
            this.theImages.TransparentColor = System.Drawing.Color.Transparent;
            this.theImages.Images.SetKeyName(0, "Success");
            this.theImages.Images.SetKeyName(1, "Fail");
            // 
            // theViewFiles
            // 
            this.theViewFiles.Image = ((System.Drawing.Image)(resources.GetObject("theViewFiles.Image")));
            this.theViewFiles.Location = new System.Drawing.Point(32, 189);
            this.theViewFiles.Name = "theViewFiles";
            this.theViewFiles.Size = new System.Drawing.Size(513, 44);
            this.theViewFiles.TabIndex = 6;
            this.theViewFiles.Text = "Просмотреть выгруженные файлы";
            this.theViewFiles.Click += new System.EventHandler(this.theViewFiles_Click);
            // 
            // ExportOneResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theClose;
            this.ClientSize = new System.Drawing.Size(678, 289);
            this.Controls.Add(this.theViewFiles);
            this.Controls.Add(this.theOpenLogReport);
            this.Controls.Add(this.theOpenFolder);
            this.Controls.Add(this.theMessage);
            this.Controls.Add(this.theImage);
            this.Controls.Add(this.theClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportOneResultsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выгрузка документов";
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
