/*
 * Shows a modal dialog where the user picks xml files to load and sets a pre-load check option. It
 * returns the choice, or null on cancel. Execute creates the form through
 * OiDialogs.ExecuteDialogSafe and disposes it. IntExecute restores the saved option, refreshes the
 * controls and shows the dialog; on OK it collects the values and saves the option again. OK stays
 * enabled only while the file list is non-empty, and every refresh goes through a
 * SuspendableAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
	internal class NdsBranchesMergeOptionsForm : DevExpress.XtraEditors.XtraForm
	{
		#region Public interface

		public static Data Execute()
		{
			return OiDialogs.ExecuteDialogSafe(() =>
			{
				// The using block disposes the form after IntExecute returns, whether the user
				// confirmed or cancelled.
				using (NdsBranchesMergeOptionsForm form = new NdsBranchesMergeOptionsForm())
				{
					return form.IntExecute();
				}
			});
		}

		#endregion Public interface

		#region Types

		internal class Data
		{
			public List<string> FileNames;
			public bool CheckBeforeImport;
		}

		#endregion Types

		#region Routines

		private Data IntExecute()
		{
			fData = new Data();
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			// Only OK leads to collecting and saving values; any other result returns null without
			// storing the option.
			DialogResult lDialogResult = ShowDialog();
			if (lDialogResult == DialogResult.OK)
			{
				AssembleValues();
				StorePersistent();
				return fData;
			}
			else
				return null;
		}

		private NdsBranchesMergeOptionsForm()
		{
			// Suspended around InitializeComponent so refresh requests raised while controls are
			// being created do not run IntRefreshControls against fields not yet assigned.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		private void StorePersistent()
		{
			using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName))
			{
				lSettings.SetValue("CheckBeforeImport", theCheckBeforeImport.Checked);
			}
		}

		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName))
			{
				// Defaults to checked when no value has been saved yet.
				theCheckBeforeImport.Checked = lSettings.GetBool("CheckBeforeImport", true);
			}
			fRefreshing.Unsuspend();
		}

		private void DistributeValues()
		{
			fRefreshing.Suspend();
			fRefreshing.Unsuspend();
		}

		private void AssembleValues()
		{
			// Runs only after OK, when ValidateForm has already confirmed at least one file.
			fData.FileNames = theFiles.GetFiles();
			fData.CheckBeforeImport = theCheckBeforeImport.Checked;
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
			// Keeps OK disabled while the list is empty; ValidateForm repeats the same check when
			// OK is clicked.
			theOK.Enabled = theFiles.HasAnyFiles();
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			// DialogResult is set here rather than on the button, so a failed validation keeps the
			// dialog open.
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private bool ValidateForm()
		{
			if (!theFiles.HasAnyFiles())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", Text);
				return false;
			}
			return true;
		}

		#endregion Routines

		#region Event handlers

		private void theFiles_FilesListChanged(object sender, EventArgs e)
		{
			// Adding or removing files re-evaluates whether OK is enabled.
			RefreshControls();
		}

		#endregion Event handlers

		#region fxd

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NdsBranchesMergeOptionsForm));
			theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			theCancel = new DevExpress.XtraEditors.SimpleButton();
			theOK = new DevExpress.XtraEditors.SimpleButton();
			theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			groupControl1 = new DevExpress.XtraEditors.GroupControl();
			theCheckBeforeImport = new DevExpress.XtraEditors.CheckEdit();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			theFiles = new ImportFilesListControl();
			((ISupportInitialize)theBottomPanel).BeginInit();
			theBottomPanel.SuspendLayout();
			((ISupportInitialize)theBottomSeparator).BeginInit();
			((ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((ISupportInitialize)theCheckBeforeImport.Properties).BeginInit();
			SuspendLayout();
			// 
			// theBottomPanel
			// 
			theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			theBottomPanel.Controls.Add(theCancel);
			theBottomPanel.Controls.Add(theOK);
			theBottomPanel.Controls.Add(theBottomSeparator);
			theBottomPanel.Dock = DockStyle.Bottom;
			theBottomPanel.Location = new System.Drawing.Point(0, 510);
			theBottomPanel.Name = "theBottomPanel";
			theBottomPanel.Size = new System.Drawing.Size(1058, 59);
			theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			theCancel.DialogResult = DialogResult.Cancel;
			theCancel.Image = (System.Drawing.Image)resources.GetObject("theCancel.Image");
			theCancel.Location = new System.Drawing.Point(931, 15);
			theCancel.Name = "theCancel";
			theCancel.Size = new System.Drawing.Size(115, 32);
			theCancel.TabIndex = 1;
			theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			theOK.Image = (System.Drawing.Image)resources.GetObject("theOK.Image");
			theOK.Location = new System.Drawing.Point(801, 15);
			theOK.Name = "theOK";
			theOK.Size = new System.Drawing.Size(115, 32);
			theOK.TabIndex = 0;
			theOK.Text = "Загрузить";
			theOK.Click += theOK_Click;
			// 
			// theBottomSeparator
			// 
			theBottomSeparator.Dock = DockStyle.Top;
			theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			theBottomSeparator.Name = "theBottomSeparator";
			theBottomSeparator.Padding = new Padding(0);
			theBottomSeparator.Size = new System.Drawing.Size(1058, 10);
			theBottomSeparator.TabIndex = 3;
			theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			groupControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			groupControl1.Controls.Add(theCheckBeforeImport);
			groupControl1.Location = new System.Drawing.Point(12, 431);
			groupControl1.Name = "groupControl1";
			groupControl1.Size = new System.Drawing.Size(1034, 72);
			groupControl1.TabIndex = 8;
			groupControl1.Text = "Опции загрузки";
			// 
			// theCheckBeforeImport
			// 
			theCheckBeforeImport.Enabled = false;
			theCheckBeforeImport.Location = new System.Drawing.Point(14, 33);
			theCheckBeforeImport.Name = "theCheckBeforeImport";
			theCheckBeforeImport.Properties.Caption = "Выполнить форматно-логический контроль загружаемых файлов";
			theCheckBeforeImport.Size = new System.Drawing.Size(806, 19);
			theCheckBeforeImport.TabIndex = 1;
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(12, 11);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(214, 13);
			labelControl1.TabIndex = 7;
			labelControl1.Text = "Будут загружены следующие xml-файлы:";
			// 
			// theFiles
			// 
			theFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			theFiles.FileAskTitle = "Укажите файл(ы) для загрузки:";
			theFiles.FileAskTitleForAppendFolder = "Укажите папку с файлами для загрузки:";
			theFiles.FileLastFolderName = "MergingImport";
			theFiles.FileMasks = "Файлы НДС|NO_NDS_*.xml|Файлы XML|*.xml|Все файлы|*";
			theFiles.FileMasksForAppendFolder = "*.xml";
			theFiles.Location = new System.Drawing.Point(12, 30);
			theFiles.Name = "theFiles";
			theFiles.Size = new System.Drawing.Size(1034, 395);
			theFiles.TabIndex = 6;
			theFiles.FilesListChanged += theFiles_FilesListChanged;
			// 
			// NdsBranchesMergeOptionsForm
			// 
			AcceptButton = theOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = theCancel;
			ClientSize = new System.Drawing.Size(1058, 569);
			Controls.Add(groupControl1);
			Controls.Add(labelControl1);
			Controls.Add(theFiles);
			Controls.Add(theBottomPanel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = cFormName;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Загрузка данных разделов 1-7 из файлов формата ФНС деклараций подразделений";
			((ISupportInitialize)theBottomPanel).EndInit();
			theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)theBottomSeparator).EndInit();
			((ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			((ISupportInitialize)theCheckBeforeImport.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theCheckBeforeImport;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ImportFilesListControl theFiles;
		#endregion

		/// <summary>
		/// Serves both as the form Name and as the key for its saved dialog settings.
		/// </summary>
		private const string cFormName = "NdsBranchesMergeOptionsForm";
		private readonly SuspendableAction fRefreshing;
		private Data fData;
	}
}
