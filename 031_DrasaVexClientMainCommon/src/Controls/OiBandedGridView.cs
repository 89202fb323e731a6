/*
 * Shows a banded grid view set up as a read-only display table and adds stock context-menu entries
 * that export the table to Excel, CSV, text, HTML, PDF or RTF, open it straight in Excel, or print
 * it. A right click goes through DoShowGridMenu, which combines the user menu handlers with
 * AddOiStockMenus_ExportTable in the order chosen by XShowOiStockPopups. Each export entry passes
 * through DoGridViewExport, which asks for a file name and then runs the matching export call.
 * Excel exports also set IsExcelExporting while they run. A registrator class makes the view
 * available to the grid under the name OiBandedGridView.
 */
using System;
using System.Diagnostics;
using System.IO;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.UserInterface;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;
using DevExpress.Utils;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Main.Common.Controls
{
    public class OiBandedGridView : BandedGridView
    {
        /// <summary>
        /// True only while DoExportToXlsx is running an Excel export, so code called during that
        /// export can check it. It is false after construction and is restored once the export
        /// ends.
        /// </summary>
        public bool IsExcelExporting { get; protected set; }

        /// <summary>
        /// Инициализация.
        /// </summary>
        public OiBandedGridView()
            : base()
        {
            // Makes the view a read-only table: no in-place editing; no user filtering, grouping,
            // sorting or quick hiding of columns; and none of the built-in column, footer or group
            // panel menus.
            OptionsBehavior.Editable = false;
            OptionsBehavior.ReadOnly = true;
            OptionsCustomization.AllowFilter = false;
            OptionsCustomization.AllowGroup = false;
            OptionsCustomization.AllowQuickHideColumns = false;
            OptionsCustomization.AllowSort = false;
            OptionsMenu.EnableColumnMenu = false;
            OptionsMenu.EnableFooterMenu = false;
            OptionsMenu.EnableGroupPanelMenu = false;
            OptionsMenu.ShowAutoFilterRowItem = false;
            OptionsSelection.EnableAppearanceFocusedCell = false;
            OptionsSelection.EnableAppearanceHideSelection = false;
            // Columns keep their own widths instead of stretching to fill the grid, while header
            // heights grow so that wrapped captions fit.
            OptionsView.ColumnAutoWidth = false;
            OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            OptionsView.ShowFooter = false;
            OptionsView.ShowGroupPanel = false;
            // Grid lines use the system light control colour; the UseBackColor flags are what make
            // these colours take effect.
            Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            Appearance.HorzLine.Options.UseBackColor = true;
            Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            Appearance.VertLine.Options.UseBackColor = true;
            // Column and band captions are centred both ways and wrapped, which works with the
            // automatic header height set above.
            Appearance.HeaderPanel.Options.UseTextOptions = true;
            Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Center;
            Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
            Appearance.BandPanel.Options.UseTextOptions = true;
            Appearance.BandPanel.TextOptions.HAlignment = HorzAlignment.Center;
            Appearance.BandPanel.TextOptions.VAlignment = VertAlignment.Center;
            Appearance.BandPanel.TextOptions.WordWrap = WordWrap.Wrap;
            IsExcelExporting = false;
        }

        /// <summary>
        /// Used by the registrator so the view is created already attached to its grid control.
        /// </summary>
        public OiBandedGridView(DevExpress.XtraGrid.GridControl aOwnerGrid) : this()
        {
            this.SetGridControl(aOwnerGrid);
        }

        /// <summary>
        /// Supplies the Oi column collection in place of the default one whenever the view builds
        /// its columns.
        /// </summary>
        protected override GridColumnCollection CreateColumnCollection()
        {
            return new OiBandedGridColumnCollection(this);
        }

        /// <summary>
        /// Создание коллекции заглавий
        /// </summary>
        protected override GridBandCollection CreateBands()
        {
            return new OiBandedGridBandCollection(this, null);
        }

        /// <summary>
        /// Добавлять ли, и как именно, стандартные пункты в выпадающие меню (перед/после пользовательских пунктов).
        /// </summary>
        [XtraSerializableProperty]
        [Description("Добавлять ли, и как именно, стандартные пункты от Acme в выпадающие меню (перед/после пользовательских пунктов).")]
        [DefaultValue(OiGridStockPopup.DontAdd)]
        public OiGridStockPopup XShowOiStockPopups { get; set; }

        /// <summary>
        /// Отображение меню
        /// </summary>
        /// <param name="e">GridMenuEventArgs</param>
        /// <returns>Успешность отображения</returns>
        protected override bool DoShowGridMenu(GridMenuEventArgs e)
        {
            // Отображение меню
            bool vResult = false;
            // In AddToEnd mode the user handlers fill the menu first and the stock entries are
            // appended after them. vResult records that the events were already raised, so they
            // are not raised a second time below.
            if (this.XShowOiStockPopups == OiGridStockPopup.AddToEnd)
            {
                this.RaisePopupMenuShowing(e);
                this.RaiseShowGridMenu(e);
                vResult = true;
            }
            // For any mode other than DontAdd, stock entries are added only when the click landed
            // on row content. Clicks on headers, bands or other areas get no export entries.
            if (this.XShowOiStockPopups != OiGridStockPopup.DontAdd)
            {
                bool vIsGridContentClick = false;
                switch (e.HitInfo.HitTest)
                {
                    case GridHitTest.EmptyRow:
                    case GridHitTest.RowCell:
                    case GridHitTest.RowPreview:
                        vIsGridContentClick = true;
                        break;
                }
                if (vIsGridContentClick)
                {
                    // There may be no menu for the clicked area yet, so an empty GridViewMenu is
                    // created to hold the stock entries.
                    if (e.Menu == null)
                        e.Menu = new GridViewMenu(this);
                    // A separator is requested only when the menu already has items, for example
                    // after user handlers ran in AddToEnd mode.
                    this.AddOiStockMenus_ExportTable(e.Menu, e.Menu.Items.Count > 0);
                }
            }
            // In every mode except AddToEnd the events are raised here, after any stock entries
            // were added, so user handlers see those entries and can change the menu or clear
            // e.Allow.
            if (!vResult)
            {
                this.RaisePopupMenuShowing(e);
                this.RaiseShowGridMenu(e);
                vResult = true;
            }
            // Nothing is shown when there is no menu, a handler cleared e.Allow, or the menu ended
            // up empty; the method then just returns e.Allow.
            if (e.Menu == null || !e.Allow || e.Menu.Items.Count == 0)
                return e.Allow;
            e.Menu.Show(e.Point);
            return true;
        }

        /// <summary>
        /// Adds the export and print entries to aParentMenu. aBeginGroup starts a new group before
        /// the first entry, and aCompactWithSubMenus packs all seven exports under one submenu and
        /// leaves out the print entry.
        /// </summary>
        public void AddOiStockMenus_ExportTable(DXSubMenuItem aParentMenu, bool aBeginGroup = false, bool aCompactWithSubMenus = false)
        {
            if (aCompactWithSubMenus)
            {
                DXSubMenuItem vSubMenu;
                vSubMenu = new DXSubMenuItem("Выгрузить таблицу") { BeginGroup = aBeginGroup };
                aParentMenu.Items.Add(vSubMenu);
                vSubMenu.Items.Add(new DXMenuItem("В файл Excel (.xlsx)", GridView_ExportToExcel));
                vSubMenu.Items.Add(new DXMenuItem("Открыть в Excel", GridView_OpenInExcel));
                vSubMenu.Items.Add(new DXMenuItem("Выгрузить в файл CSV", GridView_ExportToCsv));
                vSubMenu.Items.Add(new DXMenuItem("В текстовый файл", GridView_ExportToTxt));
                vSubMenu.Items.Add(new DXMenuItem("В файл HTML", GridView_ExportToHtml));
                vSubMenu.Items.Add(new DXMenuItem("В файл PDF", GridView_ExportToPdf));
                vSubMenu.Items.Add(new DXMenuItem("В файл RTF", GridView_ExportToRtf));
            }
            else
            {
                // In the expanded layout the three most used exports stay at top level, the other
                // four go into a submenu, and a print entry follows that is disabled when the grid
                // control reports printing as unavailable.
                aParentMenu.Items.Add(new DXMenuItem("Выгрузить таблицу в файл Excel", GridView_ExportToExcel) { BeginGroup = aBeginGroup });
                aParentMenu.Items.Add(new DXMenuItem("Открыть таблицу в Excel", GridView_OpenInExcel));
                aParentMenu.Items.Add(new DXMenuItem("Выгрузить таблицу в файл CSV", GridView_ExportToCsv));
                {    
                    // BeginGroup is also applied to this submenu and to the print entry, so with
                    // aBeginGroup set each of them starts its own group as well.
                    var vSubMenu = new DXSubMenuItem("Выгрузить в другие форматы") { BeginGroup = aBeginGroup };
                    aParentMenu.Items.Add(vSubMenu);
                    vSubMenu.Items.Add(new DXMenuItem("В текстовый файл", GridView_ExportToTxt));
                    vSubMenu.Items.Add(new DXMenuItem("В файл HTML", GridView_ExportToHtml));
                    vSubMenu.Items.Add(new DXMenuItem("В файл PDF", GridView_ExportToPdf));
                    vSubMenu.Items.Add(new DXMenuItem("В файл RTF", GridView_ExportToRtf));
                }
                aParentMenu.Items.Add(new DXMenuItem("Печать таблицы...", GridView_Print) { BeginGroup = aBeginGroup, Enabled = this.GridControl.IsPrintingAvailable });
            }
        }

        /// <summary>
        /// Fills in defaults derived from the extension, asks for a target file and passes the
        /// chosen path to aExportAction. For "pdf" with no other arguments the mask becomes
        /// "*.pdf", the filter reads "&lt;files name&gt; (*.pdf)|*.pdf|Все файлы|*", and the
        /// suggested name is "Таблица.pdf".
        /// </summary>
        private void DoGridViewExport(Action<string> aExportAction, string aExtension, string aFormatName = null, string aMask = null, string aFilesOfFormatName = null)
        {
            if (Stuff.IsNullOrEmpty(aFormatName))
                aFormatName = Stuff.XToUpper(aExtension);
            if (Stuff.IsNullOrEmpty(aMask))
                aMask = "*." + aExtension;
            if (Stuff.IsNullOrEmpty(aFilesOfFormatName))
                aFilesOfFormatName = "Файлы " + aFormatName;
            string vFileName = OiDialogs.AskFileNameForSaving("Укажите папку и имя файла для сохранения в формате "+ aFormatName, aFilesOfFormatName+" ("+aMask+")|"+aMask+"|Все файлы|*", "Таблица."+aExtension, "OiGridExport");
            // A null or empty file name ends the method without calling aExportAction.
            if (Stuff.IsNullOrEmpty(vFileName))
                return;
            Stuff.SafeIO(()=> {
                aExportAction(vFileName);
            }, true);
        }

        private void GridView_ExportToExcel(object sender, EventArgs e)
        {
            // Excel goes through DoExportToXlsx so that IsExcelExporting is set, and it gets its
            // own filter caption instead of one built from the extension.
            DoGridViewExport((x) => this.DoExportToXlsx(x), "xlsx", null, null, "Файлы Excel" );
        }

        private void GridView_ExportToCsv(object sender, EventArgs e)
        {
            DoGridViewExport((x) => this.ExportToCsv(x), "csv");
        }

        private void GridView_ExportToHtml(object sender, EventArgs e)
        {
            DoGridViewExport((x) => this.ExportToHtml(x), "html");
        }

        private void GridView_ExportToPdf(object sender, EventArgs e)
        {
            DoGridViewExport((x) => this.ExportToPdf(x), "pdf");
        }

        private void GridView_ExportToRtf(object sender, EventArgs e)
        {
            DoGridViewExport((x) => this.ExportToRtf(x), "rtf");
        }

        private void GridView_ExportToTxt(object sender, EventArgs e)
        {
            // Text export keeps the txt extension but overrides the filter caption.
            DoGridViewExport((x) => this.ExportToText(x), "txt", null, null, "Текстовые файлы");
        }

        private void GridView_OpenInExcel(object sender, EventArgs e)
        {
            Stuff.SafeIO(()=> { this.IntOpenInExcel(); }, true);
        }

        private void IntOpenInExcel()
        {
            // GetTempFileName creates a unique empty file. Appending .xlsx gives a new path whose
            // extension lets Process.Start open the export in the application associated with
            // spreadsheets.
            string vFilename = Path.GetTempFileName();
            if (Stuff.NotNullOrEmpty(vFilename))
            {
                vFilename += ".xlsx";
                this.DoExportToXlsx(vFilename);
                Process.Start(vFilename);
            }
        }

        /// <summary>
        /// The previous flag value is restored in finally, so the flag is reset even if
        /// ExportToXlsx throws, and a nested call does not clear it early.
        /// </summary>
        private void DoExportToXlsx(string aFileName)
        {
            var vOldValue = this.IsExcelExporting;
            this.IsExcelExporting = true;
            try
            {
                this.ExportToXlsx(aFileName);
            }
            finally
            {
                this.IsExcelExporting = vOldValue;
            }
        }

        private void GridView_Print(object sender, EventArgs e)
        {
            this.ShowPrintPreview();
        }

        protected override void RaisePrintInitialize(PrintInitializeEventArgs e)
        {
            // Landscape is set before the base class raises the event, so PrintInitialize handlers
            // still run afterwards and can change it.
            DevExpress.XtraPrinting.PrintingSystemBase vPrintingSystemBase = e.PrintingSystem as DevExpress.XtraPrinting.PrintingSystemBase;
            vPrintingSystemBase.PageSettings.Landscape = true;
            base.RaisePrintInitialize(e);
        }
    }

    /// <summary>
    /// Класс, регистрирующий развиваемый на основе DevExpress.XtraGrid.Views.Grid.GridView класс
    /// </summary>
    class OiBandedGridViewInfoRegistrator : BandedGridInfoRegistrator
    {
        /// <summary>
        /// Получить Имя развиваемого на основе GridView класса
        /// </summary>
        public override string ViewName { get { return "OiBandedGridView"; } }

        /// <summary>
        /// Инициализировать класс, регистрирующий OiBandedGridView
        /// </summary>
        public override BaseView CreateView(DevExpress.XtraGrid.GridControl aOwnerGrid)
        {
            // Creates the view already bound to the grid control passed in.
            return new OiBandedGridView(aOwnerGrid);
        }
    }
}
