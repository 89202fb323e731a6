/*
 * Maps error levels to text colors for list rows. The UiErrorLevel overload holds the actual RGB
 * choices. The ErrorLevel overload translates each level to its UiErrorLevel counterpart and
 * delegates to it, so every color is defined in one place.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Common {
  [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Прослойка.")]
  public static class B2Colors {
    public static Color OkOnWhite { get { return Color.FromArgb(0, 136, 0); } }
    public static Color BadOnWhite { get { return Color.FromArgb(170, 0, 0); } }
    
    /// <summary>
    /// None and any unlisted value give Color.Empty rather than a visible color. Critical and Fatal
    /// share one color.
    /// </summary>
    public static Color GetErrorTextColorInList(UiErrorLevel aErrorLevel) {
      switch(aErrorLevel) {
        case UiErrorLevel.None: return Color.Empty;
        case UiErrorLevel.Success: return OkOnWhite;
        case UiErrorLevel.Warning: return Color.FromArgb(136, 0, 85);
        case UiErrorLevel.Error: return BadOnWhite;
        case UiErrorLevel.Critical:
        case UiErrorLevel.Fatal: return Color.FromArgb(255, 64, 0);
        default: return Color.Empty;
      }
    }

    public static Color GetErrorTextColorInList(ErrorLevel aErrorLevel, bool aSuccessColorForInfo) {
      switch(aErrorLevel) {
        // Info has no color of its own. With the flag set it takes Success and yields OkOnWhite
        // (0,136,0); otherwise it takes None and gives Color.Empty.
        case ErrorLevel.Info: return GetErrorTextColorInList(aSuccessColorForInfo ? UiErrorLevel.Success : UiErrorLevel.None);
        case ErrorLevel.Warning: return GetErrorTextColorInList(UiErrorLevel.Warning);
        case ErrorLevel.Error: return GetErrorTextColorInList(UiErrorLevel.Error);
        case ErrorLevel.Critical: return GetErrorTextColorInList(UiErrorLevel.Critical);
        case ErrorLevel.Fatal: return GetErrorTextColorInList(UiErrorLevel.Fatal);
        default: return Color.Empty;
      }
    }
  }
}
