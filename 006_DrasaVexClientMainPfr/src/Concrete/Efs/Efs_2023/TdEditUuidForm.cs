/*
 * Shows a modal dialog for editing a UUID string and returns the trimmed text on OK or null
 * otherwise. Execute builds the form inside ExecuteDialogSafe and disposes it afterwards.
 * IntExecute stores the cancel flag and the initial text, then shows the dialog. The OK button
 * closes the dialog only when validation passes. The generate button replaces the text with a new
 * random GUID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	internal class TdEditUuidForm : DevExpress.XtraEditors.XtraForm
	{
		private const string cFormName = nameof(TdEditUuidForm);
		/// <summary>
		/// Wraps IntRefreshControls; it is suspended while the controls are built.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private bool fForCancel;

		private IContainer components;
		private PanelControl theBottomPanel;
		private SeparatorControl theBottomSeparator;
		private SimpleButton theCancel;
		private SimpleButton theOK;
		private SDTextEdit theUuid;
		private LabelControl labelControl15;
		private SimpleButton theGenerateNew;

		public static string Execute(string aGuid, bool aForCancel)
		{
			return OiDialogs.ExecuteDialogSafe(() =>
			{
				using (var frm = new TdEditUuidForm())
				{
					return frm.IntExecute(aGuid, aForCancel);
				}
			});
		}

		private string IntExecute(string aGuid, bool aForCancel)
		{
			fForCancel = aForCancel;
			theUuid.Text = aGuid;
			RefreshControls();
			var dr = ShowDialog();
			if (dr == DialogResult.OK)
			{
				return theUuid.Text.XTrim();
			}
			// Null means the user cancelled; OK with a blank field returns an empty string
			// instead.
			return null;
		}

		private TdEditUuidForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
		}

		/// <summary>
		/// Cancel needs no handler because its button carries DialogResult.Cancel.
		/// </summary>
		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private bool ValidateForm()
		{
			var uuidTrimmed = theUuid.Text.XTrim();
			// A blank field passes validation; only non-empty text is checked by ValidateTdUuid.
			if (uuidTrimmed.NotNullOrEmpty() && !EfsDicts.ValidateTdUuid(uuidTrimmed))
			{
				var message = "Неправильный формат UUID.\r\n" +
					"Ожидаемый формат: XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX (где X - шестнадцатиричная цифра).";
				// In cancel mode the hint about the generate button is left out of the message.
				if (fForCancel)
				{
					OiDialogs.ErrorMsgBox(message, Text);
					return false;
				}

				message += "\r\n" +
					"Вы можете воспользоваться кнопкой \"Сгенерировать новый\", чтобы сгенерировать новый случайный UUID нужного формата.";

				OiDialogs.ErrorMsgBox(message, Text);
				return false;
			}

			return true;
		}

		private void theGenerateNew_Click(object sender, EventArgs e)
		{
			// Guid.ToString() gives the 8-4-4-4-12 hyphenated form, lower-cased here.
			theUuid.Text = Guid.NewGuid().ToString().ToLowerInvariant();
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
		/// AcceptButton is theOK, so pressing Enter also goes through theOK_Click and its
		/// validation.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TdEditUuidForm));
			this.theBottomPanel = new PanelControl();
			this.theCancel = new SimpleButton();
			this.theOK = new SimpleButton();
			this.theBottomSeparator = new SeparatorControl();
			this.theUuid = new SDTextEdit();
			this.labelControl15 = new LabelControl();
			this.theGenerateNew = new SimpleButton();
			((ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((ISupportInitialize)(this.theUuid.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theGenerateNew);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = DockStyle.Bottom;
			this.theBottomPanel.Location = new Point(0, 87);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new Size(719, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theCancel.DialogResult = DialogResult.Cancel;
			this.theCancel.Image = (Image)resources.GetObject("theCancel.Image");
			this.theCancel.Location = new Point(592, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new Size(115, 32);
			this.theCancel.TabIndex = 2;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theOK.Image = (Image)resources.GetObject("theOK.Image");
			this.theOK.Location = new Point(462, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new Size(115, 32);
			this.theOK.TabIndex = 1;
			this.theOK.Text = "Сохранить";
			this.theOK.Click += new EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = DockStyle.Top;
			this.theBottomSeparator.Location = new Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new Padding(0);
			this.theBottomSeparator.Size = new Size(719, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theUuid
			// 
			this.theUuid.Location = new Point(79, 25);
			this.theUuid.Name = "theUuid";
			this.theUuid.Size = new Size(598, 20);
			this.theUuid.TabIndex = 0;
			// 
			// labelControl15
			// 
			this.labelControl15.Appearance.Options.UseTextOptions = true;
			this.labelControl15.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl15.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl15.Location = new Point(22, 28);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new Size(51, 13);
			this.labelControl15.TabIndex = 100;
			this.labelControl15.Text = "UUID:";
			// 
			// theGenerateNew
			// 
			this.theGenerateNew.Location = new Point(22, 15);
			this.theGenerateNew.Name = "theGenerateNew";
			this.theGenerateNew.Size = new Size(196, 32);
			this.theGenerateNew.TabIndex = 3;
			this.theGenerateNew.Text = "Сгенерировать новый";
			this.theGenerateNew.Click += new EventHandler(this.theGenerateNew_Click);
			// 
			// TdEditUuidForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new Size(719, 146);
			this.Controls.Add(this.theUuid);
			this.Controls.Add(this.labelControl15);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "UUID мероприятия";
			((ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((ISupportInitialize)(this.theUuid.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
