/*
 * Compares rows of the local B2N_Document table with the current state of the same document flows
 * held by a KELite core service. It writes back any changed kon_status and moves fully delivered
 * documents from PendingSent to Passed. execute loads the candidate rows and shows the form
 * modally, and the run button reloads them and walks them one by one on the UI thread. The
 * parallel ArrayLists and the four counters are shared between the loader, the loop and numbers(),
 * which paints the counters into the labels.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DrasaVex.Core;
using System.Collections;
using DrasaVex.Domain;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_Sync : DevExpress.XtraEditors.XtraForm
    {
        // название сообщений
        private const string t = "Синхронизация статусов документов с БД КЭ-Лайт";

        /// <summary>
        /// Set by the stop button, reset to false at the start of each run, and read once per row
        /// after pending UI messages are processed.
        /// </summary>
        private bool stop_pressed;
        /// <summary>
        /// Count of candidate rows; reassigned on every load and used as the loop bound and the
        /// progress maximum.
        /// </summary>
        private long sync_total;
        private long sync_checked;
        /// <summary>
        /// Counts documents moved from PendingSent to Passed; tks_changed counts every kon_status
        /// write, so it is always at least this value.
        /// </summary>
        private long status_changed;
        private long tks_changed;

        /// <summary>
        /// Filled together by one select; entry i of doc_id, kon_status and kon_guid describe the
        /// same row.
        /// </summary>
        private System.Collections.ArrayList doc_id;
        private System.Collections.ArrayList kon_guid;
        private System.Collections.ArrayList p4;
		private System.Collections.ArrayList kon_status;
        
		public KELite_Sync()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When KELite.use_ke_api() is true only a message is shown and the form never opens;
        /// otherwise it opens with the candidate total already loaded.
        /// </summary>
        public void execute()
        {
            if (KELite.use_ke_api())
            {
                MessageBox.Show(KELite.closed, "Синхронизировать статусы документов с БД КЭ-Лайт");
                return;
            }
            set_buttons(true);
            get_DCs_for_sync();
            numbers();

            ShowDialog((IWin32Window)Application.OpenForms["MainForm"]);
        }

        /// <summary>
        /// Resets the per-run counters and reloads the candidates, so every run works on the
        /// table's current state.
        /// </summary>
        private void get_DCs_for_sync()
        {
            sync_checked = 0;
            status_changed = 0;
            tks_changed = 0;

            #region Получение списка документооборотов, требующих синхронизации

            // The excluded kon_status codes include every value the loop can write as a final
            // state (3, 11 to 14, 16, 17), so a row moved to 14 or 17 is not selected again on the
            // next run.
            Domain.SQLCommand.Select.SelectCommand.Execute(
                "select id, kon_status, konDC_GUID " +
                "from B2N_Document " +
                "where konDC_guid<>'' " +
                "      and status=2 " +
                "      and kon_status not in (3,9,11,12,13,14,16,17)",
                out doc_id, out kon_status, out kon_guid, out p4);

            sync_total = doc_id.Count;

            #endregion
        }

        /// <summary>
        /// Refresh repaints each label at once, because the sync loop keeps the UI thread busy
        /// between DoEvents calls.
        /// </summary>
        private void numbers()
        {
            sync_total_lbl.Text = "Документооборотов синхронизируемых: " + sync_total;
            sync_total_lbl.Refresh();

            sync_checked_lbl.Text = "Документооборотов проверено: " + sync_checked;
            sync_checked_lbl.Refresh();

            sync_status_lbl.Text = "Статусов изменено: " + status_changed;
            sync_status_lbl.Refresh();

            sync_tks_lbl.Text = "Статусов по ТКС изменено: " + tks_changed;
            sync_tks_lbl.Refresh();
        }
        
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            stop_pressed=true;
        }

        /// <summary>
        /// true is the idle state; false leaves only stop enabled, so the form cannot be closed
        /// mid-run.
        /// </summary>
        private void set_buttons(bool start)
        {
            if (start)
            {
                run_button.Enabled = true;
                stop_button.Enabled = false;
                close_button.Enabled = true;
            }
            else
            {
                close_button.Enabled = false;
                run_button.Enabled = false;
                stop_button.Enabled = true;
            }
        }
        
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            string stat = "";
            dynamic doc = null, core = null;

            get_DCs_for_sync();
            numbers();

            // With no candidates the buttons stay in the idle state and nothing is written.
            if (sync_total == 0)
            {
                MessageBox.Show(
                    "В базе данных Баланс-2Н нет ни одного документооборота, статус которого мог быть изменен извне. " +
                    "Синхронизация не требуется.", t);
                return;
            }

            set_buttons(false);
            
            #region Синхронизация статусов

            // The progress maximum is cast to int; Position is set to i + 1 after each row, so it
            // reaches sync_total on the last row.
            sync_progress.Properties.Maximum = (int)sync_total;
            sync_progress.Properties.Minimum = 0;
            sync_progress.Position = 0;

            stop_pressed = false;

            // получение интерфейса с набором процедур для работы с документами в реальном времени
            
            if (!KELite.get_core(ref core, "DCProviderService"))
            {
                // Without the core service the run aborts before any row is read or written.
                MessageBox.Show("Ошибка получения сервиса для работы с документооборотами КЭ-Лайт. " +
                    "Синхронизация не будет выполнена. " +
                    "Переустановите КЭ-Лайт и попробуйте снова.", t);
                sync_progress.Position = 0;
                set_buttons(true);
                return;
            }

            for (int i = 0; i <= sync_total - 1; i++)
            {
                // Processing pending messages here is what lets the stop button's handler run;
                // rows already written before a stop stay written.
                Application.DoEvents();
                if (stop_pressed)
                {
                    sync_progress.Position = 0;
                    set_buttons(true);
                    return;
                }

                // получение описания документооборота из КЭ-Лайт
                doc = null;
                
                // A failed lookup leaves doc null, and the row is then only counted as checked.
                try { doc = core.FindDCById(kon_guid[i].ToString()); }
                catch { }

                Guid guid = Guid.Empty;

                // Rows whose id does not parse as a Guid are skipped the same way.
                if (doc != null && Guid.TryParse(doc_id[i].ToString(), out guid))
                {
                    // перевод статуса документа из КЭ-Лайт в статус документа по ТКС
                    stat = Convert.ToString((int)KELite.DocumentKonStatusByKonturStatus(doc.Status));
                    // An sfr code of 7 becomes 15 (or 3 when an impossible-delivery notice is present)
                    // before the comparison, so a row already stored with that code does not count as
                    // changed. The sfr branch below recomputes the code from scratch.
                    if (str.lcase(doc.DCType) == "sfr" && stat == "7") 
                    { 
                       stat = "15"; 
                       try
                       {
                           if (KELite.get_ke_data(doc, "impossibleDeliveryNotice") != null)
                               stat = "3";
                       }
                       catch { }
                    }
                    // The comparison is on the string form of the numeric code against the stored
                    // value.
                    if (stat != kon_status[i].ToString()) 
                    {
                        // For fns flows the mapped status is written unchanged, and mapped codes
                        // 11 or 12 count as fully delivered.
                        if (str.lcase(doc.DCType) == "fns")
                        {
                            // обновление документа Баланс-2Н
                            Domain.DocumentLight.Command.UpdateDocKonStatusCommand.Execute(guid, Domain.Enums.DocumentKonStatus.NotExist, KELite.DocumentKonStatusByKonturStatus(doc.Status));
                            tks_changed++;

                            // изменение статусов у документов, которые уже полностью доставлены адресату
                            if (stat == "11" || stat == "12")
                            {
                                Domain.DocumentLight.Command.UpdateDocStatusCommand.Execute(guid, Domain.Enums.DocumentStatus.PendingSent, Domain.Enums.DocumentStatus.Passed, 0);
                                status_changed++;
                            }
                        }
                        else
                        {
                            // Recomputes stat from doc.Status, discarding the sfr adjustment made
                            // for the comparison.
                            stat = Convert.ToString((int)KELite.DocumentKonStatusByKonturStatus(doc.Status));
                            // "-1" from the mapping is resolved through parse_pfr_result: "+"
                            // gives 14, "-" gives 13, and any other result leaves "-1", which is
                            // then written as is.
                            if (stat == "-1")
                            {
                                string pfr_result = KELite.parse_pfr_result(doc);
                                if (pfr_result == "+")
                                    stat = "14";
                                if (pfr_result == "-")
                                    stat = "13";
                            }

                            // Example: an sfr flow whose mapped code is 12 while the row stores 5
                            // differs, becomes 17, is written, and since 17 counts as delivered
                            // the status also becomes Passed, adding one to both counters.
                            if (str.lcase(doc.DCType) == "sfr")
                            {
                                switch (stat)
                                {
                                    case "9":
                                        stat = "16";
                                        break;
                                    case "12":
                                        stat = "17";
                                        break;
                                    case "7":                                    
                                        stat = "15";

                                        // кроме ТКС, статусом "Закрытие со стороны конрагента" могут быть 
                                        // помечены невозможная к доставке корреспонденция
                                        // и невозможная к доставке корреспонденция при возврате
                                        try
                                        {
                                            dynamic ke_data = KELite.get_ke_data(doc, "impossibleDeliveryNotice");
                                            if (ke_data != null)
                                                stat = "3";
                                        }
                                        catch { }

                                        break;
                                }
                            }

                            // обновление документа Баланс-2Н
                            Domain.DocumentLight.Command.UpdateDocKonStatusCommand.Execute(guid, Domain.Enums.DocumentKonStatus.NotExist, (Domain.Enums.DocumentKonStatus)Convert.ToInt32(stat));
                            // Incremented for every write in this branch, whatever the resulting
                            // code.
                            tks_changed++;

                            // изменение статусов у документов, которые уже полностью доставлены адресату
                            if (stat == "14" || stat == "17")
                            {
                                Domain.DocumentLight.Command.UpdateDocStatusCommand.Execute(guid, Domain.Enums.DocumentStatus.PendingSent, Domain.Enums.DocumentStatus.Passed, 0);
                                status_changed++;
                            }
                        }
                    }
                }

                // Counted for every row, including skipped ones, so after a full run it equals
                // sync_total.
                sync_checked++;
                numbers();
                sync_progress.Position = i + 1;
            }

            #endregion
            
            // The closing message reports only tks_changed, not status_changed.
            sync_progress.Position = 0;
            set_buttons(true);
            MessageBox.Show("Синхронизация выполнена. Изменено документов: " + tks_changed, t);
        }
    }
}
