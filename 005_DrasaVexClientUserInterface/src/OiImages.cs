/*
 * Maps an image size or a list glyph to a named bitmap from OiResourceImagesCache.
 */
using System.Drawing;
using DrasaVex.Client.UserInterface.Internal;

namespace DrasaVex.Client.UserInterface
{
	public static class OiImages
	{
		/// <summary>
		/// The default branch returns the same image as x32, so any size not named here gets the
		/// 32-pixel blank.
		/// </summary>
		public static Image EmptyImage( EnImageSize aSize)
		{
			switch( aSize)
			{
				default:
					return OiResourceImagesCache.GetBitmap( @"Empty32" );
				case EnImageSize.x16:
					return OiResourceImagesCache.GetBitmap( @"Empty16" );
				case EnImageSize.x32:
					return OiResourceImagesCache.GetBitmap( @"Empty32" );
				case EnImageSize.x24:
					return OiResourceImagesCache.GetBitmap( @"Empty24" );
				case EnImageSize.x48:
					return OiResourceImagesCache.GetBitmap( @"Empty48" );
			}
		}

		/// <summary>
		/// Glyph values not named in the switch return null, so callers must allow for a missing
		/// image; Critical and Fatal share one bitmap.
		/// </summary>
		public static Image GetInListsImage( OiListGlyph aGlyph )
		{
			switch( aGlyph)
			{
				default:
				{
					return null;
				}
				case OiListGlyph.Empty:
				{
					return OiResourceImagesCache.GetBitmap( @"Empty16" );
				}
				case OiListGlyph.OK:
				{
					return OiResourceImagesCache.GetBitmap( @"ELL_OK_16a" );
				}
				case OiListGlyph.Warning:
				{
					return OiResourceImagesCache.GetBitmap( @"ELL_Warn_16a" );
				}
				case OiListGlyph.Error:
				{
					return OiResourceImagesCache.GetBitmap( @"ELL_Err_16a" );
				}
				case OiListGlyph.Critical:
				{
					return OiResourceImagesCache.GetBitmap( @"ELL_Crit_16a" );
				}
				case OiListGlyph.Fatal:
				{
					return OiResourceImagesCache.GetBitmap( @"ELL_Crit_16a" );
				}
				case OiListGlyph.Link:
				{
					return OiResourceImagesCache.GetBitmap( @"Link_16" );
				}
			}
		}
	}
}
