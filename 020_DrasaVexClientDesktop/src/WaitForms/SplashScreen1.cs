/*
 * Builds the start-up splash window in code: a white 420×160 form with a large centred title and a
 * "loading" line docked at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSplashForm;

namespace DrasaVex.Client.Desktop.WaitForms
{
    /// <summary>Start-up splash: program name and a loading line.</summary>
    public class SplashScreen1 : SplashFormBase
    {
        public SplashScreen1()
        {
            ClientSize = new Size(420, 160);
            BackColor = Color.White;
            Controls.Add(new Label { Text = "Загрузка...", Dock = DockStyle.Bottom, Height = 30, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(new Label { Text = "Баланс-2Н", Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 24f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
