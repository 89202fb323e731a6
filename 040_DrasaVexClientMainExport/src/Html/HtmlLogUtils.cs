/*
 * Delivers an HTML log or a plain-text report to the user in one of three ways: it saves it to a
 * chosen file, writes it to a temporary file and opens that, or puts it on the clipboard. Text
 * marked as in-memory HTML first gets a UTF-8 charset meta tag, which matches the UTF-8 encoding
 * used for every file write. Failures to write or launch end in an error message box, not an
 * exception, so callers never learn that a step failed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Html
{
	public static class HtmlLogUtils
	{
		#region Своя корректировка НТМЛ
		/// <summary>
		/// Adds the charset declaration at most once. A placeholder comment is replaced with it,
		/// and an existing "charset=" declaration leaves the text unchanged. Otherwise the meta tag
		/// goes after the first &lt;HEAD&gt;, and text without a head comes back as is.
		/// </summary>
		private static string ConvertMemoryHtmlToFileHtml(string aText, Encoding aEncoding)
		{
			if (aText.IndexOf("<!--EncodingPlaceholder-->") >= 0)
			{ // Merge standard sources.
				return aText.Replace("<!--EncodingPlaceholder-->", "<meta content='text/html; charset=" + 
					aEncoding.HeaderName + "' http-equiv='Content-Type' />");
			}
			if (aText.IndexOf("content='text/html; charset=") >= 0)
			{
				return aText;
			}
			// Merge our sources: plain text
			int p = aText.IndexOf("<HEAD>", StringComparison.OrdinalIgnoreCase);
			if (p < 0)
			{
				return aText;
			}
			// 6 is the length of "<HEAD>", so p now points just past the opening tag.
			p += 6;
			return aText.Left(p) + "<meta content='text/html; charset=" + aEncoding.HeaderName + "' http-equiv='Content-Type' />" +
				   aText.XSubstring(p + 1);
		}
		#endregion
		/// <summary>
		/// Сохраняет НТМЛ в файл.
		/// </summary>
		public static void SaveToFile(string aHtml, string aFileName, bool aNeedsMemoryToFileConversion)
		{
			string htmlText;
			if (aNeedsMemoryToFileConversion)
				htmlText = ConvertMemoryHtmlToFileHtml(aHtml, Encoding.UTF8);
			else
				htmlText = aHtml;
			// A write error is shown to the user and swallowed, so the method still returns
			// normally.
			try
			{
				File.WriteAllText(aFileName, htmlText, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				OiDialogs.ErrorMsgBox("Ошибка сохранения в файл " + aFileName + ":\n" + ex.Message, "Сохранение в файл");
				return;
			}
		}

        public static void AskAndSaveToFile(string aHtml, IWin32Window aOwner, bool aNeedsMemoryToFileConversion, 
			string aRestoreLastFolderParamName = "ExportLogs")
		{
			string fileName = OiDialogs.AskFileNameForSaving("Укажите имя файла",
				"Файлы HTML|*.html;*.htm|Все файлы|*", "",
				aRestoreLastFolderParamName, aOwner, null);
			// A null or empty name, as from a cancelled dialog, ends the call without writing
			// anything.
			if (fileName.IsNullOrEmpty())
				return;
			SaveToFile(aHtml, fileName, aNeedsMemoryToFileConversion);
		}

		/// <summary>
		/// Saves HTML to temp file and opens in browser.
		/// </summary>
		///<param name="aHtml">HTML text.</param>
		///<param name="aNeedsMemoryToFileConversion">Needs memory-file conversion.</param>
		public static void OpenInBrowser(string aHtml, bool aNeedsMemoryToFileConversion)
		{
			string fileName;
			// The dot from GetRandomFileName is removed so the name keeps a single ".html"
			// extension.
			fileName = "B2Log-" + Path.GetRandomFileName().Replace(".", "") + ".html";
			fileName = Path.Combine(Path.GetTempPath(), fileName);
			string htmlText;
			if (aNeedsMemoryToFileConversion)
				htmlText = ConvertMemoryHtmlToFileHtml(aHtml, Encoding.UTF8);
			else
				htmlText = aHtml;
			try
			{
				File.WriteAllText(fileName, htmlText, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				OiDialogs.ErrorMsgBox("Ошибка сохранения текста отчета во временный файл " + fileName + ":\n" + ex.Message,
					"Открыть в браузере");
				return;
			}
			try
			{
				Process.Start("\"" + fileName + "\"");
			}
			catch (Exception ex)
			{
				OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + ex.Message, "Открыть в браузере");
			}
		}

		public static void CopyToClipboard(string aHtml, string aPlainText = "")
		{
			var dataObject = new DataObject();
			// The HTML format needs the byte-offset header from BuildHtmlClipboardText. The text
			// formats get aPlainText, or the raw HTML markup when aPlainText is null or empty.
			dataObject.SetData(DataFormats.Html, BuildHtmlClipboardText(aHtml));
			if (aPlainText.IsNullOrEmpty())
			{
				dataObject.SetData(DataFormats.Text, aHtml);
				dataObject.SetData(DataFormats.UnicodeText, aHtml);
			}
			else
			{
				dataObject.SetData(DataFormats.Text, aPlainText);
				dataObject.SetData(DataFormats.UnicodeText, aPlainText);
			}
			Clipboard.Clear();
			Clipboard.SetDataObject(dataObject);
		}

		/// <summary>
		/// Puts the Windows HTML clipboard header in front of the page and wraps the body content
		/// in StartFragment/EndFragment markers. If &lt;body&gt; or &lt;/body&gt; is missing, the
		/// text comes back with no header.
		/// </summary>
		private static string BuildHtmlClipboardText(string aText)
		{ // http://msdn.microsoft.com/en-us/library/ms649015(vs.85).aspx
			var enc = Encoding.UTF8;
			// text must be utf-8 encoded
			// header
			string html = "";
			// find fragment
            var start = aText.IndexOf("<body>", StringComparison.InvariantCultureIgnoreCase);
			if (start < 0)
				return aText;
			start += "<body>".Length;
			var end = aText.IndexOf("</body>", StringComparison.InvariantCultureIgnoreCase);
			if (end < 0)
				return aText;
			// extract fragment, insert markers
			string fragBegin = aText.Substring(0, start) + "<!--StartFragment-->";
			string fragment = aText.Substring(start, end - start);
			string fragEnd = "<!--EndFragment-->" + aText.Substring(end);
			// Offsets count UTF-8 bytes, not chars, so each Cyrillic letter adds 2 to these
			// counts.
			var bytecntBeforeFragment = enc.GetByteCount(fragBegin);
			var bytecntFragment = enc.GetByteCount(fragment);
			var bytecntAfterFragment = enc.GetByteCount(fragEnd);
			// The header is built first with ten-zero placeholders just to measure its length,
			// which is 100 bytes. Each real number is also padded to ten digits, so the final
			// header keeps that length. Example: fragBegin 30 bytes, fragment 20 and fragEnd 40
			// give StartFragment 130, EndFragment 150 and EndHTML 190.
			html = "Version:0.9\nStartHTML:0000000000\nEndHTML:0000000000\nStartFragment:0000000000\nEndFragment:0000000000\n";
			var startHTML = enc.GetByteCount(html);
			html = "Version:0.9\nStartHTML:" + startHTML.ToString().PadLeft(10, '0')
				+ "\nEndHTML:" + (startHTML + bytecntBeforeFragment + bytecntFragment + bytecntAfterFragment).ToString().PadLeft(10, '0')
				+ "\nStartFragment:" + (startHTML + bytecntBeforeFragment).ToString().PadLeft(10, '0')
				+ "\nEndFragment:" + (startHTML + bytecntBeforeFragment + bytecntFragment).ToString().PadLeft(10, '0')
				+ "\n";
			return html + fragBegin + fragment + fragEnd;
		}

		public static string ShieldString(string aString)
		{
			if (aString.IsNullOrEmpty())
				return aString;
			// "&" is replaced first so the entities made by later replacements are not escaped
			// again. "\r\n" comes before "\n" so a Windows line break yields one <br/>.
			return aString.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
				.Replace("\r\n", "<br/>").Replace("\n", "<br/>");
		}
		public static string PlainTextToHtml(string aText)
		{
			var HTML = "<!DOCTYPE html><html><head>" +
				"<meta http-equiv='X-UA-Compatible' content='IE=edge' />" +
				"<meta content='text/html; charset=utf-8' http-equiv='Content-Type' /></head><body><pre style='font-size: 125%'>\r\n" + ShieldString(aText) +
				"\r\n</pre></body></html>";
			return HTML;
		}

		public static void OpenPlainTextInBrowser(string aText)
		{
			string fileName;
			fileName = "B2Log-" + Path.GetRandomFileName().Replace(".", "") + ".html";
			fileName = Path.Combine(Path.GetTempPath(), fileName);
			// The page already declares utf-8, matching the file encoding, so no memory-to-file
			// conversion is applied here.
			string htmlText = PlainTextToHtml(aText);
			try
			{
				File.WriteAllText(fileName, htmlText, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				OiDialogs.ErrorMsgBox("Ошибка сохранения текста отчета во временный файл " + fileName + ":\n" + ex.Message,
					"Ошибка");
				return;
			}
			try
			{
				Process.Start("\"" + fileName + "\"");
			}
			catch (Exception ex)
			{
				OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + ex.Message, "Ошибка");
			}
		}
	}
}
