/*
 * Base for the FATCA and ICRS table exports. showReport builds a timestamped .xlsx path, creates T
 * and returns createXL's result. dstPath is set even when that result is false.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Main.ViewModel;
using System;

namespace DrasaVex.Client.Exchange.Excel.ICRS
{
    public abstract class FatcaICrsToXLReport : ToXLReport
    {
        public static bool showReport<T>(string xlNamePattern, out string dstPath) where T : ToXLReport, new()
        {
            dstPath = ExcelUtils.destMyDocsThenTmpFolderName($"{xlNamePattern}_Tables_{ExcelUtils.dtToString(DateTime.Now)}.xlsx");

            T tp = new T();
            return tp.createXL(dstPath);
        }
    }
}
