/*
 * Links documents to document flows in a web-service account and saves linked flows. The single
 * and group link paths both pass through CheckApi, then Link. Link puts the document's query
 * parameters into KELite static fields before calling ke_command, so links share that global state
 * and run one at a time. From the answer it keeps the flow with the latest send date, then stores
 * its id and mapped status. B2ServiceOrganSetForm edits two local settings and reloads them into
 * KELite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Client.Desktop
{
    /// <summary>
    /// Links documents sent outside the program to their document flow in the Kontur.Extern account (web-service mode):
    /// finds the flow by INN-KPP, KND, inspection and period and stores "account_flow" as the document's KonDC_GUID.
    /// </summary>
    public class KELite_Link
    {
        /// <summary>
        /// Shared title for every message box in this class.
        /// </summary>
        private const string Caption = "Привязка к документообороту Контур.Экстерн";

        public void Execute_Single(NavigatorReportSlotInfo slot)
        {
            if (!CheckApi()) return;
            // silent is false here, so ke_command runs in its non-silent mode.
            var status = Link(slot, false);
            MessageBox.Show(status == null ? "Подходящий документооборот не найден." : "Документ привязан к документообороту.", Caption);
        }

        /// <summary>Links every signed, unlinked document that qualifies.</summary>
        public void Execute_Group_Link()
        {
            if (!CheckApi()) return;
            int found = 0, linked = 0;
            // Documents with an empty kondc_guid are candidates, and found counts only those that
            // pass CanLink.
            foreach (var slot in SlotsWhere("kondc_guid = ''").Where(CanLink))
            {
                found++;
                if (Link(slot, true) != null) linked++;
            }
            // For example, 5 candidates with 3 links give "Привязано документов: 3 из 5."
            MessageBox.Show(found == 0 ? "Не найдено подходящих для выполнения операции документов."
                                       : string.Format("Привязано документов: {0} из {1}.", linked, found), Caption);
        }

        /// <summary>Saves the document flows of all linked documents (the group save form picks the sent ones).</summary>
        public void Execute_Group_Save()
        {
            new KELite_Group_Save().execute(SlotsWhere("kondc_guid <> ''"));
        }

        private static bool CheckApi()
        {
            // In API mode the result comes from ke_outer_call(false). Otherwise a message is shown
            // and false is returned.
            if (KELite.use_ke_api()) return KELite.ke_outer_call(false);
            MessageBox.Show("Функция доступна только в режиме отправки отчетности через веб-службу Контур.Экстерн.", Caption);
            return false;
        }

        private static List<NavigatorReportSlotInfo> SlotsWhere(string condition)
        {
            ArrayList ids, c2, c3, c4;
            // The condition is pasted into the SQL text. Only the first returned column, the ids,
            // is used.
            DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select id from b2n_document where " + condition, out ids, out c2, out c3, out c4);
            // Each id is parsed as a Guid, and slots that GetObject returns as null are dropped.
            return ids.Cast<object>().Select(id => NavigatorReportSlotInfo.GetObject(new Guid(id.ToString()))).Where(s => s != null).ToList();
        }

        /// <summary>The navigator's conditions for linking (NavigatorForm.KELite_Link_CanExecute) without the selection ones.</summary>
        private static bool CanLink(NavigatorReportSlotInfo s)
        {
            // A document qualifies when it has a DocumentId, its form is not prohibited and its
            // status is Ready, Accepted or Rejected. It must also be either in for_sfr_link, or an
            // FNS-stream or for_fns_dop form with a non-empty KND code.
            return s.DocumentId.HasValue && !KELite.prohibited.Contains(s.DocFormNum)
                   && (s.DocStatus == DocumentStatus.Ready || s.DocStatus == DocumentStatus.Accepted || s.DocStatus == DocumentStatus.Rejected)
                   && (((s.ReportStreamTypeValue == ReportStreamType.Fns || KELite.for_fns_dop.Contains(s.DocFormNum)) && !string.IsNullOrEmpty(s.KndCode))
                       || KELite.for_sfr_link.Contains(s.DocFormNum));
        }

        /// <summary>Finds the latest flow of the document and stores it; returns its Kontur status, or null when none was found.</summary>
        private static string Link(NavigatorReportSlotInfo slot, bool silent)
        {
            var taxPayer = DataPortal.Fetch<TaxPayerInfo>(slot.TaxPayerId.GetValueOrDefault());
            var period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(slot.PeriodId));
            // These static fields are the parameters read by the get_do_for_link command, so all
            // of them must be set before ke_command.
            KELite.ke_inn = taxPayer.Inn;
            KELite.ke_kpp = slot.Kpp ?? "";
            KELite.ke_ifns = slot.StateAgencyOfficeCode;
            KELite.knd = slot.KndCode;
            // The SFR office code is sent only for forms in for_sfr_link, and is empty otherwise.
            KELite.ke_sfr_code = KELite.for_sfr_link.Contains(slot.DocFormNum) ? slot.StateAgencyOfficeCode : "";
            // A missing period date becomes DateTime's default and is sent as "0001-01-01".
            KELite.period_start = period.BeginDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            KELite.period_finish = period.EndDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            var account = KELite.acc_by_inn_kpp(KELite.ke_inn, KELite.ke_kpp);
            // When no account matches the INN-KPP pair, the current ke_account_id is kept.
            if (!string.IsNullOrEmpty(account)) KELite.ke_account_id = account;
            KELite.change_account = true;
            // Returns null when the command fails or the answer has no docflows-page-item array.
            if (!KELite.ke_command("get_do_for_link", false, silent) || !KELite.json_start_array(KELite.ke_answer, "docflows-page-item", false))
                return null;
            string id = null, status = null, date = null;
            // The first item is always taken, and a later one replaces it only with a strictly
            // greater send-date. Because the comparison is ordinal, "2020-03-01" beats
            // "2020-02-15". A missing send-date counts as "" and loses to any dated item.
            do
            {
                var d = KELite.json_get_array_value("send-date") ?? "";
                if (id == null || string.CompareOrdinal(d, date) > 0)
                {
                    id = KELite.json_get_array_value("id");
                    status = KELite.json_get_array_value("status");
                    date = d;
                }
            } while (KELite.json_next_array("id", true));
            if (string.IsNullOrEmpty(id)) return null;
            // The stored value has the form account id + "_" + flow id.
            UpdateDocKonGUIDCommand.Execute(slot.DocumentId.Value, KELite.ke_account_id + "_" + id);
            // The old status comes from the slot and the new one is mapped from the Kontur status
            // text.
            UpdateDocKonStatusCommand.Execute(slot.DocumentId.Value, slot.DocKonStatus, KELite.DocumentKonStatusByKonturStatus(status));
            return status;
        }
    }

    /// <summary>Расширенные настройки of the Kontur.Extern web service: which accounts and how the certificate is chosen.</summary>
    public class B2ServiceOrganSetForm : DialogFormBase
    {
        public B2ServiceOrganSetForm() : base("Расширенные настройки", 640)
        {
            // All_Accounts is checked for any value other than "0", while Active_Cert_Mode is
            // checked only when it is exactly "1".
            var all = AddRow("Работать со всеми учетными записями:", new CheckBox { Checked = LocalSettings.GetValue("All_Accounts") != "0" });
            var auto = AddRow("Выбирать сертификат учетной записи автоматически:", new CheckBox { Checked = LocalSettings.GetValue("Active_Cert_Mode") == "1" });
            // On confirm, both boxes are saved as "1" or "0", and ke_read_registry reloads the
            // settings into KELite.
            AddButtons(() =>
            {
                LocalSettings.SetValue("All_Accounts", all.Checked ? "1" : "0");
                LocalSettings.SetValue("Active_Cert_Mode", auto.Checked ? "1" : "0");
                KELite.ke_read_registry();
                return true;
            });
        }
    }
}
