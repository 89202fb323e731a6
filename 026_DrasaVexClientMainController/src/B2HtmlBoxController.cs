/*
 * Creates the HtmlBox control by loading its type by name at run time, configures it from the
 * model and binding parameters, and connects it to the document form. Execute fills the
 * IHtmlBoxControl properties and registers a B2HtmlBoxBinding in the global container. When the
 * form has a PfrSide, Execute also registers the control there under its code and page code.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.ViewModel.Pfr;

namespace DrasaVex.Client.Main.Controller
{
    public class B2HtmlBoxController
    {
        /// <summary>
        /// Инициализация элемента «HtmlBox».
        /// </summary>
        /// <param name="aB2Model">Модель элемента.</param>
        /// <param name="aForm">Родительская форма документа.</param>
        /// <param name="aParams">Служебные параметры привязок.</param>
        /// <returns>Пользовательский элемент; null при неудаче.</returns>
        public XtraUserControl Execute(B2HtmlBox aB2Model, FormDocument aForm, HtmlBoxParams aParams)
        {
            // The same object serves as an XtraUserControl for layout and as an IHtmlBoxControl
            // for content.
            var result = CreateHtmlBoxControl();
            var ui = result as IHtmlBoxControl;

            result.Location = new Point(0, 0);
            result.Name = "htmlBoxControl1";
            result.Size = new Size(341, 224);
            // Dock Fill makes the fixed Location and Size only initial values.
            result.Dock = System.Windows.Forms.DockStyle.Fill;
            result.TabIndex = 0;

            ui.DocId = aParams.DocId;
            ui.Code = aParams.Code;
            ui.PageCode = aParams.PageCode;
            ui.TextNode = aParams.TextNode;
            ui.ReadOnly = aB2Model.IsReadOnly;

            // The form itself serves as the control's document editor.
            ui.DocEditor = aForm;

            // PartBinding must be a B2ReportPfrPartBinding, or this cast throws
            // InvalidCastException.
            var binding = new B2HtmlBoxBinding(aB2Model, ui, aB2Model.ReportId, aB2Model.ReportPartId, (B2ReportPfrPartBinding)aParams.PartBinding)
                          {
                              B2ControlType  = aB2Model.Type,
                              UiControlType  = ui.GetType().ToString()
                          };
            binding.SubscribeToEvents();
            B2BindingContainer.Instance.Register(binding);

            if (aForm.PfrSide != null)
            {
                aForm.PfrSide.RegisterControl(aParams.Code, aParams.PageCode, ui);
            }

            return result;
        }

        /// <summary>Создание объекта для отображения.</summary>
        /// <returns>Интерфейс пользовательский контрол.</returns>
        private static XtraUserControl CreateHtmlBoxControl()
        {
            // Loads the assembly by name and creates the type through its parameterless
            // constructor, throwing if either cannot be found. The call returns an ObjectHandle,
            // which is unwrapped below.
            var instanceHandle = Activator.CreateInstance(
                                                          "DrasaVex.Client.Main.Pfr", 
                                                          "DrasaVex.Client.Main.Pfr.HtmlBox.HtmlBoxControl");

            // instanceHandle.Unwrap() вернет нам сгенерированный объект удаленного класса

            var result = instanceHandle.Unwrap() as XtraUserControl;

            // An object that is not an XtraUserControl is rejected here with an exception rather
            // than returned as null.
            if (result == null)
            {
                throw new InvalidOperationException(@"Не удается создать элемент HtmlBox.");
            }

            return result;
        }
    }
}
