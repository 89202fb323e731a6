/*
 * Shows a modal message box whose width grows with the length of the text, with a single OK button
 * that closes it.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Properties;

namespace DrasaVex.Client.Desktop
{
    public partial class MessageForm : Form
    {
        public MessageForm()
        {
            InitializeComponent();
        }

        public void Execute(String message, String caption)
        {
            int len = message.Length;
            label1.Text = message;
            Text = caption;
            // Width is about 5.7 pixels per character plus 100. A 60-character message gives 442,
            // and the button then sits at X = 442 / 2 - 50 = 171.
            Size = new System.Drawing.Size() { Width = (int)(len * 5.7) + 100, Height = 141 };
            button1.Location = new System.Drawing.Point() { X = this.Width / 2 - 50, Y = 65 };
            button1.Select();
            // Blocks until button1_Click closes the form.
            ShowDialog();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
