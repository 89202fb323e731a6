namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /* Класс "00X_NameRus_OrganisationParty_Type" ("Название сокращенное, используемое в русском варианте"), 
     * Совпадает с классом "NameRus_OrganisationParty_Type" модуля Export, поэтому без "2009"
     */
    // 00X_NameRus_OrganisationParty_Type
    public class NameRus_OrganisationParty_Type : TextOnlyStringer
    {
        /// <summary>
        /// Overrides the tag so the element is written as NameShRus rather than under the class
        /// name.
        /// </summary>
        protected override string TagName { get { return "NameShRus"; } }
    }
}
