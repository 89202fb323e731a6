namespace RENBERIO.Report
{
	partial class PreViewXtra
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreViewXtra));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
			this.theBarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.theTB32 = new DevExpress.XtraBars.Bar();
			this.FitAll32 = new DevExpress.XtraBars.BarButtonItem();
			this.FitWidth32 = new DevExpress.XtraBars.BarButtonItem();
			this.Scale10032 = new DevExpress.XtraBars.BarButtonItem();
			this.Zoom = new DevExpress.XtraBars.BarEditItem();
			this.theRepositoryItemZoomTrackBar = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
			this.PageHome32 = new DevExpress.XtraBars.BarButtonItem();
			this.PageUp32 = new DevExpress.XtraBars.BarButtonItem();
			this.DropDownPage32 = new DevExpress.XtraBars.BarButtonItem();
			this.PageDown32 = new DevExpress.XtraBars.BarButtonItem();
			this.PageEnd32 = new DevExpress.XtraBars.BarButtonItem();
			this.PlacePageNumber32 = new DevExpress.XtraBars.BarEditItem();
			this.RepositoryPlacePageNumber32 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.PlacePageCount32 = new DevExpress.XtraBars.BarStaticItem();
			this.PlaceSearchText32 = new DevExpress.XtraBars.BarEditItem();
			this.RepositoryPlaceSearchText32 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.SearchDown32 = new DevExpress.XtraBars.BarButtonItem();
			this.SearchUp32 = new DevExpress.XtraBars.BarButtonItem();
			this.Print32 = new DevExpress.XtraBars.BarButtonItem();
			this.Tiff32 = new DevExpress.XtraBars.BarButtonItem();
			this.Pdf32 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.theStatusBar = new DevExpress.XtraBars.Bar();
			this.theStatusBarLabel = new DevExpress.XtraBars.BarStaticItem();
			this.theProgressBar = new DevExpress.XtraBars.BarEditItem();
			this.theRepositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
			this.thePopupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this.theListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
			this.thePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.theDesk = new DevExpress.XtraEditors.PanelControl();
			this.theVScroll = new DevExpress.XtraEditors.VScrollBar();
			this.theCancelPrinting = new DevExpress.XtraEditors.SimpleButton();
			this.theHScroll = new DevExpress.XtraEditors.HScrollBar();
			this.theCorner = new System.Windows.Forms.PictureBox();
			this.thePage = new System.Windows.Forms.PictureBox();
			this.theShadowBottom = new System.Windows.Forms.PictureBox();
			this.theShadowRight = new System.Windows.Forms.PictureBox();
			this.theToolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.theBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRepositoryItemZoomTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryPlacePageNumber32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryPlaceSearchText32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRepositoryItemProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePopupControlContainer)).BeginInit();
			this.thePopupControlContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theListBoxControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDesk)).BeginInit();
			this.theDesk.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCorner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theShadowBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theShadowRight)).BeginInit();
			this.SuspendLayout();
			// 
			// theBarManager
			// 
			this.theBarManager.AllowCustomization = false;
			this.theBarManager.AllowShowToolbarsPopup = false;
			this.theBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.theTB32,
			this.theStatusBar});
			this.theBarManager.DockControls.Add(this.barDockControlTop);
			this.theBarManager.DockControls.Add(this.barDockControlBottom);
			this.theBarManager.DockControls.Add(this.barDockControlLeft);
			this.theBarManager.DockControls.Add(this.barDockControlRight);
			this.theBarManager.Form = this;
			this.theBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.FitAll32,
			this.FitWidth32,
			this.Scale10032,
			this.PageHome32,
			this.PageUp32,
			this.DropDownPage32,
			this.PageDown32,
			this.PageEnd32,
			this.PlacePageNumber32,
			this.PlacePageCount32,
			this.Print32,
			this.Tiff32,
			this.theStatusBarLabel,
			this.theProgressBar,
			this.barStaticItem1,
			this.barStaticItem2,
			this.Zoom,
			this.Pdf32,
			this.PlaceSearchText32,
			this.SearchDown32,
			this.SearchUp32,
			this.barButtonItem2});
			this.theBarManager.MaxItemId = 26;
			this.theBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.RepositoryPlacePageNumber32,
			this.theRepositoryItemProgressBar,
			this.theRepositoryItemZoomTrackBar,
			this.RepositoryPlaceSearchText32});
			this.theBarManager.StatusBar = this.theStatusBar;
			this.theBarManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theBarManager_ItemClick);
			this.theBarManager.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.theBarManager_EditorKeyDown);
			// 
			// theTB32
			// 
			this.theTB32.BarAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theTB32.BarAppearance.Normal.Options.UseFont = true;
			this.theTB32.BarName = "Tools";
			this.theTB32.DockCol = 0;
			this.theTB32.DockRow = 0;
			this.theTB32.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.theTB32.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.FitAll32),
			new DevExpress.XtraBars.LinkPersistInfo(this.FitWidth32),
			new DevExpress.XtraBars.LinkPersistInfo(this.Scale10032),
			new DevExpress.XtraBars.LinkPersistInfo(this.Zoom),
			new DevExpress.XtraBars.LinkPersistInfo(this.PageHome32, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.PageUp32),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.DropDownPage32, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
			new DevExpress.XtraBars.LinkPersistInfo(this.PageDown32),
			new DevExpress.XtraBars.LinkPersistInfo(this.PageEnd32),
			new DevExpress.XtraBars.LinkPersistInfo(this.PlacePageNumber32),
			new DevExpress.XtraBars.LinkPersistInfo(this.PlacePageCount32),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.PlaceSearchText32, "", false, true, true, 92),
			new DevExpress.XtraBars.LinkPersistInfo(this.SearchDown32),
			new DevExpress.XtraBars.LinkPersistInfo(this.SearchUp32),
			new DevExpress.XtraBars.LinkPersistInfo(this.Print32, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.Tiff32),
			new DevExpress.XtraBars.LinkPersistInfo(this.Pdf32)});
			this.theTB32.OptionsBar.DrawBorder = false;
			this.theTB32.OptionsBar.DrawDragBorder = false;
			this.theTB32.Text = "Tools";
			// 
			// FitAll32
			// 
			this.FitAll32.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.FitAll32.Down = true;
			this.FitAll32.Id = 0;
			this.FitAll32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("FitAll32.ImageOptions.DisabledImage")));
			this.FitAll32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FitAll32.ImageOptions.Image")));
			this.FitAll32.Name = "FitAll32";
			toolTipItem1.Text = "Целая страница в окне";
			superToolTip1.Items.Add(toolTipItem1);
			this.FitAll32.SuperTip = superToolTip1;
			// 
			// FitWidth32
			// 
			this.FitWidth32.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.FitWidth32.Id = 1;
			this.FitWidth32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("FitWidth32.ImageOptions.DisabledImage")));
			this.FitWidth32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FitWidth32.ImageOptions.Image")));
			this.FitWidth32.Name = "FitWidth32";
			toolTipItem2.Text = "Масштаб по ширине окна";
			superToolTip2.Items.Add(toolTipItem2);
			this.FitWidth32.SuperTip = superToolTip2;
			// 
			// Scale10032
			// 
			this.Scale10032.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.Scale10032.Id = 2;
			this.Scale10032.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Scale10032.ImageOptions.DisabledImage")));
			this.Scale10032.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Scale10032.ImageOptions.Image")));
			this.Scale10032.Name = "Scale10032";
			toolTipItem3.Text = "Масштаб 100%";
			superToolTip3.Items.Add(toolTipItem3);
			this.Scale10032.SuperTip = superToolTip3;
			// 
			// Zoom
			// 
			this.Zoom.Edit = this.theRepositoryItemZoomTrackBar;
			this.Zoom.Id = 20;
			this.Zoom.Name = "Zoom";
			this.Zoom.Size = new System.Drawing.Size(120, 0);
			toolTipItem4.Text = "Масштаб";
			superToolTip4.Items.Add(toolTipItem4);
			this.Zoom.SuperTip = superToolTip4;
			this.Zoom.EditValueChanged += new System.EventHandler(this.Zoom_EditValueChanged);
			// 
			// theRepositoryItemZoomTrackBar
			// 
			this.theRepositoryItemZoomTrackBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theRepositoryItemZoomTrackBar.HighlightSelectedRange = false;
			this.theRepositoryItemZoomTrackBar.LargeChange = 20;
			this.theRepositoryItemZoomTrackBar.Maximum = 300;
			this.theRepositoryItemZoomTrackBar.Middle = 155;
			this.theRepositoryItemZoomTrackBar.Minimum = 10;
			this.theRepositoryItemZoomTrackBar.Name = "theRepositoryItemZoomTrackBar";
			this.theRepositoryItemZoomTrackBar.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
			this.theRepositoryItemZoomTrackBar.ShowValueToolTip = true;
			this.theRepositoryItemZoomTrackBar.SmallChange = 10;
			// 
			// PageHome32
			// 
			this.PageHome32.Id = 3;
			this.PageHome32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("PageHome32.ImageOptions.DisabledImage")));
			this.PageHome32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PageHome32.ImageOptions.Image")));
			this.PageHome32.Name = "PageHome32";
			toolTipItem5.Text = "На первую страницу (Ctrl+Home)";
			superToolTip5.Items.Add(toolTipItem5);
			this.PageHome32.SuperTip = superToolTip5;
			// 
			// PageUp32
			// 
			this.PageUp32.Id = 4;
			this.PageUp32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("PageUp32.ImageOptions.DisabledImage")));
			this.PageUp32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PageUp32.ImageOptions.Image")));
			this.PageUp32.Name = "PageUp32";
			toolTipItem6.Text = "На предыдущую страницу (Page Up)";
			superToolTip6.Items.Add(toolTipItem6);
			this.PageUp32.SuperTip = superToolTip6;
			// 
			// DropDownPage32
			// 
			this.DropDownPage32.ActAsDropDown = true;
			this.DropDownPage32.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.DropDownPage32.Id = 5;
			this.DropDownPage32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("DropDownPage32.ImageOptions.DisabledImage")));
			this.DropDownPage32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DropDownPage32.ImageOptions.Image")));
			this.DropDownPage32.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
			this.DropDownPage32.Name = "DropDownPage32";
			toolTipItem7.Text = "Выбор страницы (Ctrl+N)";
			superToolTip7.Items.Add(toolTipItem7);
			this.DropDownPage32.SuperTip = superToolTip7;
			// 
			// PageDown32
			// 
			this.PageDown32.Id = 6;
			this.PageDown32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("PageDown32.ImageOptions.DisabledImage")));
			this.PageDown32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PageDown32.ImageOptions.Image")));
			this.PageDown32.Name = "PageDown32";
			toolTipItem8.Text = "На следующую страницу (Page Down)";
			superToolTip8.Items.Add(toolTipItem8);
			this.PageDown32.SuperTip = superToolTip8;
			// 
			// PageEnd32
			// 
			this.PageEnd32.Id = 7;
			this.PageEnd32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("PageEnd32.ImageOptions.DisabledImage")));
			this.PageEnd32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("PageEnd32.ImageOptions.Image")));
			this.PageEnd32.Name = "PageEnd32";
			toolTipItem9.Text = "На последнюю страницу (Ctrl+End)";
			superToolTip9.Items.Add(toolTipItem9);
			this.PageEnd32.SuperTip = superToolTip9;
			// 
			// PlacePageNumber32
			// 
			this.PlacePageNumber32.Edit = this.RepositoryPlacePageNumber32;
			this.PlacePageNumber32.EditHeight = 25;
			this.PlacePageNumber32.EditValue = "0";
			this.PlacePageNumber32.Id = 8;
			this.PlacePageNumber32.Name = "PlacePageNumber32";
			toolTipItem10.Text = "Номер страницы";
			superToolTip10.Items.Add(toolTipItem10);
			this.PlacePageNumber32.SuperTip = superToolTip10;
			// 
			// RepositoryPlacePageNumber32
			// 
			this.RepositoryPlacePageNumber32.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.RepositoryPlacePageNumber32.Appearance.Options.UseFont = true;
			this.RepositoryPlacePageNumber32.MaxLength = 9;
			this.RepositoryPlacePageNumber32.Name = "RepositoryPlacePageNumber32";
			this.RepositoryPlacePageNumber32.Leave += new System.EventHandler(this.RepositoryPlacePageNumber32_Leave);
			// 
			// PlacePageCount32
			// 
			this.PlacePageCount32.Caption = "/ 023456789";
			this.PlacePageCount32.Enabled = false;
			this.PlacePageCount32.Id = 9;
			this.PlacePageCount32.ItemAppearance.Disabled.ForeColor = System.Drawing.SystemColors.GrayText;
			this.PlacePageCount32.ItemAppearance.Disabled.Options.UseForeColor = true;
			this.PlacePageCount32.ItemAppearance.Hovered.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.PlacePageCount32.ItemAppearance.Hovered.Options.UseFont = true;
			this.PlacePageCount32.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.PlacePageCount32.ItemAppearance.Normal.Options.UseFont = true;
			this.PlacePageCount32.Name = "PlacePageCount32";
			toolTipItem11.Text = "Количество страниц всего";
			superToolTip11.Items.Add(toolTipItem11);
			this.PlacePageCount32.SuperTip = superToolTip11;
			this.PlacePageCount32.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// PlaceSearchText32
			// 
			this.PlaceSearchText32.Edit = this.RepositoryPlaceSearchText32;
			this.PlaceSearchText32.EditHeight = 25;
			this.PlaceSearchText32.Id = 22;
			this.PlaceSearchText32.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
			this.PlaceSearchText32.Name = "PlaceSearchText32";
			toolTipItem12.Text = "Поиск по контексту (Ctrl+F)";
			superToolTip12.Items.Add(toolTipItem12);
			this.PlaceSearchText32.SuperTip = superToolTip12;
			// 
			// RepositoryPlaceSearchText32
			// 
			this.RepositoryPlaceSearchText32.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.RepositoryPlaceSearchText32.Appearance.Options.UseFont = true;
			this.RepositoryPlaceSearchText32.AutoHeight = false;
			this.RepositoryPlaceSearchText32.Name = "RepositoryPlaceSearchText32";
			this.RepositoryPlaceSearchText32.NullValuePrompt = "Найти";
			this.RepositoryPlaceSearchText32.EditValueChanged += new System.EventHandler(this.RepositoryPlaceSearchText32_EditValueChanged);
			this.RepositoryPlaceSearchText32.Leave += new System.EventHandler(this.RepositoryPlaceSearchText32_Leave);
			// 
			// SearchDown32
			// 
			this.SearchDown32.Id = 23;
			this.SearchDown32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SearchDown32.ImageOptions.Image")));
			this.SearchDown32.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
			this.SearchDown32.Name = "SearchDown32";
			toolTipItem13.Text = "Поиск вниз (F3)";
			superToolTip13.Items.Add(toolTipItem13);
			this.SearchDown32.SuperTip = superToolTip13;
			// 
			// SearchUp32
			// 
			this.SearchUp32.Id = 24;
			this.SearchUp32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SearchUp32.ImageOptions.Image")));
			this.SearchUp32.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3));
			this.SearchUp32.Name = "SearchUp32";
			toolTipItem14.Text = "Поиск вверх (Shift+F3)";
			superToolTip14.Items.Add(toolTipItem14);
			this.SearchUp32.SuperTip = superToolTip14;
			// 
			// Print32
			// 
			this.Print32.Id = 10;
			this.Print32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Print32.ImageOptions.DisabledImage")));
			this.Print32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Print32.ImageOptions.Image")));
			this.Print32.Name = "Print32";
			toolTipItem15.Text = "Печать (Ctrl+P)";
			superToolTip15.Items.Add(toolTipItem15);
			this.Print32.SuperTip = superToolTip15;
			// 
			// Tiff32
			// 
			this.Tiff32.Id = 11;
			this.Tiff32.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Tiff32.ImageOptions.DisabledImage")));
			this.Tiff32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Tiff32.ImageOptions.Image")));
			this.Tiff32.Name = "Tiff32";
			toolTipItem16.Text = "Выгрузить в TIFF";
			superToolTip16.Items.Add(toolTipItem16);
			this.Tiff32.SuperTip = superToolTip16;
			this.Tiff32.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// Pdf32
			// 
			this.Pdf32.Id = 21;
			this.Pdf32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Pdf32.ImageOptions.Image")));
			this.Pdf32.Name = "Pdf32";
			toolTipItem17.Text = "Выгрузить в PDF";
			superToolTip17.Items.Add(toolTipItem17);
			this.Pdf32.SuperTip = superToolTip17;
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Id = 25;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// theStatusBar
			// 
			this.theStatusBar.BarName = "Status bar";
			this.theStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.theStatusBar.DockCol = 0;
			this.theStatusBar.DockRow = 0;
			this.theStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.theStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.theStatusBarLabel),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.theProgressBar, "", false, true, true, 447)});
			this.theStatusBar.OptionsBar.AllowQuickCustomization = false;
			this.theStatusBar.OptionsBar.DrawDragBorder = false;
			this.theStatusBar.OptionsBar.DrawSizeGrip = true;
			this.theStatusBar.OptionsBar.UseWholeRow = true;
			this.theStatusBar.Text = "Status bar";
			// 
			// theStatusBarLabel
			// 
			this.theStatusBarLabel.Caption = "Печать/выгрузка выполнена.";
			this.theStatusBarLabel.Id = 12;
			this.theStatusBarLabel.Name = "theStatusBarLabel";
			this.theStatusBarLabel.Size = new System.Drawing.Size(165, 0);
			this.theStatusBarLabel.TextAlignment = System.Drawing.StringAlignment.Near;
			this.theStatusBarLabel.Width = 165;
			// 
			// theProgressBar
			// 
			this.theProgressBar.AutoFillWidth = true;
			this.theProgressBar.Caption = "barEditItem2";
			this.theProgressBar.Edit = this.theRepositoryItemProgressBar;
			this.theProgressBar.Id = 15;
			this.theProgressBar.Name = "theProgressBar";
			// 
			// theRepositoryItemProgressBar
			// 
			this.theRepositoryItemProgressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.theRepositoryItemProgressBar.Name = "theRepositoryItemProgressBar";
			this.theRepositoryItemProgressBar.Step = 50;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.barDockControlTop.Appearance.Options.UseFont = true;
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.theBarManager;
			this.barDockControlTop.Size = new System.Drawing.Size(1056, 47);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 466);
			this.barDockControlBottom.Manager = this.theBarManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(1056, 25);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
			this.barDockControlLeft.Manager = this.theBarManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 419);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1056, 47);
			this.barDockControlRight.Manager = this.theBarManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 419);
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.Caption = "первый элемент";
			this.barStaticItem1.Id = 18;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barStaticItem2
			// 
			this.barStaticItem2.Caption = "первый элемент";
			this.barStaticItem2.Id = 19;
			this.barStaticItem2.Name = "barStaticItem2";
			this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// thePopupControlContainer
			// 
			this.thePopupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.thePopupControlContainer.Controls.Add(this.theListBoxControl);
			this.thePopupControlContainer.Location = new System.Drawing.Point(105, 22);
			this.thePopupControlContainer.Manager = this.theBarManager;
			this.thePopupControlContainer.Name = "thePopupControlContainer";
			this.thePopupControlContainer.ShowSizeGrip = true;
			this.thePopupControlContainer.Size = new System.Drawing.Size(250, 251);
			this.thePopupControlContainer.TabIndex = 6;
			this.thePopupControlContainer.Visible = false;
			this.thePopupControlContainer.Popup += new System.EventHandler(this.thePopupControlContainer_Popup);
			// 
			// theListBoxControl
			// 
			this.theListBoxControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.theListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theListBoxControl.HorizontalScrollbar = true;
			this.theListBoxControl.Location = new System.Drawing.Point(0, 0);
			this.theListBoxControl.Name = "theListBoxControl";
			this.theListBoxControl.Size = new System.Drawing.Size(250, 251);
			this.theListBoxControl.TabIndex = 0;
			this.theListBoxControl.TabStop = false;
			this.theListBoxControl.DoubleClick += new System.EventHandler(this.theListBoxControl_DoubleClick);
			this.theListBoxControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.theListBoxControl_KeyDown);
			// 
			// thePopupMenu
			// 
			this.thePopupMenu.Manager = this.theBarManager;
			this.thePopupMenu.Name = "thePopupMenu";
			// 
			// theDesk
			// 
			this.theDesk.Appearance.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.theDesk.Appearance.Options.UseBackColor = true;
			this.theDesk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theDesk.Controls.Add(this.theVScroll);
			this.theDesk.Controls.Add(this.theCancelPrinting);
			this.theDesk.Controls.Add(this.theHScroll);
			this.theDesk.Controls.Add(this.theCorner);
			this.theDesk.Controls.Add(this.thePage);
			this.theDesk.Controls.Add(this.theShadowBottom);
			this.theDesk.Controls.Add(this.theShadowRight);
			this.theDesk.Dock = System.Windows.Forms.DockStyle.Left;
			this.theDesk.Location = new System.Drawing.Point(0, 47);
			this.theDesk.Name = "theDesk";
			this.theDesk.Size = new System.Drawing.Size(627, 419);
			this.theDesk.TabIndex = 5;
			this.theDesk.Resize += new System.EventHandler(this.theDesk_Resize);
			// 
			// theVScroll
			// 
			this.theVScroll.Location = new System.Drawing.Point(582, 0);
			this.theVScroll.Maximum = 11;
			this.theVScroll.Minimum = 1;
			this.theVScroll.Name = "theVScroll";
			this.theVScroll.Opacity = 1F;
			this.theVScroll.Size = new System.Drawing.Size(17, 80);
			this.theVScroll.TabIndex = 24;
			this.theVScroll.Value = 1;
			this.theVScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.theVScroll_Scroll);
			this.theVScroll.ValueChanged += new System.EventHandler(this.theVScroll_ValueChanged);
			// 
			// theCancelPrinting
			// 
			this.theCancelPrinting.Location = new System.Drawing.Point(269, 290);
			this.theCancelPrinting.Name = "theCancelPrinting";
			this.theCancelPrinting.Size = new System.Drawing.Size(160, 50);
			this.theCancelPrinting.TabIndex = 23;
			this.theCancelPrinting.TabStop = false;
			this.theCancelPrinting.Text = "Остановить печать";
			this.theCancelPrinting.Click += new System.EventHandler(this.theCancelPrinting_Click);
			// 
			// theHScroll
			// 
			this.theHScroll.LargeChange = 100;
			this.theHScroll.Location = new System.Drawing.Point(30, 376);
			this.theHScroll.Minimum = 1;
			this.theHScroll.Name = "theHScroll";
			this.theHScroll.Opacity = 1F;
			this.theHScroll.Size = new System.Drawing.Size(80, 17);
			this.theHScroll.TabIndex = 21;
			this.theHScroll.Value = 1;
			this.theHScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.theHScroll_Scroll);
			this.theHScroll.ValueChanged += new System.EventHandler(this.theHScroll_ValueChanged);
			// 
			// theCorner
			// 
			this.theCorner.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.theCorner.Location = new System.Drawing.Point(531, 353);
			this.theCorner.Name = "theCorner";
			this.theCorner.Size = new System.Drawing.Size(57, 50);
			this.theCorner.TabIndex = 20;
			this.theCorner.TabStop = false;
			// 
			// thePage
			// 
			this.thePage.BackColor = System.Drawing.Color.White;
			this.thePage.Location = new System.Drawing.Point(40, 108);
			this.thePage.Name = "thePage";
			this.thePage.Size = new System.Drawing.Size(148, 219);
			this.thePage.TabIndex = 13;
			this.thePage.TabStop = false;
			this.thePage.Paint += new System.Windows.Forms.PaintEventHandler(this.thePage_Paint);
			this.thePage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thePage_MouseDown);
			this.thePage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.thePage_MouseMove);
			this.thePage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thePage_MouseUp);
			// 
			// theShadowBottom
			// 
			this.theShadowBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.theShadowBottom.Location = new System.Drawing.Point(40, 338);
			this.theShadowBottom.Name = "theShadowBottom";
			this.theShadowBottom.Size = new System.Drawing.Size(159, 22);
			this.theShadowBottom.TabIndex = 12;
			this.theShadowBottom.TabStop = false;
			// 
			// theShadowRight
			// 
			this.theShadowRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.theShadowRight.Location = new System.Drawing.Point(194, 124);
			this.theShadowRight.Name = "theShadowRight";
			this.theShadowRight.Size = new System.Drawing.Size(23, 236);
			this.theShadowRight.TabIndex = 11;
			this.theShadowRight.TabStop = false;
			// 
			// PreViewXtra
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1056, 491);
			this.Controls.Add(this.thePopupControlContainer);
			this.Controls.Add(this.theDesk);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PreViewXtra";
			this.Text = "Здесь будет название документа";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreViewXtra_FormClosing);
			this.Load += new System.EventHandler(this.PreViewXtra_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PreViewXtra_Paint);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PreViewXtra_KeyUp);
			this.Resize += new System.EventHandler(this.PreViewXtra_Resize);
			((System.ComponentModel.ISupportInitialize)(this.theBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRepositoryItemZoomTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryPlacePageNumber32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RepositoryPlaceSearchText32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRepositoryItemProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePopupControlContainer)).EndInit();
			this.thePopupControlContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theListBoxControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDesk)).EndInit();
			this.theDesk.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCorner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theShadowBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theShadowRight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraBars.BarManager theBarManager;
		private DevExpress.XtraBars.Bar theTB32;
		private DevExpress.XtraBars.Bar theStatusBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem FitAll32;
		private DevExpress.XtraBars.BarButtonItem FitWidth32;
		private DevExpress.XtraBars.BarButtonItem Scale10032;
		private DevExpress.XtraBars.BarButtonItem PageHome32;
		private DevExpress.XtraBars.BarButtonItem PageUp32;
		private DevExpress.XtraBars.BarButtonItem DropDownPage32;
		private DevExpress.XtraBars.BarButtonItem PageDown32;
		private DevExpress.XtraBars.BarButtonItem PageEnd32;
		private DevExpress.XtraBars.BarEditItem PlacePageNumber32;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryPlacePageNumber32;
		private DevExpress.XtraBars.BarStaticItem PlacePageCount32;
		private DevExpress.XtraBars.BarButtonItem Print32;
		private DevExpress.XtraBars.BarButtonItem Tiff32;
		private DevExpress.XtraEditors.PanelControl theDesk;
		private DevExpress.XtraBars.PopupControlContainer thePopupControlContainer;
		private DevExpress.XtraEditors.ListBoxControl theListBoxControl;
		private System.Windows.Forms.PictureBox theShadowRight;
		private System.Windows.Forms.PictureBox theShadowBottom;
		private System.Windows.Forms.PictureBox thePage;
		private DevExpress.XtraEditors.HScrollBar theHScroll;
		private System.Windows.Forms.PictureBox theCorner;
		private DevExpress.XtraEditors.SimpleButton theCancelPrinting;
		private DevExpress.XtraBars.BarStaticItem theStatusBarLabel;
		private DevExpress.XtraEditors.VScrollBar theVScroll;
		private System.Windows.Forms.ToolTip theToolTip;
		private DevExpress.XtraBars.BarEditItem theProgressBar;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar theRepositoryItemProgressBar;
		private DevExpress.XtraBars.PopupMenu thePopupMenu;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarStaticItem barStaticItem2;
		private DevExpress.XtraBars.BarEditItem Zoom;
		private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar theRepositoryItemZoomTrackBar;
		private DevExpress.XtraBars.BarButtonItem Pdf32;
		private DevExpress.XtraBars.BarEditItem PlaceSearchText32;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryPlaceSearchText32;
		private DevExpress.XtraBars.BarButtonItem SearchDown32;
		private DevExpress.XtraBars.BarButtonItem SearchUp32;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
	}
}
