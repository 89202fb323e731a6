using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Main.Common.Controls
{
  // Собственный аналог Grid View.
  // Основное предназначение - работа с ГридВью в ОМ B2Next.
  public class OiGridView : GridView
  {
    // Стадартный конструктор
    public OiGridView(GridControl aOwnerGrid) 
      : this()
    {
      // Chained through the parameterless constructor so that the read-only and appearance
      // defaults are applied before the view is bound to its grid.
      SetGridControl(aOwnerGrid);
    }

    // Стандартный конструктор
    public OiGridView()
      : base()
    {
      // Читать только, и не давать редактировать в гриде
      OptionsBehavior.Editable = false;
      // The grid is display-only: no cell editing, no user filter, grouping, sorting or column
      // hiding, and no column, footer or group panel menus.
      OptionsBehavior.ReadOnly = true;

      // Запрещаем всякое перетаскивание столбцов и другие еще излишества... 
      OptionsCustomization.AllowFilter = false;
      OptionsCustomization.AllowGroup = false;
      OptionsCustomization.AllowQuickHideColumns = false;
      OptionsCustomization.AllowSort = false;

      // Убираем ненужные(в B2Next) всплывающие меню
      OptionsMenu.EnableColumnMenu = false;
      OptionsMenu.EnableFooterMenu = false;
      OptionsMenu.EnableGroupPanelMenu = false;
      OptionsMenu.ShowAutoFilterRowItem = false;

      // Убираем лишний функционал, вроде Автолейаут-строки 
      OptionsSelection.EnableAppearanceFocusedCell = false;
      OptionsSelection.EnableAppearanceHideSelection = false;

      // Настраиваем ширину столбцов, высоту заголовков, подвал и панель группировки
      OptionsView.ColumnAutoWidth = false;
      // Header height grows with the wrapped caption text set below, since columns keep their
      // fixed widths.
      OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
      OptionsView.ShowFooter = false;
      OptionsView.ShowGroupPanel = false;

      // Конкретизируем цвет линии(ну, чтоб 100% было светло-серое...) 
      Appearance.HorzLine.BackColor = SystemColors.ControlLight;
      Appearance.HorzLine.Options.UseBackColor = true;

      Appearance.VertLine.BackColor = SystemColors.ControlLight;
      Appearance.VertLine.Options.UseBackColor = true;

      // Выравнивание и перенос текста в заголовках столбцов
      Appearance.HeaderPanel.Options.UseTextOptions = true;
      Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
      Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Center;
      Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
    }

    // Перекрываем - коллекция Column-ов
    protected override GridColumnCollection CreateColumnCollection()
    {
      return new OiGridColumnCollection(this);
    }

    /// <summary>
    /// Нужно ли добавлять в обработчик стандартного меню RENBERIO правой кнопки мыши пункты "стандартных меню" RENBERIO.
    /// На данный момент это:
    ///  1) "Выгрузить таблицу в файл Excel"
    ///  2) "Открыть таблицу в Excel"
    ///  3) "Выгрузить таблицу в файл CSV"
    /// Их еще может не быть, если для обработки этих событий создан свой обработчик в представлении.
    /// Например, свой обработчик возможет вывести одинаковые пользовательские пункты перед или после стандартных пунктов 
    /// (и т.п.), т.е. получить обработку в стиле RENBERIO.
    /// </summary>
    [DefaultValue(OiGridStockPopup.DontAdd)]
    [Description("Добавлять ли, и как именно, стандартные пункты от ОИ в выпадающие меню (перед/после пользовательских пунктов).")]
    [DevExpress.Utils.Serializing.XtraSerializableProperty()]
    public OiGridStockPopup XShowOiStockPopups { get; set; }

    // Перекрываем для добавления стандартных меню RENBERIO
    protected override bool DoShowGridMenu(GridMenuEventArgs e)
    {
      // Пользовательские меню добавляем заранее - чтобы можно было перекрывать немножко в процессе...
      bool bExecAfterCustom = false;

      // Если указано стандарное добавлениев конец...
      if (XShowOiStockPopups == OiGridStockPopup.AddToEnd)
      {
        // Пользовательские меню добавляем заранее
        RaisePopupMenuShowing(e);
        // With AddToEnd the user handlers run first and may already fill e.Menu; the stock items
        // are then appended after their items.
        RaiseShowGridMenu(e);
        bExecAfterCustom = true;
      }

      // Если указано добавлять стандартные пункты...
      if (XShowOiStockPopups != OiGridStockPopup.DontAdd)
      {
        // Если пользователь нажал в одну из подходящих областей грида...
        bool bIsStockHit = false;

        // Stock export items appear only for clicks on a row indicator, row detail or group panel
        // filter button; other areas get only user items.
        switch (e.HitInfo.HitTest) 
        { 
          case GridHitTest.RowIndicator: 
          case GridHitTest.RowDetail: 
          case GridHitTest.GroupPanelColumnFilterButton:
            bIsStockHit = true;
            break;
        }

        // Если надо - добавляем свои меню в контекстное меню...
        if (bIsStockHit)
        {
          // Если меню нет - создаем, иначе - сразу добавляем
          if (e.Menu == null)
            e.Menu = new GridViewMenu(this);

          // Отделяем группой, если уже есть пункты... 
          AddOiStockMenus_ExportTable(e.Menu, e.Menu.Items.Count > 0);
        }

      }

      // Если меню еще не добавляли - делаем это сейчас
      if (!bExecAfterCustom)
      {
        // With AddToStart or any mode other than AddToEnd, the user handlers run here and see the
        // stock items already in e.Menu.
        RaisePopupMenuShowing(e);
        RaiseShowGridMenu(e);
        bExecAfterCustom = true;
      }

      //==B2NEXT - В этом месте стандартные обработчики Popup-ов не выполняются.
      //  Это значит, что свои меню можно создавать и при иных обстоятельствах - 
      //  даже в этом случае.

      // Показываем меню, если оно есть...
      if (e.Menu == null || !e.Allow || e.Menu.Items.Count == 0)
        return e.Allow;

      // Shown only when a handler left Allow set and the menu has at least one item; otherwise the
      // Allow value is returned unchanged.
      e.Menu.Show(e.Point);

      return true;
    }

    // Добавляем в родительское меню стандартные пункты от RENBERIO, или отдельное меню, или несколько.
    public void AddOiStockMenus_ExportTable(DXSubMenuItem aParentMenu, bool aBeginGroup = false, bool aCompactWithSubMenus = false)
    {
      // Компактное представление - одиночный пункт с субменю...
      if (aCompactWithSubMenus)
      {
        // Субменю
        DXSubMenuItem subMenu = new DXSubMenuItem("Выгрузить таблицу") { BeginGroup = aBeginGroup };
        // Compact form: one submenu holds every export; printing is not offered in this form.
        aParentMenu.Items.Add(subMenu);

        // В Excel (xlsx)
        subMenu.Items.Add(new DXMenuItem("В файл Excel (.xlsx)", GridView_ExportToExcel));

        // Открыть в Excel
        subMenu.Items.Add(new DXMenuItem("Открыть в Excel", GridView_OpenInExcel));

        // В CSV
        subMenu.Items.Add(new DXMenuItem("Выгрузить в файл CSV", GridView_ExportToCsv));

        // В TXT... 
        subMenu.Items.Add(new DXMenuItem("В текстовый файл", GridView_ExportToTxt));
        
        // В HTML
        subMenu.Items.Add(new DXMenuItem("В файл HTML", GridView_ExportToHtml));
                
        // В PDF
        subMenu.Items.Add(new DXMenuItem("В файл PDF", GridView_ExportToPdf));
                
        // В RTF
        subMenu.Items.Add(new DXMenuItem("В файл RTF", GridView_ExportToRtf));

      }

      // Расширенное представлени - ряд пунктов и подменюшек...
      else 
      {

        // В Excel (xlsx)
        aParentMenu.Items.Add(new DXMenuItem("Выгрузить таблицу в файл Excel", GridView_ExportToExcel) { BeginGroup = aBeginGroup });

        // Открыть в Excel
        aParentMenu.Items.Add(new DXMenuItem("Открыть таблицу в Excel", GridView_OpenInExcel));

        // В CSV
        aParentMenu.Items.Add(new DXMenuItem("Выгрузить таблицу в файл CSV", GridView_ExportToCsv));

        // Экспорт в подменюшку...
        DXSubMenuItem oExportSubMenu = new DXSubMenuItem("Выгрузить в другие форматы") { BeginGroup = aBeginGroup };
        // BeginGroup is applied to the first item, this submenu and the print item, so each starts
        // its own separator group when requested.
        aParentMenu.Items.Add(oExportSubMenu);

        // В TXT... 
        oExportSubMenu.Items.Add(new DXMenuItem("В текстовый файл", GridView_ExportToTxt));

        // В HTML
        oExportSubMenu.Items.Add(new DXMenuItem("В файл HTML", GridView_ExportToHtml));

        // В PDF
        oExportSubMenu.Items.Add(new DXMenuItem("В файл PDF", GridView_ExportToPdf));

        // В RTF
        oExportSubMenu.Items.Add(new DXMenuItem("В файл RTF", GridView_ExportToRtf));

        // Печать таблицы...
        aParentMenu.Items.Add(new DXMenuItem("Печать таблицы...", GridView_Print) { BeginGroup = aBeginGroup, Enabled = GridControl.IsPrintingAvailable });

      }

    }

    // Общая процедура экспорта на основе ФД
    private void DoGridViewExport(Action<string> aExportAction, string aExtension, string aFormatName = null, string aMask = null, string aFilesOfFormatName = null)
    {
      // Если имя формата не задано - берем из расширения...
      if (aFormatName.IsNullOrEmpty())
        aFormatName = aExtension.XToUpper();

      // Если маска не задана - берем из расширения...
      if (aMask.IsNullOrEmpty())
        aMask = "*." + aExtension;

      // Если имя типа файлов не задано - берем из имени формата...
      if (aFilesOfFormatName.IsNullOrEmpty())
        aFilesOfFormatName = "Файлы " + aFormatName;

      // Выбираем имя файла. 
      string fileName = OiDialogs.AskFileNameForSaving(
          "Укажите папку и имя файла для сохранения в формате " + aFormatName,
          aFilesOfFormatName + " (" + aMask + ")|" + aMask + "|Все файлы|*",
          "Таблица." + aExtension, "OiGridExport");

      // An empty name means the dialog was cancelled; nothing is exported.
      if (fileName.IsNullOrEmpty())
        return;

      // Сохраняем...
      Stuff.SafeIO(() => aExportAction.Invoke(fileName), true);
    }

    //
    // Стандартные пункты ОИ меню
    // 

    // Экспорт в Excel
    private void GridView_ExportToExcel(object sender, EventArgs e)
    {
      // Format name and mask come from the extension, e.g. "xlsx" gives the mask "*.xlsx" and the
      // suggested name "Таблица.xlsx"; only the file-type label is overridden here.
      DoGridViewExport(x => this.ExportToXlsx(x), "xlsx", null, null, "Файлы Excel");
    }

    // Экспорт в CSV
    private void GridView_ExportToCsv(object sender, EventArgs e)
    {
      DoGridViewExport(x => this.ExportToCsv(x), "csv");
    }

    // Экспорт в HTML
    private void GridView_ExportToHtml(object sender, EventArgs e)
    {
      DoGridViewExport(x => this.ExportToHtml(x), "html");
    }

    // Экспорт в PDF
    private void GridView_ExportToPdf(object sender, EventArgs e)
    {
      DoGridViewExport(x => this.ExportToPdf(x), "pdf");
    }

    // Экспорт в RTF
    private void GridView_ExportToRtf(object sender, EventArgs e)
    {
      DoGridViewExport(x => this.ExportToRtf(x), "rtf");
    }

    // Экспорт в TXT
    private void GridView_ExportToTxt(object sender, EventArgs e)
    {
      DoGridViewExport(x => this.ExportToText(x), "txt", null, null, "Текстовые файлы");
    }

    // Экспорт в Excel с открытием выгруженного файла
    private void GridView_OpenInExcel(object sender, EventArgs e)
    {
      // Обработка ошибок...
      Stuff.SafeIO(() => IntOpenInExcel(), true);
    }

    // Внутренняя реализация OpenInExcel
    private void IntOpenInExcel()
    {
      // Выгружаем во временный файл
      string tempFileName = Path.GetTempFileName();

      // The extension is appended, not substituted, so a temp file like "tmpA1.tmp" becomes
      // "tmpA1.tmp.xlsx" and the empty .tmp file stays in the temp folder.
      if (tempFileName.NotNullOrEmpty())
      {

        // Меняем расширение...
        tempFileName += ".xlsx";

        // Экспортим...
        ExportToXlsx(tempFileName);

        // Открываем
        Process.Start(tempFileName);
      }

    }

    // Печать
    private void GridView_Print(object sender, EventArgs e)
    {
      // Предварительный просмотр...
      ShowPrintPreview();
    }

    // Перекрываем для разных там настроек вида
    protected override void RaisePrintInitialize(PrintInitializeEventArgs e)
    {
      // The cast result is used without a null check, so any other printing system type fails here
      // with a NullReferenceException.
      PrintingSystemBase psb = e.PrintingSystem as PrintingSystemBase;

      // Ландшафт по-умолчанию
      psb.PageSettings.Landscape = true;

      // Landscape is set before the base event, so subscribers to PrintInitialize can still
      // override the orientation.
      base.RaisePrintInitialize(e);
    }

    //
    // Доступ к функциями через контроллеры...
    //

    /// <summary>
    /// Диалог "Выгрузить в Excel", все дела.
    /// </summary>
    public void AskAndExportToExcel()
    {
      // Same dialog and handling as the context menu items, exposed for callers that do not go
      // through the menu.
      DoGridViewExport(x => this.ExportToXlsx(x), "xlsx", null, null, "Файлы Excel");
    }

    /// <summary>
    /// Диалог "Выгрузить в CSV", все дела.
    /// </summary>
    public void AskAndExportToCsv()
    {
      DoGridViewExport(x => this.ExportToCsv(x), "csv");
    }

    /// <summary>
    /// Диалог "Выгрузить в HTML", все дела.
    /// </summary>
    public void AskAndExportToHtml()
    {
      DoGridViewExport(x => this.ExportToHtml(x), "html");
    }

    /// <summary>
    /// Диалог "Выгрузить в PDF", все дела.
    /// </summary>
    public void AskAndExportToPdf()
    {
      DoGridViewExport(x => this.ExportToPdf(x), "pdf");
    }

    /// <summary>
    /// Диалог "Выгрузить в RTF", все дела.
    /// </summary>
    public void AskAndExportToRtf()
    {
      DoGridViewExport(x => this.ExportToRtf(x), "rtf");
    }

    /// <summary>
    /// Диалог "Выгрузить в текстовый файл", все дела.
    /// </summary>
    public void AskAndExportToTxt()
    {
      DoGridViewExport(x => this.ExportToText(x), "txt", null, null, "Текстовые файлы");
    }

    /// <summary>
    /// Диалог "Открыть в Excel", все дела.
    /// </summary>
    public void OpenInExcel()
    {
      // Errors from exporting or starting Excel go through SafeIO here as well, not up to the
      // caller.
      Stuff.SafeIO(() => IntOpenInExcel(), true);
    }


  }

}
