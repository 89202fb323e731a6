// Stand-in for DevExpress WinForms (DevExpress.Utils.Text): measuring text as GDI+ draws it.
using System.Drawing;

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static Size GetStringSize(Graphics g, string text, Font font) => Size.Ceiling(g.MeasureString(text ?? "", font));
    }
}
