using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Main.Controller.UserInterface.SpecialForm;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : XtraForm, Export.Interfaces.IImportToEditorHost, Module.Interface.IFormDocument, Module.Interface.DocEditor.IFormDocument2
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocument));
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DrasaVex.Client.Main.Controller.UserInterface.SpecialForm.WaitForm1), true, true);
            this.splashScreenManager2 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DrasaVex.Client.Main.Controller.UserInterface.SpecialForm.WaitDataLoadForm), true, true);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.biSaveDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biPrintDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biTestXml = new DevExpress.XtraBars.BarButtonItem();
            this.biMoveDocumentData = new DevExpress.XtraBars.BarButtonItem();
            this.biCalculateDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biValidateDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biXsdValidateDocument = new DevExpress.XtraBars.BarButtonItem();
            this.biCheckByPoPd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGnivcTester = new DevExpress.XtraBars.BarButtonItem();
            this.biMoveUtochDocumentData = new DevExpress.XtraBars.BarButtonItem();
            this.biFind = new DevExpress.XtraBars.BarButtonItem();
            this.biFindNext = new DevExpress.XtraBars.BarButtonItem();
            this.biAddRow = new DevExpress.XtraBars.BarButtonItem();
            this.biDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.ciHorizontal = new DevExpress.XtraBars.BarCheckItem();
            this.ciVertical = new DevExpress.XtraBars.BarCheckItem();
            this.ciOnlyData = new DevExpress.XtraBars.BarCheckItem();
            this.ciIncludeCalc = new DevExpress.XtraBars.BarCheckItem();
            this.biMinRowHeight = new DevExpress.XtraBars.BarCheckItem();
            this.biTabMultiLine = new DevExpress.XtraBars.BarCheckItem();
            this.biShowThousandsSep = new DevExpress.XtraBars.BarCheckItem();
            this.biTurnData = new DevExpress.XtraBars.BarCheckItem();
            this.biClear = new DevExpress.XtraBars.BarSubItem();
            this.biClearRow = new DevExpress.XtraBars.BarButtonItem();
            this.biClearColumn = new DevExpress.XtraBars.BarButtonItem();
            this.biClearPage = new DevExpress.XtraBars.BarButtonItem();
            this.biClearCalCells = new DevExpress.XtraBars.BarButtonItem();
            this.biClearDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barDebug = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barFilter = new DevExpress.XtraBars.BarStaticItem();
            this.sbiTaxPayerInnKpp = new DevExpress.XtraBars.BarStaticItem();
            this.sbiStateAgencyOffice = new DevExpress.XtraBars.BarStaticItem();
            this.sbiTaxPayerName = new DevExpress.XtraBars.BarStaticItem();
            this.sbiDocumentUnit = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = ОЭСР_НОМИНАЛ;
            // 
            // splashScreenManager2
            // 
            this.splashScreenManager2.ClosingDelay = ОЭСР_НОМИНАЛ;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 31);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Panel2.VisibleChanged += new System.EventHandler(this.splitContainerControl1_Panel2_VisibleChanged);
            this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.splitContainerControl1.Size = new System.Drawing.Size(938, 541);
            this.splitContainerControl1.SplitterPosition = 340;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem3,
            this.sbiTaxPayerInnKpp,
            this.sbiStateAgencyOffice,
            this.sbiTaxPayerName,
            this.biSaveDocument,
            this.biPrintDocument,
            this.biCalculateDocument,
            this.biValidateDocument,
            this.biXsdValidateDocument,
            this.biMoveDocumentData,
            this.biTurnData,
            this.biFind,
            this.biAddRow,
            this.biDeleteRow,
            this.sbiDocumentUnit,
            this.biFindNext,
            this.biClear,
            this.biClearRow,
            this.biClearColumn,
            this.biClearPage,
            this.biClearCalCells,
            this.biClearDocument,
            this.biShowThousandsSep,
            this.barToggleSwitchItem1,
            this.ciVertical,
            this.ciHorizontal,
            this.ciOnlyData,
            this.ciIncludeCalc,
            this.biMoveUtochDocumentData,
            this.barDebug,
            this.barButtonItem1,
            this.biMinRowHeight,
            this.barButtonItem2,
            this.barButtonItem3,
            this.biCheckByPoPd,
            this.biTabMultiLine,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barFilter,
            this.bbiGnivcTester,
            this.biTestXml});
            this.barManager.MaxItemId = 56;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.barManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Панель инструментов документа";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(1650, 187);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biSaveDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biPrintDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTestXml, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biMoveDocumentData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCalculateDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biValidateDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biXsdValidateDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.biCheckByPoPd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiGnivcTester),
            new DevExpress.XtraBars.LinkPersistInfo(this.biMoveUtochDocumentData),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFindNext),
            new DevExpress.XtraBars.LinkPersistInfo(this.biAddRow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDeleteRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.ciHorizontal, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ciVertical),
            new DevExpress.XtraBars.LinkPersistInfo(this.ciOnlyData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ciIncludeCalc),
            new DevExpress.XtraBars.LinkPersistInfo(this.biMinRowHeight, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTabMultiLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.biShowThousandsSep),
            new DevExpress.XtraBars.LinkPersistInfo(this.biTurnData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.barDebug)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // biSaveDocument
            // 
            this.biSaveDocument.Caption = "Сохранить";
            this.biSaveDocument.Id = 8;
            this.biSaveDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biSaveDocument.ImageOptions.Image")));
            this.biSaveDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biSaveDocument.ImageOptions.LargeImage")));
            this.biSaveDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.biSaveDocument.Name = "biSaveDocument";
            this.biSaveDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSaveDocument_ItemClick);
            // 
            // biPrintDocument
            // 
            this.biPrintDocument.Caption = "Печать";
            this.biPrintDocument.Id = 9;
            this.biPrintDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biPrintDocument.ImageOptions.Image")));
            this.biPrintDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biPrintDocument.ImageOptions.LargeImage")));
            this.biPrintDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control));
            this.biPrintDocument.Name = "biPrintDocument";
            this.biPrintDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPrintDocument_ItemClick_1);
            // 
            // biTestXml
            // 
            this.biTestXml.Hint = "Сформировать черновик XML-файла";
            this.biTestXml.Id = 55;
            this.biTestXml.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biTestXml.ImageOptions.Image")));
            this.biTestXml.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biTestXml.ImageOptions.LargeImage")));
            this.biTestXml.Name = "biTestXml";
            this.biTestXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biTestXml_ItemClick);
            // 
            // biMoveDocumentData
            // 
            this.biMoveDocumentData.Caption = "Перенести данные из предыдущего периода";
            this.biMoveDocumentData.Id = 13;
            this.biMoveDocumentData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biMoveDocumentData.ImageOptions.Image")));
            this.biMoveDocumentData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biMoveDocumentData.ImageOptions.LargeImage")));
            this.biMoveDocumentData.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.biMoveDocumentData.Name = "biMoveDocumentData";
            this.biMoveDocumentData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biMoveDocumentData_ItemClick);
            // 
            // biCalculateDocument
            // 
            this.biCalculateDocument.Caption = "Рассчитать";
            this.biCalculateDocument.Id = 10;
            this.biCalculateDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCalculateDocument.ImageOptions.Image")));
            this.biCalculateDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCalculateDocument.ImageOptions.LargeImage")));
            this.biCalculateDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.biCalculateDocument.Name = "biCalculateDocument";
            this.biCalculateDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCalculateDocument_ItemClick);
            // 
            // biValidateDocument
            // 
            this.biValidateDocument.Caption = "Проверить документ";
            this.biValidateDocument.Id = 11;
            this.biValidateDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biValidateDocument.ImageOptions.Image")));
            this.biValidateDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biValidateDocument.ImageOptions.LargeImage")));
            this.biValidateDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            this.biValidateDocument.Name = "biValidateDocument";
            this.biValidateDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biValidateDocument_ItemClick);
            // 
            // biXsdValidateDocument
            // 
            this.biXsdValidateDocument.Caption = "Форматно-логический контроль";
            this.biXsdValidateDocument.Id = 12;
            this.biXsdValidateDocument.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.CheckXsd_16;
            this.biXsdValidateDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
            this.biXsdValidateDocument.Name = "biXsdValidateDocument";
            this.biXsdValidateDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biXsdValidateDocument_ItemClick);
            // 
            // biCheckByPoPd
            // 
            this.biCheckByPoPd.Caption = "Проверить программой ПО ПД";
            this.biCheckByPoPd.Id = 48;
            this.biCheckByPoPd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biCheckByPoPd.ImageOptions.Image")));
            this.biCheckByPoPd.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biCheckByPoPd.ImageOptions.LargeImage")));
            this.biCheckByPoPd.Name = "biCheckByPoPd";
            this.biCheckByPoPd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCheckByPoPd_ItemClick);
            // 
            // bbiGnivcTester
            // 
            this.bbiGnivcTester.Caption = "Проверить программой ГНИВЦ Tester";
            this.bbiGnivcTester.Id = 54;
            this.bbiGnivcTester.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.Tester_16x16;
            this.bbiGnivcTester.Name = "bbiGnivcTester";
            this.bbiGnivcTester.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiGnivcTester_ItemClick);
            // 
            // biMoveUtochDocumentData
            // 
            this.biMoveUtochDocumentData.Hint = "Копировать первичные данные";
            this.biMoveUtochDocumentData.Id = 40;
            this.biMoveUtochDocumentData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biMoveUtochDocumentData.ImageOptions.Image")));
            this.biMoveUtochDocumentData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biMoveUtochDocumentData.ImageOptions.LargeImage")));
            this.biMoveUtochDocumentData.Name = "biMoveUtochDocumentData";
            this.biMoveUtochDocumentData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biMoveUtochDocumentData_ItemClick);
            // 
            // biFind
            // 
            this.biFind.Caption = "Найти";
            this.biFind.Id = 17;
            this.biFind.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biFind.ImageOptions.Image")));
            this.biFind.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biFind.ImageOptions.LargeImage")));
            this.biFind.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
            this.biFind.Name = "biFind";
            this.biFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFind_ItemClick);
            // 
            // biFindNext
            // 
            this.biFindNext.Caption = "Найти далее";
            this.biFindNext.Enabled = false;
            this.biFindNext.Id = 23;
            this.biFindNext.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.FindNext_16x16;
            this.biFindNext.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.biFindNext.Name = "biFindNext";
            this.biFindNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biFindNext_ItemClick);
            // 
            // biAddRow
            // 
            this.biAddRow.Caption = "Добавить строку";
            this.biAddRow.Enabled = false;
            this.biAddRow.Id = 20;
            this.biAddRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biAddRow.ImageOptions.Image")));
            this.biAddRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biAddRow.ImageOptions.LargeImage")));
            this.biAddRow.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control));
            this.biAddRow.Name = "biAddRow";
            this.biAddRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAddRow_ItemClick);
            // 
            // biDeleteRow
            // 
            this.biDeleteRow.Caption = "Удалить строку";
            this.biDeleteRow.Enabled = false;
            this.biDeleteRow.Id = 21;
            this.biDeleteRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biDeleteRow.ImageOptions.Image")));
            this.biDeleteRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biDeleteRow.ImageOptions.LargeImage")));
            this.biDeleteRow.Name = "biDeleteRow";
            this.biDeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biDeleteRow_ItemClick);
            // 
            // ciHorizontal
            // 
            this.ciHorizontal.BindableChecked = true;
            this.ciHorizontal.Checked = true;
            this.ciHorizontal.GroupIndex = 5;
            this.ciHorizontal.Hint = "Переход клавишей ENTER по полям горизонтально";
            this.ciHorizontal.Id = 37;
            this.ciHorizontal.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ciHorizontal.ImageOptions.Image")));
            this.ciHorizontal.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ciHorizontal.ImageOptions.LargeImage")));
            this.ciHorizontal.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.ciHorizontal.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.ciHorizontal.Name = "ciHorizontal";
            this.ciHorizontal.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ciHorizontal_CheckedChanged);
            // 
            // ciVertical
            // 
            this.ciVertical.GroupIndex = 5;
            this.ciVertical.Hint = "Переход клавишей ENTER по полям вертикально";
            this.ciVertical.Id = 36;
            this.ciVertical.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ciVertical.ImageOptions.Image")));
            this.ciVertical.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ciVertical.ImageOptions.LargeImage")));
            this.ciVertical.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.ciVertical.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.ciVertical.Name = "ciVertical";
            this.ciVertical.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ciVertical_CheckedChanged);
            // 
            // ciOnlyData
            // 
            this.ciOnlyData.BindableChecked = true;
            this.ciOnlyData.Checked = true;
            this.ciOnlyData.GroupIndex = 6;
            this.ciOnlyData.Hint = "Переход клавишей ENTER только по местам ввода";
            this.ciOnlyData.Id = 38;
            this.ciOnlyData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ciOnlyData.ImageOptions.Image")));
            this.ciOnlyData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ciOnlyData.ImageOptions.LargeImage")));
            this.ciOnlyData.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.ciOnlyData.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.ciOnlyData.Name = "ciOnlyData";
            this.ciOnlyData.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ciOnlyData_CheckedChanged);
            // 
            // ciIncludeCalc
            // 
            this.ciIncludeCalc.GroupIndex = 6;
            this.ciIncludeCalc.Hint = "Переход клавишей ENTER по местам расчёта и ввода";
            this.ciIncludeCalc.Id = 39;
            this.ciIncludeCalc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ciIncludeCalc.ImageOptions.Image")));
            this.ciIncludeCalc.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ciIncludeCalc.ImageOptions.LargeImage")));
            this.ciIncludeCalc.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.ciIncludeCalc.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.ciIncludeCalc.Name = "ciIncludeCalc";
            this.ciIncludeCalc.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ciIncludeCalc_CheckedChanged);
            // 
            // biMinRowHeight
            // 
            this.biMinRowHeight.Caption = "Минимальная высота для строк";
            this.biMinRowHeight.Id = 44;
            this.biMinRowHeight.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.MinRowHeight_16x16;
            this.biMinRowHeight.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.biMinRowHeight.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.biMinRowHeight.Name = "biMinRowHeight";
            // 
            // biTabMultiLine
            // 
            this.biTabMultiLine.Caption = "Отображать все вкладки";
            this.biTabMultiLine.Hint = "Отображать все вкладки";
            this.biTabMultiLine.Id = 50;
            this.biTabMultiLine.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biTabMultiLine.ImageOptions.Image")));
            this.biTabMultiLine.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biTabMultiLine.ImageOptions.LargeImage")));
            this.biTabMultiLine.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.biTabMultiLine.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.biTabMultiLine.Name = "biTabMultiLine";
            // 
            // biShowThousandsSep
            // 
            this.biShowThousandsSep.Caption = "Группировать цифры в числах по три";
            this.biShowThousandsSep.Id = 32;
            this.biShowThousandsSep.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.Thous_separator;
            this.biShowThousandsSep.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.biShowThousandsSep.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.biShowThousandsSep.Name = "biShowThousandsSep";
            // 
            // biTurnData
            // 
            this.biTurnData.Caption = "Поворот таблиц";
            this.biTurnData.Id = 16;
            this.biTurnData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biTurnData.ImageOptions.Image")));
            this.biTurnData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biTurnData.ImageOptions.LargeImage")));
            this.biTurnData.ItemAppearance.Pressed.BackColor = System.Drawing.Color.SkyBlue;
            this.biTurnData.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.biTurnData.Name = "biTurnData";
            // 
            // biClear
            // 
            this.biClear.Caption = "Очистить";
            this.biClear.Id = 24;
            this.biClear.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearCalCells),
            new DevExpress.XtraBars.LinkPersistInfo(this.biClearDocument)});
            this.biClear.Name = "biClear";
            this.biClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClear_ItemClick);
            // 
            // biClearRow
            // 
            this.biClearRow.Caption = "Очистить строку таблицы";
            this.biClearRow.Enabled = false;
            this.biClearRow.Id = 25;
            this.biClearRow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearRow.ImageOptions.Image")));
            this.biClearRow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearRow.ImageOptions.LargeImage")));
            this.biClearRow.Name = "biClearRow";
            this.biClearRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearRow_ItemClick);
            // 
            // biClearColumn
            // 
            this.biClearColumn.Caption = "Очистить графу таблицы";
            this.biClearColumn.Enabled = false;
            this.biClearColumn.Id = 26;
            this.biClearColumn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearColumn.ImageOptions.Image")));
            this.biClearColumn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearColumn.ImageOptions.LargeImage")));
            this.biClearColumn.Name = "biClearColumn";
            this.biClearColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearColumn_ItemClick);
            // 
            // biClearPage
            // 
            this.biClearPage.Caption = "Очистить текущий лист";
            this.biClearPage.Enabled = false;
            this.biClearPage.Id = 27;
            this.biClearPage.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearPage.ImageOptions.Image")));
            this.biClearPage.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearPage.ImageOptions.LargeImage")));
            this.biClearPage.Name = "biClearPage";
            this.biClearPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearPage_ItemClick);
            // 
            // biClearCalCells
            // 
            this.biClearCalCells.Caption = "Очистить расчетные ячейки";
            this.biClearCalCells.Enabled = false;
            this.biClearCalCells.Id = 28;
            this.biClearCalCells.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearCalCells.ImageOptions.Image")));
            this.biClearCalCells.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearCalCells.ImageOptions.LargeImage")));
            this.biClearCalCells.Name = "biClearCalCells";
            this.biClearCalCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearCalCells_ItemClick);
            // 
            // biClearDocument
            // 
            this.biClearDocument.Caption = "Очистить документ";
            this.biClearDocument.Enabled = false;
            this.biClearDocument.Id = 29;
            this.biClearDocument.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("biClearDocument.ImageOptions.Image")));
            this.biClearDocument.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("biClearDocument.ImageOptions.LargeImage")));
            this.biClearDocument.Name = "biClearDocument";
            this.biClearDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biClearDocument_ItemClick);
            // 
            // barDebug
            // 
            this.barDebug.Caption = "Отладка";
            this.barDebug.Id = 41;
            this.barDebug.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5)});
            this.barDebug.Name = "barDebug";
            this.barDebug.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "RegEx";
            this.barButtonItem1.Id = 42;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Функции расчёта бигдаты";
            this.barButtonItem2.Id = 45;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "число динамических листов";
            this.barButtonItem4.Id = 51;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Фильтр";
            this.barButtonItem5.Id = 52;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.sbiTaxPayerInnKpp),
            new DevExpress.XtraBars.LinkPersistInfo(this.sbiStateAgencyOffice),
            new DevExpress.XtraBars.LinkPersistInfo(this.sbiTaxPayerName),
            new DevExpress.XtraBars.LinkPersistInfo(this.sbiDocumentUnit)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.OnlyMenus;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "        ";
            this.barStaticItem3.Id = 0;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barFilter
            // 
            this.barFilter.Id = 53;
            this.barFilter.Name = "barFilter";
            this.barFilter.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // sbiTaxPayerInnKpp
            // 
            this.sbiTaxPayerInnKpp.Id = 4;
            this.sbiTaxPayerInnKpp.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.building_16;
            this.sbiTaxPayerInnKpp.Name = "sbiTaxPayerInnKpp";
            this.sbiTaxPayerInnKpp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.sbiTaxPayerInnKpp.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // sbiStateAgencyOffice
            // 
            this.sbiStateAgencyOffice.Id = 5;
            this.sbiStateAgencyOffice.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.book_16;
            this.sbiStateAgencyOffice.Name = "sbiStateAgencyOffice";
            this.sbiStateAgencyOffice.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.sbiStateAgencyOffice.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // sbiTaxPayerName
            // 
            this.sbiTaxPayerName.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.sbiTaxPayerName.Id = 6;
            this.sbiTaxPayerName.Name = "sbiTaxPayerName";
            this.sbiTaxPayerName.Size = new System.Drawing.Size(200, 0);
            this.sbiTaxPayerName.TextAlignment = System.Drawing.StringAlignment.Near;
            this.sbiTaxPayerName.Width = 200;
            // 
            // sbiDocumentUnit
            // 
            this.sbiDocumentUnit.Id = 22;
            this.sbiDocumentUnit.Name = "sbiDocumentUnit";
            this.sbiDocumentUnit.TextAlignment = System.Drawing.StringAlignment.Near;
            this.sbiDocumentUnit.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sbiDocumentUnit_ItemDoubleClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(938, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 572);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(938, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 541);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(938, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 541);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "barToggleSwitchItem1";
            this.barToggleSwitchItem1.Id = 33;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Id = 47;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // FormDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(938, 599);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDocument";
            this.Activated += new System.EventHandler(this.FormDocument_Activated);
            this.Deactivate += new System.EventHandler(this.FormDocument_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDocument_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDocument_FormClosed);
            this.Load += new System.EventHandler(this.FormDocument_Load);
            this.Shown += new System.EventHandler(this.FormDocument_Shown);
            this.Enter += new System.EventHandler(this.FormDocument_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
