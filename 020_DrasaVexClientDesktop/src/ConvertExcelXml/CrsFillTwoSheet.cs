/*
 * Fills the first two tabs of a document from XML in two calls. ShowDialog opens
 * CrsImportTwoFirstSheet for the given document name and returns true only when the user closes it
 * with OK. Fill, under a wait form, imports data from the path in the
 * ConverterXmlFirstTwoSheetDirIn local setting into the document and saves it.
 */
using System;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.ConvertExcelXml.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    public class CrsFillTwoSheet : ICrsFillTwoSheet
    {
        public bool ShowDialog(string docName)
        {
            CrsImportTwoFirstSheet form = new CrsImportTwoFirstSheet(docName);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public void Fill(Guid docId)
        {
            using (IWaitStateKeeper wait = WaitFormManager.Show("Подождите", "Идет заполнение вкладок...", EnWait.None))
            {
                // The constructor loads the XML from this setting's path and parses it; SaveList
                // then writes the cells. The using block closes the wait form after both finish.
                CrsImportTwoSheetFromXml impt = new CrsImportTwoSheetFromXml(docId, LocalSettings.Instance.ConverterXmlFirstTwoSheetDirIn);
                impt.SaveList();
            }
        }
    }
}
