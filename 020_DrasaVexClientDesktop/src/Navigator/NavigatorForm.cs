/*
 * Declares the state behind a navigator window built as a DevExpress XtraForm: working fields,
 * Prism command fields, designer-created docking, layout, tree and bar controls, and properties
 * that read the current selection and sort settings. The sort properties take their values
 * directly from the Checked state of bar check items, so the menu checks are the only store for
 * the tree's sort order. FirstYearInTree computes its year once, from a local setting and the
 * entry assembly's version, and caches it in a static field that every instance of the form
 * shares. The Selected properties are plain public auto-properties with no logic behind them.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DrasaVex.Client.Desktop.Navigator
{
	[Guid("8B37E72E-1A61-4479-9854-EB5DD7F783F8")]
	public partial class NavigatorForm : XtraForm
	{
		/// <summary>
		/// Has no initializer, so it stays null until a list is assigned to it.
		/// </summary>
		private List<string> _expandedNodes;

		/// <summary>
		/// An int field, so it starts at 0 until it is set.
		/// </summary>
		private int _topPosition;

		/// <summary>
		/// Keeps a tree-list hit-test result after the event that produced it has returned; null
		/// until one is stored.
		/// </summary>
		private TreeListHitInfo _downHitInfo;

		/// <summary>
		/// Both flags start false, as bool fields default to false.
		/// </summary>
		private bool _isFromFavorite;

		private bool _isRun;

		/// <summary>
		/// Starts at DateTime.MinValue until it is assigned.
		/// </summary>
		private DateTime _printInterval;

		/// <summary>
		/// Backing cache for FirstYearInTree, where 0 means not yet computed; being static, one
		/// value serves every form instance in the process.
		/// </summary>
		private static int _firstYearInTree;

		/// <summary>
		/// Prism DelegateCommand fields wrap an execute delegate and an optional can-execute
		/// delegate; each stays null until it is constructed.
		/// </summary>
		private DelegateCommand _showEventDoc;

		private DelegateCommand _fnsWarrantMcdView;

		private DelegateCommand _fnsTrustB2BVer;

		private DelegateCommand _fnsTrustB2B;

		private DelegateCommand _exportExcelList;

		private DelegateCommand _createFatcaSponsors;

		private DelegateCommand _createNotification1114702;

		private DelegateCommand _createFatcaNotification;

		private DelegateCommand _importBranchPropStream;

		private DelegateCommand _importBranchPropDoc;

		private DelegateCommand _exportBranchProp;

		private DelegateCommand _permForObjBrowseCommand;

		private DelegateCommand _searchInNavCommand;

		private DelegateCommand _convertXmlToXlsx;

		private DelegateCommand _changeDocFormNumCommand;

		private DelegateCommand _packetBankCommand;

		/// <summary>
		/// Takes a nullable enum parameter, so one command instance can handle every operation
		/// group and also accept a null argument.
		/// </summary>
		private DelegateCommand<OperationGroupTypeEnum?> _operationGroupCommand;

		private DelegateCommand _showTaxPayerMchdCommand;

		private DelegateCommand _showTaxPayerDocsCommand;

		private DelegateCommand _showAnalogCommand;

		private DelegateCommand _showReportStreamDocsCommand;

		private DelegateCommand _showDocsCommand;

		private DelegateCommand _importWorkflowCommand;

		private DelegateCommand _viewWorkflowCommand;

		private DelegateCommand _exportWorkflowCommand;

		private DelegateCommand _postStreamToBranchCommand;

		private DelegateCommand _postDocToBranchCommand;

		private DelegateCommand _addBranchOfficeCommand;

		private DelegateCommand _addBranchsOfficesCommand;

		private DelegateCommand _createFatcaPack;

		private DelegateCommand _OpenFatcaGate;

		private DelegateCommand _OpenOFRGate;

		private DelegateCommand _OpenCRSGate;

		private DelegateCommand _createFatcaAccount;

		private DelegateCommand _openFatcaNotificationCommand;

		private DelegateCommand _correctReportCommand;

		private DelegateCommand _openReadonlyCommand;

		private DelegateCommand _addTaxPayerCommand;

		private DelegateCommand _openDocCommand;

		private DelegateCommand _openDocWinCommand;

		private DelegateCommand _removeDocCommand;

		private DelegateCommand _exportDocCommand;

		private DelegateCommand _exportRawCommand;

		private DelegateCommand _exportPeriodCommand;

		private DelegateCommand _exportExcelCommand;

		private DelegateCommand _exportExcelShortCommand;

		private DelegateCommand _importDocsCommand;

		private DelegateCommand _importToDocCommand;

		private DelegateCommand _changeNoteCommand;

		private DelegateCommand _archiveCommand;

		private DelegateCommand _printDocCommand;

		private DelegateCommand _debugInfoCommand;

		private DelegateCommand _PfrPersonsCommand;

		private DelegateCommand _refreshTreeCommand;

		private DelegateCommand _expandAllCommand;

		private DelegateCommand _collapseAllCommand;

		private DelegateCommand _editTaxPayerCommand;

		private DelegateCommand _deleteTaxPayerCommand;

		private DelegateCommand _deleteBranchsCommand;

		private DelegateCommand _deleteRSCommand;

		private DelegateCommand _addReportStreamCommand;

		private DelegateCommand _addReportStreamsCommand;

		private DelegateCommand _editReportStreamCommand;

		private DelegateCommand _addExecutiveCommand;

		private DelegateCommand _editExecutiveCommand;

		/// <summary>
		/// Parameterised like the operation-group command: one instance covers every warrant type,
		/// and null is an allowed argument.
		/// </summary>
		private DelegateCommand<WarrantContoraType?> _warrantListCommand;

		private DelegateCommand _deleteReportStreamCommand;

		private DelegateCommand _deleteExecutiveCommand;

		private DelegateCommand _inProgressStatusCommand;

		private DelegateCommand _redirectToFssInsurerAccount;

		private DelegateCommand _readyStatusCommand;

		private DelegateCommand _KELite_Check_Command;

		private DelegateCommand _KELite_Send_PFR_Command;

		private DelegateCommand _KELite_Send_SFR_Command;

		private DelegateCommand _KELite_Send_Command;

		private DelegateCommand _KELite_Info_Command;

		private DelegateCommand _KELite_DCSave_Command;

		private DelegateCommand _KELite_Options_Command;

		private DelegateCommand _KELite_News_Command;

		private DelegateCommand _KELite_Link_Command;

		private DelegateCommand _passedStatusCommand;

		private DelegateCommand _instantiateDocCommand;

		private DelegateCommand _checkByPoPdCommand;

		private DelegateCommand _checkByGnivcTester;

		private DelegateCommand _b2ApiPdfCommand;

		/// <summary>
		/// Container for designer-created components.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Manages the dock panel that holds the navigation tree.
		/// </summary>
		private DockManager dockManager1;

		private DockPanel navTreeDockPanel;

		private ControlContainer dockPanel1_Container;

		private LayoutControl layoutControl2;

		private LayoutControlGroup layoutControlGroup2;

		private LayoutControlGroup layoutControlGroup3;

		private StandaloneBarDockControl standaloneBarDockControl2;

		private LayoutControlItem layoutControlItem3;

		/// <summary>
		/// The navigation tree control.
		/// </summary>
		private TreeList NavigationTree;

		private LayoutControlItem layoutControlItem2;

		private SplashScreenManager splashScreenManager1;

		private DevExpress.Utils.ImageCollection NavigationTreeListImages;

		private XtraUserControl NavigatorDetails;

		private BarStaticItem barStaticItem1;

		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;

		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;

		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;

		/// <summary>
		/// Owns the bars, menu items and popup menu; the four BarDockControl fields below are the
		/// top, bottom, left and right edges where its bars can dock.
		/// </summary>
		private BarManager barManager;

		private Bar bar3;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		/// <summary>
		/// Taxpayer sort menu; its check items are read by SortTypeTp and SortByAscTp.
		/// </summary>
		private BarSubItem biSortingTaxPayer;

		private BarCheckItem biSortByNameTp;

		private BarCheckItem biSortByInnKppTp;

		private BarCheckItem biSortByAscTp;

		private BarCheckItem biSortByDescTp;

		/// <summary>
		/// Context menu for the tree.
		/// </summary>
		private PopupMenu popupMenu;

		private BarButtonItem biAddTaxPayer;

		private BarButtonItem biAddBranchOffice;

		private BarButtonItem biEditTaxPayer;

		private BarButtonItem biDeleteTaxPayer;

		private BarButtonItem biAddReportStream;

		private BarButtonItem biAddExecutive;

		private BarButtonItem biEditReportStream;

		private BarButtonItem biDeleteReportStream;

		private BarButtonItem biAddDocument;

		private BarButtonItem biEditDoc;

		private BarButtonItem biOpenInReadonly;

		private BarButtonItem biInstantiate;

		private BarButtonItem biImportToDoc;

		private BarButtonItem biPrintDoc;

		private BarButtonItem biDeleteDoc;

		private BarButtonItem biEditExecutive;

		private BarButtonItem biWarrantFns;

		private BarButtonItem biDeleteExecutive;

		private BarButtonItem biInProgressStatus;

		private BarButtonItem biReadyStatus;

		private BarButtonItem biPassedStatus;

		private BarButtonItem biCorrectReport;

		private BarButtonItem biExportToXml;

		private BarButtonItem biExportToRaw;

		private BarButtonItem biKELiteCheck;

		private BarButtonItem biKELiteSendPFR;

		private BarButtonItem biKELiteSend;

		private BarButtonItem biKELiteInfo;

		private BarButtonItem biKELiteLink;

		private BarButtonItem biAddFavorite;

		private BarButtonItem biExcelExport;

		private BarButtonItem biExcelShortExport;

		private BarButtonItem biOFRPacket;

		private BarButtonItem biConvertCRS;

		private BarButtonItem biAlcoPacket;

		private BarButtonItem biOpenOFRGate;

		private BarButtonItem biFssSend;

		private BarButtonItem biFssInfo;

		private BarButtonItem biCreateFatcaPack;

		private BarButtonItem biOpenFatcaGate;

		private BarButtonItem biOpenCRSGate;

		private BarButtonItem biFatcaNotif;

		private BarButtonItem biPfrPersons;

		private BarButtonItem biPostStreamToBranch;

		private BarButtonItem biPostDocToBranch;

		private BarButtonItem biChangeNotes;

		private BarButtonItem biArchive;

		private BarButtonItem biDebugInfo;

		/// <summary>
		/// These static items show text only; they do not raise commands.
		/// </summary>
		private BarStaticItem sbiTaxPayerInnKpp;

		private BarStaticItem sbiReportStreamReceiver;

		private BarStaticItem sbiNodeLabel;

		private BarStaticItem sbiTaxPayerName;

		private BarButtonItem biBranchOfficeDocs;

		private BarButtonItem biExportPeriod;

		private BarButtonItem biGroupPrint;

		private BarButtonItem biGroupChangeWork;

		private BarButtonItem biGroupChangeReady;

		private BarButtonItem biGroupChangeSend;

		private BarButtonItem biGroupExportDocs;

		private BarButtonItem biGroupVerifyKS;

		private BarButtonItem biGroupVerifyXSD;

		private BarButtonItem biGroupVerifyKLite;

		private BarButtonItem biGroupSendKLite;

		private BarButtonItem biChangeDocFormNum;

		private BarButtonItem biBackConvert;

		/// <summary>
		/// Report-stream sort menu; read by SortTypeRs and SortByAscRs.
		/// </summary>
		private BarSubItem biSortingReportStream;

		private BarCheckItem biSortByNameRs;

		private BarCheckItem biSortByKppRs;

		private BarCheckItem biSortByReceiverCodeRs;

		private BarCheckItem biSortByAscRs;

		private BarCheckItem biSortByDescRs;

		/// <summary>
		/// Branch-office sort menu; read by SortTypeBr and SortByAscBr.
		/// </summary>
		private BarSubItem biSortingBranchOffice;

		private BarCheckItem biSortByNameBr;

		private BarCheckItem biSortByKppBr;

		private BarCheckItem biSortByAscBr;

		private BarCheckItem biSortByDescBr;

		private BarButtonItem bbAddReportStreams;

		private BarButtonItem bbAddBranchsOffices;

		private BarButtonItem biKELiteDCSave;

		private BarButtonItem biRedirectToFssInsurerAccount;

		private BarButtonItem biPermForObjBrowser;

		private BarButtonItem biSearchInNav;

		private BarButtonItem bbAnalogDocs;

		private BarButtonItem bbTaxPayerDocs;

		private BarButtonItem bbImportWorkflow;

		private BarButtonItem bbExportWorkflow;

		private BarButtonItem bbExportGrid;

		private BarSubItem biImportBranchProp;

		private BarButtonItem biImportBranchPropStream;

		private BarButtonItem biImportBranchPropDoc;

		private BarButtonItem biDeleteDocs;

		private BarButtonItem biCreateFatcaNotification;

		private BarButtonItem biExportBranchProp;

		private BarButtonItem biCheckByPoPd;

		private BarButtonItem biPacketBank;

		private BarButtonItem bbWorkFlowView;

		private BarButtonItem bbDeleteBranchs;

		private BarButtonItem bbDeleteRS;

		private BarButtonItem bbiCheckByGnivcTester;

		private BarButtonItem bbCreateNotification1114702;

		private BarButtonItem bbXMLRosStat;

		private BarButtonItem bbiB2ApiPdf;

		private BarButtonItem biKELiteSendSFR;

		private BarButtonItem barButtonItem1;

		private BarButtonItem bbShowDocsRS;

		private Bar bar1;

		private BarButtonItem bbFind;

		private BarButtonItem bbAdd;

		private BarButtonItem bbEdit;

		private BarButtonItem bbView;

		private BarButtonItem bbPrint;

		private BarButtonItem bbDel;

		private BarButtonItem bbWork;

		private BarButtonItem bbReady;

		private BarButtonItem bbSend;

		private BarButtonItem bbUtoch;

		private BarButtonItem bbF8;

		private BarButtonItem bbF9;

		private BarButtonItem bbTester;

		private BarButtonItem bbPfrPopd;

		private BarButtonItem bbExportXml;

		private BarButtonItem bbExportAll;

		private BarButtonItem bbVerKontExt;

		private BarButtonItem bbSendKLite;

		private BarButtonItem bbVerKLite;

		private BarButtonItem bbAnalogDoc;

		private BarButtonItem bbAnalogDocBranch;

		private BarButtonItem bbCreateStreamBranch;

		private BarButtonItem bbFillDataBranch;

		private RepositoryItemButtonEdit repositoryItemButtonEdit1;

		private RepositoryItemTextEdit repositoryItemTextEdit1;

		private BarButtonItem bbExcel;

		private BarButtonItem bbDown;

		private BarButtonItem bbUp;

		private BarEditItem beFind;

		private RepositoryItemComboBox repositoryItemComboBox1;

		private BarButtonItem bbTraspCont;

		private BarButtonItem biChangeTKS;

		private BarButtonItem biSaveOneDO;

		private BarButtonItem biFnsTrustB2B;

		private BarButtonItem biFnsSignB2B;

		private BarButtonItem biSfrSend;

		private BarButtonItem biSfrInfo;

		private BarButtonItem biFnsTrustB2BVer;

		private BarButtonItem bbEventDoc;

		private BarButtonItem bbCreateFatcaSponsor;

		private BarButtonItem biCreateFatcaConsolidated;

		private BarButtonItem biCreateFacaAccount;

		private BarButtonItem bbListDocs;

		private BarButtonItem bbViewWarrantMCD;

		private BarButtonItem bbForms;

		private BarButtonItem biAnalogTaxPayerDocs;

		private BarButtonItem biAnalog;

		private BarButtonItem biWarrantSFR;

		private BarButtonItem biKELiteSendRosStat;

		private BarButtonItem barButtonItem2;

		private BarButtonItem barButtonItem3;

		private BarButtonItem bbCollabBlock;

		private BarButtonItem bbCollabUnBlock;

		private BarButtonItem bbTaxPayerMchd;

		private BarStaticItem bbAttention;

		/// <summary>
		/// Checks the items in a fixed order, so the first checked item wins: if both the name and
		/// INN/KPP items are checked, the result is SortByName. When neither is checked, it also
		/// falls back to SortByName.
		/// </summary>
		private NavSortType SortTypeTp
		{
			get
			{
				if (biSortByNameTp.Checked)
				{
					return NavSortType.SortByName;
				}
				if (biSortByInnKppTp.Checked)
				{
					return NavSortType.SortByInnKpp;
				}
				return NavSortType.SortByName;
			}
		}

		/// <summary>
		/// True only while the ascending item is checked; the descending item is not read here, so
		/// a false result comes purely from the ascending item being unchecked.
		/// </summary>
		private bool SortByAscTp
		{
			get
			{
				return biSortByAscTp.Checked;
			}
		}

		/// <summary>
		/// Checks name, then KPP, then receiver code, and the first checked item wins; with none
		/// checked, the result falls back to SortByName.
		/// </summary>
		private NavSortType SortTypeRs
		{
			get
			{
				if (biSortByNameRs.Checked)
				{
					return NavSortType.SortByName;
				}
				if (biSortByKppRs.Checked)
				{
					return NavSortType.SortByKpp;
				}
				if (biSortByReceiverCodeRs.Checked)
				{
					return NavSortType.SortByReceiverCode;
				}
				return NavSortType.SortByName;
			}
		}

		/// <summary>
		/// Depends only on the ascending report-stream item; the descending item is not consulted.
		/// </summary>
		private bool SortByAscRs
		{
			get
			{
				return biSortByAscRs.Checked;
			}
		}

		/// <summary>
		/// Checks name before KPP and falls back to SortByName when neither item is checked.
		/// </summary>
		private NavSortType SortTypeBr
		{
			get
			{
				if (biSortByNameBr.Checked)
				{
					return NavSortType.SortByName;
				}
				if (biSortByKppBr.Checked)
				{
					return NavSortType.SortByKpp;
				}
				return NavSortType.SortByName;
			}
		}

		/// <summary>
		/// Reads only the ascending branch-office check item.
		/// </summary>
		private bool SortByAscBr
		{
			get
			{
				return biSortByAscBr.Checked;
			}
		}

		/// <summary>
		/// These navigation-state auto-properties hold only their default values (false, an empty
		/// Guid, or null) until they are assigned; no logic runs when they are read or written.
		/// </summary>
		private bool IsDoubleClickFromNavigatorDetails
		{
			get;
			set;
		}

		private Guid PrevSelectedIdInNavigatorDetails
		{
			get;
			set;
		}

		private string PrevSelectedFolderInNavigatorDetails
		{
			get;
			set;
		}

		private bool IsBackNavigation
		{
			get;
			set;
		}

		private string PrevSelectedTagInNavigatorDetails
		{
			get;
			set;
		}

		private bool IsNavigatorInitInProgress
		{
			get;
			set;
		}

		/// <summary>
		/// Computed lazily on the first read and then served from the static cache. Because the
		/// cache is never reset here, a later change to ShowLast4Years does not change the year
		/// already returned.
		/// </summary>
		public static int FirstYearInTree
		{
			get
			{
				// A non-zero cache means the year has already been computed.
				if (NavigatorForm._firstYearInTree != 0)
				{
					return NavigatorForm._firstYearInTree;
				}
				// With the setting off, the tree starts at 2000, and that value is cached.
				if (!LocalSettings.Instance.ShowLast4Years)
				{
					return NavigatorForm._firstYearInTree = 2000;
				}
				// The year is derived from the Minor part of the entry assembly's version.
				Version version = Assembly.GetEntryAssembly().GetName().Version;
				// Integer division: the tens of Minor are added to 2000. For example, Minor 243
				// gives 2000 + 24 = 2024, and num2 = 3.
				int num = 2000 + (int)(version.Minor / 10);
				int num2 = version.Minor % 10;
				// Incrementing the last digit and rolling past 4 moves to the next year. Minor 243
				// makes num2 = 4, so num stays 2024. Minor 244 makes num2 = 5, so num becomes
				// 2025. num2 is used only for this check.
				if (++num2 > 4)
				{
					num2 = 1;
					num++;
				}
				// Steps back three years and caches the result: Minor 243 yields 2021, and Minor
				// 244 yields 2022.
				return NavigatorForm._firstYearInTree = num - 3;
			}
		}

		/// <summary>
		/// Plain auto-properties with no change notification, so assigning them triggers nothing in
		/// this class; they are null until set.
		/// </summary>
		public NavigatorReportPeriodInfo SelectedReportPeriod { get; set; }

		public NavigatorExecutiveOrEnvoyInfo SelectedExecOrEnvoy { get; set; }

		public NavigatorReportSlotInfo SelectedReportSlot { get; set; }

		/// <summary>
		/// Null until a list is assigned; it is separate from SelectedReportSlot, and nothing here
		/// keeps the two in step.
		/// </summary>
		public List<NavigatorReportSlotInfo> SelectedReportSlots { get; set; }

		public NavigatorReportStreamDetailsInfo SelectedReportStreamDetails { get; set; }

		public NavigatorReportStreamInfo SelectedReportStream { get; set; }
	}
}
