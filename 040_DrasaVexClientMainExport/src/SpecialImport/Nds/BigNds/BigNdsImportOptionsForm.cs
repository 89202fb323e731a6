/*
 * Shows a modal dialog that asks which parts of the files to load, remembers the last choice and
 * returns it as a BigNdsImportOptions. Execute builds the form inside OiDialogs.ExecuteDialogSafe.
 * IntExecute restores the saved mode, shows the dialog, and on OK builds the result and saves the
 * mode. Four radio-style check boxes share RadioGroupIndex 1, and GetImportMode and SetImportMode
 * convert between them and EnImportMode. fRefreshing is suspended while controls are built or
 * restored, so refreshing does not run against a half-set form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds
{
	/// <summary> Форма "Загрузка файлов НДС" </summary>
	internal class BigNdsImportOptionsForm : XtraForm
	{
		public static BigNdsImportOptions Execute()
		{
			return OiDialogs.ExecuteDialogSafe
			(
				delegate
				{
					// The form is disposed as soon as IntExecute returns, so the result must not
					// depend on the form staying alive.
					using (BigNdsImportOptionsForm i_Form = new BigNdsImportOptionsForm())
					{
						return i_Form.IntExecute();
					}
				}
			);
		}

		#region Внутренняя реализация
		private const string cFormName = "BigNdsImportOptionsForm";

		readonly SuspendableAction fRefreshing;

		/// <summary>
		/// Restore comes before ShowDialog so the user sees the previous choice. Cancel or closing
		/// the window returns null and leaves the stored setting untouched, because StorePersistent
		/// runs only on OK.
		/// </summary>
		private BigNdsImportOptions IntExecute()
		{
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			DialogResult i_DialogResult = ShowDialog();

			if (i_DialogResult == DialogResult.OK)
			{
				var i_Result = AssembleValues();
				StorePersistent();
				return i_Result;
			}
			else
			{
				return null;
			}
		}

		private BigNdsImportOptionsForm()
		{
			// Construction runs between Suspend and Unsuspend, so IntRefreshControls is held back
			// while InitializeComponent creates and sets up the controls.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		/// <summary> Сохранить значения контролов с сохраняемым состоянием. </summary>
		private void StorePersistent()
		{
			using (SettingsStorage i_StoredSettings = SettingsStorage.DialogSettings(cFormName))
			{
				i_StoredSettings.SetEnum("ImportMode", GetImportMode());
			}
		}

		/// <summary> Восстановить значения контролов с сохраняемым состоянием. </summary>
		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage i_StoredSettings = SettingsStorage.DialogSettings(cFormName))
			{
				// If nothing is stored yet, the mode falls back to WholeDocument. For example, on
				// first use the top box is checked.
				SetImportMode(i_StoredSettings.GetEnum("ImportMode", EnImportMode.WholeDocument));
			}
			fRefreshing.Unsuspend();
		}

		/// <summary> Загрузить значения контролов. </summary>
		private void DistributeValues()
		{
			fRefreshing.Suspend();
			fRefreshing.Unsuspend();
		}
		/// <summary> Загрузить значения из контролов. </summary>
		private BigNdsImportOptions AssembleValues()
		{
			return new BigNdsImportOptions
			{
				ImportMode = GetImportMode()
			};
		}

		/// <summary> Обновить состояние контролов. </summary>
		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}
		/// <summary> Обновить состояние контролов. </summary>
		private void IntRefreshControls()
		{
		}

		/// <summary> Обработка события нажатия кнопки "OK". </summary>
		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				// OK has no DialogResult of its own, so this is the only path that closes the form
				// with OK, and only after validation passes.
				DialogResult = DialogResult.OK;
				Close();
			};
		}

        /// <summary> Проверить корректность данных. </summary>
        private bool ValidateForm()
        {
			// None comes back only when no box is checked. Returning false leaves DialogResult
			// unset, so the dialog stays open.
			if (GetImportMode() == EnImportMode.None)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать режим загрузки.", Text);
				return false;
			}

			return true;
        }

		private EnImportMode GetImportMode()
		{
			// The boxes are tested top to bottom, so if more than one were checked, the earlier
			// one wins.
			if (theIsWholeDocument.Checked)
			{
				return EnImportMode.WholeDocument;
			}
			else if (theIsSections17.Checked)
			{
				return EnImportMode.Sections17;
			}
			else if (theIsSections812ClearAffected.Checked)
			{
				return EnImportMode.Sections812_ClearAffected;
			}
			else if (theIsSections812Append.Checked)
			{
				return EnImportMode.Sections812_Append;
			}
			else
			{
				return EnImportMode.None;
			}
		}

		private void SetImportMode(EnImportMode aValue)
		{
			// Every box is assigned from an equality test, so at most one ends up checked. Passing
			// None clears all four, and ValidateForm then rejects OK.
			theIsWholeDocument.Checked = aValue == EnImportMode.WholeDocument;
			theIsSections17.Checked = aValue == EnImportMode.Sections17;
			theIsSections812ClearAffected.Checked = aValue == EnImportMode.Sections812_ClearAffected;
			theIsSections812Append.Checked = aValue == EnImportMode.Sections812_Append;
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components = null;
		private PanelControl theBottomPanel;
		private SeparatorControl theBottomSeparator;
		private SimpleButton theCancel;
		private SimpleButton theOK;
		private GroupControl groupControl1;
		private CheckEdit theIsSections812Append;
		private CheckEdit theIsSections812ClearAffected;
		private CheckEdit theIsSections17;
		private CheckEdit theIsWholeDocument;
		private LabelControl labelControl3;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private LabelControl theRenameMeHelp;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BigNdsImportOptionsForm));
			this.theBottomPanel = new PanelControl();
			this.theCancel = new SimpleButton();
			this.theOK = new SimpleButton();
			this.theBottomSeparator = new SeparatorControl();
			this.groupControl1 = new GroupControl();
			this.theIsWholeDocument = new CheckEdit();
			this.theIsSections17 = new CheckEdit();
			this.theIsSections812ClearAffected = new CheckEdit();
			this.theIsSections812Append = new CheckEdit();
			this.theRenameMeHelp = new LabelControl();
			this.labelControl1 = new LabelControl();
			this.labelControl2 = new LabelControl();
			this.labelControl3 = new LabelControl();
			((ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((ISupportInitialize)(this.theIsWholeDocument.Properties)).BeginInit();
			((ISupportInitialize)(this.theIsSections17.Properties)).BeginInit();
			((ISupportInitialize)(this.theIsSections812ClearAffected.Properties)).BeginInit();
			((ISupportInitialize)(this.theIsSections812Append.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = DockStyle.Bottom;
			this.theBottomPanel.Location = new Point(0, 429);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new Size(721, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
			this.theCancel.DialogResult = DialogResult.Cancel;
			this.theCancel.Image = ((Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new Point(594, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
			this.theOK.Image = ((Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new Point(464, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Далее";
			this.theOK.Click += new EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = DockStyle.Top;
			this.theBottomSeparator.Location = new Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new Padding(0);
			this.theBottomSeparator.Size = new Size(721, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.theRenameMeHelp);
			this.groupControl1.Controls.Add(this.theIsSections812Append);
			this.groupControl1.Controls.Add(this.theIsSections812ClearAffected);
			this.groupControl1.Controls.Add(this.theIsSections17);
			this.groupControl1.Controls.Add(this.theIsWholeDocument);
			this.groupControl1.Location = new Point(12, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new Size(697, 411);
			this.groupControl1.TabIndex = 3;
			this.groupControl1.Text = "Что предполагается загружать?";
			// 
			// theIsWholeDocument
			// 
			this.theIsWholeDocument.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.theIsWholeDocument.Location = new Point(21, 37);
			this.theIsWholeDocument.Name = "theIsWholeDocument";
			this.theIsWholeDocument.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.theIsWholeDocument.Properties.Appearance.Options.UseFont = true;
			this.theIsWholeDocument.Properties.Caption = "Весь документ целиком";
			this.theIsWholeDocument.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsWholeDocument.Properties.RadioGroupIndex = 1;
			this.theIsWholeDocument.Size = new Size(649, 19);
			this.theIsWholeDocument.TabIndex = 5;
			this.theIsWholeDocument.TabStop = false;
			// 
			// theIsSections17
			// 
			this.theIsSections17.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.theIsSections17.Location = new Point(21, 119);
			this.theIsSections17.Name = "theIsSections17";
			this.theIsSections17.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.theIsSections17.Properties.Appearance.Options.UseFont = true;
			this.theIsSections17.Properties.Caption = "Только разделы 1-7";
			this.theIsSections17.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsSections17.Properties.RadioGroupIndex = 1;
			this.theIsSections17.Size = new Size(649, 19);
			this.theIsSections17.TabIndex = 6;
			this.theIsSections17.TabStop = false;
			// 
			// theIsSections812ClearAffected
			// 
			this.theIsSections812ClearAffected.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.theIsSections812ClearAffected.Location = new Point(21, 199);
			this.theIsSections812ClearAffected.Name = "theIsSections812ClearAffected";
			this.theIsSections812ClearAffected.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.theIsSections812ClearAffected.Properties.Appearance.Options.UseFont = true;
			this.theIsSections812ClearAffected.Properties.Caption = "Только разделы 8-12, \"россыпью\", с заменой содержащихся в документе";
			this.theIsSections812ClearAffected.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsSections812ClearAffected.Properties.RadioGroupIndex = 1;
			this.theIsSections812ClearAffected.Size = new Size(649, 19);
			this.theIsSections812ClearAffected.TabIndex = 7;
			this.theIsSections812ClearAffected.TabStop = false;
			// 
			// theIsSections812Append
			// 
			this.theIsSections812Append.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.theIsSections812Append.Location = new Point(21, 296);
			this.theIsSections812Append.Name = "theIsSections812Append";
			this.theIsSections812Append.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.theIsSections812Append.Properties.Appearance.Options.UseFont = true;
			this.theIsSections812Append.Properties.Caption = "Разделы 8-12, \"россыпью\", с добавлением к имеющимся в документе";
			this.theIsSections812Append.Properties.CheckStyle = CheckStyles.Radio;
			this.theIsSections812Append.Properties.RadioGroupIndex = 1;
			this.theIsSections812Append.Size = new Size(649, 19);
			this.theIsSections812Append.TabIndex = 8;
			this.theIsSections812Append.TabStop = false;
			// 
			// theRenameMeHelp
			// 
			this.theRenameMeHelp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.theRenameMeHelp.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theRenameMeHelp.Appearance.Options.UseForeColor = true;
			this.theRenameMeHelp.Appearance.Options.UseTextOptions = true;
			this.theRenameMeHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.theRenameMeHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theRenameMeHelp.AutoSizeMode = LabelAutoSizeMode.None;
			this.theRenameMeHelp.Location = new Point(37, 62);
			this.theRenameMeHelp.Name = "theRenameMeHelp";
			this.theRenameMeHelp.Size = new Size(633, 51);
			this.theRenameMeHelp.TabIndex = 9;
			this.theRenameMeHelp.Text = resources.GetString("theRenameMeHelp.Text");
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.labelControl1.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl1.Location = new Point(37, 144);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(633, 49);
			this.labelControl1.TabIndex = 10;
			this.labelControl1.Text = resources.GetString("labelControl1.Text");
			// 
			// labelControl2
			// 
			this.labelControl2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.labelControl2.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl2.Location = new Point(37, 224);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(633, 66);
			this.labelControl2.TabIndex = 11;
			this.labelControl2.Text = resources.GetString("labelControl2.Text");
			// 
			// labelControl3
			// 
			this.labelControl3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.labelControl3.Appearance.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl3.Location = new Point(37, 321);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(633, 74);
			this.labelControl3.TabIndex = 12;
			this.labelControl3.Text = resources.GetString("labelControl3.Text");
			// 
			// BigNdsImportOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new Size(721, 488);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BigNdsImportOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Загрузка файлов НДС";
			((ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((ISupportInitialize)(this.theIsWholeDocument.Properties)).EndInit();
			((ISupportInitialize)(this.theIsSections17.Properties)).EndInit();
			((ISupportInitialize)(this.theIsSections812ClearAffected.Properties)).EndInit();
			((ISupportInitialize)(this.theIsSections812Append.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }
}
