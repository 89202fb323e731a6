/*
 * Shows a modal dialog that asks for the employee file to import and for what to do when an
 * imported employee already exists, returning the answer as ImpOptions or null on cancel. Execute
 * creates and disposes the form around IntExecute, which loads the saved collision choice into the
 * radio-style check boxes and shows the dialog. Only on OK does it read the controls back and save
 * the choice. The OK button closes the dialog only after the file name passes validation, and the
 * file name itself is not saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Import.RawPersons
{
	internal class RawPersImpOptForm : DevExpress.XtraEditors.XtraForm
	{
		private const string cFormName = "RawPersImpOptForm";

		/// <summary>
		/// Wraps IntRefreshControls so that refreshes can be held off while controls are being
		/// created or loaded.
		/// </summary>
		private readonly SuspendableAction fRefreshing;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.SimpleButton theBrowse;
		private DevExpress.XtraEditors.TextEdit theFileName;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theIsDontImport;
		private DevExpress.XtraEditors.CheckEdit theIsEnrich;
		private DevExpress.XtraEditors.CheckEdit theIsReplace;

		#region Структура формы

		public static ImpOptions Execute()
		{
			using (var Form = new RawPersImpOptForm())
				return Form.IntExecute();
		}

		private ImpOptions IntExecute()
		{
			RestorePersistent();
			RefreshControls();
			DialogResult Res = this.ShowDialog();
			if (Res == DialogResult.OK)
			{
				ImpOptions Result = AssembleValues();
				// Saving happens after AssembleValues and only on OK, so a cancelled dialog leaves
				// the stored choice unchanged.
				StorePersistent();
				return Result;
			}
			return null;
		}

		private RawPersImpOptForm()
		{
			// Refreshing is suspended while InitializeComponent creates the controls.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}

		private void StorePersistent()
		{
			using (SettingsStorage Store = SettingsStorage.DialogSettings(cFormName))
			{
				Store.SetEnum<EnPersCollision>("CollisionAction", GetCollisionAction());
			} // using Store
		}

		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage Store = SettingsStorage.DialogSettings(cFormName))
			{
				SetCollisionAction(Store.GetEnum<EnPersCollision>("CollisionAction", EnPersCollision.DontImport));
			}
			fRefreshing.Unsuspend();
		}

		private ImpOptions AssembleValues()
		{
			ImpOptions Result = new ImpOptions
			{
				FileName = this.theFileName.Text,
				CollisionAction = GetCollisionAction(),
			};
			return Result;
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
		}

		private EnPersCollision GetCollisionAction()
		{
			if (this.theIsDontImport.Checked)
				return EnPersCollision.DontImport;
			else if (this.theIsReplace.Checked)
				return EnPersCollision.Replace;
			else if (this.theIsEnrich.Checked)
				return EnPersCollision.Enrich;
			// Reached when no box is checked, so an empty selection counts as DontImport, the same
			// default RestorePersistent uses.
			return EnPersCollision.DontImport;
		}

		private void SetCollisionAction(EnPersCollision aValue)
		{
			// Each box is set from its own comparison, so a known value checks exactly one box,
			// while an unknown value clears all three and GetCollisionAction then reads that as
			// DontImport.
			this.theIsDontImport.Checked = aValue == EnPersCollision.DontImport;
			this.theIsReplace.Checked = aValue == EnPersCollision.Replace;
			this.theIsEnrich.Checked = aValue == EnPersCollision.Enrich;
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			if (this.ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			} // if
		}

		private bool ValidateForm()
		{
			// Only an empty or whitespace name is rejected; whether the file exists is not checked
			// here.
			if (this.theFileName.Text.IsNullOrWhiteSpace())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать имя загружаемого файла.", this.Text);
				return false;
			}

			return true;
		}

		private void theBrowse_Click(object sender, EventArgs e)
		{
			string TheName = OiDialogs.AskFileNameForOpening("Укажите файл со списком сотрудников", "Файлы сотрудников Баланса-2W (*.b2pers.xml)|*.b2pers.xml", this.theFileName.Text, cFormName);
			// A cancelled or empty browse result keeps the path already typed.
			if (TheName.NotNullOrEmpty())
				this.theFileName.Text = TheName;
		}
		#endregion Структура формы

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RawPersImpOptForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.theFileName = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theIsEnrich = new DevExpress.XtraEditors.CheckEdit();
			this.theIsReplace = new DevExpress.XtraEditors.CheckEdit();
			this.theIsDontImport = new DevExpress.XtraEditors.CheckEdit();
			((ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((ISupportInitialize)(this.theFileName.Properties)).BeginInit();
			((ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((ISupportInitialize)(this.theIsEnrich.Properties)).BeginInit();
			((ISupportInitialize)(this.theIsReplace.Properties)).BeginInit();
			((ISupportInitialize)(this.theIsDontImport.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 227);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(611, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theCancel.DialogResult = DialogResult.Cancel;
			this.theCancel.Image = (System.Drawing.Image)resources.GetObject("theCancel.Image");
			this.theCancel.Location = new System.Drawing.Point(484, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 6;
			this.theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theOK.Image = (System.Drawing.Image)resources.GetObject("theOK.Image");
			this.theOK.Location = new System.Drawing.Point(354, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 5;
			this.theOK.Text = "Импорт";
			this.theOK.Click += new EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(611, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theBrowse
			// 
			this.theBrowse.Image = (System.Drawing.Image)resources.GetObject("theBrowse.Image");
			this.theBrowse.Location = new System.Drawing.Point(504, 34);
			this.theBrowse.Name = "theBrowse";
			this.theBrowse.Size = new System.Drawing.Size(95, 26);
			this.theBrowse.TabIndex = 1;
			this.theBrowse.Text = "Выбор ...";
			this.theBrowse.Click += new EventHandler(this.theBrowse_Click);
			// 
			// theFileName
			// 
			this.theFileName.Location = new System.Drawing.Point(12, 37);
			this.theFileName.Name = "theFileName";
			this.theFileName.Size = new System.Drawing.Size(486, 20);
			this.theFileName.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(12, 18);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(337, 13);
			this.labelControl1.TabIndex = 37;
			this.labelControl1.Text = "Файл со списком сотрудников, экспортированный из Баланса-2W:";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theIsEnrich);
			this.groupControl1.Controls.Add(this.theIsReplace);
			this.groupControl1.Controls.Add(this.theIsDontImport);
			this.groupControl1.Location = new System.Drawing.Point(12, 72);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(587, 138);
			this.groupControl1.TabIndex = 38;
			this.groupControl1.Text = "Если импортируемый сотрудник уже имеется в справочнике Баланса-2Н:";
			// 
			// theIsEnrich
			// 
			this.theIsEnrich.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.theIsEnrich.Location = new System.Drawing.Point(14, 97);
			this.theIsEnrich.Name = "theIsEnrich";
			this.theIsEnrich.Properties.Caption = "Импортировать, дополняя сведениями из файла те поля, которые не заполнены в базе данных";
			this.theIsEnrich.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theIsEnrich.Properties.RadioGroupIndex = 1;
			this.theIsEnrich.Size = new System.Drawing.Size(552, 19);
			this.theIsEnrich.TabIndex = 4;
			this.theIsEnrich.TabStop = false;
			// 
			// theIsReplace
			// 
			this.theIsReplace.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.theIsReplace.Location = new System.Drawing.Point(14, 65);
			this.theIsReplace.Name = "theIsReplace";
			this.theIsReplace.Properties.Caption = "Импортировать, полностью заменяя сведения из базы данных сведениями из файла";
			this.theIsReplace.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theIsReplace.Properties.RadioGroupIndex = 1;
			this.theIsReplace.Size = new System.Drawing.Size(552, 19);
			this.theIsReplace.TabIndex = 3;
			this.theIsReplace.TabStop = false;
			// 
			// theIsDontImport
			// 
			this.theIsDontImport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.theIsDontImport.Location = new System.Drawing.Point(14, 33);
			this.theIsDontImport.Name = "theIsDontImport";
			this.theIsDontImport.Properties.Caption = "Не импортировать такого сотрудника";
			this.theIsDontImport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theIsDontImport.Properties.RadioGroupIndex = 1;
			this.theIsDontImport.Size = new System.Drawing.Size(552, 19);
			this.theIsDontImport.TabIndex = 2;
			this.theIsDontImport.TabStop = false;
			// 
			// RawPersImpOptForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(611, 286);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theBrowse);
			this.Controls.Add(this.theFileName);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Импорт списка сотрудников";
			((ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((ISupportInitialize)(this.theFileName.Properties)).EndInit();
			((ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((ISupportInitialize)(this.theIsEnrich.Properties)).EndInit();
			((ISupportInitialize)(this.theIsReplace.Properties)).EndInit();
			((ISupportInitialize)(this.theIsDontImport.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
