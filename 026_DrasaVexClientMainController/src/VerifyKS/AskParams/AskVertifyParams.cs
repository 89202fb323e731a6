/*
 * Decides which report parts a verification run should cover. AskFormCall builds the full part
 * list and picks the preselected parts by document kind, either from LocalSettings or from fixed
 * part codes. It then shows a multi-select dialog, writes the chosen parts into VerifyParams and
 * saves the choice back to LocalSettings for the next run. VerifyParams is a plain holder:
 * AskFormCall and B2VerifyProcess fill it, and the verification steps read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.Controller.VerifyKS.AskParams
{
    public class AskVertifyParams
    {
        /// <summary>
        /// Вывод формы с разделами отчета
        /// </summary>
        public static bool AskFormCall(ReportParams rp, VerifyParams ver)
        {
            // The starting selection is every available part key, and the document kind may
            // replace or extend it below.
            var partList = PartMultiSelect.GetListPart(rp);
            var chekedList = new List<string>(partList.Keys.ToList());
            if (rp.IncludeBigData)
            {
                if (TemplateUtils.IsNdsBigData(rp.DocFormNum))
                {
                    // NDS big-data documents restore the parts saved last time, along with the
                    // saved invoice-uniqueness flag.
                    chekedList = LocalSettings.Instance.SelectNdsPart;
                    ver.IsCheckInvoice = LocalSettings.Instance.IsCheckkUniqueVerBd;
                }
                else
                {
                    if (TemplateUtils.IsInoBigData(rp.DocFormNum))
                    {
                        // Other Ino forms keep every key. Forms 844, 990 and 1078 also get their
                        // listed part codes appended to that full list.
                        if (rp.DocFormNum == 844.ToString())
                        {
                            chekedList.Add("3");
                            chekedList.Add("31");
                        }
                        else if (rp.DocFormNum == 990.ToString())
                        {
                            chekedList.Add("32");
                            chekedList.Add("33");
                            chekedList.Add("42");
                        }
                        else if (rp.DocFormNum == 1078.ToString())
                        {
                            chekedList.Add("32");
                            chekedList.Add("33");
                            chekedList.Add("34");
                            chekedList.Add("42");
                        }
                    }
                    else
                    {
                        chekedList = LocalSettings.Instance.SelectProfitPart;
                    }
                }
            }
            else  
            {
                // Documents without big data restore the selection saved under SelectPartPfr.
                chekedList = LocalSettings.Instance.SelectPartPfr;
            }

            // The uniqueness prompt is given only for NDS forms; every other form passes null.
            var prompt = TemplateUtils.IsNdsBigData(rp.DocFormNum) ?
                "Проверять уникальность номеров счетов-фактур в выбранных разделах." : null;
           
            var frm = new BigData.Forms.PartMultiSelect(
                "Проверка документа",
                "Укажите разделы, которые необходимо проверить." + Environment.NewLine + Environment.NewLine +
                "Если документ большой, то проверка всех разделов может занять длительное время.", prompt, partList,
                chekedList, ver.IsCheckInvoice);

            
            // For Ino forms the dialog is never shown and nothing is saved. The part list is read
            // from the form's GetResult as constructed.
            if (!TemplateUtils.IsInoBigData(rp.DocFormNum))
            {
                // With a single part there is nothing to choose, so the dialog is skipped.
                if (partList.Count > 1)
                {
                    // Cancel or an empty selection returns false and leaves ver.partList
                    // unchanged, so the caller stops the run.
                    if (frm.ShowDialog() == DialogResult.Cancel) return false;
                    if (frm.GetResult().Count == 0) return false;

                    ver.partList = frm.GetResult();
                    // The checked list is replaced by the chosen keys so that the saving step
                    // below stores the user's choice, not the preselection.
                    chekedList = ver.partList.Keys.ToList();
                }
                else
                {
                    ver.partList = partList;
                    chekedList = partList.Keys.ToList();
                }

                // The choice is saved under the setting that matches the document kind, the same
                // setting it was read from at the top.
                if (rp.IncludeBigData)
                {
                    if (TemplateUtils.IsNdsBigData(rp.DocFormNum))
                    {
                        LocalSettings.Instance.SelectNdsPart = chekedList;
                        // For NDS the checkbox state goes both to the settings and into this run's
                        // parameters.
                        LocalSettings.Instance.IsCheckkUniqueVerBd = frm.GetCheck();
                        ver.IsCheckInvoice = frm.GetCheck();
                    }
                    else
                    {
                        if (TemplateUtils.IsInoBigData(rp.DocFormNum))
                        {
                            LocalSettings.Instance.SelectInoPart = chekedList;
                        }
                        else
                        {
                            LocalSettings.Instance.SelectProfitPart = chekedList;
                        }
                    }
                }
                else 
                {
                    LocalSettings.Instance.SelectPartPfr = chekedList;
                }
            }
            else
            {
                ver.partList = frm.GetResult();
            }

            return true;
        }
    }

    /// <summary>
    /// Verification options shared by the steps of one run. partList maps part codes such as "0" or
    /// "PFR" to display names.
    /// </summary>
    public class VerifyParams
    {

        public Dictionary<string, string> partList;
        public bool IsCheckInvoice;
        public bool IsGroupVerification;
        public bool VerifyAllAccount;
    }
}
