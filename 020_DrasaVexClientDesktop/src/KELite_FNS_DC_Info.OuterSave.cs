/*
 * Writes the files of one document flow into a folder on disk and handles the other buttons of
 * this info form. Entry to saving is either outer_save_dc, for batch saves, or save_fns_do_Click,
 * which gets a folder from a dialog. Both put values into shared fields (path, draft_do,
 * kon_dc_guid, multiple) that save_dc then reads, so those fields must be set before save_dc runs.
 * With the KE API on, save_dc loads the contents through KELite and writes each document and its
 * signatures itself. Otherwise it hands each named part to saver in a fixed order.
 */
#region Using Directives
using System;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using Prism.Events;
using System.IO;
using Csla;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using System.IO.Packaging;
using RENBERIO.SysLib;
using DevExpress.LookAndFeel;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Client.Main.Controller;










#endregion

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Returns the text after the last backslash, meaning the last folder name. It first drops
        /// the final character, so path must end with exactly one separator, or the name loses its
        /// last letter.
        /// </summary>
        string last_dir(string path)
        {
            string res = str.left(path, str.len(path) - 1); //убрать последний слеш
            int pos = 0;
            pos = str.instrrev(res, @"\", -1);
            res = str.mid(res, pos + 1, str.len(res));
            return res;
        }
        /// <summary>
        /// Joins the current folder and a document file name and resolves both to full paths. It
        /// returns null when the result falls outside the folder. For example, with path "C:\out\"
        /// and filename "..\x.xml", full becomes "C:\x.xml", which does not start with "C:\out\",
        /// so null comes back. The match ignores case. Because path keeps its trailing backslash, a
        /// sibling folder such as "C:\out2\" does not pass.
        /// </summary>
        string doc_file_path(string filename)
        {
            string root = Path.GetFullPath(path);
            string full = Path.GetFullPath(path + filename);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return full;
        }
        /// <summary>
        /// Counterpart of last_dir: after dropping the final separator, it keeps the text up to the
        /// last backslash, which is the parent folder.
        /// </summary>
        string minus_last_dir(string path)
        {
            string res = str.left(path, str.len(path) - 1); //убрать последний слеш
            int pos = 0;
            pos = str.instrrev(res, @"\", -1);
            res = str.left(res, pos);
            return res;

        }


        /// <summary>
        /// Stores the arguments in the fields that save_dc reads, then saves with multiple set,
        /// which suppresses the per-save dialogs.
        /// </summary>
        public void outer_save_dc(string savepath, string kon_dc_guid_, string draft_do_)
        {
            draft_do = draft_do_;
            kon_dc_guid = kon_dc_guid_;
            path = B2Utils.slash(savepath);

            // Without the KE API, the flow object has to come from the provider core first. fnsdc
            // is only filled here, so this path depends on it.
            if ( false == KELite.use_ke_api())
            {
                object core = null;

                KELite.SplashManager1.ShowWaitForm();
                KELite.SplashManager1.SetWaitFormDescription("Загрузка модуля КЭ-Лайт");
                
                // The wait form is closed on both branches, so it does not stay open when loading
                // the core fails.
                if (false == KELite.get_core(ref core, "DCProviderService"))
                {
                    KELite.SplashManager1.CloseWaitForm();
                    return;
                }
                else
                {
                    KELite.SplashManager1.CloseWaitForm();
                }


                // The call is late-bound through dynamic. Any exception, or a null result, ends
                // the save silently with no message, which suits unattended batch use.
                try
                {
                    fnsdc = ((dynamic)core).FindDCById(kon_dc_guid_); 
                }
                catch
                {
                    return;
                }

                if (fnsdc == null)
                {
                    return;
                }
            }
            // multiple stays true after this call and also steers which 2-NDFL parts save_dc
            // writes.
            multiple = true;
            save_dc();

        }

        /// <summary>
        /// Clears found_long on entry, so the long-name warnings at the end reflect only this run's
        /// saves.
        /// </summary>
        void save_dc()
        {
            found_long = false;
            // The 247-character limit is checked only for interactive saves. Batch saves skip it
            // and rely on the later per-file handling.
            if (str.len(path) > 247 && multiple == false)
            {
                MessageBox.Show("Документооборот не сохранен: имя папки имело слишком длинное имя, включая путь.", "Сохранить");
                return;

            }
            if (Directory.Exists(path) == false)
            {
                // The folder is not created when both save_only_pdf and long_pdf_filename are set.
                // In that case the next check reports the folder as missing unless it already
                // exists.
                if (KELite.save_only_pdf == false || KELite.long_pdf_filename == false)
                {
                    Directory.CreateDirectory(path);
                }
            }
            if (Directory.Exists(path) == false)
            {
                MessageBox.Show("Документооборот не сохранен: папка была переименована или удалена.", "Сохранить");
                return;

            }

            if (KELite.use_ke_api())
            {
                // An empty draft_do or a null flow id ends the save with no message.
                if (draft_do == "")
                {
                    return;
                }
                if (kon_dc_guid == null)
                {
                    return;
                }

                KELite.dc_info_view = false;

                // Drafts are loaded only for non-SFR flows. The docflow branch passes sfr on to
                // the content loader.
                if (sfr == false && draft_do == "draft")
                {
                    KELite.get_long_docflow(kon_dc_guid, false);
                    if (KELite.get_draft_contents() != true)
                    {
                        MessageBox.Show((KELite.ke_error == "" ? "Документооборот не найден." : KELite.ke_error), "Ошибка");
                        return;
                    }
                }
                if (draft_do == "docflow")
                {
                    KELite.get_long_docflow(kon_dc_guid, true);
                    if (KELite.get_docflow_contents(sfr) != true)
                    {
                        MessageBox.Show((KELite.ke_error == "" ? "Документооборот не найден." : KELite.ke_error), "Ошибка");
                        return;
                    }
                }

                // doc_file_path appends the file name straight onto path, so the trailing
                // backslash must be in place before the loop.
                path = str.trim(path);
                if (str.right(path, 1) != @"\")
                {
                    path += @"\";
                }


                // Documents with no file name are skipped, as are names that would resolve outside
                // the folder. The first write error shows a message and leaves the remaining
                // documents unwritten.
                for (int i = 0; i < KELite.docs_kol_vo; i++)
                {
                    if (KELite.docs[i].filename != null && KELite.docs[i].filename != "")
                    {
                        try
                        {
                            string target = doc_file_path(KELite.docs[i].filename);
                            if (target == null)
                            {
                                continue;
                            }
                            // SFR non-PDF content and statistical reports are written as UTF-8
                            // without a byte-order mark. Everything else is written in code page
                            // 1251.
                            if ((sfr == true && KELite.docs[i].content_type != "application/pdf") || (KELite.docs[i].doc_type == "urn:document:stat-report"))
                            {
                                File.WriteAllText(target, KELite.docs[i].content, new System.Text.UTF8Encoding(false));
                            }
                            else
                            {
                                File.WriteAllText(target, KELite.docs[i].content, System.Text.Encoding.GetEncoding(1251));
                            }
                            // Signature files sit next to the document as name.sig and name.2.sig
                            // and are written only for non-SFR flows.
                            if (sfr == false)
                            {
                                if (KELite.docs[i].sig1_content != null && KELite.docs[i].sig1_content != "")
                                {
                                    File.WriteAllText(target + ".sig", KELite.docs[i].sig1_content, System.Text.Encoding.GetEncoding(1251));
                                }
                                if (KELite.docs[i].sig2_content != null && KELite.docs[i].sig2_content != "")
                                {
                                    File.WriteAllText(target + ".2.sig", KELite.docs[i].sig2_content, System.Text.Encoding.GetEncoding(1251));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Ошибка");
                            return;
                        }
                    }
                }
                if (multiple == false)
                {
                    new Saved().Execute(path);
                }

                return;
            }


            // The result of the PDF save is ignored. Only a failed "report" save stops the rest.
            saver("report_pdf", false);
            if (KELite.save_only_pdf == false)
            {
                if (saver("report", false) == false)
                {

                    // A batch save stops quietly. An interactive one says whether a long name or
                    // some other error caused the failure.
                    if (multiple == false)
                    {
                        if (found_long == true)
                        {
                            MessageBox.Show("Документооборот не сохранен: файл отчета имел слишком длинное имя, включая путь.", "Сохранить");
                            return;

                        }
                        else
                        {
                            MessageBox.Show("При сохранении документооборота возникли ошибки.", "Сохранить");
                            return;
                        }
                    }
                    return;
                }




                saver("providerProtocol", false);



                // SFR and FNS flows carry different sets of reply documents, so each branch saves
                // its own list.
                if (sfr == true)
                {
                    saver("reportAcknowledgement", false);
                    saver("reportDeclineNotice", false);
                    saver("impossibleDeliveryNotice", false);
                    saver("protocolCheck", false);
                    saver("protocolRefinementNotice", false);
                }
                else
                {
                    saver("warrant", false);
                    saver("warrantProviderProtocol", false);
                    saver("reportDateConfirmation", false);

                    saver("deliveryNotification", true);
                    saver("acceptanceResultPositive", false, true);
                    // In batch mode the form type is not checked, so every 2-NDFL and processing
                    // part is attempted. Interactively, the form type and have_registry decide
                    // which ones are saved.
                    if (multiple == true)
                    {
                        saver("processingResultPositive", false, true);
                        saver("acceptanceResult2NdflProtocol", false);
                        saver("acceptanceResult2NdflRegistry", false);
                    }
                    else
                    {
                        if (Doc_Slot.DocFormTypeName == "2NDFL")
                        {
                            saver("acceptanceResult2NdflProtocol", false);
                            if (have_registry == true)
                            {
                                saver("acceptanceResult2NdflRegistry", false);
                            }
                        }
                        else
                        {
                            saver("processingResultPositive", false, true);
                        }
                    }
                }
            }
            // For a batch save, neither the partial-save warning nor the Saved dialog is shown.
            if (multiple == false)
            {
                if (found_long == true)
                {
                    MessageBox.Show("Документооборот сохранен не полностью: некоторые (или все) файлы имели слишком длинное имя, включая путь, поэтому они не были сохранены.", "Сохранить");
                    return;

                }
                else
                {
                    new Saved().Execute(path);
                }
            }



        }

        /// <summary>
        /// With the KE API, the outer call has to succeed before a folder is requested.
        /// </summary>
        private void save_fns_do_Click(object sender, EventArgs e)
        {
            if (KELite.use_ke_api() == true)
            {
                if (KELite.ke_outer_call(false) != true)
                {
                    return;
                }
            }

            // An empty or blank result from the dialog means the user cancelled.
            path = "";
            path = new KELite_Save_DC().Execute(Doc_Slot);

            if (str.trim(path) == "")
            {
                return;
            }
            if (str.len(path) > 247)
            {
                MessageBox.Show("Путь для сохранения слишком длинный.", "Сохранить");
                return;

            }

            save_dc();
        }



        /// <summary>
        /// The button caption names the view it will switch to next, so each click swaps the
        /// caption, the heading and the document shown in the same browser.
        /// </summary>
        private void reestr_btn_Click(object sender, EventArgs e)
        {
            if (reestr_btn.Text == "Реестр")
            {
                reestr_btn.Text = "Протокол";
                labelControl8.Text = @"Реестр сведений о доходах физических лиц";
                FillOneTab("acceptanceResult2NdflRegistry", IFNS_Final_Browser);
            }
            else
            {
                reestr_btn.Text = "Реестр";
                labelControl8.Text = @"Результаты окончательного принятия отчета в ИФНС";
                FillOneTab("acceptanceResult2NdflProtocol", IFNS_Final_Browser);
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // The navigator is refreshed only when the copy succeeds, so the copied request
            // appears in its list.
            if (KELite.CopyKLiteDo(Doc_Slot.DocumentId.ToString(), Doc_Slot.DocFormNum, Doc_Slot.DocKonGuid))
            {
                var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                eventAggregator.GetEvent<B2NodeChildRefreshEvent>().Publish(
                        new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.Request });
            }

        }

        /// <summary>
        /// Removes the temporary folder and everything in it. Any failure, such as a missing folder
        /// or a locked file, is ignored so that closing the form is never blocked.
        /// </summary>
        private void KELite_FNS_DC_Info_Close(object sender, EventArgs e)
        {
            try
            {
                Directory.Delete(Path.GetTempPath() + "b2n_temp", true);
            }
            catch
            {
            }
        }

        private void print_button_Click(object sender, EventArgs e)
        {


            // Printing works only in KE API mode, and only from the web view.
            if (KELite.use_ke_api() == false)
            {
                return;
            }
            if (cur_web_browser.Visible)
            {
                cur_web_browser.ShowPrintDialog();
            }
        }

        private void html_xml_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the rendered web view. Other indexes show raw text, and the print button
            // is hidden there because only the web browser can print.
            if (0 == html_xml_combo.SelectedIndex)
            {
                cur_text_browser.Visible = false;
                cur_web_browser.Visible = true;

                print_button.Visible = true;
            }
            else
            {
                cur_text_browser.Visible = true;
                cur_web_browser.Visible = false;
                print_button.Visible = false;
            }
            return;

        }

        private void btn_copy_Click(object sender, EventArgs e)
        {
            // Copies the displayed file name. Clipboard.SetText throws on an empty string, so the
            // label needs text.
            Clipboard.SetText(lbl_filename.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // This is the designer's dispose pattern. Managed components are released only on an
            // explicit dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
