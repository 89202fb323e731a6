/*
 * Static entry points that create a single-document or group print object, pass it the caller's
 * object through StartProcess, and dispose it afterwards.
 */
using Csla;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.PrintDoc;
using DrasaVex.Domain;
using RENBERIO.Report;
using XMLDoc = System.Xml.XmlDocument;


namespace DrasaVex.Client.PrintDoc.Visual
{
    public class Starter
    {
        /// <summary>
        /// The using block disposes the print object even if StartProcess throws.
        /// </summary>
        public static void MoldAndShowSingleDoc(object aProvider)
        {
            using (DocPrnSingle obj = new DocPrnSingle())
                obj.StartProcess(aProvider);
        }

        public static void MoldAndShowGroupDoc(object aCollection)
        {
            using (DocPrnGroup obj = new DocPrnGroup())
                obj.StartProcess(aCollection);
        }
    }
}
