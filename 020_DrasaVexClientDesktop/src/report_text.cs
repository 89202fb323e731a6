
/*
 * Shows the given text in a read-only modal window, with the caret at the start when there is
 * text.
 */
namespace DrasaVex.Client.Desktop
{
	public partial class report_text : DevExpress.XtraEditors.XtraForm
	{
		public report_text()
		{
			InitializeComponent();
		}

		public void execute(string contents)
		{
			report_contents.Text = contents;
            if (str.len(contents) > 0) report_contents.Select(0, 0);
			this.ShowDialog();
		}

	}
}
