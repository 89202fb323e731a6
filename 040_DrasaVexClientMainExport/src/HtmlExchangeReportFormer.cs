/*
 * Renders exchange-report events as one HTML page. StartReport writes the doctype, head,
 * stylesheet and opening body, each Write* method appends one fragment, and EndReport closes the
 * body, so StartReport must come first and EndReport last. Caller text that reaches the markup
 * goes through ShieldString first. Headings and blocks take a CSS class from the shared style
 * block, which sets their colours. When no encoding is given, the head carries a placeholder
 * comment that ConvertMemoryHtmlToFileHtml can later swap for a charset meta tag.
 */
using System;
using System.Text;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>
	/// Класс, форматирующий результаты выгрузки в html-формат.
	/// </summary>
	internal class HtmlExchangeReportFormer : ExchangeReportFormer
	{

		// Кодировка документа. Заполняется в конструкторе, а используется в функции StartReport для записи атрибута в теге meta.
		private Encoding fEncoding;

		internal HtmlExchangeReportFormer()
			: base(ExchangeReportFormat.Html)
		{
		}

		internal HtmlExchangeReportFormer(Encoding aEncoding)
			: base(ExchangeReportFormat.Html)
		{
			fEncoding = aEncoding;
		}

		/// <summary>
		/// Only the placeholder written by StartReport is replaced; text built with an encoding has
		/// no placeholder, so this call leaves it unchanged. HeaderName supplies the charset label,
		/// for example utf-8 for a UTF-8 encoding.
		/// </summary>
		internal static string ConvertMemoryHtmlToFileHtml(string aText, Encoding aEncoding)
		{
			return aText.Replace("<!--EncodingPlaceholder-->", "<meta content='text/html; charset=" + aEncoding.HeaderName + "' http-equiv='Content-Type' />");
		}

		internal override void StartReport(ExchangeReportTheme aTheme)
		{
			Theme = aTheme;
			WriteLine("<!DOCTYPE html>");
			WriteLine("<html><head>");
			WriteLine("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");

			// Если кодировка документа была указана, то проставляем её в теге meta.
			// Иначе ставим её стандартную часть <!--EncodingPlaceholder-->, чтобы
			// функция ConvertMemoryHtmlToFileHtml могла бы проставить в ней любую кодировку.

			if (fEncoding != null)
			{
				Write("<meta content='text/html; charset=" + fEncoding.HeaderName + "' http-equiv='Content-Type' />");
			}
			else
			{
				Write("<!--EncodingPlaceholder-->");
			}

			// The adjacent-sibling rules drop the top margin when a subject, document or
			// bad-conclusion block directly follows an imported-file heading or another such
			// block, so the blocks read as one stacked group. The body opened here stays open
			// until EndReport.
			WriteLine(@"
<style>
body {    
    font-family: sans-serif;
    font-size: 100%;
}
h1.doc {
    color: #C0FFC0;
    background-color: #40A080;
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0.2em 0;
    font-size: 115%;
    font-weight: bold;
}
h1.infiles {
    color: #C0FFC0;
    background-color: #40A080;
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0 0;
    font-size: 115%;
    font-weight: bold;
}
h2.infile2 {
    color: #C0FFC0;
    background-color: #40A080;
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0 0;
    font-size: 110%;
    font-weight: bold;
}
h2.file {
    color: #C0FFFF;
    background-color: #4080A0;
    padding: 0.5em 0.4em 0.5em 1em;
    margin: 2em 0 0.2em 0;
    font-size: 110%;
    font-weight: bold;
}
div.insubject {
    color: #C0FFFF;
    background-color: #4080A0;
    padding: 0.5em 0.4em 0.5em 1.5em;
    margin: 2em 0 0 0;
    font-size: 100%;
    font-weight: bold;
}
div.indoc {
    color: #C0FFFF;
    background-color: #4060A0;
    padding: 0.5em 0.4em 0.5em 1.5em;
    margin: 2em 0 0 0;
    font-size: 100%;
    font-weight: bold;
}
div.bad-conclusion {
    color: #B00000;
    background-color: #FFC0A0;
    padding: 0.5em 0.4em 0.5em 1.5em;
    margin: 2em 0 0 0;
    font-size: 100%;
    font-weight: bold;
}
h1.infiles + div.insubject {
    margin-top: 0em;
}
h1.infiles + div.indoc {
    margin-top: 0em;
}
div.insubject + div.indoc {
    margin-top: 0em;
}
h1.infiles + div.bad-conclusion {
    margin-top: 0em;
}
div.insubject + div.bad-conclusion {
    margin-top: 0em;
}
div.indoc + div.bad-conclusion {
    margin-top: 0em;
}
p {
    padding-left: 1.5em;
}
p.good-empty {
    color: #408040;
}
p.bad-empty {
    color: #A04000;
}
b {
    font-weight: bold;
}
b.crit {
    color: #FF6000;
}
b.err {
    color: #C00000;
}
b.warn {
    color: #A000A0;
}
b.info {
    color: #00A000;
}
</style>
</head>
<body>
");
		}

		/// <summary>
		/// Closes the body opened at the end of StartReport.
		/// </summary>
		internal override void EndReport()
		{
			Write("</body>");
		}

		internal override void WriteEmptyListBanner(string aText, bool aGood)
		{
			// A good empty list is shown in green through p.good-empty, any other in brown-orange
			// through p.bad-empty.
			if (aGood)
				WriteLine("<p class='good-empty'>", ShieldString(aText), "</p>");
			else
				WriteLine("<p class='bad-empty'>", ShieldString(aText), "</p>");
		}

		internal override void WriteError(Enums.ErrorLevel aLevel, string aLevelName, string aMessage)
		{
			string levelLabel;

			// Maps the level to a b class from the style block. Fatal and Critical share crit, and
			// any level not listed falls back to info.
			switch (aLevel)
			{
				case Enums.ErrorLevel.Fatal:
					levelLabel = "crit";
					break;
				case Enums.ErrorLevel.Critical:
					levelLabel = "crit";
					break;
				case Enums.ErrorLevel.Error:
					levelLabel = "err";
					break;
				case Enums.ErrorLevel.Warning:
					levelLabel = "warn";
					break;
				case Enums.ErrorLevel.Info:
					levelLabel = "info";
					break;
				default:
					levelLabel = "info";
					break;
			}

			// Without a level name the message becomes a plain paragraph and the label goes
			// unused. For example, Warning with name W and message x gives <p><b
			// class='warn'>W</b> x</p>.
			if (aLevelName.IsNullOrEmpty())
				WriteLine("<p>", ShieldString(aMessage), "</p>");
			else
				WriteLine("<p><b class='", levelLabel, "'>", ShieldString(aLevelName), "</b> ", ShieldString(aMessage), "</p>");
		}

		/// <summary>
		/// An empty document name becomes a non-breaking space so the heading keeps its height. The
		/// only caller, ExportedDocument.WriteToReport, never passes null.
		/// </summary>
		internal override void WriteExportedDocBanner(string aDocIndo, bool aIsCompleted)
		{
			WriteLine(
				"<h1 class='doc'>",
				ShieldString(aDocIndo).CaseNullOrEmpty("&nbsp;"),
				aIsCompleted ? "" : " (документ не выгружен или выгружен не полностью)",
				"</h1>"
			);
		}

		internal override void WriteExportedFileBanner(string aTypeName, string aFileName, bool aIsCompleted)
		{
			// Each part is written separately, so a completed file with both names empty yields an
			// empty h2.
			Write("<h2 class='file'>");
			if (!aTypeName.IsNullOrEmpty())
				Write(ShieldString(aTypeName) + ": ");
			if (aFileName.NotNullOrEmpty())
				WriteShielded(aFileName);
			if (!aIsCompleted)
				Write(" (файл не был выгружен или выгружен не полностью)");
			WriteLine("</h2>");
		}

		internal override void WriteImportedMainFileBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			// When an anchor is given it becomes the heading's id. With no type name the prefix
			// Файл: is used.
			WriteLine(
				"<h1 class='infiles'" + (aNavAnchor.NotNullOrEmpty() ? " id='" + aNavAnchor + "'" : "") + ">",
				(aTypeName.NotNullOrEmpty() ? ShieldString(aTypeName) + ": " : "Файл: "),
				ShieldString(aFileName).CaseNullOrEmpty("&nbsp;"),
				"</h1>"
			);
		}

		internal override void WriteImportedFilesBanner(List<ExchangeReportImportedFileInfo> aFiles, string aNavAnchor)
		{
			// An empty list writes nothing, so neither a heading nor an anchor appears.
			if (aFiles.Count == 0)
				return;

			// A single file gives the same one-line heading as WriteImportedMainFileBanner.
			if (aFiles.Count == 1)
			{
				WriteLine(
					"<h1 class='infiles'" + (aNavAnchor.NotNullOrEmpty() ? " id='" + aNavAnchor + "'" : "") + ">",
					(aFiles[0].TypeName.NotNullOrEmpty() ? ShieldString(aFiles[0].TypeName) + ": " : "Файл: "),
					ShieldString(aFiles[0].FileName).CaseNullOrEmpty("&nbsp;"),
					"</h1>"
				);
				return;
			}


			// Several files share one heading and one anchor, and each file sits on its own line
			// ending in <br>. Three files give three lines inside a single h1.
			WriteLine(
				"<h1 class='infiles'" + (aNavAnchor.NotNullOrEmpty() ? " id='" + aNavAnchor + "'" : "") + ">"
			);

			foreach (ExchangeReportImportedFileInfo info in aFiles)
			{
				WriteLine(
					(info.TypeName.NotNullOrEmpty() ? ShieldString(info.TypeName) + ": " : "Файл: "),
					ShieldString(info.FileName).CaseNullOrEmpty("&nbsp;"),
					"<br>"
				);
			}

			WriteLine(
				"</h1>"
			);
		}

		internal override void WriteImportedFileSubBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			// This is a second-level heading with class infile2. WriteImportedSubFileBanner below
			// uses the same h1 infiles heading as the main file instead.
			WriteLine(
				"<h2 class='infile2'" + (aNavAnchor.NotNullOrEmpty() ? " id='" + aNavAnchor + "'" : "") + ">",
				(aTypeName.NotNullOrEmpty() ? ShieldString(aTypeName) + ": " : "Файл: "),
				ShieldString(aFileName).CaseNullOrEmpty("&nbsp;"),
				"</h2>"
			);
		}

		internal override void WriteImportedSubFileBanner(string aTypeName, string aFileName, string aNavAnchor)
		{
			WriteLine(
				"<h1 class='infiles'" + (aNavAnchor.NotNullOrEmpty() ? " id='" + aNavAnchor + "'" : "") + ">",
				(aTypeName.NotNullOrEmpty() ? ShieldString(aTypeName) + ": " : "Файл: "),
				ShieldString(aFileName).CaseNullOrEmpty("&nbsp;"),
				"</h1>"
			);
		}

		internal override void WriteImportedSubjectsBanner(ExchangeSubjects aSubjects)
		{
			if (aSubjects == null)
				return;
			// Escaping happens before the emptiness test, and the div is skipped when the escaped
			// text is empty.
			string text = ShieldString(aSubjects.GetLongInfoText());
			if (text.NotNullOrEmpty())
				WriteLine(
					"<div class='insubject'>",
					"Сведения из файла. " + text,
					"</div>"
				);
		}

		internal override void WriteImportedToDocBanner(Common.Records.DocSlot aDoc)
		{
			if (aDoc == null)
				return;

			// The prefix is passed into FullDescription, and the whole returned text is escaped.
			WriteLine(
				"<div class='indoc'>",
				ShieldString(aDoc.FullDescription("Загружено в документ: ")),
				"</div>"
			);
		}

		internal override void WriteImportedBadConclusionBanner(string aText)
		{
			WriteLine(
				"<div class='bad-conclusion'>",
				ShieldString(aText),
				"</div>"
			);
		}

		/// <summary>
		/// Protected, so derived classes write escaped text under the same rules as ShieldString.
		/// </summary>
		protected void WriteShielded(string aString)
		{
			Write(ShieldString(aString));
		}

		private static string ShieldString(string aString)
		{
			// Ampersands go first so that entities added by later steps are not escaped twice: a<b
			// becomes a&lt;b, not a&amp;lt;b. CRLF is replaced before LF, so a Windows line break
			// gives one <br/> rather than a stray carriage return followed by <br/>.
			return aString.
				Replace("&", "&amp;").
				Replace("<", "&lt;").
				Replace(">", "&gt;").
				Replace("\r\n", "<br/>").
				Replace("\n", "<br/>");
		}
	}
}
