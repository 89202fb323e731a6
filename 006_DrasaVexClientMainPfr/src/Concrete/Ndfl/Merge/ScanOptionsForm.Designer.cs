namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
	using System;

	partial class ScanOptionsForm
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
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanOptionsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theUsePassportCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.theUseStrictFioCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.theIgnoreYo = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theIgnorePaspType = new DevExpress.XtraEditors.CheckEdit();
			this.theIgnoreSpacesInSerNum = new DevExpress.XtraEditors.CheckEdit();
			this.theFindByFioForMerging = new DevExpress.XtraEditors.CheckEdit();
			this.theFindByInnForMerging = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.theFindForClones = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePassportCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUseStrictFioCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIgnoreYo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theIgnorePaspType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIgnoreSpacesInSerNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theFindByFioForMerging.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theFindByInnForMerging.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theFindForClones.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 510);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(878, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(751, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(587, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(149, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Начать поиск";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(878, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(854, 107);
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = resources.GetString("labelControl1.Text");
			// 
			// theUsePassportCriteria
			// 
			this.theUsePassportCriteria.Location = new System.Drawing.Point(39, 68);
			this.theUsePassportCriteria.Name = "theUsePassportCriteria";
			this.theUsePassportCriteria.Properties.Caption = "При отсутствии ИНН связывать сведения по паспортным данным";
			this.theUsePassportCriteria.Size = new System.Drawing.Size(514, 19);
			this.theUsePassportCriteria.TabIndex = 1;
			this.theUsePassportCriteria.CheckedChanged += new System.EventHandler(this.theUsePassportCriteria_CheckedChanged);
			// 
			// theUseStrictFioCriteria
			// 
			this.theUseStrictFioCriteria.Location = new System.Drawing.Point(39, 102);
			this.theUseStrictFioCriteria.Name = "theUseStrictFioCriteria";
			this.theUseStrictFioCriteria.Properties.Caption = "При отсутствии ИНН и достоверно идентифицируемых паспортных данных связывать сведен" +
    "ия по ФИО и дате рождения";
			this.theUseStrictFioCriteria.Size = new System.Drawing.Size(691, 19);
			this.theUseStrictFioCriteria.TabIndex = 2;
			this.theUseStrictFioCriteria.CheckedChanged += new System.EventHandler(this.theUseStrictFioCriteria_CheckedChanged);
			// 
			// theIgnoreYo
			// 
			this.theIgnoreYo.Location = new System.Drawing.Point(16, 181);
			this.theIgnoreYo.Name = "theIgnoreYo";
			this.theIgnoreYo.Properties.Caption = "При сравнении ФИО не различать буквы Е и Ё";
			this.theIgnoreYo.Size = new System.Drawing.Size(294, 19);
			this.theIgnoreYo.TabIndex = 3;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.theIgnorePaspType);
			this.groupControl1.Controls.Add(this.theIgnoreSpacesInSerNum);
			this.groupControl1.Controls.Add(this.theFindByFioForMerging);
			this.groupControl1.Controls.Add(this.theFindByInnForMerging);
			this.groupControl1.Controls.Add(this.theUsePassportCriteria);
			this.groupControl1.Controls.Add(this.theIgnoreYo);
			this.groupControl1.Controls.Add(this.theUseStrictFioCriteria);
			this.groupControl1.Location = new System.Drawing.Point(12, 125);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(854, 283);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Поиск кандидатов на объединение";
			// 
			// theIgnorePaspType
			// 
			this.theIgnorePaspType.Location = new System.Drawing.Point(16, 243);
			this.theIgnorePaspType.Name = "theIgnorePaspType";
			this.theIgnorePaspType.Properties.Caption = "При сравнении паспортных данных игнорировать тип документа, удостоверяющего личнос" +
    "ть";
			this.theIgnorePaspType.Size = new System.Drawing.Size(679, 19);
			this.theIgnorePaspType.TabIndex = 6;
			// 
			// theIgnoreSpacesInSerNum
			// 
			this.theIgnoreSpacesInSerNum.Location = new System.Drawing.Point(16, 212);
			this.theIgnoreSpacesInSerNum.Name = "theIgnoreSpacesInSerNum";
			this.theIgnoreSpacesInSerNum.Properties.Caption = "При сравнении паспортных данных игнорировать пробелы (сравнивать только цифры, бе" +
    "з деления на серию и номер)";
			this.theIgnoreSpacesInSerNum.Size = new System.Drawing.Size(679, 19);
			this.theIgnoreSpacesInSerNum.TabIndex = 5;
			// 
			// theFindByFioForMerging
			// 
			this.theFindByFioForMerging.Location = new System.Drawing.Point(16, 137);
			this.theFindByFioForMerging.Name = "theFindByFioForMerging";
			this.theFindByFioForMerging.Properties.Caption = "Производить поиск сведений, подлежащих объединению, по совпадению ФИО и даты рожде" +
    "ния (игнорируя ИНН и паспортные данные)";
			this.theFindByFioForMerging.Size = new System.Drawing.Size(779, 19);
			this.theFindByFioForMerging.TabIndex = 4;
			this.theFindByFioForMerging.CheckedChanged += new System.EventHandler(this.theFindByFioForMerging_CheckedChanged);
			// 
			// theFindByInnForMerging
			// 
			this.theFindByInnForMerging.Location = new System.Drawing.Point(16, 32);
			this.theFindByInnForMerging.Name = "theFindByInnForMerging";
			this.theFindByInnForMerging.Properties.Caption = "Производить поиск сведений, подлежащих объединению, по совпадению ИНН";
			this.theFindByInnForMerging.Size = new System.Drawing.Size(679, 19);
			this.theFindByInnForMerging.TabIndex = 0;
			this.theFindByInnForMerging.CheckedChanged += new System.EventHandler(this.theFindInnForMerging_CheckedChanged);
			// 
			// groupControl2
			// 
			this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl2.Controls.Add(this.theFindForClones);
			this.groupControl2.Location = new System.Drawing.Point(12, 416);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(854, 88);
			this.groupControl2.TabIndex = 1;
			this.groupControl2.Text = "Поиск кандидатов на удаление";
			// 
			// theFindForClones
			// 
			this.theFindForClones.Location = new System.Drawing.Point(16, 40);
			this.theFindForClones.Name = "theFindForClones";
			this.theFindForClones.Properties.Caption = "Производить поиск полных дубликатов сведений, подлежащих удалению (образуются, ес" +
    "ли один и тот же файл дозагружен несколько раз)";
			this.theFindForClones.Size = new System.Drawing.Size(801, 19);
			this.theFindForClones.TabIndex = 0;
			// 
			// ScanOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(878, 569);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Поиск дубликатов и слияние справок";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePassportCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUseStrictFioCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIgnoreYo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theIgnorePaspType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIgnoreSpacesInSerNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theFindByFioForMerging.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theFindByInnForMerging.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theFindForClones.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit theUsePassportCriteria;
		private DevExpress.XtraEditors.CheckEdit theUseStrictFioCriteria;
		private DevExpress.XtraEditors.CheckEdit theIgnoreYo;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theFindByInnForMerging;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit theFindForClones;
		private DevExpress.XtraEditors.CheckEdit theIgnorePaspType;
		private DevExpress.XtraEditors.CheckEdit theIgnoreSpacesInSerNum;
		private DevExpress.XtraEditors.CheckEdit theFindByFioForMerging;

	}
}
