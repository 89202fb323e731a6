/*
 * Ties the view name "OiGridView" to building an OiGridView bound to the given grid, the name
 * OiGridControl requests for its default view.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;


namespace DrasaVex.Client.Main.Common.Controls
{
  // Регистратор OiGridView
  internal class OiGridViewInfoRegistrator : GridInfoRegistrator
  {
    // Имя представления
    public override string ViewName
    {
      get
      {
        return "OiGridView";
      }
    }
  
    // Создание представления для заданного Grid-а
    public override BaseView CreateView(GridControl aGrid)
    {
      return new OiGridView(aGrid);
    }
  }

}
