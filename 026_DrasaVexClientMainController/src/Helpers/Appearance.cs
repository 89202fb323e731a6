/*
 * Shared error appearance: white text on a light-coral to red forward-diagonal gradient, with an
 * empty border colour.
 */
using DevExpress.Utils;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrasaVex.Client.Main.Controller.Helpers
{
    public class Appearance
    {
        public static AppearanceDefault AppearanceError = new AppearanceDefault(Color.White, Color.LightCoral, Color.Empty, Color.Red,
            LinearGradientMode.ForwardDiagonal);
    }
}
