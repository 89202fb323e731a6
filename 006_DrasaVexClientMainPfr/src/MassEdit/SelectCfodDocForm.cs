/*
 * Shows a modal list of documents whose data can be copied into the destination document held in
 * an ICfodOptions record, and writes the chosen one back to that record. The form restores the
 * saved period filter, loads all candidate documents once, and binds a filtered subset to the
 * grid. Switching the radio buttons rebuilds that subset from the cached list. Confirming requires
 * a selected row, then stores the selection and saves the filter; cancelling changes neither.
 * fRefreshing is suspended around setup steps so radio events do not rebuild the grid early.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Queries;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
    public partial class SelectCfodDocForm : XtraForm
    {
        private const string cFormName = "SelectCfodDocForm";
        private readonly SuspendableAction fRefreshing;
        private DxRadioGroupManager<EnPeriodFilter> fRadioPeriodFilter;
        private ICfodOptions fRecord;
        private DocSlot fDestDoc;
        /// <summary>
        /// Every candidate loaded for the destination document; filtering picks from this cache
        /// without querying again.
        /// </summary>
        private readonly List<DrasaVex.Client.Main.Common.Records.DocSlot> fAllDocs = new List<DrasaVex.Client.Main.Common.Records.DocSlot>();

        #region Entry

        /// <summary>
        /// Returns true only when the user confirmed with a row selected; the form is disposed
        /// after each call, so the cache never carries over.
        /// </summary>
        internal static bool Execute(ICfodOptions aRecord)
        {
            using (SelectCfodDocForm form = new SelectCfodDocForm())
            {
                return form.IntExecute(aRecord);
            }
        }

        private bool IntExecute(ICfodOptions aRecord)
        {
            fRecord = aRecord;
            fDestDoc = aRecord.DestDocContext.Doc;
            // The filter must be restored before DistributeValues, because BuildDocsLists reads it
            // to choose which documents to show first.
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            if (ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AssembleValues();
                StorePersistent();
                return true;
            }
            return false;
        }
        #endregion

        #region construct

        private SelectCfodDocForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // InitializeComponent wires the radio CheckedChanged handlers, which reach
            // RebuildDocItems and read fRadioPeriodFilter; suspending keeps them from rebuilding
            // before that manager exists.
            fRefreshing.Suspend();
            InitializeComponent();

            this.fRadioPeriodFilter = new DxRadioGroupManager<EnPeriodFilter>(
                EnPeriodFilter.CurrentYear, this.theCurrentYear, EnPeriodFilter.All, this.theAllPeriods);

            fRefreshing.Unsuspend();
        }
        #endregion

        #region Persistence

        private void StorePersistent()
        {
            using (SettingsStorage storage = SettingsStorage.DialogSettings(cFormName))
            {
                storage.SetEnum<EnPeriodFilter>("PeriodFilter", fRadioPeriodFilter.GetValue());
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage storage = SettingsStorage.DialogSettings(cFormName))
            {
                // Falls back to CurrentYear when no setting was stored; a rebuild set off by the
                // radio change is skipped while suspended, and the list is filled later by
                // BuildDocsLists.
                this.fRadioPeriodFilter.SetValue(storage.GetEnum<EnPeriodFilter>("PeriodFilter", EnPeriodFilter.CurrentYear), false);
            }
            fRefreshing.Unsuspend();
        }
        #endregion

        #region Fill in

        private void DistributeValues()
        {
            fRefreshing.Suspend();
            this.BuildDocsLists(fDestDoc);
            fRefreshing.Unsuspend();
        }

        private void BuildDocsLists(DocSlot aDestDoc)
        {
            // Asks the server for documents that can serve as copy sources, passing the
            // destination's stream, form and own id; an empty result leaves the grid empty.
            List<Guid> ids = WcfPfrDocQueries.GetDocsToCopyFrom_Solo(
                aDestDoc.Stream.ID,
                aDestDoc.DocForm.ID,
                null,
                null,
                aDestDoc.ID);
            foreach (Guid id in ids)
            {
                this.fAllDocs.Add(Main.Common.Records.DocSlot.LoadRecord(id));
            }

            // Called directly rather than through RebuildDocItems, because DistributeValues keeps
            // fRefreshing suspended here.
            this.IntRebuildDocItems(this.fRadioPeriodFilter.GetValue());
        }

        private void IntRebuildDocItems(EnPeriodFilter aPeriodFilter)
        {
            List<DocItem> itemList = new List<DocItem>();
            bool isDocSuitable;
            foreach (DocSlot doc in this.fAllDocs)
            {
                isDocSuitable = false;

                // An enum value matching neither case leaves every document out, giving an empty
                // grid.
                switch (aPeriodFilter)
                {
                    case EnPeriodFilter.CurrentYear:
                        // Only the period years are compared, so a candidate with any period in
                        // the destination's year qualifies.
                        isDocSuitable = this.fDestDoc.Period.Year == doc.Period.Year;
                        break;
                    case EnPeriodFilter.All:
                        isDocSuitable = true;
                        break;
                }

                if (isDocSuitable)
                {
                    itemList.Add(new DocItem(doc));
                }
            }

            this.theList.DataSource = itemList;
        }

        private void RebuildDocItems()
        {
            if (!this.fRefreshing.IsSuspended())
            {
                this.IntRebuildDocItems(this.fRadioPeriodFilter.GetValue());
            }
        }

        private void AssembleValues()
        {
            // With no selected row the record's SrcDoc is cleared; on the OK path ValidateForm has
            // already required a selection.
            DocItem docItem = DxGridUtils.GetSelectedRowObject(theListView) as DocItem;
            if (docItem != null)
            {
                fRecord.SrcDoc = docItem.Doc;
            }
            else
            {
                fRecord.SrcDoc = null;
            }
        }
        #endregion

        #region Refresh

        private void RefreshControls()
        {
            this.fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {}
        #endregion

        #region Interface

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                // theOK has no DialogResult of its own, so the result is set here only after
                // validation passes; otherwise the dialog stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            DocItem docItem = DxGridUtils.GetSelectedRowObject(theListView) as DocItem;
            if (docItem == null)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать документ, из которого необходимо скопировать сведения.", this.Text);
                return false;
            }
            return true;
        }

        private void theCurrentYear_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios raise CheckedChanged on each switch; reacting only to the newly checked
            // one rebuilds the grid once.
            if (this.theCurrentYear.Checked)
                this.RebuildDocItems();
        }

        private void theAllPeriods_CheckedChanged(object sender, EventArgs e)
        {
            if (this.theAllPeriods.Checked)
                this.RebuildDocItems();
        }

        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // A double-click on a row takes the same validated path as the OK button.
            if (e.Clicks > 1 && (DxGridUtils.GetSelectedRowObject(theListView) != null))
                theOK_Click(sender, e);
        }
        #endregion

    }
}
