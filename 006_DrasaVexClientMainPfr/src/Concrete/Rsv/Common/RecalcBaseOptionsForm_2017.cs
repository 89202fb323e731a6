/*
 * Asks, in a modal dialog, whether to recalculate both base and tax or only the tax, and returns
 * the choice. Execute creates and disposes the form, and IntExecute drives the run. It loads the
 * last saved choice from the dialog settings kept under cFormName, sets the two radio-style edits
 * from it and shows the dialog. Only on OK is the choice read back from the edits, saved again and
 * returned; any other result returns null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common {
	public class RecalcBaseOptionsForm_2017: XtraForm {
		/// <summary>
		/// Result holder; IntExecute creates a fresh instance for each run.
		/// </summary>
		public class TOptions {
			public EnRsvRecalcBase RecalcType;
		}

		const string cFormName = "RsvRecalcBaseOptionsForm_2017";
		readonly SuspendableAction fRefreshing;

		TOptions fOptions;

		IContainer components;
		PanelControl theBottomPanel;
		SeparatorControl theBottomSeparator;
		SimpleButton theCancel;
		SimpleButton theOK;
		LabelControl theInfo;
		GroupControl groupControl1;
		CheckEdit theIsBaseAndTax;
		CheckEdit theIsTaxOnly;
		LabelControl labelControl1;

		public static TOptions Execute() {
			using (var box = new RecalcBaseOptionsForm_2017()) {
				return box.IntExecute();
			}
		}

		TOptions IntExecute() {
			fOptions = new TOptions();

			RestorePersistent();
			DistributeValues();
			RefreshControls();

			var dlgRes = ShowDialog();
			if (dlgRes == DialogResult.OK) {
				AssembleValues();
				StorePersistent();

				return fOptions;
			} else {
				return null;
			}
		}

		RecalcBaseOptionsForm_2017() {
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}

		void StorePersistent() {
			using (var storage = SettingsStorage.DialogSettings(cFormName)) {
				storage.SetEnum("RecalcType", fOptions.RecalcType);
			}
		}

		void RestorePersistent() {
			fRefreshing.Suspend();
			using (var storage = SettingsStorage.DialogSettings(cFormName)) {
				// With no saved value, the dialog starts on BaseAndTax.
				fOptions.RecalcType = storage.GetEnum("RecalcType", EnRsvRecalcBase.BaseAndTax);
			}
			fRefreshing.Unsuspend();
		}

		void DistributeValues() {
			fRefreshing.Suspend();

			SetRecalcType(fOptions.RecalcType);

			fRefreshing.Unsuspend();
		}

		void AssembleValues() {
			fOptions.RecalcType = GetRecalcType();
		}

		void RefreshControls() {
			fRefreshing.DoAction();
		}
		void IntRefreshControls() {

		}

		/// <summary>
		/// If neither edit is checked, the result falls back to BaseAndTax.
		/// </summary>
		EnRsvRecalcBase GetRecalcType() {
			if (theIsBaseAndTax.Checked) {
				return EnRsvRecalcBase.BaseAndTax;
			} else if (theIsTaxOnly.Checked) {
				return EnRsvRecalcBase.TaxOnly;
			} else {
				return EnRsvRecalcBase.BaseAndTax;
			}
		}

		void SetRecalcType(EnRsvRecalcBase aValue) {
			// Each edit is checked only for its own value, so any other enum value leaves both
			// unchecked, and GetRecalcType then reports BaseAndTax.
			theIsBaseAndTax.Checked = aValue == EnRsvRecalcBase.BaseAndTax;
			theIsTaxOnly.Checked = aValue == EnRsvRecalcBase.TaxOnly;
		}

		/// <summary>
		/// An OK result makes IntExecute save and return the choice. Cancel closes through the
		/// button's own DialogResult, so Execute gets null.
		/// </summary>
		void theOK_Click(object sender, EventArgs e) {
			if (ValidateForm()) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		bool ValidateForm() {
			return true;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			var resources = new ComponentResourceManager(typeof(RecalcBaseOptionsForm_2017));
			theBottomPanel = new PanelControl();
			theCancel = new SimpleButton();
			theOK = new SimpleButton();
			theBottomSeparator = new SeparatorControl();
			theInfo = new LabelControl();
			groupControl1 = new GroupControl();
			theIsTaxOnly = new CheckEdit();
			labelControl1 = new LabelControl();
			theIsBaseAndTax = new CheckEdit();
			((ISupportInitialize)theBottomPanel).BeginInit();
			theBottomPanel.SuspendLayout();
			((ISupportInitialize)theBottomSeparator).BeginInit();
			((ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((ISupportInitialize)theIsTaxOnly.Properties).BeginInit();
			((ISupportInitialize)theIsBaseAndTax.Properties).BeginInit();
			SuspendLayout();
			// 
			// theBottomPanel
			// 
			theBottomPanel.BorderStyle = BorderStyles.NoBorder;
			theBottomPanel.Controls.Add(theCancel);
			theBottomPanel.Controls.Add(theOK);
			theBottomPanel.Controls.Add(theBottomSeparator);
			theBottomPanel.Dock = DockStyle.Bottom;
			theBottomPanel.Location = new Point(0, 219);
			theBottomPanel.Name = "theBottomPanel";
			theBottomPanel.Size = new Size(577, 59);
			theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			theCancel.DialogResult = DialogResult.Cancel;
			theCancel.Image = (Image)resources.GetObject("theCancel.Image");
			theCancel.Location = new Point(450, 15);
			theCancel.Name = "theCancel";
			theCancel.Size = new Size(115, 32);
			theCancel.TabIndex = 3;
			theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			theOK.Image = (Image)resources.GetObject("theOK.Image");
			theOK.Location = new Point(320, 15);
			theOK.Name = "theOK";
			theOK.Size = new Size(115, 32);
			theOK.TabIndex = 2;
			theOK.Text = "OK";
			theOK.Click += theOK_Click;
			// 
			// theBottomSeparator
			// 
			theBottomSeparator.Dock = DockStyle.Top;
			theBottomSeparator.Location = new Point(0, 0);
			theBottomSeparator.Name = "theBottomSeparator";
			theBottomSeparator.Padding = new Padding(0);
			theBottomSeparator.Size = new Size(577, 10);
			theBottomSeparator.TabIndex = 3;
			theBottomSeparator.TabStop = false;
			// 
			// theInfo
			// 
			theInfo.Appearance.Options.UseTextOptions = true;
			theInfo.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			theInfo.AutoSizeMode = LabelAutoSizeMode.None;
			theInfo.Location = new Point(12, 12);
			theInfo.Name = "theInfo";
			theInfo.Size = new Size(553, 34);
			theInfo.TabIndex = 4;
			theInfo.Text = "База для начисления страховых взносов и сумма страховых взносов будут пересчитаны по всем сотрудникам в списке (вне зависимости от признака \"Авторасчет сумм исчисленных взносов\")";
			// 
			// groupControl1
			// 
			groupControl1.Controls.Add(theIsTaxOnly);
			groupControl1.Controls.Add(labelControl1);
			groupControl1.Controls.Add(theIsBaseAndTax);
			groupControl1.Location = new Point(12, 52);
			groupControl1.Name = "groupControl1";
			groupControl1.ShowCaption = false;
			groupControl1.Size = new Size(553, 161);
			groupControl1.TabIndex = 5;
			groupControl1.Text = "groupControl1";
			// 
			// theIsTaxOnly
			// 
			theIsTaxOnly.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			theIsTaxOnly.Location = new Point(18, 107);
			theIsTaxOnly.Name = "theIsTaxOnly";
			theIsTaxOnly.Properties.Caption = "Пересчитать только сумму взносов";
			theIsTaxOnly.Properties.CheckStyle = CheckStyles.Radio;
			theIsTaxOnly.Properties.RadioGroupIndex = 1;
			theIsTaxOnly.Size = new Size(416, 19);
			theIsTaxOnly.TabIndex = 1;
			// 
			// labelControl1
			// 
			labelControl1.Appearance.ForeColor = Color.FromArgb(0, 0, 192);
			labelControl1.Appearance.Options.UseForeColor = true;
			labelControl1.Appearance.Options.UseTextOptions = true;
			labelControl1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			labelControl1.Location = new Point(34, 45);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new Size(483, 34);
			labelControl1.TabIndex = 5;
			labelControl1.Text = "Внимание! Если в выплатах присутствуют необлагаемые суммы, расчет производить не следует, а данные по облагаемым выплатам необходимо вносить вручную.";
			// 
			// theIsBaseAndTax
			// 
			theIsBaseAndTax.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			theIsBaseAndTax.Location = new Point(18, 20);
			theIsBaseAndTax.Name = "theIsBaseAndTax";
			theIsBaseAndTax.Properties.Caption = "Пересчитать базу и сумму взносов";
			theIsBaseAndTax.Properties.CheckStyle = CheckStyles.Radio;
			theIsBaseAndTax.Properties.RadioGroupIndex = 1;
			theIsBaseAndTax.Size = new Size(416, 19);
			theIsBaseAndTax.TabIndex = 0;
			// 
			// RecalcBaseOptionsForm_2017
			// 
			AcceptButton = theOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = theCancel;
			ClientSize = new Size(577, 278);
			Controls.Add(groupControl1);
			Controls.Add(theInfo);
			Controls.Add(theBottomPanel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RecalcBaseOptionsForm_2017";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Пересчитать базу и сумму взносов";
			((ISupportInitialize)theBottomPanel).EndInit();
			theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)theBottomSeparator).EndInit();
			((ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			((ISupportInitialize)theIsTaxOnly.Properties).EndInit();
			((ISupportInitialize)theIsBaseAndTax.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
