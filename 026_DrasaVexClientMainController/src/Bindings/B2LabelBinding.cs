/*
 * Connects a B2Label model to a DevExpress LabelControl so that double-clicking the label opens a
 * GridHintDialog showing the model's hint text. The constructor stores both controls and
 * subscribes at once. The hint is checked twice: once when the handler is attached, and again on
 * each click. Dispose calls UnsubscribeFromEvents, whose body is empty.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2LabelBinding : IB2Binding, IDisposable
    {
        private readonly LabelControl _uiControl;

        private readonly B2Label _b2Control;

        public B2LabelBinding(B2Label b2Control, LabelControl buttonEdit)
        {
            _b2Control = b2Control;
            _uiControl = buttonEdit;

            SubscribeToEvents();
        }

        public object UiControl
        {
            get { return _uiControl; }
        }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }

        /// <summary>
        /// The hint is read only here, so a label whose hint is empty at construction never gets
        /// the double-click handler, even if a hint is set later.
        /// </summary>
        public void SubscribeToEvents()
        {
            var uiLabel = UiControl as LabelControl;
            var b2Label = B2Control as B2Label;

            if (!string.IsNullOrEmpty(b2Label.Hint))
                uiLabel.MouseDoubleClick += OnDoubleClick;
        }

        private void OnDoubleClick(object sender, EventArgs e)
        {
            string helpText = ((B2Label)B2Control).Hint;

            // This second check covers a hint cleared after subscription.
            if (!string.IsNullOrEmpty(helpText))
            {
                GridHintDialog gridHint = new GridHintDialog(null);
                // Tabs become spaces before trimming, so "\tA\tB " becomes " A B " and is shown as
                // "A B".
                gridHint.SetRichText(helpText.Replace('\t', ' ').Trim());
                // ShowDialog blocks until the hint dialog is closed.
                gridHint.ShowDialog();
            }
        }

        public void UnsubscribeFromEvents()
        {
        }

        public string Id { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }

        public void Dispose()
        {
            UnsubscribeFromEvents();
        }
    }
}
