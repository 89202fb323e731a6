/*
 * Sends a document to the XML former for its form number, passes that form's XSD schema name, and
 * records on the result whether the export finished. A form number with no case leaves the result
 * unchanged. An exception from a former is logged and added to the result's common errors, and the
 * export is marked as not completed.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport
{
    using System;
    using DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp777;
    using DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp844;
    using DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp990;
    using DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp1078;
    using DrasaVex.Client.UserInterface;

    /// <summary>
    /// Косвенный вызов отчётов, заточенных под спец. выгрузку
    /// </summary>
    internal class CustomReports
    {
        /// <summary>
        /// skip goes only to the 777 former. ib may be null and is passed on as it is.
        /// </summary>
        internal void SwitchReport(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult, IProgressBlock ib = null, bool skip = false)
        {
            try
            {
                switch (aDoc.DocForm.FormNum)
                {
                    case 777:
                        var xmlFormer777 = new CustomXmlFormerExport777(skip);
                        xmlFormer777.CreateXml(aDoc, aFolder, aResult, "CRS_UVCRS_05_06_01.xsd", aParams, ib);
                        // IsCompleted becomes true only after CreateXml returns without throwing.
                        aResult.IsCompleted = true;
                        break;

                    case 844:
                        var xmlFormer844 = new CustomXmlFormerExport844();
                        xmlFormer844.CreateXml(aDoc, aFolder, aResult, "NO_DOHINORG_1_016_00_05_02_01.xsd", aParams, ib);
                        aResult.IsCompleted = true;
                        break;

                    case 990:
                        var xmlFormer990 = new CustomXmlFormerExport990();
                        xmlFormer990.CreateXml(aDoc, aFolder, aResult, "NO_DOHINORG_1_016_00_05_03_01.xsd", aParams, ib);
                        aResult.IsCompleted = true;
                        break;

                    case 1078:
                        var xmlFormer1078 = new CustomXmlFormerExport1078();
                        xmlFormer1078.CreateXml(aDoc, aFolder, aResult, "NO_DOHINORG_1_016_00_05_04_01.xsd", aParams, ib);
                        aResult.IsCompleted = true;
                        break;
                }
            }
            catch (Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(e);
                // The message says XML file generation failed and asks the user to send the
                // developers a program report.
                aResult.CommonErrors.Add(ErrorLevel.Error, 
                                         "Ошибка при формировании XML-файла. Отправьте разарботчикам отчёт о работе программы.");
                aResult.IsCompleted = false;
            }
        }
    }
}
