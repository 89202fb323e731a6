/*
 * Shows one report's in-memory state in a seven-tab debug window: key bindings, general bindings,
 * calculation contexts, formulas, dynamic elements, the dynamic log and dynamic groups.
 * RefreshGrid calls one builder per tab, and each builder touches only its own controls. Each of
 * the six grid builders unbinds its grid, builds a fresh DataTable from a container filtered by
 * the report id, and binds that table to both the grid and its data navigator, so both share one
 * current-row position. The seventh tab fills a list box with strings instead of binding a table.
 * The grids are set read-only in the designer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class DebugDocumentForm : DevExpress.XtraEditors.XtraForm
    {
        public DebugDocumentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds all tabs on every call, so repeated calls replace earlier snapshots rather than
        /// adding to them; nothing here keeps the form in sync with later changes.
        /// </summary>
        public void RefreshGrid(string reportId)
        {
            this.GetTab1(reportId);
            this.GetTab2(reportId);
            this.GetTab3(reportId);
            this.GetTab4(reportId);
            this.GetTab5(reportId);
            this.GetTab6(reportId);
            this.GetTab7(reportId);
        }

        private void GetTab1(String reportId)
        {

            // Unbinding first means that if building the table throws, the grid is left empty
            // rather than showing a stale snapshot.
            gc1.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Type", typeof(String));
            dt.Columns.Add("BindingId", typeof(String));
            dt.Columns.Add("Key", typeof(String));
            dt.Columns.Add("KeyTemplate", typeof(String));
            // The column is typed String but receives the integer 1 or 0, so the table stores the
            // text "1" or "0".
            dt.Columns.Add("IsTemp", typeof(String));
            dt.Columns.Add("RowNumber", typeof(String));
            dt.Columns.Add("SheetNumber", typeof(String));
            dt.Columns.Add("Value", typeof(String));
            dt.Columns.Add("OldValue", typeof(String));
            dt.Columns.Add("RowId", typeof(String));
            dt.Columns.Add("FieldName", typeof(String));
            dt.Columns.Add("IsEdited", typeof(Boolean));
            dt.Columns.Add("IsEditedOld", typeof(Boolean));
            dt.Columns.Add("CellType", typeof(String));
            dt.Columns.Add("FormatMask", typeof(String));
            dt.Columns.Add("TemplateValue", typeof(String));
            dt.Columns.Add("IsCalculated", typeof(String));
            dt.Columns.Add("IsDeleted", typeof(String));

            // Rows follow the dictionary's enumeration order; only the values are shown, not the
            // dictionary keys.
            Dictionary<string, B2KeyBinding> bindings = B2KeyBindingContainer.GetContainer(reportId, -1, null).Bindings;
            foreach (KeyValuePair<string, B2KeyBinding> item in bindings)
            {
                // A missing Binding leaves BindingId empty, and a null IsCalculated becomes an
                // empty string, while a set one shows its ToString text, e.g. "True".
                dt.Rows.Add(item.Value.Type.ToString(),
                    item.Value.Binding != null ? item.Value.Binding.Id : null,
                    item.Value.Key,
                    item.Value.KeyTemplate,
                    item.Value.IsTemp ? 1 : 0,
                    item.Value.RowNumber,
                    item.Value.SheetNumber,
                    item.Value.Value,
                    item.Value.OldValue,
                    item.Value.RowId, 
                    item.Value.FieldName,
                    item.Value.IsEdited,
                    item.Value.IsEditedOld,
                    item.Value.CellType,
                    item.Value.FormatMask,
	                item.Value.TemplateValue,
	                !item.Value.IsCalculated.HasValue ? "" : item.Value.IsCalculated.ToString(),
                    item.Value.IsDeleted);
            }

            // The grid builds its columns from the table's column order, and grouping then uses
            // index 3, which is KeyTemplate (Type 0, BindingId 1, Key 2, KeyTemplate 3). Adding or
            // reordering a column before it would change which column is grouped.
            gc1.DataSource = dt;
            dn1.DataSource = dt;

            ((DevExpress.XtraGrid.Views.Grid.GridView)gc1.DefaultView).Columns[3].GroupIndex = 0;
        }

        private void GetTab2(String reportId)
        {
            gc3.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(String));
            dt.Columns.Add("B2Type", typeof(String));
            dt.Columns.Add("UIType", typeof(String));
            dt.Columns.Add("ReportPartId", typeof(String));
            dt.Columns.Add("ReportId", typeof(String));

            // Only bindings whose ReportId equals the given id exactly are listed, in the
            // container's order.
            IEnumerable<IB2Binding> bindings = B2BindingContainer.Instance.Bindings.Where(r => r.ReportId == reportId);
            foreach (IB2Binding item in bindings)
            {
                dt.Rows.Add(item.Id,
                    item.B2ControlType.ToString(),
                    item.UiControlType,
                    item.ReportPartId,
                    item.ReportId);
            }

            gc3.DataSource = dt;
            dataNavigator1.DataSource = dt;
        }

        private void GetTab3(String reportId)
        {
            gc4.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Caption", typeof(String));
            dt.Columns.Add("Contex", typeof(String));
            dt.Columns.Add("Type", typeof(String));
            dt.Columns.Add("Value", typeof(String));
            dt.Columns.Add("Link", typeof(String));

            // Each context's ValueType is shown as text, and rows follow the dictionary's
            // enumeration order.
            Dictionary<string, B2CalculateContext> bindings = B2CalculateContextList.GetItem(reportId, null).GetItems();
            foreach (KeyValuePair<string, B2CalculateContext> item in bindings)
            {
                dt.Rows.Add(item.Value.Caption,
                    item.Value.Context,
                    item.Value.ValueType.ToString(),
                    item.Value.Value,
                    item.Value.Link);
            }

            gc4.DataSource = dt;
            dn3.DataSource = dt;
        }

        private void GetTab4(String reportId)
        {            
            gc5.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(String));
            dt.Columns.Add("Formula", typeof(String));
            dt.Columns.Add("Attribute", typeof(String));
            dt.Columns.Add("KeyTemplate", typeof(String));

            // Formulas are filtered by exact ReportId match, and Attribute is converted to its
            // text form for display.
            IEnumerable<B2Formula> frm = B2FormulaList.Instance.FormulaList.Where(f => f.ReportId == reportId);
            foreach (B2Formula item in frm)
            {
                dt.Rows.Add(item.Id,
                    item.Formula,
                    item.Attribute.ToString(),
                    item.KeyTemplate);
            }

            gc5.DataSource = dt;
            dn4.DataSource = dt;
        }

        private void GetTab5(String reportId)
        {
            gc6.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Type", typeof(int));
            dt.Columns.Add("KeySheet", typeof(String));
            dt.Columns.Add("NumSheet", typeof(String));
            dt.Columns.Add("KeyRow", typeof(String));
            dt.Columns.Add("ElemCount", typeof(int));
            dt.Columns.Add("ElemMaхNum", typeof(int));
            dt.Columns.Add("ElemDeleteList", typeof(String));
            dt.Columns.Add("DynamicList", typeof(String));

            IEnumerable<B2Dynamic> dyn = B2DynamicContainer.Instance.Elements.Where(e => e.ReportId == reportId);
            foreach (B2Dynamic item in dyn)
            {
                // The dynamic list's values are joined with a trailing slash, e.g. values 3 and 5
                // give "3/5/", and an empty list gives an empty string. Only values appear, in the
                // dictionary's enumeration order.
                String dynamicList = "";
                foreach (KeyValuePair<String, int> entry in item.DynamicList)
                {
                    dynamicList += entry.Value + "/";
                }

                dt.Rows.Add(item.Type,
                    item.KeySheet,
                    item.NumSheet,
                    item.KeyRow,
                    item.ElemCount,
                    item.ElemMaxNum,
                    item.ElemDeleteList,
                    dynamicList);
            }

            gc6.DataSource = dt;
            dn5.DataSource = dt;
        }

        private void GetTab6(String reportId)
        {
            gc7.DataSource = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Type", typeof(int));
            dt.Columns.Add("Oper", typeof(int));
            dt.Columns.Add("KeySheet", typeof(String));
            dt.Columns.Add("NumSheet", typeof(String));
            dt.Columns.Add("KeyRow", typeof(String));
            dt.Columns.Add("NumRow", typeof(String));
            dt.Columns.Add("NumOrder", typeof(int));

            // Log entries keep the container's order, so the grid shows them in the order they are
            // stored there.
            IEnumerable<B2DynamicLog> dynlog = B2DynamicContainer.Instance.Logs.Where(e => e.ReportId == reportId);
            foreach (B2DynamicLog item in dynlog)
            {
                dt.Rows.Add(item.Type,
                    item.Oper,
                    item.KeySheet,
                    item.NumSheet,
                    item.KeyRow,
                    item.NumRow,
                    item.NumOrder);
            }

            gc7.DataSource = dt;
            dn6.DataSource = dt;
        }

        private void GetTab7(String reportId)
        {
            // Groups are matched by key prefix, not equality, so an id such as "12" also picks up
            // groups of a report whose id starts with "12", e.g. "123". Each entry is shown as
            // "key - value".
            string[] lst =  B2DynamicContainer.Instance.Groups.Where(k => k.Key.StartsWith(reportId)).Select(s => s.Key + " - " + s.Value).ToArray();
            // Clearing before adding keeps repeated refreshes from piling up entries from earlier
            // calls.
            lb.Items.Clear();
            lb.Items.AddRange(lst);
        }
    }
}
