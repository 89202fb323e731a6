/*
 * Builds an xlsx report from a template: the base templater gets the template and output paths,
 * and a DataOESR for the same form number and document id supplies the rows.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common.Templater;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    #region вывод отчета в xlsx

    public class ReportOESR : XLTemplater
    {
        //--------------------------------------------------------------------
        /// <param name="docFormNum"></param>
        /// <param name="docID"></param>
        /// <param name="templatePath">Путь шаблона</param>
        /// <param name="dstPath">Путь выгружаемого файла</param>
        public ReportOESR(string docFormNum, Guid docID, string templatePath, string dstPath) : base(templatePath, dstPath)
        {
            // Unlike the CRS_2021_05_2022 variant, no Styler is assigned here.
            data = new DataOESR(docFormNum, docID);
        }
    }

    #endregion вывод отчета в xlsx 
}
