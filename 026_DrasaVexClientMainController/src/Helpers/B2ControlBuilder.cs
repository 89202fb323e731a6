/*
 * Helpers that give controls fresh identities and create new report parts for a dynamic part
 * group. AssignNewIdentity walks a control tree recursively. BuildReportPart creates a sheet from
 * the group's key template and links it back to the group.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;

namespace DrasaVex.Client.Main.Controller.Helpers
{
    public static class B2ControlBuilder
    {
        /// <summary>
        /// Every control in the tree gets a new GUID Id. ReportId and ReportPartId are overwritten
        /// only when the argument is non-empty, so passing null keeps the existing values.
        /// </summary>
        public static void AssignNewIdentity(IB2Control aControl, string reportId = null, string reportPartId = null, long reportPartKey = -1)
        {
            // Присваиваем новые идентификаторы
            aControl.Id = Guid.NewGuid().ToString();

            if (!string.IsNullOrEmpty(reportId))
            {
                aControl.ReportId = reportId;
            }

            if (!string.IsNullOrEmpty(reportPartId))
            {
                aControl.ReportPartId = reportPartId;
            }

            if (aControl.Controls != null)
            {
                foreach (var control in aControl.Controls)
                {
                    B2ControlBuilder.AssignNewIdentity(control, reportId, reportPartId, reportPartKey);
                }
            }
        }

        public static B2ReportPart BuildReportPart(B2ReportPartGroup b2Control)
        {
            var drpg = b2Control.DynamicReportPartGroup;
            // The key for the new sheet comes from the group. The created part is then tied back
            // to it through Parent, the group's ReportPartId and the group's Id.
            int nt = drpg.GetNextReportPartKey();
            var newRP = B2StandardReport.CreateDynamicSheet(drpg.KeyTemplate, nt, drpg.ReportId, true);

            newRP.Parent = b2Control;
            newRP.ParentReportPartId = b2Control.ReportPartId;
            newRP.ReportPartGroupId = b2Control.Id;
            return newRP;
        }
    }
}
