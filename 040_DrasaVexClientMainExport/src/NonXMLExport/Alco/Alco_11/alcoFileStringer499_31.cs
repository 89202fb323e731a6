using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11 {
    /// <summary>
    ///  Генератор данных в формат  ЕГАИС 4.31 без использования  XML (вариант без ссылки)
    /// </summary>
    public class alcoFileStringer499_31 : alcoFileStringer499 {
        /// <summary> приведение данных к запрашиваемому типу</summary>
        protected ExportDataAlco499_31 Data { get { return _exportData as ExportDataAlco499_31; } }

        /// <summary>  заполняет DocInfoDocFormatVersion информацию по формату документа  (схему данных)</summary>
        protected override void initFormatsInfo() {
            // Binds this generator to the 4.31 schema file, type "Alk" and version "4.31". The
            // result is checked against that schema with the classic XSD method.
            addFormatInfo("Alk_11_4_31.xsd", "Alk", "4.31", schemaCheckMethod: SchemaCheckMethod.ClassicXsd);
        }

    }
    #region Служебные классы  -Классы основы нумератора строк
    /// <summary> Базовый класс для печати Alco XML из экспортных данных   </summary>
    /// <remarks> Для этого генератора - одверсионный</remarks>
    public class NoXMLStringerAlco499_31 : NoXMLStringer499 {
        /// <summary> приведение данных к запрашиваемому типу</summary>
        protected ExportDataAlco499_31 Data { get { return _exportData as ExportDataAlco499_31; } }
    }
    #endregion
}
