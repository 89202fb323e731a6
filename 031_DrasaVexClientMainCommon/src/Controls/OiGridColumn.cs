/*
 * Makes a view's column collection create OiGridColumn instances instead of plain GridColumn,
 * through the overridden CreateColumn factory.
 */
using DevExpress.XtraGrid.Columns;


namespace DrasaVex.Client.Main.Common.Controls
{
  // Grid-столбец
  public class OiGridColumn : GridColumn
  {
    // Конструктор
    public OiGridColumn()
    {
    }

    // Перекрываем копирование свойств столбца
    protected override void Assign(GridColumn aColumn)
    {
      base.Assign(aColumn);
    }
  }

  // Коллекция grid-столбцов
  internal class OiGridColumnCollection : GridColumnCollection
  {
    // Конструктор 
    public OiGridColumnCollection(DevExpress.XtraGrid.Views.Base.ColumnView aView)
      : base(aView)
    {
    }

    // Перекрываем для изменения типа
    protected override GridColumn CreateColumn()
    {
      OiGridColumn result = new OiGridColumn();

      return result;
    }
  }
}
