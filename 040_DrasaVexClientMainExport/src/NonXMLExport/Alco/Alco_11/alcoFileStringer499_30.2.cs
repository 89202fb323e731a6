using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11 {
    /// <summary>
    ///  Генератор данных в формат  ЕГАИС 4.30 без использования  XML (вариант без ссылки)
    /// </summary>
    public partial class alcoFileStringer499_30 : alcoFileStringer499 {
        /// <summary> приведение данных к запрашиваемому типу</summary>
        protected ExportDataAlco499_30 Data { get { return _exportData as ExportDataAlco499_30; } }

        /// <summary>  заполняет DocInfoDocFormatVersion информацию по формату документа  (схему данных)</summary>
        protected override void initFormatsInfo() {
            // Binds this generator to the 4.30 schema file, type "Alk" and version "4.30". The
            // version string must match the schema that the output is checked against with the
            // classic XSD method.
            addFormatInfo("Alk_11_4_30.xsd", "Alk", "4.30", schemaCheckMethod: SchemaCheckMethod.ClassicXsd);
        }

    }
    #region Служебные классы  -Классы основы нумератора строк
    /// <summary> Базовый класс для печати Alco XML из экспортных данных   </summary>
    /// <remarks> Для этого генератора - одверсионный</remarks>
    public partial class NoXMLStringerAlco499_30 : NoXMLStringer499 {
        /// <summary> приведение данных к запрашиваемому типу</summary>
        protected ExportDataAlco499_30 Data { get { return _exportData as ExportDataAlco499_30; } }
    }
    #endregion
}
