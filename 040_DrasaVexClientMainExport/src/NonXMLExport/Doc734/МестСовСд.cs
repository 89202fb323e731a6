namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    /// <summary>
    /// Печатает сведения о месте приложения к товару сопроводительных документов
    /// </summary>
    public class МестСовСд : МестоТип
    {
        /// <see cref="МестоТип.ОКСМ"/>
        public override string ОКСМ
        {
            get
            {
                // Same layout as the departure place, with the row of cell keys shifted to start
                // at 010000800015.
                return getCellValue("010000800015");
            }
        }

        /// <see cref="МестоТип.КодРегион"/>
        public override string КодРегион
        {
            get
            {
                return getCellValue("010000800016");
            }
        }

        /// <see cref="МестоТип.НаселПункт"/>
        public override string НаселПункт
        {
            get
            {
                // As with the departure place, the key after the region code (…017) is skipped.
                return getCellValue("010000800018");
            }
        }
    }
}
