/*
 * Shows a message, in red when isError is set, with one button per item. The loop adds the buttons
 * from the last item to the first, and the flow is right to left, so on screen the items read left
 * to right in their original order. Button 1 opens the folder of file and keeps the form open. Any
 * other button stores its 1-based number and closes the form with OK.
 */
namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Итог конвертера: текст сообщения и кнопки действий. Первая кнопка открывает папку файла и
    /// оставляет окно открытым; любая другая закрывает его с OK, а GetResult дает ее номер (с 1).
    /// </summary>
    public class CrsMessForm : XtraForm
    {
        private int _result;

        public CrsMessForm(string caption, string message, string[] items, bool isError, string file)
        {
            Text = caption;
            ClientSize = new Size(620, 420);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var text = new MemoEdit { Dock = DockStyle.Fill, Text = message, ForeColor = isError ? Color.Red : Color.Black };
            text.Properties.ReadOnly = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            for (int i = items.Length; i >= 1; i--)
            {
                // Each click handler needs its own copy of the index, because all closures share
                // the single for-loop variable i.
                int n = i;
                var button = new SimpleButton { Text = items[i - 1], AutoSize = true };
                button.Click += (s, e) => Choose(n, file);
                buttons.Controls.Add(button);
            }
            Controls.Add(text);
            Controls.Add(buttons);
        }

        private void Choose(int n, string file)
        {
            if (n == 1)
            {
                // Process.Start on a folder path opens that folder in the shell. Any exception,
                // for example from a null or missing path, is shown in a message box instead of
                // being propagated.
                try { Process.Start(Path.GetDirectoryName(file)); }
                catch (Exception ex) { XtraMessageBox.Show(ex.Message, Text); }
                return;
            }
            _result = n;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns 0 when the form was closed without pressing a button numbered above 1, for
        /// example with the close box.
        /// </summary>
        public int GetResult()
        {
            return _result;
        }
    }
}
