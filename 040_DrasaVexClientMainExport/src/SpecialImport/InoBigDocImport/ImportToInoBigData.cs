/*
 * Builds a fixed-size dialog that shows what a file to import holds. The counts are only
 * displayed; the caller shows the form and imports only when the result is OK, which the Загрузить
 * button returns.
 */
using System.IO;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Export.SpecialImport.InoBigDocImport
{
	/// <summary>Shows what the file to import holds (income records, payments, persons) and asks to go on.</summary>
	internal class ImportToInoBigData : Form
	{
		public ImportToInoBigData(int aIncomeCount, int aPaymentCount, int aPersonCount, string aFileName)
		{
			Text = "Загрузка файла";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(420, 150);
			// Shows only the file name without its folder, with each count on its own line
			// followed by the question.
			Controls.Add(new Label
			{
				Left = 12, Top = 12, Width = 396, Height = 90,
				Text = "Файл: " + Path.GetFileName(aFileName) + "\r\nСведений о доходах: " + aIncomeCount + "\r\nВыплат: " + aPaymentCount +
					"\r\nФизических лиц: " + aPersonCount + "\r\n\r\nЗагрузить файл в документ?"
			});
			var ok = new Button { Text = "Загрузить", DialogResult = DialogResult.OK, Left = 232, Top = 112, Width = 85 };
			var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Left = 323, Top = 112, Width = 85 };
			Controls.Add(ok);
			Controls.Add(cancel);
			// Enter confirms the import and Esc cancels it.
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
