/*
 * Provides the input box for one income sheet record of a personal income tax report: it binds the
 * sheet's fields to editors, fills the rate and KBK lists, and manages the yearly deductions and
 * notifications grids. OnRecordChanged is the central step: it detaches handlers from the previous
 * sheet and its root record, binds the grids and attaches handlers to the new ones, and then
 * refreshes lists and controls. Changes to the rate, to the tax fields, to the structured incomes,
 * to the deductions list and to the root's resident status all go through RecalcTaxes and then
 * RefreshControls. The fRecalcTaxesInProgress flag keeps property changes raised during a
 * recalculation from starting another one. The report's begin year, taken from the root record,
 * selects the rates, KBK codes and KBK descriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using System.ComponentModel;



namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
  /////////////////////////////////////
  //
  // ПФР. Среда ввода/просмотра. Сведения о доходах физлица (НДФЛ по 2022 год)
  //
  // БОКС ВВОДА
  //
  /////////////////////////////////////
  internal class SheetBox : SheetBox_Base
  {
    /// <summary>
    /// Root record of the report the current sheet belongs to. It supplies the resident status and
    /// the report begin date, and it is null whenever no sheet is shown; its PropertyChanged is
    /// subscribed only while it is set.
    /// </summary>
    private RootRec RootRecord;
    // запись, к событиям доходов и вычетов которой мы подцеплены
    private SheetRec fSubscribedRecord;
    /// <summary>
    /// Set only for the duration of RecalcTaxes, so the property changes that Record.RecalcTaxes
    /// raises do not start another recalculation through OnRecordPropertyChanged.
    /// </summary>
    private bool fRecalcTaxesInProgress;
    /// <summary>
    /// Year the KBK combo list was last filled for. It starts at 0, so the first RepopulateKbk call
    /// always fills the list.
    /// </summary>
    private int fKbkYear;


    /// <summary>
    /// InitializeComponent must run first because it creates the two binding sources registered
    /// next: theControlBS binds editors to this box's IsReadOnly, and theRecordBS binds them to
    /// SheetRec fields.
    /// </summary>
    public SheetBox()
    {
      InitializeComponent();

      RegisterBindSources( theControlBS, theRecordBS );
      NeedPropertyChangedEvent = true;
    }


    /// <summary>
    /// Disposes the designer container, and with it the binding sources created inside it, before
    /// the base cleanup.
    /// </summary>
    protected override void Dispose( bool aDisposing )
    {
      if ( aDisposing && (components != null) ) components.Dispose();
      base.Dispose( aDisposing );
    }


    /// <summary>
    /// Fills the KBK list for the current year before refreshing, so RefreshKbkInfo can describe
    /// the selected code.
    /// </summary>
    protected override void PrepareSelfControls()
    {
      RepopulateKbk();
      RefreshControls();
    }


    /////////////////////////////////////
    // Подготовить перечень видов КБК
    /////////////////////////////////////
    private void RepopulateKbk()
    {
      // The list is rebuilt only when the year differs. For example, switching between two sheets
      // of a report that begins in 2022 leaves the list and its selection untouched, and with no
      // root record the year also falls back to 2022.
      int newKbkYear = GetActualYear();
      if ( newKbkYear != fKbkYear ) {

        var kbkItems = theKbk.Properties.Items;
        kbkItems.BeginUpdate();
        kbkItems.Clear();
        kbkItems.AddRange( NdflDicts.GetKbks( newKbkYear ) );
        kbkItems.EndUpdate();

        fKbkYear = newKbkYear;
      }
    }


    /// <summary>
    /// The order matters: old handlers are detached before the fields are reassigned, otherwise the
    /// previous sheet's events would keep calling RecalcTaxes on this box, and re-showing the same
    /// sheet would attach duplicate handlers.
    /// </summary>
    protected override void OnRecordChanged( SheetRec aValue )
    {
      if ( RootRecord != null ) {
        RootRecord.PropertyChanged -= OnRootPropertyChanged;
      }
      if ( fSubscribedRecord != null ) {
        fSubscribedRecord.StructuredIncomes.OnChanged -= OnStructuredIncomesChanged;
        fSubscribedRecord.YDeducts.OnOiListChanged -= OnYDeductsChanged;
      }


      if ( aValue != null ) {

        // Перед подготовкой интерфейса, присылаем событие RecalcAutoCalc - чтобы инициировать авторасчетные
        // значения, которые уже могли быть получены для присланного в запись корня отчета
        if ( !IsReadOnly ) aValue.RecalcAutoCalc();

        // Заполняем сетки
        RootRecord = aValue.GetRootRec();
        theIncomes.SheetRecord = aValue;
        theYDeductsList.DataSource = aValue.YDeducts;
        theNotifsList.DataSource = aValue.Notifs;
      }
      else {
        RootRecord = null;
        theIncomes.SheetRecord = null;
        // With no sheet, the grids receive the row type instead of a list, so they keep their
        // column schema but show no rows.
        theYDeductsList.DataSource = typeof( YDeductRec );
        theNotifsList.DataSource = typeof( NotifRec );
      }


      // Handlers are attached only after the grids and the incomes control have been bound to the
      // new sheet.
      if ( RootRecord != null ) {
        RootRecord.PropertyChanged += OnRootPropertyChanged;
      }
      fSubscribedRecord = aValue;
      if ( fSubscribedRecord != null ) {
        fSubscribedRecord.StructuredIncomes.OnChanged += OnStructuredIncomesChanged;
        fSubscribedRecord.YDeducts.OnOiListChanged += OnYDeductsChanged;
      }


      // Перезаполняем перечень КБК и обновляем интерфейс
      // При этом следует учитывать, что для записи Kbk обновление интерфейса произойдет позже, 
      // уже с новым значением из aValue.Kbk, а не из групп
      RepopulateKbk();
      RefreshRates();
      RefreshControls();

      base.OnRecordChanged( aValue );
    }


    protected override void OnRecordPropertyChanged( PropertyChangedEventArgs e )
    {
      // A rate change recalculates even while fRecalcTaxesInProgress is set, unlike the tax fields
      // checked below.
      if ( e.PropertyName == SheetRec.PRate.Name ) {
        RecalcTaxes();
        RefreshControls();
      }

      // Все, что ниже, может быть реализовано как пересчет всех налоговых значений перед сохранением
      if ( !fRecalcTaxesInProgress ) {
        // Each of these is an input or result of the tax calculation; an edit by the user triggers
        // a recalculation, while the same change raised from inside RecalcTaxes is skipped by the
        // guard.
        if ( e.PropertyName == SheetRec.PAutoCalcTax.Name ||
             e.PropertyName == SheetRec.PTaxingIncome.Name ||
             e.PropertyName == SheetRec.PCalculTax.Name ||
             e.PropertyName == SheetRec.PAdvancePayment.Name ||
             e.PropertyName == SheetRec.PTakenTaxSameAsCalc.Name ||
             e.PropertyName == SheetRec.PTakenTax.Name ||
             e.PropertyName == SheetRec.PTransferredSameAsTaken.Name ||
             e.PropertyName == SheetRec.PTransferredTax.Name ||
             e.PropertyName == SheetRec.PProfitTaxCredit.Name
           ) {
          RecalcTaxes();
          RefreshControls();
        }
      }

      base.OnRecordPropertyChanged( e );
    }


    /////////////////////////////////////
    // Реакция на изменения в корневой записи отчета
    /////////////////////////////////////
    private void OnRootPropertyChanged( object aSender, PropertyChangedEventArgs e )
    {
      // The rate list depends on the resident status, so it is rebuilt before taxes are
      // recalculated and the controls refreshed.
      if ( e.PropertyName == RootRec.PResidentStatus.Name ) {
        RefreshRates();
        RecalcTaxes();
        RefreshControls();
      }
    }


    /////////////////////////////////////
    // Обновить интерфейс ввода для фактических данных
    /////////////////////////////////////
    private void RefreshControls()
    {
      // With no sheet there is nothing to reflect, and the Record members below would fail.
      if ( Record == null ) return;

      // Статус резидента
      PfrResidentStatus residentStatus = ResidentStatus;
      string residentStatusAbbr = NdflUtils.GetResidentStatusAbbreviatedName( residentStatus );
      // An empty abbreviation clears the label instead of showing a bare "Статус: ".
      theResidentInfo.Text = residentStatusAbbr.NotNullOrEmpty() ? "Статус: " + residentStatusAbbr : "";

      // When the rate allows no yearly deduction, hiding the frame uncovers theNoYDeductsInfo
      // label placed under it on the same tab.
      theYDeductsFrame.Visible = NdflDicts.IsAnyYearDeductAllowed( Record.Rate );
      RefreshYDeductButtons();
      RefreshYDeductSums();

      RefreshNotifButtons();

      // Флаги read-only
      theRate.ReadOnly = IsReadOnly;
      theIncomes.IsReadOnly = IsReadOnly;
      theAutoCalcTax.ReadOnly = IsReadOnly;
      // With AutoCalcTax on, the taxing income, calculated, overtaken and non-taken tax are filled
      // by recalculation and locked. Taken and transferred tax are locked by their own "same as"
      // flags instead.
      theTaxingIncome.ReadOnly = IsReadOnly || Record.AutoCalcTax;
      theCalculTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;

      theAdvancePayment.ReadOnly = IsReadOnly;
      theAdvancePayment.Visible = true;
      theAdvancePaymentLabel.Visible = true;

      theTakenTax.ReadOnly = IsReadOnly || Record.TakenTaxSameAsCalc;
      theTransferredTax.ReadOnly = IsReadOnly || Record.TransferredSameAsTaken;
      theTransferredSameAsTaken.Enabled = !IsReadOnly;
      theOvertakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
      theTakenTaxSameAsCalc.Enabled = !IsReadOnly;
      theNonTakenIncome.ReadOnly = IsReadOnly;
      theNonTakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;

      theProfitTaxCredit.ReadOnly = IsReadOnly;

      RefreshCheckButtonsImages();
      RefreshKbkInfo();
    }


    /////////////////////////////////////
    // Пересчитать и обновить интерфейс
    /////////////////////////////////////
    private void RecalcTaxes()
    {
      // Skipped in read-only mode or without a sheet. The flag is cleared in finally, because if
      // it stayed set after an exception, later edits of the tax fields would never recalculate
      // again.
      if ( IsReadOnly || Record == null ) return;

      fRecalcTaxesInProgress = true;
      try {
        Record.RecalcTaxes();
        RefreshControls();
      }
      finally {
        fRecalcTaxesInProgress = false;
      }
    }


    /////////////////////////////////////
    // Закомитить в запись то, что не закоммичено в нивелирующих свойствах
    /////////////////////////////////////
    public override void CommitEditing()
    {
      // The incomes control commits its pending edits first, so they reach the record before the
      // base commit runs.
      theIncomes.CommitEditing();
      base.CommitEditing();
    }


    /////////////////////////////////////
    // Статус резидента
    /////////////////////////////////////
    private PfrResidentStatus ResidentStatus
    {
      get
      {
        // Returns None without a root record; otherwise the nullable status is unwrapped with
        // Denull.
        if ( RootRecord == null ) return PfrResidentStatus.None;
        else return (PfrResidentStatus) RootRecord.ResidentStatus.Denull();
      }
    }


    /////////////////////////////////////
    // Обновить перечень ставок
    /////////////////////////////////////
    private void RefreshRates()
    {
      if ( RootRecord == null ) return;

      // The available rates depend on the resident status and on the report year.
      decimal[] rates = NdflDicts.GetRatesByResidentStatus( RootRecord.ResidentStatus.Denull( PfrResidentStatus.None ), GetActualYear(), false );

      theRate.Rates = rates;
    }


    /////////////////////////////////////
    // Проверяем, разрешено ли менять ставку. Если привели к появлению в записи необустановленных ставкой компонентов, а пользователь отказался удалять их, то сигнализируем, что менять нельзя
    /////////////////////////////////////
    private void theRate_OnValueChanging( object sender, ChangingEventArgs e )
    {
      // The check needs the sheet, the root record for the status and date, and an editable box.
      if ( IsReadOnly || Record == null || RootRecord == null ) return;

      // The incoming value is nullable, and Stuff.Denull turns it into a plain decimal for the
      // check.
      decimal newRate = Stuff.Denull( (decimal?) e.NewValue );

      // Проверка на то, есть ли в записи позиции, которые противоречат устанавливаемой ставке
      if ( Record.HasDisallowedItems( ResidentStatus, newRate, RootRecord.ReportBegDate ) ) {
        if ( !OiDialogs.YesNoMsgBox( "В сведениях по старой ставке имеются доходы или вычеты, не предусмотренные новой ставкой. Если продолжить изменение ставки, эти записи будут удалены." + "\n\n" + "Изменить ставку, удаляя непредусмотренные ею доходы и вычеты?", "Изменение ставки" ) ) {
          e.Cancel = true;
          return;
        }
        Record.RemoveDisallowedItems( ResidentStatus, newRate, RootRecord.ReportBegDate );
      }
    }


    /////////////////////////////////////
    // Список всех вычетов: выбран или перевыбран элемент
    /////////////////////////////////////
    private void theYDeductsListView_FocusedRowChanged( object sender, FocusedRowChangedEventArgs e )
    {
      RefreshYDeductButtons();
    }


    /////////////////////////////////////
    // Обновить состояние кнопок удаления/изменения для вычетов
    /////////////////////////////////////
    private void RefreshYDeductButtons()
    {
      // Edit and Delete need a selected row; Add only needs the box to be editable.
      YDeductRec r = theYDeductsListView.GetSelectedRowObject() as YDeductRec;

      theAddYDeduct.Enabled = !IsReadOnly;
      theDeleteYDeduct.Enabled = !IsReadOnly && (r != null);
      theEditYDeduct.Enabled = !IsReadOnly && (r != null);
    }


    private void theAddYDeduct_Click( object sender, EventArgs e )
    {
      if ( IsReadOnly || Record == null ) return;

      // ThisItem is null in add mode, and AllItems gives the dialog the existing deductions
      // alongside the status, rate and report date.
      var inputRec = new EditYDeductForm.Record() {
        AllItems = Record.YDeducts,
        ThisItem = null,
        Residentship = ResidentStatus,
        Rate = Record.Rate,
        Date = RootRecord.ReportBegDate
      };

      if ( !EditYDeductForm.ExecuteAddNew( inputRec ) ) return;

      // The sheet gets a new row only when the dialog is confirmed; the read-only totals are then
      // re-read from the record.
      Record.YDeducts.Add( new YDeductRec() { DeductID = inputRec.DeductID, Sum = inputRec.Sum } );
      RefreshYDeductSums();
    }


    private void theEditYDeduct_Click( object sender, EventArgs e )
    {
      EditSelectedYDeduct();
    }


    private void theYDeductsListView_RowClick( object sender, RowClickEventArgs e )
    {
      // A double click on a row opens the same editor as the Edit button.
      if ( e.Clicks > 1 ) EditSelectedYDeduct();
    }


    private void EditSelectedYDeduct()
    {
      if ( IsReadOnly || Record == null ) return;

      YDeductRec r = theYDeductsListView.GetSelectedRowObject() as YDeductRec;
      if ( r == null ) return;

      // The dialog works on a copy of the values; they are written back to the selected row only
      // when it is confirmed.
      var editRec = new EditYDeductForm.Record() {
        AllItems = Record.YDeducts,
        ThisItem = r,
        Residentship = ResidentStatus,
        Rate = Record.Rate,
        Date = RootRecord.ReportBegDate,

        DeductID = r.DeductID,
        Sum = r.Sum
      };

      if ( !EditYDeductForm.ExecuteEdit( editRec ) ) return;

      r.DeductID = editRec.DeductID;
      r.Sum = editRec.Sum;

      RefreshYDeductSums();
    }


    private void theDeleteYDeduct_Click( object sender, EventArgs e )
    {
      if ( IsReadOnly || Record == null ) return;

      YDeductRec r = theYDeductsListView.GetSelectedRowObject() as YDeductRec;
      if ( r == null ) return;

      // The confirmation shows the deduction code and the sum in money format, so the user can
      // check which row goes.
      if ( !OiDialogs.YesNoMsgBox( "Удалить вычет " + NdflDicts.DeductIDToCode( r.DeductID ) + " на " + r.Sum.FineMoneyString() + " руб.?", "Удаление вычета" ) ) return;

      Record.YDeducts.RemoveByReference( r );
      RefreshYDeductSums();
    }


    /////////////////////////////////////
    // Обновить суммы по вычетам
    /////////////////////////////////////
    private void RefreshYDeductSums()
    {
      // Pulls the four category totals from the record again after the deductions list was edited,
      // since these read-only editors are bound to derived values.
      theTotalYStandardSum.BindingsReadValue();
      theTotalYSocialSum.BindingsReadValue();
      theTotalYPropertySum.BindingsReadValue();
      theTotalYInvestSum.BindingsReadValue();
    }


    /////////////////////////////////////
    // Обновить состояние кнопок удаления/изменения уведомлений
    /////////////////////////////////////
    private void RefreshNotifButtons()
    {
      // Uses the same enabling rule as the deductions buttons.
      NotifRec r = theNotifsListView.GetSelectedRowObject() as NotifRec;

      theAddNotif.Enabled = !IsReadOnly;
      theRemoveNotif.Enabled = !IsReadOnly && (r != null);
      theEditNotif.Enabled = !IsReadOnly && (r != null);
    }


    private void theNotifsListView_FocusedRowChanged( object sender, FocusedRowChangedEventArgs e )
    {
      RefreshNotifButtons();
    }


    private void theAddNotif_Click( object sender, EventArgs e )
    {
      if ( IsReadOnly || Record == null ) return;

      // Notifications carry no totals, so adding, editing and removing them refresh nothing beyond
      // the grid.
      var inputRec = new EditNotifForm.Record() {
        AllItems = Record.Notifs,
        ThisItem = null
      };

      if ( !EditNotifForm.ExecuteAddNew( inputRec ) ) return;

      Record.Notifs.Add( new NotifRec() {
        DocType = inputRec.DocType,
        Number = inputRec.Number,
        IssueDate = inputRec.IssueDate,
        ImnsNum = inputRec.ImnsNum
      } );
    }


    private void theEditNotif_Click( object sender, EventArgs e )
    {
      EditSelectedNotif();
    }


    private void theNotifsListView_RowClick( object sender, RowClickEventArgs e )
    {
      if ( e.Clicks > 1 ) EditSelectedNotif();
    }


    private void EditSelectedNotif()
    {
      if ( IsReadOnly || Record == null ) return;

      NotifRec r = theNotifsListView.GetSelectedRowObject() as NotifRec;
      if ( r == null ) return;

      // As with deductions, changes go back to the row only after the dialog is confirmed.
      var editRec = new EditNotifForm.Record() {
        AllItems = Record.Notifs,
        ThisItem = r,

        DocType = r.DocType,
        Number = r.Number,
        IssueDate = r.IssueDate,
        ImnsNum = r.ImnsNum
      };

      if ( !EditNotifForm.ExecuteEdit( editRec ) ) return;

      r.DocType = editRec.DocType;
      r.Number = editRec.Number;
      r.IssueDate = editRec.IssueDate;
      r.ImnsNum = editRec.ImnsNum;
    }


    private void theRemoveNotif_Click( object sender, EventArgs e )
    {
      if ( IsReadOnly || Record == null ) return;

      NotifRec r = theNotifsListView.GetSelectedRowObject() as NotifRec;
      if ( r == null ) return;

      if ( !OiDialogs.YesNoMsgBox( "Удалить запись о документе?", "Удаление записи" ) ) return;

      Record.Notifs.RemoveByReference( r );
    }


    /////////////////////////////////////
    // Реакция на обновление со структурированными доходами: пересчитываем общие доходы
    /////////////////////////////////////
    private void OnStructuredIncomesChanged( object sender, EventArgs e )
    {
      // Attached in OnRecordChanged to the shown sheet's structured incomes; RecalcTaxes ignores
      // it in read-only mode.
      RecalcTaxes();
    }

    /////////////////////////////////////
    // Реакция на обновление со структурированными вычетами: пересчитываем общие доходы
    /////////////////////////////////////
    private void OnYDeductsChanged( object sender, EventArgs e )
    {
      // Attached in OnRecordChanged to the shown sheet's deductions list.
      RecalcTaxes();
    }


    private void theTakenTaxSameAsCalc_CheckedChanged( object sender, EventArgs e )
    {
      RefreshCheckButtonsImages();
    }


    private void theTransferredSameAsTaken_CheckedChanged( object sender, EventArgs e )
    {
      RefreshCheckButtonsImages();
    }


    /// <summary>
    /// Each check button shows its pressed image while checked and its normal image otherwise; both
    /// images come from the resources loaded in InitializeComponent.
    /// </summary>
    private void RefreshCheckButtonsImages()
    {
      if ( theTakenTaxSameAsCalc.Checked ) {
        theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.AppearancePressed.Image;
      }
      else {
        theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.Appearance.Image;
      }
      if ( theTransferredSameAsTaken.Checked ) {
        theTransferredSameAsTaken.Image = theTransferredSameAsTaken.AppearancePressed.Image;
      }
      else {
        theTransferredSameAsTaken.Image = theTransferredSameAsTaken.Appearance.Image;
      }
    }


    private int GetActualYear()
    {
      // The report begin year drives the rates, the KBK list and the KBK descriptions; 2022 is
      // used when there is no root record.
      if ( RootRecord != null ) return RootRecord.ReportBegDate.Year;
      return 2022;
    }


    private void RefreshKbkInfo()
    {
      string txt = "";
      // An empty combo leaves the description blank; otherwise the code text is described for the
      // report year.
      if ( theKbk.EditValue != null ) {
        txt = NdflDicts.GetKbkDescription( theKbk.EditValue.ToString(), GetActualYear() );
      }
      theKbkInfo.Text = txt;
    }


    private void theKbk_EditValueChanged( object sender, EventArgs e )
    {
      RefreshKbkInfo();
    }


    /////////////////////////////////////
    // Элементы формы
    /////////////////////////////////////
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// theRecordBS is typed as SheetRec and carries the sheet fields; theControlBS is typed as
    /// BindableRecordBoxBase and supplies IsReadOnly.
    /// </summary>
    private BindingSource theRecordBS;
    private BindingSource theControlBS;
    private GroupControl groupControl3;
    private LabelControl theResidentInfo;
    private NdflRateControl theRate;
    private LabelControl labelControl9;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage xtraTabPage1;
    private XtraTabPage xtraTabPage2;
    private XtraTabPage xtraTabPage3;
    private XtraTabPage xtraTabPage4;
    private NdflIncomesControl theIncomes;
    private LabelControl labelControl1;
    private SDTextEdit theTotalIncomesSum;
    private SDTextEdit theTotalMDeductsSum;
    private LabelControl labelControl2;
    private PanelControl theYDeductsFrame;
    private LabelControl theNoYDeductsInfo;
    private GridControl theYDeductsList;
    private GridView theYDeductsListView;
    private GridColumn gridColumn1;
    private GridColumn gridColumn2;
    private GridColumn gridColumn3;
    private SimpleButton theEditYDeduct;
    private SimpleButton theDeleteYDeduct;
    private SimpleButton theAddYDeduct;
    private GroupControl groupControl1;
    private SDTextEdit theTotalYInvestSum;
    private LabelControl labelControl6;
    private SDTextEdit theTotalYPropertySum;
    private LabelControl labelControl5;
    private SDTextEdit theTotalYSocialSum;
    private LabelControl labelControl4;
    private SDTextEdit theTotalYStandardSum;
    private LabelControl labelControl3;
    private PanelControl theNotifsFrame;
    private SimpleButton theEditNotif;
    private SimpleButton theRemoveNotif;
    private SimpleButton theAddNotif;
    private GridControl theNotifsList;
    private GridView theNotifsListView;
    private GridColumn gridColumn4;
    private GridColumn gridColumn5;
    private GridColumn gridColumn6;
    private GridColumn gridColumn8;
    private LabelControl labelControl10;
    private LabelControl labelControl8;
    private SDTextEdit theTotalMDeductsSum2;
    private SDTextEdit theTotalIncomesSum2;
    private LabelControl labelControl7;
    private LabelControl labelControl11;
    private SDTextEdit theTotalYDeductsSum2;
    private CheckEdit theAutoCalcTax;
    private SDTextEdit theTotalIncomesSum3;
    private LabelControl labelControl12;
    private SDTextEdit theTaxingIncome;
    private LabelControl labelControl13;
    private SDTextEdit theCalculTax;
    private LabelControl labelControl14;
    private SDTextEdit theAdvancePayment;
    private LabelControl theAdvancePaymentLabel;
    private SDTextEdit theTakenTax;
    private LabelControl labelControl16;
    private SDTextEdit theOvertakenTax;
    private LabelControl labelControl17;
    private CheckButton theTakenTaxSameAsCalc;
    private SDTextEdit theNonTakenTax;
    private LabelControl labelControl18;
    private SDTextEdit theTransferredTax;
    private LabelControl labelControl19;
    private CheckButton theTransferredSameAsTaken;
    private SDTextEdit theNonTakenIncome;
    private LabelControl labelControl15;
    private LabelControl labelControl20;
    private LabelControl theKbkInfo;
    private ComboBoxEdit theKbk;
    private SDTextEdit theProfitTaxCredit;
    private LabelControl labelControl21;


    /// <summary>
    /// The rate and the two check buttons are bound with OnPropertyChanged, so the record changes
    /// at once and recalculation follows immediately, while the other editors write back on
    /// validation. The total editors are read-only displays of derived record values.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new ComponentResourceManager( typeof( SheetBox ) );
      theRecordBS = new BindingSource( components );
      theControlBS = new BindingSource( components );
      groupControl3 = new GroupControl();
      theKbkInfo = new LabelControl();
      theKbk = new ComboBoxEdit();
      labelControl20 = new LabelControl();
      theResidentInfo = new LabelControl();
      theRate = new NdflRateControl();
      labelControl9 = new LabelControl();
      xtraTabControl1 = new XtraTabControl();
      xtraTabPage1 = new XtraTabPage();
      theTotalMDeductsSum = new SDTextEdit();
      labelControl2 = new LabelControl();
      theTotalIncomesSum = new SDTextEdit();
      labelControl1 = new LabelControl();
      theIncomes = new NdflIncomesControl();
      xtraTabPage2 = new XtraTabPage();
      theYDeductsFrame = new PanelControl();
      groupControl1 = new GroupControl();
      theTotalYInvestSum = new SDTextEdit();
      labelControl6 = new LabelControl();
      theTotalYPropertySum = new SDTextEdit();
      labelControl5 = new LabelControl();
      theTotalYSocialSum = new SDTextEdit();
      labelControl4 = new LabelControl();
      theTotalYStandardSum = new SDTextEdit();
      labelControl3 = new LabelControl();
      theEditYDeduct = new SimpleButton();
      theDeleteYDeduct = new SimpleButton();
      theAddYDeduct = new SimpleButton();
      theYDeductsList = new GridControl();
      theYDeductsListView = new GridView();
      gridColumn1 = new GridColumn();
      gridColumn2 = new GridColumn();
      gridColumn3 = new GridColumn();
      theNoYDeductsInfo = new LabelControl();
      xtraTabPage3 = new XtraTabPage();
      theNotifsFrame = new PanelControl();
      theEditNotif = new SimpleButton();
      theRemoveNotif = new SimpleButton();
      theAddNotif = new SimpleButton();
      theNotifsList = new GridControl();
      theNotifsListView = new GridView();
      gridColumn4 = new GridColumn();
      gridColumn5 = new GridColumn();
      gridColumn6 = new GridColumn();
      gridColumn8 = new GridColumn();
      xtraTabPage4 = new XtraTabPage();
      theProfitTaxCredit = new SDTextEdit();
      labelControl21 = new LabelControl();
      theNonTakenIncome = new SDTextEdit();
      labelControl15 = new LabelControl();
      theNonTakenTax = new SDTextEdit();
      labelControl18 = new LabelControl();
      theTransferredTax = new SDTextEdit();
      labelControl19 = new LabelControl();
      theTransferredSameAsTaken = new CheckButton();
      theOvertakenTax = new SDTextEdit();
      labelControl17 = new LabelControl();
      theTakenTaxSameAsCalc = new CheckButton();
      theTakenTax = new SDTextEdit();
      labelControl16 = new LabelControl();
      theAdvancePayment = new SDTextEdit();
      theAdvancePaymentLabel = new LabelControl();
      theCalculTax = new SDTextEdit();
      labelControl14 = new LabelControl();
      theTaxingIncome = new SDTextEdit();
      labelControl13 = new LabelControl();
      theTotalIncomesSum3 = new SDTextEdit();
      labelControl12 = new LabelControl();
      theAutoCalcTax = new CheckEdit();
      labelControl11 = new LabelControl();
      theTotalYDeductsSum2 = new SDTextEdit();
      labelControl10 = new LabelControl();
      labelControl8 = new LabelControl();
      theTotalMDeductsSum2 = new SDTextEdit();
      theTotalIncomesSum2 = new SDTextEdit();
      labelControl7 = new LabelControl();
      ( (ISupportInitialize) theRecordBS ).BeginInit();
      ( (ISupportInitialize) theControlBS ).BeginInit();
      ( (ISupportInitialize) groupControl3 ).BeginInit();
      groupControl3.SuspendLayout();
      ( (ISupportInitialize) theKbk.Properties ).BeginInit();
      ( (ISupportInitialize) xtraTabControl1 ).BeginInit();
      xtraTabControl1.SuspendLayout();
      xtraTabPage1.SuspendLayout();
      ( (ISupportInitialize) theTotalMDeductsSum.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalIncomesSum.Properties ).BeginInit();
      xtraTabPage2.SuspendLayout();
      ( (ISupportInitialize) theYDeductsFrame ).BeginInit();
      theYDeductsFrame.SuspendLayout();
      ( (ISupportInitialize) groupControl1 ).BeginInit();
      groupControl1.SuspendLayout();
      ( (ISupportInitialize) theTotalYInvestSum.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalYPropertySum.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalYSocialSum.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalYStandardSum.Properties ).BeginInit();
      ( (ISupportInitialize) theYDeductsList ).BeginInit();
      ( (ISupportInitialize) theYDeductsListView ).BeginInit();
      xtraTabPage3.SuspendLayout();
      ( (ISupportInitialize) theNotifsFrame ).BeginInit();
      theNotifsFrame.SuspendLayout();
      ( (ISupportInitialize) theNotifsList ).BeginInit();
      ( (ISupportInitialize) theNotifsListView ).BeginInit();
      xtraTabPage4.SuspendLayout();
      ( (ISupportInitialize) theProfitTaxCredit.Properties ).BeginInit();
      ( (ISupportInitialize) theNonTakenIncome.Properties ).BeginInit();
      ( (ISupportInitialize) theNonTakenTax.Properties ).BeginInit();
      ( (ISupportInitialize) theTransferredTax.Properties ).BeginInit();
      ( (ISupportInitialize) theOvertakenTax.Properties ).BeginInit();
      ( (ISupportInitialize) theTakenTax.Properties ).BeginInit();
      ( (ISupportInitialize) theAdvancePayment.Properties ).BeginInit();
      ( (ISupportInitialize) theCalculTax.Properties ).BeginInit();
      ( (ISupportInitialize) theTaxingIncome.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalIncomesSum3.Properties ).BeginInit();
      ( (ISupportInitialize) theAutoCalcTax.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalYDeductsSum2.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalMDeductsSum2.Properties ).BeginInit();
      ( (ISupportInitialize) theTotalIncomesSum2.Properties ).BeginInit();
      SuspendLayout();
      //
      // theRecordBS
      //
      theRecordBS.DataSource = typeof( SheetRec );
      //
      // theControlBS
      //
      theControlBS.DataSource = typeof( BindableRecordBoxBase );
      //
      // groupControl3
      //
      groupControl3.Controls.Add( theKbkInfo );
      groupControl3.Controls.Add( theKbk );
      groupControl3.Controls.Add( labelControl20 );
      groupControl3.Controls.Add( theResidentInfo );
      groupControl3.Controls.Add( theRate );
      groupControl3.Controls.Add( labelControl9 );
      groupControl3.Location = new Point( 0, 0 );
      groupControl3.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 3 );
      groupControl3.Name = "groupControl3";
      groupControl3.Padding = new System.Windows.Forms.Padding( 0, 8, 0, 0 );
      groupControl3.ShowCaption = false;
      groupControl3.Size = new Size( 708, 66 );
      groupControl3.TabIndex = 4;
      groupControl3.Text = "Ставка";
      //
      // theKbkInfo
      //
      theKbkInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      theKbkInfo.Appearance.Options.UseTextOptions = true;
      theKbkInfo.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      theKbkInfo.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      theKbkInfo.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
      theKbkInfo.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      theKbkInfo.Location = new Point( 251, 39 );
      theKbkInfo.Name = "theKbkInfo";
      theKbkInfo.Size = new Size( 445, 17 );
      theKbkInfo.TabIndex = 60;
      //
      // theKbk
      //
      theKbk.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "Kbk", true ) );
      theKbk.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", theControlBS, "IsReadOnly", true ) );
      theKbk.EditValue = "";
      theKbk.Location = new Point( 79, 36 );
      theKbk.Name = "theKbk";
      theKbk.Properties.Buttons.AddRange( new EditorButton[] { new EditorButton( ButtonPredefines.Combo ) } );
      theKbk.Size = new Size( 163, 20 );
      theKbk.TabIndex = 56;
      theKbk.EditValueChanged += theKbk_EditValueChanged;
      //
      // labelControl20
      //
      labelControl20.Appearance.Options.UseTextOptions = true;
      labelControl20.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl20.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl20.Location = new Point( 12, 39 );
      labelControl20.Name = "labelControl20";
      labelControl20.Size = new Size( 56, 13 );
      labelControl20.TabIndex = 58;
      labelControl20.Text = "КБК:";
      //
      // theResidentInfo
      //
      theResidentInfo.Appearance.Font = new Font( "Tahoma", 8.25F, FontStyle.Bold );
      theResidentInfo.Appearance.Options.UseFont = true;
      theResidentInfo.Appearance.Options.UseTextOptions = true;
      theResidentInfo.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theResidentInfo.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      theResidentInfo.Location = new Point( 490, 13 );
      theResidentInfo.Name = "theResidentInfo";
      theResidentInfo.Size = new Size( 206, 13 );
      theResidentInfo.TabIndex = 57;
      theResidentInfo.Text = "Статус: нерез. - спец.";
      //
      // theRate
      //
      theRate.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", theControlBS, "IsReadOnly", true ) );
      theRate.DataBindings.Add( new System.Windows.Forms.Binding( "Value", theRecordBS, "Rate", true, DataSourceUpdateMode.OnPropertyChanged ) );
      theRate.Location = new Point( 79, 5 );
      theRate.Name = "theRate";
      theRate.NoRatesMessage = "<доступные ставки отсутствуют>";
      theRate.RatesString = "13; 30; 15; -1";
      theRate.Size = new Size( 423, 29 );
      theRate.TabIndex = 55;
      theRate.Value = new decimal( new int[] { 0, 0, 0, 0 } );
      theRate.OnValueChanging += theRate_OnValueChanging;
      //
      // labelControl9
      //
      labelControl9.Appearance.Options.UseTextOptions = true;
      labelControl9.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl9.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl9.Location = new Point( 12, 13 );
      labelControl9.Name = "labelControl9";
      labelControl9.Size = new Size( 56, 13 );
      labelControl9.TabIndex = 54;
      labelControl9.Text = "Ставка:";
      //
      // xtraTabControl1
      //
      xtraTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      xtraTabControl1.AppearancePage.Header.Options.UseTextOptions = true;
      xtraTabControl1.AppearancePage.Header.TextOptions.HAlignment = HorzAlignment.Center;
      xtraTabControl1.AppearancePage.Header.TextOptions.VAlignment = VertAlignment.Center;
      xtraTabControl1.HeaderAutoFill = DefaultBoolean.True;
      xtraTabControl1.HeaderLocation = TabHeaderLocation.Left;
      xtraTabControl1.HeaderOrientation = TabOrientation.Horizontal;
      xtraTabControl1.Location = new Point( 0, 68 );
      xtraTabControl1.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      xtraTabControl1.Name = "xtraTabControl1";
      xtraTabControl1.SelectedTabPage = xtraTabPage1;
      xtraTabControl1.Size = new Size( 712, 675 );
      xtraTabControl1.TabIndex = 5;
      xtraTabControl1.TabPages.AddRange( new XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4 } );
      xtraTabControl1.TabPageWidth = 85;
      //
      // xtraTabPage1
      //
      xtraTabPage1.Controls.Add( theTotalMDeductsSum );
      xtraTabPage1.Controls.Add( labelControl2 );
      xtraTabPage1.Controls.Add( theTotalIncomesSum );
      xtraTabPage1.Controls.Add( labelControl1 );
      xtraTabPage1.Controls.Add( theIncomes );
      xtraTabPage1.Name = "xtraTabPage1";
      xtraTabPage1.Size = new Size( 607, 669 );
      xtraTabPage1.Text = "Доходы";
      //
      // theTotalMDeductsSum
      //
      theTotalMDeductsSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalMDeductsSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalMDeductsSum", true ) );
      theTotalMDeductsSum.Location = new Point( 339, 669 );
      theTotalMDeductsSum.Name = "theTotalMDeductsSum";
      theTotalMDeductsSum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalMDeductsSum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalMDeductsSum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalMDeductsSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalMDeductsSum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalMDeductsSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalMDeductsSum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalMDeductsSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalMDeductsSum.Properties.ReadOnly = true;
      theTotalMDeductsSum.Size = new Size( 121, 20 );
      theTotalMDeductsSum.TabIndex = 2;
      //
      // labelControl2
      //
      labelControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl2.Appearance.Options.UseTextOptions = true;
      labelControl2.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl2.Location = new Point( 269, 672 );
      labelControl2.Name = "labelControl2";
      labelControl2.Size = new Size( 64, 13 );
      labelControl2.TabIndex = 57;
      labelControl2.Text = "вычетов:";
      //
      // theTotalIncomesSum
      //
      theTotalIncomesSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalIncomesSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
      theTotalIncomesSum.Location = new Point( 129, 669 );
      theTotalIncomesSum.Name = "theTotalIncomesSum";
      theTotalIncomesSum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalIncomesSum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalIncomesSum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalIncomesSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalIncomesSum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalIncomesSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalIncomesSum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalIncomesSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalIncomesSum.Properties.ReadOnly = true;
      theTotalIncomesSum.Size = new Size( 121, 20 );
      theTotalIncomesSum.TabIndex = 1;
      //
      // labelControl1
      //
      labelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl1.Appearance.Options.UseTextOptions = true;
      labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl1.Location = new Point( 25, 672 );
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new Size( 98, 13 );
      labelControl1.TabIndex = 55;
      labelControl1.Text = "Итого, доходов:";
      //
      // theIncomes
      //
      theIncomes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      theIncomes.IsReadOnly = false;
      theIncomes.Location = new Point( 16, 15 );
      theIncomes.Name = "theIncomes";
      theIncomes.SheetRecord = null;
      theIncomes.Size = new Size( 580, 648 );
      theIncomes.TabIndex = 0;
      //
      // xtraTabPage2
      //
      xtraTabPage2.Controls.Add( theYDeductsFrame );
      xtraTabPage2.Controls.Add( theNoYDeductsInfo );
      xtraTabPage2.Name = "xtraTabPage2";
      xtraTabPage2.Size = new Size( 607, 669 );
      xtraTabPage2.Text = "Вычеты";
      //
      // theYDeductsFrame
      //
      theYDeductsFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      theYDeductsFrame.BorderStyle = BorderStyles.NoBorder;
      theYDeductsFrame.Controls.Add( groupControl1 );
      theYDeductsFrame.Controls.Add( theEditYDeduct );
      theYDeductsFrame.Controls.Add( theDeleteYDeduct );
      theYDeductsFrame.Controls.Add( theAddYDeduct );
      theYDeductsFrame.Controls.Add( theYDeductsList );
      theYDeductsFrame.Location = new Point( 16, 15 );
      theYDeductsFrame.Margin = new System.Windows.Forms.Padding( 0 );
      theYDeductsFrame.Name = "theYDeductsFrame";
      theYDeductsFrame.Size = new Size( 580, 638 );
      theYDeductsFrame.TabIndex = 4;
      //
      // groupControl1
      //
      groupControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupControl1.Controls.Add( theTotalYInvestSum );
      groupControl1.Controls.Add( labelControl6 );
      groupControl1.Controls.Add( theTotalYPropertySum );
      groupControl1.Controls.Add( labelControl5 );
      groupControl1.Controls.Add( theTotalYSocialSum );
      groupControl1.Controls.Add( labelControl4 );
      groupControl1.Controls.Add( theTotalYStandardSum );
      groupControl1.Controls.Add( labelControl3 );
      groupControl1.Location = new Point( 0, 522 );
      groupControl1.Margin = new System.Windows.Forms.Padding( 0 );
      groupControl1.Name = "groupControl1";
      groupControl1.Size = new Size( 580, 116 );
      groupControl1.TabIndex = 9;
      groupControl1.Text = "Итого предоставлено вычетов";
      //
      // theTotalYInvestSum
      //
      theTotalYInvestSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalYInvestSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Invest", true ) );
      theTotalYInvestSum.Location = new Point( 391, 70 );
      theTotalYInvestSum.Name = "theTotalYInvestSum";
      theTotalYInvestSum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalYInvestSum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalYInvestSum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalYInvestSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalYInvestSum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalYInvestSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalYInvestSum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalYInvestSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalYInvestSum.Properties.ReadOnly = true;
      theTotalYInvestSum.Size = new Size( 121, 20 );
      theTotalYInvestSum.TabIndex = 7;
      //
      // labelControl6
      //
      labelControl6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl6.Appearance.Options.UseTextOptions = true;
      labelControl6.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl6.Location = new Point( 269, 73 );
      labelControl6.Name = "labelControl6";
      labelControl6.Size = new Size( 116, 13 );
      labelControl6.TabIndex = 63;
      labelControl6.Text = "Инвестиционные:";
      //
      // theTotalYPropertySum
      //
      theTotalYPropertySum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalYPropertySum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Property", true ) );
      theTotalYPropertySum.Location = new Point( 391, 33 );
      theTotalYPropertySum.Name = "theTotalYPropertySum";
      theTotalYPropertySum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalYPropertySum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalYPropertySum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalYPropertySum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalYPropertySum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalYPropertySum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalYPropertySum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalYPropertySum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalYPropertySum.Properties.ReadOnly = true;
      theTotalYPropertySum.Size = new Size( 121, 20 );
      theTotalYPropertySum.TabIndex = 6;
      //
      // labelControl5
      //
      labelControl5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl5.Appearance.Options.UseTextOptions = true;
      labelControl5.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl5.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl5.Location = new Point( 269, 36 );
      labelControl5.Name = "labelControl5";
      labelControl5.Size = new Size( 116, 13 );
      labelControl5.TabIndex = 61;
      labelControl5.Text = "Имущественные:";
      //
      // theTotalYSocialSum
      //
      theTotalYSocialSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalYSocialSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Social", true ) );
      theTotalYSocialSum.Location = new Point( 134, 70 );
      theTotalYSocialSum.Name = "theTotalYSocialSum";
      theTotalYSocialSum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalYSocialSum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalYSocialSum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalYSocialSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalYSocialSum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalYSocialSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalYSocialSum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalYSocialSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalYSocialSum.Properties.ReadOnly = true;
      theTotalYSocialSum.Size = new Size( 121, 20 );
      theTotalYSocialSum.TabIndex = 5;
      //
      // labelControl4
      //
      labelControl4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl4.Appearance.Options.UseTextOptions = true;
      labelControl4.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl4.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl4.Location = new Point( 12, 73 );
      labelControl4.Name = "labelControl4";
      labelControl4.Size = new Size( 116, 13 );
      labelControl4.TabIndex = 59;
      labelControl4.Text = "Социальные:";
      //
      // theTotalYStandardSum
      //
      theTotalYStandardSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      theTotalYStandardSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Standard", true ) );
      theTotalYStandardSum.Location = new Point( 134, 33 );
      theTotalYStandardSum.Name = "theTotalYStandardSum";
      theTotalYStandardSum.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalYStandardSum.Properties.Appearance.Options.UseTextOptions = true;
      theTotalYStandardSum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalYStandardSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalYStandardSum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalYStandardSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalYStandardSum.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalYStandardSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalYStandardSum.Properties.ReadOnly = true;
      theTotalYStandardSum.Size = new Size( 121, 20 );
      theTotalYStandardSum.TabIndex = 4;
      //
      // labelControl3
      //
      labelControl3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      labelControl3.Appearance.Options.UseTextOptions = true;
      labelControl3.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl3.Location = new Point( 12, 36 );
      labelControl3.Name = "labelControl3";
      labelControl3.Size = new Size( 116, 13 );
      labelControl3.TabIndex = 57;
      labelControl3.Text = "Стандартные:";
      //
      // theEditYDeduct
      //
      theEditYDeduct.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theEditYDeduct.Location = new Point( 446, 66 );
      theEditYDeduct.Name = "theEditYDeduct";
      theEditYDeduct.Size = new Size( 122, 31 );
      theEditYDeduct.TabIndex = 2;
      theEditYDeduct.Text = "Изменить";
      theEditYDeduct.Click += theEditYDeduct_Click;
      //
      // theDeleteYDeduct
      //
      theDeleteYDeduct.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theDeleteYDeduct.Location = new Point( 446, 123 );
      theDeleteYDeduct.Name = "theDeleteYDeduct";
      theDeleteYDeduct.Size = new Size( 122, 31 );
      theDeleteYDeduct.TabIndex = 3;
      theDeleteYDeduct.Text = "Удалить";
      theDeleteYDeduct.Click += theDeleteYDeduct_Click;
      //
      // theAddYDeduct
      //
      theAddYDeduct.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theAddYDeduct.Location = new Point( 446, 11 );
      theAddYDeduct.Name = "theAddYDeduct";
      theAddYDeduct.Size = new Size( 122, 31 );
      theAddYDeduct.TabIndex = 1;
      theAddYDeduct.Text = "Добавить";
      theAddYDeduct.Click += theAddYDeduct_Click;
      //
      // theYDeductsList
      //
      theYDeductsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      theYDeductsList.Location = new Point( 0, 0 );
      theYDeductsList.MainView = theYDeductsListView;
      theYDeductsList.Name = "theYDeductsList";
      theYDeductsList.Size = new Size( 432, 504 );
      theYDeductsList.TabIndex = 0;
      theYDeductsList.ViewCollection.AddRange( new BaseView[] { theYDeductsListView } );
      //
      // theYDeductsListView
      //
      theYDeductsListView.Columns.AddRange( new GridColumn[] { gridColumn1, gridColumn2, gridColumn3 } );
      theYDeductsListView.GridControl = theYDeductsList;
      theYDeductsListView.Name = "theYDeductsListView";
      theYDeductsListView.OptionsBehavior.Editable = false;
      theYDeductsListView.OptionsCustomization.AllowColumnMoving = false;
      theYDeductsListView.OptionsCustomization.AllowFilter = false;
      theYDeductsListView.OptionsCustomization.AllowGroup = false;
      theYDeductsListView.OptionsCustomization.AllowQuickHideColumns = false;
      theYDeductsListView.OptionsCustomization.AllowSort = false;
      theYDeductsListView.OptionsSelection.EnableAppearanceFocusedCell = false;
      theYDeductsListView.OptionsSelection.EnableAppearanceHideSelection = false;
      theYDeductsListView.OptionsView.ShowGroupPanel = false;
      theYDeductsListView.RowClick += theYDeductsListView_RowClick;
      theYDeductsListView.FocusedRowChanged += theYDeductsListView_FocusedRowChanged;
      //
      // gridColumn1
      //
      gridColumn1.Caption = "Тип";
      gridColumn1.FieldName = "CategoryFullName";
      gridColumn1.Name = "gridColumn1";
      gridColumn1.Visible = true;
      gridColumn1.VisibleIndex = 0;
      gridColumn1.Width = 100;
      //
      // gridColumn2
      //
      gridColumn2.AppearanceCell.Options.UseTextOptions = true;
      gridColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn2.Caption = "Код вычета";
      gridColumn2.FieldName = "Code";
      gridColumn2.Name = "gridColumn2";
      gridColumn2.Visible = true;
      gridColumn2.VisibleIndex = 1;
      gridColumn2.Width = 50;
      //
      // gridColumn3
      //
      gridColumn3.AppearanceCell.Options.UseTextOptions = true;
      gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      gridColumn3.Caption = "Сумма вычета";
      gridColumn3.DisplayFormat.FormatString = "n2";
      gridColumn3.DisplayFormat.FormatType = FormatType.Numeric;
      gridColumn3.FieldName = "Sum";
      gridColumn3.Name = "gridColumn3";
      gridColumn3.Visible = true;
      gridColumn3.VisibleIndex = 2;
      gridColumn3.Width = 100;
      //
      // theNoYDeductsInfo
      //
      theNoYDeductsInfo.Location = new Point( 25, 29 );
      theNoYDeductsInfo.Name = "theNoYDeductsInfo";
      theNoYDeductsInfo.Size = new Size( 359, 13 );
      theNoYDeductsInfo.TabIndex = 5;
      theNoYDeductsInfo.Text = "Для указанных значений статуса и ставки вычеты не предусмотрены";
      //
      // xtraTabPage3
      //
      xtraTabPage3.Controls.Add( theNotifsFrame );
      xtraTabPage3.Name = "xtraTabPage3";
      xtraTabPage3.Size = new Size( 607, 669 );
      xtraTabPage3.Text = "Уведомления";
      //
      // theNotifsFrame
      //
      theNotifsFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      theNotifsFrame.BorderStyle = BorderStyles.NoBorder;
      theNotifsFrame.Controls.Add( theEditNotif );
      theNotifsFrame.Controls.Add( theRemoveNotif );
      theNotifsFrame.Controls.Add( theAddNotif );
      theNotifsFrame.Controls.Add( theNotifsList );
      theNotifsFrame.Location = new Point( 16, 15 );
      theNotifsFrame.Margin = new System.Windows.Forms.Padding( 0 );
      theNotifsFrame.Name = "theNotifsFrame";
      theNotifsFrame.Size = new Size( 580, 637 );
      theNotifsFrame.TabIndex = 5;
      //
      // theEditNotif
      //
      theEditNotif.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theEditNotif.Location = new Point( 446, 66 );
      theEditNotif.Name = "theEditNotif";
      theEditNotif.Size = new Size( 122, 31 );
      theEditNotif.TabIndex = 2;
      theEditNotif.Text = "Изменить";
      theEditNotif.Click += theEditNotif_Click;
      //
      // theRemoveNotif
      //
      theRemoveNotif.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theRemoveNotif.Location = new Point( 446, 123 );
      theRemoveNotif.Name = "theRemoveNotif";
      theRemoveNotif.Size = new Size( 122, 31 );
      theRemoveNotif.TabIndex = 3;
      theRemoveNotif.Text = "Удалить";
      theRemoveNotif.Click += theRemoveNotif_Click;
      //
      // theAddNotif
      //
      theAddNotif.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      theAddNotif.Location = new Point( 446, 11 );
      theAddNotif.Name = "theAddNotif";
      theAddNotif.Size = new Size( 122, 31 );
      theAddNotif.TabIndex = 1;
      theAddNotif.Text = "Добавить";
      theAddNotif.Click += theAddNotif_Click;
      //
      // theNotifsList
      //
      theNotifsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      theNotifsList.Location = new Point( 0, 0 );
      theNotifsList.MainView = theNotifsListView;
      theNotifsList.Name = "theNotifsList";
      theNotifsList.Size = new Size( 432, 637 );
      theNotifsList.TabIndex = 0;
      theNotifsList.ViewCollection.AddRange( new BaseView[] { theNotifsListView } );
      //
      // theNotifsListView
      //
      theNotifsListView.Columns.AddRange( new GridColumn[] { gridColumn4, gridColumn5, gridColumn6, gridColumn8 } );
      theNotifsListView.GridControl = theNotifsList;
      theNotifsListView.Name = "theNotifsListView";
      theNotifsListView.OptionsBehavior.Editable = false;
      theNotifsListView.OptionsCustomization.AllowColumnMoving = false;
      theNotifsListView.OptionsCustomization.AllowFilter = false;
      theNotifsListView.OptionsCustomization.AllowGroup = false;
      theNotifsListView.OptionsCustomization.AllowQuickHideColumns = false;
      theNotifsListView.OptionsCustomization.AllowSort = false;
      theNotifsListView.OptionsSelection.EnableAppearanceFocusedCell = false;
      theNotifsListView.OptionsSelection.EnableAppearanceHideSelection = false;
      theNotifsListView.OptionsView.ShowGroupPanel = false;
      theNotifsListView.RowClick += theNotifsListView_RowClick;
      theNotifsListView.FocusedRowChanged += theNotifsListView_FocusedRowChanged;
      //
      // gridColumn4
      //
      gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn4.Caption = "Тип";
      gridColumn4.FieldName = "DocTypeShortName";
      gridColumn4.Name = "gridColumn4";
      gridColumn4.Visible = true;
      gridColumn4.VisibleIndex = 0;
      gridColumn4.Width = 100;
      //
      // gridColumn5
      //
      gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn5.Caption = "Номер";
      gridColumn5.FieldName = "Number";
      gridColumn5.Name = "gridColumn5";
      gridColumn5.Visible = true;
      gridColumn5.VisibleIndex = 1;
      gridColumn5.Width = 60;
      //
      // gridColumn6
      //
      gridColumn6.AppearanceCell.Options.UseTextOptions = true;
      gridColumn6.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn6.Caption = "Дата";
      gridColumn6.FieldName = "IssueDate";
      gridColumn6.Name = "gridColumn6";
      gridColumn6.Visible = true;
      gridColumn6.VisibleIndex = 2;
      gridColumn6.Width = 60;
      //
      // gridColumn8
      //
      gridColumn8.AppearanceCell.Options.UseTextOptions = true;
      gridColumn8.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn8.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      gridColumn8.Caption = "ИФНС";
      gridColumn8.FieldName = "ImnsNum";
      gridColumn8.Name = "gridColumn8";
      gridColumn8.Visible = true;
      gridColumn8.VisibleIndex = 3;
      gridColumn8.Width = 60;
      //
      // xtraTabPage4
      //
      xtraTabPage4.Controls.Add( theProfitTaxCredit );
      xtraTabPage4.Controls.Add( labelControl21 );
      xtraTabPage4.Controls.Add( theNonTakenIncome );
      xtraTabPage4.Controls.Add( labelControl15 );
      xtraTabPage4.Controls.Add( theNonTakenTax );
      xtraTabPage4.Controls.Add( labelControl18 );
      xtraTabPage4.Controls.Add( theTransferredTax );
      xtraTabPage4.Controls.Add( labelControl19 );
      xtraTabPage4.Controls.Add( theTransferredSameAsTaken );
      xtraTabPage4.Controls.Add( theOvertakenTax );
      xtraTabPage4.Controls.Add( labelControl17 );
      xtraTabPage4.Controls.Add( theTakenTaxSameAsCalc );
      xtraTabPage4.Controls.Add( theTakenTax );
      xtraTabPage4.Controls.Add( labelControl16 );
      xtraTabPage4.Controls.Add( theAdvancePayment );
      xtraTabPage4.Controls.Add( theAdvancePaymentLabel );
      xtraTabPage4.Controls.Add( theCalculTax );
      xtraTabPage4.Controls.Add( labelControl14 );
      xtraTabPage4.Controls.Add( theTaxingIncome );
      xtraTabPage4.Controls.Add( labelControl13 );
      xtraTabPage4.Controls.Add( theTotalIncomesSum3 );
      xtraTabPage4.Controls.Add( labelControl12 );
      xtraTabPage4.Controls.Add( theAutoCalcTax );
      xtraTabPage4.Controls.Add( labelControl11 );
      xtraTabPage4.Controls.Add( theTotalYDeductsSum2 );
      xtraTabPage4.Controls.Add( labelControl10 );
      xtraTabPage4.Controls.Add( labelControl8 );
      xtraTabPage4.Controls.Add( theTotalMDeductsSum2 );
      xtraTabPage4.Controls.Add( theTotalIncomesSum2 );
      xtraTabPage4.Controls.Add( labelControl7 );
      xtraTabPage4.Name = "xtraTabPage4";
      xtraTabPage4.Size = new Size( 607, 669 );
      xtraTabPage4.Text = "Общие суммы";
      //
      // theProfitTaxCredit
      //
      theProfitTaxCredit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "ProfitTaxCredit", true ) );
      theProfitTaxCredit.Location = new Point( 468, 225 );
      theProfitTaxCredit.Name = "theProfitTaxCredit";
      theProfitTaxCredit.Properties.AllowNullInput = DefaultBoolean.False;
      theProfitTaxCredit.Properties.Appearance.Options.UseTextOptions = true;
      theProfitTaxCredit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theProfitTaxCredit.Properties.Mask.EditMask = "###,###,###,###,##0";
      theProfitTaxCredit.Properties.Mask.MaskType = MaskType.Numeric;
      theProfitTaxCredit.Properties.Mask.UseMaskAsDisplayFormat = true;
      theProfitTaxCredit.Size = new Size( 104, 20 );
      theProfitTaxCredit.TabIndex = 5;
      //
      // labelControl21
      //
      labelControl21.Appearance.Options.UseTextOptions = true;
      labelControl21.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl21.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl21.Location = new Point( 306, 228 );
      labelControl21.Name = "labelControl21";
      labelControl21.Size = new Size( 156, 13 );
      labelControl21.TabIndex = 87;
      labelControl21.Text = "Налог на прибыль к зачету:";
      //
      // theNonTakenIncome
      //
      theNonTakenIncome.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "NonTakenIncome", true ) );
      theNonTakenIncome.Location = new Point( 185, 344 );
      theNonTakenIncome.Name = "theNonTakenIncome";
      theNonTakenIncome.Properties.AllowNullInput = DefaultBoolean.False;
      theNonTakenIncome.Properties.Appearance.Options.UseTextOptions = true;
      theNonTakenIncome.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theNonTakenIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theNonTakenIncome.Properties.Mask.MaskType = MaskType.Numeric;
      theNonTakenIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
      theNonTakenIncome.Size = new Size( 120, 20 );
      theNonTakenIncome.TabIndex = 10;
      //
      // labelControl15
      //
      labelControl15.Appearance.Options.UseTextOptions = true;
      labelControl15.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl15.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl15.Location = new Point( 15, 341 );
      labelControl15.Name = "labelControl15";
      labelControl15.Size = new Size( 164, 26 );
      labelControl15.TabIndex = 85;
      labelControl15.Text = "Сумма дохода, с которой не удержан налог:";
      //
      // theNonTakenTax
      //
      theNonTakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "NonTakenTax", true ) );
      theNonTakenTax.Location = new Point( 468, 344 );
      theNonTakenTax.Name = "theNonTakenTax";
      theNonTakenTax.Properties.AllowNullInput = DefaultBoolean.False;
      theNonTakenTax.Properties.Appearance.Options.UseTextOptions = true;
      theNonTakenTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theNonTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
      theNonTakenTax.Properties.Mask.MaskType = MaskType.Numeric;
      theNonTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
      theNonTakenTax.Size = new Size( 104, 20 );
      theNonTakenTax.TabIndex = 11;
      //
      // labelControl18
      //
      labelControl18.Appearance.Options.UseTextOptions = true;
      labelControl18.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl18.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl18.Location = new Point( 306, 347 );
      labelControl18.Name = "labelControl18";
      labelControl18.Size = new Size( 156, 13 );
      labelControl18.TabIndex = 84;
      labelControl18.Text = "Не удержано налога:";
      //
      // theTransferredTax
      //
      theTransferredTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TransferredTax", true ) );
      theTransferredTax.Location = new Point( 468, 271 );
      theTransferredTax.Name = "theTransferredTax";
      theTransferredTax.Properties.AllowNullInput = DefaultBoolean.False;
      theTransferredTax.Properties.Appearance.Options.UseTextOptions = true;
      theTransferredTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTransferredTax.Properties.Mask.EditMask = "###,###,###,###,##0";
      theTransferredTax.Properties.Mask.MaskType = MaskType.Numeric;
      theTransferredTax.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTransferredTax.Size = new Size( 104, 20 );
      theTransferredTax.TabIndex = 8;
      //
      // labelControl19
      //
      labelControl19.Appearance.Options.UseTextOptions = true;
      labelControl19.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl19.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl19.Location = new Point( 345, 274 );
      labelControl19.Name = "labelControl19";
      labelControl19.Size = new Size( 117, 13 );
      labelControl19.TabIndex = 82;
      labelControl19.Text = "Перечислено налога:";
      //
      // theTransferredSameAsTaken
      //
      theTransferredSameAsTaken.Appearance.Image = (Image) resources.GetObject( "theTransferredSameAsTaken.Appearance.Image" );
      theTransferredSameAsTaken.Appearance.Options.UseImage = true;
      theTransferredSameAsTaken.AppearancePressed.Image = (Image) resources.GetObject( "theTransferredSameAsTaken.AppearancePressed.Image" );
      theTransferredSameAsTaken.AppearancePressed.Options.UseImage = true;
      theTransferredSameAsTaken.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", theRecordBS, "TransferredSameAsTaken", true, DataSourceUpdateMode.OnPropertyChanged ) );
      theTransferredSameAsTaken.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      theTransferredSameAsTaken.Location = new Point( 306, 263 );
      theTransferredSameAsTaken.Name = "theTransferredSameAsTaken";
      theTransferredSameAsTaken.Size = new Size( 36, 36 );
      theTransferredSameAsTaken.TabIndex = 7;
      theTransferredSameAsTaken.CheckedChanged += theTransferredSameAsTaken_CheckedChanged;
      //
      // theOvertakenTax
      //
      theOvertakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "OvertakenTax", true ) );
      theOvertakenTax.Location = new Point( 185, 308 );
      theOvertakenTax.Name = "theOvertakenTax";
      theOvertakenTax.Properties.AllowNullInput = DefaultBoolean.False;
      theOvertakenTax.Properties.Appearance.Options.UseTextOptions = true;
      theOvertakenTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theOvertakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
      theOvertakenTax.Properties.Mask.MaskType = MaskType.Numeric;
      theOvertakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
      theOvertakenTax.Size = new Size( 104, 20 );
      theOvertakenTax.TabIndex = 9;
      //
      // labelControl17
      //
      labelControl17.Appearance.Options.UseTextOptions = true;
      labelControl17.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl17.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl17.Location = new Point( 23, 311 );
      labelControl17.Name = "labelControl17";
      labelControl17.Size = new Size( 156, 13 );
      labelControl17.TabIndex = 79;
      labelControl17.Text = "Излишне удержано налога:";
      //
      // theTakenTaxSameAsCalc
      //
      theTakenTaxSameAsCalc.Appearance.Image = (Image) resources.GetObject( "theTakenTaxSameAsCalc.Appearance.Image" );
      theTakenTaxSameAsCalc.Appearance.Options.UseImage = true;
      theTakenTaxSameAsCalc.AppearancePressed.Image = (Image) resources.GetObject( "theTakenTaxSameAsCalc.AppearancePressed.Image" );
      theTakenTaxSameAsCalc.AppearancePressed.Options.UseImage = true;
      theTakenTaxSameAsCalc.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", theRecordBS, "TakenTaxSameAsCalc", true, DataSourceUpdateMode.OnPropertyChanged ) );
      theTakenTaxSameAsCalc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      theTakenTaxSameAsCalc.Location = new Point( 219, 221 );
      theTakenTaxSameAsCalc.Name = "theTakenTaxSameAsCalc";
      theTakenTaxSameAsCalc.Size = new Size( 36, 36 );
      theTakenTaxSameAsCalc.TabIndex = 4;
      theTakenTaxSameAsCalc.CheckedChanged += theTakenTaxSameAsCalc_CheckedChanged;
      //
      // theTakenTax
      //
      theTakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TakenTax", true ) );
      theTakenTax.Location = new Point( 185, 271 );
      theTakenTax.Name = "theTakenTax";
      theTakenTax.Properties.AllowNullInput = DefaultBoolean.False;
      theTakenTax.Properties.Appearance.Options.UseTextOptions = true;
      theTakenTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
      theTakenTax.Properties.Mask.MaskType = MaskType.Numeric;
      theTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTakenTax.Size = new Size( 104, 20 );
      theTakenTax.TabIndex = 6;
      //
      // labelControl16
      //
      labelControl16.Appearance.Options.UseTextOptions = true;
      labelControl16.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl16.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl16.Location = new Point( 62, 274 );
      labelControl16.Name = "labelControl16";
      labelControl16.Size = new Size( 117, 13 );
      labelControl16.TabIndex = 76;
      labelControl16.Text = "Удержано налога:";
      //
      // theAdvancePayment
      //
      theAdvancePayment.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "AdvancePayment", true ) );
      theAdvancePayment.Location = new Point( 468, 189 );
      theAdvancePayment.Name = "theAdvancePayment";
      theAdvancePayment.Properties.AllowNullInput = DefaultBoolean.False;
      theAdvancePayment.Properties.Appearance.Options.UseTextOptions = true;
      theAdvancePayment.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theAdvancePayment.Properties.Mask.EditMask = "###,###,###,###,##0";
      theAdvancePayment.Properties.Mask.MaskType = MaskType.Numeric;
      theAdvancePayment.Properties.Mask.UseMaskAsDisplayFormat = true;
      theAdvancePayment.Size = new Size( 104, 20 );
      theAdvancePayment.TabIndex = 3;
      //
      // theAdvancePaymentLabel
      //
      theAdvancePaymentLabel.Appearance.Options.UseTextOptions = true;
      theAdvancePaymentLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theAdvancePaymentLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      theAdvancePaymentLabel.Location = new Point( 316, 192 );
      theAdvancePaymentLabel.Name = "theAdvancePaymentLabel";
      theAdvancePaymentLabel.Size = new Size( 146, 13 );
      theAdvancePaymentLabel.TabIndex = 74;
      theAdvancePaymentLabel.Text = "Фикс. авансовые платежи:";
      //
      // theCalculTax
      //
      theCalculTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "CalculTax", true ) );
      theCalculTax.Location = new Point( 185, 189 );
      theCalculTax.Name = "theCalculTax";
      theCalculTax.Properties.AllowNullInput = DefaultBoolean.False;
      theCalculTax.Properties.Appearance.Options.UseTextOptions = true;
      theCalculTax.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theCalculTax.Properties.Mask.EditMask = "###,###,###,###,##0";
      theCalculTax.Properties.Mask.MaskType = MaskType.Numeric;
      theCalculTax.Properties.Mask.UseMaskAsDisplayFormat = true;
      theCalculTax.Size = new Size( 104, 20 );
      theCalculTax.TabIndex = 2;
      //
      // labelControl14
      //
      labelControl14.Appearance.Options.UseTextOptions = true;
      labelControl14.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl14.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl14.Location = new Point( 62, 192 );
      labelControl14.Name = "labelControl14";
      labelControl14.Size = new Size( 117, 13 );
      labelControl14.TabIndex = 72;
      labelControl14.Text = "Исчислено налога:";
      //
      // theTaxingIncome
      //
      theTaxingIncome.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TaxingIncome", true ) );
      theTaxingIncome.Location = new Point( 468, 154 );
      theTaxingIncome.Name = "theTaxingIncome";
      theTaxingIncome.Properties.AllowNullInput = DefaultBoolean.False;
      theTaxingIncome.Properties.Appearance.Options.UseTextOptions = true;
      theTaxingIncome.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTaxingIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTaxingIncome.Properties.Mask.MaskType = MaskType.Numeric;
      theTaxingIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTaxingIncome.Size = new Size( 120, 20 );
      theTaxingIncome.TabIndex = 1;
      //
      // labelControl13
      //
      labelControl13.Appearance.Options.UseTextOptions = true;
      labelControl13.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl13.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      labelControl13.Location = new Point( 345, 157 );
      labelControl13.Name = "labelControl13";
      labelControl13.Size = new Size( 117, 13 );
      labelControl13.TabIndex = 70;
      labelControl13.Text = "Налоговая база:";
      //
      // theTotalIncomesSum3
      //
      theTotalIncomesSum3.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
      theTotalIncomesSum3.Location = new Point( 185, 154 );
      theTotalIncomesSum3.Name = "theTotalIncomesSum3";
      theTotalIncomesSum3.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalIncomesSum3.Properties.Appearance.Options.UseTextOptions = true;
      theTotalIncomesSum3.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalIncomesSum3.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalIncomesSum3.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalIncomesSum3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalIncomesSum3.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalIncomesSum3.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalIncomesSum3.Properties.ReadOnly = true;
      theTotalIncomesSum3.Size = new Size( 121, 20 );
      theTotalIncomesSum3.TabIndex = 13;
      //
      // labelControl12
      //
      labelControl12.Appearance.Options.UseTextOptions = true;
      labelControl12.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl12.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl12.Location = new Point( 15, 157 );
      labelControl12.Name = "labelControl12";
      labelControl12.Size = new Size( 164, 13 );
      labelControl12.TabIndex = 67;
      labelControl12.Text = "Общая сумма дохода:";
      //
      // theAutoCalcTax
      //
      theAutoCalcTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "AutoCalcTax", true ) );
      theAutoCalcTax.Location = new Point( 185, 115 );
      theAutoCalcTax.Name = "theAutoCalcTax";
      theAutoCalcTax.Properties.Caption = "Авторасчет";
      theAutoCalcTax.Size = new Size( 121, 19 );
      theAutoCalcTax.TabIndex = 0;
      //
      // labelControl11
      //
      labelControl11.Appearance.Options.UseTextOptions = true;
      labelControl11.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl11.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl11.Location = new Point( 23, 71 );
      labelControl11.Name = "labelControl11";
      labelControl11.Size = new Size( 303, 13 );
      labelControl11.TabIndex = 65;
      labelControl11.Text = "Стандартные, социальные, имущественные вычеты:";
      //
      // theTotalYDeductsSum2
      //
      theTotalYDeductsSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_All", true ) );
      theTotalYDeductsSum2.Location = new Point( 332, 68 );
      theTotalYDeductsSum2.Name = "theTotalYDeductsSum2";
      theTotalYDeductsSum2.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalYDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
      theTotalYDeductsSum2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalYDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalYDeductsSum2.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalYDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalYDeductsSum2.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalYDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalYDeductsSum2.Properties.ReadOnly = true;
      theTotalYDeductsSum2.Size = new Size( 121, 20 );
      theTotalYDeductsSum2.TabIndex = 12;
      //
      // labelControl10
      //
      labelControl10.Appearance.Options.UseTextOptions = true;
      labelControl10.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      labelControl10.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl10.Location = new Point( 332, 15 );
      labelControl10.Name = "labelControl10";
      labelControl10.Size = new Size( 121, 13 );
      labelControl10.TabIndex = 63;
      labelControl10.Text = "Сумма вычетов:";
      //
      // labelControl8
      //
      labelControl8.Appearance.Options.UseTextOptions = true;
      labelControl8.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      labelControl8.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl8.Location = new Point( 185, 15 );
      labelControl8.Name = "labelControl8";
      labelControl8.Size = new Size( 121, 13 );
      labelControl8.TabIndex = 62;
      labelControl8.Text = "Сумма доходов:";
      //
      // theTotalMDeductsSum2
      //
      theTotalMDeductsSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalMDeductsSum", true ) );
      theTotalMDeductsSum2.Location = new Point( 332, 34 );
      theTotalMDeductsSum2.Name = "theTotalMDeductsSum2";
      theTotalMDeductsSum2.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalMDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
      theTotalMDeductsSum2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalMDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalMDeductsSum2.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalMDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalMDeductsSum2.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalMDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalMDeductsSum2.Properties.ReadOnly = true;
      theTotalMDeductsSum2.Size = new Size( 121, 20 );
      theTotalMDeductsSum2.TabIndex = 11;
      //
      // theTotalIncomesSum2
      //
      theTotalIncomesSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
      theTotalIncomesSum2.Location = new Point( 185, 34 );
      theTotalIncomesSum2.Name = "theTotalIncomesSum2";
      theTotalIncomesSum2.Properties.AllowNullInput = DefaultBoolean.False;
      theTotalIncomesSum2.Properties.Appearance.Options.UseTextOptions = true;
      theTotalIncomesSum2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      theTotalIncomesSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      theTotalIncomesSum2.Properties.DisplayFormat.FormatType = FormatType.Numeric;
      theTotalIncomesSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      theTotalIncomesSum2.Properties.Mask.MaskType = MaskType.Numeric;
      theTotalIncomesSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
      theTotalIncomesSum2.Properties.ReadOnly = true;
      theTotalIncomesSum2.Size = new Size( 121, 20 );
      theTotalIncomesSum2.TabIndex = 10;
      //
      // labelControl7
      //
      labelControl7.Appearance.Options.UseTextOptions = true;
      labelControl7.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl7.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl7.Location = new Point( 15, 37 );
      labelControl7.Name = "labelControl7";
      labelControl7.Size = new Size( 164, 13 );
      labelControl7.TabIndex = 59;
      labelControl7.Text = "Доходы по видам:";
      //
      // SheetBox
      //
      AutoScaleDimensions = new SizeF( 6F, 13F );
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add( xtraTabControl1 );
      Controls.Add( groupControl3 );
      Name = "SheetBox";
      Size = new Size( 843, 743 );
      ( (ISupportInitialize) theRecordBS ).EndInit();
      ( (ISupportInitialize) theControlBS ).EndInit();
      ( (ISupportInitialize) groupControl3 ).EndInit();
      groupControl3.ResumeLayout( false );
      ( (ISupportInitialize) theKbk.Properties ).EndInit();
      ( (ISupportInitialize) xtraTabControl1 ).EndInit();
      xtraTabControl1.ResumeLayout( false );
      xtraTabPage1.ResumeLayout( false );
      ( (ISupportInitialize) theTotalMDeductsSum.Properties ).EndInit();
      ( (ISupportInitialize) theTotalIncomesSum.Properties ).EndInit();
      xtraTabPage2.ResumeLayout( false );
      xtraTabPage2.PerformLayout();
      ( (ISupportInitialize) theYDeductsFrame ).EndInit();
      theYDeductsFrame.ResumeLayout( false );
      ( (ISupportInitialize) groupControl1 ).EndInit();
      groupControl1.ResumeLayout( false );
      ( (ISupportInitialize) theTotalYInvestSum.Properties ).EndInit();
      ( (ISupportInitialize) theTotalYPropertySum.Properties ).EndInit();
      ( (ISupportInitialize) theTotalYSocialSum.Properties ).EndInit();
      ( (ISupportInitialize) theTotalYStandardSum.Properties ).EndInit();
      ( (ISupportInitialize) theYDeductsList ).EndInit();
      ( (ISupportInitialize) theYDeductsListView ).EndInit();
      xtraTabPage3.ResumeLayout( false );
      ( (ISupportInitialize) theNotifsFrame ).EndInit();
      theNotifsFrame.ResumeLayout( false );
      ( (ISupportInitialize) theNotifsList ).EndInit();
      ( (ISupportInitialize) theNotifsListView ).EndInit();
      xtraTabPage4.ResumeLayout( false );
      ( (ISupportInitialize) theProfitTaxCredit.Properties ).EndInit();
      ( (ISupportInitialize) theNonTakenIncome.Properties ).EndInit();
      ( (ISupportInitialize) theNonTakenTax.Properties ).EndInit();
      ( (ISupportInitialize) theTransferredTax.Properties ).EndInit();
      ( (ISupportInitialize) theOvertakenTax.Properties ).EndInit();
      ( (ISupportInitialize) theTakenTax.Properties ).EndInit();
      ( (ISupportInitialize) theAdvancePayment.Properties ).EndInit();
      ( (ISupportInitialize) theCalculTax.Properties ).EndInit();
      ( (ISupportInitialize) theTaxingIncome.Properties ).EndInit();
      ( (ISupportInitialize) theTotalIncomesSum3.Properties ).EndInit();
      ( (ISupportInitialize) theAutoCalcTax.Properties ).EndInit();
      ( (ISupportInitialize) theTotalYDeductsSum2.Properties ).EndInit();
      ( (ISupportInitialize) theTotalMDeductsSum2.Properties ).EndInit();
      ( (ISupportInitialize) theTotalIncomesSum2.Properties ).EndInit();
      ResumeLayout( false );
    }

  }
}
