/*
 * Creates the PFR volume editor by loading its control type from the DrasaVex.Client.Main.Pfr
 * assembly at runtime. It fills its host and receives the document id, codes, volume code, part
 * name and hint, owning form and read-only state through IPfrVolumeControl. A binding that carries
 * the part name and hint and links to the part's B2ReportPfrPartBinding is subscribed and
 * registered. The control is handed to the form's PfrSide when one exists.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.ViewModel.Pfr;
using B2Model = DrasaVex.Client.Main.ViewModel.Pfr.B2PfrVolume;

namespace DrasaVex.Client.Main.Controller
{
    public class B2PfrVolumeController
    {
        public XtraUserControl Execute(B2Model aB2Model, FormDocument aForm, PfrVolumeParams aParams)
        {
            XtraUserControl pfrVolumeControl = CreatePfrVolumeControl();
            // The created type must implement IPfrVolumeControl; otherwise this as-cast yields
            // null and the first property assignment below throws NullReferenceException.
            var pfrVolumeControlModule = pfrVolumeControl as IPfrVolumeControl;

            // экранная форма
            pfrVolumeControl.Location = new System.Drawing.Point(0, 0);
            pfrVolumeControl.Name = "pfrVolumeControl1";
            pfrVolumeControl.Size = new System.Drawing.Size(341, 224);
            pfrVolumeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            pfrVolumeControl.TabIndex = 0;

            // привязки
            pfrVolumeControlModule.DocId = aParams.DocId;
            pfrVolumeControlModule.Code = aParams.Code;
            pfrVolumeControlModule.PageCode = aParams.PageCode;
            pfrVolumeControlModule.VolumeCode = aParams.VolumeCode;
            pfrVolumeControlModule.PartName = aB2Model.PartName;
            pfrVolumeControlModule.PartHint = aB2Model.PartHint;
            // aForm must implement IFormDocument2 and aParams.PartBinding must be a
            // B2ReportPfrPartBinding, or these casts throw InvalidCastException.
            pfrVolumeControlModule.DocEditor = (IFormDocument2)aForm;
            pfrVolumeControlModule.ReadOnly = aB2Model.IsReadOnly;

            var binding = new B2PfrVolumeBinding(aB2Model, pfrVolumeControlModule, aB2Model.ReportId, aB2Model.ReportPartId, (B2ReportPfrPartBinding)aParams.PartBinding)
            {
                B2ControlType = aB2Model.Type,
                UiControlType = pfrVolumeControlModule.GetType().ToString(),
                PartName = aB2Model.PartName,
                PartHint = aB2Model.PartHint
            };
            binding.SubscribeToEvents();

            B2BindingContainer.Instance.Register(binding);

            // регистрируем в PfrSide
            if (aForm.PfrSide != null)
            {
                // Code and PageCode are passed with the control, and a form whose PfrSide is null
                // skips this step.
                aForm.PfrSide.RegisterControl(aParams.Code, aParams.PageCode, pfrVolumeControlModule);
            }

            return pfrVolumeControl;
        }

        private static XtraUserControl CreatePfrVolumeControl()
        {
            // Unwrap gives the created instance. An object that is not an XtraUserControl becomes
            // null and leads to InvalidOperationException.
            var controlHandle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr", "DrasaVex.Client.Main.Pfr.Volume.PfrVolumeControl");
            var control = controlHandle.Unwrap() as XtraUserControl;

            if (control == null)
            {
                throw new InvalidOperationException("Не удается создать редактор раздела персонифицированного учета.");
            }

            return control;
        }
    }
}
