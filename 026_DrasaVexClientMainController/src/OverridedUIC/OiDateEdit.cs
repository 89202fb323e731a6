/*
 * Editor subclass that turns on the DevExpress DateEdit smart mouse-wheel option.
 */
namespace DrasaVex.Client.Main.Controller.OverridedUIC
{
    public class OiDateEdit:DevExpress.XtraEditors.DateEdit
    {
        protected override bool AllowSmartMouseWheel => true;
    }
}
