/*
 * Fixed three-button dialog; the caller reads KELite.OFR_answer after it closes, and closing it
 * from the title bar writes nothing, so the field keeps its earlier value.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Start of the foreign-clients packet: 1 forms it from the report, 2 takes ready XML files, 0 cancels (KELite.OFR_answer).</summary>
    public class OFRPacket_start : Form
    {
        public OFRPacket_start()
        {
            Text = "Формирование пакета";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 150);
            AddButton("Сформировать пакет из отчета программы", 12, 1);
            AddButton("Выбрать готовые XML-файлы отчета", 52, 2);
            CancelButton = AddButton("Отмена", 102, 0);
        }

        /// <summary>
        /// Adds a full-width button at the given top; its click writes answer before Close, and the
        /// returned button lets the constructor set Отмена as CancelButton, so Escape gives 0.
        /// </summary>
        private Button AddButton(string text, int top, int answer)
        {
            var b = new Button { Text = text, Left = 12, Top = top, Width = 396, Height = 32 };
            b.Click += (s, e) => { KELite.OFR_answer = answer; Close(); };
            Controls.Add(b);
            return b;
        }
    }
}
