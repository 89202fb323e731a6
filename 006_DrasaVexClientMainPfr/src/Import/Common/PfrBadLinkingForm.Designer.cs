namespace DrasaVex.Client.Main.Pfr.Import.Common
{
	partial class PfrBadLinkingForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrBadLinkingForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theTitleInfo = new DevExpress.XtraEditors.LabelControl();
			this.theText = new DevExpress.XtraEditors.MemoEdit();
			this.theNonLinkedFrame = new DevExpress.XtraEditors.GroupControl();
			this.theLDontLinkAll = new DevExpress.XtraEditors.LabelControl();
			this.theDontLinkAll = new DevExpress.XtraEditors.CheckEdit();
			this.theLDontLinkProblems = new DevExpress.XtraEditors.LabelControl();
			this.theDontLinkProblems = new DevExpress.XtraEditors.CheckEdit();
			this.theLDontLoadProblems = new DevExpress.XtraEditors.LabelControl();
			this.theDontLoadProblems = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theNonLinkedFrame)).BeginInit();
			this.theNonLinkedFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theDontLinkAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontLinkProblems.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontLoadProblems.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 656);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1064, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(867, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(185, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отменить загрузку";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(671, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(190, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Продолжить загрузку";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1064, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theTitleInfo
			// 
			this.theTitleInfo.Location = new System.Drawing.Point(12, 8);
			this.theTitleInfo.Name = "theTitleInfo";
			this.theTitleInfo.Size = new System.Drawing.Size(303, 13);
			this.theTitleInfo.TabIndex = 3;
			this.theTitleInfo.Text = "Найдены следующие проблемы в загружаемых сведениях:";
			// 
			// theText
			// 
			this.theText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theText.EditValue = "";
			this.theText.Location = new System.Drawing.Point(12, 27);
			this.theText.Name = "theText";
			this.theText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theText.Properties.Appearance.Options.UseFont = true;
			this.theText.Properties.ReadOnly = true;
			this.theText.Properties.UseReadOnlyAppearance = false;
			this.theText.Size = new System.Drawing.Size(1040, 430);
			this.theText.TabIndex = 4;
			// 
			// theNonLinkedFrame
			// 
			this.theNonLinkedFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theNonLinkedFrame.Controls.Add(this.theLDontLinkAll);
			this.theNonLinkedFrame.Controls.Add(this.theDontLinkAll);
			this.theNonLinkedFrame.Controls.Add(this.theLDontLinkProblems);
			this.theNonLinkedFrame.Controls.Add(this.theDontLinkProblems);
			this.theNonLinkedFrame.Controls.Add(this.theLDontLoadProblems);
			this.theNonLinkedFrame.Controls.Add(this.theDontLoadProblems);
			this.theNonLinkedFrame.Location = new System.Drawing.Point(12, 463);
			this.theNonLinkedFrame.Name = "theNonLinkedFrame";
			this.theNonLinkedFrame.Size = new System.Drawing.Size(1040, 187);
			this.theNonLinkedFrame.TabIndex = 5;
			this.theNonLinkedFrame.Text = "Укажите, что делать с проблемными сведениями:";
			// 
			// theLDontLinkAll
			// 
			this.theLDontLinkAll.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theLDontLinkAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theLDontLinkAll.Appearance.Options.UseFont = true;
			this.theLDontLinkAll.Appearance.Options.UseForeColor = true;
			this.theLDontLinkAll.Appearance.Options.UseTextOptions = true;
			this.theLDontLinkAll.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			this.theLDontLinkAll.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.theLDontLinkAll.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theLDontLinkAll.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theLDontLinkAll.Location = new System.Drawing.Point(33, 156);
			this.theLDontLinkAll.Name = "theLDontLinkAll";
			this.theLDontLinkAll.Size = new System.Drawing.Size(1001, 18);
			this.theLDontLinkAll.TabIndex = 8;
			this.theLDontLinkAll.Text = "Загрузить все сведения без связывания со справочником сотрудников организации. Вни" +
    "мание: в данной отчетной форме часть расчетов и проверок перестанут работать.";
			// 
			// theDontLinkAll
			// 
			this.theDontLinkAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theDontLinkAll.Location = new System.Drawing.Point(17, 131);
			this.theDontLinkAll.Name = "theDontLinkAll";
			this.theDontLinkAll.Properties.Caption = "Загрузить ВСЕ сведения без связывания со справочником сотрудников (НЕ РЕКОМЕНДУЕТС" +
    "Я для данной отчетной формы)";
			this.theDontLinkAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDontLinkAll.Properties.RadioGroupIndex = 1;
			this.theDontLinkAll.Size = new System.Drawing.Size(750, 19);
			this.theDontLinkAll.TabIndex = 7;
			this.theDontLinkAll.TabStop = false;
			// 
			// theLDontLinkProblems
			// 
			this.theLDontLinkProblems.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theLDontLinkProblems.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theLDontLinkProblems.Appearance.Options.UseFont = true;
			this.theLDontLinkProblems.Appearance.Options.UseForeColor = true;
			this.theLDontLinkProblems.Appearance.Options.UseTextOptions = true;
			this.theLDontLinkProblems.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			this.theLDontLinkProblems.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.theLDontLinkProblems.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theLDontLinkProblems.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theLDontLinkProblems.Location = new System.Drawing.Point(33, 106);
			this.theLDontLinkProblems.Name = "theLDontLinkProblems";
			this.theLDontLinkProblems.Size = new System.Drawing.Size(1001, 18);
			this.theLDontLinkProblems.TabIndex = 6;
			this.theLDontLinkProblems.Text = "Загрузить проблемные сведения как есть, без связывания со справочником сотрудник" +
    "ов организации. Внимание: в данной отчетной форме часть расчетов и проверок пер" +
    "естанут работать.";
			// 
			// theDontLinkProblems
			// 
			this.theDontLinkProblems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theDontLinkProblems.Location = new System.Drawing.Point(17, 81);
			this.theDontLinkProblems.Name = "theDontLinkProblems";
			this.theDontLinkProblems.Properties.Caption = "Загружать проблемные сведения без связывания со справочником сотрудников (НЕ РЕКОМ" +
    "ЕНДУЕТСЯ для данной отчетной формы)";
			this.theDontLinkProblems.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDontLinkProblems.Properties.RadioGroupIndex = 1;
			this.theDontLinkProblems.Size = new System.Drawing.Size(750, 19);
			this.theDontLinkProblems.TabIndex = 5;
			this.theDontLinkProblems.TabStop = false;
			// 
			// theLDontLoadProblems
			// 
			this.theLDontLoadProblems.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theLDontLoadProblems.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theLDontLoadProblems.Appearance.Options.UseFont = true;
			this.theLDontLoadProblems.Appearance.Options.UseForeColor = true;
			this.theLDontLoadProblems.Appearance.Options.UseTextOptions = true;
			this.theLDontLoadProblems.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			this.theLDontLoadProblems.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.theLDontLoadProblems.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theLDontLoadProblems.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theLDontLoadProblems.Location = new System.Drawing.Point(33, 56);
			this.theLDontLoadProblems.Name = "theLDontLoadProblems";
			this.theLDontLoadProblems.Size = new System.Drawing.Size(867, 18);
			this.theLDontLoadProblems.TabIndex = 4;
			this.theLDontLoadProblems.Text = "Загрузить только ту часть сведений, персональные данные которых удалось уверенно " +
    "связать со справочником сотрудников.";
			// 
			// theDontLoadProblems
			// 
			this.theDontLoadProblems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theDontLoadProblems.Location = new System.Drawing.Point(17, 31);
			this.theDontLoadProblems.Name = "theDontLoadProblems";
			this.theDontLoadProblems.Properties.Caption = "Не загружать сведения, персональные данные из которых не удается связать со справоч" +
    "ником сотрудников";
			this.theDontLoadProblems.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theDontLoadProblems.Properties.RadioGroupIndex = 1;
			this.theDontLoadProblems.Size = new System.Drawing.Size(750, 19);
			this.theDontLoadProblems.TabIndex = 3;
			this.theDontLoadProblems.TabStop = false;
			// 
			// PfrBadLinkingForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1064, 715);
			this.Controls.Add(this.theNonLinkedFrame);
			this.Controls.Add(this.theText);
			this.Controls.Add(this.theTitleInfo);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1080, 600);
			this.Name = "PfrBadLinkingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Загрузка из файла XML";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theNonLinkedFrame)).EndInit();
			this.theNonLinkedFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theDontLinkAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontLinkProblems.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontLoadProblems.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.LabelControl theTitleInfo;
		private DevExpress.XtraEditors.MemoEdit theText;
		private DevExpress.XtraEditors.GroupControl theNonLinkedFrame;
		private DevExpress.XtraEditors.CheckEdit theDontLoadProblems;
		private DevExpress.XtraEditors.LabelControl theLDontLinkAll;
		private DevExpress.XtraEditors.CheckEdit theDontLinkAll;
		private DevExpress.XtraEditors.LabelControl theLDontLinkProblems;
		private DevExpress.XtraEditors.CheckEdit theDontLinkProblems;
		private DevExpress.XtraEditors.LabelControl theLDontLoadProblems;
	}
}
