/*
 * Runs a modal dialog that collects options for a bulk import of 2-NDFL XML files and returns them
 * as a Data object. Execute creates the form. IntExecute fills the lookup of actions for
 * unlinkable records, loads the last-used settings into a fresh Data, copies them into the
 * controls and calls RefreshControls once before showing the dialog. Only when OK is pressed are
 * the control values read back into that same Data, saved to dialog settings and returned. Cancel
 * returns null and saves nothing. The enable/disable logic sits in a SuspendableAction, which is
 * suspended while controls are being set in bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Util;

using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;


namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	internal class NdflMassImportOptionsForm : XtraForm
	{
		private const string cFormName = "NdflMassImportOptionsForm";


		/// <summary>
		/// Carries the dialog's result. FileNames is filled only by AssembleValues and is never
		/// persisted. RestrictYear is 0 when the year editor was left empty.
		/// </summary>
		internal class Data
		{
			public List<string> FileNames;
			public bool UsePDLinking;
			public ImMassPDUnlinkableAction UnlinkableAction;
			public bool IsAppendingImport;

			public bool UseInnRestriction;
			public string RestrictInn;
			public bool UsePeriodRestriction;
			public int RestrictYear;

			public bool ManualMultiLinking;
		}


		/// <summary>
		/// The form is disposed when the using block ends, but the returned Data is a separate
		/// plain object, so the caller can still use it.
		/// </summary>
		public static Data Execute()
		{
			using (NdflMassImportOptionsForm aForm = new NdflMassImportOptionsForm())
			{ return aForm.IntExecute(); }
		}
		/// <summary>
		/// The order matters. fData must exist before RestorePersistent writes into it, and the
		/// lookup's data source must be set before DistributeValues assigns an enum value to its
		/// EditValue.
		/// </summary>
		private Data IntExecute()
		{
			fData = new Data();

			PopulateDicts();

			RestorePersistent();

			DistributeValues();

			RefreshControls();

			DialogResult aResult = ShowDialog();

			if (aResult == DialogResult.OK)
			{
				AssembleValues();
				StorePersistent();
				return fData;
			}
			else
			{ return null; }
		}



		private Data fData;

		private readonly SuspendableAction fRefreshing;


		/// <summary>
		/// Refreshing is suspended around InitializeComponent because the designer code wires
		/// CheckedChanged handlers and sets properties. Those handlers call RefreshControls while
		/// other controls may not be created yet.
		/// </summary>
		private NdflMassImportOptionsForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}


		private void PopulateDicts()
		{
			// ValueMember "Key" makes the lookup's EditValue the enum value itself, and the text
			// column shows the paired caption.
			List<KeyValuePair<ImMassPDUnlinkableAction, string>> aDataSource = new List<KeyValuePair<ImMassPDUnlinkableAction, string>>
			{
				new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.LoadUnlinkableUnlinked, "Загрузить такие сведения без связывания со справочником сотрудников"),
				new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.LoadAllUnlinked, "Загрузить весь документ без связывания со справочником сотрудников"),
				new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.DontLoadUnlinkable, "Не загружать такие сведения"),
				new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.DontLoadAllDocument, "Не загружать весь документ")
			};
			theUnlinkableAction.Properties.DataSource = aDataSource;
			theUnlinkableAction.Properties.ValueMember = "Key";
			theUnlinkableAction.Properties.DisplayMember = "Value";
		}


		#region Persistence

		/// <summary>
		/// Key names here must match those read in RestorePersistent, or saved values will silently
		/// fall back to their defaults.
		/// </summary>
		private void StorePersistent()
		{
			using (SettingsStorage aSS = SettingsStorage.DialogSettings(cFormName))
			{
				aSS.SetValue("UsePDLinking", fData.UsePDLinking);
				aSS.SetEnum("UnlinkableAction", fData.UnlinkableAction);
				aSS.SetValue("IsAppendingImport", fData.IsAppendingImport);

				aSS.SetValue("UseInnRestriction", fData.UseInnRestriction);
				aSS.SetValue("RestrictInn", fData.RestrictInn);
				aSS.SetValue("UsePeriodRestriction", fData.UsePeriodRestriction);
				aSS.SetValue("RestrictYear", fData.RestrictYear);

				aSS.SetValue("ManualMultiLinking", fData.ManualMultiLinking);
			}
		}


		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage aSS = SettingsStorage.DialogSettings(cFormName))
			{
				fData.UsePDLinking = aSS.GetBool("UsePDLinking", false);
				// These defaults apply when nothing is stored yet: linking off, first unlinkable
				// action, empty INN and the current calendar year.
				fData.UnlinkableAction = aSS.GetEnum("UnlinkableAction", ImMassPDUnlinkableAction.LoadUnlinkableUnlinked);
				fData.IsAppendingImport = aSS.GetBool("IsAppendingImport", false);

				fData.UseInnRestriction = aSS.GetBool("UseInnRestriction", false);
				fData.RestrictInn = aSS.GetString("RestrictInn", "");
				fData.UsePeriodRestriction = aSS.GetBool("UsePeriodRestriction", false);
				fData.RestrictYear = aSS.GetInt("RestrictYear", DateTime.Today.Year);

				fData.ManualMultiLinking = aSS.GetBool("ManualMultiLinking", false);
			}
			fRefreshing.Unsuspend();
		}


		#endregion



		#region Values distribution

		private void DistributeValues()
		{
			// Several checkboxes change in a row here. Suspension keeps each CheckedChanged from
			// triggering a refresh, and IntExecute refreshes once afterwards.
			fRefreshing.Suspend();

			SetUsePDLinking(fData.UsePDLinking);

			theUnlinkableAction.EditValue = fData.UnlinkableAction;
			theIsAppendingImport.Checked = fData.IsAppendingImport;

			theUseInnRestruction.Checked = fData.UseInnRestriction;
			theRestrInn.EditValue = fData.RestrictInn;
			theUsePeriodRestriction.Checked = fData.UsePeriodRestriction;
			theRestrYear.XValue = fData.RestrictYear;

			theManualMultiLinking.Checked = fData.ManualMultiLinking;

			fRefreshing.Unsuspend();
		}


		private void AssembleValues()
		{
			fData.FileNames = theFiles.GetFiles();
			fData.UsePDLinking = GetUsePDLinking();
			// If nothing is selected in the lookup, LoadUnlinkableUnlinked is used, the same
			// default as RestorePersistent.
			fData.UnlinkableAction = theUnlinkableAction.EditValue_Enum<ImMassPDUnlinkableAction>(ImMassPDUnlinkableAction.LoadUnlinkableUnlinked);
			fData.IsAppendingImport = theIsAppendingImport.Checked;

			fData.UseInnRestriction = theUseInnRestruction.Checked;
			fData.RestrictInn = theRestrInn.EditValue_String();
			fData.UsePeriodRestriction = theUsePeriodRestriction.Checked;
			// An empty year editor yields 0. Because all values are assembled even when their
			// restriction is unchecked, a 0 year can be stored and later restored.
			fData.RestrictYear = theRestrYear.EditValue_Int32(0);

			fData.ManualMultiLinking = theManualMultiLinking.Checked;
		}


		private bool GetUsePDLinking()
		{
			return theUsePDLinking.Checked;
		}

		/// <summary>
		/// GetUsePDLinking reads only theUsePDLinking, so false has to be expressed by checking the
		/// other switch in the group.
		/// </summary>
		private void SetUsePDLinking(bool aValue)
		{
			// так сделано, потому что оба переключателя связаны по GroupIndex
			if (aValue)
			{ theUsePDLinking.Checked = true; }
			else
			{ theDontUsePDLinking.Checked = true; }
		}

		#endregion



		#region Controls refreshing

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		/// <summary>
		/// With linking on, the unlinkable-action label and lookup are enabled and appending import
		/// is disabled; with linking off it is the reverse. The INN and year editors follow their
		/// own checkboxes, and OK needs at least one file in the list.
		/// </summary>
		private void IntRefreshControls()
		{
			bool aEnabled = GetUsePDLinking();

			theLCantLinkAction.Enabled = aEnabled;
			theUnlinkableAction.Enabled = aEnabled;

			theIsAppendingImport.Enabled = !aEnabled;

			theRestrInn.Enabled = theUseInnRestruction.Checked;
			theRestrYear.Enabled = theUsePeriodRestriction.Checked;

			theOK.Enabled = theFiles.HasAnyFiles();
		}

		#endregion



		#region Events handling

		/// <summary>
		/// The dialog closes with OK only after validation passes. Cancel closes through the
		/// DialogResult set on its button.
		/// </summary>
		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// The checks run in order and stop at the first failure, with a message box. The INN is
		/// checked only when the INN restriction is on, and the year only when the period
		/// restriction is on.
		/// </summary>
		private bool ValidateForm()
		{
			if (!theFiles.HasAnyFiles())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", Text);
				return false;
			}

			if (theUseInnRestruction.Checked)
			{
				string aInn = theRestrInn.EditValue_String();
				if (Stuff.IsNullOrEmpty(aInn))
				{
					OiDialogs.ErrorMsgBox("Необходимо указать ИНН, которым ограничивается загрузка.", Text);
					return false;
				}

				string aInnError;
				// The INN type is auto-detected, and the validator's own error text is shown to
				// the user.
				if (!B2Validators.ValidateInn(aInn, out aInnError, B2Validators.InnType.AutoDetect, null, false, true, true))
				{
					OiDialogs.ErrorMsgBox(aInnError, Text);
					return false;
				}
			}

			if (theUsePeriodRestriction.Checked)
			{
				int aYear = theRestrYear.EditValue_Int32(0);
				// A year of 0 means the editor was empty.
				if (aYear == 0)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать год, которым ограничивается загрузка.", Text);
					return false;
				}

				// The range is inclusive: 2010 and 2040 pass, while 2009 or 2041 show the
				// "incorrect year" message.
				if (aYear < 2010 || aYear > 2040)
				{
					OiDialogs.ErrorMsgBox("Некорректное значение года, которым ограничивается загрузка.", Text);
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Every handler below only re-evaluates which controls are enabled. None of them changes
		/// any values.
		/// </summary>
		private void theFiles_FilesListChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theUsePDLinking_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theDontUsePDLinking_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theUseInnRestruction_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theUsePeriodRestriction_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		#endregion



		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// Both linking checkboxes share RadioGroupIndex 1, so checking one clears the other. theOK
		/// is the AcceptButton and theCancel is the CancelButton. theRestrYear starts with a null
		/// value until DistributeValues sets it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NdflMassImportOptionsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theFiles = new DrasaVex.Client.Main.Export.Controls.ImportFilesListControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
			this.theIsAppendingImport = new DevExpress.XtraEditors.CheckEdit();
			this.theUnlinkableAction = new DevExpress.XtraEditors.GridLookUpEdit();
			this.theUnlinkableActionView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColCantLinkAction_Key = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColCantLinkAction_Value = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theLCantLinkAction = new DevExpress.XtraEditors.LabelControl();
			this.theDontUsePDLinking = new DevExpress.XtraEditors.CheckEdit();
			this.theUsePDLinking = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.theManualMultiLinking = new DevExpress.XtraEditors.CheckEdit();
			this.theRestrYear = new DrasaVex.Client.Main.Common.Controls.OiNumberEdit();
			this.theUsePeriodRestriction = new DevExpress.XtraEditors.CheckEdit();
			this.theRestrInn = new DevExpress.XtraEditors.TextEdit();
			this.theUseInnRestruction = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUnlinkableAction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUnlinkableActionView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontUsePDLinking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePDLinking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theManualMultiLinking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrYear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePeriodRestriction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrInn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theUseInnRestruction.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 606);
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
			this.theCancel.Location = new System.Drawing.Point(937, 15);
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
			this.theOK.Location = new System.Drawing.Point(782, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(140, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Загрузить";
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
			// theFiles
			// 
			this.theFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theFiles.FileAskTitle = "Укажите файл(ы) 2-НДФЛ для загрузки:";
			this.theFiles.FileAskTitleForAppendFolder = "Укажите папку с файлами 2-НДФЛ:";
			this.theFiles.FileLastFolderName = "NdflImport";
			this.theFiles.FileMasks = "Файлы сведений 2-НДФЛ (NO_NDFL2_*.xml)|NO_NDFL2_*.xml|Файлы XML|(*.xml)|Все файлы|*" +
    "";
			this.theFiles.FileMasksForAppendFolder = "NO_NDFL2_*.xml";
			this.theFiles.Location = new System.Drawing.Point(12, 31);
			this.theFiles.Name = "theFiles";
			this.theFiles.Size = new System.Drawing.Size(1040, 398);
			this.theFiles.TabIndex = 3;
			this.theFiles.FilesListChanged += new System.EventHandler(this.theFiles_FilesListChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(214, 13);
			this.labelControl1.TabIndex = 4;
			this.labelControl1.Text = "Будут загружены следующие xml-файлы:";
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.separatorControl1);
			this.groupControl1.Controls.Add(this.theIsAppendingImport);
			this.groupControl1.Controls.Add(this.theUnlinkableAction);
			this.groupControl1.Controls.Add(this.theLCantLinkAction);
			this.groupControl1.Controls.Add(this.theDontUsePDLinking);
			this.groupControl1.Controls.Add(this.theUsePDLinking);
			this.groupControl1.Location = new System.Drawing.Point(12, 435);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(1040, 96);
			this.groupControl1.TabIndex = 5;
			this.groupControl1.Text = "Связывание со справочником сотрудников";
			// 
			// separatorControl1
			// 
			this.separatorControl1.Location = new System.Drawing.Point(217, 54);
			this.separatorControl1.Name = "separatorControl1";
			this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
			this.separatorControl1.Size = new System.Drawing.Size(678, 10);
			this.separatorControl1.TabIndex = 49;
			this.separatorControl1.TabStop = false;
			// 
			// theIsAppendingImport
			// 
			this.theIsAppendingImport.Location = new System.Drawing.Point(312, 64);
			this.theIsAppendingImport.Name = "theIsAppendingImport";
			this.theIsAppendingImport.Properties.Caption = "Использовать дозагрузку сведений в имеющиеся документы вместо замены содержимого " +
    "существующих документов";
			this.theIsAppendingImport.Size = new System.Drawing.Size(658, 19);
			this.theIsAppendingImport.TabIndex = 48;
			// 
			// theUnlinkableAction
			// 
			this.theUnlinkableAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theUnlinkableAction.Location = new System.Drawing.Point(537, 31);
			this.theUnlinkableAction.Name = "theUnlinkableAction";
			this.theUnlinkableAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theUnlinkableAction.Properties.NullText = "";
			this.theUnlinkableAction.Properties.PopupFormSize = new System.Drawing.Size(480, 100);
			this.theUnlinkableAction.Properties.View = this.theUnlinkableActionView;
			this.theUnlinkableAction.Size = new System.Drawing.Size(484, 20);
			this.theUnlinkableAction.TabIndex = 47;
			// 
			// theUnlinkableActionView
			// 
			this.theUnlinkableActionView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColCantLinkAction_Key,
            this.theColCantLinkAction_Value});
			this.theUnlinkableActionView.DetailHeight = 200;
			this.theUnlinkableActionView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theUnlinkableActionView.Name = "theUnlinkableActionView";
			this.theUnlinkableActionView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theUnlinkableActionView.OptionsView.ShowColumnHeaders = false;
			this.theUnlinkableActionView.OptionsView.ShowGroupPanel = false;
			this.theUnlinkableActionView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.theUnlinkableActionView.OptionsView.ShowIndicator = false;
			// 
			// theColCantLinkAction_Key
			// 
			this.theColCantLinkAction_Key.Caption = "ID";
			this.theColCantLinkAction_Key.FieldName = "Key";
			this.theColCantLinkAction_Key.Name = "theColCantLinkAction_Key";
			// 
			// theColCantLinkAction_Value
			// 
			this.theColCantLinkAction_Value.Caption = "Наименование";
			this.theColCantLinkAction_Value.FieldName = "Value";
			this.theColCantLinkAction_Value.Name = "theColCantLinkAction_Value";
			this.theColCantLinkAction_Value.Visible = true;
			this.theColCantLinkAction_Value.VisibleIndex = 0;
			// 
			// theLCantLinkAction
			// 
			this.theLCantLinkAction.Appearance.Options.UseTextOptions = true;
			this.theLCantLinkAction.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theLCantLinkAction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theLCantLinkAction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theLCantLinkAction.Location = new System.Drawing.Point(278, 25);
			this.theLCantLinkAction.Name = "theLCantLinkAction";
			this.theLCantLinkAction.Size = new System.Drawing.Size(253, 26);
			this.theLCantLinkAction.TabIndex = 6;
			this.theLCantLinkAction.Text = "Если часть сведений в документе не удается связать со справочником сотрудников:";
			// 
			// theDontUsePDLinking
			// 
			this.theDontUsePDLinking.Location = new System.Drawing.Point(14, 59);
			this.theDontUsePDLinking.Name = "theDontUsePDLinking";
			this.theDontUsePDLinking.Properties.Appearance.Options.UseTextOptions = true;
			this.theDontUsePDLinking.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theDontUsePDLinking.Properties.Caption = "Не производить связывание загружаемых лиц со справочником сотрудников";
			this.theDontUsePDLinking.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.theDontUsePDLinking.Properties.RadioGroupIndex = 1;
			this.theDontUsePDLinking.Size = new System.Drawing.Size(258, 30);
			this.theDontUsePDLinking.TabIndex = 6;
			this.theDontUsePDLinking.TabStop = false;
			this.theDontUsePDLinking.CheckedChanged += new System.EventHandler(this.theDontUsePDLinking_CheckedChanged);
			// 
			// theUsePDLinking
			// 
			this.theUsePDLinking.Location = new System.Drawing.Point(14, 23);
			this.theUsePDLinking.Name = "theUsePDLinking";
			this.theUsePDLinking.Properties.Appearance.Options.UseTextOptions = true;
			this.theUsePDLinking.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theUsePDLinking.Properties.Caption = "Связывать загружаемых лиц (сотрудников) со справочником сотрудников";
			this.theUsePDLinking.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.theUsePDLinking.Properties.RadioGroupIndex = 1;
			this.theUsePDLinking.Size = new System.Drawing.Size(258, 30);
			this.theUsePDLinking.TabIndex = 5;
			this.theUsePDLinking.TabStop = false;
			this.theUsePDLinking.CheckedChanged += new System.EventHandler(this.theUsePDLinking_CheckedChanged);
			// 
			// groupControl2
			// 
			this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl2.Controls.Add(this.theManualMultiLinking);
			this.groupControl2.Controls.Add(this.theRestrYear);
			this.groupControl2.Controls.Add(this.theUsePeriodRestriction);
			this.groupControl2.Controls.Add(this.theRestrInn);
			this.groupControl2.Controls.Add(this.theUseInnRestruction);
			this.groupControl2.Location = new System.Drawing.Point(12, 537);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.ShowCaption = false;
			this.groupControl2.Size = new System.Drawing.Size(1040, 63);
			this.groupControl2.TabIndex = 6;
			this.groupControl2.Text = "groupControl2";
			// 
			// theManualMultiLinking
			// 
			this.theManualMultiLinking.Location = new System.Drawing.Point(14, 33);
			this.theManualMultiLinking.Name = "theManualMultiLinking";
			this.theManualMultiLinking.Properties.Caption = "Если имеется несколько подходящих комплектов отчетности, требовать обязательно у" +
    "точнять вручную";
			this.theManualMultiLinking.Size = new System.Drawing.Size(658, 19);
			this.theManualMultiLinking.TabIndex = 55;
			// 
			// theRestrYear
			// 
			this.theRestrYear.Location = new System.Drawing.Point(821, 7);
			this.theRestrYear.Name = "theRestrYear";
			this.theRestrYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theRestrYear.Properties.Appearance.Options.UseTextOptions = true;
			this.theRestrYear.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theRestrYear.Properties.DisplayFormat.FormatString = "d";
			this.theRestrYear.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theRestrYear.Properties.EditFormat.FormatString = "d";
			this.theRestrYear.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theRestrYear.Properties.Mask.EditMask = "d";
			this.theRestrYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theRestrYear.Size = new System.Drawing.Size(62, 20);
			this.theRestrYear.TabIndex = 53;
			this.theRestrYear.XAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theRestrYear.XEditType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnValueType.SInt32;
			this.theRestrYear.XFormatType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnFormatType.Integer;
			this.theRestrYear.XUseThousandsDelimiter = DevExpress.Utils.DefaultBoolean.True;
			this.theRestrYear.XValue = null;
			// 
			// theUsePeriodRestriction
			// 
			this.theUsePeriodRestriction.Location = new System.Drawing.Point(516, 7);
			this.theUsePeriodRestriction.Name = "theUsePeriodRestriction";
			this.theUsePeriodRestriction.Properties.Caption = "Ограничить загрузку следующим периодом (годом):";
			this.theUsePeriodRestriction.Size = new System.Drawing.Size(304, 19);
			this.theUsePeriodRestriction.TabIndex = 51;
			this.theUsePeriodRestriction.CheckedChanged += new System.EventHandler(this.theUsePeriodRestriction_CheckedChanged);
			// 
			// theRestrInn
			// 
			this.theRestrInn.Location = new System.Drawing.Point(355, 7);
			this.theRestrInn.Name = "theRestrInn";
			this.theRestrInn.Size = new System.Drawing.Size(135, 20);
			this.theRestrInn.TabIndex = 50;
			// 
			// theUseInnRestruction
			// 
			this.theUseInnRestruction.Location = new System.Drawing.Point(14, 7);
			this.theUseInnRestruction.Name = "theUseInnRestruction";
			this.theUseInnRestruction.Properties.Caption = "Ограничить загрузку следующим ИНН налогоплательщика:";
			this.theUseInnRestruction.Size = new System.Drawing.Size(335, 19);
			this.theUseInnRestruction.TabIndex = 49;
			this.theUseInnRestruction.CheckedChanged += new System.EventHandler(this.theUseInnRestruction_CheckedChanged);
			// 
			// NdflMassImportOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1064, 665);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theFiles);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1080, 600);
			this.Name = "NdflMassImportOptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Загрузка нескольких документов из xml-файлов 2-НДФЛ";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUnlinkableAction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUnlinkableActionView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDontUsePDLinking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePDLinking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theManualMultiLinking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUsePeriodRestriction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRestrInn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theUseInnRestruction.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }


		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		/// <summary>
		/// This control supplies the file list. Its FilesListChanged event keeps OK disabled while
		/// the list is empty.
		/// </summary>
		private DrasaVex.Client.Main.Export.Controls.ImportFilesListControl theFiles;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theDontUsePDLinking;
		private DevExpress.XtraEditors.CheckEdit theUsePDLinking;
		private DevExpress.XtraEditors.LabelControl theLCantLinkAction;
		private DevExpress.XtraEditors.GridLookUpEdit theUnlinkableAction;
		private DevExpress.XtraGrid.Views.Grid.GridView theUnlinkableActionView;
		private DevExpress.XtraGrid.Columns.GridColumn theColCantLinkAction_Key;
		private DevExpress.XtraGrid.Columns.GridColumn theColCantLinkAction_Value;
		private DevExpress.XtraEditors.CheckEdit theIsAppendingImport;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit theUseInnRestruction;
		private DevExpress.XtraEditors.CheckEdit theUsePeriodRestriction;
		private DevExpress.XtraEditors.TextEdit theRestrInn;
		private DrasaVex.Client.Main.Common.Controls.OiNumberEdit theRestrYear;
		private DevExpress.XtraEditors.SeparatorControl separatorControl1;
		private DevExpress.XtraEditors.CheckEdit theManualMultiLinking;

    }


}
