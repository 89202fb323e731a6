/*
 * Builds and displays a summary register for the current document inside a page of the parent
 * document editor. Pressing the recalc button commits pending edits through DocEditor, runs
 * Reestr_2023 against the document context under a progress dialog, and on success binds the item
 * list to a read-only grid and the HTML summary to a browser tab. The tab control stays hidden
 * until the first successful calculation. Double-clicking a row, or using its context menu item,
 * asks the parent editor to select the sub-document that row refers to. DocId must be set before
 * recalculating, because its setter resolves the context the calculation receives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTab;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.Check.SzvM;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Module.Interface.DocEditor;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023 {
   //=============================================
   internal class ReestrBox : XtraUserControl, ICustomPageContentControl {

      private const string cFormName = "SzvM_ReestrBox";

      private PfrDocContext fDocContext;

      private bool fRefreshLocked;
      private System.Guid fDocID;

      private IContainer components;
      private SimpleButton theRecalc;
      private LabelControl labelControl3;
      private OiGridControl theList;
      private OiGridView theListView;
      private OiGridColumn gridColumn1;
      private OiGridColumn gridColumn2;
      private OiGridColumn gridColumn3;
      private OiGridColumn gridColumn4;
      private OiGridColumn gridColumn5;
      private OiGridColumn gridColumn9;
      private XtraTabControl theTabs;
      private XtraTabPage theTabSheets;
      private XtraTabPage theTabOtherSummary;
      private XWebBrowser theOtherSummary;
      private OiGridColumn oiGridColumn50;
      private OiGridColumn oiGridColumn15;

      public ReestrBox() {
         // The flag is raised for the whole of construction and lowered only after layout and
         // settings restore have run.
         fRefreshLocked = true;
         InitializeComponent();
         // Starts with an empty grid and hidden tabs, so nothing shows before a calculation.
         HideList();
         RestorePersistent();
         fRefreshLocked = false;
      }

      public Guid DocId {
         //-------------------------
         get { return fDocID; }
         set {
            fDocID = value;
            // An empty id leaves no context rather than a stale one from a previous document.
            if (Stuff.NotEmpty(fDocID)) {
               fDocContext = PfrDocContextProvider.GetDocContext(fDocID);
            } else {
               fDocContext = null;
            }
         }
      }

      public XElement XmlNode { get; set; }
      public string Code { get; set; }
      public string PageCode { get; set; }

      //ссылка на родительский редактор дел
      public DrasaVex.Client.Main.Module.Interface.DocEditor.IFormDocument2 DocEditor { get; set; }
      public bool ReadOnly { get; set; }

      public void OnActivated() {
      }

      public void OnDeactivated() {
      }

      void StorePersistent() {
         using (SettingsStorage.DialogSettings(cFormName)) {
         }
      }

      void RestorePersistent() {
         using (SettingsStorage.DialogSettings(cFormName)) {
         }
      }

      void theRecalc_Click(object sender, EventArgs e) {
         // Commits edits first so values still being typed are included in the calculation.
         DocEditor.PfrSide.CommitEditing();
         //=====
         Check.SzvM.Reestr_2023 dReestr = new Check.SzvM.Reestr_2023(fDocContext);
         dReestr.IsUnleashed = false;
         bool dRes = false;
         // The lambda runs under the progress dialog and writes the outcome into dRes through the
         // closure.
         ProgressManager.Execute(x => { dRes = dReestr.Calculate(x); }, "Сбор сводных данных...");
         // On failure the grid and summary keep whatever they showed before.
         if (!dRes) { return; }
         //======
         var dReport = dReestr.ReestrList;
         var dSummaryHtml = dReestr.GetSummaryHtmlReportText();
         ShowList(dReport, dSummaryHtml);
      }

      void HideList() {
         theTabs.Visible = false;
         theList.DataSource = null;
      }

      void ShowList(List<Check.SzvM.Reestr_2023.TItem> aList, string aSummaryHtml) {
         theList.DataSource = aList;
         theOtherSummary.DisplayHtml(aSummaryHtml);
         theTabs.Visible = true;
      }

      private void theListView_RowClick(object sender, RowClickEventArgs e) {
         // Only multi-click rows navigate, so a single click just selects the row.
         if (e.Clicks > 1) { theListView_GoToSelectedSubDoc(sender, e); }
      }

      void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
         if (e.HitInfo.HitTest == GridHitTest.Row || e.HitInfo.HitTest == GridHitTest.RowCell) {
            // The grid may supply no menu; then one is created. BeginGroup adds a separator only
            // when items already exist.
            if (e.Menu == null) { e.Menu = new GridViewMenu(theListView); }
            e.Menu.Items.Add(new DXMenuItem("Перейти к этой справке", theListView_GoToSelectedSubDoc) { BeginGroup = (e.Menu.Items.Count > 0) });
         }
      }

      void theListView_GoToSelectedSubDoc(object sender, EventArgs e) {
         var lStatus = DxGridUtils.GetSelectedRowObject(theListView) as Check.SzvM.Reestr_2023.TItem;
         // Rows that are not TItem, or that carry SubDocID 0, cause no navigation.
         if(lStatus != null && lStatus.SubDocID != 0) {
            DocEditor.PfrSide.SelectSubDoc(lStatus.SubDocID);
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Grid columns bind to TItem properties by FieldName. The "У" column sets no Visible flag,
      /// so it does not show by default. The footer shows a custom "Итого:" item and a sum of
      /// VIncome formatted as "0.00".
      /// </summary>
      private void InitializeComponent() {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ReestrBox));
         theRecalc = new SimpleButton();
         labelControl3 = new LabelControl();
         theList = new OiGridControl();
         theListView = new OiGridView();
         gridColumn1 = new OiGridColumn();
         oiGridColumn50 = new OiGridColumn();
         gridColumn2 = new OiGridColumn();
         gridColumn3 = new OiGridColumn();
         gridColumn4 = new OiGridColumn();
         gridColumn5 = new OiGridColumn();
         oiGridColumn15 = new OiGridColumn();
         gridColumn9 = new OiGridColumn();
         theTabs = new XtraTabControl();
         theTabSheets = new XtraTabPage();
         theTabOtherSummary = new XtraTabPage();
         theOtherSummary = new XWebBrowser();
         ((ISupportInitialize)theList).BeginInit();
         ((ISupportInitialize)theListView).BeginInit();
         ((ISupportInitialize)theTabs).BeginInit();
         theTabs.SuspendLayout();
         theTabSheets.SuspendLayout();
         theTabOtherSummary.SuspendLayout();
         SuspendLayout();
         //
         // theRecalc
         //
         theRecalc.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
         theRecalc.Appearance.Options.UseFont = true;
         theRecalc.Location = new Point(35, 15);
         theRecalc.Name = "theRecalc";
         theRecalc.Size = new Size(126, 36);
         theRecalc.TabIndex = 0;
         theRecalc.Text = "Сформировать";
         theRecalc.Click += new EventHandler(theRecalc_Click);
         //
         // labelControl3
         //
         labelControl3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         labelControl3.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
         labelControl3.Appearance.ForeColor = Color.FromArgb(0, 0, 192);
         labelControl3.Appearance.Options.UseFont = true;
         labelControl3.Appearance.Options.UseForeColor = true;
         labelControl3.Appearance.Options.UseTextOptions = true;
         labelControl3.Appearance.TextOptions.Trimming = Trimming.Word;
         labelControl3.Appearance.TextOptions.VAlignment = VertAlignment.Center;
         labelControl3.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
         labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
         labelControl3.Location = new Point(187, 2);
         labelControl3.Name = "labelControl3";
         labelControl3.Size = new Size(926, 61);
         labelControl3.TabIndex = 8;
         labelControl3.Text = resources.GetString("labelControl3.Text");
         //
         // theList
         //
         theList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         theList.Location = new Point(0, 0);
         theList.MainView = theListView;
         theList.Name = "theList";
         theList.Size = new Size(1136, 569);
         theList.TabIndex = 9;
         theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { theListView });
         //
         // theListView
         //
         theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
         theListView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
         theListView.Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Center;
         theListView.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
         theListView.Appearance.HorzLine.BackColor = SystemColors.ControlLight;
         theListView.Appearance.HorzLine.Options.UseBackColor = true;
         theListView.Appearance.VertLine.BackColor = SystemColors.ControlLight;
         theListView.Appearance.VertLine.Options.UseBackColor = true;
         theListView.AppearancePrint.FooterPanel.FontSizeDelta = -2;
         theListView.AppearancePrint.FooterPanel.Options.UseFont = true;
         theListView.AppearancePrint.HeaderPanel.FontSizeDelta = -2;
         theListView.AppearancePrint.HeaderPanel.Options.UseFont = true;
         theListView.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
         theListView.AppearancePrint.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
         theListView.AppearancePrint.Row.FontSizeDelta = -2;
         theListView.AppearancePrint.Row.Options.UseFont = true;
         theListView.AppearancePrint.Row.Options.UseTextOptions = true;
         theListView.AppearancePrint.Row.TextOptions.WordWrap = WordWrap.Wrap;
         theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn1,
            oiGridColumn50,
            gridColumn2,
            gridColumn3,
            gridColumn4,
            gridColumn5,
            oiGridColumn15,
            gridColumn9});
         theListView.GridControl = theList;
         theListView.Name = "theListView";
         theListView.OptionsBehavior.Editable = false;
         theListView.OptionsBehavior.ReadOnly = true;
         theListView.OptionsCustomization.AllowFilter = false;
         theListView.OptionsCustomization.AllowGroup = false;
         theListView.OptionsCustomization.AllowQuickHideColumns = false;
         theListView.OptionsCustomization.AllowSort = false;
         theListView.OptionsFind.AlwaysVisible = true;
         theListView.OptionsFind.FindNullPrompt = "Введите фрагмент ФИО, ИНН и т.п. для поиска...";
         theListView.OptionsMenu.EnableColumnMenu = false;
         theListView.OptionsMenu.EnableFooterMenu = false;
         theListView.OptionsMenu.EnableGroupPanelMenu = false;
         theListView.OptionsMenu.ShowAutoFilterRowItem = false;
         theListView.OptionsPrint.AllowMultilineHeaders = true;
         theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
         theListView.OptionsSelection.EnableAppearanceHideSelection = false;
         theListView.OptionsView.ColumnAutoWidth = false;
         theListView.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
         theListView.OptionsView.ShowFooter = true;
         theListView.OptionsView.ShowGroupPanel = false;
         theListView.XShowOiStockPopups = OiGridStockPopup.AddToEnd;
         theListView.RowClick += new RowClickEventHandler(theListView_RowClick);
         theListView.PopupMenuShowing += new PopupMenuShowingEventHandler(theListView_PopupMenuShowing);
         //
         // gridColumn1
         //
         gridColumn1.AppearanceCell.Options.UseTextOptions = true;
         gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
         gridColumn1.Caption = "Признак аннулирования";
         gridColumn1.FieldName = "VIsCancelling";
         gridColumn1.Name = "gridColumn1";
         gridColumn1.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Custom, "SheetNum", "Итого:")});
         gridColumn1.Visible = true;
         gridColumn1.VisibleIndex = 0;
         gridColumn1.Width = 100;
         //
         // oiGridColumn50
         //
         oiGridColumn50.AppearanceCell.Options.UseTextOptions = true;
         oiGridColumn50.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
         oiGridColumn50.Caption = "У";
         oiGridColumn50.FieldName = "IsAdjustedStr";
         oiGridColumn50.Name = "oiGridColumn50";
         oiGridColumn50.ToolTip = "Уточнено в более поздних документах";
         oiGridColumn50.Width = 24;
         //
         // gridColumn2
         //
         gridColumn2.Caption = "Фамилия";
         gridColumn2.FieldName = "Surname";
         gridColumn2.Name = "gridColumn2";
         gridColumn2.Visible = true;
         gridColumn2.VisibleIndex = 1;
         gridColumn2.Width = 130;
         //
         // gridColumn3
         //
         gridColumn3.Caption = "Имя";
         gridColumn3.FieldName = "Name";
         gridColumn3.Name = "gridColumn3";
         gridColumn3.Visible = true;
         gridColumn3.VisibleIndex = 2;
         gridColumn3.Width = 120;
         //
         // gridColumn4
         //
         gridColumn4.Caption = "Отчество";
         gridColumn4.FieldName = "Patronymic";
         gridColumn4.Name = "gridColumn4";
         gridColumn4.Visible = true;
         gridColumn4.VisibleIndex = 3;
         gridColumn4.Width = 120;
         //
         // gridColumn5
         //
         gridColumn5.Caption = "ИНН";
         gridColumn5.FieldName = "Inn";
         gridColumn5.Name = "gridColumn5";
         gridColumn5.Visible = true;
         gridColumn5.VisibleIndex = 4;
         gridColumn5.Width = 102;
         //
         // oiGridColumn15
         //
         oiGridColumn15.Caption = "СНИЛС";
         oiGridColumn15.FieldName = "Snils";
         oiGridColumn15.Name = "oiGridColumn15";
         oiGridColumn15.Visible = true;
         oiGridColumn15.VisibleIndex = 5;
         oiGridColumn15.Width = 105;
         //
         // gridColumn9
         //
         gridColumn9.Caption = "Сумма дохода";
         gridColumn9.DisplayFormat.FormatString = "0.00";
         gridColumn9.DisplayFormat.FormatType = FormatType.Numeric;
         gridColumn9.FieldName = "VIncome";
         gridColumn9.Name = "gridColumn9";
         gridColumn9.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Sum, "VIncome", "{0:0.00}")});
         gridColumn9.Visible = true;
         gridColumn9.VisibleIndex = 6;
         gridColumn9.Width = 120;
         //
         // theTabs
         //
         theTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         theTabs.Location = new Point(0, 69);
         theTabs.Name = "theTabs";
         theTabs.SelectedTabPage = theTabSheets;
         theTabs.Size = new Size(1142, 597);
         theTabs.TabIndex = 10;
         theTabs.TabPages.AddRange(new XtraTabPage[] {
            theTabSheets,
            theTabOtherSummary});
         //
         // theTabSheets
         //
         theTabSheets.Controls.Add(theList);
         theTabSheets.Name = "theTabSheets";
         theTabSheets.Size = new Size(1136, 569);
         theTabSheets.Text = "Список сведений";
         //
         // theTabOtherSummary
         //
         theTabOtherSummary.Controls.Add(theOtherSummary);
         theTabOtherSummary.Name = "theTabOtherSummary";
         theTabOtherSummary.Size = new Size(1136, 569);
         theTabOtherSummary.Text = "Прочие итоговые данные";
         //
         // theOtherSummary
         //
         theOtherSummary.AllowNavigation = false;
         theOtherSummary.AllowWebBrowserDrop = false;
         theOtherSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         theOtherSummary.IsWebBrowserContextMenuEnabled = false;
         theOtherSummary.Location = new Point(3, 3);
         theOtherSummary.MinimumSize = new Size(20, 20);
         theOtherSummary.Name = "theOtherSummary";
         theOtherSummary.Size = new Size(1130, 563);
         theOtherSummary.TabIndex = 1;
         theOtherSummary.WebBrowserShortcutsEnabled = false;
         //
         // ReestrBox
         //
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(theTabs);
         Controls.Add(labelControl3);
         Controls.Add(theRecalc);
         Name = "ReestrBox";
         Size = new Size(1142, 666);
         ((ISupportInitialize)theList).EndInit();
         ((ISupportInitialize)theListView).EndInit();
         ((ISupportInitialize)theTabs).EndInit();
         theTabs.ResumeLayout(false);
         theTabSheets.ResumeLayout(false);
         theTabOtherSummary.ResumeLayout(false);
         ResumeLayout(false);
      }

   }

}
