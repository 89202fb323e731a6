/*
 * A modal dialog in which the user picks one reporting set from a grid. Two radio-style check
 * boxes choose the rows: the sets that match the file's details, or all sets. Execute creates the
 * form, and IntExecute loads it from a Data object and shows it. On OK, the focused row is written
 * back into Data.CurrAccStream. Loading steps are wrapped in Suspend/Unsuspend calls on
 * fRefreshing, whose action enables the Matching box.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;

	using DrasaVex.Client.Interface;
	using DrasaVex.Client.Main.Common;
	using DrasaVex.Client.UserInterface;
	using DrasaVex.Client.UserInterface.Dx;
	using DrasaVex.CoreLib;
	using DrasaVex.Domain;
	using DrasaVex.Domain.Enums;

	internal class SelectAccStreamForm : XtraForm
	{
		private const string cFormName = "SelectAccStreamForm";

		readonly SuspendableAction fRefreshing;

		/// <summary>
		/// The dialog's input and output: the lists and file details go in, and CurrAccStream is
		/// both the initial selection and the result.
		/// </summary>
		internal class Data
		{
			public IReadOnlyList<TAccStreamInfo> MatchingAccStreams;
			public IReadOnlyList<TAccStreamInfo> AllAccStreams;
			public string Inn;
			public string Kpp;
			public string Imns;
			public string OrgName;
			public string Oktmo;
			public string Okato;
			public TAccStreamInfo CurrAccStream;
		}

		Data fData;

		private IContainer components = null;
		private PanelControl theBottomPanel;
		private SeparatorControl theBottomSeparator;
		private SimpleButton theCancel;
		private SimpleButton theOK;
		private DevExpress.XtraGrid.GridControl theList;
		private DevExpress.XtraGrid.Views.Grid.GridView theListView;
		private DevExpress.XtraGrid.Columns.GridColumn theColASInn;
		private DevExpress.XtraGrid.Columns.GridColumn theColASKpp;
		private DevExpress.XtraGrid.Columns.GridColumn theColASImns;
		private DevExpress.XtraGrid.Columns.GridColumn theColASName;
		private DevExpress.XtraGrid.Columns.GridColumn theColOrg;
		private DevExpress.XtraGrid.Columns.GridColumn theColParentOrg;
		private CheckEdit theMatchingOnly;
		private GroupControl groupControl1;
		private LabelControl theFileInfo;
		private CheckEdit theAllAccStreams;
		private DevExpress.XtraGrid.Columns.GridColumn theColASOktmo;

		/// <summary>
		/// The form is disposed when this returns. A true result means the user confirmed a focused
		/// row, which is now in aData.CurrAccStream.
		/// </summary>
		public static bool Execute(Data aData)
		{
			using (SelectAccStreamForm tmpSelectAccStreamForm = new SelectAccStreamForm())
				return tmpSelectAccStreamForm.IntExecute(aData);
		}

		private bool IntExecute(Data aData)
		{
			fData = aData;

			// AllAccStreams must not be null. An empty list shows a message and returns false
			// without opening the dialog, so CurrAccStream is left unchanged.
			if (fData.AllAccStreams.Count == 0)
			{
				OiDialogs.InfoMsgBox($"Комплекты отчетности нужного типа не найдены.", Text);
				return false;
			}

			// Replaces a null matching list in the caller's Data with an empty one, so later Count
			// checks do not fail.
			if (fData.MatchingAccStreams == null)
				fData.MatchingAccStreams = new List<TAccStreamInfo>();

			// Values are distributed before RefreshControls, so the Matching box's Enabled state
			// reflects the loaded list.
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			var tmpDlgRes = ShowDialog();

			if (tmpDlgRes == DialogResult.OK)
			{
				AssembleValues();
				StorePersistent();
				return true;
			}

			return false;
		}


		private SelectAccStreamForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);

			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}

		void StorePersistent()
		{
			using (SettingsStorage.DialogSettings(cFormName))
			{
			}
		}

		void RestorePersistent()
		{
			fRefreshing.Suspend();

			using (SettingsStorage.DialogSettings(cFormName))
			{
			}

			fRefreshing.Unsuspend();
		}

		void DistributeValues()
		{
			fRefreshing.Suspend();

			// Each code gets its label prefix only when it is non-empty; otherwise an empty string
			// is passed in its place. OrgName is passed as is.
			theFileInfo.Text = "Сведения из файла: " + Stuff.Combine(fData.Inn.NotNullOrEmpty() ? $"ИНН {fData.Inn}" : "", ", ", new[] { fData.Kpp.NotNullOrEmpty() ? $"КПП {fData.Kpp}" : "", fData.Imns.NotNullOrEmpty() ? $"ИФНС {fData.Imns}" : "", fData.Oktmo.NotNullOrEmpty() ? $"ОКТМО {fData.Oktmo}" : "", fData.Okato.NotNullOrEmpty() ? $"ОКАТО {fData.Okato}" : "", fData.OrgName });

			// Starts on the matching sets when there are any, otherwise on all sets. Checking a
			// box fires its CheckedChanged handler, and the explicit rebuild below also fills the
			// list when no change event fires.
			if (fData.MatchingAccStreams.Count > 0)
				SetASSet(EnASSet.Matching);
			else
				SetASSet(EnASSet.All);

			RebuildAccStreamsList();
			SetSelectedAccStream(fData.CurrAccStream);

			fRefreshing.Unsuspend();
		}

		void AssembleValues()
		{
			fData.CurrAccStream = GetSelectedAccStream();
		}

		/// <summary>
		/// None occurs only when neither box is checked. RebuildAccStreamsList then leaves the
		/// current DataSource in place.
		/// </summary>
		EnASSet GetASSet()
		{
			if (theMatchingOnly.Checked)
				return EnASSet.Matching;

			if (theAllAccStreams.Checked)
				return EnASSet.All;

			return EnASSet.None;
		}

		void SetASSet(EnASSet aValue)
		{
			// Both boxes are assigned, so Matching or All leaves exactly one checked and None
			// leaves both cleared.
			theMatchingOnly.Checked = (aValue == EnASSet.Matching);
			theAllAccStreams.Checked = (aValue == EnASSet.All);
		}

		void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		void IntRefreshControls()
		{
			// With no matching sets, the Matching choice is disabled so the user cannot switch to
			// an empty list.
			theMatchingOnly.Enabled = fData.MatchingAccStreams.Count > 0;
		}

		/// <summary>
		/// The dialog closes with OK only after validation passes. Cancel closes through the
		/// button's own DialogResult.
		/// </summary>
		private void theOK_Click(object aSender, EventArgs aArgs)
		{
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		bool ValidateForm()
		{
			// Checks the focused row, the same row AssembleValues returns as the result.
			if (GetSelectedAccStream() == null)
			{
				OiDialogs.ErrorMsgBox($"Необходимо выбрать комплект отчетности.", Text);
				return false;
			}

			return true;
		}

		private void RebuildAccStreamsList()
		{
			// Remembers the selected row so it can be reselected after the data source is swapped.
			var tmpSelected = theListView.GetSelectedRowObject();

			theListView.BeginDataUpdate();
			theList.BeginUpdate();
			try
			{
				// With EnASSet.None neither case matches, and the grid keeps its previous data
				// source.
				switch (GetASSet())
				{
					case EnASSet.Matching:
						theList.DataSource = fData.MatchingAccStreams;
						break;
					case EnASSet.All:
						theList.DataSource = fData.AllAccStreams;
						break;
				}

				// The view has AllowSort off, so this ascending order on INN, KPP, ИФНС and ОКТМО
				// is the only ordering, reapplied after every swap.
				theListView.ClearSorting();

				theListView.Columns["ASInn"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				theListView.Columns["ASKpp"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				theListView.Columns["ASImns"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				theListView.Columns["ASOktmo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			}
			finally
			{
				theList.EndUpdate();
				theListView.EndDataUpdate();
			}

			if (tmpSelected != null)
				theListView.SetSelectedRowObject(tmpSelected);
		}

		TAccStreamInfo GetSelectedAccStream()
		{
			// Returns null when no row is focused.
			return theListView.GetFocusedRow() as TAccStreamInfo;
		}

		void SetSelectedAccStream(TAccStreamInfo aValue)
		{
			theListView.SetSelectedRowObject(aValue);
		}

		/// <summary>
		/// Reacts only when this box becomes checked. Unchecking it, which happens when the other
		/// box is checked, would otherwise rebuild the list a second time.
		/// </summary>
		private void theMatchingOnly_CheckedChanged(object aSender, EventArgs aArgs)
		{
			if (theMatchingOnly.Checked)
				RebuildAccStreamsList();
		}

		private void theAllAccStreams_CheckedChanged(object aSender, EventArgs aArgs)
		{
			if (theAllAccStreams.Checked)
				RebuildAccStreamsList();
		}

		private void theListView_RowClick(object aSender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs aArgs)
		{
			// A double click acts like pressing OK, including the check that a row is focused.
			if (aArgs.Clicks > 1)
				theOK_Click(aSender, aArgs);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectAccStreamForm));
			this.theBottomPanel = new PanelControl();
			this.theCancel = new SimpleButton();
			this.theOK = new SimpleButton();
			this.theBottomSeparator = new SeparatorControl();
			this.theList = new DevExpress.XtraGrid.GridControl();
			this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColASInn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColASKpp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColASImns = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColASOktmo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColASName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColOrg = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColParentOrg = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theMatchingOnly = new CheckEdit();
			this.groupControl1 = new GroupControl();
			this.theFileInfo = new LabelControl();
			this.theAllAccStreams = new CheckEdit();
			((ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((ISupportInitialize)(this.theList)).BeginInit();
			((ISupportInitialize)(this.theListView)).BeginInit();
			((ISupportInitialize)(this.theMatchingOnly.Properties)).BeginInit();
			((ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((ISupportInitialize)(this.theAllAccStreams.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = DockStyle.Bottom;
			this.theBottomPanel.Location = new Point(0, 562);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new Size(1050, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theCancel.DialogResult = DialogResult.Cancel;
			this.theCancel.Image = ((Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new Point(923, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.theOK.Image = ((Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new Point(793, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "OK";
			this.theOK.Click += new EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = DockStyle.Top;
			this.theBottomSeparator.Location = new Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new Padding(0);
			this.theBottomSeparator.Size = new Size(1050, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theList
			// 
			this.theList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.theList.Location = new Point(12, 69);
			this.theList.MainView = this.theListView;
			this.theList.Name = "theList";
			this.theList.Size = new Size(1026, 487);
			this.theList.TabIndex = 4;
			this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.theListView });
			// 
			// theListView
			// 
			this.theListView.Appearance.HorzLine.BackColor = SystemColors.ControlLight;
			this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
			this.theListView.Appearance.VertLine.BackColor = SystemColors.ControlLight;
			this.theListView.Appearance.VertLine.Options.UseBackColor = true;
			this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.theColASInn,
				this.theColASKpp,
				this.theColASImns,
				this.theColASOktmo,
				this.theColASName,
				this.theColOrg,
				this.theColParentOrg});
			this.theListView.GridControl = this.theList;
			this.theListView.Name = "theListView";
			this.theListView.OptionsBehavior.Editable = false;
			this.theListView.OptionsBehavior.ReadOnly = true;
			this.theListView.OptionsCustomization.AllowFilter = false;
			this.theListView.OptionsCustomization.AllowGroup = false;
			this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theListView.OptionsCustomization.AllowSort = false;
			this.theListView.OptionsFind.AlwaysVisible = true;
			this.theListView.OptionsMenu.EnableColumnMenu = false;
			this.theListView.OptionsMenu.EnableFooterMenu = false;
			this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
			this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theListView.OptionsView.ColumnAutoWidth = false;
			this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.theListView.OptionsView.ShowGroupPanel = false;
			this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
			// 
			// theColASInn
			// 
			this.theColASInn.AppearanceHeader.Options.UseTextOptions = true;
			this.theColASInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColASInn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColASInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColASInn.Caption = "ИНН";
			this.theColASInn.FieldName = "ASInn";
			this.theColASInn.Name = "theColASInn";
			this.theColASInn.Visible = true;
			this.theColASInn.VisibleIndex = 0;
			this.theColASInn.Width = 92;
			// 
			// theColASKpp
			// 
			this.theColASKpp.AppearanceHeader.Options.UseTextOptions = true;
			this.theColASKpp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColASKpp.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColASKpp.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColASKpp.Caption = "КПП";
			this.theColASKpp.FieldName = "ASKpp";
			this.theColASKpp.Name = "theColASKpp";
			this.theColASKpp.Visible = true;
			this.theColASKpp.VisibleIndex = 1;
			// 
			// theColASImns
			// 
			this.theColASImns.AppearanceHeader.Options.UseTextOptions = true;
			this.theColASImns.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColASImns.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColASImns.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColASImns.Caption = "ИФНС";
			this.theColASImns.FieldName = "ASImns";
			this.theColASImns.Name = "theColASImns";
			this.theColASImns.Visible = true;
			this.theColASImns.VisibleIndex = 2;
			// 
			// theColASOktmo
			// 
			this.theColASOktmo.AppearanceHeader.Options.UseTextOptions = true;
			this.theColASOktmo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColASOktmo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColASOktmo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColASOktmo.Caption = "ОКТМО или ОКАТО";
			this.theColASOktmo.FieldName = "ASOktmo";
			this.theColASOktmo.Name = "theColASOktmo";
			this.theColASOktmo.Visible = true;
			this.theColASOktmo.VisibleIndex = 3;
			this.theColASOktmo.Width = 100;
			// 
			// theColASName
			// 
			this.theColASName.AppearanceHeader.Options.UseTextOptions = true;
			this.theColASName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColASName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColASName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColASName.Caption = "Наименование комплекта отчетности";
			this.theColASName.FieldName = "ASName";
			this.theColASName.Name = "theColASName";
			this.theColASName.Visible = true;
			this.theColASName.VisibleIndex = 4;
			this.theColASName.Width = 215;
			// 
			// theColOrg
			// 
			this.theColOrg.AppearanceHeader.Options.UseTextOptions = true;
			this.theColOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColOrg.Caption = "Наименование налогоплательщика/ ФИО";
			this.theColOrg.FieldName = "OrgName";
			this.theColOrg.Name = "theColOrg";
			this.theColOrg.Visible = true;
			this.theColOrg.VisibleIndex = 5;
			this.theColOrg.Width = 257;
			// 
			// theColParentOrg
			// 
			this.theColParentOrg.AppearanceHeader.Options.UseTextOptions = true;
			this.theColParentOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theColParentOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theColParentOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theColParentOrg.Caption = "Головная организация";
			this.theColParentOrg.FieldName = "ParentOrg";
			this.theColParentOrg.Name = "theColParentOrg";
			this.theColParentOrg.Visible = true;
			this.theColParentOrg.VisibleIndex = 6;
			this.theColParentOrg.Width = 215;
			// 
			// theMatchingOnly
			// 
			this.theMatchingOnly.Location = new Point(25, 44);
			this.theMatchingOnly.Name = "theMatchingOnly";
			this.theMatchingOnly.Properties.Caption = "Только комплекты отчетности, подходящие по ИНН, КПП, ИФНС";
			this.theMatchingOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theMatchingOnly.Properties.RadioGroupIndex = 1;
			this.theMatchingOnly.Size = new Size(377, 19);
			this.theMatchingOnly.TabIndex = 5;
			this.theMatchingOnly.TabStop = false;
			this.theMatchingOnly.CheckedChanged += new EventHandler(this.theMatchingOnly_CheckedChanged);
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.groupControl1.Controls.Add(this.theFileInfo);
			this.groupControl1.Location = new Point(12, 11);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.ShowCaption = false;
			this.groupControl1.Size = new Size(1026, 27);
			this.groupControl1.TabIndex = 6;
			this.groupControl1.Text = "groupControl1";
			// 
			// theFileInfo
			// 
			this.theFileInfo.Location = new Point(13, 7);
			this.theFileInfo.Name = "theFileInfo";
			this.theFileInfo.Size = new Size(103, 13);
			this.theFileInfo.TabIndex = 0;
			this.theFileInfo.Text = "Сведения из файла:";
			// 
			// theAllAccStreams
			// 
			this.theAllAccStreams.Location = new Point(408, 44);
			this.theAllAccStreams.Name = "theAllAccStreams";
			this.theAllAccStreams.Properties.Caption = "Все комплекты отчетности";
			this.theAllAccStreams.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAllAccStreams.Properties.RadioGroupIndex = 1;
			this.theAllAccStreams.Size = new Size(181, 19);
			this.theAllAccStreams.TabIndex = 7;
			this.theAllAccStreams.TabStop = false;
			this.theAllAccStreams.CheckedChanged += new EventHandler(this.theAllAccStreams_CheckedChanged);
			// 
			// SelectAccStreamForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new Size(1050, 621);
			this.Controls.Add(this.theAllAccStreams);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theMatchingOnly);
			this.Controls.Add(this.theList);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new Size(850, 340);
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Выбор комплекта отчетности";
			((ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((ISupportInitialize)(this.theList)).EndInit();
			((ISupportInitialize)(this.theListView)).EndInit();
			((ISupportInitialize)(this.theMatchingOnly.Properties)).EndInit();
			((ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((ISupportInitialize)(this.theAllAccStreams.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Which list the grid shows; None means neither box is checked.
		/// </summary>
		enum EnASSet
		{
			None,
			Matching,
			All,
		}
	}
}
