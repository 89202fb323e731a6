/*
 * Shows a modal dialog that records how a report slot's document was sent through an external
 * channel, and writes the status, date, channel and note into B2N_DOCUMENT. ShowForm creates the
 * form and calls execute. execute fills the channel list, preloads the slot's current values and
 * blocks in ShowDialog. The button handlers update the database, set the saved flag and close the
 * form. execute then returns that flag, and ShowForm publishes a report-slot refresh event only
 * when it is true, so the navigator list reloads after a save or delete.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CommonServiceLocator;
using Prism.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.SQLCommand.DML;
using DrasaVex.Domain.SQLCommand.Select;

namespace DrasaVex.Client.Desktop
{
    public partial class OuterTKS : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only the save and delete handlers set this to true; execute resets it to false on each
        /// call and returns it once the dialog closes.
        /// </summary>
        bool saved;
        /// <summary>
        /// Slot being edited, assigned by execute; the handlers read its DocumentId, so execute
        /// must run before any button is used.
        /// </summary>
        NavigatorReportSlotInfo Doc_Slot;

        public static void ShowForm(NavigatorReportSlotInfo slot)
        {
            OuterTKS formSettings = new OuterTKS(); // инициализируем класс
            bool save = formSettings.execute(slot);

            if (save == true)
            {
                // обновляем список документов после изменений.
                B2NodeChildRefreshEvent evt =
                            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                evt.Publish(new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.ReportSlot });
            }
        }
        /// <summary>
        /// Loads the slot by document id and hands it to the slot overload, so the refresh after
        /// saving works the same way.
        /// </summary>
        public static void ShowForm(Guid docId)
        {
            ShowForm(NavigatorReportSlotInfo.GetObject(docId));
        }

        public OuterTKS()
        {
            InitializeComponent();
        }

        public bool execute(NavigatorReportSlotInfo Doc_Slot_)
        {
            this.saved = false;
            Doc_Slot = Doc_Slot_;
            way_combo.Properties.Items.Clear();
            way_combo.Properties.Items.Add("Контур.Экстерн");
            way_combo.Properties.Items.Add("Такском.Референт");
            way_combo.Properties.Items.Add("Астрал Отчет 4.5");
            way_combo.Properties.Items.Add("Астрал Отчет 5.0");
            way_combo.Properties.Items.Add("СБИС");
            way_combo.Properties.Items.Add("Сервис ФНС РФ");
            way_combo.Properties.Items.Add("Госуслуги");
            // возможные значения (варианты канала связи) берутся из таблицы мастер-документов.
            ArrayList columns = null;
            ArrayList colTypes = null;
            ArrayList colLengths = null;
            ArrayList records = null;

            SelectCommand.Execute("select distinct TKS_SERVICE from B2N_DOCUMENT", out columns, out colTypes, out colLengths, out records);
            foreach(Object o in columns)
            {
                if (!(way_combo.Properties.Items.Contains(o)) && o != (object)"") way_combo.Properties.Items.Add(o);
            }

            // An empty TksService means no sending data yet, so defaults are shown instead: first
            // status, today's date and an empty channel.
            if (Doc_Slot.TksService != "")
            {
                change_status_data.DateTime = Doc_Slot.TkaStatusDate.Value;
                way_combo.Text = Doc_Slot.TksService;
                prim_text.Text = Doc_Slot.TksComment;
                // TksStatus is stored one-based while the combo index is zero-based, e.g. stored 2
                // selects index 1; save_btn_Click adds the one back.
                status_combo.SelectedIndex = Doc_Slot.TksStatus - 1;
            }
            else
            {
                status_combo.SelectedIndex = 0;
                change_status_data.DateTime = DateTime.Today;
                way_combo.Text = "";
            }
            // Blocks until the form closes; whichever handler ran decides the returned flag.
            this.ShowDialog();
            return saved;
        }

        private void close_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // чтобы не было ошибок, когда в тексте одна кавычка.
        string check_text(string some_text)
        {
            // Doubling each single quote keeps it inside the SQL string literal, e.g. O'Neil
            // becomes O''Neil.
            return some_text.Replace("'", "''");
        }

        private void save_btn_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only channel is rejected; nothing is written and the dialog
            // stays open.
            if (way_combo.Text.Trim() == "")
            {
                MessageBox.Show("Поле <Способ отправки> не может быть пустым.", "Сохранить");
                return;
            }
            int status = status_combo.SelectedIndex + 1;
            // The day.month.year format matches both the TO_DATE mask and CONVERT style 104 used
            // below.
            string date = change_status_data.DateTime.ToString("dd.MM.yyyy");
            string way = check_text(way_combo.Text);
            string prim = check_text(prim_text.Text);
            // Choosing the third status (index 2) offers to mark the document itself as passed as
            // well; declining still saves the sending data.
            if (status == 3 && Doc_Slot.DocStatus != DocumentStatus.Passed)
                if (MessageBox.Show("Изменить также состояние документа на «Сдан»?", "Изменить состояние?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    DMLCommand.Execute("update B2N_DOCUMENT set STATUS=3 where ID = '" + Doc_Slot.DocumentId + "'");

            // The two statements differ only in how the date string is converted for each database
            // backend.
            if(B2LocalContext.IsPgSql)
            {
                DMLCommand.Execute("update B2N_DOCUMENT set TKS_STATUS=" + status + ", TKS_STATUS_DATE=TO_DATE('" + date + "','DD.MM.YYYY'), TKS_SERVICE='" + way + "', TKS_COMMENT='" + prim + "' where ID = '" + Doc_Slot.DocumentId + "'");
            }
            else
            {
                DMLCommand.Execute("update B2N_DOCUMENT set TKS_STATUS=" + status + ", TKS_STATUS_DATE=CONVERT(datetime, N'" + date + "',104), TKS_SERVICE='" + way + "', TKS_COMMENT='" + prim + "' where ID = '" + Doc_Slot.DocumentId + "'");
            }
            this.saved = true;
            this.Close();
        }

        private void today_btn_Click(object sender, EventArgs e)
        {
            change_status_data.DateTime = DateTime.Today;
        }

        private void delete_btn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите удалить всю информацию об отправке данного документа через внешнюю программу?", "Удалить", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DMLCommand.Execute("update B2N_DOCUMENT set TKS_STATUS=NULL, TKS_STATUS_DATE=NULL, TKS_SERVICE=NULL, TKS_COMMENT=NULL where ID = '" + Doc_Slot.DocumentId + "'");
                // Setting saved after clearing makes the caller refresh the list, just as it does
                // after a save.
                this.saved = true;
                this.Close();
            }
        }
    }
}
