namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /* Класс "00X_KPPRus" ("КПП представлителя финнасовой организации") 
     * По структуре и по тэгам соответствует классу "KPPRus_Type2009" модуля Export
     */
    // 00X_KPPRus
    public class KPPRus : TextOnlyStringer
    {
    }
}
