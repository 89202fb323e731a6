/*
 * Resolves document and list glyphs. Document images are fetched through ResourceImagesCache by a
 * resource name built from status, size and a white-variant flag, while empty and error-level
 * glyphs are delegated to OiImages. Both ErrorLevel entry points share one translation, in which
 * Info becomes Success or None depending on a flag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.UiStandard;
using DrasaVex.Client.UserInterface;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Common {
  [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias")]
  public static class B2Images {
    public static Image EmptyImage(EnImageSize aSize) {
      return OiImages.EmptyImage(aSize);
    }

    /// <summary>
    /// Builds a name of the form Doc_[W]&lt;Color&gt;_&lt;size&gt;a that must match a bitmap
    /// resource key; for example, InWorking at x24 with the White flag gives Doc_WRed_24a.
    /// </summary>
    public static Image GetDocImage(EnDocStatus aDocStatus, EnImageSize aSize, EnImageFlags aFlags) {
      
      string name;
      // Only the White bit is tested; any other bits in aFlags have no effect on the name.
      bool white = ((aFlags & EnImageFlags.White) != 0);
      name = "Doc_";
      if(white) {
        name += "W";
      }
      switch(aDocStatus) {
        case EnDocStatus.InWorking: name += "Red_"; break;
        case EnDocStatus.Completed: name += "Green_"; break;
        case EnDocStatus.Delivered: name += "Blue_"; break;
        case EnDocStatus.Archived: name += "Arch_"; break;
        // None and any unlisted status fall to the gray image.
        default: name += "Gray_"; break;
      }
      switch(aSize) {
        case EnImageSize.x16: name += "16a"; break;
        case EnImageSize.x24: name += "24a"; break;
        // Every size other than x16 and x24 resolves to the 32a image.
        default: name += "32a"; break;
      }
      return ResourceImagesCache.GetBitmap(name);
    }

    /// <summary>
    /// An empty slot uses the gray document image, because None reaches the default status branch.
    /// </summary>
    public static Image GetEmptyDocSlotImage(EnImageSize aSize, EnImageFlags aFlags) {
      return GetDocImage(EnDocStatus.None, aSize, aFlags);
    }

    public static Image GetErrorLevelInListsImage(UiErrorLevel aErrorLevel) {
      switch(aErrorLevel) {
        case UiErrorLevel.Success: return OiImages.GetInListsImage(OiListGlyph.OK);
        case UiErrorLevel.Warning: return OiImages.GetInListsImage(OiListGlyph.Warning);
        case UiErrorLevel.Error: return OiImages.GetInListsImage(OiListGlyph.Error);
        case UiErrorLevel.Critical: return OiImages.GetInListsImage(OiListGlyph.Critical);
        case UiErrorLevel.Fatal: return OiImages.GetInListsImage(OiListGlyph.Fatal);
        // None and unlisted levels have no glyph and yield null, so callers get no image for them.
        default: return null;
      }
    }

    public static Image GetErrorLevelInListsImage(ErrorLevel aErrorLevel, bool aSuccessImageFor0) {
      switch(aErrorLevel) {
        // Info with aSuccessImageFor0 false maps to None and therefore returns null.
        case ErrorLevel.Info: return GetErrorLevelInListsImage(aSuccessImageFor0 ? UiErrorLevel.Success : UiErrorLevel.None);
        case ErrorLevel.Warning: return GetErrorLevelInListsImage(UiErrorLevel.Warning);
        case ErrorLevel.Error: return GetErrorLevelInListsImage(UiErrorLevel.Error);
        case ErrorLevel.Critical: return GetErrorLevelInListsImage(UiErrorLevel.Critical);
        case ErrorLevel.Fatal: return GetErrorLevelInListsImage(UiErrorLevel.Fatal);
        default: return null;
      }
    }
    /// <summary>
    /// Same Info-to-Success-or-None translation as the image overload, returning the level instead
    /// of a glyph; unlisted values become None.
    /// </summary>
    public static UiErrorLevel ToUiErrorLevel(ErrorLevel aErrorLevel, bool aSuccessImageFor0) {
      switch(aErrorLevel) {
        case ErrorLevel.Info: return aSuccessImageFor0 ? UiErrorLevel.Success : UiErrorLevel.None;
        case ErrorLevel.Warning: return UiErrorLevel.Warning;
        case ErrorLevel.Error: return UiErrorLevel.Error;
        case ErrorLevel.Critical: return UiErrorLevel.Critical;
        case ErrorLevel.Fatal: return UiErrorLevel.Fatal;
        default: return UiErrorLevel.None;
      }
    }
  }
}
