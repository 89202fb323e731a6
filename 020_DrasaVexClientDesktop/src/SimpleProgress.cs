/*
 * A borderless progress window owned by MainForm and driven from long-running code on the UI
 * thread. Init_Progress sets the header, text and maximum, Change_Progress moves the bar, and
 * Close_Progress closes the window. Every update repaints at once because the caller's loop blocks
 * normal painting.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Desktop
{
    public partial class SimpleProgress : DevExpress.XtraEditors.XtraForm
    {

    public SimpleProgress()
    {
    InitializeComponent();
    }

    public void Show_Progress()

    {
        this.Show(Application.OpenForms["MainForm"]);
        this.Refresh();

    }        
    
    public void Close_Progress()

    {
    this.Close();
    }


    public void Change_Text(string text_to_show)

    {
    this.progress_text.Text = text_to_show;
    this.Refresh();
    }

    public void Change_Progress(int current_value, String text_to_show="", int max_value = 0)

    {
    // A max_value of 0 keeps the current Maximum. Positions outside the range are ignored rather
    // than clamped, and empty text keeps the old label.
    if (max_value != 0) this.progress.Properties.Maximum = max_value;

    if (current_value <= this.progress.Properties.Maximum && 
        current_value >= this.progress.Properties.Minimum)
    this.progress.Position = current_value;

    if (text_to_show != "") this.progress_text.Text = text_to_show;

    this.progress.Refresh();
    // Pumps pending messages so the window paints during the caller's loop.
    Application.DoEvents();
    }

    public void Init_Progress(String header, String text_to_show, int max_value = 0)

    {
    this.labelControl1.Text = header;
    this.progress_text.Text = text_to_show;
    if (max_value > 0) this.progress.Properties.Maximum = max_value;
    this.progress.Position= 0;
    this.Refresh();
    }

    }
}
