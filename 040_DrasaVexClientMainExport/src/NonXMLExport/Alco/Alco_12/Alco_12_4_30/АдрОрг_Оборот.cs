/*
 * Writes an address element under the tag АдрОрг, reusing the ТипАдрес output unchanged; initThis
 * only defers to the base.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    class АдрОрг_Оборот : ТипАдрес
    {
      protected override void initThis(ExportData exportData)
      {
        base.initThis(exportData);
      }

      protected override string TagName
      {
        get { return "АдрОрг"; }
      }
    }
}
