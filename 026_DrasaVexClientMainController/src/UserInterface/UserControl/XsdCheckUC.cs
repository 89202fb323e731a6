/*
 * A DevExpress user control that shows the outcome of a check on an ExportResult, with three tab
 * pages: a busy animation, an HTML report in an embedded browser, and a grouped grid of log rows.
 * Callers switch pages with SetPage and supply results with SetExportResults. SetExportResults
 * builds the HTML and plain-text reports and refills the grid rows, but it does not change the
 * page. RefreshControls keeps the export, copy and browser buttons in step with the current page
 * and the HTML text. Double-clicking a grid row raises ErrorAreaChanged with that row's area, or
 * with null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Html;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
   public class XsdCheckUC : DevExpress.XtraEditors.XtraUserControl
   {
      /// <summary>
      /// Last result passed to SetExportResults; null after a clear. BuildRowsList reads it and
      /// runs only when it is non-null.
      /// </summary>
      private ExportResult fExportResult;
      /// <summary>
      /// The constructor switches to Busy at once, so this initial value is never shown.
      /// </summary>
      private PageType fPage = PageType.HtmlLog;
      /// <summary>
      /// An empty HTML text disables all three toolbar buttons in RefreshControls; the plain-text
      /// field is kept in step with it.
      /// </summary>
      private string fHtmlText = "";
      private string fPlainText = "";
      /// <summary>
      /// Bound as the grid's data source and filled in place. CustomColumnGroup indexes it by
      /// list-source row index, so its order must match what the grid was given.
      /// </summary>
      private readonly BindingList<ExlogGridRow> fRows = new BindingList<ExlogGridRow>();
      private static readonly Image fLinkImage;

      static XsdCheckUC()
      {
         // The `as` cast yields null if the resource is missing or is not an Image; CustomDrawCell
         // then draws no link icon.
         fLinkImage = Resources.ResourceManager.GetObject("LinkStripped_16") as Image;
      }

      public enum PageType
      {
         Busy,
         HtmlLog,
         TableLog
      }

      public XsdCheckUC()
      {
         InitializeComponent();
         // With the headers hidden, SetPage is the only way to change pages.
         theTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
         theList.DataSource = fRows;
         // Groups start expanded, and GroupRowCollapsing vetoes collapsing, so they stay that way.
         theListView.ExpandAllGroups();
         SetPage(PageType.Busy);
      }

      /// <summary>
      /// The target page is made visible and selected before the other two are hidden.
      /// RefreshControls then matches the buttons to the new page.
      /// </summary>
      public void SetPage(PageType aValue)
      {
         fPage = aValue;
         switch (fPage)
         {
            case PageType.Busy:
               {
                  theBusyTab.PageVisible = true;
                  theTabs.SelectedTabPage = theBusyTab;
                  theHtmlResultTab.PageVisible = false;
                  theTableResultTab.PageVisible = false;
               }
               break;
            case PageType.HtmlLog:
               {
                  theHtmlResultTab.PageVisible = true;
                  theTabs.SelectedTabPage = theHtmlResultTab;
                  theBusyTab.PageVisible = false;
                  theTableResultTab.PageVisible = false;
               }
               break;
            case PageType.TableLog:
               {
                  theTableResultTab.PageVisible = true;
                  theTabs.SelectedTabPage = theTableResultTab;
                  theBusyTab.PageVisible = false;
                  theHtmlResultTab.PageVisible = false;
               }
               break;
         }
         RefreshControls();
      }

      /// <summary>
      /// Both report formats come from the same result. A null result clears the texts and the
      /// rows. The HTML is loaded into the browser whichever page is showing, so a later switch to
      /// HtmlLog needs no reload.
      /// </summary>
      public void SetExportResults(ExportResult aValue)
      {
         fExportResult = aValue;
         if (fExportResult != null)
         {
            fHtmlText = fExportResult.BuildLogReportText(ExchangeReportFormat.Html, null);
            fPlainText = fExportResult.BuildLogReportText(ExchangeReportFormat.Text, null);
            BuildRowsList();
         }
         else
         {
            fHtmlText = "";
            fPlainText = "";
            fRows.Clear();
         }
         // Rows may have been regrouped by BuildRowsList, so groups are expanded again.
         theListView.ExpandAllGroups();
         theLog.DisplayHtml(fHtmlText);
         RefreshControls();
      }

      /// <summary>
      /// Busy disables every button. Both result pages enable them only when fHtmlText is
      /// non-empty, because all three actions use the HTML text even on the table page. Example: on
      /// the TableLog page after SetExportResults(null), fHtmlText is "", so all three buttons are
      /// disabled.
      /// </summary>
      private void RefreshControls()
      {
         bool enable;
         switch (fPage)
         {
            case PageType.Busy:
               {
                  theExportToHtml.Enabled = false;
                  theOpenInBrowser.Enabled = false;
                  theCopyToClipboard.Enabled = false;
               }
               break;
            case PageType.HtmlLog:
               {
                  enable = !string.IsNullOrEmpty(fHtmlText);
                  theExportToHtml.Enabled = enable;
                  theOpenInBrowser.Enabled = enable;
                  theCopyToClipboard.Enabled = enable;
               }
               break;
            case PageType.TableLog:
               {
                  enable = !string.IsNullOrEmpty(fHtmlText);
                  theExportToHtml.Enabled = enable;
                  theOpenInBrowser.Enabled = enable;
                  theCopyToClipboard.Enabled = enable;
               }
               break;
         }
      }

      /// <summary>
      /// Requires the control to sit on a FormDocument; the cast throws for any other parent form.
      /// </summary>
      private void theClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         ((FormDocument)ParentForm).OpenClosePanel(true);
      }

      private void theExportToHtml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         HtmlLogUtils.AskAndSaveToFile(fHtmlText, (IWin32Window)null, true, "ExportLogs");
      }

      private void theCopyToClipboard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         // Passes both formats, so the clipboard receives the HTML and the plain text together.
         HtmlLogUtils.CopyToClipboard(fHtmlText, fPlainText);
      }

      private void theOpenInBrowser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         HtmlLogUtils.OpenInBrowser(fHtmlText, true);
      }

      private void theListView_GroupRowCollapsing(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
      {
         // Vetoing every collapse keeps all groups open; the designer also hides the
         // expand/collapse buttons.
         e.Allow = false;
      }

      /// <summary>
      /// theColGroup uses custom sort mode. Its groups are formed and ordered by Group.OrderNum
      /// through SortUtils.Compare rather than by the GroupHtmlText field. The row indexes refer to
      /// fRows directly.
      /// </summary>
      private void theListView_CustomColumnGroup(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
      {
         if (object.ReferenceEquals(e.Column, theColGroup))
         {
            e.Handled = true;
            ExlogGridRow r1 = fRows[e.ListSourceRowIndex1];
            ExlogGridRow r2 = fRows[e.ListSourceRowIndex2];
            e.Result = SortUtils.Compare(r1.Group.OrderNum, r2.Group.OrderNum, false);
         }
      }

      /// <summary>
      /// BeginSort and EndSort wrap the grouping change and the refill, so the grid re-sorts and
      /// regroups once at the end. A GroupIndex of 0 groups by theColGroup; -1 removes grouping
      /// when the result reports that none is needed.
      /// </summary>
      private void BuildRowsList()
      {
         fRows.Clear();
         ExlogGridResult res = fExportResult.BuildLogForGridControl(ExlogTarget.VisualGrid);
         theListView.BeginSort();
         theColGroup.GroupIndex = res.NeedGrouping ? 0 : -1;
         fRows.ClearAndAddRange(res.Rows);
         theListView.EndSort();
      }

      /// <summary>
      /// Only data rows are styled, because DevExpress gives group rows negative handles. The level
      /// column gets a color and an icon for the four listed error levels, and any other level
      /// keeps the default look. The message column gets the link icon when the row has an area.
      /// </summary>
      private void theListView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
      {
         Color color = Color.Empty;
         Image image = null;
         if (e.RowHandle >= 0)
         {
            ExlogGridRow row = theListView.GetRow(e.RowHandle) as ExlogGridRow;
            if (object.ReferenceEquals(e.Column, theColLevel))
            {
               if (row != null)
               {
                  ErrorLevel errLevel = row.Level;
                  switch (errLevel)
                  {
                     case ErrorLevel.Info:
                     case ErrorLevel.Warning:
                     case ErrorLevel.Error:
                     case ErrorLevel.Critical:
                        {
                           color = B2Colors.GetErrorTextColorInList(errLevel, false);
                           image = B2Images.GetErrorLevelInListsImage(errLevel, false);
                        }
                        break;
                  }
                  if (color != Color.Empty)
                  {
                     DxGridUtils.SetColor(e, color);
                  }
                  if (image != null)
                  {
                     DxGridUtils.SetImage(e, image);
                  }
               }
            }
            else
            {
               if (object.ReferenceEquals(e.Column, theColMessage))
               {
                  if (row != null)
                  {
                     if (row.IsAreaPresent())
                     {
                        image = fLinkImage;
                     }
                     if (color != Color.Empty)
                     {
                        DxGridUtils.SetColor(e, color);
                     }
                     if (image != null)
                     {
                        DxGridUtils.SetImage(e, image);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Uses the focused row. The area stays null when no row is focused or the row has no area,
      /// and the event is still raised then. The handler is copied to a local first, so an
      /// unsubscribe between the null check and the call cannot cause a null invocation.
      /// </summary>
      private void OnAreaChanged()
      {
         AffectedArea area = null;
         ExlogGridRow row = theListView.GetFocusedRow() as ExlogGridRow;
         if (row != null)
         {
            if (row.IsAreaPresent())
            {
               area = row.Area;
            }
         }
         ErrorAreaChangedEventHandler handler = ErrorAreaChanged;
         if (handler != null)
         {
            ErrorAreaChangedEventArgs args = new ErrorAreaChangedEventArgs(area);
            handler(this, args);
         }
      }

      /// <summary>
      /// Only double-clicks raise ErrorAreaChanged; a single click just moves focus.
      /// </summary>
      private void theListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
      {
         if (e.Clicks > 1)
         {
            OnAreaChanged();
         }
      }

      /// <summary>
      /// Raised from OnAreaChanged with an area or null.
      /// </summary>
      public event ErrorAreaChangedEventHandler ErrorAreaChanged;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XsdCheckUC));
         this.theBarManager = new DevExpress.XtraBars.BarManager(this.components);
         this.theRightBar = new DevExpress.XtraBars.Bar();
         this.theClose = new DevExpress.XtraBars.BarButtonItem();
         this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
         this.theExportToHtml = new DevExpress.XtraBars.BarButtonItem();
         this.theCopyToClipboard = new DevExpress.XtraBars.BarButtonItem();
         this.theOpenInBrowser = new DevExpress.XtraBars.BarButtonItem();
         this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
         this.theTabs = new DevExpress.XtraTab.XtraTabControl();
         this.theBusyTab = new DevExpress.XtraTab.XtraTabPage();
         this.theBusyAnimation = new DevExpress.XtraWaitForm.ProgressPanel();
         this.theHtmlResultTab = new DevExpress.XtraTab.XtraTabPage();
         this.theLog = new DrasaVex.Client.Main.Common.Controls.XWebBrowser();
         this.theTableResultTab = new DevExpress.XtraTab.XtraTabPage();
         this.theList = new DevExpress.XtraGrid.GridControl();
         this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.theColGroup = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColLevel = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theRepoMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
         this.theColLink = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theColMessage = new DevExpress.XtraGrid.Columns.GridColumn();
         this.theRepoMessage = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
         ((System.ComponentModel.ISupportInitialize)(this.theBarManager)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theTabs)).BeginInit();
         this.theTabs.SuspendLayout();
         this.theBusyTab.SuspendLayout();
         this.theHtmlResultTab.SuspendLayout();
         this.theTableResultTab.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theRepoMemo)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.theRepoMessage)).BeginInit();
         this.SuspendLayout();
         // 
         // theBarManager
         // 
         this.theBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.theRightBar});
         this.theBarManager.DockControls.Add(this.barDockControlTop);
         this.theBarManager.DockControls.Add(this.barDockControlBottom);
         this.theBarManager.DockControls.Add(this.barDockControlLeft);
         this.theBarManager.DockControls.Add(this.barDockControlRight);
         this.theBarManager.Form = this;
         this.theBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.theClose,
            this.theExportToHtml,
            this.barStaticItem1,
            this.theCopyToClipboard,
            this.theOpenInBrowser});
         this.theBarManager.MaxItemId = 5;
         // 
         // theRightBar
         // 
         this.theRightBar.BarName = "Tools";
         this.theRightBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Right;
         this.theRightBar.DockCol = 0;
         this.theRightBar.DockRow = 0;
         this.theRightBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
         this.theRightBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.theClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.theExportToHtml),
            new DevExpress.XtraBars.LinkPersistInfo(this.theCopyToClipboard),
            new DevExpress.XtraBars.LinkPersistInfo(this.theOpenInBrowser)});
         this.theRightBar.Offset = 3;
         this.theRightBar.OptionsBar.AllowQuickCustomization = false;
         this.theRightBar.OptionsBar.AutoPopupMode = ((DevExpress.XtraBars.BarAutoPopupMode)(2));
         this.theRightBar.OptionsBar.DisableClose = true;
         this.theRightBar.OptionsBar.DisableCustomization = true;
         this.theRightBar.OptionsBar.DrawBorder = false;
         this.theRightBar.OptionsBar.DrawDragBorder = false;
         this.theRightBar.Text = "Tools";
         // 
         // theClose
         // 
         this.theClose.Caption = "Закрыть";
         this.theClose.Id = 0;
         this.theClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("theClose.ImageOptions.Image")));
         this.theClose.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("theClose.ImageOptions.LargeImage")));
         this.theClose.Name = "theClose";
         this.theClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theClose_ItemClick);
         // 
         // barStaticItem1
         // 
         this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
         this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.barStaticItem1.Id = 2;
         this.barStaticItem1.Name = "barStaticItem1";
         this.barStaticItem1.Size = new System.Drawing.Size(24, 0);
         this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
         this.barStaticItem1.Width = 24;
         // 
         // theExportToHtml
         // 
         this.theExportToHtml.Caption = "Выгрузить в HTML-файл";
         this.theExportToHtml.Id = 1;
         this.theExportToHtml.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.Save_24x24;
         this.theExportToHtml.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("theExportToHtml.ImageOptions.LargeImage")));
         this.theExportToHtml.Name = "theExportToHtml";
         this.theExportToHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theExportToHtml_ItemClick);
         // 
         // theCopyToClipboard
         // 
         this.theCopyToClipboard.Caption = "Скопировать в буфер обмена";
         this.theCopyToClipboard.Id = 3;
         this.theCopyToClipboard.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.Copy_24x24;
         this.theCopyToClipboard.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("theCopyToClipboard.ImageOptions.LargeImage")));
         this.theCopyToClipboard.Name = "theCopyToClipboard";
         this.theCopyToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theCopyToClipboard_ItemClick);
         // 
         // theOpenInBrowser
         // 
         this.theOpenInBrowser.Caption = "Открыть в браузере";
         this.theOpenInBrowser.Id = 4;
         this.theOpenInBrowser.ImageOptions.Image = global::DrasaVex.Client.Main.Controller.Properties.Resources.Firefox_24;
         this.theOpenInBrowser.ImageOptions.LargeImage = global::DrasaVex.Client.Main.Controller.Properties.Resources.Firefox_32x32;
         this.theOpenInBrowser.Name = "theOpenInBrowser";
         this.theOpenInBrowser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.theOpenInBrowser_ItemClick);
         // 
         // barDockControlTop
         // 
         this.barDockControlTop.CausesValidation = false;
         this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
         this.barDockControlTop.Manager = this.theBarManager;
         this.barDockControlTop.Size = new System.Drawing.Size(1204, 0);
         // 
         // barDockControlBottom
         // 
         this.barDockControlBottom.CausesValidation = false;
         this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.barDockControlBottom.Location = new System.Drawing.Point(0, 621);
         this.barDockControlBottom.Manager = this.theBarManager;
         this.barDockControlBottom.Size = new System.Drawing.Size(1204, 0);
         // 
         // barDockControlLeft
         // 
         this.barDockControlLeft.CausesValidation = false;
         this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
         this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
         this.barDockControlLeft.Manager = this.theBarManager;
         this.barDockControlLeft.Size = new System.Drawing.Size(0, 621);
         // 
         // barDockControlRight
         // 
         this.barDockControlRight.CausesValidation = false;
         this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
         this.barDockControlRight.Location = new System.Drawing.Point(1161, 0);
         this.barDockControlRight.Manager = this.theBarManager;
         this.barDockControlRight.Size = new System.Drawing.Size(43, 621);
         // 
         // theTabs
         // 
         this.theTabs.Dock = System.Windows.Forms.DockStyle.Fill;
         this.theTabs.Location = new System.Drawing.Point(0, 0);
         this.theTabs.Name = "theTabs";
         this.theTabs.SelectedTabPage = this.theBusyTab;
         this.theTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
         this.theTabs.Size = new System.Drawing.Size(1161, 621);
         this.theTabs.TabIndex = 4;
         this.theTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.theBusyTab,
            this.theHtmlResultTab,
            this.theTableResultTab});
         // 
         // theBusyTab
         // 
         this.theBusyTab.Controls.Add(this.theBusyAnimation);
         this.theBusyTab.Name = "theBusyTab";
         this.theBusyTab.Size = new System.Drawing.Size(1155, 593);
         this.theBusyTab.Text = "Идет проверка ...";
         // 
         // theBusyAnimation
         // 
         this.theBusyAnimation.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.theBusyAnimation.Appearance.Options.UseBackColor = true;
         this.theBusyAnimation.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
         this.theBusyAnimation.AppearanceCaption.Options.UseFont = true;
         this.theBusyAnimation.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.theBusyAnimation.AppearanceDescription.Options.UseFont = true;
         this.theBusyAnimation.BarAnimationElementThickness = 2;
         this.theBusyAnimation.Caption = "Идет проверка по схеме ...";
         this.theBusyAnimation.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.theBusyAnimation.Description = "";
         this.theBusyAnimation.Dock = System.Windows.Forms.DockStyle.Fill;
         this.theBusyAnimation.ImageHorzOffset = 20;
         this.theBusyAnimation.Location = new System.Drawing.Point(0, 0);
         this.theBusyAnimation.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
         this.theBusyAnimation.Name = "theBusyAnimation";
         this.theBusyAnimation.Size = new System.Drawing.Size(1155, 593);
         this.theBusyAnimation.TabIndex = 1;
         this.theBusyAnimation.Text = "progressPanel1";
         // 
         // theHtmlResultTab
         // 
         this.theHtmlResultTab.Controls.Add(this.theLog);
         this.theHtmlResultTab.Name = "theHtmlResultTab";
         this.theHtmlResultTab.Size = new System.Drawing.Size(1155, 593);
         this.theHtmlResultTab.Text = "Результаты проверки (html)";
         // 
         // theLog
         // 
         this.theLog.AllowWebBrowserDrop = false;
         this.theLog.Dock = System.Windows.Forms.DockStyle.Fill;
         this.theLog.Location = new System.Drawing.Point(0, 0);
         this.theLog.MinimumSize = new System.Drawing.Size(20, 20);
         this.theLog.Name = "theLog";
         this.theLog.Size = new System.Drawing.Size(1155, 593);
         this.theLog.TabIndex = 1;
         // 
         // theTableResultTab
         // 
         this.theTableResultTab.Controls.Add(this.theList);
         this.theTableResultTab.Name = "theTableResultTab";
         this.theTableResultTab.Size = new System.Drawing.Size(1155, 593);
         this.theTableResultTab.Text = "Результаты проверки (таблица)";
         // 
         // theList
         // 
         this.theList.Dock = System.Windows.Forms.DockStyle.Fill;
         this.theList.Location = new System.Drawing.Point(0, 0);
         this.theList.MainView = this.theListView;
         this.theList.Name = "theList";
         this.theList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theRepoMemo,
            this.theRepoMessage});
         this.theList.Size = new System.Drawing.Size(1155, 593);
         this.theList.TabIndex = 3;
         this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
         // 
         // theListView
         // 
         this.theListView.Appearance.GroupRow.Options.UseTextOptions = true;
         this.theListView.Appearance.GroupRow.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
         this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theListView.Appearance.Row.Options.UseTextOptions = true;
         this.theListView.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theListView.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColGroup,
            this.theColLevel,
            this.theColLink,
            this.theColMessage});
         this.theListView.GridControl = this.theList;
         this.theListView.GroupCount = 1;
         this.theListView.GroupFormat = "[#image]{1} {2}";
         this.theListView.GroupRowHeight = 42;
         this.theListView.Name = "theListView";
         this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
         this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
         this.theListView.OptionsBehavior.Editable = false;
         this.theListView.OptionsCustomization.AllowColumnMoving = false;
         this.theListView.OptionsCustomization.AllowFilter = false;
         this.theListView.OptionsCustomization.AllowGroup = false;
         this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
         this.theListView.OptionsCustomization.AllowSort = false;
         this.theListView.OptionsDetail.EnableMasterViewMode = false;
         this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
         this.theListView.OptionsView.ColumnAutoWidth = false;
         this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
         this.theListView.OptionsView.RowAutoHeight = true;
         this.theListView.OptionsView.ShowGroupExpandCollapseButtons = false;
         this.theListView.OptionsView.ShowGroupPanel = false;
         this.theListView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.theColGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
         this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
         this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
         this.theListView.GroupRowCollapsing += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.theListView_GroupRowCollapsing);
         this.theListView.CustomColumnGroup += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.theListView_CustomColumnGroup);
         // 
         // theColGroup
         // 
         this.theColGroup.Caption = "Файл или раздел";
         this.theColGroup.FieldName = "GroupHtmlText";
         this.theColGroup.Name = "theColGroup";
         this.theColGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
         // 
         // theColLevel
         // 
         this.theColLevel.Caption = "Вид ошибки";
         this.theColLevel.ColumnEdit = this.theRepoMemo;
         this.theColLevel.FieldName = "LevelText";
         this.theColLevel.Name = "theColLevel";
         this.theColLevel.Visible = true;
         this.theColLevel.VisibleIndex = 0;
         this.theColLevel.Width = 133;
         // 
         // theRepoMemo
         // 
         this.theRepoMemo.Appearance.Options.UseTextOptions = true;
         this.theRepoMemo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theRepoMemo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theRepoMemo.Name = "theRepoMemo";
         // 
         // theColLink
         // 
         this.theColLink.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("theColLink.AppearanceHeader.Image")));
         this.theColLink.AppearanceHeader.Options.UseImage = true;
         this.theColLink.Caption = " ";
         this.theColLink.MinWidth = 25;
         this.theColLink.Name = "theColLink";
         this.theColLink.OptionsColumn.FixedWidth = true;
         this.theColLink.OptionsColumn.ShowCaption = false;
         this.theColLink.Width = 25;
         // 
         // theColMessage
         // 
         this.theColMessage.Caption = "Текст";
         this.theColMessage.ColumnEdit = this.theRepoMessage;
         this.theColMessage.FieldName = "Message";
         this.theColMessage.Name = "theColMessage";
         this.theColMessage.Visible = true;
         this.theColMessage.VisibleIndex = 1;
         this.theColMessage.Width = 1000;
         // 
         // theRepoMessage
         // 
         this.theRepoMessage.Appearance.Options.UseTextOptions = true;
         this.theRepoMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
         this.theRepoMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
         this.theRepoMessage.ContextImageAlignment = ((DevExpress.XtraEditors.ContextImageAlignment)(1));
         this.theRepoMessage.Name = "theRepoMessage";
         // 
         // XsdCheckUC
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.theTabs);
         this.Controls.Add(this.barDockControlLeft);
         this.Controls.Add(this.barDockControlRight);
         this.Controls.Add(this.barDockControlBottom);
         this.Controls.Add(this.barDockControlTop);
         this.Name = "XsdCheckUC";
         this.Size = new System.Drawing.Size(1204, 621);
         ((System.ComponentModel.ISupportInitialize)(this.theBarManager)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theTabs)).EndInit();
         this.theTabs.ResumeLayout(false);
         this.theBusyTab.ResumeLayout(false);
         this.theHtmlResultTab.ResumeLayout(false);
         this.theTableResultTab.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theRepoMemo)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.theRepoMessage)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.ComponentModel.IContainer components;
      private DevExpress.XtraBars.BarManager theBarManager;
      private DevExpress.XtraBars.Bar theRightBar;
      private DevExpress.XtraBars.BarDockControl barDockControlTop;
      private DevExpress.XtraBars.BarDockControl barDockControlBottom;
      private DevExpress.XtraBars.BarDockControl barDockControlLeft;
      private DevExpress.XtraBars.BarDockControl barDockControlRight;
      private DevExpress.XtraBars.BarButtonItem theClose;
      private DevExpress.XtraBars.BarButtonItem theExportToHtml;
      private DevExpress.XtraTab.XtraTabControl theTabs;
      private DevExpress.XtraTab.XtraTabPage theBusyTab;
      private DevExpress.XtraTab.XtraTabPage theHtmlResultTab;
      private DevExpress.XtraWaitForm.ProgressPanel theBusyAnimation;
      /// <summary>
      /// Browser that SetExportResults fills with fHtmlText.
      /// </summary>
      private Common.Controls.XWebBrowser theLog;
      private DevExpress.XtraBars.BarStaticItem barStaticItem1;
      private DevExpress.XtraBars.BarButtonItem theCopyToClipboard;
      private DevExpress.XtraBars.BarButtonItem theOpenInBrowser;
      private DevExpress.XtraTab.XtraTabPage theTableResultTab;
      private DevExpress.XtraGrid.GridControl theList;
      private DevExpress.XtraGrid.Views.Grid.GridView theListView;
      /// <summary>
      /// Not set visible; it serves only as the grouping column, sorted through
      /// theListView_CustomColumnGroup.
      /// </summary>
      private DevExpress.XtraGrid.Columns.GridColumn theColGroup;
      private DevExpress.XtraGrid.Columns.GridColumn theColLevel;
      private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit theRepoMemo;
      private DevExpress.XtraGrid.Columns.GridColumn theColMessage;
      private DevExpress.XtraGrid.Columns.GridColumn theColLink;
      private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit theRepoMessage;
   }
}
