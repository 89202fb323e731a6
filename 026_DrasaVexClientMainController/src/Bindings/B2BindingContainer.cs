/*
 * Keeps one process-wide list of bindings, each tying a UI control to a report element by report
 * id, report-part id and control type. Callers register a binding, which gets a fresh GUID id,
 * then look bindings up by UI control, by report element, or by report and part; most lookups
 * return the first match in registration order, or null. Removal methods dispose each matched
 * binding before dropping it from the list. Static helpers walk the same list per report to show
 * or hide controls, close grid editors, refresh grids, and clear big-data errors and filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using CommonServiceLocator;
using Unity;
using DrasaVex.Domain.EventLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2BindingContainer
    {
        /// <summary>
        /// Created on the first read of Instance and then reused; every lookup below goes through
        /// this one object's list.
        /// </summary>
        private static B2BindingContainer _instance;
        public static B2BindingContainer Instance
        {
            get
            {
                return _instance ?? (_instance = new B2BindingContainer());
            }
        }

        /// <summary>
        /// Private, so the single instance can only come from Instance.
        /// </summary>
        private B2BindingContainer()
        {
            Bindings = new List<IB2Binding>();
        }

        /// <summary>
        /// The shared registry; entries stay in registration order, which decides which binding the
        /// FirstOrDefault lookups return.
        /// </summary>
        public List<IB2Binding> Bindings { get; set; }

        /// <summary>
        /// Overwrites any Id the binding already had with a new GUID string. Registering the same
        /// object twice adds it twice, and both entries carry the last id.
        /// </summary>
        public string Register(IB2Binding b)
        {
            b.Id = Guid.NewGuid().ToString();
            _instance.Bindings.Add(b);
            return b.Id;
        }

        /// <summary>
        /// A null or empty reportId matches bindings of any report; otherwise both control and
        /// report must match. Controls are compared by reference, so only the same control instance
        /// matches.
        /// </summary>
        public IB2Binding GetBindingForUiControl(string reportId, object uiControl)
        {
            return Instance.Bindings.FirstOrDefault(b => b.UiControl == uiControl && (string.IsNullOrEmpty(reportId) || b.ReportId == reportId));
        }

        public IB2Binding GetBindingForUiControl(object uiControl)
        {
            return Instance.Bindings.FirstOrDefault(b => b.UiControl == uiControl);
        }

        /// <summary>
        /// Accepts any of the four part kinds, so one part id can resolve to a plain, big, CRS or
        /// PFR part binding.
        /// </summary>
        public IB2Binding GetBindingForReportPart(string reportId, string reportPartId)
        {
            return Instance.Bindings.FirstOrDefault(b => (b.B2ControlType == ControlTypeEnum.ReportPart ||
                                                           b.B2ControlType == ControlTypeEnum.ReportBigPart || 
                                                           b.B2ControlType == ControlTypeEnum.CrsPart || 
                                                           b.B2ControlType == ControlTypeEnum.ReportPfrPart) && b.ReportPartId == reportPartId && b.ReportId == reportId);
        }

        /// <summary>
        /// The casts run only after the report and type checks pass, so every binding of type
        /// ReportBigPart must be a B2ReportBigPartBinding holding a B2ReportBigPart control.
        /// </summary>
        public IB2Binding GetBindingForBigReportPart(string reportId, string code)
        {
            return Instance.Bindings.FirstOrDefault(b => b.ReportId == reportId && b.B2ControlType == ControlTypeEnum.ReportBigPart
                && ((B2ReportBigPart)((B2ReportBigPartBinding)b).B2Control).Code == code);
        }

        /// <summary>
        /// A cast of null yields null, so a missing grid returns null rather than throwing.
        /// </summary>
        public B2BigGridBinding GetBindingForBigGrid(string reportId, string reportPartId)
        {
            return (B2BigGridBinding)Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.BigDataGrid && 
                b.ReportPartId == reportPartId && b.ReportId == reportId);
        }

        /// <summary>
        /// OfType skips bindings of this type that are not B2CrsAccountGroupBinding; isMain selects
        /// the edit-form copy (true) or the other one (false).
        /// </summary>
        public B2CrsAccountGroupBinding GetBindingForCrsUc(string reportId, bool isMain = true)
        {
            return Instance.Bindings.Where(b => b.ReportId == reportId && b.B2ControlType == ControlTypeEnum.CrsAccountGroup).OfType<B2CrsAccountGroupBinding>().Where(b => b.IsEditForm == isMain).FirstOrDefault();
        }

        public B2CrsPartBinding GetBindingForCrsPart(string reportId, bool isMain = true)
        {
            return Instance.Bindings.Where(b => b.ReportId == reportId && b.B2ControlType == ControlTypeEnum.CrsPart).OfType<B2CrsPartBinding>().Where(b => b.IsEditForm == isMain).FirstOrDefault();
        }

        /// <summary>
        /// Every ReportPartGroup binding of the report must hold a B2ReportPartGroup control, since
        /// the cast happens inside the filter.
        /// </summary>
        public B2ReportPartGroupBinding GetBindingForReportPartGroup(string reportId, string code)
        {
            var q = Instance.Bindings.Where(b => b.ReportId == reportId && b.B2ControlType == ControlTypeEnum.ReportPartGroup &&
                ((B2ReportPartGroup)b.B2Control).DynamicReportPartGroup.KeyTemplate == code);
            // No match gives null.
            if (q.Count() == 0) return null;
            return (B2ReportPartGroupBinding)q.FirstOrDefault();
        }

        public List<IB2Binding> GetBindings(string reportId, string reportPartId, ControlTypeEnum b2ControlType)
        {
            return
                Instance.Bindings.Where(
                    b => b.ReportId == reportId && b.ReportPartId == reportPartId && b.B2ControlType == b2ControlType)
                    .ToList();
        }

        /// <summary>
        /// False both when the flag is clear and when the report has no ReportPart binding.
        /// </summary>
        public bool GetReportChanged(string reportId)
        {
            IB2Binding binding = GetReportBinding(reportId);
            return (binding != null && ((B2ReportBinding)binding).IsChanged);
        }

        /// <summary>
        /// Logs a Change event only on a false-to-true transition: calling twice with true logs
        /// once, and calling with false clears the flag silently. With no report binding, nothing
        /// happens.
        /// </summary>
        public void SetReportChanged(string reportId, bool isChanged = true)
        {
            IB2Binding binding = GetReportBinding(reportId);
            if (binding != null)
            {
                bool IsWasChanged = ((B2ReportBinding)binding).IsChanged;
                if (isChanged && !IsWasChanged)
                {
                    Guid? docId = null;
                    B2StandardReport rep = B2StandardReport.GetItem(reportId);
                    // The event's document id stays null when the standard report is not found;
                    // otherwise the DocId string must parse as a Guid or the Guid constructor
                    // throws.
                    if (rep != null) docId = new Guid(rep.ReportPar.DocId);
                    ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>().Create(EventType.Change, docId, null);
                }
                ((B2ReportBinding)binding).IsChanged = isChanged;
            }
        }

        /// <summary>
        /// The report's change flag lives on its first ReportPart binding, whatever its part id.
        /// </summary>
        public IB2Binding GetReportBinding(string reportId)
        {
            return Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.ReportPart && 
                b.ReportId == reportId);
        }

        /// <summary>
        /// Returns a new list, so changing it does not touch the registry.
        /// </summary>
        public List<IB2Binding> GetBindings(string reportId, string reportPartId)
        {
            return
                Instance.Bindings.Where(b => b.ReportPartId == reportPartId && b.ReportId == reportId)
                    .ToList();
        }

        public List<IB2Binding> GetBindings(string reportId)
        {
            return
                Instance.Bindings.Where(b => b.ReportId == reportId)
                    .ToList();
        }

        /// <summary>
        /// Same empty-report rule as GetBindingForUiControl, matching the report control by
        /// reference instead.
        /// </summary>
        public IB2Binding GetBinding(string reportId, IB2Control b2Control)
        {
            return Instance.Bindings.FirstOrDefault(b => b.B2Control == b2Control && (string.IsNullOrEmpty(reportId) || b.ReportId == reportId));
        }

        public IB2Binding GetBinding(IB2Control b2Control)
        {
            return Instance.Bindings.FirstOrDefault(b => b.B2Control == b2Control);
        }

        /// <summary>
        /// The matches are copied into a list first, so the Dispose calls do not run over the live
        /// registry; the same predicate then removes them.
        /// </summary>
        public void RemoveBinding(string reportId, string reportPartId)
        {
            List<IB2Binding> itemsToRemove = Instance.Bindings.Where(b => b.ReportPartId == reportPartId && b.ReportId == reportId).ToList();
            foreach (IB2Binding bindItem in itemsToRemove)
            {
                bindItem.Dispose();
            }
            Instance.Bindings.RemoveAll(b => b.ReportPartId == reportPartId && b.ReportId == reportId);
        }

        /// <summary>
        /// Dynamic child parts whose ParentReportPartId is this part are removed first, each
        /// through RemoveBinding, which does not look further for children of those children.
        /// </summary>
        public void RemoveReportPartBinding(string reportId, string reportPartId)
        {
            List<B2DynamicReportPartBinding> childparts;
            childparts = Instance.Bindings.OfType<B2DynamicReportPartBinding>().Where(b => b.ReportId == reportId && b.ParentReportPartId == reportPartId).ToList();
            foreach (B2DynamicReportPartBinding bindItem in childparts)
            {
                RemoveBinding(reportId, bindItem.ReportPartId);
            }
            // Then the part's own bindings are disposed and removed with the same predicate.
            foreach (IB2Binding bindItem in Instance.Bindings.Where(b => b.ReportPartId == reportPartId && b.ReportId == reportId))
            {
                bindItem.Dispose();
            }
            Instance.Bindings.RemoveAll(b => b.ReportPartId == reportPartId && b.ReportId == reportId);
        }

        /// <summary>
        /// Drops every binding of the report, whatever its part or type.
        /// </summary>
        public void RemoveReportBinding(string reportId)
        {
            foreach (IB2Binding bindItem in Instance.Bindings.Where(b => b.ReportId == reportId))
            {
                bindItem.Dispose();
            }
            Instance.Bindings.RemoveAll(b => b.ReportId == reportId);
        }
        
        /// <summary>
        /// True when some row has a column that is neither read-only nor deleted, and, unless
        /// includeCalcCell is true, is not calculated. Example: if the only such column is
        /// calculated, the result is true with includeCalcCell true and false with it false.
        /// </summary>
        public static bool FilterGrid(B2Grid grid, bool includeCalcCell)
        {
            return grid.DataSource.Rows.Any(r => r.Value.Columns.Any(cl => !cl.IsReadOnly && !cl.IsDeleted && 
                (includeCalcCell || (!includeCalcCell && !cl.IsCalculate))));
        }

        /// <summary>
        /// Only data grids, button edits and labels of the report are touched; other types are left
        /// as they are.
        /// </summary>
        public static void EnableDisableEdit(string reportId, bool enabled)
        {
            IEnumerable<IB2Binding> editControls = Instance.Bindings.Where(r => r.ReportId == reportId);
            foreach (IB2Binding editControl in editControls)
            {
                if (editControl.B2ControlType == ControlTypeEnum.DataGrid)
                {
                    // Hiding a grid also calls BeginUpdate and showing it calls EndUpdate, so
                    // disabling and enabling calls need to come in pairs.
                    if (enabled)
                    {
                        ((GridControl)editControl.UiControl).Visible = true;
                        ((GridControl)editControl.UiControl).EndUpdate();
                    }
                    else
                    {
                        ((GridControl)editControl.UiControl).Visible = false;
                        ((GridControl)editControl.UiControl).BeginUpdate();
                    }
                }
                // The button edit's parent container is hidden, not the editor alone.
                if (editControl.B2ControlType == ControlTypeEnum.ButtonEdit)
                {
                    if (enabled)
                    {
                        ((ButtonEdit)editControl.UiControl).Parent.Visible = true;
                    }
                    else
                    {
                        ((ButtonEdit)editControl.UiControl).Parent.Visible = false;
                    }
                }
                // A label with a parent hides or shows the parent; a label without one hides or
                // shows itself.
                if (editControl.B2ControlType == ControlTypeEnum.Label)
                {
                    LabelControl lb = (LabelControl)editControl.UiControl;
                    if (lb.Parent != null)
                    {
                        if (enabled)
                        {
                            ((LabelControl)editControl.UiControl).Parent.Visible = true;
                        }
                        else
                        {
                            ((LabelControl)editControl.UiControl).Parent.Visible = false;
                        }
                    }
                    else
                    {
                        if (enabled)
                        {
                            ((LabelControl)editControl.UiControl).Visible = true;
                        }
                        else
                        {
                            ((LabelControl)editControl.UiControl).Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the active cell editor in every plain and big grid of the report; the two grid
        /// kinds expose GridView through different binding classes, hence the branch.
        /// </summary>
        public static void CloseEdit(string reportId)
        {
            foreach (IB2Binding editControl in Instance.Bindings.Where(r => r.ReportId == reportId && (r.B2ControlType == ControlTypeEnum.DataGrid || r.B2ControlType == ControlTypeEnum.BigDataGrid)))
            {
                if (editControl.B2ControlType == ControlTypeEnum.DataGrid)
                    ((B2GridBinding)editControl).GridView.CloseEditor();
                else
                    ((B2BigGridBinding)editControl).GridView.CloseEditor();
            }
        }

        /// <summary>
        /// Refreshes in three passes: plain grids, then big grids, then button edits.
        /// </summary>
        public static void RefreshGrid(string reportId)
        {
            foreach (IB2Binding editControl in Instance.Bindings.Where(r => r.ReportId == reportId && 
                r.B2ControlType == ControlTypeEnum.DataGrid))
            {
                ((B2GridBinding)editControl).GridView.RefreshData();
            }

            foreach (IB2Binding editControl in Instance.Bindings.Where(r => r.ReportId == reportId && 
                r.B2ControlType == ControlTypeEnum.BigDataGrid))
            {
                ((B2BigGridBinding)editControl).GridView.RefreshData();
            }

            foreach (IB2Binding editControl in Instance.Bindings.Where(r => r.ReportId == reportId &&
                r.B2ControlType == ControlTypeEnum.ButtonEdit))
            {
                // Every ButtonEdit binding's control must be an OiButtonEdit, or this cast throws.
                OiButtonEdit oiBtnEdit = (OiButtonEdit)editControl.UiControl;
                oiBtnEdit.Refresh();
            }
        }

        public static void RefreshGroupPart (string reportId)
        {
            // ToList takes a copy before the loop, so RefreshReportPart does not run while the
            // live registry is being enumerated.
            foreach (IB2Binding editControl in Instance.Bindings.Where(r => r.ReportId == reportId && r.B2ControlType  == ControlTypeEnum.ReportPartGroup).ToList())           
            {
                ((B2ReportPartGroupBinding)editControl).RefreshReportPart(true);                
            }
        }

        /// <summary>
        /// Clears the stored error row ids on each big grid of the report.
        /// </summary>
        public static void ClearBigDataLogErr(string reportId)
        {
            foreach (IB2Binding editControl in Instance.Bindings.Where(b => b.ReportId == reportId &&
                b.B2ControlType == ControlTypeEnum.BigDataGrid))
            {
                ((B2BigGridBinding)editControl).ClearErrRowId();
            }
        }

        public static void ClearBigDataFilter(string reportId)
        {
            B2ReportBigPartBinding item;
            foreach (IB2Binding editControl in Instance.Bindings.Where(b => b.ReportId == reportId &&
                b.B2ControlType == ControlTypeEnum.ReportBigPart))
            {
                item = ((B2ReportBigPartBinding)editControl);
                // Clears only filters that are active and not already clear; unfiltered parts are
                // skipped.
                if (item.IsFiltered && !item.CurrentFilter.IsClear())
                {
                    item.ClearFilter(true);
                }
            }
        }

    }
}
