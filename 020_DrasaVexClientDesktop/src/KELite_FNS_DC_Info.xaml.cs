/*
 * Collects the report attachments of the dynamic fnsdc document into two parallel lists: att_cont
 * holds the attachment objects, and att_names holds a display file name at the same index. Each
 * name comes from the attachment's FileName. If that is empty, the name is numbered and built from
 * the content type, or, when sfr is set, it is a fixed PDF name chosen by the document status.
 */
using System.Windows.Forms;
using System.Xml.Schema;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.UserInterface;
using System.Collections;
using DrasaVex.Client.Main.Pfr;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_FNS_DC_Info : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before BuildAttCollections runs, because that method reads Status and
        /// calls FindDocumentsByType on it.
        /// </summary>
        private dynamic fnsdc = null;

        private void BuildAttCollections()
        {
            string fileName = "";
            string ext = "xml";
            int i = 0;
            dynamic att = null;

            // Both lists are recreated on every call, so earlier results are dropped and the two
            // lists keep matching indexes.
            att_cont = new ArrayList();
            att_names = new ArrayList();

            dynamic attsEnumerator = null;
            dynamic atts = null;
            bool processedFlag = false;
            bool notProcessedFlag = false;
            // Status is checked only when sfr is true; otherwise both flags stay false.
            if (sfr)
            {
                if (fnsdc.Status == "processed")
                {
                    processedFlag = true;
                }
                if (fnsdc.Status == "notProcessed")
                {
                    notProcessedFlag = true;
                }
            }
            atts = fnsdc.FindDocumentsByType("reportAttachment");
            if (atts.Count > 0)
            {
                attsEnumerator = atts.GetEnumerator();
                while (attsEnumerator.MoveNext())
                {
                    // One-based counter, so the third attachment gets the number 3 in a generated
                    // name.
                    i++;
                    att = attsEnumerator.Current;
                    // Reset on each pass so that a failed FileName read leaves it empty and
                    // triggers the fallback below.
                    fileName = "";
                    try
                    {
                        fileName = att.FileName;
                    }
                    catch
                    {
                    }
                    // ext is not reset on each pass, so if ContentType cannot be read, the
                    // previous attachment's extension is reused, or "xml" for the first one.
                    try
                    {
                        ext = str.lcase(att.ContentType);
                    }
                    catch
                    {
                    }
                    // Fixed names apply only to attachments without a file name, and processed
                    // takes precedence. With sfr set but neither status, the numbered name stays.
                    if (fileName == "")
                    {
                        fileName = "Приложение" + i + "." + ext;
                        if (sfr)
                        {
                            if (processedFlag)
                            {
                                fileName = "Приложение к протоколу проверки.pdf";
                            }
                            else
                            {
                                if (notProcessedFlag)
                                {
                                    fileName = "Приложение к уведомлению об устранении ошибок и (или) несоответствий.pdf";
                                }
                            }
                        }
                    }
                    att_names.Add(fileName);
                    att_cont.Add(att);
                }
            }
        }
    }
}
