using System;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Main.Pfr.MassEdit.Efs
{
    /// <summary>
    /// Форма ввода параметров массового редактирования - заполнение из выбранного КФДО
    /// </summary>
    partial class EfsCfodOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EfsCfodOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theFilterEmpty = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theStage = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theTd = new DevExpress.XtraEditors.CheckEdit();
            this.theRenameMeHelp = new DevExpress.XtraEditors.LabelControl();
            this.theKpr = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theDsv = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theFilterEmpty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theKpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDsv.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 419);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(539, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(22, 16);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 2;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(399, 16);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 1;
            this.theOK.Text = "Далее";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(539, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.theDsv);
            this.groupControl1.Controls.Add(this.theFilterEmpty);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.theStage);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.theTd);
            this.groupControl1.Controls.Add(this.theRenameMeHelp);
            this.groupControl1.Controls.Add(this.theKpr);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(515, 401);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Какие сведения следует перенести?";
            // 
            // theFilterEmpty
            // 
            this.theFilterEmpty.Location = new System.Drawing.Point(10, 362);
            this.theFilterEmpty.Name = "theFilterEmpty";
            this.theFilterEmpty.Properties.Caption = "Если у выбранного сотрудника нет нужных сведений - не переносить его";
            this.theFilterEmpty.Size = new System.Drawing.Size(436, 19);
            this.theFilterEmpty.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(24, 225);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(462, 39);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "Будут перенесены данные выбранных сотрудников, а в них - раздел \"Страховой стаж\" (" +
    "если есть).";
            // 
            // theStage
            // 
            this.theStage.Location = new System.Drawing.Point(10, 200);
            this.theStage.Name = "theStage";
            this.theStage.Properties.Caption = "Страховой стаж (СЗВ-СТАЖ)";
            this.theStage.Size = new System.Drawing.Size(436, 19);
            this.theStage.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(24, 145);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(462, 39);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Будут перенесены данные выбранных сотрудников, а в них - раздел \"Трудовая деятельн" +
    "ость\" (если есть).";
            // 
            // theTd
            // 
            this.theTd.Location = new System.Drawing.Point(10, 120);
            this.theTd.Name = "theTd";
            this.theTd.Properties.Caption = "Трудовая деятельность (СЗВ-ТД)";
            this.theTd.Size = new System.Drawing.Size(436, 19);
            this.theTd.TabIndex = 1;
            // 
            // theRenameMeHelp
            // 
            this.theRenameMeHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.theRenameMeHelp.Appearance.Options.UseForeColor = true;
            this.theRenameMeHelp.Appearance.Options.UseTextOptions = true;
            this.theRenameMeHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theRenameMeHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theRenameMeHelp.Location = new System.Drawing.Point(24, 58);
            this.theRenameMeHelp.Name = "theRenameMeHelp";
            this.theRenameMeHelp.Size = new System.Drawing.Size(462, 53);
            this.theRenameMeHelp.TabIndex = 9;
            this.theRenameMeHelp.Text = "Разделы, не связанные с персонифицированными данными (такими как \"Трудовая деятель" +
    "ность\", \"Страховой стаж\"), полностью заменят собой аналогичные разделы в текущем " +
    "документе.";
            // 
            // theKpr
            // 
            this.theKpr.Location = new System.Drawing.Point(10, 33);
            this.theKpr.Name = "theKpr";
            this.theKpr.Properties.Caption = "Неперсонифицированные разделы";
            this.theKpr.Size = new System.Drawing.Size(436, 19);
            this.theKpr.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(24, 305);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(462, 39);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "Будут перенесены данные выбранных сотрудников, а в них - раздел \"Перечисления ДСВ\" " +
    "(если есть).";
            // 
            // theDsv
            // 
            this.theDsv.Location = new System.Drawing.Point(10, 280);
            this.theDsv.Name = "theDsv";
            this.theDsv.Properties.Caption = "Перечисления ДСВ";
            this.theDsv.Size = new System.Drawing.Size(436, 19);
            this.theDsv.TabIndex = 3;
            // 
            // EfsCfodOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(539, 478);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EfsCfodOptionsForm.cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Что необходимо перенести?";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theFilterEmpty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theKpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDsv.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl theBottomPanel;
        private SeparatorControl theBottomSeparator;
        private SimpleButton theCancel;
        private SimpleButton theOK;
        private GroupControl groupControl1;
        private CheckEdit theKpr;
        private LabelControl labelControl2;
        private CheckEdit theStage;
        private LabelControl labelControl1;
        private CheckEdit theTd;
        private LabelControl theRenameMeHelp;
        private CheckEdit theFilterEmpty;
        private LabelControl labelControl3;
        private CheckEdit theDsv;

    }
}
