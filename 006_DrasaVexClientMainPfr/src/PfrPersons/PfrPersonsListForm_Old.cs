/*
 * A DevExpress dialog for the taxpayer's PFR persons list, opened in one of three modes: editing
 * the list, choosing several persons, or choosing exactly one. Each static entry point creates a
 * fresh form, sets the mode and the dismissal-filter options, and loads the taxpayer record and
 * the user's permissions. It then fetches the rows from the server into fAllItems, binds them to
 * the grid through fVisibleItems, and shows the form modally. The add, edit, delete, dismiss and
 * import handlers update the server and then patch both lists in place. The selector modes read
 * the grid selection after the dialog closes and return it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Forms;


using DrasaVex.Client.Main.Pfr.Import.RawPersons;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;


using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;

using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.PfrPerson.Info;

using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using User = DrasaVex.Domain.Security.Context.User;



namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
  /// <summary>
  /// A modal form that is only used through the static Execute* methods. Each of these creates an
  /// instance, runs it and disposes it.
  /// </summary>
  public class PfrPersonsListForm_Old : XtraForm
  {
    /// <summary>
    /// Chosen by the entry point before anything else runs. theView_RowClick reads it to decide
    /// whether a double-click confirms the choice or opens the editor.
    /// </summary>
    private enum FormMode
    {
      DictEditor = 0,
      PersonsSelector = 1,
      OnePersonSelector = 2,
    }

    /// <summary>
    /// The taxpayer whose persons are listed. ReloadList and DoOpenNewItem reuse it after the
    /// dialog has opened.
    /// </summary>
    private Guid fTaxpayerID;
    /// <summary>
    /// IDs left out of the list. QueryList applies it, so a reload after import keeps excluding
    /// them. It is null in editor mode and is reset to null once a selector dialog closes.
    /// </summary>
    private HashSet<Guid> fExcludeIDs;
    /// <summary>
    /// When false, the "don't show dismissed" check box is disabled and RebuildFilter never applies
    /// a filter, whatever its Checked state.
    /// </summary>
    private bool fDismissFilterEnabled;
    private bool fDismissFilterChecked;
    /// <summary>
    /// Every loaded person, sorted by full name. Add and delete keep it in step with fVisibleItems.
    /// </summary>
    private List<PfrPersonDictItem> fAllItems;
    /// <summary>
    /// The list bound to the grid. RebuildVisibleList clears and refills the same instance instead
    /// of replacing it.
    /// </summary>
    private List<PfrPersonDictItem> fVisibleItems;
    /// <summary>
    /// Wraps theList so that rows can be refetched and the cursor moved by index, as DoOpenNewItem
    /// does.
    /// </summary>
    private readonly GridControlHelper xList;
    private FormMode Mode;
    private Person fTaxpayer;
    /// <summary>
    /// Set by QueryPermissions and read by RefreshControls. QueryPermissions must run first, or
    /// every management button stays disabled.
    /// </summary>
    private bool fIsGrantManagePfrPersons;
    /// <summary>
    /// The cut-off for the dismissal filter. When null, the filter hides every dismissed person;
    /// otherwise it hides only those dismissed before this date.
    /// </summary>
    private DateTime? fDismissFilterDate = null;

    public PfrPersonsListForm_Old()
    {
      InitializeComponent();

      xList = new GridControlHelper(theList);
    }

    /// <summary> Открытие справочника сотрудников для просмотра и редактирования записей из него.                /// </summary>
    public static void ExecuteEditDictionary(Guid aTaxpayerID)
    {
      // The using block disposes the form once ShowDialog returns inside IntExecuteEditDictionary.
      using (var xWindow = new PfrPersonsListForm_Old())
      {
        xWindow.IntExecuteEditDictionary(aTaxpayerID);
      }
    }

    /// <summary> Выбор из справочника одного или нескольких сотрудников. Возвращает список выбранных ИД сотрудников, или NULL, если выбор отменён. /// </summary>
    public static List<Guid> ExecuteSelectPersonsFromDict(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
    {
      using (var xWindow = new PfrPersonsListForm_Old())
      {
        // The IDs are collected before the using block disposes the form, so the grid is still
        // alive while they are read.
        return xWindow.IntExecuteSelectPersonsFromDict(aTaxpayerID, aOptions);
      }
    }
        /// <summary> Выбор из справочника одного сотрудника. Возвращает ИД выбранного сотрудника, или NULL, если сотрудник не выбран. /// </summary>
        public static Guid? ExecuteSelectOnePerson(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
        {
            using (var xWindow = new PfrPersonsListForm_Old())
            {
                // Returns null both when the user cancels and when OK is pressed with no row
                // object selected.
                return xWindow.IntExecuteSelectOnePerson(aTaxpayerID, aOptions);
            }
        }
        // ----------------------------  Open with variants  -----------------------
        private void IntExecuteEditDictionary(Guid aTaxpayerID)
    {
      Mode = FormMode.DictEditor;
      
      fTaxpayerID = aTaxpayerID;
      
      fExcludeIDs = null;
      //-------------
      fDismissFilterEnabled = true;
      fDismissFilterChecked = false;
      fDismissFilterDate = null; //симметрично "false"
      //-------------
      
      fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID)); // Запись, описывающая фирму.

      // Caption(true) on the loaded taxpayer record supplies the firm's name for the window title.
      Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
      theView.OptionsSelection.MultiSelect = true;
      // Editor mode has no choice to confirm. OK is hidden and Cancel becomes the only way to
      // close.
      theOK.Visible = false;
      theCancel.Text = "Закрыть";
      // Moves the separator so that it keeps the same gap above Cancel that it had above OK. With
      // the designer positions (OK 703, separator 681, Cancel 759) it becomes 759 - (703 - 681) =
      // 737.
      theBottomSeparator.Top = theCancel.Top - (theOK.Top - theBottomSeparator.Top);

      theSelectionInfo.Visible = true;
      theSelectAll.Visible = true;
      theUnselectAll.Visible = true;

      // Must come before RefreshControls, which enables buttons from the permission flag this
      // sets.
      QueryPermissions(fTaxpayer);
      theList.DataSource = null; // чтобы не было "вспышки" перед списком
      
      // The check box must be set up before RebuildVisibleList, because RebuildFilter reads its
      // Checked state.
      BuildFilterControls();
      QueryList(aTaxpayerID, fExcludeIDs);
      RebuildVisibleList();
      RefreshControls();

      ShowDialog();
    }

    private List<Guid> IntExecuteSelectPersonsFromDict(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
    {
      Mode = FormMode.PersonsSelector;
      // A null options argument is replaced by default options, so the fields below never
      // dereference null.
      if (aOptions == null) aOptions = new PfrPersonsDict.Options();
      fTaxpayerID = aTaxpayerID;
      
      fExcludeIDs = aOptions.ExcludeIDs;
      //-------------
      fDismissFilterEnabled = aOptions.DismissFilterEnabled;
      fDismissFilterChecked = aOptions.DismissFilterChecked;
      fDismissFilterDate = aOptions.DismissFilterDate;
      //-------------

      fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID)); // Запись, описывающая фирму.

      Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
      theView.OptionsSelection.MultiSelect = true;
      // The designer leaves OK disabled. Only the selector modes enable it.
      theOK.Enabled = true;
      theCancel.Text = "Отмена";

      theSelectionInfo.Visible = true;
      theSelectAll.Visible = true;
      theUnselectAll.Visible = true;

      QueryPermissions(fTaxpayer);
      theList.DataSource = null; // чтобы не было "вспышки" перед списком

      BuildFilterControls();
      QueryList(aTaxpayerID, fExcludeIDs);
      RebuildVisibleList();
      RefreshControls();

      DialogResult xActionResult = ShowDialog();
      // Clears the exclusion set so the form holds no reference to the caller's set after closing.
      fExcludeIDs = null;

      // The selection is read only on OK. Cancel or closing the window yields null rather than an
      // empty list.
      return (xActionResult == DialogResult.OK ? CollectSelectedPersonIDs() : null);

    }

    private Guid? IntExecuteSelectOnePerson(Guid aTaxpayerID, PfrPersonsDict.Options aOptions)
    {
      Mode = FormMode.OnePersonSelector;
      if (aOptions == null) aOptions = new PfrPersonsDict.Options();
      fTaxpayerID = aTaxpayerID;

      fExcludeIDs = aOptions.ExcludeIDs;
      //-------------
      fDismissFilterEnabled = aOptions.DismissFilterEnabled;
      fDismissFilterChecked = aOptions.DismissFilterChecked;
      fDismissFilterDate = aOptions.DismissFilterDate;
      //-------------

      fTaxpayer = Person.LoadRecord(new TPersonID(EnPersonOrigin.Taxpayer, aTaxpayerID)); // Запись, описывающая фирму.

      Text = "Справочник сотрудников: " + fTaxpayer.Caption(true);
      // Single selection, so CollectSelectedPersonIDs can yield at most one ID here. The
      // select-all controls are hidden because they have no use.
      theView.OptionsSelection.MultiSelect = false;
      theOK.Enabled = true;
      theCancel.Text = "Отмена";

      theSelectionInfo.Visible = false;
      theSelectAll.Visible = false;
      theUnselectAll.Visible = false;

      QueryPermissions(fTaxpayer);
      theList.DataSource = null; // чтобы не было "вспышки" перед списком

      BuildFilterControls();
      QueryList(aTaxpayerID, fExcludeIDs);
      RebuildVisibleList();
      RefreshControls();

      DialogResult xActionResult = ShowDialog();
      fExcludeIDs = null;

      // GetSelectedPersonID returns null if no row object is selected, so an OK result can still
      // produce null.
      return (xActionResult == DialogResult.OK ? GetSelectedPersonID() : null);
    }
    // ----------------------------  Filter  -----------------------

    private void BuildFilterControls()
    {
      theDontShowDismissed.Enabled = fDismissFilterEnabled;
      // StableToString formats the optional cut-off date for the caption. Without a date the
      // caption omits the "до" part.
      theDontShowDismissed.Text = fDismissFilterDate == null ? 
                                  "Не показывать уволенных" : 
                                  "Не показывать уволенных до " + fDismissFilterDate.StableToString();
      // Setting Checked raises CheckedChanged when the value actually changes, which runs
      // RebuildFilter.
      theDontShowDismissed.Checked = fDismissFilterChecked;
    }

    /// <summary>
    /// A full server round trip. Used after import, where new rows may have appeared that the
    /// in-memory lists know nothing about.
    /// </summary>
    private void ReloadList()
    {
      QueryList(fTaxpayerID, fExcludeIDs);
      RebuildVisibleList();
    }

    // ----------------------------  List  -----------------------
    private void QueryList(Guid aTaxpayerID, HashSet<Guid> aExcludeIDs)
    {
      // Column handles are resolved by name once, before the loop, and every row is then read
      // through them.
      OiDataTable xInfoTable = WcfPfrPersonQueries.GetPfrPersonsInfoList_Solo(aTaxpayerID);
      OiDataColumn xFN_PersonID = xInfoTable.FindColumn("PersonID");
      OiDataColumn xFN_Surname = xInfoTable.FindColumn("Surname");
      OiDataColumn xFN_Name = xInfoTable.FindColumn("Name");
      OiDataColumn xFN_Patronymic = xInfoTable.FindColumn("Patronymic");
      OiDataColumn xFN_INN = xInfoTable.FindColumn("Inn");
      OiDataColumn xFN_SNILS = xInfoTable.FindColumn("Snils");
      
      OiDataColumn xFN_PCertType = xInfoTable.FindColumn("PCertType");
      OiDataColumn xFN_PSeries = xInfoTable.FindColumn("PSeries");
      OiDataColumn xFN_PNumber = xInfoTable.FindColumn("PNumber");


      OiDataColumn xFN_TabNumber = xInfoTable.FindColumn("TabNumber");
      OiDataColumn xFN_BirthDate = xInfoTable.FindColumn("BirthDate");
      OiDataColumn xFN_DismissDate = xInfoTable.FindColumn("DismissDate");

      OiDataColumn xFN_PResidentStatus = xInfoTable.FindColumn("ResidentStatus");
      OiDataColumn xFN_CitizenshipID = xInfoTable.FindColumn("CitizenshipID");

      bool xIsClientFilterOn = false;

      fAllItems = new List<PfrPersonDictItem>();
      foreach (OiDataRow xRow in xInfoTable.Rows)
      {
        Guid xPersonID = xRow.GetGuid(xFN_PersonID);

        // Each row starts as included. It is dropped only when an exclusion set is given and
        // contains its ID; for example, with {A} excluded, the row for A never reaches fAllItems.
        xIsClientFilterOn = true;
        if (aExcludeIDs != null && aExcludeIDs.Contains(xPersonID)) xIsClientFilterOn = false;

        if (xIsClientFilterOn)
        {
          PfrPersonDictItem xNewDictItem = new PfrPersonDictItem
                                           {
                                             ID = xPersonID,
                                             TabNumber = xRow.GetString(xFN_TabNumber),
                                             Surname = xRow.GetString(xFN_Surname),
                                             Name = xRow.GetString(xFN_Name),
                                             Patronymic = xRow.GetString(xFN_Patronymic),
                                             Snils = xRow.GetString(xFN_SNILS),
                                             Inn = xRow.GetString(xFN_INN),
                                             DismissDate = xRow.GetNuDateTime(xFN_DismissDate),

                                             BirthDate = xRow.GetNuDateTime(xFN_BirthDate),
                                             PaspCertType = xRow.GetInt32(xFN_PCertType),
                                             PaspSeries = xRow.GetString(xFN_PSeries),
                                             PaspNumber = xRow.GetString(xFN_PNumber),

                                             ResidentshipID = xRow.GetNuEnum32<PfrResidentStatus>(xFN_PResidentStatus),
                                             CitizenshipID = xRow.GetNuInt32(xFN_CitizenshipID),
                                           };
          fAllItems.Add(xNewDictItem);
        }
      }

      // Sorting here fixes the display order, because the designer disables column sorting in the
      // grid.
      fAllItems.Sort(PfrPersonDictItem.CompareByFio);
    }



    /// <summary>
    /// Builds the same list through a CSLA DataPortal fetch. It fills only the ID, tab number, name
    /// parts, SNILS, INN and dismissal date, so birth date, passport, citizenship and residency
    /// stay at their defaults.
    /// </summary>
    private void QueryList_Old(Guid aTaxpayerID, HashSet<Guid> aExcludeIDs)
    {
      PfrPersonsList xList = Csla.DataPortal.Fetch<PfrPersonsList>(aTaxpayerID);

      bool xIsClientFilterOn = false;

      fAllItems = new List<PfrPersonDictItem>();
      foreach (PfrPersonsListItem xItem in xList.Items)
      {
        xIsClientFilterOn = true;
        if (aExcludeIDs != null && aExcludeIDs.Contains(xItem.ID)) xIsClientFilterOn = false;

        if (xIsClientFilterOn)
        {
          PfrPersonDictItem xNewDictItem = new PfrPersonDictItem
                                           {
                                             ID = xItem.ID,
                                             TabNumber = xItem.TabNumber,
                                             Surname = xItem.Surname,
                                             Name = xItem.Name,
                                             Patronymic = xItem.Patronymic,
                                             Snils = xItem.Snils,
                                             Inn = xItem.Inn,
                                             DismissDate = xItem.DismissDate,
                                           };
          fAllItems.Add(xNewDictItem);
        }
      }

      fAllItems.Sort(PfrPersonDictItem.CompareByFio);
    }

    private void RebuildVisibleList()
    {
      bool xClientFilterActive = false;

      // BeginUpdate/EndUpdate enclose both the filter change and the rebinding, so the grid
      // redraws once.
      theList.BeginUpdate();
      RebuildFilter();

      // Reusing the existing instance keeps the object the grid is already bound to.
      if (fVisibleItems == null) fVisibleItems = new List<PfrPersonDictItem>(); else fVisibleItems.Clear();
      foreach (var xItem in fAllItems)
      {
        bool xIsClientItemVisible = true;

        if (xClientFilterActive)
        {
          if (xItem.DismissDate != null) 
            xIsClientItemVisible = false;
        }

        if (xIsClientItemVisible)
        {
          fVisibleItems.Add(xItem);
        }
      }

      // fVisibleItems follows fAllItems in order. Hiding dismissed persons is left to the grid
      // filter that RebuildFilter has just set.
      theList.DataSource = fVisibleItems;
      theList.EndUpdate();
      // Forces the grid to re-read the list, because List<T> sends no change notifications.
      theList.RefreshDataSource();
    }

    private void RebuildFilter()
    {
      // The filter applies only when the option allows it and the box is ticked. In any other case
      // the else branch clears the view's active filter.
      bool xFilterActive = fDismissFilterEnabled && theDontShowDismissed.Checked;
      if (xFilterActive)
      {
        DevExpress.Data.Filtering.CriteriaOperator xFilterCriteria = null;

        //------------- NOTE. Сделал готовый критерий. Если в дальнейшем правила фильтрации будут более сложными, надо сделать конструктор неотображаемых критериев.
        if (xFilterActive)
        {
          if (fDismissFilterDate != null)
          {
            // With a cut-off, a row stays visible if DismissDate is null or is on or after the
            // cut-off. A person dismissed the day before the cut-off is hidden; one dismissed on
            // it is shown.
            xFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Or(
                              new DevExpress.Data.Filtering.UnaryOperator(DevExpress.Data.Filtering.UnaryOperatorType.IsNull, "DismissDate"),
                              new DevExpress.Data.Filtering.BinaryOperator("DismissDate", fDismissFilterDate.Value, DevExpress.Data.Filtering.BinaryOperatorType.GreaterOrEqual));
          }
          else
          {
            // Without a cut-off, any dismissal date hides the row.
            xFilterCriteria = new DevExpress.Data.Filtering.UnaryOperator(DevExpress.Data.Filtering.UnaryOperatorType.IsNull, "DismissDate");
          }
        }
        //-------------
        theView.ActiveFilter.NonColumnFilterCriteria = xFilterCriteria;
      }
      else
      {
        theView.ActiveFilter.Clear();
      }
    }

    private void RefreshControls()
    {
      // All five management buttons follow the single permission flag. Their state does not change
      // again while the form is open.
      theAdd.Enabled = fIsGrantManagePfrPersons;
      theEdit.Enabled = fIsGrantManagePfrPersons;
      theDelete.Enabled = fIsGrantManagePfrPersons;
      theDismiss.Enabled = fIsGrantManagePfrPersons;
      theImport.Enabled = fIsGrantManagePfrPersons;
    }

    // ----------------------------  OK Button  -----------------------
    private void theOK_Click(object sender, EventArgs e)
    {
      // Shared by the OK button and by double-clicks in the selector modes. At least one selected
      // row is required in both.
      if (theView.SelectedRowsCount == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать одного или нескольких сотрудников в списке.", "Выбор сотрудников");
        return;
      }
      // Setting DialogResult on a modal form closes it, and ShowDialog returns this value to the
      // Int* method.
      DialogResult = DialogResult.OK;
    }

    // ----------------------------  Create/Edit/Delete  -----------------------
    /// <summary> Редактирование текущей записи сотрудника                                       /// </summary>
    private void DoOpenCurrentItem()
    {
      // Editing needs exactly one selected row. Zero and several get separate messages.
      int xSelectedRowsCount = theView.SelectedRowsCount;

      if (xSelectedRowsCount == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.");
        return;
      }

      if (xSelectedRowsCount > 1)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать одного сотрудника в списке.");
        return;
      }

      PfrPersonDictItem xSelectedPersonInfo = GetSelectedPerson();
      // The row handle is taken before the edit form opens, so the same row can be redrawn after
      // the edit.
      int xSelectedRowHandle = theView.GetSelectedRowHandle();

      if (xSelectedPersonInfo == null)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.");
        return;
      }

      PfrPersonEdit xPersonEdit;
      if (PfrPersonEditForm.ExecuteEdit(xSelectedPersonInfo.ID, out xPersonEdit))
      {
        // Copies the saved values into the existing list item. The row is only redrawn and keeps
        // its place, even if the name changed.
        xSelectedPersonInfo.GetFrom(xPersonEdit);
        theView.RefreshRow(xSelectedRowHandle);
      }
    }

    /// <summary> Добавление новой записи сотрудника ПФР в справочник сотрудников ПФР                                       /// </summary>
    private void DoOpenNewItem()
    {
      PfrPersonEdit xNewPerson;
      PfrPersonDictItem xNewVisiblePerson = null;

      // A confirmed add is appended to both lists, which are separate objects. It goes to the end
      // rather than to its sorted position.
      if (PfrPersonEditForm.ExecuteAddNew(fTaxpayerID, out xNewPerson))
      {
        xNewVisiblePerson = PfrPersonDictItem.CreateFromEdit(xNewPerson);

        fAllItems.Add(xNewVisiblePerson);
        fVisibleItems.Add(xNewVisiblePerson); 

        xList.RefetchList();
        // Puts the cursor on the new row, the last index of the visible list.
        xList.MoveCursorToRow(fVisibleItems.Count - 1);
      }
    }

    /// <summary> Удаление выделенных записей сотрудников                                                     /// </summary>
    private void DoDeleteSelectedItem()
    {
      List<Guid> xSelectedIDs = CollectSelectedPersonIDs();
      int xIDsCount = xSelectedIDs.Count;

      if (xIDsCount == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать одного или нескольких сотрудников в списке.");
        return;
      }
      
      // Collects the IDs actually deleted, so only those rows are removed from the lists at the
      // end.
      HashSet<Guid> dDeletedIDs = new HashSet<Guid>();

      if (xIDsCount == 1)
      {
        PfrPersonDictItem xSelectedPersonInfo = GetSelectedPerson();
        if (xSelectedPersonInfo == null)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать сотрудника в списке.");
          return;
        }

        if (!OiDialogs.YesNoMsgBox("Удалить запись о сотруднике [" + Stuff.Fio(xSelectedPersonInfo.Surname, xSelectedPersonInfo.Name, xSelectedPersonInfo.Patronymic) + "]?", 
                                    "Удаление сотрудника", MessageBoxDefaultButton.Button1))
          return;

        // The usage check runs only after the first confirmation. A second, stronger question
        // follows only if documents refer to the person.
        if (WcfPfrPersonQueries.IsPfrPersonsUsedInDocs_Solo(xSelectedIDs) && !OiDialogs.YesNoMsgBox("На удаляемого сотрудника [" + Stuff.Fio(xSelectedPersonInfo.Surname, xSelectedPersonInfo.Name, xSelectedPersonInfo.Patronymic) + "] ссылаются сведения из существующих документов.\n" +
                                                     "Удаление сотрудника приведёт к \"отвязыванию\" этих сведений от справочника сотрудников.\nПоследующие расчеты и проверки таких документов и их уточнений могут стать некорректными." +
                                                    "\n\nВы уверены, что сотрудника необходимо удалить из справочника сотрудников?",
                                    "Удаление сотрудника", MessageBoxDefaultButton.Button1))
          return;

        // The same ID list, here holding one ID, is passed to the server. The person's ID is then
        // recorded as deleted.
        WcfPfrPersonQueries.DeletePfrPersons_Solo(xSelectedIDs, true);
        dDeletedIDs.Add(xSelectedPersonInfo.ID);
      }
      else // Много ID
      {
        if (!OiDialogs.YesNoMsgBox("Удалить запись о " + Lingua.ToStringWithUnit(xIDsCount, "сотруднике", "сотрудниках", "сотрудниках") + " из справочника сотрудников?",
                                    "Удаление сотрудников", MessageBoxDefaultButton.Button1))
          return;

        // Splits the IDs into groups of 512, so 1300 IDs give three chunks of 512, 512 and 276.
        // The flag passed to ExecuteForMany is true only when there is more than one chunk.
        var xChunks = Stuff.SplitIntoChunksList(xSelectedIDs, 512); // Пакетами по 512 штук
        bool xIsStopped = false;


            // Set by the first chunk that has references. The loop then breaks, because one hit is
            // enough to ask the question.
            bool xIsUsed = false; // Установится в тру, если хоть в одном пакете найдется сотрудник, ссылающийся на документ
        ProgressManager.ExecuteForMany(xChunks.Count > 1, x => 
                            { 
                              x.SetAppearance(true, 1, 0);
                              x.StopEnabled = true;
                              try
                              {
                                foreach (var xOneChunk in ProgressManager.IterateWithProgress(xChunks, x, new OiUserBreakException()))
                                {
                                  if (WcfPfrPersonQueries.IsPfrPersonsUsedInDocs_Solo(xOneChunk))
                                  {
                                    xIsUsed = true;
                                    break;
                                  }
                                }
                              }
                              catch (OiUserBreakException)
                              {
                                // The progress window's stop raises OiUserBreakException. Catching
                                // it marks the check as stopped, and the method then returns
                                // without deleting anything.
                                xIsStopped = true;
                              }
                            },
                            "Проверка наличия ссылок из документов на удаляемых сотрудников...");

        if (xIsStopped) 
          return;

        if (xIsUsed && !OiDialogs.YesNoMsgBox("На удаляемых сотрудников ссылаются сведения из существующих документов.\nУдаление сотрудников приведёт к \"отвязыванию\" этих сведений от справочника сотрудников." +
                                              "\nПоследующие расчеты и проверки таких документов и их уточнений могут стать некорректными.\n\nВы уверены, что выделенных сотрудников необходимо удалить из справочника сотрудников?",
                                    "Удаление сотрудников", MessageBoxDefaultButton.Button1))
          return;


        ProgressManager.ExecuteForMany(xChunks.Count > 1, x => 
                          { 
                            x.SetAppearance(true, 1, 0);
                            x.StopEnabled = true;
                            try
                            {
                              foreach (var xOneChunk in ProgressManager.IterateWithProgress(xChunks, x, new OiUserBreakException()))
                              {
                                // Each chunk is deleted in its own server call, and its IDs are
                                // recorded only after that call returns. If the user stops
                                // partway, the lists drop only the chunks already sent.
                                WcfPfrPersonQueries.DeletePfrPersons_Solo(xOneChunk, true);
                                foreach (var xID in xOneChunk)
                                  dDeletedIDs.Add(xID);
                              }
                            }
                            catch (OiUserBreakException)
                            {
                              xIsStopped = true;
                            }
                          },
                          "Удаление сотрудников из справочника...");
      }

      // The selection is cleared first, then the deleted IDs are removed from both lists, and
      // RefreshData redraws the grid.
      theView.ClearSelection();
      fVisibleItems.RemoveAll(x => dDeletedIDs.Contains(x.ID));
      fAllItems.RemoveAll(x => dDeletedIDs.Contains(x.ID));
      theView.RefreshData();
      
    }

    // ----------------------------  Selection/focus  -----------------------

    private List<Guid> CollectSelectedPersonIDs()
    {
      List<Guid> xSelectedIDs = new List<Guid>();
      // GetSelectedRows returns row handles, which GetRow resolves to the bound items. The result
      // follows the grid's selection order.
      foreach (int xRowIndex in theView.GetSelectedRows())
      {
        PfrPersonDictItem xGridRow = (PfrPersonDictItem)theView.GetRow(xRowIndex);
        xSelectedIDs.Add(xGridRow.ID);
      }
      return xSelectedIDs;
    }
    private List<PfrPersonDictItem> CollectSelectedPersons()
    {
      List<PfrPersonDictItem> xSelectedPersons = new List<PfrPersonDictItem>();
      foreach (int xRowIndex in theView.GetSelectedRows())
      {
        PfrPersonDictItem xGridRow = (PfrPersonDictItem)theView.GetRow(xRowIndex);
        xSelectedPersons.Add(xGridRow);
      }
      return xSelectedPersons;
    }

    /// <summary>
    /// Maps the helper's selected index into fVisibleItems and returns null for any index outside
    /// the list, including -1.
    /// </summary>
    private PfrPersonDictItem GetSelectedItem()
    {
      int xIndex = xList.GetSelectedRowIndex();
      return xIndex >= 0 && xIndex < fVisibleItems.Count ? fVisibleItems[xIndex] : null;
    }
    private PfrPersonDictItem GetSelectedPerson()
    {
      // The "as" cast yields null when nothing is selected or the row is not a list item.
      return theView.GetSelectedRowObject() as PfrPersonDictItem;
    }
    private Guid? GetSelectedPersonID()
    {
      var xRow = theView.GetSelectedRowObject() as PfrPersonDictItem;
      return xRow == null ? null : (Guid?)xRow.ID;
    }
    //// ----------------------------  Control events  -----------------------

    private void theEdit_Click(object sender, EventArgs e)
    {
      DoOpenCurrentItem();
    }

    private void theView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
      // Only double-clicks act. In the selector modes a selected row confirms the choice; in every
      // other case, including editor mode, the current row opens for editing.
      if (e.Clicks > 1)
      {
        if (Mode == FormMode.PersonsSelector)
        {
          if (theView.SelectedRowsCount > 0)
          {
            theOK_Click(sender, e);
            return;
          }
        }
        else if (Mode == FormMode.OnePersonSelector)
        {
          if (GetSelectedPerson() != null)
          {
            theOK_Click(sender, e);
            return;
          }
        }
        DoOpenCurrentItem();
      }
    }

    private void theAdd_Click(object sender, EventArgs e)
    {
      DoOpenNewItem();
    }

    private void theDelete_Click(object sender, EventArgs e)
    {
      DoDeleteSelectedItem();
    }

    private void theView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      int xCount = theView.SelectedRowsCount;
      // Keeps the label in step with the grid's selection count. The label is visible only in the
      // multi-select modes.
      theSelectionInfo.Text = "Выбрано записей: " + xCount;
    }
    //// ----------------------------  Required info  -----------------------

    private void QueryPermissions(Person aTaxpayer)
    {
      // Branches and ordinary taxpayers are checked against different permission enums, both keyed
      // by the record's TaxpayerID.
      if (aTaxpayer.IsBranch())
      {
        fIsGrantManagePfrPersons = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.ManagePfrPersons, aTaxpayer.TaxpayerID);
      }
      else
      {
        fIsGrantManagePfrPersons = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.ManagePfrPersons, aTaxpayer.TaxpayerID);
      }
    }

    private void theSelectAll_Click(object sender, EventArgs e)
    {
      theView.SelectAll();
    }

    private void theUnselectAll_Click(object sender, EventArgs e)
    {
      theView.ClearSelection();
    }

    private void theImport_Click(object sender, EventArgs e)
    {
      // The list is reloaded from the server only when the import reports success. Any exclusion
      // set still in force is applied again.
      if (RawPersImporter.AskAndImportPfrPersons(fTaxpayer))
        ReloadList();
    }

    private void theDontShowDismissed_CheckedChanged(object sender, EventArgs e)
    {
      // Only the grid filter changes. The loaded lists are not refetched.
      RebuildFilter();
    }

    private void theDismiss_Click(object sender, EventArgs e)
    {
      var xDisplItems = CollectSelectedPersons();
      var xCount = xDisplItems.Count;

      // Returns quietly on an empty selection, unlike the other actions, which show a message.
      if (xDisplItems.Count == 0)
      {
        return;
      }

      // The dismissing form receives the count, and a null result means the user cancelled.
      var xDismissDate = PfrPersonDismissingForm.Execute(xDisplItems.Count);
      if (!xDismissDate.HasValue)
      {
        return;
      }

        theList.BeginUpdate();

        PfrPersonEdit xRecord = null;
        int i = 0;
        // The progress window is requested only for more than 10 persons. Each person is loaded,
        // given the date and saved individually.
        ProgressManager.ExecuteForMany(xDisplItems.Count > 10, x =>
                                                      { 
                                                        x.SetAppearance(true, 1, 0);
                                                        x.StopEnabled = true;

                                                        foreach (var xOneDispItem in xDisplItems)
                                                        {
                                                          i++;
                                                          // Divides by count + 1, so the bar never reaches the
                                                          // end. With 3 persons it moves through 0.25, 0.5 and
                                                          // 0.75.
                                                          x.Position = (double)i / (xCount + 1);
                                                          // The stop is checked before each person, so
                                                          // everyone handled before the stop keeps the saved
                                                          // date.
                                                          if (x.IsStopPressed(true))
                                                          {
                                                            break;
                                                          }
                                                          xRecord = PfrPersonEdit.GetRecord(xOneDispItem.ID);
                                                          if (xRecord != null)
                                                          {
                                                            xRecord.DismissDate = xDismissDate;
                                                            xRecord = xRecord.Save();
                                                            if (xRecord != null)
                                                            {
                                                              // Copies back what Save returned. If Save returns
                                                              // null the list item keeps its old values.
                                                              xOneDispItem.GetFrom(xRecord); // Берем данные из записи для перерисовки.
                                                            }
                                                          }
                                                        }
                                                      },
                                                      "Сохранение даты увольнения в сведениях о сотрудниках ...");

        theList.EndUpdate();
        // Redraws from the updated items. With the dismissal filter on, rows whose new date it
        // excludes drop out of view.
        theList.RefreshDataSource();
      }

    // ----------------------------  Designer  -----------------------

    private IContainer components = null;
    private PanelControl theButtonsPanel;
    private SimpleButton theCancel;
    private SimpleButton theOK;
    private SeparatorControl theBottomSeparator;
    private CheckEdit theDontShowDismissed;
    private SeparatorControl separatorControl2;
    private SimpleButton theDismiss;
    private SimpleButton theDelete;
    private SimpleButton theEdit;
    private SimpleButton theAdd;
    private Label theSelectionInfo;
    private DevExpress.XtraGrid.GridControl theList;
    private DevExpress.XtraGrid.Views.Grid.GridView theView;
    /// <summary>
    /// A lookup editor in the grid's repository. Its popup view gridView1 lists ID, Code and
    /// ShortName columns.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit theDeductsLookup;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    /// <summary>
    /// A numeric editor masked to group thousands and show two decimals. It does not accept null
    /// input.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit theRepoMoneyEdit;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
    private SimpleButton theSelectAll;
    private SimpleButton theUnselectAll;
    private SimpleButton theImport;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;

    /// <summary>
    /// Disposes the designer container only on an explicit dispose, then lets the base form release
    /// the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. The grid is read-only, with sorting, grouping, column moving and column
    /// filters turned off, so the name order from QueryList is kept. Its search box stays visible
    /// and searches the name, SNILS, INN and tab-number fields after a 600 ms pause. The passport,
    /// citizenship and residency columns bind to the VPassport, VCitizenship and VResidentship
    /// properties of the list items.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrPersonsListForm_Old));
      this.theButtonsPanel = new DevExpress.XtraEditors.PanelControl();
      this.theImport = new DevExpress.XtraEditors.SimpleButton();
      this.theSelectAll = new DevExpress.XtraEditors.SimpleButton();
      this.theUnselectAll = new DevExpress.XtraEditors.SimpleButton();
      this.theSelectionInfo = new System.Windows.Forms.Label();
      this.theDismiss = new DevExpress.XtraEditors.SimpleButton();
      this.theDelete = new DevExpress.XtraEditors.SimpleButton();
      this.theEdit = new DevExpress.XtraEditors.SimpleButton();
      this.theAdd = new DevExpress.XtraEditors.SimpleButton();
      this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
      this.theDontShowDismissed = new DevExpress.XtraEditors.CheckEdit();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theList = new DevExpress.XtraGrid.GridControl();
      this.theView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theDeductsLookup = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theRepoMoneyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.theButtonsPanel)).BeginInit();
      this.theButtonsPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDontShowDismissed.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).BeginInit();
      this.SuspendLayout();
      // 
      // theButtonsPanel
      // 
      this.theButtonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theButtonsPanel.Controls.Add(this.theImport);
      this.theButtonsPanel.Controls.Add(this.theSelectAll);
      this.theButtonsPanel.Controls.Add(this.theUnselectAll);
      this.theButtonsPanel.Controls.Add(this.theSelectionInfo);
      this.theButtonsPanel.Controls.Add(this.theDismiss);
      this.theButtonsPanel.Controls.Add(this.theDelete);
      this.theButtonsPanel.Controls.Add(this.theEdit);
      this.theButtonsPanel.Controls.Add(this.theAdd);
      this.theButtonsPanel.Controls.Add(this.separatorControl2);
      this.theButtonsPanel.Controls.Add(this.theDontShowDismissed);
      this.theButtonsPanel.Controls.Add(this.theCancel);
      this.theButtonsPanel.Controls.Add(this.theOK);
      this.theButtonsPanel.Controls.Add(this.theBottomSeparator);
      this.theButtonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.theButtonsPanel.Location = new System.Drawing.Point(1062, 0);
      this.theButtonsPanel.Name = "theButtonsPanel";
      this.theButtonsPanel.Size = new System.Drawing.Size(203, 818);
      this.theButtonsPanel.TabIndex = 1;
      // 
      // theImport
      // 
      this.theImport.Location = new System.Drawing.Point(14, 373);
      this.theImport.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theImport.Name = "theImport";
      this.theImport.Size = new System.Drawing.Size(177, 33);
      this.theImport.TabIndex = 29;
      this.theImport.Text = "Импорт...";
      this.theImport.Click += new System.EventHandler(this.theImport_Click);
      // 
      // theSelectAll
      // 
      this.theSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.theSelectAll.Location = new System.Drawing.Point(14, 558);
      this.theSelectAll.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theSelectAll.Name = "theSelectAll";
      this.theSelectAll.Size = new System.Drawing.Size(177, 33);
      this.theSelectAll.TabIndex = 28;
      this.theSelectAll.Text = "Выделить всё";
      this.theSelectAll.Visible = false;
      this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
      // 
      // theUnselectAll
      // 
      this.theUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.theUnselectAll.Location = new System.Drawing.Point(14, 607);
      this.theUnselectAll.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theUnselectAll.Name = "theUnselectAll";
      this.theUnselectAll.Size = new System.Drawing.Size(177, 33);
      this.theUnselectAll.TabIndex = 27;
      this.theUnselectAll.Text = "Снять все отметки";
      this.theUnselectAll.Visible = false;
      this.theUnselectAll.Click += new System.EventHandler(this.theUnselectAll_Click);
      // 
      // theSelectionInfo
      // 
      this.theSelectionInfo.Location = new System.Drawing.Point(14, 665);
      this.theSelectionInfo.Name = "theSelectionInfo";
      this.theSelectionInfo.Size = new System.Drawing.Size(177, 13);
      this.theSelectionInfo.TabIndex = 26;
      this.theSelectionInfo.Text = "Выбрано записей: 0";
      this.theSelectionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.theSelectionInfo.Visible = false;
      // 
      // theDismiss
      // 
      this.theDismiss.Enabled = false;
      this.theDismiss.Location = new System.Drawing.Point(14, 303);
      this.theDismiss.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theDismiss.Name = "theDismiss";
      this.theDismiss.Size = new System.Drawing.Size(177, 33);
      this.theDismiss.TabIndex = 25;
      this.theDismiss.Text = "Уволить";
      this.theDismiss.Click += new System.EventHandler(this.theDismiss_Click);
      // 
      // theDelete
      // 
      this.theDelete.Location = new System.Drawing.Point(14, 254);
      this.theDelete.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theDelete.Name = "theDelete";
      this.theDelete.Size = new System.Drawing.Size(177, 33);
      this.theDelete.TabIndex = 24;
      this.theDelete.Text = "Удалить";
      this.theDelete.Click += new System.EventHandler(this.theDelete_Click);
      // 
      // theEdit
      // 
      this.theEdit.Location = new System.Drawing.Point(14, 205);
      this.theEdit.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theEdit.Name = "theEdit";
      this.theEdit.Size = new System.Drawing.Size(177, 33);
      this.theEdit.TabIndex = 23;
      this.theEdit.Text = "Редактировать";
      this.theEdit.Click += new System.EventHandler(this.theEdit_Click);
      // 
      // theAdd
      // 
      this.theAdd.Location = new System.Drawing.Point(14, 156);
      this.theAdd.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
      this.theAdd.Name = "theAdd";
      this.theAdd.Size = new System.Drawing.Size(177, 33);
      this.theAdd.TabIndex = 22;
      this.theAdd.Text = "Добавить нового ...";
      this.theAdd.Click += new System.EventHandler(this.theAdd_Click);
      // 
      // separatorControl2
      // 
      this.separatorControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.separatorControl2.Location = new System.Drawing.Point(0, 134);
      this.separatorControl2.Name = "separatorControl2";
      this.separatorControl2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
      this.separatorControl2.Size = new System.Drawing.Size(203, 16);
      this.separatorControl2.TabIndex = 21;
      // 
      // theDontShowDismissed
      // 
      this.theDontShowDismissed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theDontShowDismissed.Location = new System.Drawing.Point(14, 29);
      this.theDontShowDismissed.Name = "theDontShowDismissed";
      this.theDontShowDismissed.Properties.Appearance.Options.UseTextOptions = true;
      this.theDontShowDismissed.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theDontShowDismissed.Properties.Caption = "Не показывать уволенных  до 20.10.2020";
      this.theDontShowDismissed.Size = new System.Drawing.Size(177, 30);
      this.theDontShowDismissed.TabIndex = 20;
      this.theDontShowDismissed.CheckedChanged += new System.EventHandler(this.theDontShowDismissed_CheckedChanged);
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(14, 759);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(177, 40);
      this.theCancel.TabIndex = 17;
      this.theCancel.Text = "Закрыть";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Enabled = false;
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(14, 703);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(177, 40);
      this.theOK.TabIndex = 16;
      this.theOK.Text = "Выбрать";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 681);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
      this.theBottomSeparator.Size = new System.Drawing.Size(203, 16);
      this.theBottomSeparator.TabIndex = 18;
      this.theBottomSeparator.TabStop = false;
      // 
      // theList
      // 
      this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.theList.Location = new System.Drawing.Point(0, 0);
      this.theList.MainView = this.theView;
      this.theList.Name = "theList";
      this.theList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theDeductsLookup,
            this.theRepoMoneyEdit});
      this.theList.Size = new System.Drawing.Size(1056, 818);
      this.theList.TabIndex = 3;
      this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theView});
      // 
      // theView
      // 
      this.theView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.theView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
      this.theView.Appearance.HorzLine.Options.UseBackColor = true;
      this.theView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
      this.theView.Appearance.VertLine.Options.UseBackColor = true;
      this.theView.ColumnPanelRowHeight = 40;
      this.theView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn10,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn7,
            this.gridColumn9,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14});
      this.theView.GridControl = this.theList;
      this.theView.Name = "theView";
      this.theView.OptionsBehavior.Editable = false;
      this.theView.OptionsBehavior.ReadOnly = true;
      this.theView.OptionsCustomization.AllowColumnMoving = false;
      this.theView.OptionsCustomization.AllowFilter = false;
      this.theView.OptionsCustomization.AllowGroup = false;
      this.theView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theView.OptionsCustomization.AllowSort = false;
      this.theView.OptionsFilter.AllowFilterEditor = false;
      this.theView.OptionsFind.AlwaysVisible = true;
      this.theView.OptionsFind.FindDelay = 600;
      this.theView.OptionsFind.FindFilterColumns = "Surname;Name;Patronymic;Snils;Inn;TabNumber";
      this.theView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
      this.theView.OptionsFind.FindNullPrompt = "Введите строку для поиска (фрагмент ФИО, СНИЛС, ИНН) ...";
      this.theView.OptionsFind.ShowCloseButton = false;
      this.theView.OptionsMenu.EnableColumnMenu = false;
      this.theView.OptionsMenu.EnableFooterMenu = false;
      this.theView.OptionsMenu.EnableGroupPanelMenu = false;
      this.theView.OptionsMenu.ShowAutoFilterRowItem = false;
      this.theView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theView.OptionsView.ColumnAutoWidth = false;
      this.theView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
      this.theView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.theView.OptionsView.ShowGroupPanel = false;
      this.theView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theView_RowClick);
      this.theView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theView_SelectionChanged);
      // 
      // gridColumn1
      // 
      this.gridColumn1.Caption = "Табельный номер";
      this.gridColumn1.FieldName = "TabNumber";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 0;
      // 
      // gridColumn2
      // 
      this.gridColumn2.Caption = "Фамилия";
      this.gridColumn2.FieldName = "Surname";
      this.gridColumn2.Name = "gridColumn2";
      this.gridColumn2.Visible = true;
      this.gridColumn2.VisibleIndex = 1;
      this.gridColumn2.Width = 120;
      // 
      // gridColumn3
      // 
      this.gridColumn3.Caption = "Имя";
      this.gridColumn3.FieldName = "Name";
      this.gridColumn3.Name = "gridColumn3";
      this.gridColumn3.Visible = true;
      this.gridColumn3.VisibleIndex = 2;
      this.gridColumn3.Width = 100;
      // 
      // gridColumn4
      // 
      this.gridColumn4.Caption = "Отчество";
      this.gridColumn4.FieldName = "Patronymic";
      this.gridColumn4.Name = "gridColumn4";
      this.gridColumn4.Visible = true;
      this.gridColumn4.VisibleIndex = 3;
      this.gridColumn4.Width = 110;
      // 
      // gridColumn7
      // 
      this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn7.Caption = "СНИЛС";
      this.gridColumn7.FieldName = "Snils";
      this.gridColumn7.Name = "gridColumn7";
      this.gridColumn7.Visible = true;
      this.gridColumn7.VisibleIndex = 5;
      this.gridColumn7.Width = 90;
      // 
      // gridColumn9
      // 
      this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn9.Caption = "ИНН";
      this.gridColumn9.FieldName = "Inn";
      this.gridColumn9.Name = "gridColumn9";
      this.gridColumn9.Visible = true;
      this.gridColumn9.VisibleIndex = 6;
      this.gridColumn9.Width = 85;
      // 
      // gridColumn10
      // 
      this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn10.Caption = "Дата увольнения";
      this.gridColumn10.FieldName = "DismissDate";
      this.gridColumn10.Name = "gridColumn10";
      this.gridColumn10.Visible = true;
      this.gridColumn10.VisibleIndex = 1;
      // 
      // theDeductsLookup
      // 
      this.theDeductsLookup.AutoHeight = false;
      this.theDeductsLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theDeductsLookup.Name = "theDeductsLookup";
      this.theDeductsLookup.NullText = "";
      this.theDeductsLookup.PopupFormSize = new System.Drawing.Size(700, 350);
      this.theDeductsLookup.View = this.gridView1;
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn6});
      this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      // 
      // gridColumn8
      // 
      this.gridColumn8.Caption = "ID";
      this.gridColumn8.FieldName = "ID";
      this.gridColumn8.Name = "gridColumn8";
      // 
      // gridColumn5
      // 
      this.gridColumn5.Caption = "Код";
      this.gridColumn5.FieldName = "Code";
      this.gridColumn5.Name = "gridColumn5";
      this.gridColumn5.OptionsColumn.FixedWidth = true;
      this.gridColumn5.Visible = true;
      this.gridColumn5.VisibleIndex = 0;
      this.gridColumn5.Width = 60;
      // 
      // gridColumn6
      // 
      this.gridColumn6.Caption = "Наименование";
      this.gridColumn6.FieldName = "ShortName";
      this.gridColumn6.Name = "gridColumn6";
      this.gridColumn6.Visible = true;
      this.gridColumn6.VisibleIndex = 1;
      this.gridColumn6.Width = 600;
      // 
      // theRepoMoneyEdit
      // 
      this.theRepoMoneyEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theRepoMoneyEdit.Appearance.Options.UseTextOptions = true;
      this.theRepoMoneyEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theRepoMoneyEdit.AutoHeight = false;
      this.theRepoMoneyEdit.Mask.EditMask = "###,###,###,###,##0.00";
      this.theRepoMoneyEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theRepoMoneyEdit.Mask.UseMaskAsDisplayFormat = true;
      this.theRepoMoneyEdit.Name = "theRepoMoneyEdit";
      // 
      // gridColumn11
      // 
      this.gridColumn11.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn11.Caption = "Дата рождения";
      this.gridColumn11.FieldName = "BirthDate";
      this.gridColumn11.Name = "gridColumn11";
      this.gridColumn11.Visible = true;
      this.gridColumn11.VisibleIndex = 7;
      // 
      // gridColumn12
      // 
      this.gridColumn12.Caption = "Паспорт";
      this.gridColumn12.FieldName = "VPassport";
      this.gridColumn12.Name = "gridColumn12";
      this.gridColumn12.Visible = true;
      this.gridColumn12.VisibleIndex = 8;
      this.gridColumn12.Width = 110;
      // 
      // gridColumn13
      // 
      this.gridColumn13.Caption = "Гражданство";
      this.gridColumn13.FieldName = "VCitizenship";
      this.gridColumn13.Name = "gridColumn13";
      this.gridColumn13.Visible = true;
      this.gridColumn13.VisibleIndex = 9;
      this.gridColumn13.Width = 85;
      // 
      // gridColumn14
      // 
      this.gridColumn14.Caption = "Резидентный статус";
      this.gridColumn14.FieldName = "VResidentship";
      this.gridColumn14.Name = "gridColumn14";
      this.gridColumn14.Visible = true;
      this.gridColumn14.VisibleIndex = 10;
      this.gridColumn14.Width = 85;
      // 
      // PfrPersonsListForm_Old
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1265, 818);
      this.Controls.Add(this.theList);
      this.Controls.Add(this.theButtonsPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.Name = "PfrPersonsListForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Справочник сотрудников";
      ((System.ComponentModel.ISupportInitialize)(this.theButtonsPanel)).EndInit();
      this.theButtonsPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDontShowDismissed.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
