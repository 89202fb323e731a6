/*
 * Designer-built sample form showing simple DevExpress layouts: a borderless zero-margin panel, a
 * check editor drawn as a radio button, a blue word-wrapped help label and a combo box editor,
 * with labels describing the panel and the combo box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common;

using DrasaVex.Client.Main.Common.Controls;

namespace DrasaVex.Client.Main.Common.AaaVisualTemplates
{
	// Примеры простых визуальных элементов

	public class SimpleTemplates : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl theRenameMe;
		private DevExpress.XtraEditors.CheckEdit theRadioButton;
		private DevExpress.XtraEditors.LabelControl theRenameMeHelp;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit theSoftComboBox;

		public SimpleTemplates()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup, so the editors and
		/// the form apply all settings before laying out.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theRenameMe = new DevExpress.XtraEditors.PanelControl();
			this.theRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.theRenameMeHelp = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.theSoftComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.theRenameMe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSoftComboBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(613, 26);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Панель без рамок (для размещения групп контролов, например, имеющих общую видимость/невидимость). No margins. No paddings.";
			// 
			// theRenameMe
			// 
			this.theRenameMe.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theRenameMe.Location = new System.Drawing.Point(12, 53);
			this.theRenameMe.Margin = new System.Windows.Forms.Padding(0);
			this.theRenameMe.Name = "theRenameMe";
			this.theRenameMe.Size = new System.Drawing.Size(376, 56);
			this.theRenameMe.TabIndex = 3;
			// 
			// theRadioButton
			// 
			this.theRadioButton.Location = new System.Drawing.Point(12, 151);
			this.theRadioButton.Name = "theRadioButton";
			this.theRadioButton.Properties.Caption = "Радио-кнопка";
			this.theRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theRadioButton.Properties.RadioGroupIndex = 1;
			this.theRadioButton.Size = new System.Drawing.Size(125, 19);
			this.theRadioButton.TabIndex = 4;
			this.theRadioButton.TabStop = false;
			// 
			// theRenameMeHelp
			// 
			this.theRenameMeHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.theRenameMeHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.theRenameMeHelp.Appearance.Options.UseForeColor = true;
			this.theRenameMeHelp.Appearance.Options.UseTextOptions = true;
			this.theRenameMeHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theRenameMeHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theRenameMeHelp.Location = new System.Drawing.Point(12, 194);
			this.theRenameMeHelp.Name = "theRenameMeHelp";
			this.theRenameMeHelp.Size = new System.Drawing.Size(376, 35);
			this.theRenameMeHelp.TabIndex = 8;
			this.theRenameMeHelp.Text = "Label с поясняющим текстом";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(281, 129);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(107, 26);
			this.labelControl2.TabIndex = 9;
			this.labelControl2.Text = "Soft combobox (press tasks button)";
			// 
			// theSoftComboBox
			// 
			this.theSoftComboBox.EditValue = "";
			this.theSoftComboBox.Location = new System.Drawing.Point(395, 126);
			this.theSoftComboBox.Name = "theSoftComboBox";
			this.theSoftComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theSoftComboBox.Size = new System.Drawing.Size(163, 20);
			this.theSoftComboBox.TabIndex = 57;
			// 
			// SimpleTemplates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(707, 330);
			this.Controls.Add(this.theSoftComboBox);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.theRenameMeHelp);
			this.Controls.Add(this.theRadioButton);
			this.Controls.Add(this.theRenameMe);
			this.Controls.Add(this.labelControl1);
			this.Name = "SimpleTemplates";
			this.Text = "SimpleTemplates";
			((System.ComponentModel.ISupportInitialize)(this.theRenameMe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSoftComboBox.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
