/*
 * Pairs a text string with a System.Drawing Color in one value-type record.
 */
using System;
using System.Drawing;

namespace DrasaVex.Client.Exchange.Excel.ColoredLog
{
    public struct ColoredLogItem
    {
        public String text;
        public Color color;
    }
}
