using System.Drawing;
using DevExpress.XtraPrinting;

namespace DrasaVex.Client.Desktop
{
    using System.Windows.Forms;

    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem biTools;
        private DevExpress.XtraBars.BarButtonItem biNavigator;
        private DevExpress.XtraBars.BarButtonItem biLoadDataFromFile;
        private DevExpress.XtraBars.BarButtonItem biLoadDatFromNdflFiles;
        private DevExpress.XtraBars.BarButtonItem bbiKladr;
        private DevExpress.XtraBars.BarButtonItem biFavorites;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem bbListDoc;
        private DevExpress.XtraBars.BarButtonItem bbListMcd;
        internal DevExpress.XtraBars.BarButtonItem biSearch;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonXsdCheckFile;
        private DevExpress.XtraBars.BarButtonItem bbMasterB2WImport;
        private DevExpress.XtraBars.BarButtonItem biOptions1;
        private DevExpress.XtraBars.SkinBarSubItem biSkins;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;

        private DevExpress.XtraBars.BarSubItem biDocumentEdit;
        private DevExpress.XtraBars.BarButtonItem biAddRow;
        private DevExpress.XtraBars.BarButtonItem biInsertRow;
        private DevExpress.XtraBars.BarButtonItem biDeleteRow;
        private DevExpress.XtraBars.BarSubItem biClear;
        private DevExpress.XtraBars.BarButtonItem biClearRow;
        private DevExpress.XtraBars.BarButtonItem biClearColumn;
        private DevExpress.XtraBars.BarButtonItem biClearPage;
        private DevExpress.XtraBars.BarButtonItem biClearCalCells;
        private DevExpress.XtraBars.BarButtonItem biClearDocument;
        private DevExpress.XtraBars.BarButtonItem biCopy;
        private DevExpress.XtraBars.BarButtonItem biPaste;
        private DevExpress.XtraBars.BarButtonItem biFind;
        private DevExpress.XtraBars.BarButtonItem biFindNext;
        private DevExpress.XtraBars.BarButtonItem biAddPage;
        private DevExpress.XtraBars.BarButtonItem biInsertPage;
        private DevExpress.XtraBars.BarButtonItem biDeletePage;
        private DevExpress.XtraBars.BarSubItem biService;
        private DevExpress.XtraBars.BarButtonItem biChangePassword;
        private DevExpress.XtraBars.BarButtonItem biPermissionAdmin;
        private DevExpress.XtraBars.BarButtonItem biSwitchOnSecMode;
        private DevExpress.XtraBars.BarButtonItem biSwitchOffSecMode;
        private DevExpress.XtraBars.BarSubItem biDocument;
        private DevExpress.XtraBars.BarButtonItem biSaveDocument;
        private DevExpress.XtraBars.BarButtonItem biSaveAndExit;
        private DevExpress.XtraBars.BarButtonItem biPrintDocument;
        private DevExpress.XtraBars.BarButtonItem biMoveDocumentData;
        private DevExpress.XtraBars.BarButtonItem biCalcDocument;
        private DevExpress.XtraBars.BarButtonItem biValidateDocument;
        private DevExpress.XtraBars.BarButtonItem bbSheetValidate;
        private DevExpress.XtraBars.BarButtonItem biXsdValidateDocument;
        private DevExpress.XtraBars.BarButtonItem bbSheetXsdValidate;
        private DevExpress.XtraBars.BarButtonItem biCheckByPoPd;
        private DevExpress.XtraBars.BarButtonItem bbiCheckByGnivcTester;
        private DevExpress.XtraBars.BarButtonItem biMoveUtochDocumentData;
        private DevExpress.XtraBars.BarButtonItem biCrsImportTS;
        private DevExpress.XtraBars.BarCheckItem biTurnData;
        private DevExpress.XtraBars.BarButtonItem biUnitAndRegDate;
        private DevExpress.XtraBars.BarButtonItem biDocumentAttachement;
        private DevExpress.XtraBars.BarButtonItem biReadyDocHistory;
        private DevExpress.XtraBars.BarButtonItem biPilotExportDocToXml;
        private DevExpress.XtraBars.BarButtonItem biExportDocToExcel;
        private DevExpress.XtraBars.BarButtonItem biExportDocToExcelShort;
        private DevExpress.XtraBars.BarButtonItem biExportToExcelPattern;
        private DevExpress.XtraBars.BarButtonItem biImportFromExcelPattern;
        private DevExpress.XtraBars.BarButtonItem biExcelDocImport;
        private DevExpress.XtraBars.BarButtonItem biImportDocFromTxt;
        private DevExpress.XtraBars.BarButtonItem biImportDocFromXml;
        private DevExpress.XtraBars.BarButtonItem biImportDocFromManyXml;
        private DevExpress.XtraBars.BarButtonItem bbExportToExcelTemplate;
        private DevExpress.XtraBars.BarButtonItem biImportDocFromExcel;
        private DevExpress.XtraBars.BarButtonItem biImportCrsAmountFromExcel;
        private DevExpress.XtraBars.BarButtonItem biImportCrsTinFromExcel;
        private DevExpress.XtraBars.BarButtonItem bbSynchCrsExel;
        private DevExpress.XtraBars.BarButtonItem bbImportDocFromIT;
        private DevExpress.XtraBars.BarButtonItem bbImportUniInterfaceTable;
        private DevExpress.XtraBars.BarButtonItem bbExportUniInterfaceTable;
        private DevExpress.XtraBars.BarButtonItem biImportDocFromExcelConnector;
        private DevExpress.XtraBars.BarSubItem biPfrPersons;
        private DevExpress.XtraBars.BarButtonItem biAddExistingPfrPerson;
        private DevExpress.XtraBars.BarButtonItem biAddNewPfrPerson;
        private DevExpress.XtraBars.BarButtonItem biClonePfrPerson;
        private DevExpress.XtraBars.BarButtonItem biFindPfrPerson;
        private DevExpress.XtraBars.BarButtonItem biViewPfrPerson;
        private DevExpress.XtraBars.BarButtonItem biDeletePfrPerson;
        private DevExpress.XtraBars.BarButtonItem CheckContractors_menu;
        private DevExpress.XtraBars.BarButtonItem sverkaNDS_menu;
        private DevExpress.XtraBars.BarButtonItem bbImportFromBookToNds;
        private DevExpress.XtraBars.BarButtonItem biImportNdsBranchesFromManyFiles;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcbUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit rdeDocumentRegDate;
        private DevExpress.XtraBars.BarButtonItem bbiSetFilter;
        private DevExpress.XtraBars.BarButtonItem bbCancelFilter;

        private DevExpress.XtraBars.BarButtonItem biExit;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private ContextMenuStrip contextMenuStrip1;
        private DevExpress.Utils.ImageCollection NavigationTreeListImages;

        private DevExpress.XtraBars.BarSubItem biKontur;
        private DevExpress.XtraBars.BarButtonItem biKeGetNew;
        private DevExpress.XtraBars.BarButtonItem biKEGetNewsSilent;
        private DevExpress.XtraBars.BarButtonItem biKeAuto;
        private DevExpress.XtraBars.BarButtonItem biHowConnect;
        private DevExpress.XtraBars.BarButtonItem biInstallKeLite;
        private DevExpress.XtraBars.BarButtonItem biKeSyncDocStatus;
        private DevExpress.XtraBars.BarButtonItem biKeGroupDocBind;
        private DevExpress.XtraBars.BarButtonItem biKeGroupSave;
        private DevExpress.XtraBars.BarButtonItem biKeGroupSaveDB;
        private DevExpress.XtraBars.BarButtonItem biKeSaveDBGroup;
        private DevExpress.XtraBars.BarButtonItem biKeSentDocs;
        private DevExpress.XtraBars.BarButtonItem biRunKeLite;
        private DevExpress.XtraBars.BarButtonItem biKeLiteOptions;
        private DevExpress.XtraBars.BarButtonItem biKExtern;
        private DevExpress.XtraBars.BarButtonItem biKFocus;
        private DevExpress.XtraBars.BarButtonItem biKNormative;
        private DevExpress.XtraBars.BarButtonItem biKInvoicePlus;
        private DevExpress.XtraBars.BarButtonItem biKExternTest;
        private DevExpress.XtraBars.BarSubItem biFnsServices;
        private DevExpress.XtraBars.BarButtonItem biFnsLegalPersonArea;
        private DevExpress.XtraBars.BarButtonItem biFnsSelfEmpArea;
        private DevExpress.XtraBars.BarButtonItem biFnsReportService;
        private DevExpress.XtraBars.BarButtonItem biFnsForeignTaxPayer;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarSubItem biWindows;
        private DevExpress.XtraBars.BarMdiChildrenListItem biMdiChildrenListItem;
        private DevExpress.XtraBars.BarButtonItem biArrangeHoriz;
        private DevExpress.XtraBars.BarButtonItem biArrangeVert;
        private DevExpress.XtraBars.BarButtonItem biArrangeCascade;
        private DevExpress.XtraBars.BarButtonItem biCloseAllWindows;
        private DevExpress.XtraBars.BarSubItem biHelp;
        private DevExpress.XtraBars.BarButtonItem bbNormDoc;
        private DevExpress.XtraBars.BarButtonItem biCheckWebUpdate;
        private DevExpress.XtraBars.BarButtonItem biShowNews;
        private DevExpress.XtraBars.BarButtonItem biUserGuide;
        private DevExpress.XtraBars.BarButtonItem biWebSite;
        private DevExpress.XtraBars.BarButtonItem biWhatsNew;
        private DevExpress.XtraBars.BarButtonItem biRawImportToDocument;
        private DevExpress.XtraBars.BarButtonItem biRawExportDocument;
        private DevExpress.XtraBars.BarButtonItem btnEnterLic;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem biKonnectorRegCard;
        private DevExpress.XtraBars.BarButtonItem bbEventLog;
        private DevExpress.XtraBars.BarButtonItem biAbout;
        private DevExpress.XtraBars.BarButtonItem biSystemInfo;
        private DevExpress.XtraBars.BarButtonItem biCreateAppReport;
        private DevExpress.XtraBars.BarSubItem biDebug;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarSubItem biTemplates;
        private DevExpress.XtraBars.BarSubItem biDocForms;
        private DevExpress.XtraBars.BarListItem biReportList;
        private DevExpress.XtraBars.Docking.DockPanel dpFavorite;
        private DevExpress.XtraBars.Docking.ControlContainer ccFavorite;
        private DevExpress.XtraGrid.GridControl gridFavorite;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView wevFavoriteGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colItemName;
        private DevExpress.XtraGrid.Columns.GridColumn colPicture;
        private DevExpress.XtraGrid.Columns.GridColumn colItemFullName;
        private System.Windows.Forms.BindingSource favoriteInfoListBindingSource;
        private DevExpress.XtraBars.BarToggleSwitchItem biInChildWindow;
        private DevExpress.XtraBars.BarToggleSwitchItem biTabAndRowVisibility;
        private DevExpress.XtraBars.BarToggleSwitchItem biIsTestMode;
        private DevExpress.XtraBars.BarToggleSwitchItem biFormulaDebug;
        private DevExpress.XtraBars.BarToggleSwitchItem biShoCellNumbers;
        private DevExpress.XtraBars.BarToggleSwitchItem biOnlyKeysVisible;
        private DevExpress.XtraBars.BarToggleSwitchItem biSecurityMode;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem bbiRunCmd;
        private DevExpress.XtraBars.BarButtonItem bbiTestOpenFile;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem biInstallKladr;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem bbiPostgreSQL;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarSubItem biDebugDocument;
        private DevExpress.XtraBars.BarButtonItem theDebugImportRawToDocEditor;
        private DevExpress.XtraBars.BarButtonItem biDebugDocumentForm;
        private DevExpress.XtraBars.BarButtonItem biB2ApiPdf;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem biBuffers;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarStaticItem bsDbName;

        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem biMdiWindows;
        private DevExpress.XtraBars.BarSubItem biWindowsCmd;
        private DevExpress.XtraBars.BarButtonItem biExportExcelOESR;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private System.Windows.Forms.Timer timer_ke;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.splashScreenManager2 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DrasaVex.Client.Desktop.WaitForms.TreeListWaitForm), true, true);
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dpFavorite = new DevExpress.XtraBars.Docking.DockPanel();
            this.ccFavorite = new DevExpress.XtraBars.Docking.ControlContainer();
            this.gridFavorite = new DevExpress.XtraGrid.GridControl();
            this.favoriteInfoListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.wevFavoriteGrid = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.colItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.biTools = new DevExpress.XtraBars.BarSubItem();
            this.biNavigator = new DevExpress.XtraBars.BarButtonItem();
            this.biLoadDataFromFile = new DevExpress.XtraBars.BarButtonItem();
            this.biLoadDatFromNdflFiles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiKladr = new DevExpress.XtraBars.BarButtonItem();
            this.biFavorites = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.bbListDoc = new DevExpress.XtraBars.BarButtonItem();
            this.bbListMcd = new DevExpress.XtraBars.BarButtonItem();
            this.biSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonXsdCheckFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbMasterB2WImport = new DevExpress.XtraBars.BarButtonItem();
            this.biOptions1 = new DevExpress.XtraBars.BarButtonItem();
            this.biSkins = new DevExpress.XtraBars.SkinBarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.biDocumentEdit = new DevExpress.XtraBars.BarSubItem();
            this.biAddRow = new DevExpress.XtraBars.BarButtonItem();
            this.biInsertRow = new DevExpress.XtraBars.BarButtonItem();
            this.biDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.biClear = new DevExpress.XtraBars.BarSubItem();
            this.biClearRow = new DevExpress.XtraBars.BarButtonItem();
            this.biClearColumn = new DevExpress.XtraBars.BarButtonItem();
            this.biClearPage = new DevExpress.XtraBars.BarButtonItem();
            this.biClearCalCells = new DevExpress.XtraBars.BarButtonItem();
            this.biClearDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biCopy = new DevExpress.XtraBars.BarButtonItem();
            this.biPaste = new DevExpress.XtraBars.BarButtonItem();
            this.biFind = new DevExpress.XtraBars.BarButtonItem();
            this.biFindNext = new DevExpress.XtraBars.BarButtonItem();
            this.biAddPage = new DevExpress.XtraBars.BarButtonItem();
            this.biInsertPage = new DevExpress.XtraBars.BarButtonItem();
            this.biDeletePage = new DevExpress.XtraBars.BarButtonItem();
            this.biService = new DevExpress.XtraBars.BarSubItem();
            this.biChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.biPermissionAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.biSwitchOnSecMode = new DevExpress.XtraBars.BarButtonItem();
            this.biSwitchOffSecMode = new DevExpress.XtraBars.BarButtonItem();
            this.biDocument = new DevExpress.XtraBars.BarSubItem();
            this.biSaveDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biSaveAndExit = new DevExpress.XtraBars.BarButtonItem();
            this.biPrintDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biMoveDocumentData = new DevExpress.XtraBars.BarButtonItem();
            this.biCalcDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biValidateDocument = new DevExpress.XtraBars.BarButtonItem();
            this.bbSheetValidate = new DevExpress.XtraBars.BarButtonItem();
            this.biXsdValidateDocument = new DevExpress.XtraBars.BarButtonItem();
            this.bbSheetXsdValidate = new DevExpress.XtraBars.BarButtonItem();
            this.biCheckByPoPd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckByGnivcTester = new DevExpress.XtraBars.BarButtonItem();
            this.biMoveUtochDocumentData = new DevExpress.XtraBars.BarButtonItem();
            this.biCrsImportTS = new DevExpress.XtraBars.BarButtonItem();
            this.biTurnData = new DevExpress.XtraBars.BarCheckItem();
            this.biUnitAndRegDate = new DevExpress.XtraBars.BarButtonItem();
            this.biDocumentAttachement = new DevExpress.XtraBars.BarButtonItem();
            this.biReadyDocHistory = new DevExpress.XtraBars.BarButtonItem();
            this.biPilotExportDocToXml = new DevExpress.XtraBars.BarButtonItem();
            this.biExportDocToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.biExportDocToExcelShort = new DevExpress.XtraBars.BarButtonItem();
            this.biExportToExcelPattern = new DevExpress.XtraBars.BarButtonItem();
            this.biImportFromExcelPattern = new DevExpress.XtraBars.BarButtonItem();
            this.biExcelDocImport = new DevExpress.XtraBars.BarButtonItem();
            this.biImportDocFromTxt = new DevExpress.XtraBars.BarButtonItem();
            this.biImportDocFromXml = new DevExpress.XtraBars.BarButtonItem();
            this.biImportDocFromManyXml = new DevExpress.XtraBars.BarButtonItem();
            this.bbExportToExcelTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.biImportDocFromExcel = new DevExpress.XtraBars.BarButtonItem();
            this.biImportCrsAmountFromExcel = new DevExpress.XtraBars.BarButtonItem();
            this.biImportCrsTinFromExcel = new DevExpress.XtraBars.BarButtonItem();
            this.bbSynchCrsExel = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportDocFromIT = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportUniInterfaceTable = new DevExpress.XtraBars.BarButtonItem();
            this.bbExportUniInterfaceTable = new DevExpress.XtraBars.BarButtonItem();
            this.biImportDocFromExcelConnector = new DevExpress.XtraBars.BarButtonItem();
            this.biPfrPersons = new DevExpress.XtraBars.BarSubItem();
            this.biAddExistingPfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.biAddNewPfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.biClonePfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.biFindPfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.biViewPfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.biDeletePfrPerson = new DevExpress.XtraBars.BarButtonItem();
            this.CheckContractors_menu = new DevExpress.XtraBars.BarButtonItem();
            this.sverkaNDS_menu = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportFromBookToNds = new DevExpress.XtraBars.BarButtonItem();
            this.biImportNdsBranchesFromManyFiles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSetFilter = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelFilter = new DevExpress.XtraBars.BarButtonItem();
            this.biExit = new DevExpress.XtraBars.BarButtonItem();
            this.biKontur = new DevExpress.XtraBars.BarSubItem();
            this.biKeGetNew = new DevExpress.XtraBars.BarButtonItem();
            this.biKEGetNewsSilent = new DevExpress.XtraBars.BarButtonItem();
            this.biKeAuto = new DevExpress.XtraBars.BarButtonItem();
            this.biHowConnect = new DevExpress.XtraBars.BarButtonItem();
            this.biInstallKeLite = new DevExpress.XtraBars.BarButtonItem();
            this.biKeSyncDocStatus = new DevExpress.XtraBars.BarButtonItem();
            this.biKeGroupDocBind = new DevExpress.XtraBars.BarButtonItem();
            this.biKeGroupSave = new DevExpress.XtraBars.BarButtonItem();
            this.biKeGroupSaveDB = new DevExpress.XtraBars.BarButtonItem();
            this.biKeSaveDBGroup = new DevExpress.XtraBars.BarButtonItem();
            this.biKeSentDocs = new DevExpress.XtraBars.BarButtonItem();
            this.biRunKeLite = new DevExpress.XtraBars.BarButtonItem();
            this.biKeLiteOptions = new DevExpress.XtraBars.BarButtonItem();
            this.biKExtern = new DevExpress.XtraBars.BarButtonItem();
            this.biKFocus = new DevExpress.XtraBars.BarButtonItem();
            this.biKNormative = new DevExpress.XtraBars.BarButtonItem();
            this.biKInvoicePlus = new DevExpress.XtraBars.BarButtonItem();
            this.biKExternTest = new DevExpress.XtraBars.BarButtonItem();
            this.biFnsServices = new DevExpress.XtraBars.BarSubItem();
            this.biFnsLegalPersonArea = new DevExpress.XtraBars.BarButtonItem();
            this.biFnsSelfEmpArea = new DevExpress.XtraBars.BarButtonItem();
            this.biFnsReportService = new DevExpress.XtraBars.BarButtonItem();
            this.biFnsForeignTaxPayer = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.biWindows = new DevExpress.XtraBars.BarSubItem();
            this.biMdiChildrenListItem = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.biArrangeHoriz = new DevExpress.XtraBars.BarButtonItem();
            this.biArrangeVert = new DevExpress.XtraBars.BarButtonItem();
            this.biArrangeCascade = new DevExpress.XtraBars.BarButtonItem();
            this.biCloseAllWindows = new DevExpress.XtraBars.BarButtonItem();
            this.biHelp = new DevExpress.XtraBars.BarSubItem();
            this.bbNormDoc = new DevExpress.XtraBars.BarButtonItem();
            this.biCheckWebUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.biShowNews = new DevExpress.XtraBars.BarButtonItem();
            this.biUserGuide = new DevExpress.XtraBars.BarButtonItem();
            this.biWebSite = new DevExpress.XtraBars.BarButtonItem();
            this.biWhatsNew = new DevExpress.XtraBars.BarButtonItem();
            this.biRawImportToDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biRawExportDocument = new DevExpress.XtraBars.BarButtonItem();
            this.btnEnterLic = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.biKonnectorRegCard = new DevExpress.XtraBars.BarButtonItem();
            this.bbEventLog = new DevExpress.XtraBars.BarButtonItem();
            this.biAbout = new DevExpress.XtraBars.BarButtonItem();
            this.biSystemInfo = new DevExpress.XtraBars.BarButtonItem();
            this.biCreateAppReport = new DevExpress.XtraBars.BarButtonItem();
            this.biDebug = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.biTemplates = new DevExpress.XtraBars.BarSubItem();
            this.biDocForms = new DevExpress.XtraBars.BarSubItem();
            this.biReportList = new DevExpress.XtraBars.BarListItem();
            this.biInChildWindow = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biTabAndRowVisibility = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biIsTestMode = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biFormulaDebug = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biShoCellNumbers = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biOnlyKeysVisible = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.biSecurityMode = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.bbiRunCmd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTestOpenFile = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.biInstallKladr = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPostgreSQL = new DevExpress.XtraBars.BarButtonItem();
            this.biB2ApiPdf = new DevExpress.XtraBars.BarButtonItem();
            this.biDebugDocument = new DevExpress.XtraBars.BarSubItem();
            this.theDebugImportRawToDocEditor = new DevExpress.XtraBars.BarButtonItem();
            this.biDebugDocumentForm = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.biBuffers = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.bsDbName = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.biMdiWindows = new DevExpress.XtraBars.BarSubItem();
            this.biWindowsCmd = new DevExpress.XtraBars.BarSubItem();
            this.biExportExcelOESR = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rcbUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rdeDocumentRegDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NavigationTreeListImages = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.timer_ke = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dpFavorite.SuspendLayout();
            this.ccFavorite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFavorite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoriteInfoListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevFavoriteGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdeDocumentRegDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdeDocumentRegDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationTreeListImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "document_check.png");
            this.imageCollection2.Images.SetKeyName(1, "businessmen.png");
            this.imageCollection2.Images.SetKeyName(2, "bookmark.png");
            this.imageCollection2.Images.SetKeyName(3, "books.png");
            this.imageCollection2.Images.SetKeyName(4, "auction_hammer.png");
            this.imageCollection2.Images.SetKeyName(5, "column-chart.png");
            this.imageCollection2.Images.SetKeyName(6, "document_time.png");
            this.imageCollection2.Images.SetKeyName(7, "folder_document.png");
            // 
            // splashScreenManager2
            // 
            this.splashScreenManager2.ClosingDelay = 500;
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            resources.ApplyResources(this.ribbonPageGroup10, "ribbonPageGroup10");
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpFavorite});
            this.dockManager1.MenuManager = this.barManager;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // dpFavorite
            //
            this.dpFavorite.Controls.Add(this.ccFavorite);
            this.dpFavorite.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dpFavorite.ID = new System.Guid("1e1594dc-4037-4cbd-949b-763a6560d752");
            resources.ApplyResources(this.dpFavorite, "dpFavorite");
            this.dpFavorite.Name = "dpFavorite";
            this.dpFavorite.OriginalSize = new System.Drawing.Size(287, 200);
            this.dpFavorite.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dpFavorite.SavedIndex = 0;
            this.dpFavorite.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // ccFavorite
            // 
            this.ccFavorite.Controls.Add(this.gridFavorite);
            resources.ApplyResources(this.ccFavorite, "ccFavorite");
            this.ccFavorite.Name = "ccFavorite";
            // 
            // gridFavorite
            // 
            this.gridFavorite.AllowDrop = true;
            this.gridFavorite.DataSource = this.favoriteInfoListBindingSource;
            resources.ApplyResources(this.gridFavorite, "gridFavorite");
            this.gridFavorite.MainView = this.wevFavoriteGrid;
            this.gridFavorite.Name = "gridFavorite";
            this.gridFavorite.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wevFavoriteGrid});
            this.gridFavorite.DragDrop += gridFavorite_DragDrop;
            this.gridFavorite.DragOver += gridFavorite_DragOver;
            // 
            // favoriteInfoListBindingSource
            // 
            this.favoriteInfoListBindingSource.DataSource = typeof(DrasaVex.Domain.Favorite.Info.FavoriteInfoList);
            this.favoriteInfoListBindingSource.PositionChanged += favoriteInfoListBindingSource_PositionChanged;
            // 
            // wevFavoriteGrid
            // 
            this.wevFavoriteGrid.Appearance.ItemHovered.Options.UseFont = true;
            this.wevFavoriteGrid.Appearance.ItemHovered.Options.UseTextOptions = true;
            this.wevFavoriteGrid.Appearance.ItemHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemHovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.wevFavoriteGrid.Appearance.ItemNormal.Options.UseFont = true;
            this.wevFavoriteGrid.Appearance.ItemNormal.Options.UseTextOptions = true;
            this.wevFavoriteGrid.Appearance.ItemNormal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemNormal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemNormal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.wevFavoriteGrid.Appearance.ItemPressed.Options.UseFont = true;
            this.wevFavoriteGrid.Appearance.ItemPressed.Options.UseTextOptions = true;
            this.wevFavoriteGrid.Appearance.ItemPressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemPressed.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.wevFavoriteGrid.Appearance.ItemPressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.wevFavoriteGrid.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemName,
            this.colPicture,
            this.colItemFullName});
            this.wevFavoriteGrid.ColumnSet.MediumImageIndexColumn = this.colPicture;
            this.wevFavoriteGrid.ColumnSet.TextColumn = this.colItemName;
            this.wevFavoriteGrid.GridControl = this.gridFavorite;
            this.wevFavoriteGrid.Name = "wevFavoriteGrid";
            this.wevFavoriteGrid.OptionsBehavior.Editable = false;
            this.wevFavoriteGrid.OptionsLayout.Columns.StoreAllOptions = true;
            this.wevFavoriteGrid.OptionsLayout.Columns.StoreAppearance = true;
            this.wevFavoriteGrid.OptionsView.ImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.MiddleCenter;
            this.wevFavoriteGrid.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Content;
            this.wevFavoriteGrid.OptionsViewStyles.Content.ContentMargins = new System.Windows.Forms.Padding(-10, -1, -1, -1);
            this.wevFavoriteGrid.OptionsViewStyles.Content.ImageToTextIndent = -10;
            this.wevFavoriteGrid.OptionsViewStyles.Content.ItemWidth = 276;
            this.wevFavoriteGrid.OptionsViewStyles.Content.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.CheckBoxMargins = new System.Windows.Forms.Padding(5);
            this.wevFavoriteGrid.OptionsViewStyles.Medium.ContentMargins = new System.Windows.Forms.Padding(5);
            this.wevFavoriteGrid.OptionsViewStyles.Medium.HorizontalIndent = 5;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.ImageMargins = new System.Windows.Forms.Padding(5);
            this.wevFavoriteGrid.OptionsViewStyles.Medium.ImageToTextIndent = 5;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.ItemWidth = 200;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.ShowDescription = DevExpress.Utils.DefaultBoolean.True;
            this.wevFavoriteGrid.OptionsViewStyles.Medium.VerticalIndent = 5;
            this.wevFavoriteGrid.OptionsViewStyles.Small.ShowDescription = DevExpress.Utils.DefaultBoolean.True;
            this.wevFavoriteGrid.ItemClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler(this.wevFavoriteGrid_ItemClick);
            this.wevFavoriteGrid.ItemDoubleClick += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemDoubleClickEventHandler(this.wevFavoriteGrid_ItemDoubleClick);
            this.wevFavoriteGrid.GetThumbnailImage += new DevExpress.Utils.ThumbnailImageEventHandler(this.wevFavoriteGrid_GetThumbnailImage);
            // 
            // colItemName
            // 
            this.colItemName.FieldName = "ItemName";
            this.colItemName.Name = "colItemName";
            // 
            // colPicture
            // 
            this.colPicture.FieldName = "Picture";
            this.colPicture.Name = "colPicture";
            // 
            // colItemFullName
            // 
            this.colItemFullName.FieldName = "ItemFullName";
            this.colItemFullName.Name = "colItemFullName";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager1;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.biTools,
            this.biLoadDataFromFile,
            this.biFavorites,
            this.biSearch,
            this.biFnsServices,
            this.biFnsLegalPersonArea,
            this.biFnsSelfEmpArea,
            this.biFnsReportService,
            this.biFnsForeignTaxPayer,
            this.biOptions1,
            this.biKontur,
            this.biHowConnect,
            this.biInstallKeLite,
            this.biKeGetNew,
            this.biKeSyncDocStatus,
            this.biKeGroupDocBind,
            this.biRunKeLite,
            this.biKeLiteOptions,
            this.biKExtern,
            this.biKFocus,
            this.biKNormative,
            this.biKInvoicePlus,
            this.biWindows,
            this.biMdiChildrenListItem,
            this.biMdiWindows,
            this.biWindowsCmd,
            this.biArrangeHoriz,
            this.biArrangeVert,
            this.biArrangeCascade,
            this.biCloseAllWindows,
            this.biSkins,
            this.biHelp,
            this.biCheckWebUpdate,
            this.biUserGuide,
            this.biWebSite,
            this.biWhatsNew,
            this.biAbout,
            this.biCreateAppReport,
            this.barButtonItem2,
            this.biService,
            this.biChangePassword,
            this.biPermissionAdmin,
            this.biDebug,
            this.biTemplates,
            this.biDocForms,
            this.biReportList,
            this.biIsTestMode,
            this.biFormulaDebug,
            this.biShoCellNumbers,
            this.biSecurityMode,
            this.barSubItem5,
            this.barButtonItem5,
            this.barButtonItem8,
            this.biTabAndRowVisibility,
            this.biDocument,
            this.biDocumentEdit,
            this.biSaveDocument,
            this.biPrintDocument,
            this.biCalcDocument,
            this.biValidateDocument,
            this.biXsdValidateDocument,
            this.biMoveDocumentData,
            this.biTurnData,
            this.biDocumentAttachement,
            this.biExportDocToExcel,
            this.biExportDocToExcelShort,
            this.biExportExcelOESR,
            this.biImportDocFromExcel,
            this.biImportDocFromXml,
            this.biAddPage,
            this.biInsertPage,
            this.biDeletePage,
            this.biAddRow,
            this.biInsertRow,
            this.biDeleteRow,
            this.biClear,
            this.biClearRow,
            this.biClearPage,
            this.biClearColumn,
            this.biClearCalCells,
            this.biClearDocument,
            this.biCopy,
            this.biPaste,
            this.biFind,
            this.biFindNext,
            this.biPfrPersons,
            this.biAddExistingPfrPerson,
            this.biAddNewPfrPerson,
            this.biClonePfrPerson,
            this.biFindPfrPerson,
            this.biViewPfrPerson,
            this.biDeletePfrPerson,
            this.biNavigator,
            this.biInChildWindow,
            this.biUnitAndRegDate,
            this.biDebugDocumentForm,
            this.biDebugDocument,
            this.theDebugImportRawToDocEditor,
            this.bbMasterB2WImport,
            this.barButtonItem1,
            this.biInstallKladr,
            this.barButtonItem3,
            this.biSystemInfo,
            this.barButtonItem4,
            this.btnEnterLic,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem9,
            this.biMoveUtochDocumentData,
            this.biCrsImportTS,
            this.CheckContractors_menu,
            this.biLoadDatFromNdflFiles,
            this.bbiKladr,
            this.barButtonItem10,
            this.sverkaNDS_menu,
            this.biKeGroupSave,
            this.bbImportDocFromIT,
            this.bbExportToExcelTemplate,
            this.biSaveAndExit,
            this.biExit,
            this.biRawImportToDocument,
            this.biRawExportDocument,
            this.barButtonItem11,
            this.biBuffers,
            this.barButtonItem12,
            this.bbNormDoc,
            this.biPilotExportDocToXml,
            this.barSubItem1,
            this.barButtonItem13,
            this.barSubItem2,
            this.biSwitchOnSecMode,
            this.biSwitchOffSecMode,
            this.biImportCrsAmountFromExcel,
            this.biImportDocFromExcelConnector,
            this.barButtonItem14,
            this.biReadyDocHistory,
            this.barButtonItem15,
            this.barButtonItem16,
            this.biCheckByPoPd,
            this.barButtonItem17,
            this.biKeGroupSaveDB,
            this.biExportToExcelPattern,
            this.bbiSetFilter,
            this.bbCancelFilter,
            this.barButtonItem18,
            this.barSubItem3,
            this.barButtonItem19,
            this.biExcelDocImport,
            this.bbSheetValidate,
            this.bbSheetXsdValidate,
            this.biImportCrsTinFromExcel,
            this.bbSynchCrsExel,
            this.biImportFromExcelPattern,
            this.bbiCheckByGnivcTester,
            this.biOnlyKeysVisible,
            this.bbListDoc,
            this.bbImportUniInterfaceTable,
            this.bbExportUniInterfaceTable,
            this.bbiPostgreSQL,
            this.bbEventLog,
            this.barButtonItem20,
            this.barButtonItem21,
            this.bbImportFromBookToNds,
            this.biImportDocFromManyXml,
            this.biB2ApiPdf,
            this.barButtonItem22,
            this.barButtonItem23,
            this.barButtonItem24,
            this.biShowNews,
            this.biKonnectorRegCard,
            this.bsDbName,
            this.biKeAuto,
            this.biImportNdsBranchesFromManyFiles,
            this.bbListMcd,
            this.biImportDocFromTxt,
            this.biKExternTest,
            this.barButtonXsdCheckFile,
            this.barSubItem4,
            this.bbiRunCmd,
            this.bbiTestOpenFile,
            this.biKeSaveDBGroup,
            this.barButtonItem25,
            this.biKeSentDocs,
            this.biKEGetNewsSilent});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 203;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.rcbUnit,
            this.rdeDocumentRegDate});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biTools, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDocumentEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.biService, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKontur),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFnsServices),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.biWindows),
            new DevExpress.XtraBars.LinkPersistInfo(this.biHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDebug),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsDbName)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // biTools
            // 
            resources.ApplyResources(this.biTools, "biTools");
            this.biTools.Id = 0;
            this.biTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biNavigator),
            new DevExpress.XtraBars.LinkPersistInfo(this.biLoadDataFromFile, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biLoadDatFromNdflFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiKladr),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFavorites, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem25, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbListDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbListMcd),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonXsdCheckFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMasterB2WImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biOptions1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSkins),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)
            });
            this.biTools.Name = "biTools";
            // 
            // biNavigator
            // 
            resources.ApplyResources(this.biNavigator, "biNavigator");
            this.biNavigator.Id = 102;
            this.biNavigator.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biNavigator.ImageOptions.Image")));
            this.biNavigator.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biNavigator.ImageOptions.LargeImage")));
            this.biNavigator.Name = "biNavigator";
            this.biNavigator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNavigator_ItemClick);
            // 
            // biLoadDataFromFile
            // 
            resources.ApplyResources(this.biLoadDataFromFile, "biLoadDataFromFile");
            this.biLoadDataFromFile.Id = 1;
            this.biLoadDataFromFile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biLoadDataFromFile.ImageOptions.Image")));
            this.biLoadDataFromFile.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biLoadDataFromFile.ImageOptions.LargeImage")));
            this.biLoadDataFromFile.Name = "biLoadDataFromFile";
            this.biLoadDataFromFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biLoadDataFromFile_ItemClick);
            // 
            // biLoadDatFromNdflFiles
            // 
            resources.ApplyResources(this.biLoadDatFromNdflFiles, "biLoadDatFromNdflFiles");
            this.biLoadDatFromNdflFiles.Id = 129;
            this.biLoadDatFromNdflFiles.Name = "biLoadDatFromNdflFiles";
            this.biLoadDatFromNdflFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biLoadDatFromNdflFiles_ItemClick);
            // 
            // bbiKladr
            //
            resources.ApplyResources(this.bbiKladr, "bbiKladr");
            this.bbiKladr.Id = 130;
            this.bbiKladr.Name = "bbiKladr";
            this.bbiKladr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biInstallKladr_ItemClick);
            // 
            // biFavorites
            // 
            resources.ApplyResources(this.biFavorites, "biFavorites");
            this.biFavorites.Id = 2;
            this.biFavorites.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFavorites.ImageOptions.Image")));
            this.biFavorites.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFavorites.ImageOptions.LargeImage")));
            this.biFavorites.Name = "biFavorites";
            this.biFavorites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFavorites_ItemClick);
            // 
            // barButtonItem25
            // 
            resources.ApplyResources(this.barButtonItem25, "barButtonItem25");
            this.barButtonItem25.Id = 200;
            this.barButtonItem25.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem25.ImageOptions.Image")));
            this.barButtonItem25.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem25.ImageOptions.LargeImage")));
            this.barButtonItem25.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F5));
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem25_ItemClick);
            // 
            // bbListDoc
            resources.ApplyResources(this.bbListDoc, "bbListDoc");
            this.bbListDoc.Id = 174;
            this.bbListDoc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbListDoc.ImageOptions.Image")));
            this.bbListDoc.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbListDoc.ImageOptions.LargeImage")));
            this.bbListDoc.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F10));
            this.bbListDoc.Name = "bbListDoc";
            this.bbListDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbListDoc_ItemClick);
            // 
            // bbListMcd
            // 
            resources.ApplyResources(this.bbListMcd, "bbListMcd");
            this.bbListMcd.Id = 192;
            this.bbListMcd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbListMcd.ImageOptions.Image")));
            this.bbListMcd.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbListMcd.ImageOptions.LargeImage")));
            this.bbListMcd.Name = "bbListMcd";
            this.bbListMcd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbListMcd_ItemClick);
            // 
            // biSearch
            // 
            resources.ApplyResources(this.biSearch, "biSearch");
            this.biSearch.Id = 3;
            this.biSearch.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biSearch.ImageOptions.Image")));
            this.biSearch.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biSearch.ImageOptions.LargeImage")));
            this.biSearch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F11));
            this.biSearch.Name = "biSearch";
            this.biSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSearch_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 39;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F12));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_1);
            // 
            // barButtonXsdCheckFile
            // 
            resources.ApplyResources(this.barButtonXsdCheckFile, "barButtonXsdCheckFile");
            this.barButtonXsdCheckFile.Id = 195;
            this.barButtonXsdCheckFile.Name = "barButtonXsdCheckFile";
            this.barButtonXsdCheckFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonXsdCheckFile_ItemClick);
            // 
            // bbMasterB2WImport
            // 
            resources.ApplyResources(this.bbMasterB2WImport, "bbMasterB2WImport");
            this.bbMasterB2WImport.Id = 110;
            this.bbMasterB2WImport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbMasterB2WImport.ImageOptions.Image")));
            this.bbMasterB2WImport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbMasterB2WImport.ImageOptions.LargeImage")));
            this.bbMasterB2WImport.Name = "bbMasterB2WImport";
            this.bbMasterB2WImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMasterB2WImport_ItemClick);
            // 
            // biOptions1
            // 
            resources.ApplyResources(this.biOptions1, "biOptions1");
            this.biOptions1.Id = 9;
            this.biOptions1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biOptions1.ImageOptions.Image")));
            this.biOptions1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biOptions1.ImageOptions.LargeImage")));
            this.biOptions1.Name = "biOptions1";
            this.biOptions1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOptions1_ItemClick);
            // 
            // biSkins
            // 
            resources.ApplyResources(this.biSkins, "biSkins");
            this.biSkins.Id = 31;
            this.biSkins.Name = "biSkins";
            this.biSkins.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biSkins.Popup += new System.EventHandler(this.biSkins_Popup);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 111;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // biDocumentEdit
            // 
            resources.ApplyResources(this.biDocumentEdit, "biDocumentEdit");
            this.biDocumentEdit.Id = 61;
            this.biDocumentEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biAddRow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInsertRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDeleteRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClear, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFindNext),
            new DevExpress.XtraBars.LinkPersistInfo(this.biAddPage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInsertPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDeletePage)});
            this.biDocumentEdit.Name = "biDocumentEdit";
            this.biDocumentEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // biAddRow
            // 
            resources.ApplyResources(this.biAddRow, "biAddRow");
            this.biAddRow.Id = 81;
            this.biAddRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biAddRow.ImageOptions.Image")));
            this.biAddRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biAddRow.ImageOptions.LargeImage")));
            this.biAddRow.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control));
            this.biAddRow.Name = "biAddRow";
            this.biAddRow.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biAddRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biAddRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiAddRowOnItemClick);
            // 
            // biInsertRow
            // 
            resources.ApplyResources(this.biInsertRow, "biInsertRow");
            this.biInsertRow.Id = 82;
            this.biInsertRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biInsertRow.ImageOptions.Image")));
            this.biInsertRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biInsertRow.ImageOptions.LargeImage")));
            this.biInsertRow.Name = "biInsertRow";
            this.biInsertRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biInsertRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiInsertRowOnItemClick);
            // 
            // biDeleteRow
            // 
            resources.ApplyResources(this.biDeleteRow, "biDeleteRow");
            this.biDeleteRow.Id = 83;
            this.biDeleteRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biDeleteRow.ImageOptions.Image")));
            this.biDeleteRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDeleteRow.ImageOptions.LargeImage")));
            this.biDeleteRow.Name = "biDeleteRow";
            this.biDeleteRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biDeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiDeleteRowOnItemClick);
            // 
            // biClear
            // 
            resources.ApplyResources(this.biClear, "biClear");
            this.biClear.Id = 85;
            this.biClear.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearCalCells),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearDocument)});
            this.biClear.Name = "biClear";
            this.biClear.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // biClearRow
            // 
            resources.ApplyResources(this.biClearRow, "biClearRow");
            this.biClearRow.Id = 86;
            this.biClearRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearRow.ImageOptions.Image")));
            this.biClearRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearRow.ImageOptions.LargeImage")));
            this.biClearRow.Name = "biClearRow";
            this.biClearRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearRow_ItemClick);
            // 
            // biClearColumn
            // 
            resources.ApplyResources(this.biClearColumn, "biClearColumn");
            this.biClearColumn.Id = 88;
            this.biClearColumn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearColumn.ImageOptions.Image")));
            this.biClearColumn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearColumn.ImageOptions.LargeImage")));
            this.biClearColumn.Name = "biClearColumn";
            this.biClearColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearColumn_ItemClick);
            // 
            // biClearPage
            // 
            resources.ApplyResources(this.biClearPage, "biClearPage");
            this.biClearPage.Id = 87;
            this.biClearPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearPage.ImageOptions.Image")));
            this.biClearPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearPage.ImageOptions.LargeImage")));
            this.biClearPage.Name = "biClearPage";
            this.biClearPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearPage_ItemClick);
            // 
            // biClearCalCells
            // 
            resources.ApplyResources(this.biClearCalCells, "biClearCalCells");
            this.biClearCalCells.Id = 89;
            this.biClearCalCells.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearCalCells.ImageOptions.Image")));
            this.biClearCalCells.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearCalCells.ImageOptions.LargeImage")));
            this.biClearCalCells.Name = "biClearCalCells";
            this.biClearCalCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearCalCells_ItemClick);
            // 
            // biClearDocument
            // 
            resources.ApplyResources(this.biClearDocument, "biClearDocument");
            this.biClearDocument.Id = 90;
            this.biClearDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearDocument.ImageOptions.Image")));
            this.biClearDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearDocument.ImageOptions.LargeImage")));
            this.biClearDocument.Name = "biClearDocument";
            this.biClearDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearDocument_ItemClick);
            // 
            // biCopy
            // 
            resources.ApplyResources(this.biCopy, "biCopy");
            this.biCopy.Id = 91;
            this.biCopy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCopy.ImageOptions.Image")));
            this.biCopy.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCopy.ImageOptions.LargeImage")));
            this.biCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.biCopy.Name = "biCopy";
            this.biCopy.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCopy_ItemClick);
            // 
            // biPaste
            // 
            resources.ApplyResources(this.biPaste, "biPaste");
            this.biPaste.Id = 92;
            this.biPaste.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPaste.ImageOptions.Image")));
            this.biPaste.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPaste.ImageOptions.LargeImage")));
            this.biPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.biPaste.Name = "biPaste";
            this.biPaste.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPaste_ItemClick);
            // 
            // biFind
            // 
            resources.ApplyResources(this.biFind, "biFind");
            this.biFind.Enabled = false;
            this.biFind.Id = 93;
            this.biFind.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFind.ImageOptions.Image")));
            this.biFind.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFind.ImageOptions.LargeImage")));
            this.biFind.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
            this.biFind.Name = "biFind";
            this.biFind.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFind_ItemClick);
            // 
            // biFindNext
            // 
            resources.ApplyResources(this.biFindNext, "biFindNext");
            this.biFindNext.Enabled = false;
            this.biFindNext.Id = 94;
            this.biFindNext.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.find_next_16;
            this.biFindNext.Name = "biFindNext";
            this.biFindNext.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biFindNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFindNext_ItemClick);
            // 
            // biAddPage
            // 
            resources.ApplyResources(this.biAddPage, "biAddPage");
            this.biAddPage.Enabled = false;
            this.biAddPage.Id = 78;
            this.biAddPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biAddPage.ImageOptions.Image")));
            this.biAddPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biAddPage.ImageOptions.LargeImage")));
            this.biAddPage.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control));
            this.biAddPage.Name = "biAddPage";
            this.biAddPage.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biAddPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiAddPageOnItemClick);
            // 
            // biInsertPage
            // 
            resources.ApplyResources(this.biInsertPage, "biInsertPage");
            this.biInsertPage.Enabled = false;
            this.biInsertPage.Id = 79;
            this.biInsertPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biInsertPage.ImageOptions.Image")));
            this.biInsertPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biInsertPage.ImageOptions.LargeImage")));
            this.biInsertPage.Name = "biInsertPage";
            this.biInsertPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiInsertPageOnItemClick);
            // 
            // biDeletePage
            // 
            resources.ApplyResources(this.biDeletePage, "biDeletePage");
            this.biDeletePage.Enabled = false;
            this.biDeletePage.Id = 80;
            this.biDeletePage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biDeletePage.ImageOptions.Image")));
            this.biDeletePage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDeletePage.ImageOptions.LargeImage")));
            this.biDeletePage.Name = "biDeletePage";
            this.biDeletePage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiDeletePageOnItemClick);
            // 
            // biService
            // 
            resources.ApplyResources(this.biService, "biService");
            this.biService.Id = 41;
            this.biService.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biChangePassword),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPermissionAdmin),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSwitchOnSecMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSwitchOffSecMode, true)});
            this.biService.Name = "biService";
            // 
            // biChangePassword
            // 
            resources.ApplyResources(this.biChangePassword, "biChangePassword");
            this.biChangePassword.Id = 42;
            this.biChangePassword.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.password_change_16;
            this.biChangePassword.Name = "biChangePassword";
            this.biChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biChangePassword_ItemClick);
            // 
            // biPermissionAdmin
            // 
            resources.ApplyResources(this.biPermissionAdmin, "biPermissionAdmin");
            this.biPermissionAdmin.Id = 43;
            this.biPermissionAdmin.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPermissionAdmin.ImageOptions.Image")));
            this.biPermissionAdmin.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPermissionAdmin.ImageOptions.LargeImage")));
            this.biPermissionAdmin.Name = "biPermissionAdmin";
            this.biPermissionAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPermissionAdmin_ItemClick);
            // 
            // biSwitchOnSecMode
            // 
            resources.ApplyResources(this.biSwitchOnSecMode, "biSwitchOnSecMode");
            this.biSwitchOnSecMode.Id = 149;
            this.biSwitchOnSecMode.Name = "biSwitchOnSecMode";
            this.biSwitchOnSecMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSwitchOnSecMode_ItemClick);
            // 
            // biSwitchOffSecMode
            // 
            resources.ApplyResources(this.biSwitchOffSecMode, "biSwitchOffSecMode");
            this.biSwitchOffSecMode.Id = 150;
            this.biSwitchOffSecMode.Name = "biSwitchOffSecMode";
            this.biSwitchOffSecMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSwitchOffSecMode_ItemClick);
            // 
            // biDocument
            // 
            resources.ApplyResources(this.biDocument, "biDocument");
            this.biDocument.Id = 60;
            this.biDocument.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biSaveDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSaveAndExit),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPrintDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biMoveDocumentData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCalcDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biValidateDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbSheetValidate),
            new DevExpress.XtraBars.LinkPersistInfo(this.biXsdValidateDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbSheetXsdValidate),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCheckByPoPd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCheckByGnivcTester),
            new DevExpress.XtraBars.LinkPersistInfo(this.biMoveUtochDocumentData),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCrsImportTS, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTurnData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUnitAndRegDate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDocumentAttachement),
            new DevExpress.XtraBars.LinkPersistInfo(this.biReadyDocHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPilotExportDocToXml, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExportDocToExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExportDocToExcelShort, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExportToExcelPattern),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportFromExcelPattern),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExcelDocImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportDocFromTxt),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportDocFromXml),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportDocFromManyXml),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbExportToExcelTemplate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportDocFromExcel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportCrsAmountFromExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportCrsTinFromExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbSynchCrsExel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbImportDocFromIT, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbImportUniInterfaceTable, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbExportUniInterfaceTable),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportDocFromExcelConnector),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPfrPersons, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CheckContractors_menu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.sverkaNDS_menu),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbImportFromBookToNds),
            new DevExpress.XtraBars.LinkPersistInfo(this.biImportNdsBranchesFromManyFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSetFilter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbCancelFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExit, true)});
            this.biDocument.Name = "biDocument";
            this.biDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // biSaveDocument
            // 
            resources.ApplyResources(this.biSaveDocument, "biSaveDocument");
            this.biSaveDocument.Id = 62;
            this.biSaveDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biSaveDocument.ImageOptions.Image")));
            this.biSaveDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biSaveDocument.ImageOptions.LargeImage")));
            this.biSaveDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.biSaveDocument.Name = "biSaveDocument";
            this.biSaveDocument.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biSaveDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSaveDocument_ItemClick);
            // 
            // biSaveAndExit
            // 
            resources.ApplyResources(this.biSaveAndExit, "biSaveAndExit");
            this.biSaveAndExit.Id = 136;
            this.biSaveAndExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biSaveAndExit.ImageOptions.Image")));
            this.biSaveAndExit.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biSaveAndExit.ImageOptions.LargeImage")));
            this.biSaveAndExit.Name = "biSaveAndExit";
            this.biSaveAndExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSaveAndExit_ItemClick);
            // 
            // biPrintDocument
            // 
            resources.ApplyResources(this.biPrintDocument, "biPrintDocument");
            this.biPrintDocument.Id = 63;
            this.biPrintDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPrintDocument.ImageOptions.Image")));
            this.biPrintDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPrintDocument.ImageOptions.LargeImage")));
            this.biPrintDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control));
            this.biPrintDocument.Name = "biPrintDocument";
            this.biPrintDocument.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biPrintDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPrintDocument_ItemClick);
            // 
            // biMoveDocumentData
            // 
            resources.ApplyResources(this.biMoveDocumentData, "biMoveDocumentData");
            this.biMoveDocumentData.Id = 67;
            this.biMoveDocumentData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biMoveDocumentData.ImageOptions.Image")));
            this.biMoveDocumentData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biMoveDocumentData.ImageOptions.LargeImage")));
            this.biMoveDocumentData.Name = "biMoveDocumentData";
            this.biMoveDocumentData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiMoveDocumentDataOnItemClick);
            // 
            // biCalcDocument
            // 
            resources.ApplyResources(this.biCalcDocument, "biCalcDocument");
            this.biCalcDocument.Id = 64;
            this.biCalcDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCalcDocument.ImageOptions.Image")));
            this.biCalcDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCalcDocument.ImageOptions.LargeImage")));
            this.biCalcDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.biCalcDocument.Name = "biCalcDocument";
            this.biCalcDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCalcDocument_ItemClick);
            // 
            // biValidateDocument
            // 
            resources.ApplyResources(this.biValidateDocument, "biValidateDocument");
            this.biValidateDocument.Id = 65;
            this.biValidateDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biValidateDocument.ImageOptions.Image")));
            this.biValidateDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biValidateDocument.ImageOptions.LargeImage")));
            this.biValidateDocument.Name = "biValidateDocument";
            this.biValidateDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biValidateDocument_ItemClick);
            // 
            // bbSheetValidate
            // 
            resources.ApplyResources(this.bbSheetValidate, "bbSheetValidate");
            this.bbSheetValidate.Id = 167;
            this.bbSheetValidate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbSheetValidate.ImageOptions.Image")));
            this.bbSheetValidate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbSheetValidate.ImageOptions.LargeImage")));
            this.bbSheetValidate.Name = "bbSheetValidate";
            this.bbSheetValidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSheetValidate_ItemClick);
            // 
            // biXsdValidateDocument
            // 
            resources.ApplyResources(this.biXsdValidateDocument, "biXsdValidateDocument");
            this.biXsdValidateDocument.Id = 66;
            this.biXsdValidateDocument.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.CheckXsd_16;
            this.biXsdValidateDocument.Name = "biXsdValidateDocument";
            this.biXsdValidateDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiXsdValidateDocumentOnItemClick);
            // 
            // bbSheetXsdValidate
            // 
            resources.ApplyResources(this.bbSheetXsdValidate, "bbSheetXsdValidate");
            this.bbSheetXsdValidate.Id = 168;
            this.bbSheetXsdValidate.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.CheckXsd_16;
            this.bbSheetXsdValidate.Name = "bbSheetXsdValidate";
            this.bbSheetXsdValidate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSheetXsdValidate_ItemClick);
            // 
            // biCheckByPoPd
            // 
            resources.ApplyResources(this.biCheckByPoPd, "biCheckByPoPd");
            this.biCheckByPoPd.Id = 157;
            this.biCheckByPoPd.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Apply_16x16;
            this.biCheckByPoPd.Name = "biCheckByPoPd";
            this.biCheckByPoPd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCheckByPoPd_ItemClick);
            // 
            // bbiCheckByGnivcTester
            // 
            resources.ApplyResources(this.bbiCheckByGnivcTester, "bbiCheckByGnivcTester");
            this.bbiCheckByGnivcTester.Id = 172;
            this.bbiCheckByGnivcTester.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Tester_16x16;
            this.bbiCheckByGnivcTester.Name = "bbiCheckByGnivcTester";
            this.bbiCheckByGnivcTester.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCheckByGnivcTester_ItemClick);
            // 
            // biMoveUtochDocumentData
            // 
            resources.ApplyResources(this.biMoveUtochDocumentData, "biMoveUtochDocumentData");
            this.biMoveUtochDocumentData.Id = 126;
            this.biMoveUtochDocumentData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biMoveUtochDocumentData.ImageOptions.Image")));
            this.biMoveUtochDocumentData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biMoveUtochDocumentData.ImageOptions.LargeImage")));
            this.biMoveUtochDocumentData.Name = "biMoveUtochDocumentData";
            this.biMoveUtochDocumentData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiMoveUtochDocumentDataOnItemClick);
            // 
            // biCrsImportTS
            // 
            resources.ApplyResources(this.biCrsImportTS, "biCrsImportTS");
            this.biCrsImportTS.Id = 127;
            this.biCrsImportTS.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCrsImportTS.ImageOptions.Image")));
            this.biCrsImportTS.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCrsImportTS.ImageOptions.LargeImage")));
            this.biCrsImportTS.Name = "biCrsImportTS";
            this.biCrsImportTS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCrsImportTS_ItemClick);
            // 
            // biTurnData
            // 
            resources.ApplyResources(this.biTurnData, "biTurnData");
            this.biTurnData.Id = 69;
            this.biTurnData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biTurnData.ImageOptions.Image")));
            this.biTurnData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biTurnData.ImageOptions.LargeImage")));
            this.biTurnData.Name = "biTurnData";
            this.biTurnData.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BiTurnDataOnCheckedChanged);
            // 
            // biUnitAndRegDate
            // 
            resources.ApplyResources(this.biUnitAndRegDate, "biUnitAndRegDate");
            this.biUnitAndRegDate.Id = 105;
            this.biUnitAndRegDate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biUnitAndRegDate.ImageOptions.Image")));
            this.biUnitAndRegDate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biUnitAndRegDate.ImageOptions.LargeImage")));
            this.biUnitAndRegDate.Name = "biUnitAndRegDate";
            this.biUnitAndRegDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biUnitAndRegDate_ItemClick);
            // 
            // biDocumentAttachement
            // 
            resources.ApplyResources(this.biDocumentAttachement, "biDocumentAttachement");
            this.biDocumentAttachement.Id = 74;
            this.biDocumentAttachement.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biDocumentAttachement.ImageOptions.Image")));
            this.biDocumentAttachement.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDocumentAttachement.ImageOptions.LargeImage")));
            this.biDocumentAttachement.Name = "biDocumentAttachement";
            this.biDocumentAttachement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiDocumentAttachementOnItemClick);
            // 
            // biReadyDocHistory
            // 
            resources.ApplyResources(this.biReadyDocHistory, "biReadyDocHistory");
            this.biReadyDocHistory.Id = 154;
            this.biReadyDocHistory.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biReadyDocHistory.ImageOptions.Image")));
            this.biReadyDocHistory.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biReadyDocHistory.ImageOptions.LargeImage")));
            this.biReadyDocHistory.Name = "biReadyDocHistory";
            this.biReadyDocHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReadyDocHistory_ItemClick);
            // 
            // biPilotExportDocToXml
            // 
            resources.ApplyResources(this.biPilotExportDocToXml, "biPilotExportDocToXml");
            this.biPilotExportDocToXml.Id = 145;
            this.biPilotExportDocToXml.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPilotExportDocToXml.ImageOptions.Image")));
            this.biPilotExportDocToXml.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPilotExportDocToXml.ImageOptions.LargeImage")));
            this.biPilotExportDocToXml.Name = "biPilotExportDocToXml";
            this.biPilotExportDocToXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPilotExportDocToXml_ItemClick);
            // biExportDocToExcel
            // 
            resources.ApplyResources(this.biExportDocToExcel, "biExportDocToExcel");
            this.biExportDocToExcel.Enabled = false;
            this.biExportDocToExcel.Id = 75;
            this.biExportDocToExcel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExportDocToExcel.ImageOptions.Image")));
            this.biExportDocToExcel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExportDocToExcel.ImageOptions.LargeImage")));
            this.biExportDocToExcel.Name = "biExportDocToExcel";
            this.biExportDocToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiExportDocToExcelOnItemClick);
            // 
            // biExportDocToExcelShort
            // 
            resources.ApplyResources(this.biExportDocToExcelShort, "biExportDocToExcelShort");
            this.biExportDocToExcelShort.Enabled = false;
            this.biExportDocToExcelShort.Id = 84;
            this.biExportDocToExcelShort.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExportDocToExcelShort.ImageOptions.Image")));
            this.biExportDocToExcelShort.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExportDocToExcelShort.ImageOptions.LargeImage")));
            this.biExportDocToExcelShort.Name = "biExportDocToExcelShort";
            this.biExportDocToExcelShort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiExportDocToExcelShortOnItemClick);
            // 
            // biExportToExcelPattern
            // 
            resources.ApplyResources(this.biExportToExcelPattern, "biExportToExcelPattern");
            this.biExportToExcelPattern.Id = 160;
            this.biExportToExcelPattern.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExportToExcelPattern.ImageOptions.Image")));
            this.biExportToExcelPattern.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExportToExcelPattern.ImageOptions.LargeImage")));
            this.biExportToExcelPattern.Name = "biExportToExcelPattern";
            this.biExportToExcelPattern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExportToExcelPattern_ItemClick);
            // 
            // biImportFromExcelPattern
            // 
            resources.ApplyResources(this.biImportFromExcelPattern, "biImportFromExcelPattern");
            this.biImportFromExcelPattern.Enabled = false;
            this.biImportFromExcelPattern.Id = 171;
            this.biImportFromExcelPattern.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportFromExcelPattern.ImageOptions.Image")));
            this.biImportFromExcelPattern.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportFromExcelPattern.ImageOptions.LargeImage")));
            this.biImportFromExcelPattern.Name = "biImportFromExcelPattern";
            this.biImportFromExcelPattern.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biImportFromExcelPattern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportFromExcelPattern_ItemClick);
            // 
            // biExcelDocImport
            // 
            resources.ApplyResources(this.biExcelDocImport, "biExcelDocImport");
            this.biExcelDocImport.Id = 166;
            this.biExcelDocImport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExcelDocImport.ImageOptions.Image")));
            this.biExcelDocImport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExcelDocImport.ImageOptions.LargeImage")));
            this.biExcelDocImport.Name = "biExcelDocImport";
            this.biExcelDocImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExcelDocImport_ItemClick);
            // 
            // biImportDocFromTxt
            // 
            resources.ApplyResources(this.biImportDocFromTxt, "biImportDocFromTxt");
            this.biImportDocFromTxt.Id = 193;
            this.biImportDocFromTxt.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportDocFromTxt.ImageOptions.Image")));
            this.biImportDocFromTxt.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportDocFromTxt.ImageOptions.LargeImage")));
            this.biImportDocFromTxt.Name = "biImportDocFromTxt";
            this.biImportDocFromTxt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportDocFromTxt_ItemClick);
            // 
            // biImportDocFromXml
            // 
            resources.ApplyResources(this.biImportDocFromXml, "biImportDocFromXml");
            this.biImportDocFromXml.Id = 77;
            this.biImportDocFromXml.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportDocFromXml.ImageOptions.Image")));
            this.biImportDocFromXml.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportDocFromXml.ImageOptions.LargeImage")));
            this.biImportDocFromXml.Name = "biImportDocFromXml";
            this.biImportDocFromXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiImportDocFromXmlOnItemClick);
            // 
            // biImportDocFromManyXml
            // 
            resources.ApplyResources(this.biImportDocFromManyXml, "biImportDocFromManyXml");
            this.biImportDocFromManyXml.Id = 182;
            this.biImportDocFromManyXml.Name = "biImportDocFromManyXml";
            this.biImportDocFromManyXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportDocFromManyXml_ItemClick);
            // bbExportToExcelTemplate
            // 
            resources.ApplyResources(this.bbExportToExcelTemplate, "bbExportToExcelTemplate");
            this.bbExportToExcelTemplate.Id = 135;
            this.bbExportToExcelTemplate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbExportToExcelTemplate.ImageOptions.Image")));
            this.bbExportToExcelTemplate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbExportToExcelTemplate.ImageOptions.LargeImage")));
            this.bbExportToExcelTemplate.Name = "bbExportToExcelTemplate";
            this.bbExportToExcelTemplate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbExportToExcelTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbExportToExcelTemplate_ItemClick);
            // 
            // biImportDocFromExcel
            // 
            resources.ApplyResources(this.biImportDocFromExcel, "biImportDocFromExcel");
            this.biImportDocFromExcel.Enabled = false;
            this.biImportDocFromExcel.Id = 76;
            this.biImportDocFromExcel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportDocFromExcel.ImageOptions.Image")));
            this.biImportDocFromExcel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportDocFromExcel.ImageOptions.LargeImage")));
            this.biImportDocFromExcel.Name = "biImportDocFromExcel";
            this.biImportDocFromExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biImportDocFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BiImportDocFromExcelOnItemClick);
            // 
            // biImportCrsAmountFromExcel
            // 
            resources.ApplyResources(this.biImportCrsAmountFromExcel, "biImportCrsAmountFromExcel");
            this.biImportCrsAmountFromExcel.Enabled = false;
            this.biImportCrsAmountFromExcel.Id = 151;
            this.biImportCrsAmountFromExcel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportCrsAmountFromExcel.ImageOptions.Image")));
            this.biImportCrsAmountFromExcel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportCrsAmountFromExcel.ImageOptions.LargeImage")));
            this.biImportCrsAmountFromExcel.Name = "biImportCrsAmountFromExcel";
            this.biImportCrsAmountFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportCrsAmountFromExcel_ItemClick);
            // 
            // biImportCrsTinFromExcel
            // 
            resources.ApplyResources(this.biImportCrsTinFromExcel, "biImportCrsTinFromExcel");
            this.biImportCrsTinFromExcel.Enabled = false;
            this.biImportCrsTinFromExcel.Id = 169;
            this.biImportCrsTinFromExcel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biImportCrsTinFromExcel.ImageOptions.Image")));
            this.biImportCrsTinFromExcel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biImportCrsTinFromExcel.ImageOptions.LargeImage")));
            this.biImportCrsTinFromExcel.Name = "biImportCrsTinFromExcel";
            this.biImportCrsTinFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportCrsTinFromExcel_ItemClick);
            // 
            // bbSynchCrsExel
            // 
            resources.ApplyResources(this.bbSynchCrsExel, "bbSynchCrsExel");
            this.bbSynchCrsExel.Id = 170;
            this.bbSynchCrsExel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbSynchCrsExel.ImageOptions.Image")));
            this.bbSynchCrsExel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbSynchCrsExel.ImageOptions.LargeImage")));
            this.bbSynchCrsExel.Name = "bbSynchCrsExel";
            this.bbSynchCrsExel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSynchCrsExel_ItemClick);
            // 
            // bbImportDocFromIT
            // 
            resources.ApplyResources(this.bbImportDocFromIT, "bbImportDocFromIT");
            this.bbImportDocFromIT.Id = 134;
            this.bbImportDocFromIT.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbImportDocFromIT.ImageOptions.Image")));
            this.bbImportDocFromIT.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbImportDocFromIT.ImageOptions.LargeImage")));
            this.bbImportDocFromIT.Name = "bbImportDocFromIT";
            this.bbImportDocFromIT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportDocFromIT_ItemClick);
            // 
            // bbImportUniInterfaceTable
            // 
            resources.ApplyResources(this.bbImportUniInterfaceTable, "bbImportUniInterfaceTable");
            this.bbImportUniInterfaceTable.CausesValidation = true;
            this.bbImportUniInterfaceTable.Id = 175;
            this.bbImportUniInterfaceTable.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbImportUniInterfaceTable.ImageOptions.Image")));
            this.bbImportUniInterfaceTable.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbImportUniInterfaceTable.ImageOptions.LargeImage")));
            this.bbImportUniInterfaceTable.Name = "bbImportUniInterfaceTable";
            this.bbImportUniInterfaceTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportUniInterfaceTable_ItemClick);
            // 
            // bbExportUniInterfaceTable
            // 
            resources.ApplyResources(this.bbExportUniInterfaceTable, "bbExportUniInterfaceTable");
            this.bbExportUniInterfaceTable.Id = 176;
            this.bbExportUniInterfaceTable.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbExportUniInterfaceTable.ImageOptions.Image")));
            this.bbExportUniInterfaceTable.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbExportUniInterfaceTable.ImageOptions.LargeImage")));
            this.bbExportUniInterfaceTable.Name = "bbExportUniInterfaceTable";
            this.bbExportUniInterfaceTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbExportUniInterfaceTable_ItemClick);
            // 
            // biImportDocFromExcelConnector
            // 
            resources.ApplyResources(this.biImportDocFromExcelConnector, "biImportDocFromExcelConnector");
            this.biImportDocFromExcelConnector.Id = 152;
            this.biImportDocFromExcelConnector.Name = "biImportDocFromExcelConnector";
            this.biImportDocFromExcelConnector.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportDocFromExcelConnector_ItemClick);
            // 
            // biPfrPersons
            // 
            resources.ApplyResources(this.biPfrPersons, "biPfrPersons");
            this.biPfrPersons.Id = 95;
            this.biPfrPersons.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biAddExistingPfrPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.biAddNewPfrPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClonePfrPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFindPfrPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.biViewPfrPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDeletePfrPerson)});
            this.biPfrPersons.Name = "biPfrPersons";
            this.biPfrPersons.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // biAddExistingPfrPerson
            // 
            resources.ApplyResources(this.biAddExistingPfrPerson, "biAddExistingPfrPerson");
            this.biAddExistingPfrPerson.Id = 96;
            this.biAddExistingPfrPerson.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Man_Dict_16;
            this.biAddExistingPfrPerson.Name = "biAddExistingPfrPerson";
            this.biAddExistingPfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAddExistingPfrPerson_ItemClick);
            // 
            // biAddNewPfrPerson
            // 
            resources.ApplyResources(this.biAddNewPfrPerson, "biAddNewPfrPerson");
            this.biAddNewPfrPerson.Id = 97;
            this.biAddNewPfrPerson.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Man_Add_16;
            this.biAddNewPfrPerson.Name = "biAddNewPfrPerson";
            this.biAddNewPfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAddNewPfrPerson_ItemClick);
            // 
            // biClonePfrPerson
            // 
            resources.ApplyResources(this.biClonePfrPerson, "biClonePfrPerson");
            this.biClonePfrPerson.Id = 98;
            this.biClonePfrPerson.Name = "biClonePfrPerson";
            this.biClonePfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClonePfrPerson_ItemClick);
            // 
            // biFindPfrPerson
            // 
            resources.ApplyResources(this.biFindPfrPerson, "biFindPfrPerson");
            this.biFindPfrPerson.Id = 99;
            this.biFindPfrPerson.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFindPfrPerson.ImageOptions.Image")));
            this.biFindPfrPerson.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFindPfrPerson.ImageOptions.LargeImage")));
            this.biFindPfrPerson.Name = "biFindPfrPerson";
            this.biFindPfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFindPfrPerson_ItemClick);
            // 
            // biViewPfrPerson
            // 
            resources.ApplyResources(this.biViewPfrPerson, "biViewPfrPerson");
            this.biViewPfrPerson.Id = 100;
            this.biViewPfrPerson.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Man_View2_16;
            this.biViewPfrPerson.Name = "biViewPfrPerson";
            this.biViewPfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biViewPfrPerson_ItemClick);
            // 
            // biDeletePfrPerson
            // 
            resources.ApplyResources(this.biDeletePfrPerson, "biDeletePfrPerson");
            this.biDeletePfrPerson.Id = 101;
            this.biDeletePfrPerson.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.Man_Del_16;
            this.biDeletePfrPerson.Name = "biDeletePfrPerson";
            this.biDeletePfrPerson.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biDeletePfrPerson_ItemClick);
            // 
            // CheckContractors_menu
            // 
            resources.ApplyResources(this.CheckContractors_menu, "CheckContractors_menu");
            this.CheckContractors_menu.Id = 128;
            this.CheckContractors_menu.Name = "CheckContractors_menu";
            this.CheckContractors_menu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.CheckContractors_menu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckContractors_menu_ItemClick);
            // 
            // sverkaNDS_menu
            // 
            resources.ApplyResources(this.sverkaNDS_menu, "sverkaNDS_menu");
            this.sverkaNDS_menu.Id = 132;
            this.sverkaNDS_menu.Name = "sverkaNDS_menu";
            this.sverkaNDS_menu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sverkaNDS_menu_ItemClick);
            // 
            // bbImportFromBookToNds
            // 
            resources.ApplyResources(this.bbImportFromBookToNds, "bbImportFromBookToNds");
            this.bbImportFromBookToNds.Enabled = false;
            this.bbImportFromBookToNds.Id = 181;
            this.bbImportFromBookToNds.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbImportFromBookToNds.ImageOptions.Image")));
            this.bbImportFromBookToNds.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbImportFromBookToNds.ImageOptions.LargeImage")));
            this.bbImportFromBookToNds.Name = "bbImportFromBookToNds";
            this.bbImportFromBookToNds.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbImportFromBookToNds.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportFromBookToNds_ItemClick);
            // 
            // biImportNdsBranchesFromManyFiles
            // 
            resources.ApplyResources(this.biImportNdsBranchesFromManyFiles, "biImportNdsBranchesFromManyFiles");
            this.biImportNdsBranchesFromManyFiles.Id = 191;
            this.biImportNdsBranchesFromManyFiles.Name = "biImportNdsBranchesFromManyFiles";
            this.biImportNdsBranchesFromManyFiles.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biImportNdsBranchesFromManyFiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImportNdsBranchesFromManyFiles_ItemClick);
            // 
            // bbiSetFilter
            // 
            resources.ApplyResources(this.bbiSetFilter, "bbiSetFilter");
            this.bbiSetFilter.Id = 161;
            this.bbiSetFilter.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSetFilter.ImageOptions.Image")));
            this.bbiSetFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSetFilter.ImageOptions.LargeImage")));
            this.bbiSetFilter.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Control));
            this.bbiSetFilter.Name = "bbiSetFilter";
            this.bbiSetFilter.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiSetFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSetFilter_ItemClick);
            // 
            // bbCancelFilter
            // 
            resources.ApplyResources(this.bbCancelFilter, "bbCancelFilter");
            this.bbCancelFilter.Id = 162;
            this.bbCancelFilter.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbCancelFilter.ImageOptions.Image")));
            this.bbCancelFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbCancelFilter.ImageOptions.LargeImage")));
            this.bbCancelFilter.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift));
            this.bbCancelFilter.Name = "bbCancelFilter";
            this.bbCancelFilter.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbCancelFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelFilter_ItemClick);
            // 
            // biExit
            // 
            resources.ApplyResources(this.biExit, "biExit");
            this.biExit.Id = 137;
            this.biExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExit.ImageOptions.Image")));
            this.biExit.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExit.ImageOptions.LargeImage")));
            this.biExit.Name = "biExit";
            this.biExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExit_ItemClick);
            // 
            // biKontur
            // 
            resources.ApplyResources(this.biKontur, "biKontur");
            this.biKontur.Id = 11;
            this.biKontur.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeGetNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKEGetNewsSilent),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeAuto),
            new DevExpress.XtraBars.LinkPersistInfo(this.biHowConnect),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInstallKeLite),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeSyncDocStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeGroupDocBind),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeGroupSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeGroupSaveDB),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeSaveDBGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeSentDocs),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRunKeLite, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKeLiteOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKExtern, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKFocus),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKNormative),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKInvoicePlus),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKExternTest)});
            this.biKontur.Name = "biKontur";
            // 
            // biKeGetNew
            // 
            resources.ApplyResources(this.biKeGetNew, "biKeGetNew");
            this.biKeGetNew.Id = 14;
            this.biKeGetNew.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeGetNew.ImageOptions.Image")));
            this.biKeGetNew.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeGetNew.ImageOptions.LargeImage")));
            this.biKeGetNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.biKeGetNew.Name = "biKeGetNew";
            this.biKeGetNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeGetNew_ItemClick);
            // 
            // biKEGetNewsSilent
            // 
            resources.ApplyResources(this.biKEGetNewsSilent, "biKEGetNewsSilent");
            this.biKEGetNewsSilent.Id = 202;
            this.biKEGetNewsSilent.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.biKEGetNewsSilent.Name = "biKEGetNewsSilent";
            this.biKEGetNewsSilent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKEGetNewsSilent_ItemClick);
            // 
            // biKeAuto
            // 
            resources.ApplyResources(this.biKeAuto, "biKeAuto");
            this.biKeAuto.Id = 190;
            this.biKeAuto.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KeLite_16;
            this.biKeAuto.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Control));
            this.biKeAuto.Name = "biKeAuto";
            this.biKeAuto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeAuto_ItemClick);
            // 
            // biHowConnect
            // 
            resources.ApplyResources(this.biHowConnect, "biHowConnect");
            this.biHowConnect.Id = 12;
            this.biHowConnect.Name = "biHowConnect";
            this.biHowConnect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biHowConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biHowConnect_ItemClick);
            // 
            // biInstallKeLite
            // 
            resources.ApplyResources(this.biInstallKeLite, "biInstallKeLite");
            this.biInstallKeLite.Id = 13;
            this.biInstallKeLite.Name = "biInstallKeLite";
            this.biInstallKeLite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biInstallKeLite_ItemClick);
            // 
            // biKeSyncDocStatus
            // 
            resources.ApplyResources(this.biKeSyncDocStatus, "biKeSyncDocStatus");
            this.biKeSyncDocStatus.Id = 15;
            this.biKeSyncDocStatus.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeSyncDocStatus.ImageOptions.Image")));
            this.biKeSyncDocStatus.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeSyncDocStatus.ImageOptions.LargeImage")));
            this.biKeSyncDocStatus.Name = "biKeSyncDocStatus";
            this.biKeSyncDocStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeSyncDocStatus_ItemClick);
            // 
            // biKeGroupDocBind
            // 
            resources.ApplyResources(this.biKeGroupDocBind, "biKeGroupDocBind");
            this.biKeGroupDocBind.Id = 16;
            this.biKeGroupDocBind.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeGroupDocBind.ImageOptions.Image")));
            this.biKeGroupDocBind.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeGroupDocBind.ImageOptions.LargeImage")));
            this.biKeGroupDocBind.Name = "biKeGroupDocBind";
            this.biKeGroupDocBind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeGroupDocBind_ItemClick);
            // 
            // biKeGroupSave
            // 
            resources.ApplyResources(this.biKeGroupSave, "biKeGroupSave");
            this.biKeGroupSave.Id = 133;
            this.biKeGroupSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeGroupSave.ImageOptions.Image")));
            this.biKeGroupSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeGroupSave.ImageOptions.LargeImage")));
            this.biKeGroupSave.Name = "biKeGroupSave";
            this.biKeGroupSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeGroupSave_ItemClick);
            // 
            // biKeGroupSaveDB
            // 
            resources.ApplyResources(this.biKeGroupSaveDB, "biKeGroupSaveDB");
            this.biKeGroupSaveDB.Id = 159;
            this.biKeGroupSaveDB.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeGroupSaveDB.ImageOptions.Image")));
            this.biKeGroupSaveDB.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeGroupSaveDB.ImageOptions.LargeImage")));
            this.biKeGroupSaveDB.Name = "biKeGroupSaveDB";
            this.biKeGroupSaveDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeGroupSaveDB_ItemClick);
            // 
            // biKeSaveDBGroup
            // 
            resources.ApplyResources(this.biKeSaveDBGroup, "biKeSaveDBGroup");
            this.biKeSaveDBGroup.Id = 199;
            this.biKeSaveDBGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeSaveDBGroup.ImageOptions.Image")));
            this.biKeSaveDBGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeSaveDBGroup.ImageOptions.LargeImage")));
            this.biKeSaveDBGroup.Name = "biKeSaveDBGroup";
            this.biKeSaveDBGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeSaveDBGroup_ItemClick);
            // 
            // biKeSentDocs
            // 
            resources.ApplyResources(this.biKeSentDocs, "biKeSentDocs");
            this.biKeSentDocs.Id = 201;
            this.biKeSentDocs.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeSentDocs.ImageOptions.Image")));
            this.biKeSentDocs.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeSentDocs.ImageOptions.LargeImage")));
            this.biKeSentDocs.Name = "biKeSentDocs";
            this.biKeSentDocs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeSentDocs_ItemClick);
            // 
            // biRunKeLite
            // 
            resources.ApplyResources(this.biRunKeLite, "biRunKeLite");
            this.biRunKeLite.Id = 17;
            this.biRunKeLite.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KeLite_16;
            this.biRunKeLite.Name = "biRunKeLite";
            this.biRunKeLite.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biRunKeLite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRunKeLite_ItemClick);
            // 
            // biKeLiteOptions
            // 
            resources.ApplyResources(this.biKeLiteOptions, "biKeLiteOptions");
            this.biKeLiteOptions.Id = 18;
            this.biKeLiteOptions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKeLiteOptions.ImageOptions.Image")));
            this.biKeLiteOptions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKeLiteOptions.ImageOptions.LargeImage")));
            this.biKeLiteOptions.Name = "biKeLiteOptions";
            this.biKeLiteOptions.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biKeLiteOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKeLiteOptions_ItemClick);
            // 
            // biKExtern
            // 
            resources.ApplyResources(this.biKExtern, "biKExtern");
            this.biKExtern.Id = 19;
            this.biKExtern.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KonturExtern_16;
            this.biKExtern.Name = "biKExtern";
            this.biKExtern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKExtern_ItemClick);
            // 
            // biKFocus
            // 
            resources.ApplyResources(this.biKFocus, "biKFocus");
            this.biKFocus.Id = 20;
            this.biKFocus.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KonturFocus_16;
            this.biKFocus.Name = "biKFocus";
            this.biKFocus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKFocus_ItemClick);
            // 
            // biKNormative
            // 
            resources.ApplyResources(this.biKNormative, "biKNormative");
            this.biKNormative.Id = 21;
            this.biKNormative.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KonturNormative_16;
            this.biKNormative.Name = "biKNormative";
            this.biKNormative.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biKNormative.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKNormative_ItemClick);
            // 
            // biKInvoicePlus
            // 
            resources.ApplyResources(this.biKInvoicePlus, "biKInvoicePlus");
            this.biKInvoicePlus.Id = 22;
            this.biKInvoicePlus.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.KonturInvoicePlus_16;
            this.biKInvoicePlus.Name = "biKInvoicePlus";
            this.biKInvoicePlus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKInvoicePlus_ItemClick);
            // 
            // biKExternTest
            // 
            resources.ApplyResources(this.biKExternTest, "biKExternTest");
            this.biKExternTest.Id = 194;
            this.biKExternTest.Name = "biKExternTest";
            this.biKExternTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKExternTest_ItemClick);
            // 
            // biFnsServices
            // 
            resources.ApplyResources(this.biFnsServices, "biFnsServices");
            this.biFnsServices.Id = 4;
            this.biFnsServices.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biFnsLegalPersonArea),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFnsSelfEmpArea),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFnsReportService),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFnsForeignTaxPayer)});
            this.biFnsServices.Name = "biFnsServices";
            // 
            // biFnsLegalPersonArea
            // 
            resources.ApplyResources(this.biFnsLegalPersonArea, "biFnsLegalPersonArea");
            this.biFnsLegalPersonArea.Id = 5;
            this.biFnsLegalPersonArea.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFnsLegalPersonArea.ImageOptions.Image")));
            this.biFnsLegalPersonArea.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFnsLegalPersonArea.ImageOptions.LargeImage")));
            this.biFnsLegalPersonArea.Name = "biFnsLegalPersonArea";
            this.biFnsLegalPersonArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFnsLegalPersonArea_ItemClick);
            // 
            // biFnsSelfEmpArea
            // 
            resources.ApplyResources(this.biFnsSelfEmpArea, "biFnsSelfEmpArea");
            this.biFnsSelfEmpArea.Id = 6;
            this.biFnsSelfEmpArea.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFnsSelfEmpArea.ImageOptions.Image")));
            this.biFnsSelfEmpArea.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFnsSelfEmpArea.ImageOptions.LargeImage")));
            this.biFnsSelfEmpArea.Name = "biFnsSelfEmpArea";
            this.biFnsSelfEmpArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFnsSelfEmpArea_ItemClick);
            // 
            // biFnsReportService
            // 
            resources.ApplyResources(this.biFnsReportService, "biFnsReportService");
            this.biFnsReportService.Id = 7;
            this.biFnsReportService.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFnsReportService.ImageOptions.Image")));
            this.biFnsReportService.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFnsReportService.ImageOptions.LargeImage")));
            this.biFnsReportService.Name = "biFnsReportService";
            this.biFnsReportService.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // biFnsForeignTaxPayer
            // 
            resources.ApplyResources(this.biFnsForeignTaxPayer, "biFnsForeignTaxPayer");
            this.biFnsForeignTaxPayer.Id = 8;
            this.biFnsForeignTaxPayer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFnsForeignTaxPayer.ImageOptions.Image")));
            this.biFnsForeignTaxPayer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFnsForeignTaxPayer.ImageOptions.LargeImage")));
            this.biFnsForeignTaxPayer.Name = "biFnsForeignTaxPayer";
            this.biFnsForeignTaxPayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFnsForeignTaxPayer_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 164;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem19)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem19
            // 
            resources.ApplyResources(this.barButtonItem19, "barButtonItem19");
            this.barButtonItem19.Id = 165;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem19_ItemClick);
            //
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 146;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem13
            // 
            resources.ApplyResources(this.barButtonItem13, "barButtonItem13");
            this.barButtonItem13.Id = 147;
            this.barButtonItem13.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.ФСС_ok_small;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // biWindows
            // 
            resources.ApplyResources(this.biWindows, "biWindows");
            this.biWindows.Id = 23;
            this.biWindows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biMdiChildrenListItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.biArrangeHoriz, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biArrangeVert),
            new DevExpress.XtraBars.LinkPersistInfo(this.biArrangeCascade),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCloseAllWindows, true)});
            this.biWindows.Name = "biWindows";
            // 
            // biMdiChildrenListItem
            // 
            resources.ApplyResources(this.biMdiChildrenListItem, "biMdiChildrenListItem");
            this.biMdiChildrenListItem.Id = 24;
            this.biMdiChildrenListItem.Name = "biMdiChildrenListItem";
            this.biMdiChildrenListItem.ShowNumbers = false;
            // 
            // biArrangeHoriz
            // 
            resources.ApplyResources(this.biArrangeHoriz, "biArrangeHoriz");
            this.biArrangeHoriz.Id = 27;
            this.biArrangeHoriz.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biArrangeHoriz.ImageOptions.Image")));
            this.biArrangeHoriz.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biArrangeHoriz.ImageOptions.LargeImage")));
            this.biArrangeHoriz.Name = "biArrangeHoriz";
            this.biArrangeHoriz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biArrangeHoriz_ItemClick);
            // 
            // biArrangeVert
            // 
            resources.ApplyResources(this.biArrangeVert, "biArrangeVert");
            this.biArrangeVert.Id = 28;
            this.biArrangeVert.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biArrangeVert.ImageOptions.Image")));
            this.biArrangeVert.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biArrangeVert.ImageOptions.LargeImage")));
            this.biArrangeVert.Name = "biArrangeVert";
            this.biArrangeVert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biArrangeVert_ItemClick);
            // 
            // biArrangeCascade
            // 
            resources.ApplyResources(this.biArrangeCascade, "biArrangeCascade");
            this.biArrangeCascade.Id = 29;
            this.biArrangeCascade.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biArrangeCascade.ImageOptions.Image")));
            this.biArrangeCascade.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biArrangeCascade.ImageOptions.LargeImage")));
            this.biArrangeCascade.Name = "biArrangeCascade";
            this.biArrangeCascade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biArrangeCascade_ItemClick);
            // 
            // biCloseAllWindows
            // 
            resources.ApplyResources(this.biCloseAllWindows, "biCloseAllWindows");
            this.biCloseAllWindows.Id = 30;
            this.biCloseAllWindows.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCloseAllWindows.ImageOptions.Image")));
            this.biCloseAllWindows.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCloseAllWindows.ImageOptions.LargeImage")));
            this.biCloseAllWindows.Name = "biCloseAllWindows";
            this.biCloseAllWindows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCloseAllWindows_ItemClick);
            // 
            // biHelp
            // 
            resources.ApplyResources(this.biHelp, "biHelp");
            this.biHelp.Id = 32;
            this.biHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbNormDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCheckWebUpdate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biShowNews),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUserGuide, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biWebSite),
            new DevExpress.XtraBars.LinkPersistInfo(this.biWhatsNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRawImportToDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biRawExportDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEnterLic, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.biKonnectorRegCard),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbEventLog, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biAbout, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSystemInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCreateAppReport)});
            this.biHelp.Name = "biHelp";
            //
            // bbNormDoc
            //
            resources.ApplyResources(this.bbNormDoc, "bbNormDoc");
            this.bbNormDoc.Enabled = false;
            this.bbNormDoc.Id = 144;
            this.bbNormDoc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbNormDoc.ImageOptions.Image")));
            this.bbNormDoc.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbNormDoc.ImageOptions.LargeImage")));
            this.bbNormDoc.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Shift));
            this.bbNormDoc.Name = "bbNormDoc";
            this.bbNormDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbNormDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbNormDoc_ItemClick);
            //
            // biCheckWebUpdate
            //
            resources.ApplyResources(this.biCheckWebUpdate, "biCheckWebUpdate");
            this.biCheckWebUpdate.Id = 33;
            this.biCheckWebUpdate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCheckWebUpdate.ImageOptions.Image")));
            this.biCheckWebUpdate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCheckWebUpdate.ImageOptions.LargeImage")));
            this.biCheckWebUpdate.Name = "biCheckWebUpdate";
            this.biCheckWebUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCheckWebUpdate_ItemClick);
            // 
            // biShowNews
            // 
            resources.ApplyResources(this.biShowNews, "biShowNews");
            this.biShowNews.Id = 187;
            this.biShowNews.ImageOptions.Image = global::DrasaVex.Client.Desktop.Properties.Resources.News_16x16;
            this.biShowNews.Name = "biShowNews";
            this.biShowNews.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biShowNews_ItemClick);
            // 
            // biUserGuide
            // 
            resources.ApplyResources(this.biUserGuide, "biUserGuide");
            this.biUserGuide.Id = 34;
            this.biUserGuide.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biUserGuide.ImageOptions.Image")));
            this.biUserGuide.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biUserGuide.ImageOptions.LargeImage")));
            this.biUserGuide.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F1));
            this.biUserGuide.Name = "biUserGuide";
            this.biUserGuide.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            this.biUserGuide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biUserGuide_ItemClick);
            // 
            // biWebSite
            // 
            resources.ApplyResources(this.biWebSite, "biWebSite");
            this.biWebSite.Id = 35;
            this.biWebSite.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biWebSite.ImageOptions.Image")));
            this.biWebSite.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biWebSite.ImageOptions.LargeImage")));
            this.biWebSite.Name = "biWebSite";
            this.biWebSite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biWebSite_ItemClick);
            // 
            // biWhatsNew
            // 
            resources.ApplyResources(this.biWhatsNew, "biWhatsNew");
            this.biWhatsNew.Id = 36;
            this.biWhatsNew.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biWhatsNew.ImageOptions.Image")));
            this.biWhatsNew.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biWhatsNew.ImageOptions.LargeImage")));
            this.biWhatsNew.Name = "biWhatsNew";
            this.biWhatsNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biWhatsNew_ItemClick);
            // 
            // biRawImportToDocument
            // 
            resources.ApplyResources(this.biRawImportToDocument, "biRawImportToDocument");
            this.biRawImportToDocument.Id = 138;
            this.biRawImportToDocument.Name = "biRawImportToDocument";
            this.biRawImportToDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biRawImportToDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRawImportToDocument_ItemClick);
            // 
            // biRawExportDocument
            // 
            resources.ApplyResources(this.biRawExportDocument, "biRawExportDocument");
            this.biRawExportDocument.Id = 139;
            this.biRawExportDocument.Name = "biRawExportDocument";
            this.biRawExportDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.biRawExportDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRawExportDocument_ItemClick);
            // 
            // btnEnterLic
            // 
            resources.ApplyResources(this.btnEnterLic, "btnEnterLic");
            this.btnEnterLic.Id = 119;
            this.btnEnterLic.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnEnterLic.ImageOptions.Image")));
            this.btnEnterLic.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnEnterLic.ImageOptions.LargeImage")));
            this.btnEnterLic.Name = "btnEnterLic";
            this.btnEnterLic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEnterLic_ItemClick);
            // 
            // barButtonItem12
            // 
            resources.ApplyResources(this.barButtonItem12, "barButtonItem12");
            this.barButtonItem12.Id = 143;
            this.barButtonItem12.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.ImageOptions.Image")));
            this.barButtonItem12.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.ImageOptions.LargeImage")));
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // biKonnectorRegCard
            // 
            resources.ApplyResources(this.biKonnectorRegCard, "biKonnectorRegCard");
            this.biKonnectorRegCard.Id = 188;
            this.biKonnectorRegCard.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biKonnectorRegCard.ImageOptions.Image")));
            this.biKonnectorRegCard.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biKonnectorRegCard.ImageOptions.LargeImage")));
            this.biKonnectorRegCard.Name = "biKonnectorRegCard";
            this.biKonnectorRegCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biKonnectorRegCard_ItemClick);
            // 
            // bbEventLog
            // 
            resources.ApplyResources(this.bbEventLog, "bbEventLog");
            this.bbEventLog.Id = 178;
            this.bbEventLog.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbEventLog.ImageOptions.Image")));
            this.bbEventLog.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbEventLog.ImageOptions.LargeImage")));
            this.bbEventLog.Name = "bbEventLog";
            this.bbEventLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEventLog_ItemClick);
            // 
            // biAbout
            // 
            resources.ApplyResources(this.biAbout, "biAbout");
            this.biAbout.Id = 37;
            this.biAbout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biAbout.ImageOptions.Image")));
            this.biAbout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biAbout.ImageOptions.LargeImage")));
            this.biAbout.Name = "biAbout";
            this.biAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAbout_ItemClick);
            // 
            // biSystemInfo
            // 
            resources.ApplyResources(this.biSystemInfo, "biSystemInfo");
            this.biSystemInfo.Id = 114;
            this.biSystemInfo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biSystemInfo.ImageOptions.Image")));
            this.biSystemInfo.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biSystemInfo.ImageOptions.LargeImage")));
            this.biSystemInfo.Name = "biSystemInfo";
            this.biSystemInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSystemInfo_ItemClick);
            // 
            // biCreateAppReport
            // 
            resources.ApplyResources(this.biCreateAppReport, "biCreateAppReport");
            this.biCreateAppReport.Id = 38;
            this.biCreateAppReport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCreateAppReport.ImageOptions.Image")));
            this.biCreateAppReport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCreateAppReport.ImageOptions.LargeImage")));
            this.biCreateAppReport.Name = "biCreateAppReport";
            this.biCreateAppReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCreateAppReport_ItemClick);
            // 
            // biDebug
            // 
            resources.ApplyResources(this.biDebug, "biDebug");
            this.biDebug.Id = 44;
            this.biDebug.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem16),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTemplates),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTabAndRowVisibility),
            new DevExpress.XtraBars.LinkPersistInfo(this.biIsTestMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFormulaDebug),
            new DevExpress.XtraBars.LinkPersistInfo(this.biShoCellNumbers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biOnlyKeysVisible, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biSecurityMode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDebugDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biBuffers),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem20),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem21),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem22)});
            this.biDebug.Name = "biDebug";
            // 
            // barButtonItem16
            // 
            resources.ApplyResources(this.barButtonItem16, "barButtonItem16");
            this.barButtonItem16.Id = 156;
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick);
            // 
            // biTemplates
            // 
            resources.ApplyResources(this.biTemplates, "biTemplates");
            this.biTemplates.Id = 45;
            this.biTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biDocForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInChildWindow)});
            this.biTemplates.Name = "biTemplates";
            // 
            // biDocForms
            // 
            resources.ApplyResources(this.biDocForms, "biDocForms");
            this.biDocForms.Id = 47;
            this.biDocForms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biReportList)});
            this.biDocForms.Name = "biDocForms";
            // 
            // biReportList
            // 
            resources.ApplyResources(this.biReportList, "biReportList");
            this.biReportList.Id = 48;
            this.biReportList.Name = "biReportList";
            this.biReportList.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.biReportList_ListItemClick);
            // 
            // biInChildWindow
            // 
            resources.ApplyResources(this.biInChildWindow, "biInChildWindow");
            this.biInChildWindow.Id = 104;
            this.biInChildWindow.Name = "biInChildWindow";
            this.biInChildWindow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biInChildWindow_CheckedChanged);
            // 
            // biTabAndRowVisibility
            // 
            resources.ApplyResources(this.biTabAndRowVisibility, "biTabAndRowVisibility");
            this.biTabAndRowVisibility.Id = 59;
            this.biTabAndRowVisibility.Name = "biTabAndRowVisibility";
            this.biTabAndRowVisibility.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biTabAndRowVisibility_CheckedChanged);
            // 
            // biIsTestMode
            // 
            resources.ApplyResources(this.biIsTestMode, "biIsTestMode");
            this.biIsTestMode.Id = 51;
            this.biIsTestMode.Name = "biIsTestMode";
            this.biIsTestMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biIsTestMode_CheckedChanged);
            // 
            // biFormulaDebug
            // 
            resources.ApplyResources(this.biFormulaDebug, "biFormulaDebug");
            this.biFormulaDebug.Id = 52;
            this.biFormulaDebug.Name = "biFormulaDebug";
            this.biFormulaDebug.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biFormulaDebug_CheckedChanged);
            // 
            // biShoCellNumbers
            // 
            resources.ApplyResources(this.biShoCellNumbers, "biShoCellNumbers");
            this.biShoCellNumbers.Id = 53;
            this.biShoCellNumbers.Name = "biShoCellNumbers";
            this.biShoCellNumbers.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biShoCellNumbers_CheckedChanged);
            // 
            // biOnlyKeysVisible
            // 
            resources.ApplyResources(this.biOnlyKeysVisible, "biOnlyKeysVisible");
            this.biOnlyKeysVisible.Id = 173;
            this.biOnlyKeysVisible.Name = "biOnlyKeysVisible";
            this.biOnlyKeysVisible.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biOnlyKeysVisible_CheckedChanged);
            // 
            // biSecurityMode
            // 
            resources.ApplyResources(this.biSecurityMode, "biSecurityMode");
            this.biSecurityMode.Id = 54;
            this.biSecurityMode.Name = "biSecurityMode";
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 196;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRunCmd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTestOpenFile)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // bbiRunCmd
            // 
            resources.ApplyResources(this.bbiRunCmd, "bbiRunCmd");
            this.bbiRunCmd.Id = 197;
            this.bbiRunCmd.Name = "bbiRunCmd";
            this.bbiRunCmd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRunCmd_ItemClick);
            // 
            // bbiTestOpenFile
            // 
            resources.ApplyResources(this.bbiTestOpenFile, "bbiTestOpenFile");
            this.bbiTestOpenFile.Id = 198;
            this.bbiTestOpenFile.Name = "bbiTestOpenFile";
            this.bbiTestOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTestOpenFile_ItemClick);
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 55;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.biInstallKladr),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPostgreSQL),
            new DevExpress.XtraBars.LinkPersistInfo(this.biB2ApiPdf)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 56;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem8
            // 
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 57;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // biInstallKladr
            // 
            resources.ApplyResources(this.biInstallKladr, "biInstallKladr");
            this.biInstallKladr.Id = 112;
            this.biInstallKladr.Name = "biInstallKladr";
            this.biInstallKladr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biInstallKladr_ItemClick);
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 118;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem9
            // 
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 123;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 121;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 131;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 122;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem14
            // 
            resources.ApplyResources(this.barButtonItem14, "barButtonItem14");
            this.barButtonItem14.Id = 153;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // bbiPostgreSQL
            // 
            resources.ApplyResources(this.bbiPostgreSQL, "bbiPostgreSQL");
            this.bbiPostgreSQL.Id = 177;
            this.bbiPostgreSQL.Name = "bbiPostgreSQL";
            this.bbiPostgreSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPostgreSQL_ItemClick);
            // 
            // biB2ApiPdf
            // 
            resources.ApplyResources(this.biB2ApiPdf, "biB2ApiPdf");
            this.biB2ApiPdf.Id = 183;
            this.biB2ApiPdf.Name = "biB2ApiPdf";
            this.biB2ApiPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biB2ApiPdf_ItemClick);
            // 
            // biDebugDocument
            // 
            resources.ApplyResources(this.biDebugDocument, "biDebugDocument");
            this.biDebugDocument.Id = 107;
            this.biDebugDocument.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.theDebugImportRawToDocEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDebugDocumentForm),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem15),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem23),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem24)});
            this.biDebugDocument.Name = "biDebugDocument";
            this.biDebugDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // theDebugImportRawToDocEditor
            // 
            resources.ApplyResources(this.theDebugImportRawToDocEditor, "theDebugImportRawToDocEditor");
            this.theDebugImportRawToDocEditor.Id = 109;
            this.theDebugImportRawToDocEditor.Name = "theDebugImportRawToDocEditor";
            this.theDebugImportRawToDocEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theDebugImportRawToDocEditor_ItemClick);
            // 
            // biDebugDocumentForm
            // 
            resources.ApplyResources(this.biDebugDocumentForm, "biDebugDocumentForm");
            this.biDebugDocumentForm.Id = 106;
            this.biDebugDocumentForm.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biDebugDocumentForm.ImageOptions.Image")));
            this.biDebugDocumentForm.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDebugDocumentForm.ImageOptions.LargeImage")));
            this.biDebugDocumentForm.Name = "biDebugDocumentForm";
            this.biDebugDocumentForm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biDebugForm_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 113;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem15
            // 
            resources.ApplyResources(this.barButtonItem15, "barButtonItem15");
            this.barButtonItem15.Id = 155;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            // 
            // barButtonItem23
            // 
            resources.ApplyResources(this.barButtonItem23, "barButtonItem23");
            this.barButtonItem23.Id = 185;
            this.barButtonItem23.Name = "barButtonItem23";
            this.barButtonItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem23_ItemClick);
            // 
            // barButtonItem24
            // 
            resources.ApplyResources(this.barButtonItem24, "barButtonItem24");
            this.barButtonItem24.Id = 186;
            this.barButtonItem24.Name = "barButtonItem24";
            this.barButtonItem24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem24_ItemClick);
            // 
            // biBuffers
            // 
            resources.ApplyResources(this.biBuffers, "biBuffers");
            this.biBuffers.Id = 142;
            this.biBuffers.Name = "biBuffers";
            this.biBuffers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biBuffers_ItemClick);
            // 
            // barButtonItem17
            // 
            resources.ApplyResources(this.barButtonItem17, "barButtonItem17");
            this.barButtonItem17.Id = 158;
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem17_ItemClick);
            // 
            // barButtonItem20
            // 
            resources.ApplyResources(this.barButtonItem20, "barButtonItem20");
            this.barButtonItem20.Id = 179;
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem20_ItemClick);
            // 
            // barButtonItem21
            // 
            resources.ApplyResources(this.barButtonItem21, "barButtonItem21");
            this.barButtonItem21.Id = 180;
            this.barButtonItem21.Name = "barButtonItem21";
            this.barButtonItem21.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem21_ItemClick);
            // 
            // barButtonItem22
            // 
            resources.ApplyResources(this.barButtonItem22, "barButtonItem22");
            this.barButtonItem22.Id = 184;
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem22_ItemClick);
            // 
            // bsDbName
            // 
            this.bsDbName.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.bsDbName, "bsDbName");
            this.bsDbName.Id = 189;
            this.bsDbName.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("bsDbName.ItemAppearance.Normal.Font")));
            this.bsDbName.ItemAppearance.Normal.Options.UseFont = true;
            this.bsDbName.Name = "bsDbName";
            this.bsDbName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            // 
            // biMdiWindows
            // 
            resources.ApplyResources(this.biMdiWindows, "biMdiWindows");
            this.biMdiWindows.Id = 25;
            this.biMdiWindows.Name = "biMdiWindows";
            // 
            // biWindowsCmd
            // 
            resources.ApplyResources(this.biWindowsCmd, "biWindowsCmd");
            this.biWindowsCmd.Id = 26;
            this.biWindowsCmd.Name = "biWindowsCmd";
            // 
            // biExportExcelOESR
            // 
            resources.ApplyResources(this.biExportExcelOESR, "biExportExcelOESR");
            this.biExportExcelOESR.Enabled = false;
            this.biExportExcelOESR.Id = 115;
            this.biExportExcelOESR.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biExportExcelOESR.ImageOptions.Image")));
            this.biExportExcelOESR.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biExportExcelOESR.ImageOptions.LargeImage")));
            this.biExportExcelOESR.Name = "biExportExcelOESR";
            // 
            // barButtonItem11
            // 
            resources.ApplyResources(this.barButtonItem11, "barButtonItem11");
            this.barButtonItem11.Id = 141;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 148;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem18
            // 
            resources.ApplyResources(this.barButtonItem18, "barButtonItem18");
            this.barButtonItem18.Id = 163;
            this.barButtonItem18.Name = "barButtonItem18";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // rcbUnit
            // 
            resources.ApplyResources(this.rcbUnit, "rcbUnit");
            this.rcbUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rcbUnit.Buttons"))))});
            this.rcbUnit.Items.AddRange(new object[] {
            resources.GetString("rcbUnit.Items"),
            resources.GetString("rcbUnit.Items1"),
            resources.GetString("rcbUnit.Items2")});
            this.rcbUnit.Name = "rcbUnit";
            // 
            // rdeDocumentRegDate
            // 
            resources.ApplyResources(this.rdeDocumentRegDate, "rdeDocumentRegDate");
            this.rdeDocumentRegDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rdeDocumentRegDate.Buttons"))))});
            this.rdeDocumentRegDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rdeDocumentRegDate.CalendarTimeProperties.Buttons"))))});
            this.rdeDocumentRegDate.Name = "rdeDocumentRegDate";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // NavigationTreeListImages
            // 
            this.NavigationTreeListImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("NavigationTreeListImages.ImageStream")));
            this.NavigationTreeListImages.Images.SetKeyName(0, "folder1.png");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.City, "City", typeof(DrasaVex.Client.Desktop.Properties.Resources), 1);
            this.NavigationTreeListImages.Images.SetKeyName(1, "City");
            this.NavigationTreeListImages.Images.SetKeyName(2, "building.png");
            this.NavigationTreeListImages.Images.SetKeyName(3, "book-1.png");
            this.NavigationTreeListImages.Images.SetKeyName(4, "book.png");
            this.NavigationTreeListImages.Images.SetKeyName(5, "calendar.png");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter, "PQuarter", typeof(DrasaVex.Client.Desktop.Properties.Resources), 6);
            this.NavigationTreeListImages.Images.SetKeyName(6, "PQuarter");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth, "PMonth", typeof(DrasaVex.Client.Desktop.Properties.Resources), 7);
            this.NavigationTreeListImages.Images.SetKeyName(7, "PMonth");
            this.NavigationTreeListImages.Images.SetKeyName(8, "sheet.png");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.Employee, "Employee", typeof(DrasaVex.Client.Desktop.Properties.Resources), 9);
            this.NavigationTreeListImages.Images.SetKeyName(9, "Employee");
            this.NavigationTreeListImages.Images.SetKeyName(10, "folder-1.png");
            this.NavigationTreeListImages.Images.SetKeyName(11, "construction.png");
            this.NavigationTreeListImages.Images.SetKeyName(12, "interface.png");
            this.NavigationTreeListImages.Images.SetKeyName(13, "file-in-folder.png");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.home, "home", typeof(DrasaVex.Client.Desktop.Properties.Resources), 14);
            this.NavigationTreeListImages.Images.SetKeyName(14, "home");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.people, "people", typeof(DrasaVex.Client.Desktop.Properties.Resources), 15);
            this.NavigationTreeListImages.Images.SetKeyName(15, "people");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse, "PElse", typeof(DrasaVex.Client.Desktop.Properties.Resources), 16);
            this.NavigationTreeListImages.Images.SetKeyName(16, "PElse");
            this.NavigationTreeListImages.Images.SetKeyName(17, "folder01.png");
            this.NavigationTreeListImages.Images.SetKeyName(18, "folder02.png");
            this.NavigationTreeListImages.Images.SetKeyName(19, "folder03.png");
            this.NavigationTreeListImages.Images.SetKeyName(20, "folder04.png");
            this.NavigationTreeListImages.Images.SetKeyName(21, "folder05.png");
            this.NavigationTreeListImages.Images.SetKeyName(22, "folder06.png");
            this.NavigationTreeListImages.Images.SetKeyName(23, "folder07.png");
            this.NavigationTreeListImages.Images.SetKeyName(24, "folder08.png");
            this.NavigationTreeListImages.Images.SetKeyName(25, "folder09.png");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ClosedBranches, "ClosedBranches", typeof(DrasaVex.Client.Desktop.Properties.Resources), 26);
            this.NavigationTreeListImages.Images.SetKeyName(26, "ClosedBranches");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.ClosedStream, "ClosedStream", typeof(DrasaVex.Client.Desktop.Properties.Resources), 27);
            this.NavigationTreeListImages.Images.SetKeyName(27, "ClosedStream");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth_E, "PMonth_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 28);
            this.NavigationTreeListImages.Images.SetKeyName(28, "PMonth_E");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PMonth_F, "PMonth_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 29);
            this.NavigationTreeListImages.Images.SetKeyName(29, "PMonth_F");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse_E, "PElse_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 30);
            this.NavigationTreeListImages.Images.SetKeyName(30, "PElse_E");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PElse_F, "PElse_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 31);
            this.NavigationTreeListImages.Images.SetKeyName(31, "PElse_F");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter_E, "PQuarter_E", typeof(DrasaVex.Client.Desktop.Properties.Resources), 32);
            this.NavigationTreeListImages.Images.SetKeyName(32, "PQuarter_E");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.PQuarter_F, "PQuarter_F", typeof(DrasaVex.Client.Desktop.Properties.Resources), 33);
            this.NavigationTreeListImages.Images.SetKeyName(33, "PQuarter_F");
            this.NavigationTreeListImages.InsertImage(global::DrasaVex.Client.Desktop.Properties.Resources.archive, "archive", typeof(DrasaVex.Client.Desktop.Properties.Resources), 34);
            this.NavigationTreeListImages.Images.SetKeyName(34, "archive");
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // timer_ke
            // 
            this.timer_ke.Interval = 180000;
            this.timer_ke.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // MainForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dpFavorite.ResumeLayout(false);
            this.ccFavorite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFavorite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoriteInfoListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevFavoriteGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdeDocumentRegDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdeDocumentRegDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavigationTreeListImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
