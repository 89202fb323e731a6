/*
 * Drives a DevExpress panel for a record that cancels a staff-accounting event (TdEventRec); the
 * designer binds its editors to the record's Uuid, SrcDate, EvDate, Kind, NorthCode and PartTime,
 * and their ReadOnly state to IsReadOnly. When the panel prepares its controls, it loads fixed
 * key/text lists into the three lookup editors and sets the two button states, and each record
 * change recomputes those states. The Find button builds an event registry for the employee of the
 * record's parent root record and lets the user pick an event, whose fields are copied into the
 * record. The manual button edits only the UUID through a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.TdReg;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    ///<summary>
    ///Панель ввода реквизитов корректировки о мероприятии кадрового учета (РСВ-РВ).
    ///</summary>
    [ToolboxItem(true)]
    internal partial class TdEventCancelBox : TdEventBox_Base
    {
        // Признак работы панели в контексте списка объектов, а не отдельного объекта.
        protected bool fIsOptions;

        ///<summary>
        ///Указывает, является ли панель компонентом формы отмены мероприятия кадрового учета.
        ///</summary>
        internal bool IsOptions
        {
            get { return fIsOptions; }
            // Changing this after construction does not re-enable or disable the buttons; that
            // happens only in the next RefreshControls call.
            set { fIsOptions = value; }
        }

        /// <summary>
        ///При перекрытии в потомке освобождает все используемые ресурсы и управляемые потоки.
        ///</summary>
        ///<param name="aDisposing">Признак включения (<c>true</c>) или не включения в процесс удаления
        ///всех ресурсов и управляемых потоков.</param>
        protected override void Dispose(bool aDisposing)
        {
            // The components container owns the designer-created binding sources, so disposing it
            // releases them along with the panel.
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        ///При перекрытии в потомке выполняет подготовку собственных элементов управления.
        /// </summary>
        protected override void PrepareSelfControls()
        {
            // The lists are assigned here rather than in the designer, so the lookups have no
            // items until this method runs.
            PopulateKind();
            PopulateNorthCode();
            PopulatePartTime();
            RefreshControls();
        }

        /// <summary>
        /// RefreshControls runs before the base handler, so button states already match the new
        /// record when base processing starts.
        /// </summary>
        protected override void OnRecordChanged(TdEventRec aValue)
        {
            RefreshControls();
            base.OnRecordChanged(aValue);
        }


        /// <summary>
        /// Only delegates to the base; RefreshControls is not called here, so the button states
        /// follow IsReadOnly only after the next record change or preparation.
        /// </summary>
        protected override void OnIsReadOnlyChanged()
        {
            base.OnIsReadOnlyChanged();
        }


        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnRecordPropertyChanged(e);
        }

        ///<summary>
        ///Обновляет состояние управляющих элементов.
        ///</summary>
        private void RefreshControls()
        {
            // With no record the buttons keep whatever state they already had.
            if (Record == null)
            {
                return;
            }
            // Both buttons are usable only in single-object mode on an editable panel; in list
            // (options) mode the UUID cannot be searched or edited by hand.
            theEditGuid.Enabled = (!IsReadOnly) && (!fIsOptions);
            theFindEvGuid.Enabled = (!IsReadOnly) && (!fIsOptions);
        }


        // События.

        ///<summary>Событие при изменении списочных свойств объекта - сотрудника.</summary> 
        public event PropertyChangedEventHandler ListingPropertyChanged;

        ///<summary>
        ///Вызывает событие <see cref="TdEventCancelBox.ListingPropertyChanged"/>.
        ///</summary>
        ///<param name="aArgs">Аргументы события.</param>
        private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
        {
            // The delegate is copied first so that a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler temp = ListingPropertyChanged;
            if (temp != null) { temp(this, aArgs); }
        }


        // Элементы управления

        private void PopulateKind()
        {
            // The Key holds the enum value stored in Record.Kind, and the Value is the text shown.
            // This list has no empty entry, unlike the other two lookups.
            var resList = new List<KeyValuePair<EnWjEventKind, string>>()
                              {new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Recruit, "Прием"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Transfer, "Перевод"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Rename, "Переименование"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Assign, "Установление (присвоение)"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Dismiss, "Увольнение"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Ban, "Запрет занимать должность (вид деятельности)"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Suspend, "Приостановление"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Resume, "Возобновление"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.GpcStart, "Начало договора ГПХ"),
                               new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.GpcEnd, "Окончание договора ГПХ")};
            theKind.Properties.DataSource = resList;
            theKind.Properties.ValueMember = "Key";
            theKind.Properties.DisplayMember = "Value";
        }

        private void PopulateNorthCode()
        {
            // The leading entry with a null key and empty text lets a record with no north code
            // show as blank instead of an unmatched value.
            var resList = new List<KeyValuePair<string, string>>()
                              {new KeyValuePair<string, string>(null, ""),
                               new KeyValuePair<string, string>("РКС", "Районы Крайнего Севера"),
                               new KeyValuePair<string, string>("МКС", "Местность, приравненная к РКС")};
            theNorthCode.Properties.DataSource = resList;
            theNorthCode.Properties.ValueMember = "Key";
            theNorthCode.Properties.DisplayMember = "Value";
        }

        private void PopulatePartTime()
        {
            // Keys are the strings written to Record.PartTime; for example, choosing "срочный
            // трудовой договор до 6 месяцев" stores "0.1". The null entry again represents an
            // empty value.
            var resList = new List<KeyValuePair<string, string>>()
                              {new KeyValuePair<string, string>(null, ""),
                               new KeyValuePair<string, string>("0", "бессрочный трудовой договор"),
                               new KeyValuePair<string, string>("0.1", "срочный трудовой договор до 6 месяцев"),
                               new KeyValuePair<string, string>("0.2", "срочный трудовой договор более 6 месяцев"),
                               new KeyValuePair<string, string>("1", "трудовой договор по совместительству"),
                               new KeyValuePair<string, string>("1.1", "ТД по совместительству до 6 месяцев"),
                               new KeyValuePair<string, string>("1.2", "ТД по совместительству более 6 месяцев")};
            thePartTime.Properties.DataSource = resList;
            thePartTime.Properties.ValueMember = "Key";
            thePartTime.Properties.DisplayMember = "Value";
        }


        // Обработчики событий.
        #region Handling Events

        private void theFindEvGuid_Click(object sender, EventArgs e)
        {
            // The search needs a parent root record that has a document and an employee id;
            // without the id, the user is told that the employee must be linked to the staff
            // directory.
            if (IsReadOnly || Record == null) { return; }
            RootRec rootRec = Record.GetParentRootRec();
            if (rootRec == null) return;
            if (rootRec.Doc == null) return;
            if (Stuff.IsEmpty(rootRec.PfrPersonID))
            {
                OiDialogs.InfoMsgBox("Для работы поискового инструментария необходимо, "+
                  "чтобы сведения по указанному сотруднику были привязаны "+
                  "к справочнику сотрудников (в данном документе и во всех документах, "+
                  "где предполагается вести поиск).", @"Отмена мероприятия");
                return;
            }

            TdRegistry aTdRegistry = null;

            // The button is disabled and repainted at once because the registry is built
            // synchronously on the UI thread, and without Refresh the disabled state would not be
            // drawn before the call blocks.
            theFindEvGuid.Enabled = false;
            theFindEvGuid.Refresh();

            // Формирование реестра мероприятий сотрудника.
            aTdRegistry = TdRegistry.BuildRegistry(rootRec.Doc.Stream.ID, rootRec.PfrPersonID);

            theFindEvGuid.Enabled = true;

            // A null registry is reported as an error; a registry with no events that can be
            // cancelled is reported as information, and the selection dialog is not opened.
            if (aTdRegistry == null)
            {
                OiDialogs.ErrorMsgBox(@"Ошибка получения реестра мероприятий кадрового учета.", @"Отмена мероприятия");
                return;
            }

            if (aTdRegistry.NonCancellingEvents.IsNullOrEmpty())
            {
                OiDialogs.InfoMsgBox(@"Не найдено ни одного мероприятия кадрового учета данного сотрудника, пригодного для отмены.",
                                     @"Отмена мероприятия");
                return;
            }
            // A null result means the user closed the dialog without choosing, and the record is
            // left unchanged.
            TdRegEvent selIbEvent = CancellingEventSelectForm.Execute(aTdRegistry);
            if (selIbEvent != null)
            {
                // All five fields are copied together so that the cancellation describes the same
                // event the UUID points to.
                Record.Uuid = selIbEvent.Uuid;
                Record.SrcDate = selIbEvent.EvDate;
                Record.Kind = selIbEvent.Kind;
                Record.PartTime = selIbEvent.PartTime;
                Record.NorthCode = selIbEvent.NorthCode;
            }
        }

        private void theEditGuid_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null) return;
            // The dialog opens with the current UUID text; an empty or null result is ignored, so
            // the UUID can be changed but never cleared here.
            string guid = TdEditUuidForm.Execute(theUuid.Text, true);
            if (guid.NotNullOrEmpty())
            {
                Record.Uuid = guid;
            }
        }

        #endregion Handling Events
    }
}
