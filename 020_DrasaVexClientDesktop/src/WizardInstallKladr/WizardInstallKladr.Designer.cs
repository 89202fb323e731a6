using System;
using System.Drawing;
using DrasaVex.Client.Desktop.WizardInstallKladr.Internal;

namespace DrasaVex.Client.Desktop.WizardInstallKladr
{
	partial class WizardInstallKladr
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardInstallKladr));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.wpChoiceMethod = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lblChoice = new DevExpress.XtraEditors.LabelControl();
            this.rgChoiceMethod = new DevExpress.XtraEditors.RadioGroup();
            this.wpSelectArchive = new DevExpress.XtraWizard.WizardPage();
            this.pictSelArchError = new DevExpress.XtraEditors.PictureEdit();
            this.lblSelArchError = new DevExpress.XtraEditors.LabelControl();
            this.lblSelArch = new DevExpress.XtraEditors.LabelControl();
            this.btnSelArch = new DevExpress.XtraEditors.ButtonEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wpDownload = new DevExpress.XtraWizard.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDownloadProgress = new DevExpress.XtraEditors.LabelControl();
            this.pgDownloadProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.pictDownloadMessage = new DevExpress.XtraEditors.PictureEdit();
            this.lblDownloadMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnDownloadRetry = new DevExpress.XtraEditors.SimpleButton();
            this.wpPrepare = new DevExpress.XtraWizard.WizardPage();
            this.pictPrepareError = new DevExpress.XtraEditors.PictureEdit();
            this.lblPrepareError = new DevExpress.XtraEditors.LabelControl();
            this.lblPrepareReady = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.wpInstall = new DevExpress.XtraWizard.WizardPage();
            this.imgDebug = new DevExpress.XtraEditors.PictureEdit();
            this.lblDebug = new DevExpress.XtraEditors.LabelControl();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.openArchDialog = new System.Windows.Forms.OpenFileDialog();
            this.imgCol1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wpChoiceMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgChoiceMethod.Properties)).BeginInit();
            this.wpSelectArchive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSelArchError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelArch.Properties)).BeginInit();
            this.wpDownload.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgDownloadProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictDownloadMessage.Properties)).BeginInit();
            this.wpPrepare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictPrepareError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.wpInstall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDebug.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCol1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.wpChoiceMethod);
            this.wizardControl1.Controls.Add(this.wpSelectArchive);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wpDownload);
            this.wizardControl1.Controls.Add(this.wpPrepare);
            this.wizardControl1.Controls.Add(this.wpInstall);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpChoiceMethod,
            this.wpSelectArchive,
            this.wpDownload,
            this.wpPrepare,
            this.wpInstall,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(677, 432);
            // 
            // wpChoiceMethod
            // 
            this.wpChoiceMethod.Controls.Add(this.lblChoice);
            this.wpChoiceMethod.Controls.Add(this.rgChoiceMethod);
            this.wpChoiceMethod.IntroductionText = "";
            this.wpChoiceMethod.Name = "wpChoiceMethod";
            this.wpChoiceMethod.Size = new System.Drawing.Size(460, 276);
            this.wpChoiceMethod.Text = "Начало работы с мастером установки КЛАДР";
            // 
            // lblChoice
            // 
            this.lblChoice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblChoice.Location = new System.Drawing.Point(44, 74);
            this.lblChoice.Name = "lblChoice";
            this.lblChoice.Size = new System.Drawing.Size(354, 13);
            this.lblChoice.TabIndex = 1;
            this.lblChoice.Text = "Какой вариант установки КЛАДР вам больше подходит?";
            // 
            // rgChoiceMethod
            // 
            this.rgChoiceMethod.EditValue = true;
            this.rgChoiceMethod.Location = new System.Drawing.Point(44, 105);
            this.rgChoiceMethod.Name = "rgChoiceMethod";
            this.rgChoiceMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Загрузить архив автоматически из интернета (около 40 Мб)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Указать полный путь до загруженного вручную архива")});
            this.rgChoiceMethod.Size = new System.Drawing.Size(354, 83);
            this.rgChoiceMethod.TabIndex = 0;
            // 
            // wpSelectArchive
            // 
            this.wpSelectArchive.Controls.Add(this.pictSelArchError);
            this.wpSelectArchive.Controls.Add(this.lblSelArchError);
            this.wpSelectArchive.Controls.Add(this.lblSelArch);
            this.wpSelectArchive.Controls.Add(this.btnSelArch);
            this.wpSelectArchive.DescriptionText = "Пожалуйста укажите полный путь до скаченного вами архива с КЛАДР";
            this.wpSelectArchive.Name = "wpSelectArchive";
            this.wpSelectArchive.Size = new System.Drawing.Size(645, 287);
            this.wpSelectArchive.Text = "Выбор пути к архиву КЛАДР";
            // 
            // pictSelArchError
            // 
            this.pictSelArchError.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictSelArchError.EditValue = ((object)(resources.GetObject("pictSelArchError.EditValue")));
            this.pictSelArchError.Location = new System.Drawing.Point(190, 158);
            this.pictSelArchError.Name = "pictSelArchError";
            this.pictSelArchError.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictSelArchError.Properties.Appearance.Options.UseBackColor = true;
            this.pictSelArchError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictSelArchError.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictSelArchError.Properties.ZoomAccelerationFactor = 1D;
            this.pictSelArchError.Size = new System.Drawing.Size(25, 29);
            this.pictSelArchError.TabIndex = 7;
            this.pictSelArchError.Visible = false;
            // 
            // lblSelArchError
            // 
            this.lblSelArchError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSelArchError.Location = new System.Drawing.Point(223, 158);
            this.lblSelArchError.Margin = new System.Windows.Forms.Padding(5);
            this.lblSelArchError.Name = "lblSelArchError";
            this.lblSelArchError.Size = new System.Drawing.Size(246, 29);
            this.lblSelArchError.TabIndex = 6;
            this.lblSelArchError.Text = "Невозможно прочитать архив!";
            this.lblSelArchError.Visible = false;
            // 
            // lblSelArch
            // 
            this.lblSelArch.Location = new System.Drawing.Point(159, 100);
            this.lblSelArch.Margin = new System.Windows.Forms.Padding(5);
            this.lblSelArch.Name = "lblSelArch";
            this.lblSelArch.Size = new System.Drawing.Size(132, 13);
            this.lblSelArch.TabIndex = 1;
            this.lblSelArch.Text = "Путь до 7z архива КЛАДР";
            // 
            // btnSelArch
            // 
            this.btnSelArch.EditValue = "C:\\temp\\53a2lk7y_KLADR.7z";
            this.btnSelArch.Location = new System.Drawing.Point(159, 121);
            this.btnSelArch.Name = "btnSelArch";
            this.btnSelArch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("btnSelArch.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.btnSelArch.Size = new System.Drawing.Size(310, 22);
            this.btnSelArch.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.AllowBack = false;
            this.completionWizardPage1.AllowCancel = false;
            this.completionWizardPage1.FinishText = "";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(460, 299);
            this.completionWizardPage1.Text = "Завершение работы мастера установки";
            // 
            // wpDownload
            // 
            this.wpDownload.Controls.Add(this.panel1);
            this.wpDownload.Controls.Add(this.pictDownloadMessage);
            this.wpDownload.Controls.Add(this.lblDownloadMessage);
            this.wpDownload.Controls.Add(this.btnDownloadRetry);
            this.wpDownload.DescriptionText = "Загружаем КЛАДР автоматически через интернет";
            this.wpDownload.Name = "wpDownload";
            this.wpDownload.Size = new System.Drawing.Size(645, 287);
            this.wpDownload.Text = "Автоматическая загрузка КЛАДР";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDownloadProgress);
            this.panel1.Controls.Add(this.pgDownloadProgress);
            this.panel1.Location = new System.Drawing.Point(64, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(525, 65);
            this.panel1.TabIndex = 6;
            // 
            // lblDownloadProgress
            // 
            this.lblDownloadProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDownloadProgress.Location = new System.Drawing.Point(5, 5);
            this.lblDownloadProgress.Margin = new System.Windows.Forms.Padding(5);
            this.lblDownloadProgress.Name = "lblDownloadProgress";
            this.lblDownloadProgress.Size = new System.Drawing.Size(512, 13);
            this.lblDownloadProgress.TabIndex = 4;
            this.lblDownloadProgress.Text = "Получение информации о размере архива...";
            // 
            // pgDownloadProgress
            // 
            this.pgDownloadProgress.Location = new System.Drawing.Point(5, 26);
            this.pgDownloadProgress.Name = "pgDownloadProgress";
            this.pgDownloadProgress.Size = new System.Drawing.Size(512, 28);
            this.pgDownloadProgress.TabIndex = 3;
            // 
            // pictDownloadMessage
            // 
            this.pictDownloadMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictDownloadMessage.EditValue = ((object)(resources.GetObject("pictDownloadMessage.EditValue")));
            this.pictDownloadMessage.Location = new System.Drawing.Point(64, 137);
            this.pictDownloadMessage.Name = "pictDownloadMessage";
            this.pictDownloadMessage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictDownloadMessage.Properties.Appearance.Options.UseBackColor = true;
            this.pictDownloadMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictDownloadMessage.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictDownloadMessage.Properties.ZoomAccelerationFactor = 1D;
            this.pictDownloadMessage.Size = new System.Drawing.Size(25, 29);
            this.pictDownloadMessage.TabIndex = 5;
            this.pictDownloadMessage.Visible = false;
            // 
            // lblDownloadMessage
            // 
            this.lblDownloadMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDownloadMessage.Location = new System.Drawing.Point(97, 137);
            this.lblDownloadMessage.Margin = new System.Windows.Forms.Padding(5);
            this.lblDownloadMessage.Name = "lblDownloadMessage";
            this.lblDownloadMessage.Size = new System.Drawing.Size(492, 29);
            this.lblDownloadMessage.TabIndex = 4;
            this.lblDownloadMessage.Text = "Не удалось загрузить файл! Ошибка загрузки!";
            this.lblDownloadMessage.Visible = false;
            // 
            // btnDownloadRetry
            // 
            this.btnDownloadRetry.ImageUri.Uri = "Recurrence;Size16x16";
            this.btnDownloadRetry.Location = new System.Drawing.Point(231, 174);
            this.btnDownloadRetry.Name = "btnDownloadRetry";
            this.btnDownloadRetry.Size = new System.Drawing.Size(151, 36);
            this.btnDownloadRetry.TabIndex = 3;
            this.btnDownloadRetry.Text = "Повторить попытку";
            this.btnDownloadRetry.Visible = false;
            // 
            // wpPrepare
            // 
            this.wpPrepare.Controls.Add(this.pictPrepareError);
            this.wpPrepare.Controls.Add(this.lblPrepareError);
            this.wpPrepare.Controls.Add(this.lblPrepareReady);
            this.wpPrepare.Controls.Add(this.labelControl1);
            this.wpPrepare.Controls.Add(this.gridControl1);
            this.wpPrepare.DescriptionText = "Последний шаг перед началом установки КЛАДР";
            this.wpPrepare.Name = "wpPrepare";
            this.wpPrepare.Size = new System.Drawing.Size(645, 287);
            this.wpPrepare.Text = "Подготовка к установке";
            // 
            // pictPrepareError
            // 
            this.pictPrepareError.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictPrepareError.EditValue = ((object)(resources.GetObject("pictPrepareError.EditValue")));
            this.pictPrepareError.Location = new System.Drawing.Point(115, 248);
            this.pictPrepareError.Name = "pictPrepareError";
            this.pictPrepareError.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictPrepareError.Properties.Appearance.Options.UseBackColor = true;
            this.pictPrepareError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictPrepareError.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictPrepareError.Properties.ZoomAccelerationFactor = 1D;
            this.pictPrepareError.Size = new System.Drawing.Size(25, 29);
            this.pictPrepareError.TabIndex = 7;
            this.pictPrepareError.Visible = false;
            // 
            // lblPrepareError
            // 
            this.lblPrepareError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPrepareError.Location = new System.Drawing.Point(148, 248);
            this.lblPrepareError.Margin = new System.Windows.Forms.Padding(5);
            this.lblPrepareError.Name = "lblPrepareError";
            this.lblPrepareError.Size = new System.Drawing.Size(388, 29);
            this.lblPrepareError.TabIndex = 6;
            this.lblPrepareError.Text = "Запрошенный файл не является действительным 7z архивом КЛАДР!";
            this.lblPrepareError.Visible = false;
            // 
            // lblPrepareReady
            // 
            this.lblPrepareReady.Location = new System.Drawing.Point(5, 256);
            this.lblPrepareReady.Margin = new System.Windows.Forms.Padding(5);
            this.lblPrepareReady.Name = "lblPrepareReady";
            this.lblPrepareReady.Size = new System.Drawing.Size(361, 26);
            this.lblPrepareReady.TabIndex = 1;
            this.lblPrepareReady.Text = "Нажмите \"Далее\", чтобы начать установку.\nВнимание! После этого будет невозможно и" +
    "зменить способ установки.";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(129, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "C:\\TEMP\\aKL4ei_KLADR.7z";
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(5, 32);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControl1.Size = new System.Drawing.Size(634, 216);
            this.gridControl1.TabIndex = 8;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.NullText = " ";
            this.repositoryItemPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // wpInstall
            // 
            this.wpInstall.Controls.Add(this.imgDebug);
            this.wpInstall.Controls.Add(this.lblDebug);
            this.wpInstall.DescriptionText = "Выполняется установка КЛАДР";
            this.wpInstall.Name = "wpInstall";
            this.wpInstall.Size = new System.Drawing.Size(645, 287);
            this.wpInstall.Text = "Установка КЛАДР";
            // 
            // imgDebug
            // 
            this.imgDebug.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDebug.EditValue = ((object)(resources.GetObject("imgDebug.EditValue")));
            this.imgDebug.Location = new System.Drawing.Point(3, 0);
            this.imgDebug.Name = "imgDebug";
            this.imgDebug.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgDebug.Properties.Appearance.Options.UseBackColor = true;
            this.imgDebug.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgDebug.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.imgDebug.Properties.ZoomAccelerationFactor = 1D;
            this.imgDebug.Size = new System.Drawing.Size(58, 44);
            this.imgDebug.TabIndex = 8;
            // 
            // lblDebug
            // 
            this.lblDebug.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDebug.Appearance.Options.UseFont = true;
            this.lblDebug.LineVisible = true;
            this.lblDebug.Location = new System.Drawing.Point(61, 8);
            this.lblDebug.Margin = new System.Windows.Forms.Padding(8);
            this.lblDebug.MaximumSize = new System.Drawing.Size(0, 630);
            this.lblDebug.Name = "lblDebug";
            this.lblDebug.Size = new System.Drawing.Size(14, 13);
            this.lblDebug.TabIndex = 3;
            this.lblDebug.Text = "   c";
            // 
            // openArchDialog
            // 
            this.openArchDialog.FileName = "KLADR.7z";
            this.openArchDialog.Filter = "Архив 7z (*.7z)|*.7z";
            // 
            // imgCol1
            // 
            this.imgCol1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCol1.ImageStream")));
            this.imgCol1.InsertGalleryImage("success", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 0);
            this.imgCol1.Images.SetKeyName(0, "success");
            this.imgCol1.InsertGalleryImage("error", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 1);
            this.imgCol1.Images.SetKeyName(1, "error");
            this.imgCol1.InsertGalleryImage("warning", "images/status/warning_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/status/warning_16x16.png"), 2);
            this.imgCol1.Images.SetKeyName(2, "warning");
            // 
            // WizardInstallKladr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 432);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardInstallKladr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Установка КЛАДР";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wpChoiceMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgChoiceMethod.Properties)).EndInit();
            this.wpSelectArchive.ResumeLayout(false);
            this.wpSelectArchive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSelArchError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelArch.Properties)).EndInit();
            this.wpDownload.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgDownloadProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictDownloadMessage.Properties)).EndInit();
            this.wpPrepare.ResumeLayout(false);
            this.wpPrepare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictPrepareError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.wpInstall.ResumeLayout(false);
            this.wpInstall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDebug.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCol1)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        internal DevExpress.XtraWizard.WizardControl wizardControl1;
        internal DevExpress.XtraWizard.WelcomeWizardPage wpChoiceMethod;
        internal DevExpress.XtraWizard.WizardPage wpSelectArchive;
        internal DevExpress.XtraWizard.WizardPage wpDownload;
        internal DevExpress.XtraWizard.WizardPage wpPrepare;
        internal DevExpress.XtraWizard.WizardPage wpInstall;
        internal DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        internal DevExpress.XtraEditors.RadioGroup rgChoiceMethod;
        internal DevExpress.XtraEditors.LabelControl lblChoice;
        internal DevExpress.XtraEditors.LabelControl lblSelArch;
        internal DevExpress.XtraEditors.ButtonEdit btnSelArch;
        internal DevExpress.XtraEditors.PictureEdit pictDownloadMessage;
        internal DevExpress.XtraEditors.LabelControl lblDownloadMessage;
        internal DevExpress.XtraEditors.SimpleButton btnDownloadRetry;
        internal DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        internal System.Windows.Forms.Panel panel1;
        internal DevExpress.XtraEditors.LabelControl lblDownloadProgress;
        internal DevExpress.XtraEditors.ProgressBarControl pgDownloadProgress;
        internal DevExpress.XtraEditors.PictureEdit pictSelArchError;
        internal DevExpress.XtraEditors.LabelControl lblSelArchError;
        internal System.Windows.Forms.OpenFileDialog openArchDialog;
        internal DevExpress.XtraEditors.LabelControl labelControl1;
        internal DevExpress.XtraEditors.LabelControl lblPrepareReady;
        internal DevExpress.XtraEditors.PictureEdit pictPrepareError;
        internal DevExpress.XtraEditors.LabelControl lblPrepareError;
        internal DevExpress.XtraEditors.LabelControl lblDebug;
        internal DevExpress.XtraGrid.GridControl gridControl1;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        internal DevExpress.Utils.ImageCollection imgCol1;
        internal DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        internal DevExpress.XtraEditors.PictureEdit imgDebug;
    }
}
