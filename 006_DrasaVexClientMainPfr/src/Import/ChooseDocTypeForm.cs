/*
 * Builds the dialog at run time with one radio button per caption, 26 pixels apart, the first one
 * checked. On OK, the index of the checked radio is cast to PfrMassImportDocType. This relies on
 * that enum's None being -1, so the other members start at 0 in caption order: the second radio
 * gives 1, that is Ndfl6m.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Import
{
	/// <summary>Asks which income-tax form the files of a mass import are; None when cancelled.</summary>
	internal static class ChooseDocTypeForm
	{
		public static PfrMassImportDocType Execute()
		{
			using (var form = new Form { Text = "Массовая загрузка", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(320, 150) })
			{
				string[] captions = { "2-НДФЛ", "6-НДФЛ (ежемесячная)", "6-НДФЛ (годовая)" };
				var radios = new RadioButton[captions.Length];
				for (int i = 0; i < captions.Length; i++)
				{
					radios[i] = new RadioButton { Text = captions[i], Location = new Point(12, 12 + 26 * i), AutoSize = true, Checked = i == 0 };
					form.Controls.Add(radios[i]);
				}
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 112) };
				var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(236, 112) };
				form.Controls.Add(ok);
				form.Controls.Add(cancel);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog() != DialogResult.OK) return PfrMassImportDocType.None;
				for (int i = 0; i < radios.Length; i++)
					if (radios[i].Checked) return (PfrMassImportDocType)i;
				// Reached only if no radio is checked.
				return PfrMassImportDocType.None;
			}
		}
	}
}
