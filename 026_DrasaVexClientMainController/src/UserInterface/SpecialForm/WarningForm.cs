/*
 * Shows a modal warning or confirmation dialog whose message comes from a small table of known
 * keys or is the given text itself. The constructor titles the window by whether it asks a
 * question and docks a label above a button row. The buttons carry dialog results, so ShowDialog
 * returns OK or Cancel. A second class is a fixed wait form shown during data loading.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller.UserInterface.SpecialForm
{
    /// <summary>A warning with OK (and Cancel when asked). The text is either a known key (below) or the message itself.</summary>
    public class WarningForm : XtraForm
    {
        /// <summary>
        /// Keys are matched exactly and case-sensitively with the default comparer. Any other text
        /// is shown unchanged as the message.
        /// </summary>
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "clear_bigdata_part", "Все данные листа будут удалены. Продолжить?" },
            { "create_correct_or_instant_document", "Будет создан новый экземпляр документа. Продолжить?" },
            { "restrict_create_document", "Создание документа по этой форме недоступно." },
        };

        public string Message { get; private set; }

        public WarningForm(string textOrKey, bool asQuestion, bool withCancel)
        {
            string text;
            // The null check is needed because TryGetValue throws on a null key. A null argument
            // leaves Message null and the label empty.
            Message = textOrKey != null && Texts.TryGetValue(textOrKey, out text) ? text : textOrKey;
            Text = asQuestion ? "Подтверждение" : "Предупреждение";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 160);
            var label = new Label { Text = Message, Dock = DockStyle.Fill, Padding = new Padding(12) };
            // With right-to-left flow, the first control added sits at the right edge. Cancel is
            // added before OK, so it ends up rightmost with OK to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            if (withCancel)
            {
                var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(cancel);
                CancelButton = cancel;
            }
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            // WinForms docks in reverse order of adding. The bottom button row therefore takes its
            // 36 pixels first, and the label fills what remains.
            Controls.Add(label);
            Controls.Add(buttons);
        }
    }

    /// <summary>The wait form shown while a document's data loads.</summary>
    public class WaitDataLoadForm : BigData.Forms.WaitForm5
    {
        public WaitDataLoadForm() : base("Подождите", "Идет загрузка данных ...") { }
    }
}
