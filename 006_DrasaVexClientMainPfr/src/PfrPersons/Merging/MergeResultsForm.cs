/*
 * Shows a modal grid of the merger's candidate groups of employee records and lets the user merge
 * or exclude each group, either one at a time or for a multi-row selection. Execute builds and
 * disposes the form, while IntExecute binds a BindingList that wraps the merger's own MergeGroups
 * list to the grid. The button handlers check how many rows are selected, then route to single or
 * bulk paths that call into PfrPersonsMerger. Single-row results are applied by removing the row
 * from the bound list. Bulk results are shown by re-reading the data source after the merger's
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
	internal class MergeResultsForm : XtraForm
	{
        /// <summary>
        /// Serves both as the key for this dialog's settings storage and as the form's Name.
        /// </summary>
        private const string cFormName = "MergeResultsForm";
        /// <summary>
        /// Caption for error boxes raised when a merge fails.
        /// </summary>
        private const string cStdTitle = "Связывание со справочником сотрудников";

        /// <summary>
        /// Wraps IntRefreshControls so that refreshes can be held off while controls are built or
        /// values are loaded in bulk.
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        /// <summary>
        /// Set once per dialog run in IntExecute. It is passed to the group editor and used for
        /// every merge and exclude call.
        /// </summary>
        private PfrPersonsMerger fMerger;
        /// <summary>
        /// Bound to the grid. It wraps the merger's list rather than copying it, so a RemoveAt here
        /// also drops the group from aMerger.MergeGroups.
        /// </summary>
        private BindingList<MergeGroup> fList;

        private IContainer components;
        private PanelControl theBottomPanel;
        private SeparatorControl theBottomSeparator;
        private SimpleButton theCancel;
        private SimpleButton theOK;
        private GridControl theList;
        private GridView theListView;
        private GridColumn theRowIcon;
        private GridColumn theDecision;
        private GridColumn theSurname;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn1;
        private LabelControl theHeader;
        private SimpleButton theOpen;
        private SimpleButton theMerge;
        private SimpleButton theExclude;
        private SimpleButton theUnselectAll;
        private SimpleButton theSelectAll;

        //--------------------------------------------------------------------------------
        public static bool Execute(PfrPersonsMerger aMerger)
        {
            // The form is created and disposed inside the lambda, so each call gets a fresh
            // instance that is released even if the dialog throws.
            return OiDialogs.ExecuteDialogSafe(() => 
            {
                using (MergeResultsForm theF = new MergeResultsForm())
                    return theF.IntExecute(aMerger);
            });
        }
        //--------------------------------------------------------------------------------
        private bool IntExecute(PfrPersonsMerger aMerger)
        {
            fMerger = aMerger;
            // BindingList over an IList uses that list as its storage, which keeps the grid and
            // the merger looking at the same groups.
            fList = new BindingList<MergeGroup>(aMerger.MergeGroups);
            theList.DataSource = fList;
            // Forces the grid to read the newly assigned list before settings are restored and the
            // controls are refreshed.
            theList.RefreshDataSource();

            RestorePersistent();

            DistributeValues();
            RefreshControls();

            // Cancel carries DialogResult.Cancel and is the form's CancelButton, so closing that
            // way returns false without assembling or storing anything.
            DialogResult theResult = ShowDialog();
            if (theResult == DialogResult.OK)
            {
                AssembleValues();

                StorePersistent();

                return true;
            }
            return false;
        }
        //--------------------------------------------------------------------------------
        private MergeResultsForm()
        {
            // The action is suspended before InitializeComponent and released afterwards, so it
            // sits outside the designer setup.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }
        //--------------------------------------------------------------------------------
        private void StorePersistent()
        {
            using (SettingsStorage theSS = SettingsStorage.DialogSettings(cFormName))
            {
            }
        }
        //--------------------------------------------------------------------------------
        private void RestorePersistent()
        {
            // Suspension brackets the settings read, the same pattern DistributeValues uses.
            fRefreshing.Suspend();
            using (SettingsStorage theSS = SettingsStorage.DialogSettings(cFormName))
            {
            }
            fRefreshing.Unsuspend();
        }
        //--------------------------------------------------------------------------------
        private void DistributeValues()
        {
            fRefreshing.Suspend();
            fRefreshing.Unsuspend();
        }
        //--------------------------------------------------------------------------------
        private void AssembleValues()
        {
        }        
        //--------------------------------------------------------------------------------
        private void RefreshControls()
        {
            // Goes through the suspendable wrapper instead of calling IntRefreshControls directly,
            // so the call respects any active suspension.
            fRefreshing.DoAction();
        }
        //--------------------------------------------------------------------------------
        private void IntRefreshControls()
        {
        }
        //--------------------------------------------------------------------------------
        private void theOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only after validation passes. Otherwise it stays open.
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------------------------------------
        private bool ValidateForm()
        {
            return true;
        }
        //--------------------------------------------------------------------------------
        private MergeGroup GetSelectedItem()
        {
            // Returns null when there is no selected row or when the row object is not a
            // MergeGroup, and callers check for that.
            return DxGridUtils.GetSelectedRowObject(theListView) as MergeGroup;
        }
        //--------------------------------------------------------------------------------
        private List<MergeGroup> GetSelectedItemsList()
        {
            return DxGridUtils.GetSelectedRowsList<MergeGroup>(theListView);
        }
        //--------------------------------------------------------------------------------
        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // Clicks above one means a double click, which opens the group editor. A single click
            // only changes the selection.
            if (e.Clicks > 1 && GetSelectedItem() != null)
                EditSelectedItem();
        }
        //--------------------------------------------------------------------------------
        private void EditSelectedItem()
        {
            MergeGroup theGroup = GetSelectedItem();
            if (theGroup == null)
                return;

            // The editor receives both the group and the merger, and it reports the user's choice
            // back through theData.Result.
            var theData = new MergeGroupForm.TData()
            {
                Group = theGroup,
                Merger = fMerger
            };
            MergeGroupForm.Execute(theData);
            // Each result maps to an action. OK redraws the rows, because the group may have been
            // edited in place, and the two immediate results merge the group or drop it. Any other
            // result leaves the grid unchanged.
            switch(theData.Result)
            {
                case MergeGroupForm.EnResult.OK:
                    theListView.RefreshData();
                    break;
                case MergeGroupForm.EnResult.LinkImmediately:
                    MergeItemImmediate(theGroup);
                    break;
                case MergeGroupForm.EnResult.ExcludeImmediately:
                    ExcludeItemImmediate(theGroup);
                    break;
            }
        }
        //--------------------------------------------------------------------------------
        private void MergeItemImmediate(MergeGroup aGroup)
        {
            // A row is removed only when the merge succeeds. On failure the row stays so the user
            // can retry, and a message is shown only if the group recorded a non-empty LastError.
            if (fMerger.MergeOneGroup(aGroup, false))
                RemoveItemFromVisualList(aGroup);
            else
            {
                if (aGroup.LastError.NotNullOrEmpty())
                    OiDialogs.ErrorMsgBox(aGroup.LastError, cStdTitle);
            }
        }
        //--------------------------------------------------------------------------------
        private void MergeItemsImmediate(List<MergeGroup> aGroups)
        {            
            if (aGroups.NotNullOrEmpty())
            {
                // A single group takes the interactive path, which removes its row and reports its
                // error directly.
                if (aGroups.Count == 1)
                {
                    MergeItemImmediate(aGroups[0]);
                    return;
                }

                // A progress form is shown only for more than four groups: five groups show it,
                // while two to four run without it.
                bool showProgressForm = aGroups.Count > 4;

                Action<IProgressBlock> theAction = (x) =>
                {
                    x.SetAppearance(aIsProgressBar: true);
                    // Stop is enabled, so the user may interrupt MergeGroupsList partway through.
                    // The grid is still re-read afterwards, so it shows whatever state the merger
                    // left.
                    x.StopEnabled = true;

                    fMerger.MergeGroupsList(aGroups, x);
                }; 

                ProgressManager.ExecuteForMany(showProgressForm, theAction, "Слияние записей о сотрудниках...", null, true);
                // This path does not remove rows from fList itself. It relies on re-reading the
                // bound list after the merger has processed the groups.
                theList.RefreshDataSource();
            }
        }
        //--------------------------------------------------------------------------------
        private void ExcludeItemImmediate(MergeGroup aGroup)
        {
            RemoveItemFromVisualList(aGroup);
        }
        //--------------------------------------------------------------------------------
        private void RemoveItemFromVisualList(MergeGroup aItem)
        {
            // A null group or one no longer in the list is ignored, so repeated exclusion of the
            // same group does nothing.
            if (aItem == null)
                return;

            int theIndex = fList.XIndexOfRef(aItem);
            // A negative index means the group was not found in fList, so nothing is removed.
            if (theIndex >= 0)
                fList.RemoveAt(theIndex);
        }
        //--------------------------------------------------------------------------------
        private void ExcludeItemsImmetieate(List<MergeGroup> aGroups)
        {
            if (aGroups.IsNullOrEmpty())
                return;

            // One group is only removed from the visual list. Several groups go to the merger's
            // ExcludeGroupsList and are then redrawn from the data source.
            if (aGroups.Count == 1)
            {
                ExcludeItemImmediate(aGroups[0]);
                return;
            }
            
            fMerger.ExcludeGroupsList(aGroups);
            theList.RefreshDataSource();
        }
        //--------------------------------------------------------------------------------
        private void theOpen_Click(object sender, EventArgs e)
        {
            // Exactly one row must be selected. Zero rows, more than one row, or a selection that
            // does not resolve to a group each stop with a message.
            int theCount = theListView.SelectedRowsCount;
            if (theCount == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать строку в списке.");
                return;
            }

            if (theCount > 1)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать одну строку в списке.");
                return;
            }

            MergeGroup theGroup = GetSelectedItem();
            if (theGroup == null)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать строку в списке.");
                return;
            }

            EditSelectedItem();
        }
        //--------------------------------------------------------------------------------
        private void theMerge_Click(object sender, EventArgs e)
        {
            int theCount = theListView.SelectedRowsCount;
            if (theCount == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать одну или несколько записей в списке.");
                return;
            }

            // A single selected row goes straight to the immediate merge. Several rows are
            // collected into a list and merged as a batch.
            if (theCount == 1)
            {
                MergeGroup theGroup = GetSelectedItem();
                if (theGroup != null)
                    MergeItemImmediate(theGroup);
            }
            else
            {
                List<MergeGroup> theGroups = GetSelectedItemsList();

                if (theGroups.NotNullOrEmpty())
                    MergeItemsImmediate(theGroups);

                // The selection is cleared after a bulk run so that stale row handles are not
                // reused once the data source has been re-read.
                theListView.ClearSelection();
            }
        }
        //--------------------------------------------------------------------------------
        private void theExclude_Click(object sender, EventArgs e)
        {
            int theCount = theListView.SelectedRowsCount;
            if (theCount == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать одну или несколько записей в списке.");
                return;
            }

            // This mirrors theMerge_Click. One row is excluded directly, while several go through
            // the bulk exclude path and then lose their selection.
            if (theCount == 1)
            {
                MergeGroup theGroup = GetSelectedItem();
                if (theGroup != null)
                    ExcludeItemImmediate(theGroup);
            }
            else
            {
                List<MergeGroup> theGroups = GetSelectedItemsList();

                if (theGroups.NotNullOrEmpty())
                    ExcludeItemsImmetieate(theGroups);

                theListView.ClearSelection();
            }
        }
        //--------------------------------------------------------------------------------
        private void theSelectAll_Click(object sender, EventArgs e)
        {
            theListView.SelectAll();
        }
        //--------------------------------------------------------------------------------
        private void theUnselectAll_Click(object sender, EventArgs e)
        {
            theListView.ClearSelection();
        }
        //--------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The designer container owns the child components, so disposing it releases them
            // before the base form is disposed.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MergeResultsForm));
            theBottomPanel = new PanelControl();
            theUnselectAll = new SimpleButton();
            theSelectAll = new SimpleButton();
            theExclude = new SimpleButton();
            theMerge = new SimpleButton();
            theOpen = new SimpleButton();
            theCancel = new SimpleButton();
            theOK = new SimpleButton();
            theBottomSeparator = new SeparatorControl();
            theList = new GridControl();
            theListView = new GridView();
            theRowIcon = new GridColumn();
            theDecision = new GridColumn();
            gridColumn1 = new GridColumn();
            theSurname = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn5 = new GridColumn();
            gridColumn6 = new GridColumn();
            gridColumn7 = new GridColumn();
            gridColumn8 = new GridColumn();
            gridColumn9 = new GridColumn();
            gridColumn10 = new GridColumn();
            gridColumn11 = new GridColumn();
            gridColumn12 = new GridColumn();
            theHeader = new LabelControl();
            ((ISupportInitialize)theBottomPanel).BeginInit();
            theBottomPanel.SuspendLayout();
            ((ISupportInitialize)theBottomSeparator).BeginInit();
            ((ISupportInitialize)theList).BeginInit();
            ((ISupportInitialize)theListView).BeginInit();
            SuspendLayout();
            // 
            // theBottomPanel
            // 
            theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            theBottomPanel.Controls.Add(theUnselectAll);
            theBottomPanel.Controls.Add(theSelectAll);
            theBottomPanel.Controls.Add(theExclude);
            theBottomPanel.Controls.Add(theMerge);
            theBottomPanel.Controls.Add(theOpen);
            theBottomPanel.Controls.Add(theCancel);
            theBottomPanel.Controls.Add(theOK);
            theBottomPanel.Controls.Add(theBottomSeparator);
            theBottomPanel.Dock = DockStyle.Bottom;
            theBottomPanel.Location = new Point(0, 612);
            theBottomPanel.Name = "theBottomPanel";
            theBottomPanel.Size = new Size(1427, 59);
            theBottomPanel.TabIndex = 2;
            // 
            // theUnselectAll
            // 
            theUnselectAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            theUnselectAll.Location = new Point(831, 15);
            theUnselectAll.Name = "theUnselectAll";
            theUnselectAll.Size = new Size(133, 32);
            theUnselectAll.TabIndex = 8;
            theUnselectAll.Text = "Убрать выделение";
            theUnselectAll.Click += new EventHandler(theUnselectAll_Click);
            // 
            // theSelectAll
            // 
            theSelectAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            theSelectAll.Location = new Point(687, 15);
            theSelectAll.Name = "theSelectAll";
            theSelectAll.Size = new Size(133, 32);
            theSelectAll.TabIndex = 7;
            theSelectAll.Text = "Выделить всё";
            theSelectAll.Click += new EventHandler(theSelectAll_Click);
            // 
            // theExclude
            // 
            theExclude.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            theExclude.Image = (Image)resources.GetObject("theExclude.Image");
            theExclude.Location = new Point(443, 15);
            theExclude.Name = "theExclude";
            theExclude.Size = new Size(212, 32);
            theExclude.TabIndex = 6;
            theExclude.Text = "Не сливать выделенные записи";
            theExclude.Click += new EventHandler(theExclude_Click);
            // 
            // theMerge
            // 
            theMerge.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            theMerge.Image = (Image)resources.GetObject("theMerge.Image");
            theMerge.Location = new Point(239, 15);
            theMerge.Name = "theMerge";
            theMerge.Size = new Size(193, 32);
            theMerge.TabIndex = 5;
            theMerge.Text = "Слить выделенные записи";
            theMerge.Click += new EventHandler(theMerge_Click);
            // 
            // theOpen
            // 
            theOpen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            theOpen.Image = (Image)resources.GetObject("theOpen.Image");
            theOpen.Location = new Point(12, 15);
            theOpen.Name = "theOpen";
            theOpen.Size = new Size(216, 32);
            theOpen.TabIndex = 4;
            theOpen.Text = "Просмотреть и принять решение";
            theOpen.Click += new EventHandler(theOpen_Click);
            // 
            // theCancel
            // 
            theCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            theCancel.DialogResult = DialogResult.Cancel;
            theCancel.Image = (Image)resources.GetObject("theCancel.Image");
            theCancel.Location = new Point(1300, 15);
            theCancel.Name = "theCancel";
            theCancel.Size = new Size(115, 32);
            theCancel.TabIndex = 1;
            theCancel.Text = "Закрыть";
            // 
            // theOK
            // 
            theOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            theOK.Image = (Image)resources.GetObject("theOK.Image");
            theOK.Location = new Point(1170, 15);
            theOK.Name = "theOK";
            theOK.Size = new Size(115, 32);
            theOK.TabIndex = 0;
            theOK.Text = "Сохранить";
            theOK.Visible = false;
            theOK.Click += new EventHandler(theOK_Click);
            // 
            // theBottomSeparator
            // 
            theBottomSeparator.Dock = DockStyle.Top;
            theBottomSeparator.Location = new Point(0, 0);
            theBottomSeparator.Name = "theBottomSeparator";
            theBottomSeparator.Padding = new Padding(0);
            theBottomSeparator.Size = new Size(1427, 10);
            theBottomSeparator.TabIndex = 3;
            theBottomSeparator.TabStop = false;
            // 
            // theList
            // 
            theList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            theList.Location = new Point(0, 42);
            theList.MainView = theListView;
            theList.Name = "theList";
            theList.Size = new Size(1427, 564);
            theList.TabIndex = 4;
            theList.ViewCollection.AddRange(new BaseView[] { theListView });
            // 
            // theListView
            // 
            theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            theListView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            theListView.Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Center;
            theListView.ColumnPanelRowHeight = 50;
            theListView.Columns.AddRange(new GridColumn[] {
                theRowIcon,
                theDecision,
                gridColumn1,
                theSurname,
                gridColumn2,
                gridColumn3,
                gridColumn4,
                gridColumn5,
                gridColumn6,
                gridColumn7,
                gridColumn8,
                gridColumn9,
                gridColumn10,
                gridColumn11,
                gridColumn12 });
            theListView.GridControl = theList;
            theListView.Name = "theListView";
            theListView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            theListView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            theListView.OptionsBehavior.Editable = false;
            theListView.OptionsCustomization.AllowColumnMoving = false;
            theListView.OptionsCustomization.AllowFilter = false;
            theListView.OptionsCustomization.AllowGroup = false;
            theListView.OptionsCustomization.AllowQuickHideColumns = false;
            theListView.OptionsCustomization.AllowSort = false;
            theListView.OptionsDetail.EnableMasterViewMode = false;
            theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            theListView.OptionsSelection.MultiSelect = true;
            theListView.OptionsView.ColumnAutoWidth = false;
            theListView.OptionsView.ShowGroupPanel = false;
            theListView.RowClick += new RowClickEventHandler(theListView_RowClick);
            // 
            // theRowIcon
            // 
            theRowIcon.AppearanceCell.Options.UseTextOptions = true;
            theRowIcon.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            theRowIcon.AppearanceCell.TextOptions.Trimming = Trimming.None;
            theRowIcon.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            theRowIcon.Caption = "*";
            theRowIcon.Name = "theRowIcon";
            theRowIcon.Width = 30;
            // 
            // theDecision
            // 
            theDecision.AppearanceHeader.Options.UseTextOptions = true;
            theDecision.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            theDecision.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            theDecision.Caption = "Решение";
            theDecision.FieldName = "VDecision";
            theDecision.Name = "theDecision";
            theDecision.Width = 95;
            // 
            // gridColumn1
            // 
            gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn1.Caption = "Кол-во";
            gridColumn1.FieldName = "ItemsCount";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // theSurname
            // 
            theSurname.AppearanceHeader.Options.UseTextOptions = true;
            theSurname.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            theSurname.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            theSurname.Caption = "Фамилия";
            theSurname.FieldName = "RSurname";
            theSurname.Name = "theSurname";
            theSurname.Visible = true;
            theSurname.VisibleIndex = 1;
            theSurname.Width = 100;
            // 
            // gridColumn2
            // 
            gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn2.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn2.Caption = "Имя";
            gridColumn2.FieldName = "RName";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            gridColumn2.Width = 102;
            // 
            // gridColumn3
            // 
            gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn3.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn3.Caption = "Отчество";
            gridColumn3.FieldName = "RPatronymic";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 3;
            gridColumn3.Width = 92;
            // 
            // gridColumn4
            // 
            gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            gridColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn4.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn4.Caption = "СНИЛС";
            gridColumn4.FieldName = "RSnils";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 4;
            gridColumn4.Width = 100;
            // 
            // gridColumn5
            // 
            gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            gridColumn5.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn5.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn5.Caption = "ИНН";
            gridColumn5.FieldName = "RInn";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 5;
            gridColumn5.Width = 87;
            // 
            // gridColumn6
            // 
            gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            gridColumn6.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn6.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn6.Caption = "Дата рождения";
            gridColumn6.FieldName = "RBirthDate";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 6;
            gridColumn6.Width = 82;
            // 
            // gridColumn7
            // 
            gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn7.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn7.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn7.Caption = "Паспорт";
            gridColumn7.FieldName = "RPaspStr";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 7;
            gridColumn7.Width = 109;
            // 
            // gridColumn8
            // 
            gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn8.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn8.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn8.Caption = "Гражданство";
            gridColumn8.FieldName = "RCitizenshipStr";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 8;
            gridColumn8.Width = 101;
            // 
            // gridColumn9
            // 
            gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn9.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn9.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn9.Caption = "Статус";
            gridColumn9.FieldName = "RStatusStr";
            gridColumn9.Name = "gridColumn9";
            gridColumn9.Visible = true;
            gridColumn9.VisibleIndex = 9;
            gridColumn9.Width = 90;
            // 
            // gridColumn10
            // 
            gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn10.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn10.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn10.Caption = "Рег. адрес";
            gridColumn10.FieldName = "RRegAddressStr";
            gridColumn10.Name = "gridColumn10";
            gridColumn10.Visible = true;
            gridColumn10.VisibleIndex = 10;
            gridColumn10.Width = 137;
            // 
            // gridColumn11
            // 
            gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn11.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn11.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn11.Caption = "Фактический адрес";
            gridColumn11.FieldName = "RActualAddressStr";
            gridColumn11.Name = "gridColumn11";
            gridColumn11.Visible = true;
            gridColumn11.VisibleIndex = 11;
            gridColumn11.Width = 122;
            // 
            // gridColumn12
            // 
            gridColumn12.AppearanceCell.Options.UseTextOptions = true;
            gridColumn12.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn12.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn12.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            gridColumn12.Caption = "Дата увольнения";
            gridColumn12.FieldName = "RDismissDate";
            gridColumn12.Name = "gridColumn12";
            gridColumn12.Visible = true;
            gridColumn12.VisibleIndex = 12;
            gridColumn12.Width = 86;
            // 
            // theHeader
            // 
            theHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            theHeader.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            theHeader.Appearance.Options.UseFont = true;
            theHeader.AutoSizeMode = LabelAutoSizeMode.None;
            theHeader.Location = new Point(12, 6);
            theHeader.Name = "theHeader";
            theHeader.Size = new Size(1403, 29);
            theHeader.TabIndex = 5;
            theHeader.Text = "Найдены следующие группы записей о сотрудниках, совпадение сведений в которых делает их кандидатами на слияние. Примите решение о слиянии или отказе от него.";
            // 
            // MergeResultsForm
            // 
            AcceptButton = theOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = theCancel;
            ClientSize = new Size(1427, 671);
            Controls.Add(theHeader);
            Controls.Add(theList);
            Controls.Add(theBottomPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = cFormName;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Возможные группы записей с совпадающими данными";
            ((ISupportInitialize)theBottomPanel).EndInit();
            theBottomPanel.ResumeLayout(false);
            ((ISupportInitialize)theBottomSeparator).EndInit();
            ((ISupportInitialize)theList).EndInit();
            ((ISupportInitialize)theListView).EndInit();
            ResumeLayout(false);
        }
        //--------------------------------------------------------------------------------
	}
}
