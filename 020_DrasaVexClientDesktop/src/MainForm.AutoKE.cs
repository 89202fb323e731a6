/*
 * Polls the status of a document sent earlier and shows the result in the main form. A timer tick
 * starts timer_execute on a new thread unless KELite.executor_in_progress shows that a run is
 * still active. timer_execute sets that flag on entry and clears it on each return path. It asks
 * Auto_KE for the first sent document, fetches its status with the shared auto_token field and
 * stores the returned token back. Any change to the KELite.nav_Attention bar item is sent to the
 * UI thread. A separate menu handler fetches new documents silently, then tells the navigator to
 * refresh its document nodes.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Security;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Unity;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface.Properties;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml.Serialization;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Desktop.Module.Interface;
using Prism.Events;
using DevExpress.XtraBars;
using DrasaVex.Client.PrintDoc.Visual;
using System.IO.Compression;

namespace DrasaVex.Client.Desktop
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm, IMainMenuForm, 
                                DrasaVex.Client.Main.Module.Interface.MainForm.IMainMenuForm2
    {

        #region класс Auto_KE
        private void biKEGetNewsSilent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fetches new documents with the silent argument set, then publishes a refresh event
            // so that navigator nodes of the B2KereDocument type reload their children after the
            // fetch returns.
            new B2KELite().Get_New_Documents(true);
            this._eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
            {
                ItemType = NavigatorItemType.B2KereDocument
            });
        }

        public void timer_execute()
        {
            // Set first so that a tick arriving while this thread runs is skipped; every return
            // below must clear it again.
            KELite.executor_in_progress = true;
            string s_current_uid = "";
            string response_type = "";
            string status = "";
            string new_token = "";
            string err = "";
            Auto_KE auto_ke = new Auto_KE();
            auto_ke.first_sent(out s_current_uid, out response_type);
            // An empty uid means there is nothing to check, so the run ends without touching the
            // token or the UI.
            if (s_current_uid == "")
            {
                KELite.executor_in_progress = false;
                return;
            }

            if (s_current_uid != "")
            {
                // The boolean argument is true only for response type "2". The current auto_token
                // goes in, and a replacement comes back through new_token.
                auto_ke.Get_Current_Statuses(s_current_uid, auto_token, response_type == "2" ? true : false, out status, out new_token, out err);
                // Error text, an empty status or an empty token stops the run before auto_token is
                // overwritten, so the old token stays for the next tick.
                if (err != "" || status == "" || new_token == "")
                {
                    MessageBox.Show("Произошла ошибка. " + (err != "" ? err : ""), "Ошибки");
                    KELite.executor_in_progress = false;
                    return;
                }
                auto_token = new_token;

                if (response_type == "2" && str.lcase(status) == "checked")
                {
                    // This method runs on a worker thread, so the bar item changes go through
                    // Invoke onto the form's thread.
                    this.Invoke((MethodInvoker)delegate
                    {
                    ((BarItem)KELite.nav_Attention).Visibility = BarItemVisibility.Always;
                    ((DevExpress.XtraBars.StateAppearances)((BarItem)KELite.nav_Attention).ItemAppearance).Normal.ForeColor = System.Drawing.Color.Red;
                    ((BarItem)KELite.nav_Attention).Caption = "Документ проверен!";
                    ((DevExpress.XtraBars.BarItem)KELite.nav_Attention).Hint = "Ранее отправленный Вами на проверку документ уже проверен. Нажмите на эту кнопку, чтобы получить результаты проверки.";
                    });
                }

                // Type "2" needs no status parsing and ends here, whether or not the item was
                // shown.
                if (response_type == "2")
                {
                    KELite.executor_in_progress = false;
                    return;
                }

                // Takes the text after the "status:" marker, with +7 skipping the marker's seven
                // characters, and lowercases it; for example, "...status:Delivered" gives
                // "delivered".
                string pr = str.lcase(str.mid(status, str.instr(status, "status:") + 7, str.len(status)));
                bool mask = false;
                if (response_type == "7" || response_type == "6" || response_type == "15" || response_type == "18")
                {
                    // responce-arrived - уже пришел, delivered - доставлен
                    if (pr == "response-arrived" || pr == "delivered" || pr == "finished" || pr == "response-processed")
                    {
                        mask = true;
                    }
                }
                // && binds tighter than ||, so this is true when mask is set, or when type "8" has
                // one of three statuses. Unlike the types above, "delivered" does not count for
                // type "8".
                if (mask || response_type == "8" && (pr == "response-arrived" || pr == "finished" || pr == "response-processed"))
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                    ((BarItem)KELite.nav_Attention).Visibility = BarItemVisibility.Always;
                    ((DevExpress.XtraBars.StateAppearances)((BarItem)KELite.nav_Attention).ItemAppearance).Normal.ForeColor = System.Drawing.Color.DarkViolet;
                    ((BarItem)KELite.nav_Attention).Caption = "Документ обработан!";
                    ((DevExpress.XtraBars.BarItem)KELite.nav_Attention).Hint = "Статус ранее отправленного Вами документа изменился! Нажмите на эту кнопку, чтобы получить актуальный статус.";
                    });
                }
            }

            KELite.executor_in_progress = false;
        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {
            // Prevents overlapping polls: while an earlier run still holds the flag, this tick
            // starts no new thread.
            if (KELite.executor_in_progress)
            {
                return;
            }

            // Polling runs on its own thread, so this handler returns at once instead of waiting
            // for the status fetch.
            System.Threading.Thread thrd_time = new System.Threading.Thread(timer_execute);
            thrd_time.Start();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer-held components are released only on explicit disposal, not from a
            // finalizer, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
