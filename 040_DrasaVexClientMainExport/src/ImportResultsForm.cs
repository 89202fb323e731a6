/*
 * Both entry points lead to Show. Show displays a message box when nothing needs attention;
 * otherwise it writes the text report to a new temporary file as UTF-8 and opens that file in the
 * file viewer.
 */
using System;
using System.IO;
using System.Text;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main
{
	/// <summary>Shows how an import went: a message when nothing needs attention, else the log report.</summary>
	public static class ImportResultsForm
	{
		/// <summary>
		/// A flags enum, so its options combine with a bitwise OR.
		/// </summary>
		[Flags]
		public enum Opts { None = 0, DontShowAffectedDocs = 1, ShowOnlyErrors = 2 }

		public static void ExecuteFromDocEditor(ImportResult aResult, Opts aOpts = Opts.None) => Show(aResult, aOpts);
		public static void ExecuteFromNavigator(ImportResult aResult, Opts aOpts = Opts.None) => Show(aResult, aOpts);

		private static void Show(ImportResult aResult, Opts aOpts)
		{
			if (aResult == null) return;
			bool onlyErrors = (aOpts & Opts.ShowOnlyErrors) != 0;
			if (!aResult.HasErrorToShow())
			{
				// With ShowOnlyErrors and nothing to show, no message appears at all.
				if (!onlyErrors)
					OiDialogs.InfoMsgBox(aResult.ResultMessage.CaseNullOrEmpty("Загружено документов: " + aResult.ImportedDocsCount() + "."), "Загрузка");
				return;
			}
			// The errors-only report leaves out messages below Warning.
			string text = onlyErrors ? aResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Text, ErrorLevel.Warning)
				: aResult.BuildLogReportText(ExchangeReportFormat.Text);
			// A new file name for each call, so earlier reports are not overwritten.
			string fileName = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(fileName, text, Encoding.UTF8);
			Export.Forms.FileViewForm.Execute(fileName);
		}
	}
}
