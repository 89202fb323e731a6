/*
 * A variant of Реквизиты that writes the organization name under the attribute НаимОрг instead of
 * Наим and uses the tag Реквизиты.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    public class Реквизиты_30 : Реквизиты
    {
      protected override void fillAttribs()
      {
        AddAttrib("НаимОрг", Наим, true);
        AddAttrib("ТелОрг", ТелОрг, true);
        AddAttrib("EmailОтпр", EmailОтпр, true);
      }

      protected override string TagName
      {
        get { return "Реквизиты"; }
      }
    }
}
