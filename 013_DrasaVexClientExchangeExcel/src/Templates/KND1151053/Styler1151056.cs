/*
 * Collects custom number formats for a spreadsheet stylesheet, creating the format list on first
 * use and giving each format the next id from a counter.
 */
#region Import Directives

using TopLib = DrasaVex.Client.Main;
using DrasaVex.Client.Exchange.Excel;


using DocOpenXml = DocumentFormat.OpenXml;

using OxW = DocumentFormat.OpenXml.Wordprocessing;
using OxS = DocumentFormat.OpenXml.Spreadsheet;


#endregion

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    public partial class Styler1151056
    {
        #region Member Variables

        /// <summary>
        /// Stays null until the first format is added.
        /// </summary>
        private OxS.NumberingFormats numFormats;

        #endregion

        #region Method - addNumFormat()

        private void addNumFormat( string formatCode )
        {
            if( null == numFormats )
                numFormats = new OxS.NumberingFormats() { Count = 0u };

            // Count is raised by hand so it matches the number of appended entries.
            numFormats.Count = 1 + numFormats.Count;
            // Takes the current numFormatID and then advances it, so formats added one after
            // another get consecutive ids.
            numFormats.Append( new OxS.NumberingFormat()
            {
                NumberFormatId = numFormatID++, 
                FormatCode = formatCode
            } );
        }

        #endregion
    }
}
