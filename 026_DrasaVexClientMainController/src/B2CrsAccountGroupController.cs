/*
 * Creates a CrsGroupControl for a B2CrsAccountGroup model and links the two through a binding that
 * carries the model's report and part ids. The binding is registered in the shared
 * B2BindingContainer and subscribed to events before the control is returned. Each call replaces
 * the model and control held in fields.
 */
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller
{
    public class B2CrsAccountGroupController
    {
        private B2CrsAccountGroup _model;

        private CrsGroupControl _resUc;

        public CrsGroupControl Execute(B2CrsAccountGroup reportPartGroup)
        {
            _model = reportPartGroup;

            _resUc  = new CrsGroupControl();

            B2CrsAccountGroupBinding reportPartGroupBinding = new B2CrsAccountGroupBinding(_model, _resUc, _model.ReportId, _model.ReportPartId)
            {
                B2ControlType = _model.Type,
                UiControlType = _resUc.GetType().ToString()
            };
            B2BindingContainer.Instance.Register(reportPartGroupBinding);
            reportPartGroupBinding.SubscribeToEvents();

            return _resUc;
        }
    }
}
