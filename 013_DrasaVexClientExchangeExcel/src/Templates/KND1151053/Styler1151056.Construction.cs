using DrasaVex.Client.Exchange.Excel.ExcelReport;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    /// <summary> класс для представления стилизованой таблицы отчета КНД1151053_2023 в excel-документе
    /// </summary>
    public partial class Styler1151056
    {
        /// <summary>
        /// Number format id used for the styled cells; the existing note gives it as 164 and ten
        /// places.
        /// </summary>
        private uint numFormatID = 0x000000A4; /* 164 = 10 зн.*/ 
      public Styler1151056()
      {
      }
    };
}
