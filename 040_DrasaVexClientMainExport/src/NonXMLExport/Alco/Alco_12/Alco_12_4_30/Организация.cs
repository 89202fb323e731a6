/*
 * Builds the organization element from two sub-elements, Реквизиты_30 and ОтветЛицо, both created
 * and cached through factory from Data.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
  public class Организация : NoXMLStringerAlco30
  {
    private Реквизиты_30 реквизиты;
    protected Реквизиты_30 Реквизиты { get { return factory(ref реквизиты, Data); } }

    private ОтветЛицо ответЛицо;
    protected ОтветЛицо ОтветЛицо { get { return factory(ref ответЛицо, Data); } }

    protected override void initThis(ExportData exportData)
    {
	  base.initThis(exportData);
      // Registered after base.initThis, which receives the Data that the factory getters pass on.
      addSubElement(Реквизиты);
      addSubElement(ОтветЛицо);
    }
  }
}
