/*
 * Describes the one-sheet Excel layout named "Раздел 2", ten columns A through J with one field
 * code each. A static constructor builds the lone descriptor once, and every instance constructor
 * passes it to recreateBookInfos; that override runs the base with the same arguments, then
 * appends one book info from getColRefsDBsPart2 and the default separators that ColumnSeparators
 * builds from getColumns and getSplitters.
 */
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

using DrasaVex.Client.Main.Module.Interface;

using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    public class NdsHelper_Part2 : BookHelper
    {
        const string cBoockForm = "Раздел 2";

        /// <summary>
        /// Static, so the static constructor sets it before any instance constructor reads it.
        /// </summary>
        static sheetDescriptor[] shDescriptors;
        static NdsHelper_Part2()
        {
            List<sheetDescriptor> lstShD_L5Tax = new List<sheetDescriptor>
            {
                new sheetDescriptor(cBoockForm, 'A', 4)
            };
            shDescriptors = lstShD_L5Tax.ToArray();
        }
        public NdsHelper_Part2()
        {
            recreateBookInfos(shDescriptors);
        }
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // The base runs first with the same arguments; this override then adds the one sheet.
            base.recreateBookInfos(shD, separs);

            // Only the first descriptor counts; an empty sequence makes First throw
            // InvalidOperationException.
            sheetDescriptor sd = shD.First();
            ColRefDBType[] clRefsDB_L5 = getColRefsDBsPart2();
            // A null separs selects the lone list under "710000000000".
            var separsCur = separs ?? ColumnSeparators.First().Value;

            appendBookInfo(sd, clRefsDB_L5, separsCur);
        }
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    //только одна пара
                    {"710000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }
        /// <summary>
        /// Ten headers, the same count as columnsText and as the code map below.
        /// </summary>
        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string> {
                { "A","КПП подразделения иностранной организации, состоящей на учете в налоговых органах"},
                { "B","Наименование налогоплательщика-продавца"},
                { "C","ИНН налогоплательщика-продавца"},
                { "D","Код бюджетной классификации"},
                { "E","Код по ОКТМО"},
                { "F","Сумма налога, подлежащая уплате в бюджет"},
                { "G","Код операции"},
                { "H","Сумма налога, исчисленная при отгрузке товаров.."},
                { "I","Сумма налога, исчисленная при получении оплаты.."},
                { "J","Сумма налога, исчисленная налоговым агентом с оплаты.."},
            };
        }
        protected override string[] columnsText
        {
            get
            {
                // Labels run 010 to 100 in steps of ten, one per column A to J.
                return new string[] { "010", "020", "030", "040", "050", "060", "070", "080", "090", "100" };

            }
        }
        private ColRefDBType[] getColRefsDBsPart2()
        {
            return new ColRefDBType[]{
                xlSheetDescriptor.crt("A", "710000100003","" ),
                xlSheetDescriptor.crt("B", "710000300003","" ),
                xlSheetDescriptor.crt("C", "710000400003","", "" ),
                xlSheetDescriptor.crt("D", "710000600003","", ""  ),
                xlSheetDescriptor.crt("E", "710000700003","", ""  ),
                xlSheetDescriptor.crt("F", "710000800003","", "n" ),
                xlSheetDescriptor.crt("G", "710001000003","", "" ),
                xlSheetDescriptor.crt("H", "710001100003","", "n" ),
                xlSheetDescriptor.crt("I", "710001200003","", "n" ),
                xlSheetDescriptor.crt("J", "710001300003","", "n" )
            };
        }
    }
}
