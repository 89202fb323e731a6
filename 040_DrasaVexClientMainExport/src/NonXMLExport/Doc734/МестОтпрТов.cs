/*
 * Specialises МестоТип for the place of dispatch. Each override reads one fixed cell code through
 * getCellValue, so the base class's attribute list and its skip-when-ОКСМ-is-empty check both work
 * on these cells.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Xml.Serialization;

    /// <summary>
    /// Печатает сведения о месте отправления товаров
    /// </summary>
    public class МестОтпрТов : МестоТип
    {
        /// <see cref="МестоТип.ОКСМ"/>
        public override string ОКСМ
        {
            get
            {
                return getCellValue("010000800011");
            }
        }

        /// <see cref="МестоТип.КодРегион"/>
        public override string КодРегион
        {
            get
            {
                return getCellValue("010000800012");
            }
        }

        /// <see cref="МестоТип.НаселПункт"/>
        public override string НаселПункт
        {
            get
            {
                return getCellValue("010000800014");
            }
        }
    }
}
