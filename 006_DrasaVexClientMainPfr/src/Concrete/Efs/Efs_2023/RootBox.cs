/*
 * Provides the editor panel for one RootRec. It has four tabs: person data, a TD event list, a
 * list of stage blocks and a list of DSV payment entries. Each list is a read-only grid bound to a
 * collection on the record. Focusing a row hands that row object to a child editor: TdEventBox or
 * TdEventCancelBox, StBlockHead together with StBlockBox, or DsvEntryBox. The focused rows are
 * kept in fCurrEvent, fCurrStBlock and fCurrDsvEntry. RefreshControls recomputes visibility and
 * enabled state from the record's flags, those current rows and IsReadOnly, so every path that
 * changes a selection ends by calling it. When a record is attached, the grids are rebound first,
 * then the three selection handlers run, and only then does the base class see the new record.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
   /// <summary>
   /// Корневой блок.
   /// </summary>
   internal class RootBox : RootBox_Base
   {
      /// <summary>
      /// Признак формирования файла по трудовой книжке.
      /// </summary>
      private bool fIsTd;

      /// <summary>
      /// Признак формирования сведений об опеке.
      /// </summary>
      private bool fIsOptions;



      /// <summary>
      /// Текущая запись о ТД.
      /// </summary>
      private TdEventRec fCurrEvent;



      /// <summary>
      /// Текущий блок отчетного периода о СИ.
      /// </summary>
      private StBlockRec fCurrStBlock;
      


      /// <summary>
      /// Текущая запись о платежном поручении.
      /// </summary>
      private DsvEntryRec fCurrDsvEntry;

      /// <summary>
      /// Кэш справочника платежных поручений.
      /// </summary>
      private DsvOrdersCache fDsvCache;



      /// <summary>
      /// Актуальная дата (на основании блока страхового стажа выбранного периода).
      /// </summary>
      DateTime fDocActualDate;



      /// <summary>
      /// Конструктор.
      /// </summary>
      public RootBox() : this(false, false)
      {
      }

      /// <summary>
      /// Конструктор.
      /// </summary>
      /// <param name="aIsTd">Признак обработки по ТД.</param>
      /// <param name="aIsOptions">Признак сведений об опеке.</param>
      public RootBox(bool aIsTd, bool aIsOptions) : base()
      {
         // Both mode flags are fixed for the life of the box and are read later by
         // PrepareSelfControls and passed down to the child editors.
         fIsTd = aIsTd;
         fIsOptions = aIsOptions;
         // Defaults to 1 January of the current year. OnRecordChanged replaces it only when the
         // attached document has a period end date.
         fDocActualDate = new DateTime(DateTime.Today.Year, 1, 1);
         //
         //
         InitializeComponent();
         // Called only after InitializeComponent, because the designer code creates the controls
         // and data bindings this call works on.
         CorrectDataBindingMode();
         //
         //
         RegisterBindSources(theControlBS, theRecordBS);
         // Registers the five embedded record editors with the base class. Their Record properties
         // are still assigned by hand in the selection handlers below.
         RegisterChildBox(theTdEvent, true);
         RegisterChildBox(theTdEventCancel, true);
         RegisterChildBox(theStageBlockHead, true);
         RegisterChildBox(theStageBlock, true);
         RegisterChildBox(theDsvEntry, true);
         // The mode flags go to the child editors here, before any record is attached, so the
         // children are configured when their first record arrives.
         theTdEvent.IsOptions = fIsOptions;
         theTdEventCancel.IsOptions = fIsOptions;
         theStageBlock.SetFormInfo(aIsTd, aIsOptions);
         // This subscription is removed in Dispose. It lets a year change in the stage head reach
         // the stage block editor through StBlockHeadBox_ActualDateChanged.
         theStageBlockHead.ActualYearChanged += StBlockHeadBox_ActualDateChanged;
         NeedPropertyChangedEvent = true;
      }



      /// <summary>
      /// Освободить ресурсы.
      /// </summary>
      /// <param name="aDisposing">Признак вызова из dispose, а не из деструктора.</param>
      protected override void Dispose(bool aDisposing)
      {
         // Unsubscribes first, so the child head keeps no delegate to this box while disposal
         // runs.
         theStageBlockHead.ActualYearChanged -= StBlockHeadBox_ActualDateChanged;
         // Designer pattern: the components container is released only on an explicit Dispose, not
         // from the finalizer.
         if (aDisposing && (components != null))
         {
            components.Dispose();
         }
         //
         base.Dispose(aDisposing);
      }



      /// <summary>
      /// Заполнить и настроить свои элементы управления. Метод будет автоматически вызван при загрузке формы (PopulateControls()).
      /// </summary>
      protected override void PrepareSelfControls()
      {
         // The three lookup editors get their data sources once, at load. Record bindings then
         // only select values from these lists.
         PopulateCitizenship();
         PopulateStatusCode();
         PopulateAppStatus();
         // The options frame is moved onto the person frame's position and exactly one of the two
         // is shown. In options mode the person fields are hidden entirely.
         theOptionsFrame.Location = thePersonFrame.Location;
         thePersonFrame.Visible = !fIsOptions;
         theOptionsFrame.Visible = fIsOptions;
         // The designer creates theIsDsv disabled. It is enabled here only outside TD mode, and in
         // TD mode the whole DSV tab is hidden as well.
         theIsDsv.Enabled = !fIsTd;
         theTabDsv.PageVisible = !fIsTd;
         // The cancel editor is placed over the event editor. RefreshControls shows at most one of
         // them, depending on the current event's EvRecType.
         theTdEventCancel.Location = theTdEvent.Location;
         //
         //
         RefreshControls();
      }

      /// <summary>
      /// Вызывается после присоединения записи.
      /// </summary>
      /// <param name="aValue">Корневая запись файла.</param>
      protected override void OnRecordChanged(RootRec aValue)
      {
         // With a null record the grids are emptied instead, and the actual date keeps its
         // previous value.
         if (aValue != null)
         {
            DateTime? newDate = null;
            // Each link in the chain can be null, and EndDate is nullable. If any link is missing,
            // newDate stays null and the stage head is not told about a new date.
            if (aValue.Doc != null && (aValue.Doc.Period != null) && (aValue.Doc.Period.EndDate != null))
            {
               // Only the year of the end date is kept. For example, a period ending on 31
               // December of year N gives 1 January of year N.
               newDate = new DateTime(aValue.Doc.Period.EndDate.Value.Year, 1, 1);
            }
            if (newDate != null)
            {
               fDocActualDate = newDate.Value;
               // The stage head receives the date only when it changed source. A record without an
               // end date leaves the head with whatever it was given before.
               theStageBlockHead.SetDocActualDate(fDocActualDate);
            }
            // события по ТД заполнить
            theEventsList.DataSource = aValue.Td_Events;
            // подчиненные списки заполнить
            theStBlocksList.DataSource = aValue.StageBlocks;
            // заполни список перечислений ДСВ
            fDsvCache = GetDsvCache();
            // Every existing DSV entry is given the cache before the grid shows it. The cache can
            // be null when GetDsvCache finds no Volume or DocContext, and each entry then receives
            // null.
            foreach (var i in aValue.DsvEntries)
            {
               i.SetDsvCache(fDsvCache);
            }
            theDsvEntriesList.DataSource = aValue.DsvEntries;
         }
         else
         {
            // Binding the grids to element types instead of lists leaves them with no rows while
            // keeping their row type.
            theEventsList.DataSource = typeof(TdEventRec);
            theStBlocksList.DataSource = typeof(StBlockRec);
            // заполни список перечислений ДСВ
            theDsvEntriesList.DataSource = typeof(DsvEntryRec);
         }
         //
         //
         OnTdEventSelectionChanged();
         // These run after the new data sources are set, so fCurrEvent, fCurrStBlock and
         // fCurrDsvEntry and the child editors pick up rows of the new record and drop rows of the
         // previous one. Each handler also refreshes the controls on its own.
         OnStBlocksSelectionChanged();
         OnDsvEntriesSelectionChanged();
         RefreshControls();

         // после присоединения
         base.OnRecordChanged(aValue);
      }

      /// <summary>
      /// Вызывается при активации формы.
      /// </summary>
      protected override void OnActivated()
      {
         // With no record attached there are no entries to update, and the cache is left as it
         // was.
         if (Record == null)
         {
            return;
         }
         // заполни список перечислений ДСВ
         var newCache = GetDsvCache();
         // Entries are updated only when GetDsvCache returns a different instance, compared by
         // reference. If both the old and the new cache are null, the condition still holds and
         // every entry is set to null again.
         if ((fDsvCache == null) || (!object.ReferenceEquals(newCache, fDsvCache)))
         {
            fDsvCache = newCache;
            foreach (var i in Record.DsvEntries)
            {
               i.SetDsvCache(fDsvCache);
            }
         }
      } 

      /// <summary>
      /// Вызывается после изменения одного из свойств в записи.
      /// </summary>
      /// <param name="e">Объект с информацией о имени изменившегося свойства.</param>
      protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
      {
         // Only these four record flags drive control state. Any other property change just passes
         // through to the base class.
         if (e.PropertyName == RootRec.PIsSzvTd.Name)
         {
            RefreshControls();
         }
         else if (e.PropertyName == RootRec.PIsSzvStage.Name)
         {
            RefreshControls();
         }
         else if (e.PropertyName == RootRec.PIsDsv.Name)
         {
            RefreshControls();
         }
         else if (e.PropertyName == RootRec.PIsSbd.Name)
         {
            RefreshControls();
         }
         // после присоединения
         base.OnRecordPropertyChanged(e);
      }



      /// <summary>
      /// Обновить состояние элементов управления формы.
      /// </summary>

      private void RefreshControls()
      {
         // Without a record, the controls keep whatever state they were last given.
         if (Record == null)
         {
            return;
         }
         // Flags are read once into locals, so one refresh works on a consistent snapshot of the
         // record.
         bool isSzvTd = Record.IsSzvTd;
         bool isSzvStage = Record.IsSzvStage;
         bool isDsv = Record.IsDsv;
         // TD
         theContAppFrame.Visible = isSzvTd;
         theGetAppFrame.Visible = isSzvTd;
         theEventsFrame.Visible = isSzvTd;
         theAddEvent.Visible = isSzvTd;
         theAddEventCancel.Visible = isSzvTd;
         theDeleteEvent.Visible = isSzvTd;
         theMoveEventUp.Visible = isSzvTd;
         theMoveEventDown.Visible = isSzvTd;
         // stage
         theStagePeriodsFrame.Visible = isSzvStage;
         // The stage block editor needs both the stage flag and a selected block. An empty list
         // hides it even when the flag is set.
         theStageBlock.Visible = isSzvStage && (fCurrStBlock != null);
         //
         EnEfsTdRecType evtype = (fCurrEvent == null) ? default(EnEfsTdRecType) : fCurrEvent.EvRecType;
         // Because evtype holds a single value, at most one of the two event editors is visible at
         // a time, and neither is visible when the TD flag is off.
         theTdEvent.Visible = (isSzvTd && (evtype == EnEfsTdRecType.Event));
         theTdEventCancel.Visible = (isSzvTd && (evtype == EnEfsTdRecType.Cancel));
         // The add buttons depend only on read-only mode. Delete and move also need a current
         // event.
         theAddEvent.Enabled = !IsReadOnly;
         theAddEventCancel.Enabled = !IsReadOnly;
         theDeleteEvent.Enabled = (!IsReadOnly && (fCurrEvent != null));
         theMoveEventUp.Enabled = (!IsReadOnly && (fCurrEvent != null));
         theMoveEventDown.Enabled = (!IsReadOnly && (fCurrEvent != null));
         //
         bool isSbd = Record.IsSbd;
         // The full birth date and the separate day, month and year fields are mutually exclusive:
         // IsSbd enables the three parts and disables the date.
         theBirthDate.Enabled = !isSbd;
         theSbdDay.Enabled = isSbd;
         theSbdMonth.Enabled = isSbd;
         theSbdYear.Enabled = isSbd;
         //
         theAddStageBlock.Enabled = !IsReadOnly;
         theDeleteStageBlock.Enabled = (!IsReadOnly && (fCurrStBlock != null));
         theMoveStageBlockUp.Enabled = (!IsReadOnly && (fCurrStBlock != null));
         theMoveStageBlockDown.Enabled = (!IsReadOnly && (fCurrStBlock != null));
         // This depends only on selection. It is still hidden when the stage flag is off, because
         // its parent frame, theStagePeriodsFrame, is hidden then.
         theStageBlockHead.Visible = (fCurrStBlock != null);
         // ДСВ
         theDsvsFrame.Visible = isDsv;
         theAddDsvEntry.Enabled = !IsReadOnly;
         theDeleteDsvEntry.Enabled = (!IsReadOnly && (fCurrDsvEntry != null));
         theDsvEntry.Visible = (fCurrDsvEntry != null);
         theSelectDsvOrder.Visible = (!IsReadOnly && (fCurrDsvEntry != null));
      }

      /// <summary>
      /// является ли документ корректирующим. Т.е. первичным он не является.
      /// </summary>
      /// <returns>true, если документ корректирующий</returns>
      private bool IsCorrection()
      {
         // Null-safe: returns false when there is no record or no document, otherwise whatever the
         // document's IsCorrection reports.
         return ((Record != null) && (Record.Doc != null) && (Record.Doc.IsCorrection()));
      }

      /// <summary>
      /// выгружается ли файл с ТД для тек. документа
      /// </summary>
      /// <returns>true, если выгружается.</returns>
      private bool IsSzvTd()
      {
         // Returns the record's IsSzvTd flag, but false when the record or its document is
         // missing.
         return (Record != null) && (Record.Doc != null) && (Record.IsSzvTd);
      }



      /// <summary>
      /// Текущий чек бокс изменил значение выбора.
      /// </summary>
      /// <param name="sender">Объект, инициировавший событие.</param>
      /// <param name="e">Объект аргументов события.</param>
      private void theIsCancelling_CheckedChanged(object sender, EventArgs e)
      {
         // Recomputes every control's state instead of touching a single control.
         RefreshControls();
      }

      /// <summary>
      /// Заполнить справочник гражданства.
      /// </summary>
      private void PopulateCitizenship()
      {
         // ValueMember is Id, so the record's CitizenshipID, bound in the designer, stores the Id
         // of the chosen entry.
         theCitizenship.Properties.DataSource = CountriesDict.GetAllCitizenships();
         theCitizenship.Properties.ValueMember = "Id";
         // Отображать в Выпадающем списке будет только наименование страны
         theCitizenship.Properties.DisplayMember = "ShortName";
      }

      /// <summary>
      /// Заполнить статус зл.
      /// </summary>
      private void PopulateStatusCode()
      {
         // The first entry has a null key and empty text, which lets the user pick no status. Both
         // ValueMember and DisplayMember are Key, so the closed editor shows the code, while the
         // popup columns set in the designer show Key and Value.
         var list = new List<KeyValuePair<string, string>>
         {
            new KeyValuePair<string, string>(null,""),
            new KeyValuePair<string, string>("ГРФ","Граждане Российской Федерации"),
            new KeyValuePair<string, string>("ПЖИГ","Иностранные граждане, постоянно проживающие в РФ"),
            new KeyValuePair<string, string>("ВЖИГ","Иностранные граждане, временно проживающие в РФ"),
            new KeyValuePair<string, string>("ВПИГ","Иностранные граждане, временно пребывающие в РФ"),
            new KeyValuePair<string, string>("ВКС","Иностранные граждане - высококвалифицированные специалисты"),
            new KeyValuePair<string, string>("МДИГ","Иностранные граждане, подлежащие ОПС и (или) ОСС в соотв. с международными договорами РФ"),
         };

         theStatusCode.Properties.DataSource = list;
         theStatusCode.Properties.ValueMember = "Key";
         theStatusCode.Properties.DisplayMember = "Key";
      }

      /// <summary>
      /// Заполнить статус заявления.
      /// </summary>
      private void PopulateAppStatus()
      {
         // The same two-entry list backs both application-status editors. Neither list has an
         // empty entry; a null value shows as blank through the designer's empty NullText.
         var list = new List<KeyValuePair<EnTdAppState, string>>
         {
            new KeyValuePair<EnTdAppState, string>(EnTdAppState.Applied,"подано"),
            new KeyValuePair<EnTdAppState, string>(EnTdAppState.Cancelled,"отменено"),
         };

         theContAppStatus.Properties.DataSource = list;
         theContAppStatus.Properties.ValueMember = "Key";
         theContAppStatus.Properties.DisplayMember = "Value";

         theGetAppStatus.Properties.DataSource = list;
         theGetAppStatus.Properties.ValueMember = "Key";
         theGetAppStatus.Properties.DisplayMember = "Value";
      }

      /// <summary>
      /// Вызывается после изменения выбранной записи по ТД.
      /// </summary>
      private void OnTdEventSelectionChanged()
      {
         // A row counts as current only when exactly one row is selected, it is a TdEventRec, and
         // its EvRecType is Event or Cancel. Every other case falls through to the reset below.
         bool success = false;
         if (DxGridUtils.IsOneRowSelected(theEventsView))
         {
            var curr = DxGridUtils.GetSelectedRowObject(theEventsView) as TdEventRec;
            // fCurrEvent is assigned before the type is checked. An unmatched EvRecType is cleared
            // again by the reset block.
            fCurrEvent = curr;
            if (curr != null)
            {
               switch (curr.EvRecType)
               {
                  case EnEfsTdRecType.Event:
                     theTdEvent.Record = fCurrEvent;
                     // The inactive editor is detached explicitly, so switching from an event to a
                     // cancel row does not leave the previous row in the hidden editor.
                     theTdEventCancel.Record = null;
                     success = true;
                     break;
                  case EnEfsTdRecType.Cancel:
                     theTdEvent.Record = null;
                     theTdEventCancel.Record = fCurrEvent;
                     success = true;
                     break;
               }
            }
         }
         // Reset path: with no usable row, both editors are detached and fCurrEvent is cleared,
         // which disables delete and move in RefreshControls.
         if (!success)
         {
            fCurrEvent = null;
            theTdEvent.Record = null;
            theTdEventCancel.Record = null;
         }
         //
         //
         // обязательно в конце
         RefreshControls();
      }


      /// <summary>
      /// Событие происходит при нажатии кнопки добавления сведений о мероприятии.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theAddEvent_Click(object sender, EventArgs e)
      {
         // Every list-changing handler returns early in read-only mode or without a record. The
         // buttons' enabled state alone is not relied on.
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // The grid creates the new object. It is fetched through NewItemRowHandle so fields can
         // be filled in before UpdateCurrentRow commits the row to the bound list.
         theEventsView.AddNewRow();
         var item = theEventsView.GetRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle) as TdEventRec;
         if (item != null)
         {
            // A new event gets a fresh lower-case GUID string as its Uuid. If the new row is not a
            // TdEventRec, it is still committed, just without these defaults.
            item.Uuid = Guid.NewGuid().ToString().ToLowerInvariant();
            item.EvRecType = EnEfsTdRecType.Event;
         }
         theEventsView.UpdateCurrentRow();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки добавления отмены сведений о мероприятии.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theAddEventCancel_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         theEventsView.AddNewRow();
         var item = theEventsView.GetRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle) as TdEventRec;
         if (item != null)
         {
            // A cancel row gets an empty Uuid. Its own identifier goes into CancellerGuid instead.
            item.Uuid = "";
            item.CancellerGuid = Guid.NewGuid().ToString().ToLowerInvariant();
            item.EvRecType = EnEfsTdRecType.Cancel;
         }
         theEventsView.UpdateCurrentRow();
      }

      /// <summary>
      /// Происходит при изменении текущей строки в списке событий по ТД.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theEventsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
      {
         // Only focus changes drive the child editors. The SelectionChanged handlers are wired in
         // the designer but have empty bodies.
         OnTdEventSelectionChanged();
      }

      /// <summary>
      /// Происходит при изменении набора выбранных строк в списке событий по ТД.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theEventsView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
      {
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки удаления текущей записи о ТД.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theDeleteEvent_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // The row handle is captured before the confirmation dialog opens, and that same handle
         // is deleted after the user confirms.
         var rowIndex = DxGridUtils.GetSelectedRowHandle(theEventsView);
         var curr = DxGridUtils.GetSelectedRowObject(theEventsView) as TdEventRec;
         if (curr == null)
         {
            return;
         }
         string objName;
		 switch (curr.EvRecType)
         {
            case EnEfsTdRecType.Event:
               // For an ordinary event, the prompt names the row by its date and by the kind name
               // from EfsDicts. Cancel rows and unknown types get fixed wording.
               objName = "запись о мероприятии \"" + ((curr.EvDate.ToRussString() + " " + EfsDicts.GetSzvTdEventKindName(curr.Kind, false))) + "\"";
               break;
            case EnEfsTdRecType.Cancel:
               objName = "запись об отмене мероприятия";
               break;
            default:
               objName = "запись";
               break;
         }
         if (!OiDialogs.YesNoMsgBox("Удалить  " + objName + " из списка?", "Удаление записи", MessageBoxDefaultButton.Button1))
         {
            return;
         }
         // After deletion, the selection handler rebinds the editors to whichever row the grid
         // focuses next, or clears them if the list is empty.
         theEventsView.DeleteRow(rowIndex);
         OnTdEventSelectionChanged();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки сдвига записи о ТД вверх.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theMoveEventUp_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Sorting is disabled in the designer, so moving a grid row by one position changes the
         // order of the bound list itself.
         DxGridUtils.ShiftSelectedRowBy(theEventsView, -1);
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки сдвига записи о ТД вниз.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theMoveEventDown_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Same as moving up, with a shift of +1.
         DxGridUtils.ShiftSelectedRowBy(theEventsView, 1);
      }



      /// <summary>
      /// Событие происходит при нажатии кнопки добавления сведений о страховом стаже.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theAddStageBlock_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // New stage blocks start as CorrType Source for the current calendar year, set on the
         // uncommitted row before UpdateCurrentRow.
         theStBlocksView.AddNewRow();
         var item = theStBlocksView.GetRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle) as StBlockRec;
         if (item != null)
         {
            item.CorrType = PfrCorrType.Source;
            item.PeriodYear = DateTime.Today.Year;
         }
         theStBlocksView.UpdateCurrentRow();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки удаления текущего блока стажа.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theDeleteStageBlock_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         var rowIndex = DxGridUtils.GetSelectedRowHandle(theStBlocksView);
         var curr = DxGridUtils.GetSelectedRowObject(theStBlocksView) as StBlockRec;
         if (curr == null)
         {
            return;
         }
         // Builds the prompt from PeriodYear, CorrType and CorrYear, with 0 treated as a missing
         // year. For example, year Y with Correcting and CorrYear 0 gives "сведения о страховом
         // стаже Y, корректирующая за (год не указан)".
         string objName = "сведения о страховом стаже";
         if (curr.PeriodYear != 0)
         {
            objName += (" " + curr.PeriodYear.ToString() + ", ");
         }
         else
         {
            objName += ", год не указан, ";
         }
         if (curr.CorrType == PfrCorrType.Correcting)
         {
            objName += "корректирующая за ";
            if (curr.CorrYear != 0)
            {
               objName += curr.CorrYear.ToString();
            }
            else
            {
               objName += "(год не указан)";
            }
         }
         else if (curr.CorrType == PfrCorrType.Cancelling)
         {
            objName += "отменяющая за ";
            if (curr.CorrYear != 0)
            {
               objName += curr.CorrYear.ToString();
            }
            else
            {
               objName += "(год не указан)";
            }
         }
         else
         {
            // Any other correction type is described by its name from PfrCommonDicts, without a
            // correction year.
            objName += PfrCommonDicts.GetCorrTypeName(curr.CorrType);
         }
         if (!OiDialogs.YesNoMsgBox("Удалить " + objName + " из списка?", "Удаление записи", MessageBoxDefaultButton.Button1))
         {
            return;
         }
         // Same delete-then-reselect order as for events, so the head and block editors never keep
         // a deleted block.
         theStBlocksView.DeleteRow(rowIndex);
         OnStBlocksSelectionChanged();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки сдвига блока стажа вверх.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theMoveStageBlockUp_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Shifts the focused stage block one place up in the bound list.
         DxGridUtils.ShiftSelectedRowBy(theStBlocksView, -1);
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки сдвига блока стажа вниз.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theMoveStageBlockDown_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Shifts the focused stage block one place down in the bound list.
         DxGridUtils.ShiftSelectedRowBy(theStBlocksView, 1);
      }

      /// <summary>
      /// Происходит при изменении текущей строки в списке текушихб блоков стажа.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theStBlocksView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
      {
         // A focus change in the stage grid rebinds both stage child editors.
         OnStBlocksSelectionChanged();
      }

      /// <summary>
      /// Происходит при изменении набора выбранных строк в списке блоков стажа.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theStBlocksView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
      {
      }

      /// <summary>
      /// Вызывается после изменения выбранного блока стажа.
      /// </summary>
      private void OnStBlocksSelectionChanged()
      {
         // Same pattern as the event selection. One StBlockRec feeds both the head editor and the
         // block editor, so they always show the same block.
         bool success = false;
         if (DxGridUtils.IsOneRowSelected(theStBlocksView))
         {
            var curr = DxGridUtils.GetSelectedRowObject(theStBlocksView) as StBlockRec;
            fCurrStBlock = curr;
            if (curr != null)
            {
               theStageBlockHead.Record = fCurrStBlock;
               theStageBlock.Record = fCurrStBlock;
               success = true;
            }
         }
         if (!success)
         {
            // Reset path: clears the field and both editors together, which also hides the head
            // through RefreshControls.
            fCurrStBlock = null;
            theStageBlockHead.Record = null;
            theStageBlock.Record = null;
         }
         //
         //
         // обязательно в конце
         RefreshControls();
      }

      /// <summary>
      /// Вызывается после изменения актуальной даты (года).
      /// </summary>
      /// <param name="sender">Объект, инициировавший событие.</param>
      /// <param name="e">Объект аргументов события.</param>
      private void StBlockHeadBox_ActualDateChanged(object sender, EventArgs e)
      {
         // Forwards the head's selected date to the block editor, so the two child boxes stay in
         // step without holding references to each other.
         theStageBlock.SetActualDate(theStageBlockHead.GetSelectedActualDate());
      }



      /// <summary>
      /// Builds the DSV order cache from the volume's document context. Returns null when there is
      /// no record, no Volume or no DocContext, and callers must handle that null.
      /// </summary>
      private DsvOrdersCache GetDsvCache()
      {
         if ((Record == null) || (this.Volume == null) || (this.Volume.DocContext == null))
         {
            return null;
         }
         return DsvOrdersCache.GetOrdersFromDocContext(this.Volume.DocContext);
      }

      /// <summary>
      /// Происходит при изменении текущей строки в списке перечислений ДСВ.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theDsvEntriesView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
      {
         // A focus change in the DSV grid rebinds the DSV entry editor.
         OnDsvEntriesSelectionChanged();
      }

      /// <summary>
      /// Вызывается после изменения выбранной записи о перечислении ДСВ.
      /// </summary>
      private void OnDsvEntriesSelectionChanged()
      {
         // Same single-row selection pattern as events and stage blocks, applied to DsvEntryRec
         // rows.
         bool success = false;
         if (DxGridUtils.IsOneRowSelected(theDsvEntriesView))
         {
            var curr = DxGridUtils.GetSelectedRowObject(theDsvEntriesView) as DsvEntryRec;
            fCurrDsvEntry = curr;
            if (curr != null)
            {
               theDsvEntry.Record = fCurrDsvEntry;
               success = true;
            }
         }
         if (!success)
         {
            // Reset path: clears the current entry and detaches the editor, which hides it and the
            // re-select button.
            fCurrDsvEntry = null;
            theDsvEntry.Record = null;
         }
         //
         //
         // обязательно в конце
         RefreshControls();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки добавления платежного поручения.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theAddDsvEntry_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Without a cache there is nothing to pick from, so adding does nothing and shows no
         // message.
         if (fDsvCache == null)
         {
            return;
         }
         var list = fDsvCache.GetList();
         // The OrderIDs already in the list are passed to the picker as its ignore list.
         var ignore = Record.DsvEntries.Select(x => x.OrderID).ToList();
         var newId = SelectDsvOrderForm.Execute(list, ignore, null);
         // A null or empty result means the picker was left without a choice, and no row is added.
         if (newId.IsNullOrEmpty())
         {
            return;
         }

         theDsvEntriesView.AddNewRow();
         var item = theDsvEntriesView.GetRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle) as DsvEntryRec;
         if (item != null)
         {
            // The new entry gets the picked OrderID and the current cache before the row is
            // committed.
            item.OrderID = newId;
            item.SetDsvCache(fDsvCache);
         }
         theDsvEntriesView.UpdateCurrentRow();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки удаления текущего перечисления ДСВ.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theDeleteDsvEntry_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Row handle and row object are read before the dialog opens; a null object cancels
         // silently.
         var rowIndex = DxGridUtils.GetSelectedRowHandle(theDsvEntriesView);
         var curr = DxGridUtils.GetSelectedRowObject(theDsvEntriesView) as DsvEntryRec;
         if (curr == null)
         {
            return;
         }
         // The prompt names the entry by its order number and date, through SafeToString.
         string objName = "уплату по платежному поручению № " + curr.ROrderNum + " от " + curr.ROrderDate.SafeToString();
         if (!OiDialogs.YesNoMsgBox("Удалить " + objName + " из списка?", "Удаление сведений об уплате", MessageBoxDefaultButton.Button1))
         {
            return;
         }
         // Deletes the confirmed row, then rebinds the DSV editor to the newly focused row.
         theDsvEntriesView.DeleteRow(rowIndex);
         OnDsvEntriesSelectionChanged();
      }

      /// <summary>
      /// Событие происходит при нажатии кнопки "Выбрать другое..." для выбора платежного поручения из справочника.
      /// </summary>
      /// <param name="sender">Объект, для которого определен метод-обработчик.</param>
      /// <param name="e">Данные события.</param>
      private void theSelectDsvOrder_Click(object sender, EventArgs e)
      {
         if (IsReadOnly || (Record == null))
         {
            return;
         }
         // Re-selecting needs a focused entry and a cache. Otherwise it returns without a message.
         if (fCurrDsvEntry == null)
         {
            return;
         }
         if (fDsvCache == null)
         {
            return;
         }

         var list = fDsvCache.GetList();
         // Unlike adding, no ignore list is passed here.
         var newId = SelectDsvOrderForm.Execute(list, null, null);
         if (newId.IsNullOrEmpty())
         {
            return;
         }

         // After OrderID changes, the entry is notified and its grid row is redrawn, so the order
         // columns (VOrderNum, VOrderDate and others) show the new order without rebinding the
         // whole list.
         fCurrDsvEntry.OrderID = newId;
         fCurrDsvEntry.NotifyOrderIDChanged();
         DxGridUtils.RefreshRowByRowObject(theDsvEntriesView, fCurrDsvEntry);
      }



      #region Component Designer generated code

      /// <summary>
      /// Owns the binding sources created in InitializeComponent. It is disposed only from
      /// Dispose(true).
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Builds the four tab pages. Editors bind EditValue to RootRec properties through
      /// theRecordBS and ReadOnly to IsReadOnly through theControlBS. The three list grids are
      /// non-editable, with sorting, filtering and grouping turned off, so grid order matches list
      /// order.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootBox));
         this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
         this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
         this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
         this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
         this.theTabCommon = new DevExpress.XtraBars.Navigation.TabNavigationPage();
         this.theFormPresence = new DevExpress.XtraEditors.GroupControl();
         this.theIsDsv = new DevExpress.XtraEditors.CheckEdit();
         this.theIsSzvStage = new DevExpress.XtraEditors.CheckEdit();
         this.theIsSzvTd = new DevExpress.XtraEditors.CheckEdit();
         this.thePersonFrame = new DevExpress.XtraEditors.GroupControl();
         this.theLSbdYear = new DevExpress.XtraEditors.LabelControl();
         this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.theSbdYear = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
         this.theLSbdMonth = new DevExpress.XtraEditors.LabelControl();
         this.theSbdMonth = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.theLSbdDay = new DevExpress.XtraEditors.LabelControl();
         this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit();
         this.theSbdDay = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.theIsSbd = new DevExpress.XtraEditors.CheckEdit();
         this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
         this.theStatusCode = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
         this.theViewOfStatusCode = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColOfStatusCode_Id = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColOfStatusCode_Name = new DevExpress.XtraGrid.Columns.GridColumn();
         this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
         this.theBirthDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
         this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
         this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theOptionsFrame = new DevExpress.XtraEditors.GroupControl();
         this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
         this.theTabTd = new DevExpress.XtraBars.Navigation.TabNavigationPage();
         this.theTdEvent = new TdEventBox();
         this.theMoveEventDown = new DevExpress.XtraEditors.SimpleButton();
         this.theMoveEventUp = new DevExpress.XtraEditors.SimpleButton();
         this.theAddEventCancel = new DevExpress.XtraEditors.SimpleButton();
         this.theDeleteEvent = new DevExpress.XtraEditors.SimpleButton();
         this.theAddEvent = new DevExpress.XtraEditors.SimpleButton();
         this.theEventsFrame = new DevExpress.XtraEditors.GroupControl();
         this.theEventsList = new DevExpress.XtraGrid.GridControl();
         this.theEventsView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColEvRecType = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvDate = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvDesrc = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvDivision = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvFunc = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvDism = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColEvBasis = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theGetAppFrame = new DevExpress.XtraEditors.GroupControl();
         this.theGetAppStatus = new DevExpress.XtraEditors.GridLookUpEdit();
         this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
         this.theGetAppDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
         this.theContAppFrame = new DevExpress.XtraEditors.GroupControl();
         this.theContAppStatus = new DevExpress.XtraEditors.GridLookUpEdit();
         this.theCorrTypeView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
         this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
         this.theContAppDate = new DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit();
         this.theIsSzvTd2 = new DevExpress.XtraEditors.CheckEdit();
         this.theTdEventCancel = new TdEventCancelBox();
         this.theTabStage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
         this.theStageBlock = new StBlockBox();
         this.theStagePeriodsFrame = new DevExpress.XtraEditors.GroupControl();
         this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
         this.theStageBlockHead = new StBlockHead();
         this.theMoveStageBlockDown = new DevExpress.XtraEditors.SimpleButton();
         this.theMoveStageBlockUp = new DevExpress.XtraEditors.SimpleButton();
         this.theDeleteStageBlock = new DevExpress.XtraEditors.SimpleButton();
         this.theAddStageBlock = new DevExpress.XtraEditors.SimpleButton();
         this.theStBlocksList = new DevExpress.XtraGrid.GridControl();
         this.theStBlocksView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theIsSzvStage2 = new DevExpress.XtraEditors.CheckEdit();
         this.theTabDsv = new DevExpress.XtraBars.Navigation.TabNavigationPage();
         this.theSelectDsvOrder = new DevExpress.XtraEditors.SimpleButton();
         this.theDsvEntry = new DsvEntryBox();
         this.theIsDsv2 = new DevExpress.XtraEditors.CheckEdit();
         this.theDsvsFrame = new DevExpress.XtraEditors.GroupControl();
         this.theDeleteDsvEntry = new DevExpress.XtraEditors.SimpleButton();
         this.theAddDsvEntry = new DevExpress.XtraEditors.SimpleButton();
         this.theDsvEntriesList = new DevExpress.XtraGrid.GridControl();
         this.theDsvEntriesView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
         this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
         ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
         this.theTab.SuspendLayout();
         this.theTabCommon.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theFormPresence)).BeginInit();
         this.theFormPresence.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theIsDsv.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvStage.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvTd.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).BeginInit();
         this.thePersonFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdYear.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdMonth.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdDay.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSbd.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStatusCode.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).BeginInit();
         this.theOptionsFrame.SuspendLayout();
         this.theTabTd.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theEventsFrame)).BeginInit();
         this.theEventsFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theEventsList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theEventsView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppFrame)).BeginInit();
         this.theGetAppFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppStatus.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppDate.Properties.CalendarTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppDate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppFrame)).BeginInit();
         this.theContAppFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppStatus.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppDate.Properties.CalendarTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppDate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvTd2.Properties)).BeginInit();
         this.theTabStage.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theStagePeriodsFrame)).BeginInit();
         this.theStagePeriodsFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStBlocksList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStBlocksView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvStage2.Properties)).BeginInit();
         this.theTabDsv.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theIsDsv2.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theDsvsFrame)).BeginInit();
         this.theDsvsFrame.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theDsvEntriesList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theDsvEntriesView)).BeginInit();
         this.SuspendLayout();
         // 
         // theRecordBS
         // 
         this.theRecordBS.DataSource = typeof(RootRec);
         // 
         // theControlBS
         // 
         this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
         // 
         // theInn
         // 
         this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theInn.Location = new System.Drawing.Point(171, 64);
         this.theInn.Name = "theInn";
         this.theInn.Size = new System.Drawing.Size(135, 20);
         this.theInn.TabIndex = 4;
         // 
         // labelControl6
         // 
         this.labelControl6.Appearance.Options.UseTextOptions = true;
         this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl6.Location = new System.Drawing.Point(4, 67);
         this.labelControl6.Name = "labelControl6";
         this.labelControl6.Size = new System.Drawing.Size(161, 13);
         this.labelControl6.TabIndex = 48;
         this.labelControl6.Text = "ИНН:";
         // 
         // theTab
         // 
         this.theTab.Controls.Add(this.theTabCommon);
         this.theTab.Controls.Add(this.theTabTd);
         this.theTab.Controls.Add(this.theTabStage);
         this.theTab.Controls.Add(this.theTabDsv);
         this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
         this.theTab.Location = new System.Drawing.Point(0, 0);
         this.theTab.Name = "theTab";
         this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theTabCommon,
            this.theTabTd,
            this.theTabStage,
            this.theTabDsv});
         this.theTab.RegularSize = new System.Drawing.Size(1093, 858);
         this.theTab.SelectedPage = this.theTabCommon;
         this.theTab.Size = new System.Drawing.Size(1093, 858);
         this.theTab.TabIndex = 56;
         this.theTab.Text = "tabPane1";
         // 
         // theTabCommon
         // 
         this.theTabCommon.Caption = "Общие сведения";
         this.theTabCommon.Controls.Add(this.theFormPresence);
         this.theTabCommon.Controls.Add(this.thePersonFrame);
         this.theTabCommon.Controls.Add(this.theOptionsFrame);
         this.theTabCommon.Name = "theTabCommon";
         this.theTabCommon.Size = new System.Drawing.Size(1075, 813);
         // 
         // theFormPresence
         // 
         this.theFormPresence.Controls.Add(this.theIsDsv);
         this.theFormPresence.Controls.Add(this.theIsSzvStage);
         this.theFormPresence.Controls.Add(this.theIsSzvTd);
         this.theFormPresence.Location = new System.Drawing.Point(3, 189);
         this.theFormPresence.Name = "theFormPresence";
         this.theFormPresence.Size = new System.Drawing.Size(667, 136);
         this.theFormPresence.TabIndex = 78;
         this.theFormPresence.Text = "Присутствующие сведения";
         // 
         // theIsDsv
         // 
         this.theIsDsv.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsDsv.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsDsv", true));
         this.theIsDsv.Enabled = false;
         this.theIsDsv.Location = new System.Drawing.Point(17, 95);
         this.theIsDsv.Name = "theIsDsv";
         this.theIsDsv.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsDsv.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsDsv.Properties.Caption = "Перечисления ДСВ";
         this.theIsDsv.Size = new System.Drawing.Size(289, 19);
         this.theIsDsv.TabIndex = 14;
         // 
         // theIsSzvStage
         // 
         this.theIsSzvStage.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsSzvStage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsSzvStage", true));
         this.theIsSzvStage.Location = new System.Drawing.Point(17, 65);
         this.theIsSzvStage.Name = "theIsSzvStage";
         this.theIsSzvStage.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsSzvStage.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsSzvStage.Properties.Caption = "Страховой стаж (СЗВ-СТАЖ)";
         this.theIsSzvStage.Size = new System.Drawing.Size(289, 19);
         this.theIsSzvStage.TabIndex = 13;
         // 
         // theIsSzvTd
         // 
         this.theIsSzvTd.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsSzvTd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsSzvTd", true));
         this.theIsSzvTd.Location = new System.Drawing.Point(17, 35);
         this.theIsSzvTd.Name = "theIsSzvTd";
         this.theIsSzvTd.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsSzvTd.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsSzvTd.Properties.Caption = "Трудовая деятельность (СЗВ-ТД)";
         this.theIsSzvTd.Size = new System.Drawing.Size(289, 19);
         this.theIsSzvTd.TabIndex = 12;
         // 
         // thePersonFrame
         // 
         this.thePersonFrame.Controls.Add(this.theLSbdYear);
         this.thePersonFrame.Controls.Add(this.theSurname);
         this.thePersonFrame.Controls.Add(this.theSbdYear);
         this.thePersonFrame.Controls.Add(this.labelControl7);
         this.thePersonFrame.Controls.Add(this.theLSbdMonth);
         this.thePersonFrame.Controls.Add(this.labelControl6);
         this.thePersonFrame.Controls.Add(this.theSbdMonth);
         this.thePersonFrame.Controls.Add(this.theInn);
         this.thePersonFrame.Controls.Add(this.theLSbdDay);
         this.thePersonFrame.Controls.Add(this.theSnils);
         this.thePersonFrame.Controls.Add(this.theSbdDay);
         this.thePersonFrame.Controls.Add(this.thePatronymic);
         this.thePersonFrame.Controls.Add(this.theIsSbd);
         this.thePersonFrame.Controls.Add(this.theName);
         this.thePersonFrame.Controls.Add(this.theStatusCode);
         this.thePersonFrame.Controls.Add(this.labelControl4);
         this.thePersonFrame.Controls.Add(this.labelControl1);
         this.thePersonFrame.Controls.Add(this.labelControl8);
         this.thePersonFrame.Controls.Add(this.labelControl14);
         this.thePersonFrame.Controls.Add(this.theBirthDate);
         this.thePersonFrame.Controls.Add(this.theCitizenship);
         this.thePersonFrame.Location = new System.Drawing.Point(3, 0);
         this.thePersonFrame.Name = "thePersonFrame";
         this.thePersonFrame.ShowCaption = false;
         this.thePersonFrame.Size = new System.Drawing.Size(667, 175);
         this.thePersonFrame.TabIndex = 77;
         this.thePersonFrame.Text = "groupControl1";
         // 
         // theLSbdYear
         // 
         this.theLSbdYear.Appearance.Options.UseTextOptions = true;
         this.theLSbdYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.theLSbdYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
         this.theLSbdYear.Location = new System.Drawing.Point(552, 93);
         this.theLSbdYear.Name = "theLSbdYear";
         this.theLSbdYear.Size = new System.Drawing.Size(31, 13);
         this.theLSbdYear.TabIndex = 94;
         this.theLSbdYear.Text = "год:";
         // 
         // theSurname
         // 
         this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
         this.theSurname.Location = new System.Drawing.Point(171, 12);
         this.theSurname.Name = "theSurname";
         this.theSurname.Size = new System.Drawing.Size(135, 20);
         this.theSurname.TabIndex = 0;
         // 
         // theSbdYear
         // 
         this.theSbdYear.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theSbdYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SbdYear", true));
         this.theSbdYear.Location = new System.Drawing.Point(589, 90);
         this.theSbdYear.Name = "theSbdYear";
         this.theSbdYear.Size = new System.Drawing.Size(35, 20);
         this.theSbdYear.TabIndex = 9;
         // 
         // labelControl7
         // 
         this.labelControl7.Appearance.Options.UseTextOptions = true;
         this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl7.Location = new System.Drawing.Point(4, 41);
         this.labelControl7.Name = "labelControl7";
         this.labelControl7.Size = new System.Drawing.Size(161, 13);
         this.labelControl7.TabIndex = 50;
         this.labelControl7.Text = "Страховой номер (СНИЛС):";
         // 
         // theLSbdMonth
         // 
         this.theLSbdMonth.Appearance.Options.UseTextOptions = true;
         this.theLSbdMonth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.theLSbdMonth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
         this.theLSbdMonth.Location = new System.Drawing.Point(466, 93);
         this.theLSbdMonth.Name = "theLSbdMonth";
         this.theLSbdMonth.Size = new System.Drawing.Size(39, 13);
         this.theLSbdMonth.TabIndex = 93;
         this.theLSbdMonth.Text = "месяц:";
         // 
         // theSbdMonth
         // 
         this.theSbdMonth.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theSbdMonth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SbdMonth", true));
         this.theSbdMonth.Location = new System.Drawing.Point(511, 90);
         this.theSbdMonth.Name = "theSbdMonth";
         this.theSbdMonth.Size = new System.Drawing.Size(35, 20);
         this.theSbdMonth.TabIndex = 8;
         // 
         // theLSbdDay
         // 
         this.theLSbdDay.Appearance.Options.UseTextOptions = true;
         this.theLSbdDay.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.theLSbdDay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
         this.theLSbdDay.Location = new System.Drawing.Point(388, 93);
         this.theLSbdDay.Name = "theLSbdDay";
         this.theLSbdDay.Size = new System.Drawing.Size(31, 13);
         this.theLSbdDay.TabIndex = 92;
         this.theLSbdDay.Text = "день:";
         // 
         // theSnils
         // 
         this.theSnils.CausesValidation = false;
         this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true));
         this.theSnils.Location = new System.Drawing.Point(171, 38);
         this.theSnils.Name = "theSnils";
         this.theSnils.Size = new System.Drawing.Size(135, 20);
         this.theSnils.TabIndex = 3;
         // 
         // theSbdDay
         // 
         this.theSbdDay.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theSbdDay.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SbdDay", true));
         this.theSbdDay.Location = new System.Drawing.Point(425, 90);
         this.theSbdDay.Name = "theSbdDay";
         this.theSbdDay.Size = new System.Drawing.Size(35, 20);
         this.theSbdDay.TabIndex = 7;
         // 
         // thePatronymic
         // 
         this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.thePatronymic.Location = new System.Drawing.Point(453, 12);
         this.thePatronymic.Name = "thePatronymic";
         this.thePatronymic.Size = new System.Drawing.Size(135, 20);
         this.thePatronymic.TabIndex = 2;
         // 
         // theIsSbd
         // 
         this.theIsSbd.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsSbd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsSbd", true));
         this.theIsSbd.Location = new System.Drawing.Point(316, 90);
         this.theIsSbd.Name = "theIsSbd";
         this.theIsSbd.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsSbd.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsSbd.Properties.Caption = "особая";
         this.theIsSbd.Size = new System.Drawing.Size(69, 19);
         this.theIsSbd.TabIndex = 6;
         // 
         // theName
         // 
         this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theName.Location = new System.Drawing.Point(312, 12);
         this.theName.Name = "theName";
         this.theName.Size = new System.Drawing.Size(135, 20);
         this.theName.TabIndex = 1;
         // 
         // theStatusCode
         // 
         this.theStatusCode.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theStatusCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "StatusCode", true));
         this.theStatusCode.EditValue = "";
         this.theStatusCode.Location = new System.Drawing.Point(171, 142);
         this.theStatusCode.Name = "theStatusCode";
         this.theStatusCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theStatusCode.Properties.NullText = "";
         this.theStatusCode.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
         this.theStatusCode.Properties.ShowClearButton = false;
         this.theStatusCode.Properties.ShowFooter = false;
         this.theStatusCode.Properties.View = this.theViewOfStatusCode;
         this.theStatusCode.Size = new System.Drawing.Size(135, 20);
         this.theStatusCode.TabIndex = 11;
         // 
         // theViewOfStatusCode
         // 
         this.theViewOfStatusCode.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfStatusCode_Id,
            this.theColOfStatusCode_Name});
         this.theViewOfStatusCode.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
         this.theViewOfStatusCode.Name = "theViewOfStatusCode";
         this.theViewOfStatusCode.OptionsFind.FindDelay = 200;
         this.theViewOfStatusCode.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theViewOfStatusCode.OptionsView.ShowColumnHeaders = false;
         this.theViewOfStatusCode.OptionsView.ShowGroupPanel = false;
         this.theViewOfStatusCode.OptionsView.ShowIndicator = false;
         // 
         // theColOfStatusCode_Id
         // 
         this.theColOfStatusCode_Id.Caption = "gridColumn1";
         this.theColOfStatusCode_Id.FieldName = "Key";
         this.theColOfStatusCode_Id.Name = "theColOfStatusCode_Id";
         this.theColOfStatusCode_Id.Visible = true;
         this.theColOfStatusCode_Id.VisibleIndex = 0;
         this.theColOfStatusCode_Id.Width = 40;
         // 
         // theColOfStatusCode_Name
         // 
         this.theColOfStatusCode_Name.Caption = "gridColumn2";
         this.theColOfStatusCode_Name.FieldName = "Value";
         this.theColOfStatusCode_Name.Name = "theColOfStatusCode_Name";
         this.theColOfStatusCode_Name.Visible = true;
         this.theColOfStatusCode_Name.VisibleIndex = 1;
         this.theColOfStatusCode_Name.Width = 360;
         // 
         // labelControl4
         // 
         this.labelControl4.Appearance.Options.UseTextOptions = true;
         this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl4.Location = new System.Drawing.Point(4, 15);
         this.labelControl4.Name = "labelControl4";
         this.labelControl4.Size = new System.Drawing.Size(161, 13);
         this.labelControl4.TabIndex = 45;
         this.labelControl4.Text = "Фамилия, имя, отчество:";
         // 
         // labelControl1
         // 
         this.labelControl1.Appearance.Options.UseTextOptions = true;
         this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl1.Location = new System.Drawing.Point(4, 145);
         this.labelControl1.Name = "labelControl1";
         this.labelControl1.Size = new System.Drawing.Size(161, 13);
         this.labelControl1.TabIndex = 72;
         this.labelControl1.Text = "Статус ЗЛ:";
         // 
         // labelControl8
         // 
         this.labelControl8.Appearance.Options.UseTextOptions = true;
         this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl8.Location = new System.Drawing.Point(44, 93);
         this.labelControl8.Name = "labelControl8";
         this.labelControl8.Size = new System.Drawing.Size(121, 13);
         this.labelControl8.TabIndex = 53;
         this.labelControl8.Text = "Дата рождения:";
         // 
         // labelControl14
         // 
         this.labelControl14.Appearance.Options.UseTextOptions = true;
         this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl14.Location = new System.Drawing.Point(4, 119);
         this.labelControl14.Name = "labelControl14";
         this.labelControl14.Size = new System.Drawing.Size(161, 13);
         this.labelControl14.TabIndex = 54;
         this.labelControl14.Text = "Гражданство:";
         // 
         // theBirthDate
         // 
         this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theBirthDate.EditValue = null;
         this.theBirthDate.Location = new System.Drawing.Point(171, 90);
         this.theBirthDate.Name = "theBirthDate";
         this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theBirthDate.Size = new System.Drawing.Size(135, 20);
         this.theBirthDate.TabIndex = 5;
         // 
         // theCitizenship
         // 
         this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CitizenshipID", true));
         this.theCitizenship.Location = new System.Drawing.Point(171, 116);
         this.theCitizenship.Name = "theCitizenship";
         this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theCitizenship.Properties.NullText = "";
         this.theCitizenship.Properties.ShowClearButton = false;
         this.theCitizenship.Properties.ShowFooter = false;
         this.theCitizenship.Properties.View = this.theViewOfCitizenship;
         this.theCitizenship.Size = new System.Drawing.Size(276, 20);
         this.theCitizenship.TabIndex = 10;
         // 
         // theViewOfCitizenship
         // 
         this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
         this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
         this.theViewOfCitizenship.Name = "theViewOfCitizenship";
         this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
         this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
         this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
         // 
         // theColOfCitizenship_Id
         // 
         this.theColOfCitizenship_Id.Caption = "Id";
         this.theColOfCitizenship_Id.FieldName = "Id";
         this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
         // 
         // theColOfCitizenship_ShortName
         // 
         this.theColOfCitizenship_ShortName.Caption = "ShortName";
         this.theColOfCitizenship_ShortName.FieldName = "ShortName";
         this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
         this.theColOfCitizenship_ShortName.Visible = true;
         this.theColOfCitizenship_ShortName.VisibleIndex = 0;
         // 
         // theOptionsFrame
         // 
         this.theOptionsFrame.Controls.Add(this.labelControl9);
         this.theOptionsFrame.Location = new System.Drawing.Point(691, 0);
         this.theOptionsFrame.Name = "theOptionsFrame";
         this.theOptionsFrame.ShowCaption = false;
         this.theOptionsFrame.Size = new System.Drawing.Size(667, 175);
         this.theOptionsFrame.TabIndex = 76;
         this.theOptionsFrame.Visible = false;
         // 
         // labelControl9
         // 
         this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Navy;
         this.labelControl9.Appearance.Options.UseFont = true;
         this.labelControl9.Appearance.Options.UseForeColor = true;
         this.labelControl9.Appearance.Options.UseTextOptions = true;
         this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
         this.labelControl9.Location = new System.Drawing.Point(14, 5);
         this.labelControl9.Name = "labelControl9";
         this.labelControl9.Size = new System.Drawing.Size(636, 104);
         this.labelControl9.TabIndex = 0;
         this.labelControl9.Text = resources.GetString("labelControl9.Text");
         // 
         // theTabTd
         // 
         this.theTabTd.Caption = "Трудовая деятельность (СЗВ-ТД)";
         this.theTabTd.Controls.Add(this.theTdEvent);
         this.theTabTd.Controls.Add(this.theMoveEventDown);
         this.theTabTd.Controls.Add(this.theMoveEventUp);
         this.theTabTd.Controls.Add(this.theAddEventCancel);
         this.theTabTd.Controls.Add(this.theDeleteEvent);
         this.theTabTd.Controls.Add(this.theAddEvent);
         this.theTabTd.Controls.Add(this.theEventsFrame);
         this.theTabTd.Controls.Add(this.theGetAppFrame);
         this.theTabTd.Controls.Add(this.theContAppFrame);
         this.theTabTd.Controls.Add(this.theIsSzvTd2);
         this.theTabTd.Controls.Add(this.theTdEventCancel);
         this.theTabTd.Name = "theTabTd";
         this.theTabTd.Size = new System.Drawing.Size(1075, 813);
         // 
         // theTdEvent
         // 
         this.theTdEvent.IsReadOnly = false;
         this.theTdEvent.Location = new System.Drawing.Point(3, 242);
         this.theTdEvent.Name = "theTdEvent";
         this.theTdEvent.ReadOnly = false;
         this.theTdEvent.Size = new System.Drawing.Size(860, 492);
         this.theTdEvent.TabIndex = 20;
         this.theTdEvent.Visible = false;
         // 
         // theMoveEventDown
         // 
         this.theMoveEventDown.Location = new System.Drawing.Point(970, 230);
         this.theMoveEventDown.Name = "theMoveEventDown";
         this.theMoveEventDown.Size = new System.Drawing.Size(90, 31);
         this.theMoveEventDown.TabIndex = 19;
         this.theMoveEventDown.Text = "Вниз";
         this.theMoveEventDown.Click += new System.EventHandler(this.theMoveEventDown_Click);
         // 
         // theMoveEventUp
         // 
         this.theMoveEventUp.Location = new System.Drawing.Point(869, 230);
         this.theMoveEventUp.Name = "theMoveEventUp";
         this.theMoveEventUp.Size = new System.Drawing.Size(90, 31);
         this.theMoveEventUp.TabIndex = 18;
         this.theMoveEventUp.Text = "Вверх";
         this.theMoveEventUp.Click += new System.EventHandler(this.theMoveEventUp_Click);
         // 
         // theAddEventCancel
         // 
         this.theAddEventCancel.Location = new System.Drawing.Point(869, 143);
         this.theAddEventCancel.Name = "theAddEventCancel";
         this.theAddEventCancel.Size = new System.Drawing.Size(191, 31);
         this.theAddEventCancel.TabIndex = 17;
         this.theAddEventCancel.Text = "Добавить отмену мероприятия";
         this.theAddEventCancel.Click += new System.EventHandler(this.theAddEventCancel_Click);
         // 
         // theDeleteEvent
         // 
         this.theDeleteEvent.Location = new System.Drawing.Point(869, 193);
         this.theDeleteEvent.Name = "theDeleteEvent";
         this.theDeleteEvent.Size = new System.Drawing.Size(191, 31);
         this.theDeleteEvent.TabIndex = 2;
         this.theDeleteEvent.Text = "Удалить мероприятие";
         this.theDeleteEvent.Click += new System.EventHandler(this.theDeleteEvent_Click);
         // 
         // theAddEvent
         // 
         this.theAddEvent.Location = new System.Drawing.Point(869, 106);
         this.theAddEvent.Name = "theAddEvent";
         this.theAddEvent.Size = new System.Drawing.Size(191, 31);
         this.theAddEvent.TabIndex = 1;
         this.theAddEvent.Text = "Добавить мероприятие";
         this.theAddEvent.Click += new System.EventHandler(this.theAddEvent_Click);
         // 
         // theEventsFrame
         // 
         this.theEventsFrame.Controls.Add(this.theEventsList);
         this.theEventsFrame.Location = new System.Drawing.Point(3, 106);
         this.theEventsFrame.Name = "theEventsFrame";
         this.theEventsFrame.Size = new System.Drawing.Size(860, 130);
         this.theEventsFrame.TabIndex = 16;
         this.theEventsFrame.Text = "Список сведений по справке";
         // 
         // theEventsList
         // 
         this.theEventsList.Location = new System.Drawing.Point(5, 23);
         this.theEventsList.MainView = this.theEventsView;
         this.theEventsList.Name = "theEventsList";
         this.theEventsList.Size = new System.Drawing.Size(850, 102);
         this.theEventsList.TabIndex = 0;
         this.theEventsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theEventsView});
         // 
         // theEventsView
         // 
         this.theEventsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColEvRecType,
            this.theColEvDate,
            this.theColEvDesrc,
            this.theColEvDivision,
            this.theColEvFunc,
            this.theColEvDism,
            this.theColEvBasis});
         this.theEventsView.GridControl = this.theEventsList;
         this.theEventsView.Name = "theEventsView";
         this.theEventsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
         this.theEventsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
         this.theEventsView.OptionsBehavior.Editable = false;
         this.theEventsView.OptionsCustomization.AllowColumnMoving = false;
         this.theEventsView.OptionsCustomization.AllowFilter = false;
         this.theEventsView.OptionsCustomization.AllowGroup = false;
         this.theEventsView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theEventsView.OptionsCustomization.AllowSort = false;
         this.theEventsView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theEventsView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theEventsView.OptionsView.ShowDetailButtons = false;
         this.theEventsView.OptionsView.ShowGroupPanel = false;
         this.theEventsView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theEventsView_SelectionChanged);
         this.theEventsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theEventsView_FocusedRowChanged);
         // 
         // theColEvRecType
         // 
         this.theColEvRecType.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvRecType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvRecType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvRecType.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvRecType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvRecType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvRecType.Caption = "Признак отмены";
         this.theColEvRecType.FieldName = "VRecType";
         this.theColEvRecType.Name = "theColEvRecType";
         this.theColEvRecType.Visible = true;
         this.theColEvRecType.VisibleIndex = 0;
         // 
         // theColEvDate
         // 
         this.theColEvDate.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvDate.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDate.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvDate.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDate.Caption = "Дата";
         this.theColEvDate.DisplayFormat.FormatString = "d";
         this.theColEvDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
         this.theColEvDate.FieldName = "VDate";
         this.theColEvDate.Name = "theColEvDate";
         this.theColEvDate.Visible = true;
         this.theColEvDate.VisibleIndex = 1;
         // 
         // theColEvDesrc
         // 
         this.theColEvDesrc.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvDesrc.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDesrc.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvDesrc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvDesrc.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDesrc.Caption = "Сведения о приеме, переводе, увольнении";
         this.theColEvDesrc.FieldName = "VKind";
         this.theColEvDesrc.Name = "theColEvDesrc";
         this.theColEvDesrc.Visible = true;
         this.theColEvDesrc.VisibleIndex = 2;
         // 
         // theColEvDivision
         // 
         this.theColEvDivision.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvDivision.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDivision.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvDivision.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvDivision.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDivision.Caption = "Трудовая функция, подразделение";
         this.theColEvDivision.FieldName = "VDivision";
         this.theColEvDivision.Name = "theColEvDivision";
         this.theColEvDivision.Visible = true;
         this.theColEvDivision.VisibleIndex = 3;
         // 
         // theColEvFunc
         // 
         this.theColEvFunc.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvFunc.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvFunc.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvFunc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvFunc.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvFunc.Caption = "Код функции";
         this.theColEvFunc.FieldName = "VFuncCode";
         this.theColEvFunc.Name = "theColEvFunc";
         this.theColEvFunc.Visible = true;
         this.theColEvFunc.VisibleIndex = 4;
         // 
         // theColEvDism
         // 
         this.theColEvDism.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvDism.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDism.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvDism.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvDism.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvDism.Caption = "Причины увольнения, статья, пункт ТК";
         this.theColEvDism.FieldName = "VDismReason";
         this.theColEvDism.Name = "theColEvDism";
         this.theColEvDism.Visible = true;
         this.theColEvDism.VisibleIndex = 5;
         // 
         // theColEvBasis
         // 
         this.theColEvBasis.AppearanceCell.Options.UseTextOptions = true;
         this.theColEvBasis.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvBasis.AppearanceHeader.Options.UseTextOptions = true;
         this.theColEvBasis.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theColEvBasis.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theColEvBasis.Caption = "Документ-основание";
         this.theColEvBasis.FieldName = "VBasis";
         this.theColEvBasis.Name = "theColEvBasis";
         this.theColEvBasis.Visible = true;
         this.theColEvBasis.VisibleIndex = 6;
         // 
         // theGetAppFrame
         // 
         this.theGetAppFrame.Controls.Add(this.theGetAppStatus);
         this.theGetAppFrame.Controls.Add(this.labelControl5);
         this.theGetAppFrame.Controls.Add(this.labelControl10);
         this.theGetAppFrame.Controls.Add(this.theGetAppDate);
         this.theGetAppFrame.Location = new System.Drawing.Point(436, 37);
         this.theGetAppFrame.Name = "theGetAppFrame";
         this.theGetAppFrame.Size = new System.Drawing.Size(427, 63);
         this.theGetAppFrame.TabIndex = 15;
         this.theGetAppFrame.Text = "Заявление о предоставлении сведений о трудовой деятельности";
         // 
         // theGetAppStatus
         // 
         this.theGetAppStatus.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theGetAppStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Td_GetAppStatus", true));
         this.theGetAppStatus.Location = new System.Drawing.Point(278, 28);
         this.theGetAppStatus.Name = "theGetAppStatus";
         this.theGetAppStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theGetAppStatus.Properties.NullText = "";
         this.theGetAppStatus.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
         this.theGetAppStatus.Properties.View = this.gridView1;
         this.theGetAppStatus.Size = new System.Drawing.Size(135, 20);
         this.theGetAppStatus.TabIndex = 57;
         // 
         // gridView1
         // 
         this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
         this.gridView1.DetailHeight = 200;
         this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
         this.gridView1.Name = "gridView1";
         this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.gridView1.OptionsView.ShowColumnHeaders = false;
         this.gridView1.OptionsView.ShowGroupPanel = false;
         this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
         this.gridView1.OptionsView.ShowIndicator = false;
         // 
         // gridColumn3
         // 
         this.gridColumn3.Caption = "ID";
         this.gridColumn3.FieldName = "Key";
         this.gridColumn3.Name = "gridColumn3";
         // 
         // gridColumn4
         // 
         this.gridColumn4.Caption = "Наименование";
         this.gridColumn4.FieldName = "Value";
         this.gridColumn4.Name = "gridColumn4";
         this.gridColumn4.Visible = true;
         this.gridColumn4.VisibleIndex = 0;
         // 
         // labelControl5
         // 
         this.labelControl5.Appearance.Options.UseTextOptions = true;
         this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl5.Location = new System.Drawing.Point(213, 31);
         this.labelControl5.Name = "labelControl5";
         this.labelControl5.Size = new System.Drawing.Size(59, 13);
         this.labelControl5.TabIndex = 56;
         this.labelControl5.Text = "Статус:";
         // 
         // labelControl10
         // 
         this.labelControl10.Appearance.Options.UseTextOptions = true;
         this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl10.Location = new System.Drawing.Point(1, 31);
         this.labelControl10.Name = "labelControl10";
         this.labelControl10.Size = new System.Drawing.Size(86, 13);
         this.labelControl10.TabIndex = 55;
         this.labelControl10.Text = "Дата подачи:";
         // 
         // theGetAppDate
         // 
         this.theGetAppDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theGetAppDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Td_GetAppDate", true));
         this.theGetAppDate.EditValue = null;
         this.theGetAppDate.Location = new System.Drawing.Point(93, 28);
         this.theGetAppDate.Name = "theGetAppDate";
         this.theGetAppDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theGetAppDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theGetAppDate.Size = new System.Drawing.Size(114, 20);
         this.theGetAppDate.TabIndex = 54;
         // 
         // theContAppFrame
         // 
         this.theContAppFrame.Controls.Add(this.theContAppStatus);
         this.theContAppFrame.Controls.Add(this.labelControl3);
         this.theContAppFrame.Controls.Add(this.labelControl2);
         this.theContAppFrame.Controls.Add(this.theContAppDate);
         this.theContAppFrame.Location = new System.Drawing.Point(3, 37);
         this.theContAppFrame.Name = "theContAppFrame";
         this.theContAppFrame.Size = new System.Drawing.Size(427, 63);
         this.theContAppFrame.TabIndex = 14;
         this.theContAppFrame.Text = "Заявление о продолжении ведения трудовой книжки";
         // 
         // theContAppStatus
         // 
         this.theContAppStatus.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theContAppStatus.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Td_ContAppStatus", true));
         this.theContAppStatus.Location = new System.Drawing.Point(278, 28);
         this.theContAppStatus.Name = "theContAppStatus";
         this.theContAppStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theContAppStatus.Properties.NullText = "";
         this.theContAppStatus.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
         this.theContAppStatus.Properties.View = this.theCorrTypeView;
         this.theContAppStatus.Size = new System.Drawing.Size(135, 20);
         this.theContAppStatus.TabIndex = 57;
         // 
         // theCorrTypeView
         // 
         this.theCorrTypeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
         this.theCorrTypeView.DetailHeight = 200;
         this.theCorrTypeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
         this.theCorrTypeView.Name = "theCorrTypeView";
         this.theCorrTypeView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theCorrTypeView.OptionsView.ShowColumnHeaders = false;
         this.theCorrTypeView.OptionsView.ShowGroupPanel = false;
         this.theCorrTypeView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
         this.theCorrTypeView.OptionsView.ShowIndicator = false;
         // 
         // gridColumn1
         // 
         this.gridColumn1.Caption = "ID";
         this.gridColumn1.FieldName = "Key";
         this.gridColumn1.Name = "gridColumn1";
         // 
         // gridColumn2
         // 
         this.gridColumn2.Caption = "Наименование";
         this.gridColumn2.FieldName = "Value";
         this.gridColumn2.Name = "gridColumn2";
         this.gridColumn2.Visible = true;
         this.gridColumn2.VisibleIndex = 0;
         // 
         // labelControl3
         // 
         this.labelControl3.Appearance.Options.UseTextOptions = true;
         this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl3.Location = new System.Drawing.Point(213, 31);
         this.labelControl3.Name = "labelControl3";
         this.labelControl3.Size = new System.Drawing.Size(59, 13);
         this.labelControl3.TabIndex = 56;
         this.labelControl3.Text = "Статус:";
         // 
         // labelControl2
         // 
         this.labelControl2.Appearance.Options.UseTextOptions = true;
         this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.labelControl2.Location = new System.Drawing.Point(1, 31);
         this.labelControl2.Name = "labelControl2";
         this.labelControl2.Size = new System.Drawing.Size(86, 13);
         this.labelControl2.TabIndex = 55;
         this.labelControl2.Text = "Дата подачи:";
         // 
         // theContAppDate
         // 
         this.theContAppDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theContAppDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Td_ContAppDate", true));
         this.theContAppDate.EditValue = null;
         this.theContAppDate.Location = new System.Drawing.Point(93, 28);
         this.theContAppDate.Name = "theContAppDate";
         this.theContAppDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theContAppDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.theContAppDate.Size = new System.Drawing.Size(114, 20);
         this.theContAppDate.TabIndex = 54;
         // 
         // theIsSzvTd2
         // 
         this.theIsSzvTd2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsSzvTd2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsSzvTd", true));
         this.theIsSzvTd2.Location = new System.Drawing.Point(3, 3);
         this.theIsSzvTd2.Name = "theIsSzvTd2";
         this.theIsSzvTd2.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsSzvTd2.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsSzvTd2.Properties.Caption = "Трудовая деятельность (СЗВ-ТД)";
         this.theIsSzvTd2.Size = new System.Drawing.Size(289, 19);
         this.theIsSzvTd2.TabIndex = 13;
         // 
         // theTdEventCancel
         // 
         this.theTdEventCancel.IsReadOnly = false;
         this.theTdEventCancel.Location = new System.Drawing.Point(639, 300);
         this.theTdEventCancel.Name = "theTdEventCancel";
         this.theTdEventCancel.ReadOnly = false;
         this.theTdEventCancel.Size = new System.Drawing.Size(860, 196);
         this.theTdEventCancel.TabIndex = 21;
         this.theTdEventCancel.Visible = false;
         // 
         // theTabStage
         // 
         this.theTabStage.Caption = "Страховой стаж (СЗВ-СТАЖ)";
         this.theTabStage.Controls.Add(this.theStageBlock);
         this.theTabStage.Controls.Add(this.theStagePeriodsFrame);
         this.theTabStage.Controls.Add(this.theIsSzvStage2);
         this.theTabStage.Name = "theTabStage";
         this.theTabStage.Size = new System.Drawing.Size(1075, 813);
         // 
         // theStageBlock
         // 
         this.theStageBlock.IsReadOnly = false;
         this.theStageBlock.Location = new System.Drawing.Point(3, 146);
         this.theStageBlock.Name = "theStageBlock";
         this.theStageBlock.PersonID = null;
         this.theStageBlock.ReadOnly = false;
         this.theStageBlock.Size = new System.Drawing.Size(930, 662);
         this.theStageBlock.TabIndex = 7;
         // 
         // theStagePeriodsFrame
         // 
         this.theStagePeriodsFrame.Controls.Add(this.theBottomSeparator);
         this.theStagePeriodsFrame.Controls.Add(this.theStageBlockHead);
         this.theStagePeriodsFrame.Controls.Add(this.theMoveStageBlockDown);
         this.theStagePeriodsFrame.Controls.Add(this.theMoveStageBlockUp);
         this.theStagePeriodsFrame.Controls.Add(this.theDeleteStageBlock);
         this.theStagePeriodsFrame.Controls.Add(this.theAddStageBlock);
         this.theStagePeriodsFrame.Controls.Add(this.theStBlocksList);
         this.theStagePeriodsFrame.Location = new System.Drawing.Point(3, 28);
         this.theStagePeriodsFrame.Name = "theStagePeriodsFrame";
         this.theStagePeriodsFrame.Size = new System.Drawing.Size(930, 112);
         this.theStagePeriodsFrame.TabIndex = 15;
         this.theStagePeriodsFrame.Text = "Отчетные периоды";
         // 
         // theBottomSeparator
         // 
         this.theBottomSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
         this.theBottomSeparator.Location = new System.Drawing.Point(607, 23);
         this.theBottomSeparator.Name = "theBottomSeparator";
         this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
         this.theBottomSeparator.Size = new System.Drawing.Size(20, 83);
         this.theBottomSeparator.TabIndex = 23;
         this.theBottomSeparator.TabStop = false;
         // 
         // theStageBlockHead
         // 
         this.theStageBlockHead.IsReadOnly = false;
         this.theStageBlockHead.Location = new System.Drawing.Point(633, 23);
         this.theStageBlockHead.Name = "theStageBlockHead";
         this.theStageBlockHead.ReadOnly = false;
         this.theStageBlockHead.Size = new System.Drawing.Size(286, 83);
         this.theStageBlockHead.TabIndex = 6;
         // 
         // theMoveStageBlockDown
         // 
         this.theMoveStageBlockDown.Location = new System.Drawing.Point(538, 76);
         this.theMoveStageBlockDown.Name = "theMoveStageBlockDown";
         this.theMoveStageBlockDown.Size = new System.Drawing.Size(53, 30);
         this.theMoveStageBlockDown.TabIndex = 5;
         this.theMoveStageBlockDown.Text = "Вниз";
         this.theMoveStageBlockDown.Click += new System.EventHandler(this.theMoveStageBlockDown_Click);
         // 
         // theMoveStageBlockUp
         // 
         this.theMoveStageBlockUp.Location = new System.Drawing.Point(538, 23);
         this.theMoveStageBlockUp.Name = "theMoveStageBlockUp";
         this.theMoveStageBlockUp.Size = new System.Drawing.Size(53, 30);
         this.theMoveStageBlockUp.TabIndex = 4;
         this.theMoveStageBlockUp.Text = "Вверх";
         this.theMoveStageBlockUp.Click += new System.EventHandler(this.theMoveStageBlockUp_Click);
         // 
         // theDeleteStageBlock
         // 
         this.theDeleteStageBlock.Location = new System.Drawing.Point(405, 76);
         this.theDeleteStageBlock.Name = "theDeleteStageBlock";
         this.theDeleteStageBlock.Size = new System.Drawing.Size(118, 30);
         this.theDeleteStageBlock.TabIndex = 3;
         this.theDeleteStageBlock.Text = "Удалить";
         this.theDeleteStageBlock.Click += new System.EventHandler(this.theDeleteStageBlock_Click);
         // 
         // theAddStageBlock
         // 
         this.theAddStageBlock.Location = new System.Drawing.Point(405, 23);
         this.theAddStageBlock.Name = "theAddStageBlock";
         this.theAddStageBlock.Size = new System.Drawing.Size(118, 30);
         this.theAddStageBlock.TabIndex = 2;
         this.theAddStageBlock.Text = "Добавить";
         this.theAddStageBlock.Click += new System.EventHandler(this.theAddStageBlock_Click);
         // 
         // theStBlocksList
         // 
         this.theStBlocksList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.theStBlocksList.Location = new System.Drawing.Point(5, 23);
         this.theStBlocksList.MainView = this.theStBlocksView;
         this.theStBlocksList.Name = "theStBlocksList";
         this.theStBlocksList.Size = new System.Drawing.Size(389, 83);
         this.theStBlocksList.TabIndex = 1;
         this.theStBlocksList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theStBlocksView});
         // 
         // theStBlocksView
         // 
         this.theStBlocksView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
         this.theStBlocksView.GridControl = this.theStBlocksList;
         this.theStBlocksView.Name = "theStBlocksView";
         this.theStBlocksView.OptionsBehavior.Editable = false;
         this.theStBlocksView.OptionsCustomization.AllowColumnMoving = false;
         this.theStBlocksView.OptionsCustomization.AllowFilter = false;
         this.theStBlocksView.OptionsCustomization.AllowGroup = false;
         this.theStBlocksView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theStBlocksView.OptionsCustomization.AllowSort = false;
         this.theStBlocksView.OptionsDetail.EnableMasterViewMode = false;
         this.theStBlocksView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theStBlocksView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theStBlocksView.OptionsView.ShowGroupPanel = false;
         this.theStBlocksView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theStBlocksView_SelectionChanged);
         this.theStBlocksView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theStBlocksView_FocusedRowChanged);
         // 
         // gridColumn5
         // 
         this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn5.Caption = "Отчетный период";
         this.gridColumn5.FieldName = "VReportPeriod";
         this.gridColumn5.Name = "gridColumn5";
         this.gridColumn5.Visible = true;
         this.gridColumn5.VisibleIndex = 0;
         // 
         // gridColumn6
         // 
         this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn6.Caption = "Тип сведений";
         this.gridColumn6.FieldName = "VCorrType";
         this.gridColumn6.Name = "gridColumn6";
         this.gridColumn6.Visible = true;
         this.gridColumn6.VisibleIndex = 1;
         // 
         // gridColumn7
         // 
         this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn7.Caption = "Корр./отм. за";
         this.gridColumn7.FieldName = "VCorrPeriod";
         this.gridColumn7.Name = "gridColumn7";
         this.gridColumn7.Visible = true;
         this.gridColumn7.VisibleIndex = 2;
         // 
         // theIsSzvStage2
         // 
         this.theIsSzvStage2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsSzvStage2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsSzvStage", true));
         this.theIsSzvStage2.Location = new System.Drawing.Point(3, 3);
         this.theIsSzvStage2.Name = "theIsSzvStage2";
         this.theIsSzvStage2.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsSzvStage2.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsSzvStage2.Properties.Caption = "Страховой стаж (СЗВ-СТАЖ)";
         this.theIsSzvStage2.Size = new System.Drawing.Size(289, 19);
         this.theIsSzvStage2.TabIndex = 0;
         // 
         // theTabDsv
         // 
         this.theTabDsv.Caption = "Перечисления ДСВ";
         this.theTabDsv.Controls.Add(this.theSelectDsvOrder);
         this.theTabDsv.Controls.Add(this.theDsvEntry);
         this.theTabDsv.Controls.Add(this.theIsDsv2);
         this.theTabDsv.Controls.Add(this.theDsvsFrame);
         this.theTabDsv.Name = "theTabDsv";
         this.theTabDsv.Size = new System.Drawing.Size(1075, 813);
         // 
         // theSelectDsvOrder
         // 
         this.theSelectDsvOrder.Location = new System.Drawing.Point(733, 366);
         this.theSelectDsvOrder.Name = "theSelectDsvOrder";
         this.theSelectDsvOrder.Size = new System.Drawing.Size(188, 34);
         this.theSelectDsvOrder.TabIndex = 3;
         this.theSelectDsvOrder.Text = "Выбрать другое...";
         this.theSelectDsvOrder.Click += new System.EventHandler(this.theSelectDsvOrder_Click);
         // 
         // theDsvEntry
         // 
         this.theDsvEntry.IsReadOnly = false;
         this.theDsvEntry.Location = new System.Drawing.Point(3, 218);
         this.theDsvEntry.Name = "theDsvEntry";
         this.theDsvEntry.ReadOnly = false;
         this.theDsvEntry.Size = new System.Drawing.Size(705, 247);
         this.theDsvEntry.TabIndex = 2;
         // 
         // theIsDsv2
         // 
         this.theIsDsv2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
         this.theIsDsv2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IsDsv", true));
         this.theIsDsv2.Location = new System.Drawing.Point(3, 3);
         this.theIsDsv2.Name = "theIsDsv2";
         this.theIsDsv2.Properties.Appearance.Options.UseTextOptions = true;
         this.theIsDsv2.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
         this.theIsDsv2.Properties.Caption = "Перечисления ДСВ";
         this.theIsDsv2.Size = new System.Drawing.Size(289, 19);
         this.theIsDsv2.TabIndex = 1;
         // 
         // theDsvsFrame
         // 
         this.theDsvsFrame.Controls.Add(this.theDeleteDsvEntry);
         this.theDsvsFrame.Controls.Add(this.theAddDsvEntry);
         this.theDsvsFrame.Controls.Add(this.theDsvEntriesList);
         this.theDsvsFrame.Location = new System.Drawing.Point(3, 35);
         this.theDsvsFrame.Name = "theDsvsFrame";
         this.theDsvsFrame.Size = new System.Drawing.Size(1069, 165);
         this.theDsvsFrame.TabIndex = 0;
         this.theDsvsFrame.Text = "Список платежных поручений по выбранному ЗЛ";
         // 
         // theDeleteDsvEntry
         // 
         this.theDeleteDsvEntry.Location = new System.Drawing.Point(946, 130);
         this.theDeleteDsvEntry.Name = "theDeleteDsvEntry";
         this.theDeleteDsvEntry.Size = new System.Drawing.Size(118, 30);
         this.theDeleteDsvEntry.TabIndex = 6;
         this.theDeleteDsvEntry.Text = "Удалить";
         this.theDeleteDsvEntry.Click += new System.EventHandler(this.theDeleteDsvEntry_Click);
         // 
         // theAddDsvEntry
         // 
         this.theAddDsvEntry.Location = new System.Drawing.Point(946, 44);
         this.theAddDsvEntry.Name = "theAddDsvEntry";
         this.theAddDsvEntry.Size = new System.Drawing.Size(118, 30);
         this.theAddDsvEntry.TabIndex = 5;
         this.theAddDsvEntry.Text = "Добавить";
         this.theAddDsvEntry.Click += new System.EventHandler(this.theAddDsvEntry_Click);
         // 
         // theDsvEntriesList
         // 
         this.theDsvEntriesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.theDsvEntriesList.Location = new System.Drawing.Point(5, 23);
         this.theDsvEntriesList.MainView = this.theDsvEntriesView;
         this.theDsvEntriesList.Name = "theDsvEntriesList";
         this.theDsvEntriesList.Size = new System.Drawing.Size(935, 137);
         this.theDsvEntriesList.TabIndex = 4;
         this.theDsvEntriesList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theDsvEntriesView});
         // 
         // theDsvEntriesView
         // 
         this.theDsvEntriesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
         this.theDsvEntriesView.GridControl = this.theDsvEntriesList;
         this.theDsvEntriesView.Name = "theDsvEntriesView";
         this.theDsvEntriesView.OptionsBehavior.Editable = false;
         this.theDsvEntriesView.OptionsCustomization.AllowColumnMoving = false;
         this.theDsvEntriesView.OptionsCustomization.AllowFilter = false;
         this.theDsvEntriesView.OptionsCustomization.AllowGroup = false;
         this.theDsvEntriesView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theDsvEntriesView.OptionsCustomization.AllowSort = false;
         this.theDsvEntriesView.OptionsDetail.EnableMasterViewMode = false;
         this.theDsvEntriesView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theDsvEntriesView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theDsvEntriesView.OptionsView.ShowGroupPanel = false;
         this.theDsvEntriesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theDsvEntriesView_FocusedRowChanged);
         // 
         // gridColumn8
         // 
         this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn8.Caption = "Номер ПП";
         this.gridColumn8.FieldName = "VOrderNum";
         this.gridColumn8.Name = "gridColumn8";
         this.gridColumn8.Visible = true;
         this.gridColumn8.VisibleIndex = 0;
         // 
         // gridColumn9
         // 
         this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn9.Caption = "Дата ПП";
         this.gridColumn9.FieldName = "VOrderDate";
         this.gridColumn9.Name = "gridColumn9";
         this.gridColumn9.Visible = true;
         this.gridColumn9.VisibleIndex = 1;
         // 
         // gridColumn10
         // 
         this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn10.Caption = "Отчетный период";
         this.gridColumn10.FieldName = "VReportPeriod";
         this.gridColumn10.Name = "gridColumn10";
         this.gridColumn10.Visible = true;
         this.gridColumn10.VisibleIndex = 2;
         // 
         // gridColumn11
         // 
         this.gridColumn11.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn11.Caption = "Перечислено ДСВ";
         this.gridColumn11.DisplayFormat.FormatString = "0.00";
         this.gridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.gridColumn11.FieldName = "WorkerSum";
         this.gridColumn11.Name = "gridColumn11";
         this.gridColumn11.Visible = true;
         this.gridColumn11.VisibleIndex = 3;
         // 
         // gridColumn12
         // 
         this.gridColumn12.AppearanceCell.Options.UseTextOptions = true;
         this.gridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
         this.gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.gridColumn12.Caption = "Перечислено работодателем";
         this.gridColumn12.DisplayFormat.FormatString = "0.00";
         this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.gridColumn12.FieldName = "EmployerSum";
         this.gridColumn12.Name = "gridColumn12";
         this.gridColumn12.Visible = true;
         this.gridColumn12.VisibleIndex = 4;
         // 
         // RootBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.theTab);
         this.Name = "RootBox";
         this.Size = new System.Drawing.Size(1093, 858);
         ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
         this.theTab.ResumeLayout(false);
         this.theTabCommon.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theFormPresence)).EndInit();
         this.theFormPresence.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theIsDsv.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvStage.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvTd.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).EndInit();
         this.thePersonFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdYear.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdMonth.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theSbdDay.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSbd.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStatusCode.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theViewOfStatusCode)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).EndInit();
         this.theOptionsFrame.ResumeLayout(false);
         this.theTabTd.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theEventsFrame)).EndInit();
         this.theEventsFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theEventsList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theEventsView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppFrame)).EndInit();
         this.theGetAppFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppStatus.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppDate.Properties.CalendarTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theGetAppDate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppFrame)).EndInit();
         this.theContAppFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theContAppStatus.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppDate.Properties.CalendarTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theContAppDate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvTd2.Properties)).EndInit();
         this.theTabStage.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theStagePeriodsFrame)).EndInit();
         this.theStagePeriodsFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStBlocksList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theStBlocksView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theIsSzvStage2.Properties)).EndInit();
         this.theTabDsv.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theIsDsv2.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theDsvsFrame)).EndInit();
         this.theDsvsFrame.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theDsvEntriesList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theDsvEntriesView)).EndInit();
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Binding source typed as RootRec, registered with the base class in the constructor.
      /// </summary>
      private System.Windows.Forms.BindingSource theRecordBS;
      /// <summary>
      /// Source of the IsReadOnly value that every editor's ReadOnly binding reads.
      /// </summary>
      private System.Windows.Forms.BindingSource theControlBS;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theInn;
      private DevExpress.XtraEditors.LabelControl labelControl6;
      private DevExpress.XtraBars.Navigation.TabPane theTab;
      private DevExpress.XtraBars.Navigation.TabNavigationPage theTabCommon;
      private DevExpress.XtraBars.Navigation.TabNavigationPage theTabTd;
      private DevExpress.XtraBars.Navigation.TabNavigationPage theTabStage;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSurname;
      private DevExpress.XtraEditors.LabelControl labelControl4;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theName;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePatronymic;
      private DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit theSnils;
      private DevExpress.XtraEditors.LabelControl labelControl7;
      private DevExpress.XtraEditors.LabelControl labelControl14;
      private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
      private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
      private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
      private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
      private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theBirthDate;
      private DevExpress.XtraEditors.LabelControl labelControl8;
      private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theStatusCode;
      private DevExpress.XtraGrid.Views.Grid.GridView theViewOfStatusCode;
      private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Id;
      private DevExpress.XtraGrid.Columns.GridColumn theColOfStatusCode_Name;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      /// <summary>
      /// Bound to IsSbd. Its change reaches RefreshControls through OnRecordPropertyChanged.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit theIsSbd;
      private DevExpress.XtraEditors.LabelControl theLSbdYear;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSbdYear;
      private DevExpress.XtraEditors.LabelControl theLSbdMonth;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSbdMonth;
      private DevExpress.XtraEditors.LabelControl theLSbdDay;
      private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSbdDay;
      private DevExpress.XtraEditors.GroupControl theOptionsFrame;
      private DevExpress.XtraEditors.LabelControl labelControl9;
      private DevExpress.XtraEditors.GroupControl thePersonFrame;
      private DevExpress.XtraEditors.GroupControl theFormPresence;
      /// <summary>
      /// theIsSzvTd and theIsSzvTd2 both bind to IsSzvTd, so the common tab and the TD tab toggle
      /// the same flag.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit theIsSzvTd;
      private DevExpress.XtraEditors.CheckEdit theIsDsv;
      /// <summary>
      /// theIsSzvStage and theIsSzvStage2 likewise share the IsSzvStage property.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit theIsSzvStage;
      private DevExpress.XtraEditors.CheckEdit theIsSzvTd2;
      private DevExpress.XtraEditors.GroupControl theContAppFrame;
      private DevExpress.XtraEditors.LabelControl labelControl3;
      private DevExpress.XtraEditors.LabelControl labelControl2;
      private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theContAppDate;
      private DevExpress.XtraEditors.GroupControl theGetAppFrame;
      private DevExpress.XtraEditors.GridLookUpEdit theGetAppStatus;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
      private DevExpress.XtraEditors.LabelControl labelControl5;
      private DevExpress.XtraEditors.LabelControl labelControl10;
      private DrasaVex.Client.Main.Pfr.SDCore.SDDateEdit theGetAppDate;
      private DevExpress.XtraEditors.GridLookUpEdit theContAppStatus;
      private DevExpress.XtraGrid.Views.Grid.GridView theCorrTypeView;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
      private DevExpress.XtraEditors.GroupControl theEventsFrame;
      private DevExpress.XtraEditors.SimpleButton theDeleteEvent;
      private DevExpress.XtraEditors.SimpleButton theAddEvent;
      private DevExpress.XtraGrid.GridControl theEventsList;
      /// <summary>
      /// Its focused row decides fCurrEvent and which of the two event editors gets a record.
      /// </summary>
      private DevExpress.XtraGrid.Views.Grid.GridView theEventsView;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvRecType;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvDate;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvDesrc;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvDivision;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvFunc;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvDism;
      private DevExpress.XtraGrid.Columns.GridColumn theColEvBasis;
      private DevExpress.XtraEditors.SimpleButton theAddEventCancel;
      private DevExpress.XtraEditors.SimpleButton theMoveEventDown;
      private DevExpress.XtraEditors.SimpleButton theMoveEventUp;
      /// <summary>
      /// Placed over theTdEvent in PrepareSelfControls; shown only for Cancel rows.
      /// </summary>
      private TdEventCancelBox theTdEventCancel;
      private TdEventBox theTdEvent;
      private DevExpress.XtraEditors.CheckEdit theIsSzvStage2;
      private DevExpress.XtraEditors.GroupControl theStagePeriodsFrame;
      private DevExpress.XtraGrid.GridControl theStBlocksList;
      /// <summary>
      /// Its focused row feeds both theStageBlockHead and theStageBlock.
      /// </summary>
      private DevExpress.XtraGrid.Views.Grid.GridView theStBlocksView;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
      private DevExpress.XtraEditors.SimpleButton theDeleteStageBlock;
      private DevExpress.XtraEditors.SimpleButton theAddStageBlock;
      private DevExpress.XtraEditors.SimpleButton theMoveStageBlockDown;
      private DevExpress.XtraEditors.SimpleButton theMoveStageBlockUp;
      /// <summary>
      /// Raises ActualYearChanged, which this box relays to theStageBlock.
      /// </summary>
      private StBlockHead theStageBlockHead;
      private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
      private StBlockBox theStageBlock;
      private DevExpress.XtraBars.Navigation.TabNavigationPage theTabDsv;
      /// <summary>
      /// Shares the IsDsv property with theIsDsv on the common tab.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit theIsDsv2;
      private DevExpress.XtraEditors.GroupControl theDsvsFrame;
      private DevExpress.XtraEditors.SimpleButton theDeleteDsvEntry;
      private DevExpress.XtraEditors.SimpleButton theAddDsvEntry;
      private DevExpress.XtraGrid.GridControl theDsvEntriesList;
      /// <summary>
      /// Rows are DsvEntryRec objects, each holding the cache set by this box.
      /// </summary>
      private DevExpress.XtraGrid.Views.Grid.GridView theDsvEntriesView;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
      /// <summary>
      /// Shown whenever a DSV entry is focused, independent of the IsDsv flag.
      /// </summary>
      private DsvEntryBox theDsvEntry;
      /// <summary>
      /// Replaces the focused entry's order by picking from the cache.
      /// </summary>
      private DevExpress.XtraEditors.SimpleButton theSelectDsvOrder;

      #endregion
   }
}
