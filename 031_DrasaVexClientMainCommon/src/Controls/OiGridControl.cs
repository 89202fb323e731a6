/*
 * Registers OiGridView alongside the standard grid views and makes it the view every new grid gets
 * by default.
 */
using System.ComponentModel;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;


namespace DrasaVex.Client.Main.Common.Controls
{
  // Собственный аналог стандартного компонента
  [ToolboxItem(true)]
  public class OiGridControl : GridControl
  {
    // Регистрация представления 
    protected override void RegisterAvailableViewsCore(InfoCollection aCollection)
    {
      base.RegisterAvailableViewsCore(aCollection);
      aCollection.Add(new OiGridViewInfoRegistrator());
    }

    // Перекрываем для подмены вида по умолчанию
    protected override BaseView CreateDefaultView()
    {
      // This name must match the registrator's ViewName.
      return CreateView("OiGridView");
    }
  }

}
