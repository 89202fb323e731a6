using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using System.Text;

namespace DrasaVex.Client.Main.Common
{
    /// <summary>
    /// Функции для работы с HTML, для вывода диалогов и интернет-страниц
    /// </summary>
    public static class HtmlUtils
    {
        #region В памяти/В файле
        /// <summary>
        /// Конвертировать текст отчета в памяти в текст отчета для сохранения в файл или копирования в буфер обмена:
        ///  - если есть указание на сохранение в кодировке - заменить его на указание нужной кодировки, иначе - расширить - вставить аналогичный тег с указанием нужной кодировки (вместо utf-8)
        /// В качестве кодировки - Encoding.UTF8
        /// </summary>
        private static string ConvertMemoryHtmlToFileHtml(string aText, Encoding aEncoding)
        {
            // The placeholder is written by StartReport only when the report maker was built
            // without an encoding. Here it is replaced by a meta tag for the encoding that the
            // file is actually written in.
            if (aText.IndexOf("<!--EncodingPlaceholder-->") >= 0)
            {
                return aText.Replace("<!--EncodingPlaceholder-->", "<meta content=\'text/html; charset=" + aEncoding.HeaderName + "\' http-equiv=\'Content-Type\' />");
            }
            else if (aText.IndexOf("content='text/html; charset=") >= 0)
            {
                return aText;
            }
            else //Добавление тега с кодировкой
            {
                int lFindIndex;
                // The search ignores case, so both "<head>" and "<HEAD>" are found. Text without a
                // head tag is returned unchanged.
                lFindIndex = aText.IndexOf("<HEAD>", StringComparison.OrdinalIgnoreCase);
                if (lFindIndex < 0)
                    return aText;
                else
                {
                    lFindIndex += "<HEAD>".Length;
                    return aText.Left(lFindIndex) + "<meta content=\'text/html; charset=" + aEncoding.HeaderName + "\' http-equiv=\'Content-Type\' />" + aText.XSubstring(lFindIndex + 1);
                }
            }
        }
        #endregion

        #region Сохранить текст в файл
        /// <summary>
        /// Сохранить отчет в файл aFileName, запрашивать имя файла для сохранения - отдельная функция отображения диалога сохранения как
        /// </summary>
        /// <param name="aHtml">Текст отчета</param>
        /// <param name="aFileName">Имя файла</param>
        public static void SaveToFile(string aHtml, string aFileName, bool aNeedsMemoryToFileConversion)
        {
            string lConvertedHtml;
            // Conversion is needed only for report text that still holds the encoding placeholder
            // or has no charset declaration. In every case the file itself is always written as
            // UTF-8.
            if (aNeedsMemoryToFileConversion)
                lConvertedHtml = ConvertMemoryHtmlToFileHtml(aHtml, Encoding.UTF8);
            else
                lConvertedHtml = aHtml;

            try 
            {
                File.WriteAllText(aFileName, lConvertedHtml, Encoding.UTF8);
            }
            catch (Exception lExc)
            {
                // A failed write is reported to the user in a dialog and is not passed on to the
                // caller.
                OiDialogs.ErrorMsgBox("Ошибка сохранения в файл " + aFileName + ":\n" + lExc.Message, "Сохранение в файл");
            }
        }

        /// <summary>
        /// Спросить имя файла и сохранить отчет в этом файле
        /// </summary>
        /// <param name="aHtml">Текст отчета</param>
        public static void AskAndSaveToFile(string aHtml, IWin32Window aOwner, bool aNeedsMemoryToFileConversion, string aRestoreLastFolderParamName = "ExportLogs")
        {
            string lFileName = OiDialogs.AskFileNameForSaving("Укажите имя файла", "Файлы HTML|*.html;*.htm|Все файлы|*", "", aRestoreLastFolderParamName, aOwner);
            // An empty or null name means the user cancelled the dialog, so nothing is saved.
            if (lFileName.IsNullOrEmpty())
                return;
            SaveToFile(aHtml, lFileName, aNeedsMemoryToFileConversion);
        }
        #endregion

        #region Открыть в браузере
        /// <summary>
        /// Открыть компонент aHtml в браузере
        /// </summary>
        public static void OpenInBrowser(string aHtml, bool aNeedsMemoryToFileConversion)
        {
            //Сохранение во временном файле
            string lTempFile = "B2Log-" + Path.GetRandomFileName().Replace(".", "") + ".html";
            lTempFile = Path.Combine(Path.GetTempPath(), lTempFile);
            string lConvertedHtml;
            if (aNeedsMemoryToFileConversion)
                lConvertedHtml = ConvertMemoryHtmlToFileHtml(aHtml, Encoding.UTF8);
            else
                lConvertedHtml = aHtml;
            try
            {
                File.WriteAllText(lTempFile, lConvertedHtml, Encoding.UTF8);
            }
            catch (System.Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка сохранения текста отчета во временный файл " + lTempFile + ":\n" + lExc.Message, "Открыть в браузере");
                // The browser is not started when the file could not be written.
                return;
            }

            //Запуск процесса для временного файла
            try
            {
                // The path is wrapped in quotes so that a temporary folder containing spaces is
                // passed as a single target. The file is opened by whatever program the shell
                // associates with .html.
                Process.Start("\"" + lTempFile + "\"");
            }
            catch (Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + lExc.Message, "Открыть в браузере");
            }
        }

        /// <summary>
        /// Открыть указанный существующий файл в браузере
        /// </summary>
        /// <param name="aFileName"></param>
        public static void OpenFileInBrowser(string aFileName)
        {
            try
            {
                Process.Start("\"" + aFileName + "\"");
            }
            catch (Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + lExc.Message, "Открыть в браузере");
            }
        }

        /// <summary>
        /// Открыть указанный URL в браузере
        /// </summary>
        /// <param name="aUrl"></param>
        public static void OpenUrlInBrowser(string aUrl)
        {
            try
            {
                Process.Start("\"" + aUrl + "\"");
            }
            catch (Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + lExc.Message, "Открыть в браузере");
            }
        }
        #endregion

        #region Копировать в буфер обмена
        /// <summary>
        /// Скопировать строку aHtml "как есть" - со всеми тэгами - в буфер обмена, чтобы при вставке в Word вставлялась таблица из aHtml.
        /// </summary>
        /// <param name="aHtml">Строка для вставки</param>
        public static void CopyToClipboard(string aHtml, string aPlainText = "")
        {
            DataObject data = new DataObject();
            // The HTML form is set alongside the plain-text forms, so an application that takes
            // HTML gets the table and any other application gets text.
            data.SetData(DataFormats.Html, BuildHtmlClipboardText(aHtml));
            // When no plain text is given, the raw HTML with its tags is also used as the text
            // form.
            if (aPlainText.IsNullOrEmpty())
            {
                data.SetData(DataFormats.Text, aHtml);             // string
                data.SetData(DataFormats.UnicodeText, aHtml);
            }
            else
            {
                data.SetData(DataFormats.Text, aPlainText);             // string
                data.SetData(DataFormats.UnicodeText, aPlainText);
            }
            // The clipboard is cleared first so that no format left over from an earlier copy
            // stays next to the new ones.
            Clipboard.Clear();
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Сформировать текст для вставки из буфера обмена в формате HTML
        /// </summary>
        /// <remarks>
        /// Документация по DataFormats.Html;
        /// https://msdn.microsoft.com/en-us/library/system.windows.forms.dataformats.html(v=vs.110).aspx
        /// </remarks>
        private static string BuildHtmlClipboardText(string aText)
        {
            String lHeader;
            System.Text.Encoding lEncoding = Encoding.UTF8;

            //При выводе в буфер обмена из текста отчета целиком требуется вырезать только вложенный текст из <body></body>
            int lBodyStart = aText.IndexOf("<body>", StringComparison.InvariantCultureIgnoreCase);
            // If there is no body tag, or no closing body tag, the text is returned unchanged and
            // without the clipboard header.
            if (lBodyStart < 0)
                return aText;
            else
                lBodyStart += "<body>".Length;
            int lBodyEnd = aText.IndexOf("</body>", StringComparison.InvariantCultureIgnoreCase);
            if (lBodyEnd < 0)
                return aText;

            String lPrefix, lHtml, lSuffix;
            // The StartFragment and EndFragment markers are placed right after the opening body
            // tag and right before the closing one. Only the body content is marked as the
            // fragment to paste, while the head and its style block stay in the surrounding
            // context.
            lPrefix = aText.Substring(0, lBodyStart) + "<!--StartFragment-->";
            lHtml = aText.Substring(lBodyStart, lBodyEnd - lBodyStart);
            lSuffix = "<!--EndFragment-->" + aText.Substring(lBodyEnd);

            // These sizes must be measured with the same encoding that the offsets in the header
            // describe.
            int lPrefixSize = lEncoding.GetByteCount(lPrefix);
            int lHtmlSize = lEncoding.GetByteCount(lHtml);
            int lSuffixSize = lEncoding.GetByteCount(lSuffix);

            // This template has the same length as the final header because every offset is padded
            // to ten digits. Its byte count can therefore be used as StartHTML before the real
            // numbers are known.
            lHeader = "Version:0.9\nStartHTML:0000000000\nEndHTML:0000000000\nStartFragment:0000000000\nEndFragment:0000000000\n";
            int lHeaderSize = lEncoding.GetByteCount(lHeader);
            // Each offset is a byte count in UTF-8, measured from the start of the header. For
            // example, with a 105-byte header, a 300-byte prefix and a 2000-byte fragment,
            // StartFragment is 405 and EndFragment is 2405. The offsets must be counted in bytes,
            // not characters, because any non-ASCII text in the report would shift them.
            lHeader = "Version:0.9\nStartHTML:" + lHeaderSize.ToString().PadLeft(10, '0') +
                "\nEndHTML:" + (lHeaderSize  + lPrefixSize + lHtmlSize + lSuffixSize).ToString().PadLeft(10, '0') +
                "\nStartFragment:" + (lHeaderSize + lPrefixSize).ToString().PadLeft(10, '0') +
                "\nEndFragment:" + (lHeaderSize + lPrefixSize + lHtmlSize).ToString().PadLeft(10, '0') +
                "\n";

            return lHeader + lPrefix + lHtml + lSuffix;
        }

        /// <summary>
        /// Заменить все опасные для html-разметки символы в строке специальными комбинациями символов html-разметки
        /// </summary>
        public static string ShieldString(string aString)
        {
            // Null and empty strings are returned as they are, so a null value produces no text at
            // all.
            if (aString.IsNullOrEmpty())
                return aString;
            // The ampersand must be replaced first. Otherwise the "&" inside the "&lt;" and "&gt;"
            // produced by the later replacements would be escaped a second time.
            return aString
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\r\n", "<br/>")
                .Replace("\n", "<br/>");
        }

        #endregion

        #region PlainTextToHtml
        /// <summary>
        /// Перевести строку из произвольного plain-текст в html-текст вида pre + pre-разметка
        /// со всеми нужными спец-символами и переводом строк в <br/>
        /// </summary>
        /// <param name="aText"></param>
        /// <returns></returns>
        public static string PlainTextToHtml(string aText)
        {
            // The charset is declared here as utf-8 to match the encoding that
            // OpenPlainTextInBrowser uses when writing the file.
            string lResult = "<!DOCTYPE html>" +
                "<html>" + "<head>" +
                    "<meta http-equiv='X-UA-Compatible' content='IE=edge' />" +
                    "<meta content='text/html; charset=utf-8' http-equiv='Content-Type' />" +
                    "</head>" +
                "<body>" +
                "<pre style='font-size: 125%'>" + "\r\n" +
                ShieldString(aText) +
                "\r\n" + "</pre>" +
                "</body>" + "</html>";
            return lResult;
        }

        /// <summary>
        /// Показать строку из произвольного plain-текста в интернет-браузере
        /// </summary>
        /// <param name="aText"></param>
        public static void OpenPlainTextInBrowser(string aText)
        {
            //Сохранение во временном файле
            string lTempFile = "B2Log-" + Path.GetRandomFileName().Replace(".", "") + ".html";
            lTempFile = Path.Combine(Path.GetTempPath(), lTempFile);
            string lHtml = PlainTextToHtml(aText);
            try
            {
                // This page must be written as UTF-8 because its meta tag declares utf-8.
                File.WriteAllText(lTempFile, lHtml, Encoding.UTF8);
            }
            catch (System.Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка сохранения текста отчета во временный файл " + lTempFile + ":\n" + lExc.Message, "Ошибка");
                return;
            }

            //Запуск процесса для временного файла
            try
            {
                Process.Start("\"" + lTempFile + "\"");
            }
            catch (Exception lExc)
            {
                OiDialogs.ErrorMsgBox("Ошибка при запуске интернет-браузера:\n" + lExc.Message, "Ошибка");
            }
        }
        #endregion
    }//HtmlUtils
}//namespace
