/*
 * Decides which document form types get a custom report and shows that report. isPrintFor checks a
 * name against a fixed list, and print picks the report by the upper-cased name and opens it in a
 * ribbon preview dialog.
 */
using System;
using System.Linq;
using DevExpress.XtraReports.UI;
using DrasaVex.Client.Desktop.FATCA;
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Desktop.UnconventionalReport
{
    public static class ExtraReport
    {
        private static XtraReport Report;

        private static string[] DocFormTypeNames = { "FATCA" };

        /// <summary>
        /// The match is exact and case-sensitive, so "fatca" returns false even though print would
        /// accept it.
        /// </summary>
        public static bool isPrintFor(string aDocFormTypeName)
        {
            return DocFormTypeNames.Contains(aDocFormTypeName);
        }

        public static void print(NavigatorReportSlotInfo aSlot)
        {
            // A name that matches no case does nothing, and a null DocFormTypeName throws on
            // ToUpper.
            switch (aSlot.DocFormTypeName.ToUpper())
            {
                case "FATCA":

                    printFATCA866();
                    break;
            }
        }

        private static void printFATCA866()
        {
            Report = new FATCA866();
            using (var tool = new ReportPrintTool(Report))
            {
                tool.ShowRibbonPreviewDialog();
            }
        }

        private static void printFATCA866C()
        {
        }
    }
}
