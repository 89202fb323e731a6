/*
 * Shows a list of SubDocExItem rows in a DevExpress grid, with an optional checkbox column, find
 * panel and multi-select. Callers set the X* properties first, then call SetColumns to build the
 * columns from a SubDocColumns list, and then SetSubDocsList to bind the data. Checked state is
 * stored on the items. The Check* methods change the bound list and raise OnCheckedChanged, and
 * the count and enumeration methods read that state back. Sortable columns take their order from
 * SubDocExItem.CompareItems.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface.Dx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    partial class SubDocsListControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Raised after every Check* call on a bound list, after SetSubDocsList, and after the
        /// Checked cell is edited in the grid.
        /// </summary>
        public event EventHandler OnCheckedChanged;
        /// <summary>
        /// Raised only for a double-click in single-select mode, and only while a row is selected.
        /// </summary>
        public event EventHandler OnRowDoubleClick;

        private SubDocColumns fColumns;
        /// <summary>
        /// Assigns the indices behind expression column field names. SetColumns replaces it with a
        /// new holder when it is given null.
        /// </summary>
        private SDListExpressionsHolder fExprHolder;
        /// <summary>
        /// Stays null until SetSubDocsList is called. Most members treat null as an empty list
        /// rather than failing.
        /// </summary>
        private BindingList<SubDocExItem> fSubDocs;
        /// <summary>
        /// The three X* flags are read only in BuildListLayout and RefreshFindOptions. Changing
        /// them after SetColumns has no effect until SetColumns runs again.
        /// </summary>
        private bool fXCheckBoxes;
        private bool fXFindPanel;
        private bool fXMultiSelect = true;

        public SubDocsListControl()
        {
            InitializeComponent();
            // Binding to the type lets the grid know the item properties before any list exists.
            // SetSubDocsList falls back to the same binding when it gets null.
            theList.DataSource = typeof(SubDocExItem);
        }

        [DefaultValue(false)]
        public bool XCheckBoxes { get { return fXCheckBoxes; } set { fXCheckBoxes = value; } }
        [DefaultValue(false)]
        public bool XFindPanel { get { return fXFindPanel; } set { fXFindPanel = value; } }
        /// <summary>
        /// The field starts true to match the attribute, so an instance not set by the
        /// designer begins in multi-select mode.
        /// </summary>
        [DefaultValue(true)]
        public bool XMultiSelect { get { return fXMultiSelect; } set { fXMultiSelect = value; } }

        /// <summary>
        /// aColumns must not be null, because BuildListLayout reads its List. Calling this again
        /// rebuilds every column from scratch.
        /// </summary>
        public void SetColumns(SubDocColumns aColumns, SDListExpressionsHolder aExprHolder = null)
        {
            fColumns = aColumns;
            fExprHolder = aExprHolder;
            if (fExprHolder == null)
            {
                fExprHolder = new SDListExpressionsHolder();
            }
            BuildListLayout();
        }

        /// <summary>
        /// Rebuilds all columns between BeginUpdate and EndUpdate, so the grid redraws once. It
        /// always returns true.
        /// </summary>
        private bool BuildListLayout()
        {
            var X = fColumns;
            theList.BeginUpdate();
            try
            {
                theListView.Columns.Clear();
                DevExpress.XtraGrid.Columns.GridColumn CheckCol;
                // The checkbox column is added first, so it sits leftmost. Setting VisibleIndex to
                // Count - 1 places each new column after the earlier ones. With checkboxes on, the
                // first data column gets index 1.
                if (XCheckBoxes)
                {
                    // Unlike the data columns, this column is not made read-only, so toggling it
                    // fires CellValueChanged.
                    CheckCol = theListView.Columns.Add();
                    CheckCol.FieldName = "Checked";
                    CheckCol.Caption = " ";
                    CheckCol.OptionsColumn.FixedWidth = true;
                    CheckCol.Width = 30;
                    CheckCol.VisibleIndex = theListView.Columns.Count - 1;
                    CheckCol.Visible = true;
                }
                int iExprIndex;
                foreach (var item in X.List)
                {
                    var NewCol = theListView.Columns.Add();
                    NewCol.Caption = item.Caption;
                    if (item.Expr != null)
                    {
                        // An expression column binds to a field name built from the index the
                        // holder returns, not to a property of the item.
                        iExprIndex = fExprHolder.RegisterExpression(item.ID, item.Expr);
                        NewCol.FieldName = SubDocExItem.GetExprFieldName(iExprIndex);
                    }
                    else
                    {
                        NewCol.FieldName = item.FieldName;
                    }
                    // A width of 0 keeps the grid's default width.
                    if (item.Width != 0)
                    {
                        NewCol.Width = item.Width;
                    }
                    NewCol.AppearanceCell.TextOptions.HAlignment = item.ColumnAlignment;
                    NewCol.AppearanceHeader.TextOptions.HAlignment = item.HeaderAlignment;
                    NewCol.OptionsColumn.ReadOnly = true;
                    NewCol.OptionsColumn.AllowEdit = false;
                    NewCol.VisibleIndex = theListView.Columns.Count - 1;
                    NewCol.Visible = true;
                    // Custom sort mode hands the ordering to theListView_CustomColumnSort. Setting
                    // Ascending here sorts the rows as soon as the layout is built, and the view's
                    // options do not let users re-sort.
                    if (item.IsSortSource)
                    {
                        NewCol.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                        NewCol.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    }
                }
                // Find-panel options set here are refined right away by RefreshFindOptions, based
                // on the current row count.
                if (fXFindPanel)
                {
                    theListView.OptionsFind.AlwaysVisible = true;
                    theListView.OptionsFind.FindDelay = 400;
                    theListView.OptionsFind.FindNullPrompt = "Введите строку для поиска...";
                    theListView.OptionsFind.ShowClearButton = false;
                    theListView.OptionsFind.ShowCloseButton = false;
                    theListView.OptionsFind.ShowFindButton = true;
                    if (!theListView.IsFindPanelVisible)
                    {
                        theListView.ShowFindPanel();
                    }
                }
                else
                {
                    theListView.OptionsFind.AlwaysVisible = false;
                    if (theListView.IsFindPanelVisible)
                    {
                        theListView.HideFindPanel();
                    }
                }
                RefreshFindOptions();
                if (fXMultiSelect)
                {
                    theListView.OptionsSelection.MultiSelect = true;
                    theListView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
                }
                else
                {
                    theListView.OptionsSelection.MultiSelect = false;
                }
            }
            finally
            {
                theList.EndUpdate();
            }
            return true;
        }

        /// <summary>
        /// Does nothing when the find panel is off. With 10000 or more rows, searching waits 800 ms
        /// and shows a Find button. With fewer rows, for example 9999, it uses a 400 ms delay and
        /// no button. It is called from both layout building and data binding, because either can
        /// change the outcome.
        /// </summary>
        private void RefreshFindOptions()
        {
            int iCount = 0;
            if (fSubDocs != null)
            {
                iCount = fSubDocs.Count;
            }
            if (fXFindPanel)
            {
                if (iCount >= 10000)
                {
                    theListView.OptionsFind.FindDelay = 800;
                    theListView.OptionsFind.ShowClearButton = false;
                    theListView.OptionsFind.ShowCloseButton = false;
                    theListView.OptionsFind.ShowFindButton = true;
                }
                else
                {
                    theListView.OptionsFind.FindDelay = 400;
                    theListView.OptionsFind.ShowClearButton = false;
                    theListView.OptionsFind.ShowCloseButton = false;
                    theListView.OptionsFind.ShowFindButton = false;
                }
            }
        }

        /// <summary>
        /// Passing null unbinds the grid back to the bare type. OnCheckedChanged is raised in both
        /// cases, so listeners can recount.
        /// </summary>
        public void SetSubDocsList(BindingList<SubDocExItem> aList)
        {
            fSubDocs = aList;
            if (fSubDocs != null)
            {
                theList.DataSource = fSubDocs;
            }
            else
            {
                theList.DataSource = typeof(SubDocExItem);
            }
            RefreshFindOptions();
            RaiseOnCheckedChanged();
        }

        /// <summary>
        /// Acts only on the selected rows and refreshes only the rows whose state actually changes.
        /// The event is still raised when nothing changed.
        /// </summary>
        public void CheckSelected(bool aNewChecked)
        {
            if (fSubDocs != null)
            {
                SubDocExItem item;
                int[] SR = theListView.GetSelectedRows();
                foreach (int r in SR)
                {
                    item = GetItemByRowHandle(r);
                    if (item.Checked != aNewChecked)
                    {
                        item.Checked = aNewChecked;
                        theListView.RefreshRow(r);
                    }
                }
                RaiseOnCheckedChanged();
            }
        }

        /// <summary>
        /// Sets every item, then one ResetBindings call redraws the whole grid instead of
        /// refreshing each row.
        /// </summary>
        public void CheckAll(bool aNewChecked)
        {
            if (fSubDocs != null)
            {
                foreach (var item in fSubDocs)
                {
                    item.Checked = aNewChecked;
                }
                fSubDocs.ResetBindings();
                RaiseOnCheckedChanged();
            }
        }

        /// <summary>
        /// aWhere is called once per item. Items it rejects keep their current Checked value.
        /// </summary>
        public void CheckWhere(bool aNewChecked, Func<SubDocExItem, bool> aWhere)
        {
            if (fSubDocs != null)
            {
                foreach (var item in fSubDocs)
                {
                    if (aWhere(item))
                    {
                        item.Checked = aNewChecked;
                    }
                }
                fSubDocs.ResetBindings();
                RaiseOnCheckedChanged();
            }
        }

        /// <summary>
        /// Changes only the grid selection and never touches Checked. CheckSelected relies on this
        /// selection.
        /// </summary>
        public void SelectAll(bool aNewSelected)
        {
            if (aNewSelected)
            {
                theListView.SelectAll();
            }
            else
            {
                theListView.ClearSelection();
            }
        }

        private SubDocExItem GetItemByRowHandle(int aRowHandle)
        {
            return (SubDocExItem)theListView.GetRow(aRowHandle);
        }

        /// <summary>
        /// Only the checkbox column is editable, so this handler reacts to checkbox toggles.
        /// PostEditor is called before listeners are notified.
        /// </summary>
        private void theListView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "Checked")
            {
                theListView.PostEditor();
                RaiseOnCheckedChanged();
            }
        }

        private void RaiseOnCheckedChanged()
        {
            if (OnCheckedChanged != null)
            {
                OnCheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Counts every bound item, whether checked or not. It returns 0 before any list is bound.
        /// </summary>
        public int AllCount()
        {
            if (fSubDocs != null)
            {
                return fSubDocs.Count;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 when nothing is bound. Otherwise it scans every item on each call.
        /// </summary>
        public int CheckedCount()
        {
            if ((fSubDocs != null) && (fSubDocs.Count > 0))
            {
                return fSubDocs.Count(x => x.Checked);
            }
            return 0;
        }

        /// <summary>
        /// This is a lazy iterator. fSubDocs is read when the result is enumerated, not when the
        /// method is called.
        /// </summary>
        public IEnumerable<SubDocExItem> GetCheckedItems()
        {
            if (fSubDocs != null)
            {
                foreach (var item in fSubDocs)
                {
                    if (item.Checked)
                    {
                        yield return item;
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Returns null when nothing is bound, or when the selected row object is not a
        /// SubDocExItem.
        /// </summary>
        public SubDocExItem GetSelectedItem()
        {
            if (fSubDocs != null)
            {
                return DxGridUtils.GetSelectedRowObject(theListView) as SubDocExItem;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A Clicks value above 1 marks a double-click. In multi-select mode double-clicks are
        /// ignored.
        /// </summary>
        private void theListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.Clicks > 1)
            {
                if (!fXMultiSelect)
                {
                    if (GetSelectedItem() != null)
                    {
                        if (OnRowDoubleClick != null)
                        {
                            OnRowDoubleClick(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting Handled makes the grid use Result instead of its own comparison. The asserts run
        /// only in debug builds; in other builds a row of another type makes the cast throw.
        /// </summary>
        private void theListView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            Debug.Assert(e.RowObject1 is SubDocExItem);
            Debug.Assert(e.RowObject2 is SubDocExItem);
            SubDocExItem aRec1 = (SubDocExItem)e.RowObject1;
            SubDocExItem aRec2 = (SubDocExItem)e.RowObject2;
            e.Handled = true;
            e.Result = SubDocExItem.CompareItems(aRec1, aRec2);
        }

    }
}
