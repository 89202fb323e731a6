/*
 * Creates the PFR custom box editor by loading its control type from the DrasaVex.Client.Main.Pfr
 * assembly at runtime and sizing it to fill its host. Through IPfrCustomBoxControl it copies the
 * document id, codes, XML node, read-only state and owning form onto the editor. A binding that
 * links the model, the control and the part's B2ReportPfrPartBinding is subscribed and registered.
 * The control is also handed to the form's PfrSide when one exists.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.ViewModel.Pfr;
using B2Model = DrasaVex.Client.Main.ViewModel.Pfr.B2PfrCustomBox;

namespace DrasaVex.Client.Main.Controller
{
    public class B2PfrCustomBoxController
    {
        public XtraUserControl Execute(B2Model aB2Model, FormDocument aForm, PfrCustomBoxParams aParams)
        {
            XtraUserControl pfrCustomBoxControl = CreatePfrCustomBoxControl();
            // The created type must implement IPfrCustomBoxControl; otherwise this as-cast yields
            // null and the first property assignment below throws NullReferenceException.
            var pfrCustomBoxControlModule = pfrCustomBoxControl as IPfrCustomBoxControl;

            // экранная форма
            pfrCustomBoxControl.Location = new System.Drawing.Point(0, 0);
            pfrCustomBoxControl.Name = "pfrCustomBoxControl1";
            pfrCustomBoxControl.Size = new System.Drawing.Size(341, 224);
            pfrCustomBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            pfrCustomBoxControl.TabIndex = 0;

            // привязки
            pfrCustomBoxControlModule.DocId = aParams.DocId;
            pfrCustomBoxControlModule.Code = aParams.Code;
            pfrCustomBoxControlModule.PageCode = aParams.PageCode;
            pfrCustomBoxControlModule.XmlNode = aParams.XmlNode;
            pfrCustomBoxControlModule.ReadOnly = aB2Model.IsReadOnly;
            // aForm must implement IFormDocument2 and aParams.PartBinding must be a
            // B2ReportPfrPartBinding, or these casts throw InvalidCastException.
            pfrCustomBoxControlModule.DocEditor = (IFormDocument2)aForm;

            var binding = new B2PfrCustomBoxBinding(aB2Model, pfrCustomBoxControlModule, aB2Model.ReportId, aB2Model.ReportPartId, (B2ReportPfrPartBinding)aParams.PartBinding)
            {
                B2ControlType = aB2Model.Type,
                UiControlType = pfrCustomBoxControlModule.GetType().ToString()
            };

            binding.SubscribeToEvents();

            B2BindingContainer.Instance.Register(binding);

            // регистрируем в PfrSide
            if (aForm.PfrSide != null)
            {
                // Code and PageCode are passed with the control, and a form whose PfrSide is null
                // skips this step.
                aForm.PfrSide.RegisterControl(aParams.Code, aParams.PageCode, pfrCustomBoxControlModule);
            }

            return pfrCustomBoxControl;
        }

        private static XtraUserControl CreatePfrCustomBoxControl()
        {
            // CreateInstance returns an ObjectHandle, and Unwrap gives the instance. An object
            // that is not an XtraUserControl becomes null and leads to InvalidOperationException.
            var controlHandle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr", "DrasaVex.Client.Main.Pfr.Volume.PfrCustomBoxControl");
            var control = controlHandle.Unwrap() as XtraUserControl;

            if (control == null)
            {
                throw new InvalidOperationException("Не удается создать элемент PfrCustomBox.");
            }

            return control;
        }
    }
}
