/*
 * Accepts four template numbers and sends both export and check through
 * CustomReports.SwitchReport. The final flag tells the two apart: true for export, false for
 * check. Checking always uses schema validation, whatever the template.
 */
using System.Collections.Generic;
using Unity;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp1078;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport
{
    public class CustomXmlFormerExport : IExportImplementer
    {
        /// <summary>
        /// Template numbers that CanExport accepts; it returns false for any other number.
        /// </summary>
        private List<int> _listTemplate = new List<int> { 777, 844, 990, 1078 };

        /// <summary>
        /// Each call returns a new instance with its own template list.
        /// </summary>
        IExportImplementer IExportImplementer.CreateInstance()
        {
            return new CustomXmlFormerExport();
        }

        bool IExportImplementer.CanExport(int aTemplateNum)
        {
            return _listTemplate.Contains(aTemplateNum);
        }

        void IExportImplementer.ExportDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult)
        {
            new CustomReports().SwitchReport(aDoc, aFolder, aParams, aResult, aParams.ProgressBlock, true);
        }

        ExporterCheckMethod IExportImplementer.GetCheckingMethod(int aTemplateNum)
        {
            return ExporterCheckMethod.CheckExportedBySchema;
        }

        void IExportImplementer.CheckDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult)
        {
            // Only checking falls back to the system temp folder when the folder is null or empty,
            // so SwitchReport always gets a path here.
            if (string.IsNullOrEmpty(aFolder))
                aFolder = System.IO.Path.GetTempPath();


            new CustomReports().SwitchReport(aDoc, aFolder, aParams, aResult, aParams.ProgressBlock, false);
        }
    }
}
