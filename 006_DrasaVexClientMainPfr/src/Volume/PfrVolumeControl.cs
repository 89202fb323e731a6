using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.Properties;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.Queries;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    /// <summary>Элемент управления для работы с разделом [список сведений] Персучета</summary>
    public class PfrVolumeControl : DevExpress.XtraEditors.XtraUserControl, IPfrVolumeControl, IPfrControl
    {
        /// <summary>Ключ для "бокса" в состоянии "<b>нет выделенных сотрудников</b>"</summary>
        private const string cNoneSelectedBoxKey = "NoneSelectedBox";
        /// <summary>Ключ для "бокса" в состоянии "<b>выделено несколько сотрудников</b>"</summary>
        private const string cManySelectedBoxKey = "ManySelectedBox";

        /// <summary>IDrasaVex.Client.Main.Pfr.Editor.PfrEditorSide</summary>
        private PfrEditorSide fEditor = null;
        /// <summary>IDrasaVex.Client.Main.Module.Interface.DocEditor.IFormDocument2</summary>
        private IFormDocument2 fKprEditor = null;
        /// <summary>
        /// Document context taken from the editor side in the DocEditor setter. While it is set,
        /// this control is subscribed to its SubDocChanged event. It supplies Doc and CalcCache to
        /// loading, saving and the commands.
        /// </summary>
        private PfrDocContext fDocContext = null;
        /// <summary>
        /// Filled together with fWorkersLimit by LoadSolverInfo and passed to the builder of the
        /// limit-exceeded warning message.
        /// </summary>
        private SolvPower fSolvPower = SolvPower.no;
        /// <summary>
        /// Maximum number of records from the solver. It stays 0 when no saved document is
        /// attached, and values of 1000000000 or more are captioned as unlimited.
        /// </summary>
        private int fWorkersLimit = 0;
        /// <summary>
        /// True only between OnActivated and OnDeactivated. While it is true, selecting a single
        /// row that has errors makes the editor select that row's errors through SelectPfrError.
        /// </summary>
        private bool fErrorsTrackingEnabled = false;

        /// <summary>
        /// Row font with bold added, created once in the constructor and applied to special rows in
        /// CustomDrawCell.
        /// </summary>
        private Font fBoldListFont = null;

        /// <summary>
        /// Holds the sub-document list the grid is bound to, the implementer for this volume type
        /// and the registry of column expressions.
        /// </summary>
        internal readonly VolumeContext Volume = new VolumeContext();
        /// <summary>
        /// Keeps right-panel box controls by key so they can be fetched again on later selections.
        /// Dispose disposes its controls.
        /// </summary>
        private readonly SDBoxesCache fBoxesCache = new SDBoxesCache();

        /// <summary>
        /// Snapshot of the last completed selection change. SelectionChanged replaces it only after
        /// the old box was released, so commands read the state of the last finished change.
        /// </summary>
        private SelectionInfo fCurrent = new SelectionInfo();
        /// <summary>
        /// When true, SelectionChanged skips saving the current record, so pending box edits are
        /// dropped. ClearSelection and ReloadCurrentRecord set it temporarily and restore the old
        /// value in finally.
        /// </summary>
        private bool fDiscardingChanges = false;
        /// <summary>
        /// Makes the license limit message box appear at most once for the lifetime of this
        /// control.
        /// </summary>
        private bool fWasLimitWarning = false;

        /// <summary>
        /// Guards Dispose so the unsubscribing and disposing run only on the first call.
        /// </summary>
        private bool fDisposed = false;
        private bool fReadOnly = false;
        /// <summary>
        /// Delivers posted events later, when the application is idle. Here it is used only to
        /// defer the grid's context menu.
        /// </summary>
        private readonly IdleEventsQueue fIdleQueue = new IdleEventsQueue();

        /// <summary>
        /// Number of selected grid rows as CollectInfoAboutSelection maps it: 0 rows gives None, 1
        /// gives One, and 2 or more gives Many.
        /// </summary>
        internal enum SelectionType
        {
            /// <summary>ничего не выделено</summary>
            None = 0,
            /// <summary>выделен один элемент</summary>
            One = 1,
            /// <summary>выделено несколько элементов</summary>
            Many = 2,
        }

        /// <summary>
        /// Struct snapshot of a selection. Assigning it to fCurrent copies every field, and
        /// CollectInfoAboutSelection fills every field through its out parameter.
        /// </summary>
        internal struct SelectionInfo
        {
            /// <summary>Тип выделения элементов</summary>
            public SelectionType SelType;
            /// <summary>Если выделен один элемент - то его описатель класса. Иначе - <b>null</b></summary>
            public IPfrSubDocImplementer Implementer;
            /// <summary>Если выделен один элемент - то элемент списка. Иначе - <b>null</b></summary>
            public SubDocExItem Item;
            /// <summary>Если выделен один элемент - то сведения по выделенному элементу (эти сведения будут показаны и отредактированы справа). Иначе - <b>null</b></summary>
            public ISDRootRecord Record;
            /// <summary>Всегда не <b>null</b>, для того, чтобы можно было вывести сообщение про "ничего не выделено" или про "выделено несколько" и показать это сообщение справа</summary>
            public ISDRootBox Box;
            /// <summary>Если выделен один элемент - то признак наличия ошибок, привязанных к этому элементу. Иначе - <b>false</b></summary>
            public bool HasErrorItems;
        }

        #region IDrasaVex.Client.Main.Pfr.Editor.IPfrControl

        /// <summary>
        /// Compared with the document id in reload notifications. While it is empty,
        /// OnDocumentReloadNeed ignores every request.
        /// </summary>
        public System.Guid DocId { get; set; }
        /// <summary>
        /// Selects the volume of the document to load. VolumeChanged reacts to this code or to the
        /// wildcard "*".
        /// </summary>
        public string VolumeCode { get; set; }
        public string PartName { get; set; }
        public string PartHint { get; set; }
        public string Code { get; set; }
        public string PageCode { get; set; }

        public PfrControlType ControlType
        {
            get { return PfrControlType.Volume; }
        }

        /// <summary>
        /// Set to true before LoadData runs, so a load that throws is not retried by later calls.
        /// ReloadData does nothing until it is true.
        /// </summary>
        public bool IsDataLoaded { get; private set; }

        /// <summary>
        /// Forces the lazy load first, then selects the row with the given id. It does nothing when
        /// the id is 0, when no row has that id, or when that row is already the single current
        /// item. Selecting a row goes through the normal SelectionChanged path.
        /// </summary>
        void IPfrControl.SelectSubDoc(long aSubDocID)
        {
            EnsureDataLoaded();

            if (Volume == null) { return; }
            if (aSubDocID == 0) { return; }
            if (fCurrent.SelType == SelectionType.One && fCurrent.Item != null && fCurrent.Item.ID == aSubDocID) { return; }

            var itemFound = Volume.FindSubDoc(aSubDocID);
            if (itemFound == null) { return; }

            SetSelectedItem(itemFound);
        }

        /// <summary>
        /// Also forces the lazy load, because the answer comes from the loaded volume.
        /// </summary>
        bool IPfrControl.HasSubDoc(long aSubDocID)
        {
            EnsureDataLoaded();

            if (Volume == null) { return false; }
            return Volume.HasSubDoc(aSubDocID);
        }
        #endregion

        /// <summary>Событие, которое возникает, когда статус паттерна некоей команды "CanExecute-Execute" изменился</summary>
        public event System.EventHandler CanExecuteChanged;

        /// <summary>Конструктор</summary>
        public PfrVolumeControl()
        {
            InitializeComponent();

            // Both panels are shown: the list on the left and the record box on the right.
            theSplitContainer.PanelVisibility = SplitPanelVisibility.Both;
            IsDataLoaded = false;

            // The bold font is derived from the grid's row font, so special rows keep the same
            // face and size.
            fBoldListFont = new Font(theListView.Appearance.Row.Font, theListView.Appearance.Row.Font.Style | System.Drawing.FontStyle.Bold);
            // Subscribes to document reload requests. The matching unsubscribe is in Dispose.
            PubSubEventEx<DocumentReloadNeedEvent, DocumentReloadNeedEvent.Args>.SubscribeToMe(OnDocumentReloadNeed);

            // The idle queue must be attached to system events before posted events are delivered
            // to OnPostedEventHandler.
            fIdleQueue.OnPostedEvent += OnPostedEventHandler;
            fIdleQueue.AttachToSystemEvents();
        }

        /// <summary>
        /// Releases the idle queue, the subscriptions, the cached boxes and the components before
        /// the base class disposes child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !fDisposed)
            {
                fDisposed = true;
                fIdleQueue.Dispose();
                PubSubEventEx<DocumentReloadNeedEvent, DocumentReloadNeedEvent.Args>.UnsubscribeFromMe(OnDocumentReloadNeed);
                if (fDocContext != null)
                {
                    // Unhooking the handler stops the document context from calling into this
                    // disposed control and from keeping it reachable.
                    fDocContext.SubDocChanged -= OnSubDocChanged;
                    fDocContext = null;
                }
                if (fBoxesCache != null)
                {
                    fBoxesCache.DisposeControls();
                }
                if (components != null)
                {
                    components.Dispose();
                }
                fEditor = null;
            }
            base.Dispose(disposing);
        }

        #region Методы, для поддержки интерфейса редактора

        /// <summary>
        /// Called when the section becomes active. It loads data on first activation, turns on
        /// error tracking and tells the current box it was activated.
        /// </summary>
        public void OnActivated()
        {
            EnsureDataLoaded();
            fErrorsTrackingEnabled = true;
            if (fCurrent.Box != null)
            {
                fCurrent.Box.Activated();
            }
        }

        /// <summary>
        /// Turns off error tracking, notifies the box, and then saves the pending edits of a single
        /// selected record through CommitEditing.
        /// </summary>
        public void OnDeactivated()
        {
            fErrorsTrackingEnabled = false;
            if (fCurrent.Box != null)
            {
                fCurrent.Box.Deactivated();
            }
            CommitEditing();
        }
        #endregion

        /// <summary>
        /// The flag is set before loading, so even a load that throws is not repeated by later
        /// calls. ReloadData is the way to load again.
        /// </summary>
        private void EnsureDataLoaded()
        {
            if (!IsDataLoaded)
            {
                IsDataLoaded = true;
                LoadData();
            }
        }

        /// <summary>Загрузить данные</summary>
        private void LoadData()
        {
            // Loading errors are shown in a message box and not rethrown.
            try
            {
                using (WaitFormManager.Show("Подождите", "Идет загрузка сведений раздела персучета ...", EnWait.None))
                {
                    IntLoadData();
                    // Runs selection handling once after binding, so fCurrent and the right panel
                    // match the grid's selection and the placeholder box appears when nothing is
                    // selected.
                    SelectionChanged();
                }
            }
            catch (Exception xcpt)
            {
                LoadDataError(xcpt.Message);
            }
        }

        /// <summary>Загрузить данные.
        /// Это внутренняя реализация, не вызывается напрямую!</summary>
        private void IntLoadData()
        {
            // Binding the grid to the item type detaches it from the previous list while the
            // volume is reread and the columns are rebuilt.
            theList.DataSource = typeof(SubDocExItem);

            // 2. "читаем" сведения в классе-редакторе Volume
            Volume.LoadForListEditor(fDocContext, VolumeCode);

            // 3. получить сведения из солвера - информацию об ограничении числа сотрудников
            LoadSolverInfo();

            // 4. в зависимости от типа класса IPfrSubDocImplementer - построить содержимое колонок списка
            if (!BuildSubDocsListLayout()) { return; }

            // 5. привязываем Список сведений (работаем с ним как с коллекцией в памяти)
            BindSubDocsList();

            // 6. визуализация информации об ограничении числа сотрудников
            RefreshWorkersLimitInfo(false);

            // 7. визуализация информации об общем числе записей в разделе
            RefreshSubDocsCountInfo(false);
        }

        /// <summary>
        /// Used by refresh and by external reload requests. The selection is cleared first, with
        /// edits saved or discarded according to aDiscardEditing. The list is then reloaded and the
        /// first visible row selected.
        /// </summary>
        private void ReloadData(bool aDiscardEditing)
        {
            if (!IsDataLoaded) { return; } // всё равно её сейчас не грузим, она еще не инициализирована

            try
            {
                // The wait form is disposed when the using block ends, even if loading throws into
                // the catch below.
                using (WaitFormManager.Show("Подождите", "Идет обновление сведений раздела персучета ...", EnWait.None))
                {
                    ClearSelection(aDiscardEditing);
                    IntLoadData();
                    SetSelectedFirstRow();
                }
            }
            catch (Exception xcpt)
            {
                LoadDataError(xcpt.Message);
            }
        }

        #region Интерфейс IPfrControl

        /// <summary>
        /// Setting the editor rewires the data context. The old context's SubDocChanged handler is
        /// removed, PfrSide is cast to PfrEditorSide, and the new side's DocContext is subscribed.
        /// A null editor leaves both fEditor and fDocContext null.
        /// </summary>
        public IFormDocument2 DocEditor
        {
            get { return fKprEditor; }
            set
            {
                if (fDocContext != null) // отвязываем от предыдущего документа
                {
                    fDocContext.SubDocChanged -= OnSubDocChanged;
                    fDocContext = null;
                }

                fEditor = null; //!!!
                fKprEditor = value;
                // The explicit cast throws InvalidCastException if PfrSide is a non-null object of
                // another type.
                fEditor = (fKprEditor != null ? (PfrEditorSide)fKprEditor.PfrSide : null);

                if (fEditor != null)
                {
                    fDocContext = fEditor.DocContext;

                    // чтобы реагировать при изменении данных в классе PfrDocContext
                    fDocContext.SubDocChanged += OnSubDocChanged;
                }
            }
        }

        #endregion

        #region Тамошняя инициализация

        /// <summary>Построить списка столбцов соответствующих виду раздела И ПРИВЯЗАТЬ К НИМ ВЫЧИСЛЯЕМЫЕ ВЫРАЖЕНИЯ!!!</summary>
        private bool BuildSubDocsListLayout()
        {
            // The implementer supplies the columns. A column with an expression is registered in
            // ColsExpressionsHolder and bound to a field name built from its registration index.
            // Any other column binds directly to a record field.
            var cols = Volume.Implementer.GetSubDocsListColumns(Volume);

            // BeginUpdate, with EndUpdate in finally, groups all column changes into one update of
            // the grid.
            theList.BeginUpdate();
            try
            {
                theListView.Columns.Clear();

                // чтобы работало вычисляемое выражение ex-поля для столбцов
                Volume.ColsExpressionsHolder.Clear();

                GridColumn gridCol;
                int exprIndex;
                foreach (var col in cols.List)
                {
                    gridCol = theListView.Columns.Add();
                    gridCol.Caption = col.Caption;
                    if (col.Expr != null) // есть вычисляемое выражение, поэтому используем имя "ex.-поля"
                    {
                        // The index returned here is turned into a field name by
                        // SubDocExItem.GetExprFieldName. Clearing the holder above keeps
                        // registrations from an earlier layout out of the new one.
                        exprIndex = Volume.ColsExpressionsHolder.RegisterExpression(col.ID, col.Expr);
                        gridCol.FieldName = SubDocExItem.GetExprFieldName(exprIndex);
                    }
                    else // иначе - привязываем колонки непосредственно к полям записи
                    {
                        gridCol.FieldName = col.FieldName;
                    }
                    // A width of 0 keeps the grid's default column width.
                    if (col.Width != 0) { gridCol.Width = col.Width; }
                    gridCol.AppearanceCell.TextOptions.HAlignment = col.ColumnAlignment;
                    gridCol.AppearanceHeader.TextOptions.HAlignment = col.HeaderAlignment;

                    // The visible index equals the column's position in the collection, so columns
                    // appear in the implementer's order. For example, the third column added gets
                    // index 2.
                    gridCol.VisibleIndex = theListView.Columns.Count - 1;
                    gridCol.Visible = true;

                    // A sort-source column uses custom sorting, so the grid asks
                    // theListView_CustomColumnSort to compare its rows.
                    if (col.IsSortSource)
                    {
                        gridCol.SortMode = ColumnSortMode.Custom;
                        gridCol.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    }
                }
            }
            finally
            {
                theList.EndUpdate();
            }

            return true;
        }

        /// <summary>Привязать Список сведений (работаем с ним как с коллекцией в памяти)</summary>
        private void BindSubDocsList()
        {
            // The grid shows Volume.SubDocs directly. Changes to that list reach the grid through
            // its list-changed events, which CreateAndAddSubDocsForPersons turns off temporarily.
            theList.DataSource = Volume.SubDocs;
        }

        private void UnbindSubDocsList()
        {
            // Binding to the item type leaves the grid with the column schema of SubDocExItem but
            // no rows.
            theList.DataSource = typeof(SubDocExItem);
        }

        #endregion

        private void LoadDataError(string aMessage)
        {
            // The loader's exception message is appended after a fixed prefix and a line break.
            OiDialogs.ErrorMsgBox("Ошибка загрузки раздела персучета: \r\n" + aMessage);
        }

        /// <summary>
        /// Changing the flag passes it to the current box and re-evaluates command availability.
        /// Assigning the value it already has does nothing.
        /// </summary>
        public bool ReadOnly
        {
            get { return fReadOnly; }
            set
            {
                if (fReadOnly != value)
                {
                    fReadOnly = value;
                    if (fCurrent.Box != null)
                    {
                        fCurrent.Box.ReadOnly = fReadOnly;
                    }
                    OnCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// These accessors expose parts of the fCurrent snapshot to other code in the assembly.
        /// </summary>
        internal SelectionType SelType()
        {
            return fCurrent.SelType;
        }

        internal SubDocExItem SelectedItem()
        {
            return fCurrent.Item;
        }

        internal ISDRootRecord SelectedRecord()
        {
            return fCurrent.Record;
        }

        /// <summary>Перечисляет выделенные записи в списке</summary>
        internal IEnumerable<SubDocExItem> GetSelectedItems()
        {
            // The handles are read when enumeration starts, because this is an iterator. Enumerate
            // before the selection changes. An empty selection yields nothing.
            int[] selectedRows = theListView.GetSelectedRows(); // выделенные позиции (их m.b. много или ноль?)
            SubDocExItem item;
            foreach (int aRow in selectedRows)
            {
                item = GetItemByRowHandle(aRow);
                yield return item;
            }
        }

        #region Команды интерфейса

        /// <summary>
        /// Adding persons needs only a writable control, whatever the selection.
        /// </summary>
        public bool CanExecute_AddPfrPerson()
        {
            return !ReadOnly;
        }

        /// <summary>Определяет, могут ли выполняться какие-либо команды в отношении персонала</summary>
        public bool CanExecute_ClonePfrPerson()
        {
            bool ret = false;
            if (!ReadOnly && fCurrent.SelType == SelectionType.One && fCurrent.Item != null)
            {
                var implementer = ImplementersProvider.GetSubDocImplementer(fCurrent.Item.SubDocType);
                ret = implementer.CanCloneSubDoc(Volume, fCurrent.Item);
            }
            return ret;
        }

        public bool CanExecute_FindPfrPerson()
        {
            return true;
        }

        /// <summary>
        /// Viewing needs one selected row that is linked to a dictionary person, that is, one with
        /// a non-empty PersonID.
        /// </summary>
        public bool CanExecute_ViewPfrPerson()
        {
            bool ret = false;
            if (fCurrent.SelType == SelectionType.One && fCurrent.Item != null)
            {
                ret = !Stuff.IsEmpty(fCurrent.Item.PersonID);
            }
            return ret;
        }

        /// <summary>
        /// With one row, deleting is allowed unless its sub-document type is special. With many
        /// rows it is allowed here, and DeleteSelectedSubDocs filters the special rows out later.
        /// </summary>
        public bool CanExecute_DeletePfrPerson()
        {
            bool ret = false;
            if (!ReadOnly)
            {
                if (fCurrent.SelType == SelectionType.One)
                {
                    if (fCurrent.Item != null)
                    {
                        ret = !(ImplementersProvider.GetSubDocStaticData(fCurrent.Item.SubDocType).IsSpecial);
                    }
                }
                else if (fCurrent.SelType == SelectionType.Many)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>Определяет, возможно ли проведение массовой правки выделенных записей</summary>
        public bool CanExecute_MassEdit()
        {
            bool ret = false;
            if (!ReadOnly && fCurrent.SelType == SelectionType.Many)
            {
                if (Volume.CanMassEdit())
                {
                    ret = true;
                }
            }
            return ret;
        }

        public bool CanExecute_ShowPersonAdjustments()
        {
            bool ret = false;
            if (fCurrent.SelType == SelectionType.One && fCurrent.Item != null)
            {
                ret = !Stuff.IsEmpty(fCurrent.Item.PersonID);
            }
            return ret;
        }

        /// <summary>
        /// Opens the person dictionary for the sender's taxpayer and adds one record for each
        /// person chosen there.
        /// </summary>
        public void Execute_AddExistingPerson()
        {
            var dictOptions = new PfrPersonsDict.Options();
            // Persons the volume already lists are excluded from the dictionary. The dismissal
            // filter is offered to the user but starts unchecked.
            dictOptions.ExcludeIDs = Volume.BuildPersonsListToExclude();
            dictOptions.DismissFilterEnabled = true;
            dictOptions.DismissFilterChecked = false;

            // для некоторых форм фильтр дат работает, например 'ДСВ' и 'Сведения о страхователе'.
            var docImpl = ImplementersProvider.GetDocImplementer(fDocContext.Doc.DocForm.FormNum);
            // When the form number has no document implementer, DismissFilterDate keeps its
            // default value.
            if (docImpl != null)
            {
                dictOptions.DismissFilterDate = docImpl.GetDismissFilterDate(fDocContext);
            }

            List<System.Guid> listOfPersons = PfrPersonsDict.ExecuteSelectPersonsForEditor(fDocContext.Doc.Stream.Sender.TaxpayerID, dictOptions);
            // A null result adds nothing.
            if (listOfPersons != null)
            {
                CreateAndAddSubDocsForPersons(listOfPersons);
            }
        }

        /// <summary>
        /// Creates a new dictionary person through the edit form and, only when the form reports
        /// success, adds one record for that person.
        /// </summary>
        public void Execute_AddNewPerson()
        {
            if (ReadOnly) { return; }

            PfrPersonEdit newPersonEdit = null;
            bool addNewPersonResult = PfrPersonEditForm.ExecuteAddNew(fEditor.Doc.Stream.Sender.TaxpayerID, out newPersonEdit);
            if (!addNewPersonResult) { return; }

            CreateAndAddSubDocsForPersons(new List<Guid>() { newPersonEdit.Id });
        }

        /// <summary>
        /// Checks again, against the first selected row, the conditions of
        /// CanExecute_ClonePfrPerson, then asks for confirmation. The volume makes the clone, the
        /// change is logged, and the copy is selected.
        /// </summary>
        public void Execute_ClonePerson()
        {
            if (ReadOnly) { return; }
            if (!EnsureOneCurrentItem(true)) { return; }

            // Reads the row from the grid rather than from fCurrent.Item. With exactly one
            // selected row both refer to the same item.
            var srcItem = GetItemByRowHandle(theListView.GetSelectedRows()[0]);
            if (srcItem.IsSpecial) { return; }
            if (Stuff.IsEmpty(srcItem.PersonID)) { return; }
            if (!srcItem.Implementer.CanCloneSubDoc(Volume, srcItem)) { return; }

            if (!OiDialogs.YesNoMsgBox("Дублирование сотрудника в списке предусмотрено для тех редких случаев, когда в одном пакете сведений необходимо отправить несколько разнородных сведений по одному и тому же сотруднику.\r\n\r\nДублировать сотрудника в списке слева?",
                                       "Дублирование сотрудника",
                                       MessageBoxDefaultButton.Button1))
            {
                return;
            }

            var newItem = Volume.CloneSubDoc(srcItem);

            // The change-started entry is written before the entry for the operation itself, as
            // the other commands here do.
            DoLogChangeStarted();
            DoLogSingleOperation(EventType.ADDPSVS_LIST_ADD_NEW_SD, "Дублирование по сотруднику");

            // Passing true allows the one-time license warning if the new count exceeds the limit.
            RefreshSubDocsCountInfo(true);
            SetSelectedItem(newItem);
        }

        public void Execute_FindPerson()
        {
            // Opens a search dialog over the volume. A found item is selected in the grid, which
            // then goes through normal selection handling.
            var itemFound = FindInVolumeForm.Execute(Volume);

            if (itemFound != null)
            {
                SetSelectedItem(itemFound);
            }
        }

        public void Execute_ViewPerson()
        {
            // Opens the dictionary card of the single selected row's person in view mode.
            if (!EnsureOneCurrentItem(false)) { return; }

            Guid personID = fCurrent.Item.PersonID;
            if (Stuff.IsEmpty(personID)) { return; }

            PfrPersonEditForm.ExecuteView(personID, (int)ViewMode.toVmView);
        }

        public void Execute_PrintSubdocument()
        {
            PrintSubdocument();
        }

        public void Execute_DeletePerson()
        {
            // Checks the read-only field directly. DeleteSelectedSubDocs then works on the grid's
            // current selection.
            if (!fReadOnly)
            {
                DeleteSelectedSubDocs();
            }
        }

        /// <summary>Выполнить команду "Обновить список"</summary>
        public void Execute_RefreshList()
        {
            // Passing false keeps edits: ClearSelection saves the current record before the list
            // is reread.
            ReloadData(false);
        }

        /// <summary>
        /// Collects the non-special selected rows as lightweight SubDocBaseItem entries, asks the
        /// mass editor for options and applies them. Afterwards the editor is told that this volume
        /// changed, without a full reload.
        /// </summary>
        public void Execute_MassEdit()
        {
            if (ReadOnly) { return; }
            if (fCurrent.SelType != SelectionType.Many) { return; }

            var massEditor = Volume.GetMassEditor();
            if (massEditor == null) { return; }

            CommitEditing();

            // формируем список сведений для массовой правки
            List<SubDocBaseItem> editSubDocs = new List<SubDocBaseItem>();
            {
                int[] selectedRows = theListView.GetSelectedRows(); // выделенные позиции (их m.b. много или ноль?)
                SubDocExItem item;
                foreach (int aRow in selectedRows)
                {
                    item = GetItemByRowHandle(aRow);
                    if (!item.IsSpecial) // т.е. у всех записей, выбиваемых для правки, должен быть реальный ИД - т.е. не спецСУ-шка
                    {
                        editSubDocs.Add(new SubDocBaseItem() { ID = item.ID, PersonID = item.PersonID, SubDocType = item.SubDocType });
                    }
                }
            }

            IMassEditOptions options = massEditor.AskForOptions(fDocContext, Volume.VolumeCode, MassEditAction.MassEdit);
            // With null options the method returns before editing, logging or refreshing anything.
            if (options == null) { return; }
            PfrMassEditResult result = massEditor.MassEdit(fDocContext, Volume.VolumeCode, editSubDocs, options);

            // Logging happens only when at least one sub-document was affected. For example, 5
            // affected records log the mass edit event with a count of 5 appended to the operation
            // name.
            if (result != null && result.AffectedSubdocsCount > 0)
            {
                DoLogChangeStarted();
                DoLogMassOperation(EventType.ADDPSVS_LIST_MASS_EDIT, "Массовая правка", result.AffectedSubdocsCount);
            }

            RefreshSubDocsCountInfo(true);

            // The false argument asks the editor for a partial rather than a full reload of this
            // volume.
            fEditor.NotifyVolumeChanged(Volume.VolumeCode, false);
        }

        /// <summary>
        /// Queries which documents in the current document's adjustment chain contain the selected
        /// person, then lists them. A positive correction number is shown by its number, and 0 or
        /// less as the base document. The current document is marked.
        /// </summary>
        public void Execute_ShowPersonAdjustments()
        {
            if (fCurrent.SelType != SelectionType.One) { return; }

            Guid personID = fCurrent.Item.PersonID;
            if (Stuff.IsEmpty(personID)) { return; }

            // The person's full name, built from the selected row, is used only in the message
            // text.
            string fio = Stuff.Fio(fCurrent.Item.Surname, fCurrent.Item.Name, fCurrent.Item.Patronymic);

            // Pending edits of the current record are saved before the server query runs.
            CommitEditing();
            Guid currDocID = fDocContext.DocId;
            OiDataTable dT = WcfPfrDocQueries.GetPersonPresenceInAdjustmentsChain(currDocID, personID);

            // A missing table or a table with no rows is reported as a failure to get the
            // information.
            if (dT == null || dT.RowCount == 0)
            {
                OiDialogs.InfoMsgBox("Ошибка получения информации об уточнениях.", "Поиск в уточнениях");
                return;
            }
            OiDataColumn colDocID = dT.FindColumn("DocID");
            OiDataColumn colCorrNum = dT.FindColumn("DocCorrNum");
            OiDataColumn colPeriodID = dT.FindColumn("PeriodID");

            string outputString = "";
            // Becomes true only when some row belongs to a document other than the current one.
            // Otherwise the person is reported as not found, even if the current document is
            // listed.
            bool pDocsFound = false;
            int rowCnt = dT.RowCount;
            foreach (var xRow in dT.Rows)
            {
                Guid cDocID = xRow.GetGuid(colDocID);
                int cCorrNum = xRow.GetInt32(colCorrNum);

                string xString = "";
                // Correction number 3 gives "Уточнение 3", and 0 or a negative number gives the
                // base-document label.
                if (cCorrNum > 0)
                {
                    xString = "Уточнение " + cCorrNum.ToString();
                }
                else
                {
                    xString = "Основной документ";
                }

                if (cDocID == currDocID)
                {
                    xString += " (текущий документ)";
                }
                else
                {
                    pDocsFound = true;
                }

                // More than 8 rows are joined on one line with "; ", while 8 or fewer go one per
                // line. For example, 9 rows give a single semicolon-separated line.
                if (rowCnt > 8)
                {
                    if (Stuff.NotNullOrEmpty(outputString))
                    {
                        outputString += "; ";
                    }
                    outputString += xString;
                }
                else
                {
                    if (Stuff.NotNullOrEmpty(outputString))
                    {
                        outputString += "\n";
                    }
                    outputString += xString;
                }
            }

            if (pDocsFound)
            {
                outputString = "Среди цепочки уточнений сотрудник [" + fio + "] встречается в:\n\n" + outputString;
                OiDialogs.InfoMsgBox(outputString, "Поиск в уточнениях");
            }
            else
            {
                outputString = "Среди цепочки уточнений сотрудник [" + fio + "] не найден.";
                OiDialogs.InfoMsgBox(outputString, "Поиск в уточнениях");
            }
        }

        #endregion

        /// <summary>Вызывает CanExecuteChanged.</summary>
        protected virtual void OnCanExecuteChanged()
        {
            theTAddExistingPerson.Enabled = CanExecute_AddPfrPerson();
            theTAddNewPerson.Enabled = CanExecute_AddPfrPerson();

            theTFindPerson.Enabled = CanExecute_FindPfrPerson();
            theTViewPerson.Enabled = CanExecute_ViewPfrPerson();
            theTClonePerson.Enabled = CanExecute_ClonePfrPerson();
            theTDeletePerson.Enabled = CanExecute_DeletePfrPerson();

            if (CanExecuteChanged != null) { CanExecuteChanged(this, EventArgs.Empty); } // событие: можно ли выполнить?
        }

        #region Работа с SubDocsCount и WorkersLimit

        /// <summary>Получить описатель "бокса" в состоянии "<b>нет выделенных сотрудников</b>". Это _не_ WinForms-ая форма</summary>
        private ManyRowsSelectionBox GetNoneSelectedBox()
        {
            // The key selects the cached box for this state. The factory method is passed so the
            // cache can create the box when the key has none.
            return (ManyRowsSelectionBox)fBoxesCache.GetOrCreateBox(cNoneSelectedBoxKey, ManyRowsSelectionBox.CreateNoPersonsInList);
        }

        /// <summary>Получить описатель "бокса" в состоянии "<b>выделено несколько сотрудников</b>". Это _не_ WinForms-ая форма</summary>
        private ManyRowsSelectionBox GetManySelectedBox()
        {
            return (ManyRowsSelectionBox)fBoxesCache.GetOrCreateBox(cManySelectedBoxKey, ManyRowsSelectionBox.CreateManyRecordsSelected);
        }
        #endregion

        #region Commit/обработчики событий

        /// <summary>Зафиксировать все отложенные правки, при наличии текущего элемента</summary>
        public void CommitEditing()
        {
            // Only a single selection has a record in the right panel. With None or Many the panel
            // holds a placeholder with nothing to save.
            if (fCurrent.SelType == SelectionType.One) { SaveCurrentRecord(); }
        }

        /// <summary>Выделение элементов в таблице списка изменилось</summary>
        private void SelectionChanged()
        {
            // The outgoing record is saved before CollectInfoAboutSelection reads the new one,
            // because fCurrent still describes the old selection at this point. It is skipped
            // while a discard is in progress.
            if (!fDiscardingChanges) { CommitEditing(); }

            SelectionInfo newInfo;
            CollectInfoAboutSelection(out newInfo);

            // The control in Panel2 is swapped only when the box instance differs. When the
            // implementer returns the same box, it stays in place and only its record changes.
            var newBox = !object.ReferenceEquals(fCurrent.Box, newInfo.Box);
            if (newBox)
            {
                if (fCurrent.Box != null)
                {
                    // The old box releases its record before the panel is cleared.
                    fCurrent.Box.UnsetRecord();
                    theSplitContainer.Panel2.Controls.Clear();
                }
                if (newInfo.Box != null)
                {
                    var boxCtrl = (Control)newInfo.Box;
                    theSplitContainer.Panel2.Controls.Add(boxCtrl);
                    boxCtrl.Location = new Point(0, 0);
                }
            }

            // пост-обработка загруженной записи перед её показом справа
            if (newInfo.SelType == SelectionType.One && newInfo.Record != null)
            {
                // Derived values are computed with the document's calculation cache before the
                // record is shown. SaveCurrentRecord runs CalculateBeforeSaving before writing.
                newInfo.Record.CalculateAfterLoading(fDocContext.CalcCache);
            }

            if (newInfo.Box != null)
            {
                // ReadOnly is applied before SetRecord, so the box is already in the right mode
                // when it receives the record.
                newInfo.Box.ReadOnly = ReadOnly;
                newInfo.Box.SetRecord(newInfo.Record, Volume);
            }

            // The editor is asked to select errors only while the control is active and the single
            // selected row has errors.
            if (newInfo.HasErrorItems && fErrorsTrackingEnabled)
            {
                fEditor.SelectPfrError(newInfo.Item.ID);
            }

            // fCurrent is replaced last. The old box was released above while fCurrent still
            // pointed to it.
            fCurrent = newInfo;

            OnCanExecuteChanged();
        }

        /// <summary>Определить, что сейчас выделено [в списке слева]</summary>
        private void CollectInfoAboutSelection(out SelectionInfo rInfo)
        {
            int selCnt = theListView.SelectedRowsCount;
            if (selCnt == 0)
            {
                rInfo.SelType = SelectionType.None;
                rInfo.Implementer = null;
                rInfo.Item = null;
                rInfo.Record = null;
                rInfo.Box = GetNoneSelectedBox();
                rInfo.HasErrorItems = false;
                return;
            }
            else if (selCnt == 1)
            {
                rInfo.SelType = SelectionType.One;
                rInfo.Item = GetItemByRowHandle(theListView.GetSelectedRows()[0]);
                rInfo.Implementer = ImplementersProvider.GetSubDocImplementer(rInfo.Item.SubDocType);
                // The second argument is true unless the control is read-only. A null record still
                // gets a box, which then receives null in SetRecord.
                ISDRootRecord sdRecord = Volume.ReadSubDoc(rInfo.Item, !ReadOnly);
                if (sdRecord != null)
                {
                    rInfo.Record = sdRecord;
                }
                else
                {
                    rInfo.Record = null;
                }
                rInfo.Box = rInfo.Implementer.GetBox(Volume, fBoxesCache);
                rInfo.HasErrorItems = fEditor.HasErrorsForSubDoc(rInfo.Item.ID);
                return;
            }
            else
            {
                rInfo.SelType = SelectionType.Many;
                rInfo.Implementer = null;
                rInfo.Item = null;
                rInfo.Record = null;
                rInfo.Box = GetManySelectedBox();
                rInfo.HasErrorItems = false;
            }
        }

        /// <summary>
        /// Moves the box's pending edits into the record, recomputes the before-saving values, and
        /// lets the volume save only if something changed. Only a real save logs change-started.
        /// </summary>
        private void SaveCurrentRecord()
        {
            if (!ReadOnly && fCurrent.SelType == SelectionType.One)
            {
                if (fCurrent.Record != null && fCurrent.Box != null)
                {
                    fCurrent.Box.CommitEditing();
                    fCurrent.Record.CalculateBeforeSaving(fDocContext.CalcCache);
                    // The volume reports whether it actually wrote the record, and that decides
                    // the log entry below.
                    bool saved = Volume.SaveExistingSubDocIfChanged(fCurrent.Item, fCurrent.Record, true);
                    if (saved)
                    {
                        DoLogChangeStarted();
                    }
                }
            }
        }

        private void theListView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Every grid selection change, whether from the user or from code such as
            // SetSelectedItem, goes through the same handler.
            SelectionChanged();
        }

        /// <summary>
        /// Colours each cell by the row's highest error level from the editor: a crimson shade for
        /// warnings, and red for error, critical and other. In the Caption column it also draws a
        /// status picture. Special rows are drawn bold. Rows with an empty PersonID get the
        /// broken-dictionary badge, and adjusted linked rows get the adjusted badge. With a warning
        /// or error the badge is paired with the level icon, or the level icon is drawn alone.
        /// </summary>
        private void theListView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            ErrorLevel maxLevel = ErrorLevel.None;
            Color clr = Color.Empty;
            Image picture = null;

            // Negative handles are not data rows, so they keep the default appearance.
            if (e.RowHandle >= 0)
            {
                var sub = (SubDocExItem)theListView.GetRow(e.RowHandle);
                if (sub != null)
                {
                    bool personDicBroken = false;
                    bool isAdjusted = false;
                    if (sub.IsSpecial)
                    {
                        e.Appearance.Font = fBoldListFont;
                    }
                    else if (Stuff.IsEmpty(sub.PersonID))
                    {
                        personDicBroken = true;
                    }
                    else
                    {
                        isAdjusted = sub.IsAdjusted;
                    }

                    // The error level is fetched for every cell, so each column of a row repeats
                    // the same lookup.
                    maxLevel = fEditor.GetMaxErrorLevelForSubDoc(sub.ID);
                    switch (maxLevel)
                    {
                        case ErrorLevel.Warning:
                            clr = Color.FromArgb(170, 0, 85);
                            if (isAdjusted)
                            {
                                picture = PicsCache.GetIsAdjustedAndWarningImagePair();
                            }
                            else if (personDicBroken)
                            {
                                picture = PicsCache.GetDictBrokenAndWarningImagePair();
                            }
                            else
                            {
                                picture = B2Images.GetErrorLevelInListsImage(UiErrorLevel.Warning);
                            }
                            break;
                        case ErrorLevel.Error:
                        case ErrorLevel.Critical:
                        case ErrorLevel.Other:
                            clr = Color.Red;
                            if (isAdjusted)
                            {
                                picture = PicsCache.GetIsAdjustedAndErrorImagePair();
                            }
                            else if (personDicBroken)
                            {
                                picture = PicsCache.GetDictBrokenAndErrorImagePair();
                            }
                            else
                            {
                                picture = B2Images.GetErrorLevelInListsImage(UiErrorLevel.Error);
                            }
                            break;
                        default:
                            if (isAdjusted)
                            {
                                picture = PicsCache.GetIsAdjustedImage();
                            }
                            else if (personDicBroken)
                            {
                                picture = PicsCache.GetDictBrokenImage();
                            }
                            break;
                    }
                    // Rows without errors keep the default text colour.
                    if (clr != Color.Empty)
                    {
                        DxGridUtils.SetColor(e, clr);
                    }
                    if (picture != null && e.Column.FieldName == "Caption") // рисуем свою картинку в столбце Caption
                    {
                        DxGridUtils.SetImage(e, picture);
                    }
                }
            }
        }
        #endregion

        /// <summary>Получить описатель строки списка слева</summary>
        private SubDocExItem GetItemByRowHandle(int aRowHandle)
        {
            // Returns the data object behind a row handle, cast to SubDocExItem.
            return (SubDocExItem)theListView.GetRow(aRowHandle);
        }

        private int GetRowHandleByItemIndex(int aIndex)
        {
            // Converts an index in the bound list into the grid's row handle. The two can differ
            // once the view is sorted.
            return theListView.GetRowHandle(aIndex);
        }

        /// <summary>
        /// True when exactly one item is selected. Otherwise it can tell the user to pick one
        /// employee and returns false.
        /// </summary>
        private bool EnsureOneCurrentItem(bool aShowErrorIfNeed)
        {
            if (fCurrent.SelType == SelectionType.One && fCurrent.Item != null) { return true; }
            if (aShowErrorIfNeed)
            {
                OiDialogs.InfoMsgBox("Необходимо выбрать одного сотрудника в списке слева.", "Редактор документа");
            }
            return false;
        }

        /// <summary>
        /// Either saves or discards the current record's edits, clears the grid selection, and then
        /// calls SelectionChanged explicitly, so fCurrent becomes None with the placeholder box.
        /// The previous discard flag is restored even if something throws.
        /// </summary>
        private void ClearSelection(bool aDiscardEditing)
        {
            bool oldDiscardingChanges = fDiscardingChanges;
            if (aDiscardEditing) { fDiscardingChanges = true; } else { CommitEditing(); }
            try
            {
                theList.BeginUpdate();
                theListView.ClearSelection();
                theList.EndUpdate();
                SelectionChanged();
            }
            finally { fDiscardingChanges = oldDiscardingChanges; }
        }

        /// <summary>Перезагрузить текущую запись заново.</summary>
        private void ReloadCurrentRecord()
        {
            bool oldDiscardingChanges = fDiscardingChanges;
            fDiscardingChanges = true;
            try
            {
                SelectionChanged();
            }
            finally { fDiscardingChanges = oldDiscardingChanges; }
        }

        /// <summary>В процессе работы команд "добавить нового сотрудника" и "добавить существующих сотрудников":
        /// добавить новые записи по списку сотрудников
        /// и выделить их всех в списке.</summary>
        /// <param name="aPersonIDs">Идентификаторы сотрудников в справочнике.</param>
        private void CreateAndAddSubDocsForPersons(List<System.Guid> aPersonIDs)
        {
            // -1 marks that no new row handle has been recorded yet.
            int firstRow = -1;
            int lastRow = -1;

            bool longOutOperation = aPersonIDs.Count > 10;

            List<SubDocExItem> newItems = null;

            // оптимизация производительности:
            //    - если добавляется много - выключаем реагирование на события изменения элементов в списке сведений
            //    - показываем прогресс
            //    - после цикла добавления однократно обновляем грид за счет ResetBindings
            bool oldRaiseEvt = Volume.SubDocs.RaiseListChangedEvents;
            // Grid updates stay suspended for the whole addition, including the selection of the
            // new rows.
            theList.BeginUpdate();
            try
            {
                if (longOutOperation)
                {
                    Volume.SubDocs.RaiseListChangedEvents = false;
                }

                // The first argument repeats the more-than-10 test, so the progress display and
                // the event suppression use the same threshold.
                ProgressManager.ExecuteForMany(
                    aPersonIDs.Count > 10,
                    delegate(IProgressBlock aProgress)
                    {
                        newItems = IntCreateAndAddSubDocsForPersons(aPersonIDs, aProgress);
                    }, " Идет добавление сотрудников в список ...");

                using (WaitFormManager.Show("Подождите", "Обновление списка ...", EnWait.None))
                {
                    if (longOutOperation)
                    {
                        // The saved flag is restored before ResetBindings, so the single reset
                        // tells the grid about all additions at once.
                        Volume.SubDocs.RaiseListChangedEvents = oldRaiseEvt;
                        Volume.SubDocs.ResetBindings();
                    }

                    theListView.ClearSelection();
                    foreach (var newItem in newItems)
                    {
                        // Each new item's list index is turned into its current row handle, so
                        // rows moved by sorting are still found.
                        int rowHandle = theListView.GetRowHandle(newItem.Index);
                        theListView.SelectRow(rowHandle);
                        lastRow = rowHandle;
                        if (firstRow == -1) { firstRow = rowHandle; }
                    }
                }
            }
            finally
            {
                theList.EndUpdate();
            }

            RefreshSubDocsCountInfo(true);
            
            // Focus goes to the last new row and then to the first, so the first new row ends up
            // focused.
            if (lastRow != -1)
            {
                theListView.FocusedRowHandle = lastRow;
            }

            if (firstRow != -1)
            {
                theListView.FocusedRowHandle = firstRow;
            }
        }

        /// <summary>
        /// Runs inside the progress block and creates one record per person, with the sub-document
        /// type chosen by the implementer. Several persons use batch saving and a single person
        /// uses single saving. If Stop is pressed the loop ends early, and the items created so far
        /// are returned.
        /// </summary>
        private List<SubDocExItem> IntCreateAndAddSubDocsForPersons(List<Guid> aPersonIDs, IProgressBlock aProgress)
        {
            var ret = new List<SubDocExItem>();

            PfrSubDocType subDocType = Volume.Implementer.GetSubDocTypeForNewPersonAdded(Volume);
            object validationCtx = null;
            // The person count plus 1 is the denominator, so the bar never reaches full inside the
            // loop. For example, 3 persons give positions 1/4, 2/4 and 3/4.
            int totalCnt = aPersonIDs.Count + 1;
            int cnt = 0;
            bool firstLogged = false;

            aProgress.SetAppearance(true, 1, 0);
            aProgress.StopEnabled = true;

            foreach (var personID in aPersonIDs)
            {
                cnt++;
                aProgress.Position = (double)cnt / (double)totalCnt;
                // Stop is checked after the position update and before saving, so the person being
                // processed at that moment is not added.
                if (aProgress.IsStopPressed(true)) { break; }

                SubDocExItem item;
                if (aPersonIDs.Count > 1)
                {
                    // validationCtx is passed by ref between batch calls and dropped after the
                    // loop.
                    item = Volume.SaveNewSubDoc_AsInBatchMode(subDocType, personID, ref validationCtx);
                }
                else
                {
                    item = Volume.SaveNewSubDoc_AsSingle(subDocType, personID);
                }
                ret.Add(item);

                // Change-started is logged once, after the first record is saved.
                if (!firstLogged)
                {
                    DoLogChangeStarted();
                    firstLogged = true;
                }
            }

            validationCtx = null;

            // Exactly one created item logs the single add event, and more items log the mass
            // event with the count. Nothing is logged when no item was created, for example when
            // Stop was pressed before the first save.
            DoLogMassOperationIfAny(EventType.ADDPSVS_LIST_ADD_NEW_SD, EventType.ADDPSVS_LIST_ADD_EXIST_SD, Stuff.XCount(ret));
            return ret;
        }

        /// <summary>Сортировка столбцов в списке</summary>
        private void theListView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            var item1 = (SubDocExItem)e.RowObject1;
            var item2 = (SubDocExItem)e.RowObject2;
            // Handled is set for every comparison, so custom-sort columns are ordered only by
            // SubDocExItem.CompareItems and not by their cell values.
            e.Handled = true;
            e.Result = SubDocExItem.CompareItems(item1, item2);
        }

        /// <summary>Напечатать справку</summary>
        private void PrintSubdocument()
        {
            // Editor changes are committed first. The print document then gets this control's
            // DocId and the ids of all selected rows.
            fEditor.CommitPfrEditing();

            var ids = GetSelectedItems().Select(sub => sub.ID).ToList();
            var pars = new DynamicListPrintParameters() { SubdocumetIdList = ids };

            IPrnProvider doc = new PrintingDoc(DocId, pars);
            Starter.MoldAndShowSingleDoc(doc);
        }

        /// <summary>Удалить записи - выделенные в данный момент в списке</summary>
        private void DeleteSelectedSubDocs()
        {
            // Splits the selection into deletable rows and special rows, picks a confirmation text
            // that fits the mix, and deletes only the deletable rows.
            var deleteItemsList = new List<SubDocExItem>();
            var deleteDeniedItems = new List<SubDocExItem>();

            SubDocExItem item;
            foreach (int aRow in theListView.GetSelectedRows())
            {
                item = GetItemByRowHandle(aRow);
                if (item.IsSpecial)
                {
                    deleteDeniedItems.Add(item);
                }
                else
                {
                    deleteItemsList.Add(item);
                }
            }
            // An empty selection returns without any message.
            if (deleteDeniedItems.Count == 0 && deleteItemsList.Count == 0) { return; }

            // When only special rows are selected, the user is told they cannot be deleted.
            if (deleteItemsList.Count == 0)
            {
                OiDialogs.InfoMsgBox("Указанные сведения удалять нельзя.");
                return;
            }

            string promptMsg = null;
            // A single deletable row with no special rows is named in the prompt, and several are
            // counted. A single deletable row among special rows is named. Otherwise all counts
            // are listed: for example, 3 deletable and 2 special rows give a total of 5, with 2
            // unavailable and 3 deletable.
            if (deleteDeniedItems.Count == 0)
            {
                if (deleteItemsList.Count == 1)
                {
                    promptMsg = "Удалить выделенную запись со сведениями: [" + deleteItemsList[0].Caption + "]?";
                }
                else
                {
                    promptMsg = "Выделено " + Lingua.ToStringWithUnit(deleteItemsList.Count, "запись", "записи", "записей") + " со сведениями. Удалить эти записи?";
                }
            }
            else if (deleteItemsList.Count == 1)
            {
                promptMsg = "Только одна выделенная запись со сведениями доступна для удаления: [" + deleteItemsList[0].Caption + "].\r\nУдалить эту запись?";
            }
            else
            {
                promptMsg = "Выделено " + Lingua.ToStringWithUnit(deleteItemsList.Count + deleteDeniedItems.Count, "запись", "записи", "записей") + " со сведениями.\r\nИз них " +
                                          Lingua.ToStringWithUnit(deleteDeniedItems.Count, "запись недоступна", "записи недоступны", "записей недоступно") +
                                          " для удаления.\r\nМожно удалить " +
                                          Lingua.ToStringWithUnit(deleteItemsList.Count, "запись", "записи", "записей") +
                                          ".\r\n\r\nУдалить " +
                                          Lingua.ToStringWithUnit(deleteItemsList.Count, "запись", "записи", "записей") +
                                          "?";
            }

            if (
                Stuff.NotNullOrEmpty(promptMsg)
                   &&
                !OiDialogs.YesNoMsgBox(promptMsg,
                                       "Удаление сведений",
                                       MessageBoxDefaultButton.Button1))
            {
                return;
            }

            DeleteItems(deleteItemsList);
        }

        private void SetSelectedItem(SubDocExItem aItem)
        {
            // Turns the item's list index into a row handle, then makes that row the only
            // selected, focused and visible one. An item without a valid handle is ignored.
            var rowHandle = GetRowHandleByItemIndex(aItem.Index);
            if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                theListView.ClearSelection();
                theListView.SelectRow(rowHandle);
                theListView.FocusedRowHandle = rowHandle;
                theListView.MakeRowVisible(rowHandle);
            }
        }

        private void SetSelectedFirstRow()
        {
            if (Volume.SubDocs.Count > 0)
            {
                // The first visible row follows the view's sort order. The check below skips the
                // invalid handle and the new-item row, neither of which is a data row.
                int rowHandle = theListView.GetVisibleRowHandle(0);
                if (rowHandle != DevExpress.Data.CurrencyDataController.InvalidRow && rowHandle != DevExpress.Data.CurrencyDataController.NewItemRow)
                {
                    theListView.ClearSelection();
                    theListView.SelectRow(rowHandle);
                    theListView.FocusedRowHandle = rowHandle;
                    theListView.MakeRowVisible(rowHandle);
                }
            }
        }

        /// <summary>
        /// Deletes under a wait form with grid updates batched. It logs change-started first, then
        /// a single or mass delete entry by count: 1 item logs ADDPSVS_LIST_DELETE_SD, and 4 items
        /// log the mass event with a count of 4.
        /// </summary>
        private void DeleteItems(List<SubDocExItem> aItems)
        {
            using (WaitFormManager.Show("Подождите", "Идет удаление ...", EnWait.None))
            {
                theList.BeginUpdate();
                try
                {
                    DoLogChangeStarted();
                    Volume.DeleteItems(aItems);
                    DoLogMassOperation(EventType.ADDPSVS_LIST_DELETE_SD, EventType.ADDPSVS_LIST_MASS_DELETE_SD, Stuff.XCount(aItems));
                }
                finally { theList.EndUpdate(); }
            }
            RefreshSubDocsCountInfo(true);
        }

        private void OnDocumentReloadNeed(DocumentReloadNeedEvent.Args aArg)
        {
            // Reacts only to requests for this control's own non-empty document id. The reload
            // discards current edits.
            if (aArg != null && !Stuff.IsEmpty(aArg.DocId) && !Stuff.IsEmpty(DocId) && aArg.DocId == DocId)
            {
                ReloadData(true);
            }
        }

        /// <summary>Событие: нажата кнопка мыши над списком сведений</summary>
        private void theListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right-click on a data row or on the empty area below the rows posts the popup
            // event. The menu is built later, when the queue delivers that event.
            if (e.Button == MouseButtons.Right)
            {
                GridHitInfo hitInfo = theListView.CalcHitInfo(e.Location);
                if (hitInfo.InDataRow || hitInfo.HitTest == GridHitTest.EmptyRow)
                {
                    fIdleQueue.Post("popup", sender, hitInfo, e);
                }
            }
        }

        /// <summary>Получено событие от очереди событий idle: либо показать списочное контекстное меню.</summary>
        private void OnPostedEventHandler(object sender, QueuedIdleEventArgs e)
        {
            // Only the "popup" event type is handled. The original mouse location becomes the menu
            // position, relative to the grid.
            switch (e.EventType)
            {
                case "popup":
                    var pt = ((MouseEventArgs)e.OriginEventArgs).Location;
                    RunListPopupMenu(pt);
                    break;
            }
        }

        /// <summary>Выполняется, когда пришло время показать контекстное меню над списком</summary>
        private void RunListPopupMenu(Point aPos)
        {
            DXPopupMenu popup = BuildPopupMenu();
            if (popup == null) { return; }

            // Shown as a plain menu with the default look-and-feel skin, positioned relative to
            // theList.
            popup.MenuViewType = MenuViewType.Menu;
            ((IDXDropDownControl)popup).Show(new SkinMenuManager(UserLookAndFeel.Default), theList, aPos);
        }

        /// <summary>Построить и показать контекстное меню над списком</summary>
        private DXPopupMenu BuildPopupMenu()
        {
            // The menu items mirror the toolbar commands. Find, view, clone, adjustments and
            // delete here also require exactly one selected row.
            var selCurrent = fCurrent.SelType;
            var popup = new DXPopupMenu();

            popup.Items.Add(new DXMenuItem("Добавить сотрудника из справочника", Event_AddExistingPerson) { Image = theImages16.Images["man_dict"], Enabled = CanExecute_AddPfrPerson() });
            popup.Items.Add(new DXMenuItem("Добавить нового сотрудника (отсутствующего в справочнике)", Event_AddNewPerson) { Image = theImages16.Images["man_add"], Enabled = CanExecute_AddPfrPerson() });

            popup.Items.Add(new DXMenuItem("Поиск сотрудника в справочнике", Event_FindPerson)
            {
                BeginGroup = true,
                Image = theImages16.Images["man_find"],
                Enabled = selCurrent == SelectionType.One && CanExecute_FindPfrPerson()
            });
            popup.Items.Add(new DXMenuItem("Просмотреть сведения о сотруднике в справочнике", Event_ViewPerson) { Image = theImages16.Images["man_view"], Enabled = selCurrent == SelectionType.One && CanExecute_ViewPfrPerson() });

            popup.Items.Add(new DXMenuItem("Дублировать сотрудника в списке слева", Event_ClonePerson)
            {
                BeginGroup = true,
                Image = theImages16.Images["man_clone"],
                Enabled = selCurrent == SelectionType.One && CanExecute_ClonePfrPerson()
            });

            popup.Items.Add(new DXMenuItem("Найти сотрудника в уточнениях", Event_ShowPersonAdjustments)
            {
                BeginGroup = true,
                Enabled = selCurrent == SelectionType.One && CanExecute_ShowPersonAdjustments()
            });

            // Print is hidden for one specific form number and is otherwise shown without an
            // enabled check.
            popup.Items.Add(new DXMenuItem("Печать справки", Event_PrintSubdocument)
            {
                BeginGroup = true,
                Image = theImages16.Images["print_16x16"],
                Visible = fDocContext.Doc.DocForm.FormNum != 623
            });

            popup.Items.Add(new DXMenuItem("Удалить из списка", Event_DeletePerson)
            {
                BeginGroup = true,
                Image = theImages16.Images["man_del"],
                Enabled = selCurrent == SelectionType.One && CanExecute_DeletePfrPerson()
            });

            // Mass edit appears only for a selection of several rows and only when the volume
            // supports it.
            if (fCurrent.SelType == SelectionType.Many && Volume.CanMassEdit())
            {
                popup.Items.Add(new DXMenuItem("Массовая правка...", Event_MassEdit) { BeginGroup = false, Enabled = CanExecute_MassEdit() });
            }

            // пункты связывания сведений со справочником сотрудников
            if (fCurrent.SelType != SelectionType.None)
            {
                popup.Items.Add(new DXMenuItem("Связать со справочником сотрудников все несвязанные сведения...", Event_LinkAllPersons) { BeginGroup = true, Enabled = CanExecute_LinkAllPersons() });
                popup.Items.Add(new DXMenuItem("Связать со справочником сотрудников выделенные несвязанные сведения...", Event_LinkSelectedPersons) { BeginGroup = false, Enabled = CanExecute_LinkSelectedPersons() });
                popup.Items.Add(new DXMenuItem("Отвязать от справочника сотрудников выделенные сведения", Event_UnlinkPersons) { BeginGroup = false, Enabled = CanExecute_UnlinkPersons() });
            }

            // пункты из ...SubDocImplementer'а...
            AppendCustomPopupMenuItems(popup);

            return popup;
        }

        /// <summary>Добавить в списочное контекстное меню пользовательские пункты, определенные в Implementer'е</summary>
        private void AppendCustomPopupMenuItems(DXPopupMenu aPopup)
        {
            // The implementer receives this control and the current selection and may return extra
            // menu items.
            var ctx = new PopupMenuContext()
            {
                Control = this,
                Selection = fCurrent
            };
            var items = Volume.Implementer.GetPopupMenus(ctx);
            if (Stuff.IsNullOrEmpty(items)) { return; }

            DXMenuItem subItem;
            foreach (var item in items)
            {
                // Each link of an item becomes its own menu entry that carries the item in Tag. An
                // item with two links therefore appears twice.
                if (Stuff.NotNullOrEmpty(item.Links))
                {
                    foreach (var link in item.Links)
                    {
                        subItem = new DXMenuItem(item.Caption, Event_CustomPopupMenu) { BeginGroup = link.BeginGroup, Enabled = true };
                        subItem.Tag = item;
                        aPopup.Items.Add(subItem);
                    }
                }
            }
        }

        /// <summary>Пользовательский пункт контекстного меню над списком сведений</summary>
        private void Event_CustomPopupMenu(object aSender, EventArgs e)
        {
            // Ignores senders that are not menu items and entries without a PfrMenuItem in Tag.
            var subItem = aSender as DXMenuItem;
            if (subItem == null) { return; }
            var item = subItem.Tag as PfrMenuItem;
            if (item == null) { return; }

            var ctx = new PopupMenuContext()
            {
                Control = this,
                Selection = fCurrent
            };

            // сформируем параметр
            var e2 = new PfrMenuItemClickEventArgs()
            {
                PfrItem = item,
                DxEventArgs = null,
                PopupContext = ctx,
                Editor = fEditor
            };

            bool Handled = false;
            // The implementer handles the click by item name, with a fresh context built from the
            // current selection. The Handled flag is not read afterwards.
            Volume.Implementer.OnMenuItemClick(item.Name, e2, ref Handled);
        }

        #region Контекстное меню над списком сведений

        /// <summary>"Добавить сотрудника из справочника"</summary>
        private void Event_AddExistingPerson(object sender, EventArgs e)
        {
            Execute_AddExistingPerson();
        }

        /// <summary>"Добавить нового сотрудника с нуля"</summary>
        private void Event_AddNewPerson(object sender, EventArgs e)
        {
            Execute_AddNewPerson();
        }

        /// <summary>"Клонировать сотрудника"</summary>
        private void Event_ClonePerson(object sender, EventArgs e)
        {
            Execute_ClonePerson();
        }

        /// <summary>"Печать справки"</summary>
        private void Event_PrintSubdocument(object sender, EventArgs e)
        {
            Execute_PrintSubdocument();
        }

        /// <summary>"Удалить сотрудника"</summary>
        private void Event_DeletePerson(object sender, EventArgs e)
        {
            Execute_DeletePerson();
        }

        /// <summary>"Найти сотрудника"</summary>
        private void Event_FindPerson(object sender, EventArgs e)
        {
            Execute_FindPerson();
        }

        /// <summary>"Посмотреть сотрудника"</summary>
        private void Event_ViewPerson(object sender, EventArgs e)
        {
            Execute_ViewPerson();
        }

        /// <summary>Контекстное меню: "Массовая правка"</summary>
        private void Event_MassEdit(object sender, EventArgs e)
        {
            Execute_MassEdit();
        }

        /// <summary>Контекстное меню: "Найти сотрудника в уточнениях"</summary>
        private void Event_ShowPersonAdjustments(object sender, EventArgs e)
        {
            Execute_ShowPersonAdjustments();
        }

        private void Event_LinkAllPersons(object sender, EventArgs e)
        {
            Execute_LinkAllPersons();
        }

        private void Event_LinkSelectedPersons(object sender, EventArgs e)
        {
            Execute_LinkSelectedPersons();
        }

        private void Event_UnlinkPersons(object sender, EventArgs e)
        {
            Execute_UnlinkPersons();
        }
        #endregion

        #region Панель инструментов над списком сведений

        /// <summary>Инструменты: "Добавить сотрудника из справочника"</summary>
        private void theTAddExistingPerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_AddExistingPerson();
        }

        /// <summary>Инструменты: "Добавить нового сотрудника"</summary>
        private void theTAddNewPerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_AddNewPerson();
        }

        /// <summary>Инструменты: "Найти сотрудника"</summary>
        private void theTFindPerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_FindPerson();
        }

        /// <summary>Инструменты: "Посмотреть сотрудника"</summary>
        private void theTViewPerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_ViewPerson();
        }

        /// <summary>Инструменты: "Клонировать сотрудника"</summary>
        private void theTClonePerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_ClonePerson();
        }

        /// <summary>Инструменты: "Удалить сотрудника"</summary>
        private void theTDeletePerson_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_DeletePerson();
        }

        /// <summary>Инструменты: "Обновить список сведений"</summary>
        private void theTRefreshList_ItemClick(object sender, ItemClickEventArgs e)
        {
            Execute_RefreshList();
        }
        #endregion

        #region IDrasaVex.Client.Main.Pfr.Editor.IPfrControl

        /// <summary>События: некоторые данные в классе PfrDocContext изменились</summary>
        public void ErrorsChanged()
        {
            // Repaints rows so the error colours update, then runs selection handling again. That
            // saves the current record and refreshes the error selection.
            theListView.RefreshData();
            SelectionChanged();
        }

        public void VolumeChanged(string aVolumeCode, bool aFullReload)
        {
            // Responds to its own volume code or to "*". A full reload discards edits and rereads
            // the list. Otherwise the current record is read again without saving box edits, and
            // the grid refreshes from its data source.
            if (aVolumeCode == VolumeCode || aVolumeCode == "*")
            {
                if (aFullReload)
                {
                    ReloadData(true);
                }
                else
                {
                    ReloadCurrentRecord();
                    theList.RefreshDataSource();
                }
            }
        }

        private void OnSubDocChanged(object sender, SubDocChangedEventArgs e)
        {
            // Only Modified changes are forwarded, so the volume can update the listed item with
            // the changed ex-fields.
            switch (e.ChangeType)
            {
                case SubDocChangeType.Modified:
                    Volume.OnSubDocModified(e.SubDocID, e.ExFields);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Shows the record count and highlights the limit caption when the count exceeds
        /// fWorkersLimit. For example, 12 records with a limit of 10 turn it magenta. With
        /// aCanLimitWarning set, the license message is shown once per control, and only when its
        /// text is not empty.
        /// </summary>
        private void RefreshSubDocsCountInfo(bool aCanLimitWarning)
        {
            // при превышении лимита - выделяем цветом надпись с лимитом
            var exceed = false;
            var limitFaulted = false;
            if (Volume != null)
            {
                theSubDocsCount.Caption = " Записей: " + Volume.Count + " ";
                // With a limit of 0, which is the value without a saved document, any non-empty
                // list counts as over the limit.
                limitFaulted = Volume.Count > fWorkersLimit;
                exceed = limitFaulted;
            }
            else
            {
                theSubDocsCount.Caption = "";
            }

            if (exceed)
            {
                theSubDocsLimit.ItemAppearance.Normal.ForeColor = Color.FromArgb(0xC0, 0, 0xC0);
                theSubDocsLimit.ItemAppearance.Normal.Options.UseForeColor = true;
            }
            else
            {
                // Without an excess, the limit caption takes the count caption's colour and drops
                // its custom foreground.
                theSubDocsLimit.ItemAppearance.Normal.ForeColor = theSubDocsCount.ItemAppearance.Normal.ForeColor;
                theSubDocsLimit.ItemAppearance.Normal.Options.UseForeColor = false;
            }

            if (limitFaulted)
            {
                if (aCanLimitWarning && !fWasLimitWarning)
                {
                    string warnMsg = null, warnTitle = null;
                    SolvMessages.GetMessage_SubDocsLimitExceededWarningInEditor(fSolvPower, fWorkersLimit, Volume.Count, out warnMsg, out warnTitle);
                    if (Stuff.NotNullOrEmpty(warnMsg))
                    {
                        SolverEngine.LicLimitationsMessageBox(warnMsg, warnTitle);
                        fWasLimitWarning = true;
                    }
                }
            }
        }

        private void RefreshWorkersLimitInfo(bool aCanLimitWarning)
        {
            if (Volume != null)
            {
                // A limit of 1000000000 or more is captioned as unlimited. A limit of 25, for
                // example, shows " Макс.: 25 ".
                if (fWorkersLimit >= 1000000000)
                {
                    theSubDocsLimit.Caption = " Без ограничений ";
                }
                else
                {
                    theSubDocsLimit.Caption = " Макс.: " + fWorkersLimit + " ";
                }
                theSubDocsLimit.Visibility = BarItemVisibility.Always;
            }
            else
            {
                theSubDocsLimit.Caption = "";
                theSubDocsLimit.Visibility = BarItemVisibility.Never;
            }

            // The count caption is refreshed after the limit caption, so the highlight compares
            // against the current limit.
            RefreshSubDocsCountInfo(aCanLimitWarning);
        }

        private void LoadSolverInfo()
        {
            // Without a saved document (no context, no document, or an empty id) the limit is 0
            // and the power is none. Otherwise the solver returns both values for the document's
            // stream, period and form.
            if (fDocContext == null || fDocContext.Doc == null || Stuff.IsEmpty(fDocContext.Doc.ID))
            {
                fWorkersLimit = 0;
                fSolvPower = SolvPower.no;
            }
            else
            {
                new SolverRequest().GetPfrWorkersLimitEx(
                    fDocContext.Doc.Stream.ID, fDocContext.Doc.Period.ID, fDocContext.Doc.DocForm.ID,
                    out fWorkersLimit, out fSolvPower);
            }
        }

        #region Misc
        /// <summary>Кэши картинок для визуального выделения в списке сведений и внутри сведений-редакторов</summary>
        internal static class PicsCache
        {
            /// <summary>Картинка для визуального указания отсутствия сотрудника в справочнике. Бейджик 16x16.</summary>
            private static Image fDictBroken16 = null;
            /// <summary>Картинка для визуального указания отсутствия сотрудника в справочнике. Содержит Warning-значок рядом с бейджиком 16x16.</summary>
            private static Image fDictBrokenAndWarning = null;
            /// <summary>Картинка для визуального указания отсутствия сотрудника в справочнике. Содержит Error-значок рядом с бейджиком 16x16.</summary>
            private static Image fDictBrokenAndError = null;
            /// <summary>Картинка для визуального указания того, что сведения по сотруднику были скорректированы при помощи Уточнения. Бейджик 16x16.</summary>
            private static Image fIsAdjusted16 = null;
            /// <summary>Картинка для визуального указания того, что сведения по сотруднику были скорректированы при помощи Уточнения. Содержит Warning-значок рядом с бейджиком 16x16.</summary>
            private static Image fIsAdjustedAndWarning = null;
            /// <summary>Картинка для визуального указания того, что сведения по сотруднику были скорректированы при помощи Уточнения. Содержит Error-значок рядом с бейджиком 16x16.</summary>
            private static Image fIsAdjustedAndError = null;

            /// <summary>Получить картинку для визуального указания отсутствия сотрудника в справочнике</summary>
            public static Image GetDictBrokenImage()
            {
                // Each getter in this class creates its image on the first call and returns the
                // same instance afterwards. The fields are static, so all controls share them.
                if (fDictBroken16 == null)
                {
                    fDictBroken16 = GetBitmapFromResource("DictBroken_16");
                }
                return fDictBroken16;
            }

            /// <summary>Получить картинку, показывающую, что сведения по сотруднику были скорректированы при помощи Уточнения</summary>
            public static Image GetIsAdjustedImage()
            {
                if (fIsAdjusted16 == null)
                {
                    fIsAdjusted16 = GetBitmapFromResource("IsAdjusted_16");
                }
                return fIsAdjusted16;
            }

            public static Image GetDictBrokenAndWarningImagePair()
            {
                if (fDictBrokenAndWarning == null)
                {
                    // The pair images are built from the cached single badge, so the badge
                    // resource is loaded at most once for all pairs.
                    fDictBrokenAndWarning = CreatePairImage(GetDictBrokenImage(), B2Images.GetErrorLevelInListsImage(UiErrorLevel.Warning));
                }
                return fDictBrokenAndWarning;
            }

            public static Image GetDictBrokenAndErrorImagePair()
            {
                if (fDictBrokenAndError == null)
                {
                    fDictBrokenAndError = CreatePairImage(GetDictBrokenImage(), B2Images.GetErrorLevelInListsImage(UiErrorLevel.Error));
                }
                return fDictBrokenAndError;
            }
            public static Image GetIsAdjustedAndWarningImagePair()
            {
                if (fIsAdjustedAndWarning == null)
                {
                    fIsAdjustedAndWarning = CreatePairImage(GetIsAdjustedImage(), B2Images.GetErrorLevelInListsImage(UiErrorLevel.Warning));
                }
                return fIsAdjustedAndWarning;
            }

            public static Image GetIsAdjustedAndErrorImagePair()
            {
                if (fIsAdjustedAndError == null)
                {
                    fIsAdjustedAndError = CreatePairImage(GetIsAdjustedImage(), B2Images.GetErrorLevelInListsImage(UiErrorLevel.Error));
                }
                return fIsAdjustedAndError;
            }

            /// <summary>Создать картинку 32x16 из двух картинок 16x16, расположенных рядом</summary>
            private static Image CreatePairImage(Image aImage1, Image aImage2)
            {
                // The first image is drawn at x 0 and the second at x 16, each at its own size.
                // With 16x16 inputs they fill the 32x16 bitmap.
                var newImg = new Bitmap(32, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(newImg))
                {
                    g.DrawImage(aImage1, 0, 0);
                    g.DrawImage(aImage2, 16, 0);
                }
                return newImg;
            }

            private static Bitmap GetBitmapFromResource(string aName)
            {
                // A missing resource gives null, and the cast passes null through. A resource of
                // another type makes the cast throw.
                var obj = Resources.ResourceManager.GetObject(aName);
                return (Bitmap)obj;
            }

            private static Icon GetIconFromResource(string aName)
            {
                var obj = Resources.ResourceManager.GetObject(aName);
                return (Icon)obj;
            }

        }

        #endregion

        #region Выделить и обработать
        /// <summary>
        /// Saves pending edits, collects the selected rows that CanBeLinked, and passes them to
        /// PfrLinker. A change to the document logs change-started, a failure without a change
        /// shows LastError, and NeedReload asks the editor for a full reload of this volume.
        /// </summary>
        public void Execute_LinkSelectedPersons()
        {
            if (ReadOnly)
            {
                return;
            }
            if (fCurrent.SelType == SelectionType.None)
            {
                return;
            }

            CommitEditing();
            var selectedVolItems = new List<SubDocExItem>();
            SubDocExItem item;

            foreach (int aRow in theListView.GetSelectedRows()) // выделенные позиции (их m.b. много или ноль?)
            {
                item = GetItemByRowHandle(aRow);
                if (item.CanBeLinked())
                {
                    selectedVolItems.Add(item);
                }
            }
            if (selectedVolItems.Count == 0)
            {
                OiDialogs.InfoMsgBox("Среди выделенных записей отсутствуют пригодные к связыванию со справочником сотрудников.", "Связывание со справочником сотрудников");
                return;
            }

            var linker = new PfrLinker();
            bool isDocChanged = linker.LinkPersonsFromVolume(fDocContext.Doc, selectedVolItems);
            if (isDocChanged)
            {
                DoLogChangeStarted();
            }
            if (!isDocChanged && Stuff.NotNullOrEmpty(linker.LastError))
            {
                OiDialogs.InfoMsgBox(linker.LastError, "Связывание со справочником сотрудников");
            }
            RefreshSubDocsCountInfo(true);
            if (linker.NeedReload)
            {
                fEditor.NotifyVolumeChanged(Volume.VolumeCode, true);
            }
        }

        /// <summary>Определяет, могут ли выполняться какие-либо команды в отношении персонала</summary>
        public bool CanExecute_LinkSelectedPersons()
        {
            // Enabled whenever the implementer names a sub-document type for linking, whatever the
            // selection or read-only state. The Execute methods check those.
            var linkSubDocType = Volume.Implementer.GetSubDocTypeForPersonLinking();
            // если это не тот volume, то типом будет PfrSubDocType.None.
            if (PfrSubDocType.None == linkSubDocType)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like linking the selection, but the candidates come from every item in
        /// Volume.SubDocs. At least one row must still be selected.
        /// </summary>
        public void Execute_LinkAllPersons()
        {
            if (ReadOnly)
            {
                return;
            }
            if (fCurrent.SelType == SelectionType.None)
            {
                return;
            }

            CommitEditing();

            var selectedVolItems = new List<SubDocExItem>();
            foreach (SubDocExItem svItem in Volume.SubDocs) // все позиции
            {
                if (svItem.CanBeLinked())
                {
                    selectedVolItems.Add(svItem);
                }
            }

            if (selectedVolItems.Count == 0)
            {
                OiDialogs.InfoMsgBox("Среди выделенных записей отсутствуют пригодные к связыванию со справочником сотрудников.", "Связывание со справочником сотрудников");
                return;
            }

            var linker = new PfrLinker();
            bool isDocChanged = linker.LinkPersonsFromVolume(fDocContext.Doc, selectedVolItems);
            if (isDocChanged)
            {
                DoLogChangeStarted();
            }
            if (!isDocChanged && Stuff.NotNullOrEmpty(linker.LastError))
            {
                OiDialogs.InfoMsgBox(linker.LastError, "Связывание со справочником сотрудников");
            }
            RefreshSubDocsCountInfo(true);
            if (linker.NeedReload)
            {
                fEditor.NotifyVolumeChanged(Volume.VolumeCode, true);
            }
        }

        /// <summary>Определяет, могут ли выполняться какие-либо команды в отношении персонала</summary>
        public bool CanExecute_LinkAllPersons()
        {
            // The same test as for linking selected rows: a None linking type from the implementer
            // disables the command.
            var linkSubDocType = Volume.Implementer.GetSubDocTypeForPersonLinking();
            // если это не тот volume, то типом будет PfrSubDocType.None.
            if (PfrSubDocType.None == linkSubDocType)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike linking, this passes only row ids and asks for confirmation. Afterwards it always
        /// requests a full reload of this volume.
        /// </summary>
        public void Execute_UnlinkPersons()
        {
            if (ReadOnly)
            {
                return;
            }
            if (fCurrent.SelType == SelectionType.None)
            {
                return;
            }

            CommitEditing();
            var selectedVolItems = new List<Int64>();
            SubDocExItem item;

            foreach (int aRow in theListView.GetSelectedRows()) // выделенные позиции
            {
                item = GetItemByRowHandle(aRow);
                if (item.CanBeUnlinked())
                {
                    selectedVolItems.Add(item.ID);

                }
            }
            if (selectedVolItems.Count == 0)
            {
                OiDialogs.InfoMsgBox("Среди выделенных записей отсутствуют пригодные к отвязыванию от справочника сотрудников.", "Отвязывание от справочника сотрудников");
                return;
            }
            if (!OiDialogs.YesNoMsgBox("Отвязать указанные записи от справочника сотрудников?", "Отвязывание от справочника сотрудников", MessageBoxDefaultButton.Button1))
            {
                return;
            }

            var linker = new PfrLinker();
            bool isDocChanged = linker.UnlinkPersonsFromVolume(fDocContext.Doc, selectedVolItems);
            if (isDocChanged)
            {
                DoLogChangeStarted();
            }
            if (!isDocChanged && Stuff.NotNullOrEmpty(linker.LastError))
            {
                OiDialogs.InfoMsgBox(linker.LastError, "Отвязывание от справочника сотрудников");
            }
            RefreshSubDocsCountInfo(true);
            fEditor.NotifyVolumeChanged(Volume.VolumeCode, true);
        }

        /// <summary>Определяет, могут ли выполняться какие-либо команды в отношении персонала</summary>
        public bool CanExecute_UnlinkPersons()
        {
            // Uses the same linking type test as the two link commands.
            var linkSubDocType = Volume.Implementer.GetSubDocTypeForPersonLinking();
            // если это не тот volume, то типом будет PfrSubDocType.None.
            if (PfrSubDocType.None == linkSubDocType)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region log write

        /// <summary>
        /// The log helpers write through the editor and do nothing when no editor is attached.
        /// </summary>
        private void DoLogChangeStarted()
        {
            if (fKprEditor != null)
            {
                fKprEditor.LogDocumentAction(EventType.PFRDOC_DOC_CHANGE_STARTED);
            }
        }

        private void DoLogSingleOperation(EventType aEventType, string aOthersInfo = null)
        {
            if (fKprEditor != null)
            {
                fKprEditor.LogDocumentAction(aEventType, aOthersInfo);
            }
        }

        /// <summary>
        /// Appends the affected count to the operation name, and a negative count leaves it out.
        /// </summary>
        private void DoLogMassOperation(EventType aEventType, string aOperName = null, int aAffectedCount = -1)
        {
            if (fKprEditor != null)
            {
                fKprEditor.LogDocumentAction(aEventType, Stuff.Combine(aOperName, ", ", (aAffectedCount >= 0 ? Lingua.ToStringWithUnit(aAffectedCount, "запись", "записи", "записей") : null)));
            }
        }

        /// <summary>
        /// A count of 1 logs the single event type. A count of 0 or more than 1 logs the multi
        /// event type with the count, joined to aOthersInfo by ". ". A negative count logs nothing.
        /// </summary>
        private void DoLogMassOperation(EventType aSingleEventType, EventType aMultiEventType, int aAffectedCount, string aOthersInfo = null)
        {
            if (fKprEditor != null)
            {
                if (aAffectedCount == 1)
                {
                    fKprEditor.LogDocumentAction(aSingleEventType, aOthersInfo);
                }
                else if (aAffectedCount >= 0)
                {
                    fKprEditor.LogDocumentAction(
                        aMultiEventType,
                        Stuff.Combine(
                            (aAffectedCount >= 0 ? Lingua.ToStringWithUnit(aAffectedCount, "запись", "записи", "записей") : null),
                            ". ",
                            aOthersInfo));
                }
            }
        }

        private void DoLogMassOperationIfAny(EventType aSingleEventType, EventType aMultiEventType, int aAffectedCount, string aOthersInfo = null)
        {
            // Skips logging when nothing was affected, so a count of 0 never reaches the
            // multi-event branch.
            if (aAffectedCount > 0)
            {
                DoLogMassOperation(aSingleEventType, aMultiEventType, aAffectedCount, aOthersInfo);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container that owns the bar manager and both image collections, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl theSplitContainer;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.Utils.ImageCollection theImages16;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager theListBarManager;
        private DevExpress.XtraBars.Bar theListToolBar;
        private DevExpress.XtraBars.Bar theListMainMenu;
        private DevExpress.XtraBars.Bar theListStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem theTAddExistingPerson;
        private DevExpress.Utils.ImageCollection theImages24;
        private DevExpress.XtraBars.BarButtonItem theTAddNewPerson;
        private DevExpress.XtraBars.BarButtonItem theTFindPerson;
        private DevExpress.XtraBars.BarButtonItem theTViewPerson;
        private DevExpress.XtraBars.BarButtonItem theTClonePerson;
        private DevExpress.XtraBars.BarButtonItem theTDeletePerson;
        private DevExpress.XtraBars.BarButtonItem theTRefreshList;
        private DevExpress.XtraBars.BarStaticItem theSubDocsCount;
        private DevExpress.XtraBars.BarStaticItem theSubDocsLimit;

        /// <summary>
        /// Builds the layout. Panel1 of the split container holds the grid and the bar docks, and
        /// Panel2 scrolls to hold the boxes. The grid is read-only and multi-select, with no user
        /// sorting, grouping, filtering or column menus. The toolbar holds the person commands, the
        /// status bar holds the count and limit captions, and two image collections are indexed by
        /// the keys the menus use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrVolumeControl));
            this.theSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.theListBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.theListToolBar = new DevExpress.XtraBars.Bar();
            this.theTAddExistingPerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTAddNewPerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTFindPerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTViewPerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTClonePerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTDeletePerson = new DevExpress.XtraBars.BarButtonItem();
            this.theTRefreshList = new DevExpress.XtraBars.BarButtonItem();
            this.theListMainMenu = new DevExpress.XtraBars.Bar();
            this.theListStatusBar = new DevExpress.XtraBars.Bar();
            this.theSubDocsCount = new DevExpress.XtraBars.BarStaticItem();
            this.theSubDocsLimit = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.theImages16 = new DevExpress.Utils.ImageCollection(this.components);
            this.theImages24 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.theSplitContainer)).BeginInit();
            this.theSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImages16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImages24)).BeginInit();
            this.SuspendLayout();
            // 
            // theSplitContainer
            // 
            this.theSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.theSplitContainer.Name = "theSplitContainer";
            this.theSplitContainer.Panel1.Controls.Add(this.theList);
            this.theSplitContainer.Panel1.Controls.Add(this.barDockControlLeft);
            this.theSplitContainer.Panel1.Controls.Add(this.barDockControlRight);
            this.theSplitContainer.Panel1.Controls.Add(this.barDockControlBottom);
            this.theSplitContainer.Panel1.Controls.Add(this.barDockControlTop);
            this.theSplitContainer.Panel1.Text = "Panel1";
            this.theSplitContainer.Panel2.AutoScroll = true;
            this.theSplitContainer.Panel2.Text = "Panel2";
            this.theSplitContainer.Size = new System.Drawing.Size(1416, 804);
            this.theSplitContainer.SplitterPosition = 309;
            this.theSplitContainer.TabIndex = 0;
            this.theSplitContainer.Text = "splitContainerControl1";
            // 
            // theList
            // 
            this.theList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theList.Location = new System.Drawing.Point(0, 59);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(309, 721);
            this.theList.TabIndex = 0;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.AutoPopulateColumns = false;
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsMenu.EnableColumnMenu = false;
            this.theListView.OptionsMenu.EnableFooterMenu = false;
            this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theListView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theListView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.theListView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.MultiSelect = true;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
            this.theListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theListView_SelectionChanged);
            this.theListView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.theListView_CustomColumnSort);
            this.theListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.theListView_MouseDown);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 59);
            this.barDockControlLeft.Manager = this.theListBarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 721);
            // 
            // theListBarManager
            // 
            this.theListBarManager.AllowCustomization = false;
            this.theListBarManager.AllowMoveBarOnToolbar = false;
            this.theListBarManager.AllowQuickCustomization = false;
            this.theListBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.theListToolBar,
            this.theListMainMenu,
            this.theListStatusBar});
            this.theListBarManager.DockControls.Add(this.barDockControlTop);
            this.theListBarManager.DockControls.Add(this.barDockControlBottom);
            this.theListBarManager.DockControls.Add(this.barDockControlLeft);
            this.theListBarManager.DockControls.Add(this.barDockControlRight);
            this.theListBarManager.Form = this.theSplitContainer.Panel1;
            this.theListBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.theTAddExistingPerson,
            this.theTAddNewPerson,
            this.theTFindPerson,
            this.theTViewPerson,
            this.theTClonePerson,
            this.theTDeletePerson,
            this.theTRefreshList,
            this.theSubDocsCount,
            this.theSubDocsLimit});
            this.theListBarManager.MainMenu = this.theListMainMenu;
            this.theListBarManager.MaxItemId = 9;
            this.theListBarManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
            this.theListBarManager.OptionsLayout.AllowAddNewItems = false;
            this.theListBarManager.StatusBar = this.theListStatusBar;
            // 
            // theListToolBar
            // 
            this.theListToolBar.BarName = "Tools";
            this.theListToolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.theListToolBar.DockCol = 0;
            this.theListToolBar.DockRow = 0;
            this.theListToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.theListToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.theTAddExistingPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTAddNewPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTFindPerson, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTViewPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTClonePerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTDeletePerson, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.theTRefreshList, true)});
            this.theListToolBar.OptionsBar.AllowQuickCustomization = false;
            this.theListToolBar.OptionsBar.DisableClose = true;
            this.theListToolBar.OptionsBar.DisableCustomization = true;
            this.theListToolBar.OptionsBar.UseWholeRow = true;
            this.theListToolBar.Text = "Список сотрудников: действия";
            // 
            // theTAddExistingPerson
            // 
            this.theTAddExistingPerson.Caption = "Добавить сотрудника из справочника";
            this.theTAddExistingPerson.Id = 0;
            this.theTAddExistingPerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTAddExistingPerson.ImageOptions.Image")));
            this.theTAddExistingPerson.Name = "theTAddExistingPerson";
            this.theTAddExistingPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTAddExistingPerson_ItemClick);
            // 
            // theTAddNewPerson
            // 
            this.theTAddNewPerson.Caption = "Добавить нового сотрудника (отсутствующего в справочнике)";
            this.theTAddNewPerson.Id = 1;
            this.theTAddNewPerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTAddNewPerson.ImageOptions.Image")));
            this.theTAddNewPerson.Name = "theTAddNewPerson";
            this.theTAddNewPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTAddNewPerson_ItemClick);
            // 
            // theTFindPerson
            // 
            this.theTFindPerson.Caption = "Поиск сотрудника в справочнике";
            this.theTFindPerson.Id = 2;
            this.theTFindPerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTFindPerson.ImageOptions.Image")));
            this.theTFindPerson.Name = "theTFindPerson";
            this.theTFindPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTFindPerson_ItemClick);
            // 
            // theTViewPerson
            // 
            this.theTViewPerson.Caption = "Просмотреть сведения о сотруднике в справочнике";
            this.theTViewPerson.Id = 3;
            this.theTViewPerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTViewPerson.ImageOptions.Image")));
            this.theTViewPerson.Name = "theTViewPerson";
            this.theTViewPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTViewPerson_ItemClick);
            // 
            // theTClonePerson
            // 
            this.theTClonePerson.Caption = "Дублировать сотрудника в списке слева";
            this.theTClonePerson.Id = 4;
            this.theTClonePerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTClonePerson.ImageOptions.Image")));
            this.theTClonePerson.Name = "theTClonePerson";
            this.theTClonePerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTClonePerson_ItemClick);
            // 
            // theTDeletePerson
            // 
            this.theTDeletePerson.Caption = "Удалить из списка";
            this.theTDeletePerson.Id = 5;
            this.theTDeletePerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTDeletePerson.ImageOptions.Image")));
            this.theTDeletePerson.Name = "theTDeletePerson";
            this.theTDeletePerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTDeletePerson_ItemClick);
            // 
            // theTRefreshList
            // 
            this.theTRefreshList.Caption = "Обновить список";
            this.theTRefreshList.Id = 8;
            this.theTRefreshList.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theTRefreshList.ImageOptions.Image")));
            this.theTRefreshList.Name = "theTRefreshList";
            this.theTRefreshList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theTRefreshList_ItemClick);
            // 
            // theListMainMenu
            // 
            this.theListMainMenu.BarName = "Main menu";
            this.theListMainMenu.DockCol = 0;
            this.theListMainMenu.DockRow = 1;
            this.theListMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.theListMainMenu.OptionsBar.MultiLine = true;
            this.theListMainMenu.OptionsBar.UseWholeRow = true;
            this.theListMainMenu.Text = "Main menu";
            this.theListMainMenu.Visible = false;
            // 
            // theListStatusBar
            // 
            this.theListStatusBar.BarName = "Status bar";
            this.theListStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.theListStatusBar.DockCol = 0;
            this.theListStatusBar.DockRow = 0;
            this.theListStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.theListStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.theSubDocsCount),
            new DevExpress.XtraBars.LinkPersistInfo(this.theSubDocsLimit)});
            this.theListStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.theListStatusBar.OptionsBar.DrawDragBorder = false;
            this.theListStatusBar.OptionsBar.UseWholeRow = true;
            this.theListStatusBar.Text = "Статусная строка";
            // 
            // theSubDocsCount
            // 
            this.theSubDocsCount.Caption = "Записей: 0";
            this.theSubDocsCount.Id = 6;
            this.theSubDocsCount.Name = "theSubDocsCount";
            this.theSubDocsCount.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // theSubDocsLimit
            // 
            this.theSubDocsLimit.Caption = "Без ограничений";
            this.theSubDocsLimit.Id = 7;
            this.theSubDocsLimit.Name = "theSubDocsLimit";
            this.theSubDocsLimit.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.theListBarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(309, 59);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 780);
            this.barDockControlBottom.Manager = this.theListBarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(309, 24);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(309, 59);
            this.barDockControlRight.Manager = this.theListBarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 721);
            // 
            // theImages16
            // 
            this.theImages16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("theImages16.ImageStream")));
            this.theImages16.Images.SetKeyName(0, "man_add");
            this.theImages16.Images.SetKeyName(1, "man_clone");
            this.theImages16.Images.SetKeyName(2, "man_del");
            this.theImages16.Images.SetKeyName(3, "man_dict");
            this.theImages16.Images.SetKeyName(4, "man_view");
            this.theImages16.Images.SetKeyName(5, "man");
            this.theImages16.Images.SetKeyName(6, "std_crit");
            this.theImages16.Images.SetKeyName(7, "std_exclam");
            this.theImages16.Images.SetKeyName(8, "std_question");
            this.theImages16.Images.SetKeyName(9, "find");
            this.theImages16.InsertGalleryImage("print_16x16", "images/print/print_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/print/print_16x16.png"), 10);
            this.theImages16.Images.SetKeyName(10, "print_16x16");
            // 
            // theImages24
            // 
            this.theImages24.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("theImages24.ImageStream")));
            this.theImages24.Images.SetKeyName(0, "man_add");
            this.theImages24.Images.SetKeyName(1, "man_clone");
            this.theImages24.Images.SetKeyName(2, "man_del");
            this.theImages24.Images.SetKeyName(3, "man_view");
            this.theImages24.Images.SetKeyName(4, "man_dict");
            this.theImages24.Images.SetKeyName(5, "man_refresh");
            // 
            // PfrVolumeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theSplitContainer);
            this.Name = "PfrVolumeControl";
            this.Size = new System.Drawing.Size(1416, 804);
            ((System.ComponentModel.ISupportInitialize)(this.theSplitContainer)).EndInit();
            this.theSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImages16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImages24)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
