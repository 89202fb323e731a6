/*
 * Each constant's name equals its value, so the reader refers to an attribute as XmlAtt plus its
 * name, and a misspelling fails to compile rather than matching no attribute. The set covers the
 * file, report period, correction, organisation and person-name attributes.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
    /// <summary>Names of the attributes the mass import reads from a tax-form file.</summary>
    internal static class XmlAtt
    {
        public const string ВерсФорм = "ВерсФорм";
        public const string ИдФайл = "ИдФайл";
        public const string КНД = "КНД";
        public const string ОтчетГод = "ОтчетГод";
        public const string Период = "Период";
        public const string НомКорр = "НомКорр";
        public const string ОКТМО = "ОКТМО";
        public const string ОКАТО = "ОКАТО";
        public const string НаимОрг = "НаимОрг";
        public const string ИННЮЛ = "ИННЮЛ";
        public const string КПП = "КПП";
        public const string ИННФЛ = "ИННФЛ";
        public const string Фамилия = "Фамилия";
        public const string Имя = "Имя";
        public const string Отчество = "Отчество";
    }
}
