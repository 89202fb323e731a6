/*
 * A grid control that lists ICheckable items with a check-box column and reports every change in
 * the ticked set through OnCheckedChanged. PostInitialize must be called once MainView is
 * assigned: it finds or inserts the Checked column and attaches a check editor whose changes are
 * written to the bound item before the event is raised. SetItems replaces the bound BindingList.
 * CheckSelected, CheckAll and CheckWhere change Checked in bulk, refresh the grid and raise the
 * same event. The counting and enumeration methods read whichever list is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


namespace DrasaVex.Client.Main.Common.Controls
{
    /// <summary>
    /// Поддержка работы списка, в котором можно будет отметить счастливых участников
    /// </summary>
    public class OiCheckableGridControl<TItem> : DevExpress.XtraGrid.GridControl
        where TItem : ICheckable, new()
    {
        /// <summary>
        /// Элементы управления
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        /// <summary>
        /// These fields and theListView are only set by PostInitialize; before that call they are
        /// null.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn theColCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit theCheckEdit;


        /// <summary>
        /// Элементы в списке
        /// </summary>
        public BindingList<TItem> Items
        {
            // Returns the list that is currently bound. SetItems replaces it with a new instance,
            // so a reference taken earlier stops following the grid.
            get { return fItems; }
        }
        private BindingList<TItem> fItems = new BindingList<TItem>();


        /// <summary>
        /// Делегат для события изменения отметок
        /// </summary>
        public event EventHandler OnCheckedChanged;


        public OiCheckableGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        public void PostInitialize()
        {
            // MainView must already be set to a GridView or a view derived from it, otherwise this
            // cast fails.
            theListView = (DevExpress.XtraGrid.Views.Grid.GridView)this.MainView;
            //
            theListView.BeginUpdate();

            theColCheck = theListView.Columns.ColumnByFieldName("Checked"); //- нумерация колонок сбивается, если было сделано Restore сохранения расположения
            // When no Checked column exists, a narrow fixed-width column captioned "*" is inserted
            // at the front. An existing column, such as one restored from a saved layout, is
            // reused unchanged.
            if (theColCheck == null)
            {
                theColCheck = new GridColumn()
                {
                    Caption = "*",
                    FieldName = "Checked",
                    Name = "theColCheck",
                    Width = 20,
                    VisibleIndex = 0,
                    Visible = true,
                };
                theListView.Columns.Insert(0, theColCheck);
                theColCheck.OptionsColumn.FixedWidth = true;
            }

            // A new check editor is added to the control's repository and assigned to the Checked
            // column looked up by field name, which covers both a found and an inserted column.
            theCheckEdit = new RepositoryItemCheckEdit();
            this.RepositoryItems.Add(theCheckEdit);
            //
            theCheckEdit.CheckedChanged += CheckedColCheckEdit_CheckedChanged;
            //
            theListView.Columns["Checked"].ColumnEdit = theCheckEdit;

            //
            theListView.EndUpdate();
        }

        /// <summary>
        /// PostEditor writes the toggled value to the bound item before the event fires, so
        /// handlers that read Checked or CheckedCount see the new state.
        /// </summary>
        private void CheckedColCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.theListView.PostEditor();
            this.RaiseOnCheckedChanged();
        }

        /// <summary>
        /// Изменилась ячейка...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            if (this.OnCheckedChanged != null)
                this.OnCheckedChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// Список присутствующих в компоненте элементов
        /// </summary>
        public void SetItems(List<TItem> aItems)
        {
            // The given list is wrapped rather than copied, so the BindingList works over aItems
            // itself. The event is raised because the ticked set may have changed.
            this.fItems = new BindingList<TItem>(aItems);
            this.DataSource = this.fItems;
            this.RaiseOnCheckedChanged(); // notify
        }

        /// <summary>
        /// Отмечает "выбранных" или нет
        /// </summary>
        public void CheckSelected(bool aNewChecked)
        {
            if (this.fItems == null) return;
            // Only rows selected in the view are changed. Rows already in the wanted state are
            // skipped, and each changed row is refreshed on its own. The event is raised even when
            // nothing changed.
            int[] vHandles = this.theListView.GetSelectedRows();
            TItem vTItem;
            foreach (int iHandle in vHandles)
            {
                vTItem = this.GetItemByRowHandle(iHandle);
                if (vTItem.Checked != aNewChecked)
                {
                    vTItem.Checked = aNewChecked;
                    this.theListView.RefreshRow(iHandle);
                }
            }
            this.RaiseOnCheckedChanged();
        }

        /// <summary>
        /// Отмечает "всех"
        /// </summary>
        public void CheckAll(bool aNewChecked)
        {
            if (this.fItems == null) return;
            foreach (var vItem in this.fItems)
            {
                vItem.Checked = aNewChecked;
            }
            // Items are changed directly, so ResetBindings tells the grid to reload all rows once,
            // after the loop.
            this.fItems.ResetBindings();
            this.RaiseOnCheckedChanged();
        }

        /// <summary>
        /// Отмечает "таких, каких надо"
        /// </summary>
        public void CheckWhere(bool aNewChecked, Predicate<TItem> aWhere)
        {
            if (this.fItems == null) return;
            //
            foreach (var vItem in this.fItems)
            {
                // Items for which aWhere returns false keep their current state.
                if (!aWhere(vItem)) continue;
                vItem.Checked = aNewChecked;
            }
            this.fItems.ResetBindings();
            this.RaiseOnCheckedChanged();
        }

        /// <summary>
        /// Выделяет все "отметки"
        /// </summary>
        public void SelectAll(bool aNewSelected)
        {
            // Changes row selection, not check marks; combine it with CheckSelected to tick every
            // row.
            if (aNewSelected)
                this.theListView.SelectAll();
            else
                this.theListView.ClearSelection();
        }

        /// <summary>
        /// Возвращает элемент по указанному индексу
        /// </summary>
        private TItem GetItemByRowHandle(int aRowHandle)
        {
            // Maps a view row handle to its bound item. Handles follow the view's row order, not
            // positions in Items.
            return (TItem)this.theListView.GetRow(aRowHandle);
        }

        /// <summary>
        /// Количество всех элементов
        /// </summary>
        public int AllCount()
        {
            if (this.fItems != null)
                return fItems.Count;
            else
                return 0;
        }

        /// <summary>
        /// Количество отмеченных элементов
        /// </summary>
        public int CheckedCount()
        {
            if ((this.fItems != null) && (this.fItems.Count > 0))
                return this.fItems.Count(x => x.Checked);
            else
                return 0;
        }

        /// <summary>
        /// Возвращает перечень отмеченных элементов
        /// </summary>
        public IEnumerable<TItem> GetCheckedItems()
        {
            // Lazy: items are yielded only as the caller enumerates, so check changes made before
            // enumeration finishes are seen.
            if (this.fItems != null)
                foreach (var vItem in this.fItems)
                {
                    if (vItem.Checked)
                        yield return vItem;
                }
        }
    }
}
