/*
 * Saves one document of a tax-office exchange, chosen by keyword, into the folder held in path. It
 * fetches the data through KELite and writes the content as Windows-1251 text under a fixed
 * Russian file name. Each signature is then written as a separate file, and for the report every
 * attachment and its signatures are written too. The method reads fnsdc, path and sfr and writes
 * full_path, found_long and signs_collection. Names are appended to path directly, so path must
 * already end with a separator.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System.ServiceProcess;

namespace DrasaVex.Client.Desktop
{
	/// <summary>
	/// Summary description for KELite_FNS_DC_Info.
	/// </summary>
	public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Checks that candidate resolves inside the folder of prefix. Appending "_" makes
        /// GetDirectoryName return the folder itself when prefix ends with a separator. For
        /// example, "C:\out\" becomes "C:\out\_" and then "C:\out". A candidate of
        /// "C:\out\..\x.txt" resolves to "C:\x.txt" and fails.
        /// </summary>
        private static bool is_under_prefix(string prefix, string candidate)
        {
            string root = Path.GetDirectoryName(Path.GetFullPath(prefix + "_"));
            // The trailing separator stops a sibling folder such as "C:\outer" from matching the
            // root "C:\out".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) { root += Path.DirectorySeparatorChar; }
            string target = Path.GetFullPath(candidate);
            // The length test rejects the folder itself. The prefix comparison ignores case.
            return target.Length > root.Length && target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With dn, the method first fetches the report and then the keyword document tied to the
        /// report's Id. With v2, it falls back to a negative result when the positive one is
        /// missing. Fetch errors are swallowed, so a failed fetch returns false just like a missing
        /// document.
        /// </summary>
        private bool saver(string keyword, bool dn, bool v2 = false)
        {
            string name = "";
            dynamic ke_data = null;
            bool old_kv = true;

            if (keyword == "report_pdf")
            {
                try
                { ke_data = KELite.get_report_pdf(fnsdc);}
                catch { }
            }
            else
            {
                try
                { ke_data = KELite.get_ke_data(fnsdc, dn ? "report" : keyword);}
                catch { }
            }

            // This condition equals v2 && !dn. acceptanceResultPositive falls back to
            // acceptanceResultNegative and any other keyword to processingResultNegative. Setting
            // old_kv to false then switches the file names chosen in the switch.
            if ((dn ? false : v2) && (ke_data == null))
            {
                old_kv = false;
                try
                { ke_data = KELite.get_ke_data(fnsdc, keyword == "acceptanceResultPositive" ? "acceptanceResultNegative" : "processingResultNegative");}
                catch { }
            }

            if (ke_data == null) {return false;}

            if (dn)
            {
                // The second fetch passes the report's Id. An exception is treated as a missing
                // document.
                try { ke_data = KELite.get_ke_data(fnsdc, keyword, ke_data.Id); }
                catch { ke_data = null; };

                if (ke_data == null) {return false;}
            }
            
            // Fills signs_collection, which the signature loop below writes out.
            BuildSignCollection(ke_data.GetSignatures());

            // Cleared so a path from an earlier call is never reused. Cases that leave it empty
            // get their path from the .xml rule after the switch.
            full_path = "";
            string bn = KELite.build_text(ke_data.Content);
            switch (keyword) 
            {
                case "report":
                    name = get_report_filename(bn);
                    // The report keeps the file name found in its content. Without one it is saved
                    // as Отчет, with .xml or .txt chosen by is_xml.
                    if (name != "") { full_path = path + name + ".xml"; }
                    else { name = "Отчет"; full_path = path + name + "." + (is_xml(bn) ? "xml" : "txt"); }
                    break;
                case "report_pdf":
                    // The PDF name depends on two KELite flags. With long names it includes
                    // last_dir(path), and save_only_pdf places it under minus_last_dir(path)
                    // instead of path.
                    if (KELite.long_pdf_filename)
                    {
                        if (KELite.save_only_pdf) { full_path = minus_last_dir(path) + "Печатная копия " + last_dir(path) + ".pdf"; }
                        else { full_path = path + "Печатная копия " + last_dir(path) + ".pdf"; }
                    }
                    else { full_path = path + "Печатная копия.pdf"; }
                    break;
                case "warrant":
                    name = "Сообщение о представительстве";
                    break;
                case "reportAcknowledgement":
                    name = "Уведомление о доставке отчета";
                    break;
                case "protocolCheck":
                    name = "Протокол проверки";
                    break;
                case "reportDeclineNotice":
                    name = "Уведомление об отказе в приеме пакета";
                    break;
                case "impossibleDeliveryNotice":
                    name = "Уведомление о невозможности доставки документа";
                    break;
                case "protocolRefinementNotice":
                    name = "Уведомление об устранении ошибок и (или) несоответствий";
                    break;
                case "warrantProviderProtocol":
                    name = "Результат проверки доверенности";
                    break;
                case "providerProtocol":
                    name = "Результат проверки спецоператора";
                    break;

                case "reportDateConfirmation":
                    name = "Подтверждение даты отправки";
                    break;
                case "deliveryNotification":
                    name = "Извещение о получении отчета";
                    break;
                case "acceptanceResultPositive":
                    name = old_kv ? "Квитанция о приеме" : "Уведомление от отказе";
                    break;
                case "processingResultPositive":
                    name = old_kv ? "Извещение о вводе" : "Уведомление об уточнении";
                    break;
                case "acceptanceResult2NdflProtocol":
                    name = "Протокол приема 2-НДФЛ";
                    full_path = path + "Протокол приема 2-НДФЛ.txt";
                    break;
                case "acceptanceResult2NdflRegistry":
                    name = "Реестр сведений о доходах физических лиц";
                    full_path = path + "Реестр сведений о доходах физических лиц.txt";
                    break;
                default:
                    break;
            }

            // Every result except .txt files and the PDF is renamed to path + name + ".xml". For
            // example, warrant becomes path + "Сообщение о представительстве.xml".
            if (str.right(full_path, 4) != ".txt" && keyword != "report_pdf") { full_path = path + name + ".xml"; }

            // A path over 255 characters sets found_long and returns before writing. Files already
            // written by this call stay on disk.
            if (str.len(full_path) > 255)
            {
                found_long = true;
                return false;
            }

            // Code page 1251 is the Windows Cyrillic encoding.
            File.WriteAllText(full_path, bn , System.Text.Encoding.GetEncoding(1251));

            foreach (dynamic sig in signs_collection)
            {
                string postfix = "";
                if (sig.SignatureType == "Inspection") { postfix = "(представитель контролирующего органа)"; }
                if (sig.SignatureType == "Organization" || sig.SignatureType == "chief") { postfix = "(представитель организации)"; }
                if (sig.SignatureType == "Provider") { postfix = "(оператор связи)"; }

                // Each signature file is named from the document name, a signer postfix and
                // ".sig", with ".xml" added for sfr. A signature of any other type gets no
                // postfix.
                full_path = path + name + postfix + ".sig" + (sfr ? ".xml" : "");

                if (str.len(full_path) > 255)
                {
                    found_long = true;
                    return false;
                }

                File.WriteAllBytes(full_path,KELite.build_bin(sig.Content));
            }

            // Only the report carries attachments. att_names and att_cont are parallel lists, and
            // j points at the content for the current name.
            if (keyword == "report")
            {
                BuildAttCollections();

                int j = 0;
                dynamic attachfile = null;
                dynamic attachment = null;
                foreach (dynamic file in att_names)
                {
                    full_path = path + file;
                    if (str.len(full_path) > 255) 
                    { 
                        found_long = true;
                        return false;
                    }

                    // An attachment name that resolves outside path, for example through "..",
                    // ends the save with false.
                    if (!is_under_prefix(path, full_path)) { return false; }

                    attachfile = att_cont[j];

                    // Replaces signs_collection with this attachment's signatures, so after a
                    // report save it holds those of the last attachment.
                    BuildSignCollection(attachfile.GetSignatures());

                    attachment = KELite.build_bin(attachfile.Content);
                    File.WriteAllBytes(full_path, (byte[]) attachment);
                
                    // Advanced right after the write so the next name pairs with the next content.
                    j++;

                    foreach (dynamic sig in signs_collection)
                    {
                        string postfix = "";
                        if (sig.SignatureType == "Inspection") { postfix = "(представитель контролирующего органа)"; }
                        if (sig.SignatureType == "Organization") { postfix = "(представитель организации)"; }
                        if (sig.SignatureType == "Provider") { postfix = "(оператор связи)"; }

                        // Attachment signatures are named after the attachment file and never get
                        // the sfr ".xml" suffix.
                        full_path = path + file + postfix + ".sig";

                        if (str.len(full_path) > 255)
                        {
                            found_long = true;
                            return false;
                        }

                        File.WriteAllBytes(full_path,KELite.build_bin(sig.Content));
                    }

                }

            }

            return true;
        }
	}
}
