/*
 * Extension methods for WinForms controls: appending a clickable link to a LinkLabel and showing
 * an HTML string in a WebBrowser.
 */
using System.Windows.Forms;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export {

	public static class VisualHelpers {

		public static void AddLinkToLabel(this LinkLabel aLabel, string aText, object aData) {
			if (aText.IsNullOrEmpty()) {
				return;
			}
			aLabel.Text = aLabel.Text + aText;
			// The link starts at the old text length, e.g. "Ab" plus "cde" gives a link at 2 of
			// length 3.
			aLabel.Links.Add(aLabel.Text.Length - aText.Length, aText.Length, aData);
		}

		/// <summary>
		/// Выводит в браузер заданный html-текст.
		/// </summary>
		public static void DisplayHtml(this WebBrowser aBrowser, string aHtmlText) {
			aBrowser.DocumentText = "0";
			aBrowser.Document.OpenNew(true);
			aBrowser.Document.Write(aHtmlText);
			aBrowser.Refresh();
		}
	}
}
