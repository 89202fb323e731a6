/*
 * Collects text lines, each with a color, in the order they are written. Lines without a color are
 * black, and a blank line is stored as an empty string.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DrasaVex.Client.Exchange.Excel.ColoredLog
{
    public class ColoredLog
    {
        /// <summary>
        /// The field itself cannot be reassigned, but the list it holds can still be changed by
        /// callers.
        /// </summary>
        public readonly IList<ColoredLogItem> items;

        public ColoredLog()
        {
            items = new List<ColoredLogItem>();
        }

        public void writeln()
        {
            items.Add(new ColoredLogItem() { text = string.Empty, color = Color.Black });
        }

        public void writeln(string text)
        {
            items.Add(new ColoredLogItem() { text = text, color = Color.Black });
        }

        public void writeln(string text, Color color)
        {
            items.Add(new ColoredLogItem() { text = text, color = color });
        }
    }
}
