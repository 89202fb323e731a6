/*
 * Shows a modal, read-only text that lists the person collisions that block an import. The user
 * can continue or cancel the import, and can open the text in a browser, copy it to the clipboard
 * or save it to a file. Execute creates the form, shows it and disposes of it, and returns true
 * only when the dialog ends with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Import.RawPersons
{
	class ImpOptions
	{
		public string FileName;  //Путь к файлу импорта
		public EnPersCollision CollisionAction;
	}


/**
Форма со списком коллизий.
*/
	public partial class RawPersCollisionsForm : DevExpress.XtraEditors.XtraForm
	{
		private const string cFormName = "RawPersCollisionsForm";
		/// <summary>
		/// Export handlers use this copy of the text passed to Execute, not the memo contents.
		/// </summary>
		private string fText;

		private readonly SuspendableAction fRefreshing;


		public static bool Execute(string aText)
		{
			using (var dForm = new RawPersCollisionsForm())
			{
				return dForm.IntExecute(aText);
			}
		}


		private bool IntExecute(string aText)
		{
			fText = aText;

			theText.Text = aText;
			RefreshControls();
			// The OK handler sets OK only after ValidateForm passes; the Cancel button and closing
			// the window give any other result, which returns false.
			var dResult = ShowDialog();
			if (dResult == DialogResult.OK)
			{
				return true;
			}

			return false;
		}


		private RawPersCollisionsForm()
		{
			// Refreshing is suspended while InitializeComponent runs and resumed afterwards.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}


		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}


		private void IntRefreshControls()
		{
		}


		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}


		private bool ValidateForm()
		{
			return true;
		}


		private void theOpenInBrowser_Click(object sender, EventArgs e)
		{
			HtmlUtils.OpenPlainTextInBrowser(fText);
		}


		private void theCopyToClipboard_Click(object sender, EventArgs e)
		{
			Clipboard.Clear();
			Clipboard.SetText(fText);
		}


		private void theSaveToFile_Click(object sender, EventArgs ea)
		{
			var dFileName = OiDialogs.AskFileNameForSaving("Укажите имя файла для сохранения", "Текстовые файлы (*.txt)|*.txt", "PersonErrors.txt");
			// An empty or whitespace name, such as after cancelling the save dialog, writes
			// nothing.
			if (dFileName.IsNullOrWhiteSpace())
			{
				return;
			}

			Stuff.SafeIO(() => { File.WriteAllText(dFileName, fText); }, true);
		}

	}
}
