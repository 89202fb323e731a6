/*
 * Renders the same exchange-report events as plain text. Headings become lines of their own and
 * errors become indented lines. Separators are inserted only once some text has already been
 * written, so the first heading opens the report without one. StartReport only stores the theme
 * and EndReport writes nothing. Navigation anchors and the subject, target-document and
 * bad-conclusion banners have no text form.
 */
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Класс, форматирующий результаты выгрузки в текстовый формат.
	/// </summary>
	internal class TextExchangeReportFormer : ExchangeReportFormer
	{
		internal TextExchangeReportFormer()
			: base(ExchangeReportFormat.Text)
		{
		}

		internal override void StartReport(ExchangeReportTheme aTheme)
		{
			Theme = aTheme;
		}

		internal override void EndReport()
		{
		}

		internal override void WriteEmptyListBanner(string aText, bool aGood)
		{
			// The good flag is ignored because text has no colour, so both cases get the same
			// two-space indent.
			WriteLine("  " + aText);
		}

		internal override void WriteError(Enums.ErrorLevel aLevel, string aLevelName, string aMessage)
		{
			// Level name and message share one line with a two-space indent, matching the
			// empty-list banner.
			WriteLine("  " + aLevelName.EndWith(".") + " " + aMessage);
		}

		internal override void WriteExportedDocBanner(string aDocIndo, bool aIsCompleted)
		{
			// A document after earlier text is set off by two blank lines and a line of equals
			// signs. A file banner uses one blank line and dashes, so documents stand out from the
			// files within them.
			if (HasText())
			{
				WriteLine("");
				WriteLine("");
				WriteLine("===============================================");
			}
			WriteLine(aDocIndo, aIsCompleted ? "" : " (документ не выгружен или выгружен не полностью)");
			WriteLine("");
		}

		internal override void WriteExportedFileBanner(string aTypeName, string aFileName, bool aIsCompleted)
		{
			if (HasText())
			{
				WriteLine("");
				WriteLine("-----------------------------------------------");
			}
			if (!aTypeName.IsNullOrEmpty())
				Write(aTypeName + ": ");
			// The file name is written as given, even when empty; the imported-file banners below
			// substitute (Имя файла отсутствует) instead.
			Write(aFileName);
			if (!aIsCompleted)
				Write(" (файл не был выгружен или выгружен не полностью)");
			WriteLine("");
			WriteLine("");
		}

		internal override void WriteImportedFilesBanner(List<ExchangeReportImportedFileInfo> aFiles, string aNavAnchor)
		{
			// The separator is written even for an empty list, as long as earlier text exists.
			if (HasText())
			{
				WriteLine("");
				WriteLine("-----------------------------------------------");
			}

			// Each file gets its own line followed by a blank line; the anchor is not used.
			foreach (ExchangeReportImportedFileInfo info in aFiles)
			{
				if (!info.TypeName.IsNullOrEmpty())
					Write(info.TypeName + ": ");
				WriteLine(info.FileName.IsNullOrEmpty() ? "(Имя файла отсутствует)" : info.FileName);
				WriteLine("");
			}
		}

		internal override void WriteImportedMainFileBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			if (HasText())
			{
				WriteLine("");
				WriteLine("-----------------------------------------------");
			}
			if (!aTypeName.IsNullOrEmpty())
				Write(aTypeName + ": ");
			WriteLine(aFileName.IsNullOrEmpty() ? "(Имя файла отсутствует)" : aFileName);
			WriteLine("");
		}

		internal override void WriteImportedFileSubBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			if (HasText())
			{
				WriteLine("");
				WriteLine("-----------------------------------------------");
			}
			if (!aTypeName.IsNullOrEmpty())
				Write(aTypeName + ": ");
			WriteLine(aFileName.IsNullOrEmpty() ? "(Имя файла отсутствует)" : aFileName);
			WriteLine("");
		}

		internal override void WriteImportedSubFileBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			if (HasText())
			{
				WriteLine("");
				WriteLine("-----------------------------------------------");
			}
			if (!aTypeName.IsNullOrEmpty())
				Write(aTypeName + ": ");
			WriteLine(aFileName.IsNullOrEmpty() ? "(Имя файла отсутствует)" : aFileName);
			WriteLine("");
		}

		/// <summary>
		/// Subjects, target document and bad conclusion are not written to text reports.
		/// </summary>
		internal override void WriteImportedSubjectsBanner(ExchangeSubjects aSubjects)
		{
		}

		internal override void WriteImportedToDocBanner(Common.Records.DocSlot aDoc)
		{
		}

		internal override void WriteImportedBadConclusionBanner(string aText)
		{
		}
	}
}
