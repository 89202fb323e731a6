/*
 * Reads four 32×32 bitmaps from the assembly's embedded resources, loading each one by name
 * through a single shared ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace DrasaVex.Setup.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded .resources name; a missing entry makes GetObject
        /// return null, so the property yields null.
        /// </summary>
        private static readonly ResourceManager Manager = new ResourceManager("DrasaVex.Setup.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap Download_32x32 => (Bitmap)Manager.GetObject("Download_32x32");
        internal static Bitmap CheckBox_32x32 => (Bitmap)Manager.GetObject("CheckBox_32x32");
        internal static Bitmap Technology_32x32 => (Bitmap)Manager.GetObject("Technology_32x32");
        internal static Bitmap Error_32x32 => (Bitmap)Manager.GetObject("Error_32x32");
    }
}
