/*
 * Builds the info form's tabs from a numeric stage that DocumentKonStatus_Level derives from
 * Fact_Status. FillTabs first hides pages 1 to 6, then loads each stage's content through
 * FillOneTab and shows that stage's page only when the load succeeds. It returns early once the
 * stage number rules out later steps. Along the way it calls set_level with rising codes, toggles
 * the warrant and registry buttons, and calls total_result to show one of two result pictures.
 * format_time is a separate helper for time strings.
 */
using DrasaVex.Client.Desktop;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using System.Runtime.InteropServices;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using RENBERIO.SysLib;
using static DrasaVex.Client.Desktop.KELite;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        private void FillTabs()
        {
            bool okay;

            // fns_dc tabs
            byte key = DocumentKonStatus_Level(Fact_Status);
            // These resets come before any loading, so a repeat call does not keep labels from an
            // earlier fill.
            date1_lbl.Visible = date2_lbl.Visible = date3_lbl.Visible = false;
            acceptance_lbl.Text = "Отчет принят";
            set_level("_");
            // Page 0 is never touched; only pages 1 to 6 are hidden, and each reappears only when
            // its stage's content loads.
            for (int i = 1; i < 7; i++)
                IFNS_Info_Tab.TabPages.ElementAt(i).PageVisible = false;
            // Stage 0 means there is nothing to show, so every page stays hidden.
            if (key == 0)
                return;
            // report
            if (!FillOneTab("report", Content_Memo, true, true))
                return;
            IFNS_Info_Tab.TabPages.ElementAt(1).PageVisible = true;
            if (FillOneTab("warrant", Content_Memo, true, false))
                report_warrant_button.Visible = true;
            else
                report_warrant_button.Visible = false;
            // The early returns gate each stage: 3 for protocols, 7 for confirmation and delivery,
            // 9 for the check, and 11 for the final result. For example, key 8 fills up to
            // delivery and stops before the check.
            if (key < 3)
                return;
            // Only keys 11 and 12 show the good picture, and only 3 and 9 show the bad one. Other
            // keys leave both pictures as they were.
            if (key == 11 || key == 12) total_result(1);
            if (key == 3 || key == 9) total_result(2);
            // provider protocol
            if (FillOneTab("providerProtocol", Check_Browser, false, true))
            {
                IFNS_Info_Tab.TabPages.ElementAt(2).PageVisible = true;
                // The provider protocol page is shown for any key from 3 upward, but level "0" is
                // set only from key 4.
                if (key >= 4)
                    set_level("0");
            }
            if (FillOneTab("warrantProviderProtocol", Check_Browser, false, false))
            {
                // warrant_errors is read only after the warrant protocol has loaded, and it picks
                // the button's red or black caption.
                if (warrant_errors)
                {
                    result_warrant_button.Text = "Доверенность (ошибки)";
                    result_warrant_button.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    result_warrant_button.Text = "Доверенность";
                    result_warrant_button.Appearance.ForeColor = Color.Black;
                }
                result_warrant_button.Visible = true;
            }
            else
                result_warrant_button.Visible = false;
            if (key < 7)
                return;
            // send date confirmation
            if (FillOneTab("reportDateConfirmation", Send_Browser, false, true))
            {
                IFNS_Info_Tab.TabPages.ElementAt(3).PageVisible = true;
                set_level("1");
            }
            // delivery notification
            okay = false;
            // For sfr, the impossible-delivery notice is tried first, and the acknowledgement is
            // tried only if that notice is absent. Both go to memoEdit4, and the label tells which
            // one is shown.
            if (sfr)
            {
                okay = FillOneTab("impossibleDeliveryNotice", memoEdit4, true, true);
                if (okay)
                    labelControl6.Text = "Уведомление о невозможности доставки документа:";
                if (!okay)
                {
                    okay = FillOneTab("reportAcknowledgement", memoEdit4, true, true);
                    if (okay)
                        labelControl6.Text = "Уведомление о доставке отчета:";
                }
            }
            else
                okay = FillOneTab("deliveryNotification", Delivery_Browser, false, true);
            if (okay)
            {
                IFNS_Info_Tab.TabPages.ElementAt(4).PageVisible = true;
                set_level("2");
            }
            if (key < 9)
                return;
            // check
            if (sfr)
            {
                // All three documents are tried into the same memo. Each success overwrites the
                // label and the level, so the last one present decides. For example, a check
                // protocol plus a decline notice ends with the decline label and level "4".
                if (FillOneTab("protocolCheck", memoEdit5, true, true))
                {
                    IFNS_Info_Tab.TabPages.ElementAt(5).PageVisible = true;
                    set_level("3");
                    labelControl7.Text = "Протокол проверки:";
                }
                if (FillOneTab("reportDeclineNotice", memoEdit5, true, true))
                {
                    IFNS_Info_Tab.TabPages.ElementAt(5).PageVisible = true;
                    set_level("4");
                    labelControl7.Text = "Уведомление об отказе в приеме пакета:";
                }
                if (FillOneTab("protocolRefinementNotice", memoEdit5, true, true))
                {
                    IFNS_Info_Tab.TabPages.ElementAt(5).PageVisible = true;
                    set_level("4");
                    labelControl7.Text = "Уведомление об устранении ошибок и (или) несоответствий:";
                }
            }
            else
            {
                if (FillOneTab("acceptanceResultPositive", IFNS_Check_Browser, false, true))
                {
                    IFNS_Info_Tab.TabPages.ElementAt(5).PageVisible = true;
                    set_level("3");
                }
                // Both results are tried. If both load, the negative one's level "4" and its "not
                // accepted" label are what remain.
                if (FillOneTab("acceptanceResultNegative", IFNS_Check_Browser, false, true))
                {
                    acceptance_lbl.Text = "Отчет не принят";
                    IFNS_Info_Tab.TabPages.ElementAt(5).PageVisible = true;
                    set_level("4");
                }
            }
            if (key < 11)
                return;
            // final
            if (Doc_Slot.DocFormTypeName == "2NDFL")
            {
                // 2NDFL uses its own protocol and ends at level "4" rather than "5". The registry
                // button appears only when get_ke_data returns a non-null registry.
                if (FillOneTab("acceptanceResult2NdflProtocol", IFNS_Final_Browser, false, true))
                {
                    acceptance_lbl.Text = "Ответ получен";
                    IFNS_Info_Tab.TabPages.ElementAt(6).PageVisible = true;
                    set_level("4");
                    if (KELite.get_ke_data(fnsdc, "acceptanceResult2NdflRegistry") != null)
                    {
                        have_registry = true;
                        reestr_btn.Visible = true;
                    }
                }
            }
            else
            {
                // Because of the short-circuit ||, the positive result is tried only when the
                // negative one does not load.
                if (FillOneTab("processingResultNegative", IFNS_Final_Browser, false, true)
                    || FillOneTab("processingResultPositive", IFNS_Final_Browser, false, true))
                {
                    IFNS_Info_Tab.TabPages.ElementAt(6).PageVisible = true;
                    set_level("5");
                }
            }
        }

        /// <summary>
        /// Both pictures are hidden first, so at most one shows. Code 0, or any code other than 1
        /// or 2, leaves both hidden.
        /// </summary>
        private void total_result(byte result_code)
        {
            picture_bad.Visible = false;
            picture_good.Visible = false;
            if (result_code == 0) return;
            if (result_code == 1)
                picture_good.Visible = true;
            if (result_code == 2)
                picture_bad.Visible = true;
        }

        /// <summary>
        /// An empty string returns empty without calling str.replace. Any other value, including
        /// null, is passed to str.replace with a dot and a colon.
        /// </summary>
        private string format_time(string fns_time)
        {
            if (fns_time == "")
                return "";
            return str.replace(fns_time, ".", ":");
        }
    }
}
