/*
 * Editor subclass that turns on the DevExpress ButtonEdit smart mouse-wheel option.
 */
namespace DrasaVex.Client.Main.Controller.OverridedUIC
{
    public class OiButtonEdit:DevExpress.XtraEditors.ButtonEdit
    {
        protected override bool AllowSmartMouseWheel => true;
    }
}
