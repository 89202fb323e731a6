/*
 * Fetches one document of a given kind for the current record, pulls dates from its XML content
 * into form fields, and shows its rendered form in the supplied viewer. Delivery notices are found
 * in two steps: first the report, then the notice under that report's Id. The method shares form
 * state through doc, rtf_doc, warrant_errors, the date fields and temp_files.
 */
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.IO;
using Microsoft.Win32;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        #region функции
        /// <summary>
        /// Returns false when a lookup fails or the rendering is empty; with real_change false it
        /// only refreshes doc and warrant_errors and skips dates and display.
        /// </summary>
        private bool FillOneTab(string type_doc, dynamic Spec_Browser, bool xml=false, bool real_change = true)
        {
            bool gp=false;
            string tmp = "";
            if (type_doc == "deliveryNotification") gp = true;
            else gp = false;

            //если это сведения о доставке - все данные хранятся в протоколе
            //если это сведения об обработке - все данные хранятся в квитке
            try { doc = KELite.get_ke_data(fnsdc, gp? "report" : type_doc); } catch { doc = null; }
            // A failed lookup is swallowed and leaves doc null, as when the lookup itself
            // returns null.
            if (doc == null) return false;

            if (gp)
            {
                // The second lookup replaces the report in doc with the notice found under the
                // report's Id.
                try { doc = KELite.get_ke_data(fnsdc, type_doc, doc.Id); } catch { doc = null; }
                if (doc == null) return false;
            }
            if (type_doc == "warrantProviderProtocol")
            {
                // The flag is reset first so an earlier protocol's error does not carry over; if
                // reading CheckStatus throws, it stays false.
                warrant_errors = false;
                if(doc!=null)
                    try { if (str.lcase(doc.CheckStatus) == "error") warrant_errors = true; } catch { }
            }

            if (!real_change) return true;
            rtf_doc = (string)KELite.get_ke_represent(doc);

            //если это подтверждение даты отправки - на входе также есть дата и время отправки
            if (type_doc == "reportDateConfirmation")
            {
                tmp = (string)KELite.build_text(doc.Content);
                date1 = KELite.get_date(tmp, "Файл/Документ/СведПодтв", "ДатаОтпр");
                date1_ = KELite.get_date(tmp, "Файл/Документ/СведПодтв", "ВремяОтпр");
            }

            if (type_doc == "deliveryNotification")
            {
                tmp = (string)KELite.build_text(doc.Content);
                date2 = KELite.get_date(tmp, "Файл/Документ/СвИзвещП", "ДатаПол");
            }

            if (type_doc == "acceptanceResultPositive" || type_doc == "acceptanceResultNegative")
            {
                tmp = (string)KELite.build_text(doc.Content);
                date3 = KELite.get_date(tmp, "Файл/Документ/СвКвит", "ДатаПрин");
                // If the first path yields an empty date, a second path is tried.
                if (date3 == "") date3 = KELite.get_date(tmp, "Файл/Документ/СведУведУточ/ОбщСвУвед", "ДатаФормУвед");
            }

            // This check comes after the date steps, so the dates are still stored when nothing
            // can be shown.
            if (rtf_doc == "") return false;

            if (xml)
            {
                Spec_Browser.Text = rtf_doc;
            }
            else
            {
                // The HTML goes to a temporary file, recorded in temp_files, and the viewer
                // navigates to it.
                string fn = Path.GetTempFileName() + ".html";
                File.WriteAllText(fn, rtf_doc, Encoding.UTF8);
                temp_files.Add(fn);
                Spec_Browser.Navigate(fn);
            }

            Spec_Browser.BringToFront();
            return true;
        }
        #endregion

    }
}
