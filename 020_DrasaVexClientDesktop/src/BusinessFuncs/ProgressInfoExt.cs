/*
 * Describes a progress update that also carries a log line, with the line's colour and whether it
 * starts a new line.
 */
using System.Drawing;

namespace DrasaVex.Client.Desktop.BusinessFuncs
{
    public class ProgressInfoExt
    {
        public bool Reset { get; set; }
        public int Position { get; set; }
        public int Maximum { get; set; }
        public string LogText { get; set; }
        public Color LogColor {get; set; }
        public bool LogNewLine { get; set; }

        /// <summary>
        /// Defaults give no reset, a 0-to-100 bar, and empty blue text on a new line.
        /// </summary>
        public ProgressInfoExt()
        {
            Reset = false;
            Position = 0;
            Maximum = 100;

            LogText = "";
            LogColor = Color.Blue;
            LogNewLine = true;
        }
    }
}
