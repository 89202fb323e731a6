using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Panels;
using DrasaVex.Client.Desktop.Panels.Interface;
using DrasaVex.Client.Main.Controller.Service;
using DrasaVex.CoreLib.ErrorHandling;
using DrasaVex.Domain.Enums;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Desktop.CommandDefinition;
using DrasaVex.Client.Interface.Factories.Panels;
using DrasaVex.Client.Interface.Factories.Panels.Navigator;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.BusinessEntity;
using DrasaVex.Client.Main.Controller.DataLoader.EventBasedDataLoad.Service.Cache;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.ViewModel.CRUD;
using DrasaVex.Client.Main.ViewModel.Task;
using DrasaVex.Client.Security;
using DrasaVex.Domain.Info;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.NavigatorOrgs.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Client.UserInterface.Controls.Navigator;
using DrasaVex.Client.UserInterface.Controls.Navigator.Commands;
using DrasaVex.CoreLib;

using System.IO;
using System.Data.SqlClient;
using DevExpress.Spreadsheet.Export;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.ColoredLog;
using DrasaVex.Client.Main.Common.Excel;
using DrasaVex.Domain;

using DrasaVex.Client.Main.Common.FSS;
using DrasaVex.Client.Main.Common.RegCard;
using DrasaVex.Client.Main.Common.Resources;
using DrasaVex.Client.Main.Common.Utils;
using DrasaVex.Client.Main.Controller.MessageDialog;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Common;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.Pfr.Import;
using DrasaVex.Client.Main.Pfr.Importer.Validation;
using DrasaVex.Client.Main.Common.Comm;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Domain.Enums.Lite;
using DrasaVex.Domain.Extensions;
using DrasaVex.Client.UserInterface.Controls;
using DrasaVex.Domain.ReportOrganization.Info;
using DrasaVex.Domain.NavigatorOrgs.CommandObjects;
using DrasaVex.Domain.NavigatorSearch.CommandObjects;
using DrasaVex.Domain.NavigatorSearch.Info;
using DrasaVex.Domain.NavigatorCheckError.Info;
using DrasaVex.Domain.Notifications.Models;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.CommandObjects;
using DrasaVex.Domain.NavigatorReportStreamDetails.CommandObjects;
using DrasaVex.Domain.NavigatorReportStream.CommandObjects;
using DrasaVex.Domain.NavigatorReportSlot.CommandObjects;
using DrasaVex.Domain.NavigatorReportPeriod.CommandObjects;
using DrasaVex.Domain.NavigatorBranchOffice.CommandObjects;
using RENBERIO.Report;
using System.IO;
using System.Data.SqlClient;
using DrasaVex.CoreLib.CommLib;
using DevExpress.Spreadsheet.Export;
using DrasaVex.Client.PrintDoc.RegCard;
using DrasaVex.Client.Main.Common.Interface.DialogService;
using DrasaVex.Client.Main.Common.Reporting;
using DrasaVex.CoreLib.Logging;
using DrasaVex.Domain.NavigatorCalcAudit.CommandObjects;
using DrasaVex.Domain.NavigatorCalcAudit.Info;
using DrasaVex.Domain.NavigatorCheckError.CommandObjects;
using DrasaVex.Domain.NavigatorEditHistory.CommandObjects;
using DrasaVex.Domain.NavigatorEditHistory.Info;
using DrasaVex.Domain.NavigatorIncomingDocAndStatus.CommandObjects;
using DrasaVex.Domain.NavigatorIncomingDocAndStatus.Info;
using DrasaVex.Domain.NavigatorOutgoingNotification.Info;
using DrasaVex.Domain.NavigatorOutgoingReports.Info;
using DrasaVex.Domain.OrgHierarchy.CommandObjects;
using DrasaVex.Domain.OrgHierarchy.Info;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Client.Interface.Reporting;
using DrasaVex.Client.Main.Controller.BusinessEntity.FormTemplateItem;
using DrasaVex.Client.Main.Controller.UserInterface.FilterPanel;
using DrasaVex.Client.Main.Controller.UserInterface.Navigators;
using DrasaVex.Client.Main.Exchange.DDLoadHelp.Model;
using DrasaVex.Client.Main.ViewModel.Documents;
using DrasaVex.Client.Main.ViewModel.Documents.ReportMarking;
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Phone.Info;
using DrasaVex.Client.Main.Controller.BusinessEntity.DigitalSign;
using DrasaVex.Client.Main.Common.EDO;
using DrasaVex.Client.Main.Common.Nalog;
using DrasaVex.Domain.Services;
using DrasaVex.Domain.ReportStreamType.CommandObjects;
using DevExpress.XtraEditors.DXErrorProvider;
using DrasaVex.CoreLib.Commands;
using System.Diagnostics;
using System.Xml.XPath;
using CommandExecutionContext = DrasaVex.Client.Main.Controller.BusinessEntity.CommandExecutionContext;
using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;
using DrasaVex.Client.Main.Common.Resources.ImportExport;
using DrasaVex.Domain.NavigatorCommon.Constants;
using DrasaVex.Domain.NavigatorCommon.Utils;
using DrasaVex.Domain.NavigatorOrgs.Info;
using DevExpress.Spreadsheet;
using DrasaVex.Client.UserInterface.Utils;
using DrasaVex.Domain.Enums.File;
using DrasaVex.Client.Security.Services;
using DrasaVex.Client.PrintDoc;
using DrasaVex.Common.Messages;
using DrasaVex.Common.Messages.Cryptography;
using DrasaVex.Client.Main.Common.CryproPro;
using DrasaVex.Client.Security.Extensions;
using DrasaVex.Domain.ReportDomain.Info;
using DrasaVex.Domain.ReportFile.CommandObjects;
using DrasaVex.Domain.ReportFile.Info;
using DrasaVex.Domain.ReportProcessingState.CommandObjects;
using DrasaVex.Domain.ReportProcessingState.Info;
using DrasaVex.Domain.ReportProcessingState.Info.Tfoms;
using DrasaVex.Domain.ReportProcessingState.Interface;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Client.Exchange.Xml.XmlLoader.Errors.Summary;
using DrasaVex.Domain.ReportStreamDetails.CommandObjects;
using DrasaVex.Domain.ReportStreamDetails.Info;
using DrasaVex.Domain.ReportStreamUpload.Info;
using DrasaVex.Domain.Services.Notification.Info;
using DrasaVex.Client.Controller.Commands.FormTemplateHistory;
using DrasaVex.Command;
using DrasaVex.Client.Main.Common.CryproPro.Connectors;
using DrasaVex.Common.Messages.Models;
using DrasaVex.Client.PrintDoc.Cooperation;
using DrasaVex.Client.PrintDoc.RegCard.RegCardBlankReport;
using DrasaVex.Client.PrintDoc.RegCard.RegCardInfo;
using DrasaVex.Domain.NavigatorReportStreamDetails.Pfr;
using DrasaVex.Client.Exchange.Xlsx;
using DrasaVex.Client.Exchange.Xlsx.Loader;
using DrasaVex.Client.Interface.ExternalComm;
using DrasaVex.Client.Main.Common.Logs;
using DrasaVex.Client.Main.Controller.BusinessEntity.Consolidation;
using DrasaVex.Client.Main.ViewModel.FormTemplate.HistoryVersionForm;
using DrasaVex.Client.UserInterface.Controls.SearchPanel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib.ErrorHandling;
using DrasaVex.Client.Main.Common.Resources;
using DrasaVex.Client.UserInterface.Controls;
using ValidationException = System.ComponentModel.DataAnnotations.ValidationException;
using DrasaVex.Client.Exchange.Xml.XmlLoader;
using DrasaVex.Domain.ReportStreamDetails.Pfr;
using DrasaVex.Domain.ReportStreamDetails.Pfr.Old;
using DrasaVex.Domain.ReportStreamDetails.Xml;
using DrasaVex.Domain.ReportStreamDetails.Xml.Old;
using DrasaVex.Domain.ReportStreamDetails.Xlsx;
using DrasaVex.Client.Main.Controller.BusinessEntity.ReportMenu;
using DrasaVex.Domain.User.Info;
using DrasaVex.Domain.WorkFlow;
using DrasaVex.Client.Messages.Cryptography;
using DrasaVex.Client.Main.Common.Connection;
using DrasaVex.Client.Main.Common.Nsi;
using DrasaVex.Client.Main.Common.Nsi.Patterns;
using DrasaVex.Client.Security.Common;
using DrasaVex.Domain.PerformanceCounters;
using DrasaVex.Domain.Phone;

using DrasaVex.Client.Exchange.DataManager.Executors;
using DrasaVex.Client.Main.Common.Constants;
using DrasaVex.Domain.CheckingResult.Info;
using DrasaVex.Domain.Enums.AccountingPan;
using DrasaVex.Domain.ManufacturingInfo.CommandObjects;

using DrasaVex.Domain.ReportBatchData.CommandObjects;
using DrasaVex.Domain.ReportBatchData.Info;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Xml.XmlLoader.UiLoader;
using DrasaVex.Client.Main.ViewModel.FormTemplate;
using Microsoft.Win32;
using DrasaVex.Client.Main.Common.Configuration;
using DrasaVex.Common.Services.FileTransfer.Utils;
using DrasaVex.Domain.Common;
using DrasaVex.Client.Exchange.Xml.XmlLoader.SoTarifyOms;
using DrasaVex.Domain.Tools;
using DrasaVex.Client.Main.Common.Settings;
using Path = System.IO.Path;
using Process = System.Diagnostics.Process;
using DevExpress.Pdf;
using DrasaVex.Domain.ReportOrganization.CommandObjects;
using DrasaVex.Domain.Enums.B2Next3;
using DrasaVex.Domain.Organization;
using DrasaVex.Domain.Organization.Info;
using DrasaVex.Domain.ReportProcessingState;
using DrasaVex.Domain.ReportStreamDetailsForm.CommandObjects;
using ReportFilePfr = DrasaVex.Domain.Common.ReportFilePfr;
using SevenZip;
using SevenZipExtractor;
using DrasaVex.Client.Main.ViewModel.Document.Pfr;
using DrasaVex.Domain.Enums.Reporting;
using DrasaVex.Domain.ReportStreamDetails.Fss.Rsv;
using DrasaVex.Domain.ReportStreamDetails.Fss.Rsv.OO;
using DrasaVex.Domain.ReportStreamDetails.Fss.Rsv.OO.SingleReport;
using DrasaVex.Domain.Tfoms.Info;
using DrasaVex.Client.Exchange.Excel.DrasaVex.Client.Main.Common.Excel;
using OpenXmlPowerTools;
using DrasaVex.Client.Exchange.Xml.XmlLoader.Fss.Osz;
using DrasaVex.Client.Exchange.Comm.ExternalComm.Emias;
using DrasaVex.Client.Main.Controller.DataLoader.PreProcessing;
using DrasaVex.Domain.Declaration.Info;
using DrasaVex.Domain.DeclarationSource.CommandObjects;
using DrasaVex.Domain.NavigatorEmias.CommandObjects;
using DrasaVex.Domain.NavigatorEmias.Info;
using DrasaVex.Common.EmiasService.Contracts.EntryPoint;
using DrasaVex.Common.EmiasService.Contracts.Results;
using DrasaVex.Domain.Declaration;
using DrasaVex.Domain.Declaration.CommandObjects;
using DrasaVex.Domain.Enums.Emias;
using DrasaVex.Domain.ExchangeLog.CommandObjects;
using DrasaVex.Domain.ExchangeLog.Info;
using DrasaVex.Domain.FormTemplate.Info;
using DrasaVex.Domain.NavigatorCommon.Info;
using DrasaVex.Domain.NavigatorSearch.Info.Emias;
using DrasaVex.Domain.ReportStreamDetailsHistory.CommandObjects;
using DrasaVex.Domain.Remote;
using DrasaVex.Domain.DeclarationSource;
using DrasaVex.Interface;
using DrasaVex.Command.GetDataFromSqlServerDb;
using DrasaVex.Client.Controller.DataLoader.PreProcessing;
using DrasaVex.Client.ExternalComm.Fss.Rvc;
using DrasaVex.Domain.ReportStreamDetails.Fss.Rvc.OO;
using DrasaVex.Domain.ReportStreamDetails.Fss.Rvc.OO.UpdateReport;
using DrasaVex.Client.Connectors.RegCard;
using DrasaVex.Client.Exchange.Commands;
using DrasaVex.Domain.Connectors.RegCard;

using DevExpress.XtraPrinting;
using DrasaVex.Common.Messages.Fss.ELN;

using DrasaVex.Core;
using DrasaVex.Common.Messages.Dmo;

using DrasaVex.Client.Controller.DataLoader.EventBasedDataLoad.Commands;
using DrasaVex.Client.Controller.IncomingQueue;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// Branch offices are matched on ItemTypeInfo, while periods, slots, details and executives
        /// are matched on ItemType. Renaming or merging those members must keep each filter reading
        /// the member its own info type exposes. This is a positive filter: only rows whose type
        /// equals NavigatorBranchOfficeId are kept, so rows of any other or unknown type are
        /// dropped. A null item throws NullReferenceException.
        /// </summary>
        private static bool IsBranchOffice(NavigatorBranchOfficeInfo i) { return i.ItemTypeInfo == NavigatorItemType.NavigatorBranchOfficeId; }
        /// <summary>
        /// Like the branch-office filter, this reads ItemTypeInfo and keeps only an exact match on
        /// NavigatorReportStreamId. Any other value removes the row, so a new stream subtype needs
        /// its own id accepted here, or it disappears from the navigator.
        /// </summary>
        private static bool IsReportStream(NavigatorReportStreamInfo i) { return i.ItemTypeInfo == NavigatorItemType.NavigatorReportStreamId; }
        /// <summary>
        /// A negative filter, unlike the branch, stream and slot filters. Everything is kept except
        /// the period group rows, so an item type the code does not know still appears in the tree.
        /// A null item throws NullReferenceException.
        /// </summary>
        private static bool IsNotReportPeriodGroup(NavigatorReportPeriodInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
        /// <summary>
        /// A positive filter on ItemType: only rows equal to NavigatorReportSlotId survive, and
        /// group rows or other kinds in the same list are removed. All of these predicates are
        /// static and stateless, so they can be passed straight to Where or List.FindAll and give
        /// the same answer on every call.
        /// </summary>
        private static bool IsReportSlot(NavigatorReportSlotInfo i) { return i.ItemType == NavigatorItemType.NavigatorReportSlotId; }
        /// <summary>
        /// Keeps a column description unless its first element is one of the three status column
        /// names. Only w[0] is read, so any later elements never affect the result. The comparison
        /// is exact and case-sensitive: "checkstatus" or "CheckStatus " with a trailing space
        /// passes through as a normal column. An empty array throws IndexOutOfRangeException and a
        /// null array throws NullReferenceException, so every entry must carry at least its name. A
        /// null w[0] compares unequal to all three names and is kept. Adding another status column
        /// to the grid means adding its name here, or it will be built like an ordinary column.
        /// </summary>
        private static bool IsNotStatusColumn(string[] w) { return w[0] != "CheckStatus" && w[0] != "CalcStatus" && w[0] != "XsdCheckStatus"; }
        /// <summary>
        /// Drops a stream-details row only when its ItemType equals NavigatorReportPeriodGroupId,
        /// the same group marker the period filter uses. Any other ItemType value, including ones
        /// added later, is kept. A null item throws NullReferenceException, so the source list must
        /// not contain nulls.
        /// </summary>
        private static bool IsNotReportStreamDetailsGroup(NavigatorReportStreamDetailsInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
        /// <summary>
        /// Executive-or-envoy rows are filtered on the same NavigatorReportPeriodGroupId marker as
        /// periods and stream details. A row is dropped only on that exact value, and every other
        /// ItemType passes. Changing the marker for one of these three item kinds means checking
        /// the other two filters as well, because they share the constant.
        /// </summary>
        private static bool IsNotExecutiveOrEnvoyGroup(NavigatorExecutiveOrEnvoyInfo i) { return i.ItemType != NavigatorItemType.NavigatorReportPeriodGroupId; }
    }
}
