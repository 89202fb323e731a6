/*
 * Caches bitmaps and icons loaded by name from the project's resources in two static dictionaries
 * with case-insensitive keys, so "Logo" and "logo" share one entry. GetBitmap and GetIcon call
 * ResourceManager.GetObject on a first request and return the stored object after that. ClearCache
 * empties both dictionaries, so the next request loads from the resources again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface.Internal
{
    internal static class OiResourceImagesCache
    {
        private static readonly Dictionary<string, Bitmap> fBitmaps = new Dictionary<string, Bitmap>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Icon>   fIcons   = new Dictionary<string, Icon>  (StringComparer.OrdinalIgnoreCase);

        public static Bitmap GetBitmap(string aName)
        {
            // When the lookup yields null, the resource is loaded and stored. GetObject returns
            // null for an unknown name, so a missing resource is stored as null and looked up
            // again on every call.
            Bitmap bmp = fBitmaps.GetValueDef(aName);

            if (bmp == null)
            {
                bmp = GetBitmapFromResource(aName);
                fBitmaps[aName] = bmp;
            }

            return bmp;
        }

        public static Icon GetIcon(string aName)
        {
            Icon ico = fIcons.GetValueDef(aName);

            if (ico == null)
            {
                ico = GetIconFromResource(aName);
                fIcons[aName] = ico;
            }

            return ico;
        }

        public static void ClearCache()
        {
            fBitmaps.Clear();
            fIcons.Clear();
        }

        private static Bitmap GetBitmapFromResource(string aName)
        {
            object obj = Properties.Resources.ResourceManager.GetObject(aName);
            // The cast throws InvalidCastException if the resource stored under aName is not a
            // Bitmap; GetIconFromResource behaves the same way for Icon.
            return (Bitmap)obj;
        }
        
        private static Icon GetIconFromResource(string aName)
        {
            object obj = Properties.Resources.ResourceManager.GetObject(aName);
            return (Icon)obj;
        }
    }
}
