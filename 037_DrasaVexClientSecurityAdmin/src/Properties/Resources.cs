using System.Drawing;

namespace DrasaVex.Client.Security.Properties
{
    /// <summary>Images of the security forms; the image files are not in the repository, so each is a blank 16x16 placeholder.</summary>
    internal static class Resources
    {
        static Bitmap Blank() { return new Bitmap(16, 16); }
        internal static Bitmap BOPermission_16x16 { get { return Blank(); } }
        internal static Bitmap BOProductGroup_16x16 { get { return Blank(); } }
        internal static Bitmap Customer_16x16 { get { return Blank(); } }
        internal static Bitmap Role_16x16 { get { return Blank(); } }
        internal static Bitmap User_16x16 { get { return Blank(); } }
        internal static Bitmap black_sort_dec { get { return Blank(); } }
        internal static Bitmap book { get { return Blank(); } }
        internal static Bitmap building { get { return Blank(); } }
        internal static Bitmap home { get { return Blank(); } }
        internal static Bitmap people { get { return Blank(); } }
    }
}
