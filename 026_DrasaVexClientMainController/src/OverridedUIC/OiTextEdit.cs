/*
 * Editor subclass that turns on the DevExpress TextEdit smart mouse-wheel option.
 */
namespace DrasaVex.Client.Main.Controller.OverridedUIC
{
    public class OiTextEdit:DevExpress.XtraEditors.TextEdit
    {
        protected override bool AllowSmartMouseWheel => true;
    }
}
