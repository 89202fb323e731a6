/*
 * Handlers and helpers for a form that shows a report's processing state with an electronic filing
 * operator. The state text is chosen from a status value, naming either ИФНС or Росстат as the
 * recipient depending on the document's stream type. Two toggle buttons switch their panes between
 * the report and its warrant. Each toggle uses its own caption as the only record of the current
 * view, so every click reads the caption and then rewrites it. Signatures are gathered into a list
 * for a separate dialog, and temporary files are removed when the form closes.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Security;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using RENBERIO.Report;
using DevExpress.Data.Utils;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop {
    public partial class KELite_FNS_DC_Info : XtraForm {

        /// <summary>
        /// Получает описание состояния
        /// </summary>
        string Long_description(Domain.Enums.DocumentKonStatus KonStatus) {
            // Every non-RosStat stream keeps the ИФНС name.
            string rsname = "ИФНС";
            if (Doc_Slot.ReportStreamTypeValue == DrasaVex.Domain.Enums.ReportStreamType.RosStat)
                rsname = "Росстат";
            // Statuses not listed below return an empty string rather than failing.
            switch (KonStatus) {
                case Domain.Enums.DocumentKonStatus.NotExist:
                    return "В Контур.Экстерн не найден документооборот по данному документу. Нельзя с уверенностью сказать, в каком состоянии по отправке и приему находится данный документ.";
                case Domain.Enums.DocumentKonStatus.Uploaded:
                    return "Документ загружен в Контур.Экстерн, но еще не проверялся.";
                case Domain.Enums.DocumentKonStatus.Sent:
                    return "Документ загружен в Контур.Экстерн и отправлен на сервер для проверки, но результат проверки еще не получен.";
                case Domain.Enums.DocumentKonStatus.Failed:
                    return "Документ проверен в Контур.Экстерн. Он содержит ошибки и не может быть отправлен в " + rsname + ".";
                case Domain.Enums.DocumentKonStatus.ProcessedWarnings:
                    return "Документ проверен в Контур.Экстерн. В ходе проверки получены предупреждения. Вы можете отправить отчет в " + rsname + ", но рекомендуется ознакомиться с предупреждениями и устранить их причины.";
                case Domain.Enums.DocumentKonStatus.ProcessedOK:
                    return "Документ проверен в Контур.Экстерн. Ошибок не обнаружено. Документ готов к отправке в " + rsname + ".";
                // Signed and Sending fall through to the same text.
                case Domain.Enums.DocumentKonStatus.Signed:
                case Domain.Enums.DocumentKonStatus.Sending:
                    return "Документ отправлен в " + rsname + ".";
                case Domain.Enums.DocumentKonStatus.Delivered:
                    return "Документ доставлен в " + rsname + ". Получено извещение о получении отчета в " + rsname;
                case Domain.Enums.DocumentKonStatus.NotAccepted:
                    return "Документ не принят к обработке в " + rsname + ". Получено уведомление об отказе.";
                case Domain.Enums.DocumentKonStatus.Accepted:
                    return "Документ принят к обработке в " + rsname + ". Получена квитанция о приеме.";
                case Domain.Enums.DocumentKonStatus.Clarification:
                    return "Документ обработан в " + rsname + ". Отчет принят, но требуется отправить уточнение.";
                case Domain.Enums.DocumentKonStatus.CheckedOK:
                    // The notice-of-entry sentence is added only when the form type is not
                    // "2NDFL", sfr is false and the stream is not RosStat. For example, a RosStat
                    // report gets "...Отчет принят. Документооборот успешно завершен."
                    return "Документ обработан в " + rsname + ". Отчет принят. " + (Doc_Slot.DocFormTypeName == "2NDFL" || sfr || Doc_Slot.ReportStreamTypeValue == DrasaVex.Domain.Enums.ReportStreamType.RosStat ? "" :"Получено извещение о вводе. ") + "Документооборот успешно завершен.";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Закрываем форму, предварительно удалив временные файлы
        /// </summary>
        void simpleButton1_Click(object sender, EventArgs e) {
            // An exception from any delete ends the loop, leaving the later files in place. The
            // empty catch swallows it so that Close still runs.
            try {
                foreach(string filename in temp_files)
                    File.Delete(filename);
            } catch {}
            this.Close();
        }

        /// <summary>
        /// Переключение доверенности
        /// </summary>
        void result_warrant_button_Click(object sender, EventArgs e) {
            // A positive result from str.instr on the caption selects the warrant view. Any other
            // caption, including "Отчет", returns to the report view.
            if (str.instr(result_warrant_button.Text, "Доверенность") > 0) {
                result_warrant_button.Text = "Отчет";
                result_warrant_button.Appearance.ForeColor = System.Drawing.Color.Black;
                labelControl4.Text = "Протокол проверки доверенности оператором ЭДО:";
                // Once the warrant protocol is shown, the button is reset to black, since it now
                // offers the way back.
                FillOneTab("warrantProviderProtocol", Check_Browser, false, true);
            } else {
                // Red marks the caption when warrant_errors is set, so the user sees warrant
                // problems before opening the warrant protocol.
                if (warrant_errors) {
                    result_warrant_button.Text = "Доверенность (ошибки)";
                    result_warrant_button.Appearance.ForeColor = System.Drawing.Color.Red;
                } else {                
                    result_warrant_button.Text = "Доверенность";
                    result_warrant_button.Appearance.ForeColor = System.Drawing.Color.Black;
                
                }
                labelControl4.Text = "Протокол проверки отчета оператором ЭДО:";
                FillOneTab("providerProtocol", Check_Browser, false, true);
            }
        }

        /// <summary>
        /// Переключение доверенности
        /// </summary>
        void report_warrant_button_Click(object sender, EventArgs e) {
            // This is an exact caption match, so any other caption is treated as the warrant view
            // and switches back to the report.
            if (report_warrant_button.Text == "Доверенность") {
                report_warrant_button.Text = "Отчет";
                labelControl3.Text = "Доверенность:";
                // The plain memo and the web control swap visibility, so only the one being filled
                // is shown.
                Content_Memo.Visible = false;
                Content_Memo_Web.Visible = true;
                FillOneTab("warrant", Content_Memo_Web, false, true);
            } else {
                report_warrant_button.Text = "Доверенность";
                labelControl3.Text = "Документ в формате XML:";
                Content_Memo.Visible = true;
                Content_Memo_Web.Visible = false;
                // Unlike the warrant branch, this call passes true as the third argument for the
                // XML memo.
                FillOneTab("report", Content_Memo, true, true);
            }
        }

        private void signs_btn_Click(object sender, EventArgs e) {
            // The dialog receives whatever list BuildSignCollection last stored.
            new KELite_DC_Signatures().Execute(signs_collection);
        }

        /// <summary>
        /// This walks the dynamic enumerator by hand, so any object with GetEnumerator, MoveNext
        /// and Current is accepted without a compile-time type.
        /// </summary>
        void BuildSignCollection(dynamic signs) {
            // Each call replaces the previous list instead of appending to it, so building twice
            // does not duplicate signatures.
            signs_collection = new ArrayList();
            dynamic digest = signs.GetEnumerator();
            while (digest.MoveNext()) {
                signs_collection.Add(digest.Current);
            }
        }
    }
}
