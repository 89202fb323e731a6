/*
 * A user control that edits one sheet record: the tax rate, a list of incomes, yearly deductions,
 * supporting documents, and the tax totals. When the base class assigns a new Record,
 * OnRecordChanged moves event handlers from the old root and sheet records to the new ones and
 * binds the grids to the record's lists. Rate changes, tax field edits, root status or
 * payment-indicator changes, and changes to the incomes or deductions lists all lead to
 * RecalcTaxes. RecalcTaxes recomputes the record under fRecalcTaxesInProgress and then calls
 * RefreshControls, which sets editability and visibility. Adding or editing a deduction or
 * document goes through a modal form, and the record changes only if the user confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Dicts;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    //========================================================================
    internal class SheetBox : SheetBox_Base
    {
        //-------------------------------------------------------------------
        // контроллер
        private RootRec RootRecord;

        // запись, к событиям доходов и вычетов которой мы подцеплены
        private SheetRec fSubscribedRecord;

        // Флаг "в данный момент в объекте выполняется пересчет автоматически
        // рассчитываемых значений". Используется с целью предотвратить
        // повторный стек обработчика события OnPropertyChanged при повторном
        // вызове RecalcTaxes
        private bool fRecalcTaxesInProgress;

        //-------------------------------------------------------------------
        // конструктор
        public SheetBox()
        {
            // InitializeComponent creates theControlBS and theRecordBS, so it has to run before
            // they are registered with the base class. Before that call both fields are still
            // null.
            InitializeComponent();
            RegisterBindSources( theControlBS, theRecordBS );
            NeedPropertyChangedEvent = true;
        }

        //-------------------------------------------------------------------
        // освобождение ресурсов (включение)
        protected override void Dispose( bool aDisposing )
        {
            // Owned components are released only on explicit disposal (aDisposing true). The base
            // Dispose runs in both cases.
            if ( aDisposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( aDisposing );
        }

        #region Overrides

        //===================================================================
        //
        // Вызывается из ShowReadOnly() и ResetEditedValues() с целью заново
        // инициализировать значения, отображаемые в элементах управления,
        // сбросив все ранее внесенные в них изменения.
        //
        protected override void PrepareSelfControls()
        {
            // A reset means re-running RefreshControls, which rebuilds every read-only and
            // visibility state from IsReadOnly and the current Record.
            RefreshControls();
        }

        //===================================================================
        //
        // Вызывается после того, как произойдет событие OnRecordChanged
        // родительского объекта и наше свойство Record уже будет установлено в
        // новое значение.
        //
        protected override void OnRecordChanged( SheetRec aValue )
        {
            // отцепиться от старой записи
            if ( RootRecord != null )
            {
                // Detach before RootRecord is reassigned below. Otherwise status changes on the
                // old root would keep recalculating and refreshing this box.
                RootRecord.PropertyChanged -= OnRootPropertyChanged;
            }
            // By the time this override runs, Record already holds the new value (see the header),
            // so the handlers are removed from the record remembered at the last subscribe.
            if ( fSubscribedRecord != null )
            {
                fSubscribedRecord.StructuredIncomes.OnChanged -= OnStructuredIncomesChanged;
                fSubscribedRecord.YDeducts.OnOiListChanged -= OnYDeductsChanged;
            }

            // подготовить новую запись
            if ( aValue != null )
            {
                // Auto-calculated values are recomputed only in edit mode. In read-only mode the
                // stored values are shown unchanged.
                if ( !IsReadOnly )
                {
                    aValue.RecalcAutoCalc();
                }

                // The root record is never stored on its own. It is always taken from the sheet
                // record just assigned.
                RootRecord = aValue.GetRootRec();

                // The incomes control receives the whole record, while the two grids bind straight
                // to the record's live lists, so grid edits are edits to the record.
                theIncomes.SheetRecord = aValue;
                theYDeductsList.DataSource = aValue.YDeducts;

                theNotifsList.DataSource = aValue.Notifs;
            }
            else
            {
                RootRecord = null;

                theIncomes.SheetRecord = null;
                // Without a record the grids are given the row type instead of a list. They show
                // no rows but keep their columns.
                theYDeductsList.DataSource = typeof( YDeductRec );
                theNotifsList.DataSource = typeof( NotifRec );
            }

            // подцепиться к новой записи
            if ( RootRecord != null )
            {
                // Subscribing only after RootRecord has been reassigned keeps exactly one handler
                // attached to exactly one root.
                RootRecord.PropertyChanged += OnRootPropertyChanged;
            }
            // Remembers which record holds our list handlers, so the next OnRecordChanged removes
            // them from that record even though Record has already moved on.
            fSubscribedRecord = aValue;
            if ( fSubscribedRecord != null )
            {
                fSubscribedRecord.StructuredIncomes.OnChanged += OnStructuredIncomesChanged;
                fSubscribedRecord.YDeducts.OnOiListChanged += OnYDeductsChanged;
            }

            // перерисовка и вызов базового
            RefreshRates();
            // The rate list is refreshed just before, because the new root's resident status
            // decides which rates the refreshed controls can show. RefreshControls returns at once
            // when there is no record.
            RefreshControls();

            // The base handler runs last, after the box's own subscriptions and controls match the
            // new record.
            base.OnRecordChanged( aValue );
        }

        //===================================================================
        //
        // Вызывается после того, как произойдет событие OnPropertyChanged
        // записи и наши связанные элементы управления будут уже будут
        // автоматически синхронизированы с новым значением свойства <aPropName>
        // записи.
        //
        protected override void OnRecordPropertyChanged( System.ComponentModel.PropertyChangedEventArgs e )
        {
            // необходимо пересчитать налоги из-за смены ставки
            if ( e.PropertyName == SheetRec.PRate.Name )
            {
                // A rate change always recalculates, whether or not a recalculation is already
                // running.
                RecalcTaxes();
                RefreshControls();
            }

            // While RecalcTaxes runs, every property that Record.RecalcTaxes sets arrives here
            // with the flag true. Skipping them keeps RecalcTaxes from calling itself again for
            // each field it writes.
            if ( !fRecalcTaxesInProgress )
            {
                // необходимо пересчитать налоги из-за смены параметров налогообложения
                if (    e.PropertyName == SheetRec.PAutoCalcTax.Name
                     || e.PropertyName == SheetRec.PTaxingIncome.Name
                     || e.PropertyName == SheetRec.PCalculTax.Name
                     || e.PropertyName == SheetRec.PAdvancePayemnt.Name
                     || e.PropertyName == SheetRec.PTakenTaxSameAsCalc.Name
                     || e.PropertyName == SheetRec.PTakenTax.Name
                     || e.PropertyName == SheetRec.PTransferredSameAsTaken.Name
                     || e.PropertyName == SheetRec.PTransferredTax.Name
                   )
                {
                    // For example, the user types a withheld amount: TakenTax changes, the flag is
                    // false, so this block runs. Any follow-up property changes made during that
                    // recalculation are then ignored by the check above.
                    RecalcTaxes();
                    RefreshControls();
                }
            }

            // The base handler runs after the box has recalculated and refreshed.
            base.OnRecordPropertyChanged( e );
        }

        //===================================================================
        //
        // Срабатывает при изменении статуса нерезидентства или признака
        // выплаты в записи-контроллере записей 6-НДФЛ.
        //
        private void OnRootPropertyChanged( object aSender, PropertyChangedEventArgs e )
        {
            // Resident status also decides which rates are offered, so the rate list is rebuilt
            // before the taxes are recalculated.
            if ( e.PropertyName == RootRec.PResidentStatus.Name )
            {
                RefreshRates();
                RecalcTaxes();
                RefreshControls();
            }
            else if ( e.PropertyName == RootRec.PPaymentIndicator.Name )
            {
                // The payment indicator changes only the tax recalculation and which tax fields
                // RefreshControls leaves editable.
                RecalcTaxes();
                RefreshControls();
            }
        }
        #endregion Overrides

        #region Refreshes

        //===================================================================
        //
        // Полное обновление формы с учетом текущих параметров формы
        // и записи. Вызывается в самых разных местах.
        //
        private void RefreshControls()
        {
            // инициализация
            if ( Record == null )
            {
                // внимание, при отсутствии записи никакие обработчики не
                // должны устанавливать новые значения в наши элементы,
                // управляемые записью
                return;
            }

            // получить признак выплаты
            // если нет ключевого объекта - по умолчанию налог считается удержанным
            EnPaymentIndicator paymentIndicator = EnPaymentIndicator.Taken;
            // With no root the indicator stays Taken, so isNonTakenTax is false and only the
            // record's own flags lock the tax fields.
            if ( RootRecord != null )
            {             
                paymentIndicator = RootRecord.PaymentIndicator;
            }
                    
            // NonTaken and ReorgNonTaken both count as "tax not withheld". That locks the taken,
            // transferred and overtaken fields further down, whatever their check buttons say.
            bool isNonTakenTax = (paymentIndicator == EnPaymentIndicator.NonTaken)
                              || (paymentIndicator == EnPaymentIndicator.ReorgNonTaken);

            // рядом с заголовком справа обновить статус нерезидентства и 
            // признак «спец. надомещение»
            PfrResidentStatus residentStatus = ResidentStatus;
            // Without a root, ResidentStatus gives -1 cast to the enum. When the abbreviated name
            // comes back null or empty, the label is set to an empty string.
            string residentStatusName = NdflUtils.GetResidentStatusAbbreviatedName( residentStatus );
            theResidentInfo.Text = Stuff.NotNullOrEmpty( residentStatusName ) ? ("Статус: " + residentStatusName) : "";

            // When the current rate allows no yearly deduction, the frame is hidden. This uncovers
            // theNoYDeductsInfo, which sits under it on the same tab.
            theYDeductsFrame.Visible = NdflDicts.IsAnyYearDeductAllowed( Record.Rate );

            // The buttons and totals are refreshed even while the frame is hidden, so they are
            // already right when a rate change shows it again.
            RefreshYDeductButtons();
            RefreshYDeductSums();
            RefreshNotifButtons();

            theRate.ReadOnly = IsReadOnly;

            theIncomes.IsReadOnly = IsReadOnly;

            theAutoCalcTax.ReadOnly = IsReadOnly;
            // The taxing base and calculated tax can be typed only with auto-calculation off. For
            // example, IsReadOnly false and AutoCalcTax true gives ReadOnly true.
            theTaxingIncome.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            theCalculTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;

            theAdvancePayemnt.ReadOnly = IsReadOnly;
            // The advance-payment field and its label appear only for the Patent resident status.
            // With no root the status is -1, so both stay hidden.
            theAdvancePayemnt.Visible = residentStatus == PfrResidentStatus.Patent;
            theAdvancePaymentLabel.Visible = residentStatus == PfrResidentStatus.Patent;

            // Three conditions lock this field. Example: editable box, TakenTaxSameAsCalc false,
            // indicator Taken gives an editable field. The same with indicator NonTaken gives a
            // read-only field.
            theTakenTax.ReadOnly = IsReadOnly || Record.TakenTaxSameAsCalc || isNonTakenTax;
            theTransferredTax.ReadOnly = IsReadOnly || Record.TransferredSameAsTaken || isNonTakenTax;
            theTransferredSameAsTaken.Enabled = !IsReadOnly;

            // Overtaken tax follows auto-calculation and the payment indicator, but not the check
            // buttons.
            theOvertakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax || isNonTakenTax;

            theTakenTaxSameAsCalc.Enabled = !IsReadOnly;

            // The not-withheld amount does not depend on the payment indicator. Only edit mode and
            // auto-calculation lock it.
            theNonTakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            // A check button's Checked state can change through data binding, so the images are
            // synced again here.
            RefreshCheckButtonsImages();
        }

        //===================================================================
        //
        // Пересчет суммы налога, которая удержана или перечислена 
        // по значению поля <TotalIncomesSum>
        //
        private void RecalcTaxes()
        {
            // блокировка
            if ( IsReadOnly || (Record == null)  )
            {
                // A read-only box never writes to the record, and without a record there is
                // nothing to recalculate.
                return;
            }

            // The flag is raised before the record recalculates, so the property events it fires
            // skip the parameter branch of OnRecordPropertyChanged.
            fRecalcTaxesInProgress = true;
            try
            {
                Record.RecalcTaxes();
                RefreshControls();
            }
            finally
            {
                // Cleared in finally, so an exception in the recalculation cannot leave later user
                // edits silently ignored.
                fRecalcTaxesInProgress = false;
            }
        }

        //===================================================================
        //
        // Подтверждает все ожидающие внесения изменения.
        //
        public override void CommitEditing()
        {
            // Pending edits in the incomes control are pushed into the record before the base
            // commit runs.
            theIncomes.CommitEditing();
            base.CommitEditing();
        }

        //-------------------------------------------------------------------
        private PfrResidentStatus ResidentStatus
        {
            get
            {
                if ( RootRecord == null )
                {
                    // With no root, the value -1 cast to the enum is returned in place of a real
                    // status.
                    return (PfrResidentStatus)(-1);
                }

                return Stuff.Denull( RootRecord.ResidentStatus );
            }
        }
        #endregion Refresh

        #region Rate

        //-------------------------------------------------------------------
        // обновить комбо статусов на основе справочника
        private void RefreshRates()
        {
            // если нет контроллера - ничего обновлять не нужно
            if ( RootRecord == null )
            {
                // Without a root the rate control keeps whatever rates it already holds.
                return;
            }

            // получить статус и дату
            decimal[] rates = NdflDicts.GetRatesByResidentStatus( Stuff.Denull( RootRecord.ResidentStatus, (PfrResidentStatus)(-1) ), GetActualYear(), false );

            // The rates depend on the root's resident status (-1 when it has none) and on the year
            // from GetActualYear.
            theRate.Rates = rates;
        }

        //-------------------------------------------------------------------
        // спросить перед удалением того, что не связано с текущим статусом
        private void theRate_OnValueChanging( object sender, ChangingEventArgs e )
        {
            // в случае блокированности никогда не будет нужно ничего удалять
            // также, не запускаем проверки, если нет базового объекта или значение
            // не изменяется
            if ( IsReadOnly || Record == null || RootRecord == null )
            {
                // In read-only mode, or without a record or root, the rate change goes through
                // with no check and no removal.
                return;
            }

            // The check runs against the incoming value, because the record still holds the old
            // rate while this event runs.
            decimal newRate = Stuff.Denull( (decimal?)e.NewValue );
            bool hasDisallowedItems = Record.HasDisallowedItems( ResidentStatus, newRate, RootRecord.ReportBegDate );

            // ну если ничего здесь не запрещено - то ничего и не спрашиваем
            if ( !hasDisallowedItems )
            {
                // When the new rate keeps every existing income and deduction valid, the change is
                // silent.
                return;
            }

            // иначе спрашиваем
            if ( !OiDialogs.YesNoMsgBox( 
                "В сведениях по старой ставке имеются доходы или вычеты, не предусмотренные новой ставкой. " +
                "Если продолжить изменение ставки, эти записи будут удалены." +
                "\n\n" +
                "Изменить ставку, удаляя непредусмотренные ею доходы и вычеты?",
                "Изменение ставки",
                MessageBoxDefaultButton.Button1 ) )
            {
                // Cancelling the event keeps the old rate in the control and in the record, and
                // nothing is removed.
                e.Cancel = true;
                return;
            }
            // Removal happens inside the changing event, so disallowed items are gone by the time
            // the new rate reaches the record and triggers a recalculation.
            Record.RemoveDisallowedItems( ResidentStatus, newRate, RootRecord.ReportBegDate );
        }
        #endregion Rate

        #region Deducts

        //===================================================================
        //
        // После того, как изменилась только что выделенная строка ,
        // необходимо обновить информацию в панели кнопок управления
        // вычетами.
        //
        private void theYDeductsListView_FocusedRowChanged( object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e )
        {
            // Edit and Delete depend on there being a selected row, so their enabled state is
            // recomputed whenever the focus moves.
            RefreshYDeductButtons();
        }

        //===================================================================
        //
        // Обновление состояния кнопок управления вычетами (Добавить, Удалить,
        // Изменить).
        //
        private void RefreshYDeductButtons()
        {
            // The selected row is taken as a YDeductRec; no selection, or a row of another type,
            // leaves rec null.
            var rec = DxGridUtils.GetSelectedRowObject( theYDeductsListView ) as YDeductRec;

            // Adding needs no selection, only edit mode.
            theAddYDeduct.Enabled = !IsReadOnly;
            theDeleteYDeduct.Enabled = !IsReadOnly && (rec != null);
            theEditYDeduct.Enabled = !IsReadOnly && (rec != null);
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Добавить» на закладке вычетов.
        //
        private void theAddYDeduct_Click( object sender, EventArgs e )
        {
            // добавление невозможно, если элементы управления заблокированы
            if ( IsReadOnly || Record == null )
            {
                // Nothing is prepared or shown unless the box is editable and has a record.
                return;
            }

            // подготовить объект выражения для запуска дочерней формы
            var exp = new EditYDeductForm.Record()
            {
                AllItems = Record.YDeducts,
                ThisItem = null,
                Residentship = ResidentStatus,
                Rate = Record.Rate,
                Date = RootRecord.ReportBegDate,
            };

            // запускаем дочернюю форму
            if ( !EditYDeductForm.ExecuteAddNew( exp ) )
            {
                // The form fills in the code and sum on the expression object. On cancel the
                // record's list is not touched.
                return;
            }

            // вот тут уже заносить значения в "наш" объект
            Record.YDeducts.Add(
                new YDeductRec()
                {
                    DeductID = exp.DeductID,
                    Sum = exp.Sum,
                } );

            // пересчитать суммы типов вычетов
            RefreshYDeductSums();
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Изменить» на закладке вычетов.
        //
        private void theEditYDeduct_Click( object sender, EventArgs e )
        {
            EditSelectedYDeduct();
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки мыши на списке вычетов.
        //
        private void theYDeductsListView_RowClick( object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e )
        {
            // Clicks greater than 1 means a double click, so a single click only changes the
            // selection.
            if ( e.Clicks > 1 )
            {
                EditSelectedYDeduct();
            }
        }

        //===================================================================
        //
        // Подготавливает и вызывает редактирование текущего выбранного в списке
        // вычета. Ничего не делает, если элементы управления заблокированы
        // или нет записи.
        //
        private void EditSelectedYDeduct()
        {
            // выбор и редактирование невозможны, если элементы управления заблокированы
            // либо нет записи в принципе
            if ( IsReadOnly || Record == null )
            {
                // Same guard as the buttons, so a double click on a read-only box does nothing.
                return;
            }

            // выделенный вычет
            var rec = DxGridUtils.GetSelectedRowObject( theYDeductsListView ) as YDeductRec;

            // если вычет не выделен - дальше выбирать нечего
            if ( rec == null )
            {
                // With no focused deduction there is nothing to edit, and no form is shown.
                return;
            }

            // подготовить объект выражения для запуска дочерней формы
            var exp = new EditYDeductForm.Record()
            {
                AllItems = Record.YDeducts,
                ThisItem = rec,
                Residentship = ResidentStatus,
                Rate = Record.Rate,
                Date = RootRecord.ReportBegDate,
                DeductID = rec.DeductID,
                Sum = rec.Sum
            };

            // запустить всплывашку редактирования, при отмене формы - выходим без изменений
            if ( !EditYDeductForm.ExecuteEdit( exp ) )
            {
                // The form works on the expression object, so cancelling leaves the selected
                // deduction unchanged.
                return;
            }

            // The code and sum are written back to the same instance shown in the grid, only after
            // the form confirms.
            rec.DeductID = exp.DeductID;
            rec.Sum = exp.Sum;
            // The per-type totals are re-read, because the edited deduction may have changed its
            // type or amount.
            RefreshYDeductSums();
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Удалить» на закладке вычетов.
        //
        private void theDeleteYDeduct_Click( object sender, EventArgs e )
        {
            // удаление невозможно, если элементы управления заблокированы
            // либо нет записи в принципе
            if ( IsReadOnly || Record == null )
            {
                // Same guard as adding and editing.
                return;
            }

            // выделенный вычет
            var rec = DxGridUtils.GetSelectedRowObject( theYDeductsListView ) as YDeductRec;

            // если вычет не выделен - функция выбора недоступна
            if ( rec == null )
            {
                // The button is disabled without a selection, so this also covers a call made when
                // the grid is empty.
                return;
            }

            // спросить о реальном удалении, если ответить «нет», то выходим
            if ( !OiDialogs.YesNoMsgBox(
                "Удалить вычет " + NdflDicts.DeductIDToCode( rec.DeductID ) + " на " + Stuff.FineMoneyString( rec.Sum, -1000 ) + " руб.?",
                "Удаление вычета",
                MessageBoxDefaultButton.Button1 ) )
            {
                return;
            }

            // The deduction is removed by instance, not by matching values, so another row with
            // the same code and sum stays.
            Record.YDeducts.RemoveByReference( rec );
            // Removing a row changes the totals, so the bound fields are re-read.
            RefreshYDeductSums();
        }

        //===================================================================
        //
        // Пересчитывает и отображает суммы всех типов вычетов.
        //
        private void RefreshYDeductSums()
        {
            // Each total is re-read from its binding, so the displayed sums follow list changes
            // made in this box.
            DxOtherUtils.BindingsReadValue( theTotalYStandardSum );
            DxOtherUtils.BindingsReadValue( theTotalYSocialSum );
            DxOtherUtils.BindingsReadValue( theTotalYPropertySum );
            DxOtherUtils.BindingsReadValue( theTotalYInvestSum );
        }
        #endregion Deducts

        #region Notifs
        //-------------------------------------------------------------------
        // обновление состояния кнопок управления сведениями о документах
        private void RefreshNotifButtons()
        {
            // Same selection rule as the deduction buttons, applied to the documents grid.
            NotifRec rec = DxGridUtils.GetSelectedRowObject( theNotifsListView ) as NotifRec;

            theAddNotif.Enabled = !IsReadOnly;
            theRemoveNotif.Enabled = !IsReadOnly && (rec != null);
            theEditNotif.Enabled = !IsReadOnly && (rec != null);
        }

        //===================================================================
        //
        // После того, как изменилась только что выделенная строка,
        // необходимо обновить информацию в панели кнопок управления сведениями
        // о документах.
        //
        private void theNotifsListView_FocusedRowChanged( object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e )
        {
            // Keeps Edit and Delete in step with the focused document row.
            RefreshNotifButtons();
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Добавить» на закладке сведений о документах
        // подтверждающих право на уменьшение суммы налога.
        //
        private void theAddNotif_Click( object sender, EventArgs e )
        {
            // добавление невозможно, если элементы управления заблокированы
            // или нет записи
            if ( IsReadOnly || Record == null )
            {
                // Documents can be added only in edit mode with a record.
                return;
            }

            // подготовить объект выражения для запуска дочерней формы
            EditNotifForm.Record exp = new EditNotifForm.Record()
            {
                AllItems = Record.Notifs,
                ThisItem = null,
            };

            // запускаем дочернюю форму
            if ( !EditNotifForm.ExecuteAddNew( exp ) )
            {
                // On confirmation the four entered fields are copied into a new row, which is
                // appended to the record's list. No totals depend on documents, so nothing else is
                // refreshed.
                return;
            }

            // вот тут уже заносить значения в "наш" объект
            Record.Notifs.Add(
                new NotifRec()
                {
                    DocType = exp.DocType,
                    Number = exp.Number,
                    IssueDate = exp.IssueDate,
                    ImnsNum = exp.ImnsNum
                } );
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Изменить» на закладке сведений о документах 
        // подтверждающих право на уменьшение суммы налога.
        //
        private void theEditNotif_Click( object sender, EventArgs e )
        {
            // The button and a double click share one edit routine, so both follow the same
            // guards.
            EditSelectedNotif();
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки мыши на списке сведений о документах
        // подтверждающих право на уменьшение суммы налога.
        //
        private void theNotifsListView_RowClick( object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e )
        {
            // Only double clicks start editing the focused document.
            if ( e.Clicks > 1 )
            {
                EditSelectedNotif();
            }
        }

        //===================================================================
        //
        // Подготавливает и вызывает редактирование текущего выбранного в списке
        // сведений о документе. Ничего не делает, если элементы управления
        // заблокированы или нет записи.
        //
        private void EditSelectedNotif()
        {
            // выбор и редактирование невозможны, если элементы управления заблокированы
            // либо нет записи в принципе
            if ( IsReadOnly || Record == null )
            {
                // Same guard as the buttons: read-only boxes and a missing record never open the
                // form.
                return;
            }

            // выделенный сведения о документе
            NotifRec rec = DxGridUtils.GetSelectedRowObject( theNotifsListView ) as NotifRec;

            // если сведения о документе не выделено - дальше выбирать нечего
            if ( rec == null )
            {
                // Without a focused document there is nothing to edit.
                return;
            }

            // подготовить объект выражения для запуска дочерней формы
            EditNotifForm.Record exp = new EditNotifForm.Record()
            {
                AllItems = Record.Notifs,
                ThisItem = rec,
                DocType = rec.DocType,
                Number = rec.Number,
                IssueDate = rec.IssueDate,
                ImnsNum = rec.ImnsNum
            };

            // запустить всплывашку редактирования, при отмене формы - выходим без изменений
            if ( !EditNotifForm.ExecuteEdit( exp ) )
            {
                // On cancel, none of the four fields change.
                return;
            }

            // The fields are copied back into the same instance bound to the grid, so the row
            // updates in place.
            rec.DocType = exp.DocType;
            rec.Number = exp.Number;
            rec.IssueDate = exp.IssueDate;
            rec.ImnsNum = exp.ImnsNum;
        }

        //===================================================================
        //
        // Обработчик нажатия кнопки «Удалить» на закладке сведений о документах 
        // подтверждающих право на уменьшение суммы налога.
        //
        private void theRemoveNotif_Click( object sender, EventArgs e )
        {
            // удаление невозможно, если элементы управления заблокированы
            // или нет записи в принципе
            if ( IsReadOnly || Record == null )
            {
                // Deletion needs edit mode and a record.
                return;
            }

            // выделенное сведения о документе
            NotifRec rec = DxGridUtils.GetSelectedRowObject( theNotifsListView ) as NotifRec;

            // если сведения о документе не выделено - функция выбора недоступна
            if ( rec == null )
            {
                // No focused document, no question and no removal.
                return;
            }

            // спросить о реальном удалении, если ответить «нет», то выходим
            if ( !OiDialogs.YesNoMsgBox(
                "Удалить запись о документе?",
                "Удаление записи",
                MessageBoxDefaultButton.Button1 ) )
            {
                return;
            }

            // The document is removed by instance reference, leaving rows with equal values in
            // place.
            Record.Notifs.RemoveByReference( rec );
        }

        #endregion Notifs

        #region StructuredIncomesChanged
        //===================================================================
        //
        // Обработчик события группы доходов. Срабатывает при добавлении,
        // изменении, удалении доходов.
        // После того, как изменилось количество доходов из данного обработчика
        // нужно обновить только то, что сами не обновляем или то, что не
        // обновляет обработчик OnPropertyChanged.
        //
        private void OnStructuredIncomesChanged( object sender, EventArgs e )
        {
            // Adding, changing or removing an income arrives here rather than through
            // OnRecordPropertyChanged, so taxes are recalculated directly. RecalcTaxes also
            // refreshes the controls.
            RecalcTaxes();
        }

        #endregion StructuredIncomesChanged

        #region YDeductsChanged
        //===================================================================
        //
        // Обработчик события группы вычетов. Срабатывает при добавлении,
        // изменении, удалении вычетов.
        // После того, как изменилось количество вычетов из данного обработчика
        // нужно обновить только то, что сами не обновляем или то, что не
        // обновляет обработчик OnPropertyChanged.
        //
        private void OnYDeductsChanged( object sender, EventArgs e )
        {
            // Same as for incomes: a change in the deductions list leads to recalculation and
            // refresh. In read-only mode RecalcTaxes returns at once.
            RecalcTaxes();
        }
        #endregion YDeductsChanged

        //===================================================================
        //
        // Перерисовывает пиктограммы выбранных кнопок-галочек
        //
        private void theTakenTaxSameAsCalc_CheckedChanged( object sender, EventArgs e )
        {
            // Clicking the check button changes Checked, and its image follows through the shared
            // routine below.
            RefreshCheckButtonsImages();
        }

        /// <summary>
        /// The same image resync, for the second check button.
        /// </summary>
        private void theTransferredSameAsTaken_CheckedChanged( object sender, EventArgs e )
        {
            RefreshCheckButtonsImages();
        }

        //===================================================================
        //
        // Перерисовывает пиктограммы выбранных кнопок-галочек
        //
        private void RefreshCheckButtonsImages()
        {
            // The check button shows its pressed image while checked and its normal image
            // otherwise. Both images come from the control's appearance settings set up in
            // InitializeComponent.
            if ( theTakenTaxSameAsCalc.Checked )
            {
                theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.AppearancePressed.Image;
            }
            else
            {
                theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.Appearance.Image;
            }
            // Same rule for the transferred-equals-taken button.
            if ( theTransferredSameAsTaken.Checked )
            {
                theTransferredSameAsTaken.Image = theTransferredSameAsTaken.AppearancePressed.Image;
            }
            else
            {
                theTransferredSameAsTaken.Image = theTransferredSameAsTaken.Appearance.Image;
            }
        }

        //===================================================================
        //
        // Определяет действительный год с помощью записи-владельца
        //
        private int GetActualYear()
        {
            // The year comes from the root's report start date. Without a root a fixed year is
            // returned, so the rate lookup still gets a value while the box is being created.
            if ( RootRecord != null )
            {
                return RootRecord.ReportBegDate.Year;
            }
            //Загрузка при создании
            return 2020;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Binding source for the sheet record's properties. Every tax and total field in
        /// InitializeComponent binds through it.
        /// </summary>
        private System.Windows.Forms.BindingSource theRecordBS;
        /// <summary>
        /// Binding source typed to the box's base class. theRate binds its ReadOnly to the box's
        /// IsReadOnly through it.
        /// </summary>
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl theResidentInfo;
        /// <summary>
        /// The rate selector. Its list comes from RefreshRates, and its OnValueChanging event lets
        /// the box cancel a rate change.
        /// </summary>
        private NdflRateControl theRate;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        /// <summary>
        /// The incomes editor. It gets the sheet record in OnRecordChanged, and its pending edits
        /// are committed first in CommitEditing.
        /// </summary>
        private NdflIncomesControl theIncomes;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalIncomesSum;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalMDeductsSum;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// The deductions panel, hidden by RefreshControls when the rate allows no yearly
        /// deduction.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl theYDeductsFrame;
        private DevExpress.XtraEditors.LabelControl theNoYDeductsInfo;
        private DevExpress.XtraGrid.GridControl theYDeductsList;
        private DevExpress.XtraGrid.Views.Grid.GridView theYDeductsListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.SimpleButton theEditYDeduct;
        private DevExpress.XtraEditors.SimpleButton theDeleteYDeduct;
        private DevExpress.XtraEditors.SimpleButton theAddYDeduct;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalYInvestSum;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalYPropertySum;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalYSocialSum;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalYStandardSum;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl theNotifsFrame;
        private DevExpress.XtraEditors.SimpleButton theEditNotif;
        private DevExpress.XtraEditors.SimpleButton theRemoveNotif;
        private DevExpress.XtraEditors.SimpleButton theAddNotif;
        private DevExpress.XtraGrid.GridControl theNotifsList;
        private DevExpress.XtraGrid.Views.Grid.GridView theNotifsListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalMDeductsSum2;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalIncomesSum2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalYDeductsSum2;
        /// <summary>
        /// The auto-calculation switch. Its state decides whether the taxing base, calculated,
        /// overtaken and not-withheld fields can be edited.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit theAutoCalcTax;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTotalIncomesSum3;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTaxingIncome;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theCalculTax;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theAdvancePayemnt;
        private DevExpress.XtraEditors.LabelControl theAdvancePaymentLabel;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTakenTax;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theOvertakenTax;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        /// <summary>
        /// A check button whose Checked state is bound to TakenTaxSameAsCalc. While it is checked,
        /// the withheld-tax field is read-only.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton theTakenTaxSameAsCalc;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theNonTakenTax;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theTransferredTax;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.CheckButton theTransferredSameAsTaken;

        /// <summary>
        /// Builds four tabs: incomes, deductions, documents and totals. theRate and the two check
        /// buttons write to the record on every property change, so their changes reach
        /// OnRecordPropertyChanged at once. The other editors use the binding's default update
        /// mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SheetBox ) );
            theRecordBS = new System.Windows.Forms.BindingSource();
            theControlBS = new System.Windows.Forms.BindingSource();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            theResidentInfo = new DevExpress.XtraEditors.LabelControl();
            theRate = new NdflRateControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            theTotalMDeductsSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            theTotalIncomesSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            theIncomes = new NdflIncomesControl();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            theYDeductsFrame = new DevExpress.XtraEditors.PanelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            theTotalYInvestSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            theTotalYPropertySum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            theTotalYSocialSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            theTotalYStandardSum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            theEditYDeduct = new DevExpress.XtraEditors.SimpleButton();
            theDeleteYDeduct = new DevExpress.XtraEditors.SimpleButton();
            theAddYDeduct = new DevExpress.XtraEditors.SimpleButton();
            theYDeductsList = new DevExpress.XtraGrid.GridControl();
            theYDeductsListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            theNoYDeductsInfo = new DevExpress.XtraEditors.LabelControl();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            theNotifsFrame = new DevExpress.XtraEditors.PanelControl();
            theEditNotif = new DevExpress.XtraEditors.SimpleButton();
            theRemoveNotif = new DevExpress.XtraEditors.SimpleButton();
            theAddNotif = new DevExpress.XtraEditors.SimpleButton();
            theNotifsList = new DevExpress.XtraGrid.GridControl();
            theNotifsListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            theNonTakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl18 = new DevExpress.XtraEditors.LabelControl();
            theTransferredTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl19 = new DevExpress.XtraEditors.LabelControl();
            theTransferredSameAsTaken = new DevExpress.XtraEditors.CheckButton();
            theOvertakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl17 = new DevExpress.XtraEditors.LabelControl();
            theTakenTaxSameAsCalc = new DevExpress.XtraEditors.CheckButton();
            theTakenTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            theAdvancePayemnt = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            theAdvancePaymentLabel = new DevExpress.XtraEditors.LabelControl();
            theCalculTax = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            theTaxingIncome = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            theTotalIncomesSum3 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            theAutoCalcTax = new DevExpress.XtraEditors.CheckEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            theTotalYDeductsSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            theTotalMDeductsSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            theTotalIncomesSum2 = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)( theRecordBS )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theControlBS )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( groupControl3 )).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( xtraTabControl1 )).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theTotalMDeductsSum.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum.Properties )).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsFrame )).BeginInit();
            theYDeductsFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( groupControl1 )).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theTotalYInvestSum.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYPropertySum.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYSocialSum.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYStandardSum.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsList )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsListView )).BeginInit();
            xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theNotifsFrame )).BeginInit();
            theNotifsFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theNotifsList )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theNotifsListView )).BeginInit();
            xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)( theNonTakenTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTransferredTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theOvertakenTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTakenTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theAdvancePayemnt.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theCalculTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTaxingIncome.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum3.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theAutoCalcTax.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYDeductsSum2.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalMDeductsSum2.Properties )).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum2.Properties )).BeginInit();
            SuspendLayout();
            // 
            // theRecordBS
            // 
            theRecordBS.DataSource = typeof( SheetRec );
            // 
            // theControlBS
            // 
            theControlBS.DataSource = typeof( DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase );
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add( theResidentInfo );
            groupControl3.Controls.Add( theRate );
            groupControl3.Controls.Add( labelControl9 );
            groupControl3.Location = new System.Drawing.Point( 0, 0 );
            groupControl3.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 3 );
            groupControl3.Name = "groupControl3";
            groupControl3.Padding = new System.Windows.Forms.Padding( 0, 8, 0, 0 );
            groupControl3.ShowCaption = false;
            groupControl3.Size = new System.Drawing.Size( 708, 38 );
            groupControl3.TabIndex = 4;
            groupControl3.Text = "Ставка";
            // 
            // theResidentInfo
            // 
            theResidentInfo.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            theResidentInfo.Appearance.Options.UseFont = true;
            theResidentInfo.Appearance.Options.UseTextOptions = true;
            theResidentInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theResidentInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theResidentInfo.Location = new System.Drawing.Point( 490, 13 );
            theResidentInfo.Name = "theResidentInfo";
            theResidentInfo.Size = new System.Drawing.Size( 206, 13 );
            theResidentInfo.TabIndex = 57;
            theResidentInfo.Text = "Статус: нерез. - спец.";
            // 
            // theRate
            // 
            theRate.DataBindings.Add( new System.Windows.Forms.Binding( "ReadOnly", theControlBS, "IsReadOnly", true ) );
            theRate.DataBindings.Add( new System.Windows.Forms.Binding( "Value", theRecordBS, "Rate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            theRate.Location = new System.Drawing.Point( 79, 5 );
            theRate.Name = "theRate";
            theRate.NoRatesMessage = "<доступные ставки отсутствуют>";
            theRate.RatesString = "13; 30; 15; -1";
            theRate.Size = new System.Drawing.Size( 423, 30 );
            theRate.TabIndex = 55;
            theRate.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            theRate.OnValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( theRate_OnValueChanging );
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Options.UseTextOptions = true;
            labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl9.Location = new System.Drawing.Point( 12, 13 );
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size( 56, 13 );
            labelControl9.TabIndex = 54;
            labelControl9.Text = "Ставка:";
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) ) );
            xtraTabControl1.AppearancePage.Header.Options.UseTextOptions = true;
            xtraTabControl1.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            xtraTabControl1.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
            xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            xtraTabControl1.Location = new System.Drawing.Point( 0, 39 );
            xtraTabControl1.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new System.Drawing.Size( 712, 709 );
            xtraTabControl1.TabIndex = 5;
            xtraTabControl1.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] {
            xtraTabPage1,
            xtraTabPage2,
            xtraTabPage3,
            xtraTabPage4} );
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
            xtraTabPage1.Size = new System.Drawing.Size( 607, 703 );
            xtraTabPage1.Text = "Доходы";
            // 
            // theTotalMDeductsSum
            // 
            theTotalMDeductsSum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalMDeductsSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalMDeductsSum", true ) );
            theTotalMDeductsSum.Location = new System.Drawing.Point( 339, 670 );
            theTotalMDeductsSum.Name = "theTotalMDeductsSum";
            theTotalMDeductsSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalMDeductsSum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalMDeductsSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalMDeductsSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalMDeductsSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalMDeductsSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalMDeductsSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalMDeductsSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalMDeductsSum.Properties.ReadOnly = true;
            theTotalMDeductsSum.Size = new System.Drawing.Size( 121, 20 );
            theTotalMDeductsSum.TabIndex = 2;
            // 
            // labelControl2
            // 
            labelControl2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl2.Location = new System.Drawing.Point( 269, 673 );
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size( 64, 13 );
            labelControl2.TabIndex = 57;
            labelControl2.Text = "вычетов:";
            // 
            // theTotalIncomesSum
            // 
            theTotalIncomesSum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalIncomesSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
            theTotalIncomesSum.Location = new System.Drawing.Point( 129, 670 );
            theTotalIncomesSum.Name = "theTotalIncomesSum";
            theTotalIncomesSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalIncomesSum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalIncomesSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalIncomesSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalIncomesSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalIncomesSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalIncomesSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalIncomesSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalIncomesSum.Properties.ReadOnly = true;
            theTotalIncomesSum.Size = new System.Drawing.Size( 121, 20 );
            theTotalIncomesSum.TabIndex = 1;
            // 
            // labelControl1
            // 
            labelControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl1.Location = new System.Drawing.Point( 25, 673 );
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size( 98, 13 );
            labelControl1.TabIndex = 55;
            labelControl1.Text = "Итого, доходов:";
            // 
            // theIncomes
            // 
            theIncomes.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            theIncomes.IsReadOnly = false;
            theIncomes.Location = new System.Drawing.Point( 16, 15 );
            theIncomes.Name = "theIncomes";
            theIncomes.SheetRecord = null;
            theIncomes.Size = new System.Drawing.Size( 580, 646 );
            theIncomes.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add( theYDeductsFrame );
            xtraTabPage2.Controls.Add( theNoYDeductsInfo );
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size( 607, 703 );
            xtraTabPage2.Text = "Вычеты";
            // 
            // theYDeductsFrame
            // 
            theYDeductsFrame.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            theYDeductsFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            theYDeductsFrame.Controls.Add( groupControl1 );
            theYDeductsFrame.Controls.Add( theEditYDeduct );
            theYDeductsFrame.Controls.Add( theDeleteYDeduct );
            theYDeductsFrame.Controls.Add( theAddYDeduct );
            theYDeductsFrame.Controls.Add( theYDeductsList );
            theYDeductsFrame.Location = new System.Drawing.Point( 16, 15 );
            theYDeductsFrame.Margin = new System.Windows.Forms.Padding( 0 );
            theYDeductsFrame.Name = "theYDeductsFrame";
            theYDeductsFrame.Size = new System.Drawing.Size( 580, 677 );
            theYDeductsFrame.TabIndex = 4;
            // 
            // groupControl1
            // 
            groupControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            groupControl1.Controls.Add( theTotalYInvestSum );
            groupControl1.Controls.Add( labelControl6 );
            groupControl1.Controls.Add( theTotalYPropertySum );
            groupControl1.Controls.Add( labelControl5 );
            groupControl1.Controls.Add( theTotalYSocialSum );
            groupControl1.Controls.Add( labelControl4 );
            groupControl1.Controls.Add( theTotalYStandardSum );
            groupControl1.Controls.Add( labelControl3 );
            groupControl1.Location = new System.Drawing.Point( 0, 561 );
            groupControl1.Margin = new System.Windows.Forms.Padding( 0 );
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size( 580, 116 );
            groupControl1.TabIndex = 9;
            groupControl1.Text = "Итого предоставлено вычетов";
            // 
            // theTotalYInvestSum
            // 
            theTotalYInvestSum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalYInvestSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Invest", true ) );
            theTotalYInvestSum.Location = new System.Drawing.Point( 391, 70 );
            theTotalYInvestSum.Name = "theTotalYInvestSum";
            theTotalYInvestSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalYInvestSum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalYInvestSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalYInvestSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalYInvestSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalYInvestSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalYInvestSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalYInvestSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalYInvestSum.Properties.ReadOnly = true;
            theTotalYInvestSum.Size = new System.Drawing.Size( 121, 20 );
            theTotalYInvestSum.TabIndex = 7;
            // 
            // labelControl6
            // 
            labelControl6.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl6.Appearance.Options.UseTextOptions = true;
            labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl6.Location = new System.Drawing.Point( 269, 73 );
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size( 116, 13 );
            labelControl6.TabIndex = 63;
            labelControl6.Text = "Инвестиционные:";
            // 
            // theTotalYPropertySum
            // 
            theTotalYPropertySum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalYPropertySum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Property", true ) );
            theTotalYPropertySum.Location = new System.Drawing.Point( 391, 33 );
            theTotalYPropertySum.Name = "theTotalYPropertySum";
            theTotalYPropertySum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalYPropertySum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalYPropertySum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalYPropertySum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalYPropertySum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalYPropertySum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalYPropertySum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalYPropertySum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalYPropertySum.Properties.ReadOnly = true;
            theTotalYPropertySum.Size = new System.Drawing.Size( 121, 20 );
            theTotalYPropertySum.TabIndex = 6;
            // 
            // labelControl5
            // 
            labelControl5.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl5.Appearance.Options.UseTextOptions = true;
            labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl5.Location = new System.Drawing.Point( 269, 36 );
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size( 116, 13 );
            labelControl5.TabIndex = 61;
            labelControl5.Text = "Имущественные:";
            // 
            // theTotalYSocialSum
            // 
            theTotalYSocialSum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalYSocialSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Social", true ) );
            theTotalYSocialSum.Location = new System.Drawing.Point( 134, 70 );
            theTotalYSocialSum.Name = "theTotalYSocialSum";
            theTotalYSocialSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalYSocialSum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalYSocialSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalYSocialSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalYSocialSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalYSocialSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalYSocialSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalYSocialSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalYSocialSum.Properties.ReadOnly = true;
            theTotalYSocialSum.Size = new System.Drawing.Size( 121, 20 );
            theTotalYSocialSum.TabIndex = 5;
            // 
            // labelControl4
            // 
            labelControl4.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl4.Appearance.Options.UseTextOptions = true;
            labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl4.Location = new System.Drawing.Point( 12, 73 );
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size( 116, 13 );
            labelControl4.TabIndex = 59;
            labelControl4.Text = "Социальные:";
            // 
            // theTotalYStandardSum
            // 
            theTotalYStandardSum.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            theTotalYStandardSum.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_Standard", true ) );
            theTotalYStandardSum.Location = new System.Drawing.Point( 134, 33 );
            theTotalYStandardSum.Name = "theTotalYStandardSum";
            theTotalYStandardSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalYStandardSum.Properties.Appearance.Options.UseTextOptions = true;
            theTotalYStandardSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalYStandardSum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalYStandardSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalYStandardSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalYStandardSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalYStandardSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalYStandardSum.Properties.ReadOnly = true;
            theTotalYStandardSum.Size = new System.Drawing.Size( 121, 20 );
            theTotalYStandardSum.TabIndex = 4;
            // 
            // labelControl3
            // 
            labelControl3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl3.Location = new System.Drawing.Point( 12, 36 );
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size( 116, 13 );
            labelControl3.TabIndex = 57;
            labelControl3.Text = "Стандартные:";
            // 
            // theEditYDeduct
            // 
            theEditYDeduct.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theEditYDeduct.Location = new System.Drawing.Point( 446, 66 );
            theEditYDeduct.Name = "theEditYDeduct";
            theEditYDeduct.Size = new System.Drawing.Size( 122, 31 );
            theEditYDeduct.TabIndex = 2;
            theEditYDeduct.Text = "Изменить";
            theEditYDeduct.Click += new System.EventHandler( theEditYDeduct_Click );
            // 
            // theDeleteYDeduct
            // 
            theDeleteYDeduct.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theDeleteYDeduct.Location = new System.Drawing.Point( 446, 123 );
            theDeleteYDeduct.Name = "theDeleteYDeduct";
            theDeleteYDeduct.Size = new System.Drawing.Size( 122, 31 );
            theDeleteYDeduct.TabIndex = 3;
            theDeleteYDeduct.Text = "Удалить";
            theDeleteYDeduct.Click += new System.EventHandler( theDeleteYDeduct_Click );
            // 
            // theAddYDeduct
            // 
            theAddYDeduct.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theAddYDeduct.Location = new System.Drawing.Point( 446, 11 );
            theAddYDeduct.Name = "theAddYDeduct";
            theAddYDeduct.Size = new System.Drawing.Size( 122, 31 );
            theAddYDeduct.TabIndex = 1;
            theAddYDeduct.Text = "Добавить";
            theAddYDeduct.Click += new System.EventHandler( theAddYDeduct_Click );
            // 
            // theYDeductsList
            // 
            theYDeductsList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            theYDeductsList.Location = new System.Drawing.Point( 0, 0 );
            theYDeductsList.MainView = theYDeductsListView;
            theYDeductsList.Name = "theYDeductsList";
            theYDeductsList.Size = new System.Drawing.Size( 432, 543 );
            theYDeductsList.TabIndex = 0;
            theYDeductsList.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            theYDeductsListView} );
            // 
            // theYDeductsListView
            // 
            theYDeductsListView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn1,
            gridColumn2,
            gridColumn3} );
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
            theYDeductsListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler( theYDeductsListView_RowClick );
            theYDeductsListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( theYDeductsListView_FocusedRowChanged );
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
            gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gridColumn3.Caption = "Сумма вычета";
            gridColumn3.DisplayFormat.FormatString = "n2";
            gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn3.FieldName = "Sum";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            gridColumn3.Width = 100;
            // 
            // theNoYDeductsInfo
            // 
            theNoYDeductsInfo.Location = new System.Drawing.Point( 25, 29 );
            theNoYDeductsInfo.Name = "theNoYDeductsInfo";
            theNoYDeductsInfo.Size = new System.Drawing.Size( 359, 13 );
            theNoYDeductsInfo.TabIndex = 5;
            theNoYDeductsInfo.Text = "Для указанных значений статуса и ставки вычеты не предусмотрены";
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Controls.Add( theNotifsFrame );
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new System.Drawing.Size( 607, 703 );
            xtraTabPage3.Text = "Уведомления";
            // 
            // theNotifsFrame
            // 
            theNotifsFrame.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            theNotifsFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            theNotifsFrame.Controls.Add( theEditNotif );
            theNotifsFrame.Controls.Add( theRemoveNotif );
            theNotifsFrame.Controls.Add( theAddNotif );
            theNotifsFrame.Controls.Add( theNotifsList );
            theNotifsFrame.Location = new System.Drawing.Point( 16, 15 );
            theNotifsFrame.Margin = new System.Windows.Forms.Padding( 0 );
            theNotifsFrame.Name = "theNotifsFrame";
            theNotifsFrame.Size = new System.Drawing.Size( 580, 677 );
            theNotifsFrame.TabIndex = 5;
            // 
            // theEditNotif
            // 
            theEditNotif.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theEditNotif.Location = new System.Drawing.Point( 446, 66 );
            theEditNotif.Name = "theEditNotif";
            theEditNotif.Size = new System.Drawing.Size( 122, 31 );
            theEditNotif.TabIndex = 2;
            theEditNotif.Text = "Изменить";
            theEditNotif.Click += new System.EventHandler( theEditNotif_Click );
            // 
            // theRemoveNotif
            // 
            theRemoveNotif.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theRemoveNotif.Location = new System.Drawing.Point( 446, 123 );
            theRemoveNotif.Name = "theRemoveNotif";
            theRemoveNotif.Size = new System.Drawing.Size( 122, 31 );
            theRemoveNotif.TabIndex = 3;
            theRemoveNotif.Text = "Удалить";
            theRemoveNotif.Click += new System.EventHandler( theRemoveNotif_Click );
            // 
            // theAddNotif
            // 
            theAddNotif.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            theAddNotif.Location = new System.Drawing.Point( 446, 11 );
            theAddNotif.Name = "theAddNotif";
            theAddNotif.Size = new System.Drawing.Size( 122, 31 );
            theAddNotif.TabIndex = 1;
            theAddNotif.Text = "Добавить";
            theAddNotif.Click += new System.EventHandler( theAddNotif_Click );
            // 
            // theNotifsList
            // 
            theNotifsList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            theNotifsList.Location = new System.Drawing.Point( 0, 0 );
            theNotifsList.MainView = theNotifsListView;
            theNotifsList.Name = "theNotifsList";
            theNotifsList.Size = new System.Drawing.Size( 432, 677 );
            theNotifsList.TabIndex = 0;
            theNotifsList.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            theNotifsListView} );
            // 
            // theNotifsListView
            // 
            theNotifsListView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn4,
            gridColumn5,
            gridColumn6,
            gridColumn8} );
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
            theNotifsListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler( theNotifsListView_RowClick );
            theNotifsListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler( theNotifsListView_FocusedRowChanged );
            // 
            // gridColumn4
            // 
            gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn8.Caption = "ИФНС";
            gridColumn8.FieldName = "ImnsNum";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 3;
            gridColumn8.Width = 60;
            // 
            // xtraTabPage4
            // 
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
            xtraTabPage4.Controls.Add( theAdvancePayemnt );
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
            xtraTabPage4.Size = new System.Drawing.Size( 607, 703 );
            xtraTabPage4.Text = "Общие суммы";
            // 
            // theNonTakenTax
            // 
            theNonTakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "NonTakenTax", true ) );
            theNonTakenTax.Location = new System.Drawing.Point( 468, 325 );
            theNonTakenTax.Name = "theNonTakenTax";
            theNonTakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theNonTakenTax.Properties.Appearance.Options.UseTextOptions = true;
            theNonTakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theNonTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
            theNonTakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theNonTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            theNonTakenTax.Size = new System.Drawing.Size( 104, 20 );
            theNonTakenTax.TabIndex = 9;
            // 
            // labelControl18
            // 
            labelControl18.Appearance.Options.UseTextOptions = true;
            labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl18.Location = new System.Drawing.Point( 306, 328 );
            labelControl18.Name = "labelControl18";
            labelControl18.Size = new System.Drawing.Size( 156, 13 );
            labelControl18.TabIndex = 84;
            labelControl18.Text = "Не удержано налога:";
            // 
            // theTransferredTax
            // 
            theTransferredTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TransferredTax", true ) );
            theTransferredTax.Location = new System.Drawing.Point( 468, 287 );
            theTransferredTax.Name = "theTransferredTax";
            theTransferredTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTransferredTax.Properties.Appearance.Options.UseTextOptions = true;
            theTransferredTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTransferredTax.Properties.Mask.EditMask = "###,###,###,###,##0";
            theTransferredTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTransferredTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTransferredTax.Size = new System.Drawing.Size( 104, 20 );
            theTransferredTax.TabIndex = 7;
            // 
            // labelControl19
            // 
            labelControl19.Appearance.Options.UseTextOptions = true;
            labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl19.Location = new System.Drawing.Point( 345, 290 );
            labelControl19.Name = "labelControl19";
            labelControl19.Size = new System.Drawing.Size( 117, 13 );
            labelControl19.TabIndex = 82;
            labelControl19.Text = "Перечислено налога:";
            // 
            // theTransferredSameAsTaken
            // 
            theTransferredSameAsTaken.Appearance.Image = ( (System.Drawing.Image)( resources.GetObject( "theTransferredSameAsTaken.Appearance.Image" ) ) );
            theTransferredSameAsTaken.Appearance.Options.UseImage = true;
            theTransferredSameAsTaken.AppearancePressed.Image = ( (System.Drawing.Image)( resources.GetObject( "theTransferredSameAsTaken.AppearancePressed.Image" ) ) );
            theTransferredSameAsTaken.AppearancePressed.Options.UseImage = true;
            theTransferredSameAsTaken.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", theRecordBS, "TransferredSameAsTaken", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            theTransferredSameAsTaken.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            theTransferredSameAsTaken.Location = new System.Drawing.Point( 306, 279 );
            theTransferredSameAsTaken.Name = "theTransferredSameAsTaken";
            theTransferredSameAsTaken.Size = new System.Drawing.Size( 36, 36 );
            theTransferredSameAsTaken.TabIndex = 6;
            theTransferredSameAsTaken.CheckedChanged += new System.EventHandler( theTransferredSameAsTaken_CheckedChanged );
            // 
            // theOvertakenTax
            // 
            theOvertakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "OvertakenTax", true ) );
            theOvertakenTax.Location = new System.Drawing.Point( 185, 325 );
            theOvertakenTax.Name = "theOvertakenTax";
            theOvertakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theOvertakenTax.Properties.Appearance.Options.UseTextOptions = true;
            theOvertakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theOvertakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
            theOvertakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theOvertakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            theOvertakenTax.Size = new System.Drawing.Size( 104, 20 );
            theOvertakenTax.TabIndex = 8;
            // 
            // labelControl17
            // 
            labelControl17.Appearance.Options.UseTextOptions = true;
            labelControl17.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl17.Location = new System.Drawing.Point( 23, 328 );
            labelControl17.Name = "labelControl17";
            labelControl17.Size = new System.Drawing.Size( 156, 13 );
            labelControl17.TabIndex = 79;
            labelControl17.Text = "Излишне удержано налога:";
            // 
            // theTakenTaxSameAsCalc
            // 
            theTakenTaxSameAsCalc.Appearance.Image = ( (System.Drawing.Image)( resources.GetObject( "theTakenTaxSameAsCalc.Appearance.Image" ) ) );
            theTakenTaxSameAsCalc.Appearance.Options.UseImage = true;
            theTakenTaxSameAsCalc.AppearancePressed.Image = ( (System.Drawing.Image)( resources.GetObject( "theTakenTaxSameAsCalc.AppearancePressed.Image" ) ) );
            theTakenTaxSameAsCalc.AppearancePressed.Options.UseImage = true;
            theTakenTaxSameAsCalc.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", theRecordBS, "TakenTaxSameAsCalc", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            theTakenTaxSameAsCalc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            theTakenTaxSameAsCalc.Location = new System.Drawing.Point( 219, 236 );
            theTakenTaxSameAsCalc.Name = "theTakenTaxSameAsCalc";
            theTakenTaxSameAsCalc.Size = new System.Drawing.Size( 36, 36 );
            theTakenTaxSameAsCalc.TabIndex = 4;
            theTakenTaxSameAsCalc.CheckedChanged += new System.EventHandler( theTakenTaxSameAsCalc_CheckedChanged );
            // 
            // theTakenTax
            // 
            theTakenTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TakenTax", true ) );
            theTakenTax.Location = new System.Drawing.Point( 185, 287 );
            theTakenTax.Name = "theTakenTax";
            theTakenTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTakenTax.Properties.Appearance.Options.UseTextOptions = true;
            theTakenTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTakenTax.Properties.Mask.EditMask = "###,###,###,###,##0";
            theTakenTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTakenTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTakenTax.Size = new System.Drawing.Size( 104, 20 );
            theTakenTax.TabIndex = 5;
            // 
            // labelControl16
            // 
            labelControl16.Appearance.Options.UseTextOptions = true;
            labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl16.Location = new System.Drawing.Point( 62, 290 );
            labelControl16.Name = "labelControl16";
            labelControl16.Size = new System.Drawing.Size( 117, 13 );
            labelControl16.TabIndex = 76;
            labelControl16.Text = "Удержано налога:";
            // 
            // theAdvancePayemnt
            // 
            theAdvancePayemnt.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "AdvancePayemnt", true ) );
            theAdvancePayemnt.Location = new System.Drawing.Point( 468, 203 );
            theAdvancePayemnt.Name = "theAdvancePayemnt";
            theAdvancePayemnt.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theAdvancePayemnt.Properties.Appearance.Options.UseTextOptions = true;
            theAdvancePayemnt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theAdvancePayemnt.Properties.Mask.EditMask = "###,###,###,###,##0";
            theAdvancePayemnt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theAdvancePayemnt.Properties.Mask.UseMaskAsDisplayFormat = true;
            theAdvancePayemnt.Size = new System.Drawing.Size( 104, 20 );
            theAdvancePayemnt.TabIndex = 3;
            // 
            // theAdvancePaymentLabel
            // 
            theAdvancePaymentLabel.Appearance.Options.UseTextOptions = true;
            theAdvancePaymentLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theAdvancePaymentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theAdvancePaymentLabel.Location = new System.Drawing.Point( 316, 206 );
            theAdvancePaymentLabel.Name = "theAdvancePaymentLabel";
            theAdvancePaymentLabel.Size = new System.Drawing.Size( 146, 13 );
            theAdvancePaymentLabel.TabIndex = 74;
            theAdvancePaymentLabel.Text = "Фикс. авансовые платежи:";
            // 
            // theCalculTax
            // 
            theCalculTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "CalculTax", true ) );
            theCalculTax.Location = new System.Drawing.Point( 185, 203 );
            theCalculTax.Name = "theCalculTax";
            theCalculTax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theCalculTax.Properties.Appearance.Options.UseTextOptions = true;
            theCalculTax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theCalculTax.Properties.Mask.EditMask = "###,###,###,###,##0";
            theCalculTax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theCalculTax.Properties.Mask.UseMaskAsDisplayFormat = true;
            theCalculTax.Size = new System.Drawing.Size( 104, 20 );
            theCalculTax.TabIndex = 2;
            // 
            // labelControl14
            // 
            labelControl14.Appearance.Options.UseTextOptions = true;
            labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl14.Location = new System.Drawing.Point( 62, 206 );
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size( 117, 13 );
            labelControl14.TabIndex = 72;
            labelControl14.Text = "Исчислено налога:";
            // 
            // theTaxingIncome
            // 
            theTaxingIncome.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TaxingIncome", true ) );
            theTaxingIncome.Location = new System.Drawing.Point( 468, 167 );
            theTaxingIncome.Name = "theTaxingIncome";
            theTaxingIncome.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTaxingIncome.Properties.Appearance.Options.UseTextOptions = true;
            theTaxingIncome.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTaxingIncome.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTaxingIncome.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTaxingIncome.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTaxingIncome.Size = new System.Drawing.Size( 120, 20 );
            theTaxingIncome.TabIndex = 1;
            // 
            // labelControl13
            // 
            labelControl13.Appearance.Options.UseTextOptions = true;
            labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl13.Location = new System.Drawing.Point( 345, 170 );
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new System.Drawing.Size( 117, 13 );
            labelControl13.TabIndex = 70;
            labelControl13.Text = "Налоговая база:";
            // 
            // theTotalIncomesSum3
            // 
            theTotalIncomesSum3.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
            theTotalIncomesSum3.Location = new System.Drawing.Point( 185, 167 );
            theTotalIncomesSum3.Name = "theTotalIncomesSum3";
            theTotalIncomesSum3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalIncomesSum3.Properties.Appearance.Options.UseTextOptions = true;
            theTotalIncomesSum3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalIncomesSum3.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalIncomesSum3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalIncomesSum3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalIncomesSum3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalIncomesSum3.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalIncomesSum3.Properties.ReadOnly = true;
            theTotalIncomesSum3.Size = new System.Drawing.Size( 121, 20 );
            theTotalIncomesSum3.TabIndex = 13;
            // 
            // labelControl12
            // 
            labelControl12.Appearance.Options.UseTextOptions = true;
            labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl12.Location = new System.Drawing.Point( 15, 170 );
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size( 164, 13 );
            labelControl12.TabIndex = 67;
            labelControl12.Text = "Общая сумма дохода:";
            // 
            // theAutoCalcTax
            // 
            theAutoCalcTax.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "AutoCalcTax", true ) );
            theAutoCalcTax.Location = new System.Drawing.Point( 185, 126 );
            theAutoCalcTax.Name = "theAutoCalcTax";
            theAutoCalcTax.Properties.Caption = "Авторасчет";
            theAutoCalcTax.Size = new System.Drawing.Size( 121, 19 );
            theAutoCalcTax.TabIndex = 0;
            // 
            // labelControl11
            // 
            labelControl11.Appearance.Options.UseTextOptions = true;
            labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl11.Location = new System.Drawing.Point( 23, 76 );
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size( 303, 13 );
            labelControl11.TabIndex = 65;
            labelControl11.Text = "Стандартные, социальные, имущественные вычеты:";
            // 
            // theTotalYDeductsSum2
            // 
            theTotalYDeductsSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalYDeduct_All", true ) );
            theTotalYDeductsSum2.Location = new System.Drawing.Point( 332, 73 );
            theTotalYDeductsSum2.Name = "theTotalYDeductsSum2";
            theTotalYDeductsSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalYDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
            theTotalYDeductsSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalYDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalYDeductsSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalYDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalYDeductsSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalYDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalYDeductsSum2.Properties.ReadOnly = true;
            theTotalYDeductsSum2.Size = new System.Drawing.Size( 121, 20 );
            theTotalYDeductsSum2.TabIndex = 12;
            // 
            // labelControl10
            // 
            labelControl10.Appearance.Options.UseTextOptions = true;
            labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl10.Location = new System.Drawing.Point( 332, 17 );
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size( 121, 13 );
            labelControl10.TabIndex = 63;
            labelControl10.Text = "Сумма вычетов:";
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Options.UseTextOptions = true;
            labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl8.Location = new System.Drawing.Point( 185, 17 );
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size( 121, 13 );
            labelControl8.TabIndex = 62;
            labelControl8.Text = "Сумма доходов:";
            // 
            // theTotalMDeductsSum2
            // 
            theTotalMDeductsSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalMDeductsSum", true ) );
            theTotalMDeductsSum2.Location = new System.Drawing.Point( 332, 36 );
            theTotalMDeductsSum2.Name = "theTotalMDeductsSum2";
            theTotalMDeductsSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalMDeductsSum2.Properties.Appearance.Options.UseTextOptions = true;
            theTotalMDeductsSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalMDeductsSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalMDeductsSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalMDeductsSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalMDeductsSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalMDeductsSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalMDeductsSum2.Properties.ReadOnly = true;
            theTotalMDeductsSum2.Size = new System.Drawing.Size( 121, 20 );
            theTotalMDeductsSum2.TabIndex = 11;
            // 
            // theTotalIncomesSum2
            // 
            theTotalIncomesSum2.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", theRecordBS, "TotalIncomesSum", true ) );
            theTotalIncomesSum2.Location = new System.Drawing.Point( 185, 36 );
            theTotalIncomesSum2.Name = "theTotalIncomesSum2";
            theTotalIncomesSum2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTotalIncomesSum2.Properties.Appearance.Options.UseTextOptions = true;
            theTotalIncomesSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTotalIncomesSum2.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
            theTotalIncomesSum2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theTotalIncomesSum2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTotalIncomesSum2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTotalIncomesSum2.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTotalIncomesSum2.Properties.ReadOnly = true;
            theTotalIncomesSum2.Size = new System.Drawing.Size( 121, 20 );
            theTotalIncomesSum2.TabIndex = 10;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Options.UseTextOptions = true;
            labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl7.Location = new System.Drawing.Point( 15, 39 );
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size( 164, 13 );
            labelControl7.TabIndex = 59;
            labelControl7.Text = "Доходы по видам:";
            // 
            // SheetBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add( xtraTabControl1 );
            Controls.Add( groupControl3 );
            Name = "SheetBox";
            Size = new System.Drawing.Size( 843, 748 );
            ((System.ComponentModel.ISupportInitialize)( theRecordBS )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theControlBS )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( groupControl3 )).EndInit();
            groupControl3.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( xtraTabControl1 )).EndInit();
            xtraTabControl1.ResumeLayout( false );
            xtraTabPage1.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( theTotalMDeductsSum.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum.Properties )).EndInit();
            xtraTabPage2.ResumeLayout( false );
            xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsFrame )).EndInit();
            theYDeductsFrame.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( groupControl1 )).EndInit();
            groupControl1.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( theTotalYInvestSum.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYPropertySum.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYSocialSum.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYStandardSum.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsList )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theYDeductsListView )).EndInit();
            xtraTabPage3.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( theNotifsFrame )).EndInit();
            theNotifsFrame.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( theNotifsList )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theNotifsListView )).EndInit();
            xtraTabPage4.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( theNonTakenTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTransferredTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theOvertakenTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTakenTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theAdvancePayemnt.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theCalculTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTaxingIncome.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum3.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theAutoCalcTax.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalYDeductsSum2.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalMDeductsSum2.Properties )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( theTotalIncomesSum2.Properties )).EndInit();
            ResumeLayout( false );
        }

        #endregion
    }
}
