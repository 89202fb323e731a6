/*
 * Sample server calls that echo a string, raise a deliberate InvalidOperationException, and build
 * a generated table of aCount rows.
 */
using System;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Solver.Server
{
    // ---------------------------
    // Клиентские запросы к серверу ActionSink
    // ---------------------------
    internal static class SampleQueries
    {
        // Запрос 
        public static string SampleQuery1(string aStr)
        {
            return "Hello from SOLVER SampleQuery1. [" + aStr + "]";
        } // SampleQuery1

        public static string ArtificalError(string aStr)
        {
            DateTime vNow = DateTime.Now;
            var vT = vNow.ToString();
            // ThrowArtificalError always throws, so the caller receives InvalidOperationException
            // carrying this message.
            ThrowArtificalError("Искусственная ошибка сервера приложений [" + aStr + "] (SOLVER). Можно игнорировать.");
            return vT;
        } // ArtificalError

        private static void ThrowArtificalError(string aMessage)
        {
            String vT;
            {
                DateTime vNow = DateTime.Now;
                vT = vNow.ToString();
            }
            vT += DateTime.Now.ToString();
            throw new InvalidOperationException(aMessage);
        } // ThrowArtificalError

        public static OiDataTable SampleQuery3(int aCount)
        {
            // The constructor takes alternating column name and type entries, giving nine columns.
            OiDataTable vTable = new OiDataTable(new object[] {
                "rowNum", typeof(int), "colNum", typeof(int),
                "childRowNum", typeof(int), "childColNum", typeof(int),
                "cellValue", typeof(string),
                "rowId",typeof(int?), "cellId",typeof(long?),
                "childRowId",typeof(int?), "childCellId",typeof(long?)
            });
            // Row i holds i, then i plus 1000, 2000 and 3000, a label, then i plus 4000 to 7000;
            // for i=2 that is 2, 1002, 2002, 3002, "Ячейка 2", 4002, 5002, 6002, 7002.
            for (var i = 0; i < aCount; i++)
                vTable.AddRow(new object[] { i, i + 1000, i + 2000, i + 3000, "Ячейка " + i.ToString(), i + 4000, i + 5000, i + 6000, i + 7000 } );
            
            // Выход
            return vTable;

        } // SampleQuery3

    } //  SampleQueries

} // namespace
