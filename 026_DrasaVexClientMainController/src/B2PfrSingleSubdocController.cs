/*
 * Creates the single sub-document editor by loading its control type from the
 * DrasaVex.Client.Main.Pfr assembly at runtime. It fills its host and receives the document id,
 * codes, volume code, sub-document type, part name and hint, read-only state and owning form
 * through ISingleSubdocControl. A binding that carries the same part name and hint and links to
 * the part's B2ReportPfrPartBinding is subscribed and registered. The control is handed to the
 * form's PfrSide when one exists.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.Domain.Enums;
using B2Model = DrasaVex.Client.Main.ViewModel.Pfr.B2PfrSingleSubdoc;

namespace DrasaVex.Client.Main.Controller
{
    public class B2PfrSingleSubdocController
    {
        public XtraUserControl Execute(B2Model aB2Model, FormDocument aForm, PfrSingleSubdocParams aParams)
        {
            XtraUserControl pfrCustomBoxControl = CreateSignleSubdocControl();
            // The local named pfrCustomBoxControl holds the single sub-document control. The
            // created type must implement ISingleSubdocControl; otherwise this as-cast yields null
            // and the next property assignment throws NullReferenceException.
            var pfrSingleSubdocControlModule = pfrCustomBoxControl as ISingleSubdocControl;

            // экранная форма
            pfrCustomBoxControl.Location = new System.Drawing.Point(0, 0);
            pfrCustomBoxControl.Name = "pfrSingleSubdocControl1";
            pfrCustomBoxControl.Size = new System.Drawing.Size(341, 224);
            pfrCustomBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            pfrCustomBoxControl.TabIndex = 0;

            // привязки
            pfrSingleSubdocControlModule.DocId = aParams.DocId;
            pfrSingleSubdocControlModule.Code = aParams.Code;
            pfrSingleSubdocControlModule.PageCode = aParams.PageCode;
            pfrSingleSubdocControlModule.VolumeCode = aParams.VolumeCode;
            // A C# enum cast does not check that the value is a defined PfrSubDocType member, so
            // any numeric value passes through.
            pfrSingleSubdocControlModule.SubDocType = (PfrSubDocType)aParams.SubDocType;
            pfrSingleSubdocControlModule.PartName = aB2Model.PartName;
            pfrSingleSubdocControlModule.PartHint = aB2Model.PartHint;
            pfrSingleSubdocControlModule.ReadOnly = aB2Model.IsReadOnly;
            // aForm must implement IFormDocument2 and aParams.PartBinding must be a
            // B2ReportPfrPartBinding, or these casts throw InvalidCastException.
            pfrSingleSubdocControlModule.DocEditor = (IFormDocument2)aForm;

            // The binding is given the same PartName and PartHint that were just set on the
            // control.
            var binding = new B2PfrSingleSubdocBinding(aB2Model, pfrSingleSubdocControlModule, aB2Model.ReportId, aB2Model.ReportPartId, (B2ReportPfrPartBinding)aParams.PartBinding)
            {
                B2ControlType = aB2Model.Type,
                UiControlType = pfrSingleSubdocControlModule.GetType().ToString(),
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
                aForm.PfrSide.RegisterControl(aParams.Code, aParams.PageCode, pfrSingleSubdocControlModule);
            }

            return pfrCustomBoxControl;
        }

        private static XtraUserControl CreateSignleSubdocControl()
        {
            // Unwrap gives the created instance. An object that is not an XtraUserControl becomes
            // null and leads to InvalidOperationException.
            var controlHandle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr", "DrasaVex.Client.Main.Pfr.Volume.SingleSubdocControl");
            var control = controlHandle.Unwrap() as XtraUserControl;

            if (control == null)
            {
                throw new InvalidOperationException("Не удается создать редактор вкладки документа персонифицированного учета.");
            }

            return control;
        }
    }
}
