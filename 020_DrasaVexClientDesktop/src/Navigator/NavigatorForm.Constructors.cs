/*
 * Sets up the navigator form's state and exposes Prism DelegateCommands that act on the selected
 * report slot or on the focused navigation tree node. Each command property builds its
 * DelegateCommand on first access and caches it in a backing field. Each command pairs an execute
 * handler with a can-execute predicate that reads SelectedReportSlot or the focused node's "TYPE"
 * cell. The Excel export handler picks the view model hosted as the first control of
 * NavigatorDetails by node type, writes its filtered rows to an .xlsx file in the temp folder and
 * opens it through xlExporter. Other handlers open external targets, show a document's event log,
 * or import FATCA sponsor files and then publish a refresh event tagged with this form's id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Csla;
using Csla.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Microsoft.Practices.ObjectBuilder2;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.EventLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Exchange.Excel.FatcaSponsor;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.ColoredLog;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.FileSystem;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Info;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Client.Desktop.MCHD;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator {
    public partial class NavigatorForm : DevExpress.XtraEditors.XtraForm {
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Generated once per form instance and sent as NavigatorId in B2NodeChildRefreshEventArgs,
		/// so refresh events raised here carry this form's identity.
		/// </summary>
		private readonly Guid _navigatorId = Guid.NewGuid();
		private readonly INewEvent _userLogger = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
        /// <summary>
        /// Field initializers run before the constructor body, so every NavigatorForm construction
        /// fetches this list through the CSLA DataPortal before InitializeComponent is called.
        /// </summary>
        public ReportStreamTypeInfoList ReportStreamTypes = DataPortal.Fetch<ReportStreamTypeInfoList>();

		public NavigatorTaxPayerDetailsInfo SelectedTaxPayerDetails {
			get; set;
		}

        public NavigatorTaxPayerInfo SelectedTaxPayer { get; set; }

        public NavigatorBranchOfficeInfo SelectedBranch { get; set; }

        public List<NavigatorBranchOfficeInfo> SelectedBranchs { get; set; }

        public List<NavigatorReportStreamInfo> SelectedRS { get; set; }

        /// <summary>
        /// RestoreLocalSettings is called after InitializeComponent, so the designer-created
        /// controls already exist when it runs. This constructor also stamps _printInterval with
        /// the current time and hands bbAttention to KELite.nav_Attention.
        /// </summary>
        public NavigatorForm() {
            InitializeComponent();
            RestoreLocalSettings();
            _printInterval = DateTime.Now;
            KELite.nav_Attention = this.bbAttention;
        }

        /// <summary>
        /// _isFromFavorite is stored before the components are built. This overload shows bar1 only
        /// when B2LocalContext.IsLanin is true, and it leaves _printInterval and
        /// KELite.nav_Attention untouched.
        /// </summary>
        public NavigatorForm(bool isFromFavorite) {
            _isFromFavorite = isFromFavorite;
            InitializeComponent();
            RestoreLocalSettings();
            bar1.Visible = B2LocalContext.IsLanin;
        }

        /// <summary>
        /// The ?? assignment creates the command on the first read and returns the same cached
        /// instance afterwards. Only the can-execute predicate is re-evaluated.
        /// </summary>
        public DelegateCommand ShowEventDoc {
            get {
                return _showEventDoc ?? (_showEventDoc = new DelegateCommand(OnShowEventDoc, ShowEventDocCanExecute));
            }
        }

		/// <summary>
		/// OnShowEventDoc relies on this check: it passes DocumentId on without testing for a
		/// selected slot or a present id.
		/// </summary>
		private bool ShowEventDocCanExecute() {
			return SelectedReportSlot != null && SelectedReportSlot.DocumentId.HasValue
			       && IsNotGrOp();
		}

		private void OnShowEventDoc() {
			EventLogListForm.ShowForm(SelectedReportSlot.DocumentId);
		}

        /// <summary>
        /// Starts at -1, which is below any valid row index.
        /// </summary>
        private int _lastRow = -1;

		public DelegateCommand FnsWarrantMcdView {
			get {
				return _fnsWarrantMcdView ?? (_fnsWarrantMcdView = new DelegateCommand(OnFnsWarrantMcdView, FnsWarrantMcdViewCanExecute));
			}
		}

		private bool FnsWarrantMcdViewCanExecute() {
			return false;
		}

		private void OnFnsWarrantMcdView() {
		}

		public DelegateCommand FnsTrustB2BVer {
			get {
				return _fnsTrustB2BVer ?? (_fnsTrustB2BVer = new DelegateCommand(OnFnsTrustVerB2B, FnsTrustB2BVerCanExecute));
			}
		}

		/// <summary>
		/// Enabled only when a slot is selected, its document status is anything but NotExist, and
		/// its form type id is listed in B2Constants.TrustB2B.
		/// </summary>
		private bool FnsTrustB2BVerCanExecute() {
            return SelectedReportSlot != null && SelectedReportSlot.DocStatus != DocumentStatus.NotExist && B2Constants.TrustB2B.Contains(SelectedReportSlot.DocFormTypeId);
		}

		/// <summary>
		/// GetWarrantAttr fills the warrant GUID, number and date from the slot's document. Only
		/// the GUID is used: when it is non-empty it replaces the "$GD$" placeholder in
		/// B2Constants.McdTrustGuid, and Process.Start hands the result to the shell. Otherwise an
		/// error box reports that the document has no warrant GUID.
		/// </summary>
		private void OnFnsTrustVerB2B() {
            string sGuid = "", sANo = "", sDate = "";
            MchUtils.GetWarrantAttr(SelectedReportSlot.DocumentId.Value, SelectedReportSlot.DocFormNum, out sGuid, out sANo, out sDate);
			if(!String.IsNullOrEmpty(sGuid)) {
                System.Diagnostics.Process.Start(B2Constants.McdTrustGuid.Replace("$GD$", sGuid));
				return;
			}
			OiDialogs.ErrorMsgBox("В документе не найден уникальный номер (GUID) доверенности.", "Проверка наличия доверенности в едином блокчейн хранилище МЧД ФНС России");

		}

		public DelegateCommand FnsTrustB2B {
			get {
				return _fnsTrustB2B ?? (_fnsTrustB2B = new DelegateCommand(OnFnsTrustB2B, FnsTrustB2BCanExecute));
			}
		}

		/// <summary>
		/// Same form-type test as FnsTrustB2BVerCanExecute, but without the document-status check,
		/// so this command is enabled even for slots whose document does not exist.
		/// </summary>
		private bool FnsTrustB2BCanExecute() {
			return SelectedReportSlot != null && B2Constants.TrustB2B.Contains(SelectedReportSlot.DocFormTypeId);
		}

		/// <summary>
		/// Process.Start passes the fixed B2Constants.FnsTrustsB2B target to the shell. No slot
		/// data is used.
		/// </summary>
		private void OnFnsTrustB2B() {
			System.Diagnostics.Process.Start(B2Constants.FnsTrustsB2B);
		}

        public DelegateCommand ExportExcelList {
            get {
                return _exportExcelList ?? (_exportExcelList = new DelegateCommand(OnExportExcelList, ExportExcelListCanExecute));
            }
        }


        /// <summary>
        /// The tree itself must have focus, so the command turns off as soon as focus moves to the
        /// details pane. The accepted node types are a subset of the types the handler branches on.
        /// </summary>
        private bool ExportExcelListCanExecute() {
            return NavigationTree.Focused &&
                NavigationTree.FocusedNode != null &&
                (((NavigatorItemType) NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorCase) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.RoyalusOP) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllExecutive) ||
                ((NavigatorItemType) NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Royalus) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorTemplate) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSendActive) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSendError) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorReceiveOk) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorReceiveActive) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckActive) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckOk) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckError) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorFnsNo) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Epbs) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Navigation) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.ReportForm) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllAttachCulture) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AttachDocument) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllReportForm) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllAttachDocument) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorCaseStatistic));
        }

        /// <summary>
        /// path starts as the temp folder. Each branch appends a file name, casts
        /// NavigatorDetails.Controls[0] to the view model that type should host, and, if the cast
        /// succeeds, lets ToExcel rewrite path through the ref argument. If the cast fails, path
        /// keeps the built name, but no rows are written for it.
        /// </summary>
        void OnExportExcelList() {
            string path = Path.GetTempPath();
            // Royalus node: exports the whole taxpayer list from the hosted TaxPayerListViewModel.
            if((NavigatorItemType) NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Royalus) {
                path = Path.Combine(path, "Список НП") + ".xlsx";
                var bs = NavigatorDetails.Controls[0] as TaxPayerListViewModel;
                if(bs != null)
                    path = ((NavigatorTaxPayerInfoList)bs.Bs.DataSource).ToExcel("Налогоплательщики", bs.GetList(), ref path);
            }
            else if((NavigatorItemType) NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.RoyalusOP) {
                // The file name takes the INN from the parent node. The rows are then limited to
                // items whose ItemTypeInfo is Royalus.
                path = Path.Combine(path, "Список ОП для ИНН " + NavigationTree.FocusedNode.ParentNode["INN"]) + ".xlsx";
                var bs = NavigatorDetails.Controls[0] as BranchOfficeListViewModel;
                if(bs != null)
                    path = ((NavigatorBranchOfficeInfoList)bs.Bs.DataSource).Where(i => i.ItemTypeInfo == NavigatorItemType.Royalus).ToExcel("Обособленные подразделения", bs.GetList(), ref path);
            }
            else if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorCase || 
                (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorTemplate ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSendActive) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSendError) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorReceiveOk) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorReceiveActive) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckActive) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckOk) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorSteckError)||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorFnsNo) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorFnsYes) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorFnsError)||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorAction) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Delete) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.DeleteSteck)||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.TOUOn) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.KvitOn) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.KvitOff) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.BalanceOn)||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Sos) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Schet) || 
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.KubWarn)||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.RestSos)) {
                // For a case node the parent's INN and KPP are joined with "_". Replace("_.", ".")
                // drops the separator when KPP is empty: INN 7701 with an empty KPP gives
                // "...7701_.xlsx", which becomes "...7701.xlsx".
                if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorCase) {
                    path = Path.Combine(path, ("Список комплектов для НП " + NavigationTree.FocusedNode.ParentNode["INN"] + "_" + NavigationTree.FocusedNode.ParentNode["KPP"] + ".xlsx")).Replace("_.", ".");
                }
                else {
                    // The status and action nodes name the file after the node's LABEL, with
                    // characters that are illegal in file names replaced by spaces.
                    path = Path.Combine(path, ("Список всех комплектов с типом " + ((string)NavigationTree.FocusedNode["LABEL"]).RemoveIllegalSymbolFileName(" ") + ".xlsx"));
                }
                // Whichever of these node types is focused, only rows whose ItemTypeInfo is
                // NavigatorCase are exported.
                var bs = NavigatorDetails.Controls[0] as ReportStreamListViewModel;
                if(bs != null)
                    path = ((NavigatorReportStreamInfoList)bs.Bs.DataSource).Where(i => i.ItemTypeInfo == NavigatorItemType.NavigatorCase).ToExcel("Комплекты отчётности", bs.GetList(), ref path);
            }
            else if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.NavigatorCaseStatistic) {
                path = Path.Combine(path, "Статистика_комплекта") + ".xlsx";
                // Summary rows (ReportPeriodSummary) are excluded, so only the per-period rows
                // reach the sheet.
                var bs = NavigatorDetails.Controls[0] as ReportPeriodListViewModel;
                if(bs != null)
                    path = ((NavigatorReportPeriodInfoList)bs.Bs.DataSource).Where(i => i.ItemType != NavigatorItemType.ReportPeriodSummary).ToExcel("Статистика_комплекта", bs.GetList(), ref path);
            }
            else if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Project ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Navigation) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Epbs) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Esrn) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.Rps) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.ReportForm) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AttachDocument) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllReportForm) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllAttachDocument) ||
                ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllAttachCulture)) {
                path = Path.Combine(path, "Документы_комплекта") + ".xlsx";
                // Only Project rows are exported. The column descriptors from GetList lose the
                // entries whose first element is CheckStatus, CalcStatus or XsdCheckStatus, so
                // those three columns never appear in the workbook.
                var bs = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
                if(bs != null)
                    path = ((NavigatorReportSlotInfoList)bs.Bs.DataSource).Where(i => i.ItemType == NavigatorItemType.Project).ToExcel("Состав_комплекта", bs.GetList().Where(w=> w[0] != "CheckStatus" && w[0] != "CalcStatus" && w[0] != "XsdCheckStatus").ToList(), ref path);
            }
            else if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream) {
                // The file name comes from the node LABEL with illegal file-name characters
                // replaced by spaces, as in the case-list branch.
                path = Path.Combine(path, ("Комплект " + ((string)NavigationTree.FocusedNode["LABEL"]).RemoveIllegalSymbolFileName(" ") + ".xlsx"));
                var bs = NavigatorDetails.Controls[0] as ReportStreamDetailsViewModel;
                if(bs != null)
                    path = ((NavigatorReportStreamDetailsInfoList)bs.Bs.DataSource).Where(i => i.ItemType != NavigatorItemType.ReportPeriodSummary).ToExcel("Комплект", bs.GetList(), ref path);
            }
            else if((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.AllExecutive) {
                // Exports the executive and envoy list under a fixed file name, again leaving out
                // ReportPeriodSummary rows.
                path = Path.Combine(path, "Должностные_лица.xlsx");
                var bs = NavigatorDetails.Controls[0] as ExecutiveOrEnvoyListViewModel;
                if(bs != null)
                    path = ((NavigatorExecutiveOrEnvoyInfoList)bs.Bs.DataSource).Where(i => i.ItemType != NavigatorItemType.ReportPeriodSummary).ToExcel("Должностные_лица", bs.GetList(), ref path);
            }
            // The exporter is built with an empty Guid and form number "0" because it opens a
            // finished file and is tied to no document. The splash comes from envelopSplash for
            // this form.
            if(!String.IsNullOrWhiteSpace(path)) {
                new xlExporter(Guid.Empty, "", "0", envelopSplash.getSplashEnvelop(this)) {
                    DocFormNum = "0",
                    mbox = new excelDialogs.CMsgBox(),
                    excelRunner = new excelDialogs.ExcelRunner()
                }.Show(path);
            }
        }

		public DelegateCommand CreateFatcaSponsors {
			get {
				return _createFatcaSponsors ?? (_createFatcaSponsors = new DelegateCommand(OnCreateFatcaSponsors, CreateFatcaSponsorsCanExecute));
			}
		}

		/// <summary>
		/// Loads the ReportStream record from storage on every evaluation, so each can-execute
		/// query costs a load. The slot's form type must match the fixed id, and the stream's
		/// OfrForeignTaxCode must contain ".SP." in any letter case: "ab.sp.01" upper-cases to
		/// "AB.SP.01" and passes.
		/// </summary>
		private bool CreateFatcaSponsorsCanExecute() {
			var fatcaSponsorId = new Guid("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B");
			if(SelectedReportSlot == null || fatcaSponsorId != SelectedReportSlot.DocFormTypeId) return false;
			var reportStream = RecordBase<Main.Common.Records.ReportStream, Guid>.LoadRecord(SelectedReportSlot.ReportStreamId);
			if(string.IsNullOrEmpty(reportStream.OfrForeignTaxCode)) return false;
			return reportStream.OfrForeignTaxCode.ToUpper().Contains(".SP.");
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so the sponsor import runs only after a file selection
		/// succeeds. On success a B2NodeChildRefreshEvent for Project items is published with this
		/// form's _navigatorId and ShowKrutilka set.
		/// </summary>
		private void OnCreateFatcaSponsors() {
			ColoredLog log = new ColoredLog();
			string[] filenames = null;
			if(excelDialogs.SelectExcelFile(out filenames) && FatcaSponsor.execFatcaSponsor(filenames,SelectedReportSlot,log)) {
				B2NodeChildRefreshEvent evt = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
				evt.Publish(new B2NodeChildRefreshEventArgs {
					NavigatorId = _navigatorId,
					ItemType = NavigatorItemType.Project,
					ShowKrutilka = true
				});
			}
			// The collected log is shown whether the import succeeded or not, as long as it has
			// entries. Each line keeps its color in an ExcelLoadReport dialog owned by the MDI
			// parent when that parent is a MainForm.
			if(log != null && log.items.Any()) {
				ExcelLoadReport rep = new ExcelLoadReport {
					Owner = MdiParent as MainForm
				};
				log.items.ForEach(i => rep.WriteLine(i.text, i.color));
				rep.ShowDialog();
			}
		}

		/// <summary>
		/// Same lazy, cached construction as the other commands. This one pairs
		/// OnCreateNotification1114702 with the predicate below.
		/// </summary>
		public DelegateCommand CreateNotification1114702 {
			get {
				return _createNotification1114702 ?? (_createNotification1114702 = new DelegateCommand(OnCreateNotification1114702, CreateNotification1114702CanExecute));
			}
		}

		/// <summary>
		/// Enabled only for slots of the fixed form type that are not corrections: a
		/// CorrectionNumber of null or 0 passes, while 1 or more fails.
		/// </summary>
		private bool CreateNotification1114702CanExecute() {
			var ps = new Guid("B96A84DE-2A7C-4A69-8394-35081798A8BB");
			if(SelectedReportSlot == null || SelectedReportSlot.DocFormTypeId != ps) return false;
			return !SelectedReportSlot.CorrectionNumber.HasValue || SelectedReportSlot.CorrectionNumber == 0; //Неуточнённый
		}
    }
}
