/*
 * Caches bitmaps and icons loaded by name from the assembly's resources, so each name is read from
 * the ResourceManager once and the same object is returned afterwards. Keys compare ordinal
 * case-insensitively, and ClearCache empties both caches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Properties;

namespace DrasaVex.Client.Main.Common.UiStandard {
	static class ResourceImagesCache {
		public static Bitmap GetBitmap(string aName) {
			// A null from GetValueDef triggers the load-and-store path; doc_red_16a and
			// Doc_Red_16a share one entry.
			Bitmap bmp = fBitmaps.GetValueDef(aName);
			if(bmp == null) {
				bmp = GetBitmapFromResource(aName);
				fBitmaps.Add(aName, bmp);
			}
			return bmp;
		}
		public static Icon GetIcon(string aName) {
			Icon icon = fIcons.GetValueDef(aName);
			if(icon == null) {
				icon = GetIconFromResource(aName);
				fIcons.Add(aName, icon);
			}
			return icon;
		}

		public static void ClearCache() {
			fBitmaps.Clear();
			fIcons.Clear();
		}
		private static Bitmap GetBitmapFromResource(string aName) {
			object obj = Resources.ResourceManager.GetObject(aName);
			return (Bitmap)obj;
		}
		private static Icon GetIconFromResource(string aName) {
			object obj = Resources.ResourceManager.GetObject(aName);
			return (Icon)obj;
		}
		/// <summary>
		/// Bitmaps and icons are kept in separate dictionaries, so a bitmap and an icon with the
		/// same name do not collide.
		/// </summary>
		static readonly Dictionary<string, Bitmap> fBitmaps = new Dictionary<string, Bitmap>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Icon> fIcons = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);
	}
}
