/*
 * Imports an Excel workbook into one of several book parts. execImport opens the file at
 * Rp.templatePath, turns the leading digits of the active part's KeyTemplate into a key, and
 * builds the matching subclass from the static table. The importer fills a DialogSetting and the
 * caller's importDialog delegate shows it; if the delegate returns true, execWithSplash runs
 * execute while the optional splash is shown.
 */
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DocumentFormat.OpenXml.Packaging;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084
{
   
    public abstract class nds1084 : NDS_752.nds752
    {
        /// <summary>
        /// The key is the first one or two characters of KeyTemplate, so "71..." selects
        /// nds1084_Part_2 and "7" selects nds1084_12. Any other key makes the lookup throw
        /// KeyNotFoundException, which execImport's catch logs.
        /// </summary>
        static readonly Dictionary<int,Func<SpreadsheetDocument,ExcelRepParams,nds1084>> codePageBinds =
            new Dictionary<int, Func<SpreadsheetDocument, ExcelRepParams, nds1084>>() {
                {1, (doc,rp)=>new nds1084_8(doc, rp)}
                ,{2, (doc,rp)=>new nds1084_81(doc, rp)}
                ,{3, (doc,rp)=>new nds1084_9(doc, rp)}
              ,{4, (doc,rp)=>new nds1084_91(doc, rp)}
              ,{5, (doc,rp)=>new nds1084_10(doc, rp)}
                 ,{6, (doc,rp)=>new nds1084_11(doc, rp)}
              ,{7, (doc,rp)=>new nds1084_12(doc, rp)}
              ,{71,(doc,rp)=>new nds1084_Part_2(doc, rp)}
            };


        /// <summary>
        /// Returns null if the file did not open, the dialog was declined or an exception was
        /// logged; otherwise it returns what execute returned.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool? result = null;
            FileStream s;
            var wbPart = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out s);
            if (wbPart != null && s != null && s.CanRead)
            {
                // Keeps at most two leading characters: "715" gives 71 and "7" gives 7. This parse
                // runs before the try, so a non-numeric key throws to the caller.
                var keyTemplate = int.Parse(Rp.activePart.KeyTemplate.Length <= 2?Rp.activePart.KeyTemplate:Rp.activePart.KeyTemplate.Substring(0, 2));
                var formNO = int.Parse(Rp.docFormNum);
                try
                {
                    var createImporter = ndsFactory(formNO, keyTemplate);
                    var ximp = createImporter(wbPart, Rp);

                    var setng = new DialogSetting
                    {
                        xlFileName = Rp.fileNames.First(),
                        activeKey = Rp.activeKey,
                        colSeparators = ximp.ColumnSeparators,
                        isPartEmpty = part => false,
                        clearPart = true
                    };
                    // The importer writes into the setting before the dialog shows it, and
                    // getFromDialogSetting reads the edited values back only when the user
                    // accepts.
                    ximp.assignDialogSetting(setng);
                    if (importDialog(setng))
                    {
                        ximp.getFromDialogSetting(setng);
                        result= ximp.execWithSplash();
                    }
                }
                catch (Exception ex)
                {
                    ExcelExchange.errorToLogger(ex, "Ошибка загрузки документа НДС из Excel - файла ");
                }
                finally { s.Dispose(); wbPart.Dispose(); s = null; }
            }
            // The finally block sets s to null, so this only disposes a stream that was opened
            // while the guard above rejected the result.
            if (null != s) s.Dispose();
            return result;
        }

        protected static Func<SpreadsheetDocument, ExcelRepParams, nds1084> ndsFactory(int formNo, int keyTemplate)
        {
            return codePageBinds[keyTemplate];
        }


        public nds1084(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
        }

        public bool execWithSplash()
        {
            var result = false;
            if (null != xlRp.splash) xlRp.splash.Run("", "");
            xlRp.startDate = DateTime.Now;
            
            // Wait blocks the caller until execute ends, so endDate and Stop come after
            // completion. An exception inside execute comes out of Wait wrapped in an
            // AggregateException.
            var pa = Task.Run(() => { result = this.execute(); });
            pa.Wait();
            xlRp.endDate = DateTime.Now;
            if (null != xlRp.splash) xlRp.splash.Stop();
            return result;
        }
    }
}
