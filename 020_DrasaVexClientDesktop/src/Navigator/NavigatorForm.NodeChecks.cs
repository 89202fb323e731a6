/*
 * Static predicates for the navigator form that test navigator item infos by their item type, and
 * that pick out string-array entries that do not name a status column. Each takes one item and
 * returns a bool without touching form state, so they can be passed straight to filters or
 * searches. None of them checks for null, so a null argument throws.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Security;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.CoreLib;

using System.IO;
using System.Data.SqlClient;
using DevExpress.Spreadsheet.Export;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.ColoredLog;
using DrasaVex.Domain;

using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.Pfr.Import;
using DrasaVex.Client.PrintDoc.Visual;
using RENBERIO.Report;
using System.IO;
using System.Data.SqlClient;
using DevExpress.Spreadsheet.Export;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Client.Solver;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Diagnostics;
using System.Xml.XPath;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;
using DevExpress.Spreadsheet;
using DrasaVex.Client.PrintDoc;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Client.PrintDoc.Cooperation;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValidationException = System.ComponentModel.DataAnnotations.ValidationException;
using DrasaVex.Domain.User.Info;


using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Win32;
using Path = System.IO.Path;
using Process = System.Diagnostics.Process;
using DevExpress.Pdf;
using SevenZip;
using SevenZipExtractor;

using DevExpress.XtraPrinting;

using DrasaVex.Core;


namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// Reads ItemTypeInfo, not ItemType as the period, slot, details and executive-or-envoy
        /// checks below do.
        /// </summary>
        private static bool IsBranchOffice(NavigatorBranchOfficeInfo i) { return i.ItemTypeInfo == NavigatorItemType.NavigatorBranchOfficeId; }
        private static bool IsReportStream(NavigatorReportStreamInfo i) { return i.ItemTypeInfo == NavigatorItemType.NavigatorReportStreamId; }
        /// <summary>
        /// Keeps every period item whose type is anything other than the period-group id, so plain
        /// periods pass and group nodes are dropped.
        /// </summary>
        private static bool IsNotReportPeriodGroup(NavigatorReportPeriodInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
        private static bool IsReportSlot(NavigatorReportSlotInfo i) { return i.ItemType == NavigatorItemType.NavigatorReportSlotId; }
        /// <summary>
        /// Only element 0 is examined, so { "CalcStatus", "x" } returns false and { "Name" }
        /// returns true; an empty array throws IndexOutOfRangeException.
        /// </summary>
        private static bool IsNotStatusColumn(string[] w) { return w[0] != "CheckStatus" && w[0] != "CalcStatus" && w[0] != "XsdCheckStatus"; }
        /// <summary>
        /// Tests against the report-period-group id, not a details-specific id, so only items
        /// carrying that exact value are rejected.
        /// </summary>
        private static bool IsNotReportStreamDetailsGroup(NavigatorReportStreamDetailsInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
        /// <summary>
        /// Uses the same report-period-group id as the check above for executive-or-envoy items.
        /// </summary>
        private static bool IsNotExecutiveOrEnvoyGroup(NavigatorExecutiveOrEnvoyInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
    }
}
