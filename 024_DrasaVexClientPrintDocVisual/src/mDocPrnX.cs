/*
 * Picks and drives print forms for XML documents. CanPrintDocument reads a source file's root tag,
 * ИдФайл, ВерсФорм, КНД or xmlns, then derives a template name that exists in the application's
 * PrintTemplate folder. ExportAndPreviewDocument and ExportAndSilentCreateOIP take a provider and
 * a loaded template, have the provider export its data to an XML file, and hand that file to VPDX.
 * ModifyXPath and SplitEx turn backslash- and pipe-delimited tag paths into name()-based XPath
 * steps and rejoin ranges of path parts. Every method is static and shares no state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public class mDocPrnX
    {

        /// <summary>
        /// Separates tag levels in scenario paths; ModifyXPath turns it into "/".
        /// </summary>
        public const string cTagDelimiter = "\\";
        /// <summary>
        /// Separates a namespace prefix from a tag name; ModifyXPath turns it into ":".
        /// </summary>
        public const string cNameSpaceDelimiter = "|";

        /// <summary>
        /// Склеивает элементы массива с номера aItemFirst по номер aItemLast через разделитель aDelimiter
        /// </summary>
        public static string SplitEx(dynamic aArray, string aDelimiter, int aItemFirst, int aItemLast)
        {
            string FullTagName = "";
            // aItemFirst and aItemLast are 1-based and inclusive, and the upper end is clipped to
            // the array's last index. For {"a","b","c","d"}, items 2 to 3 with "\" give "b\c", and
            // items 3 to 9 give "c\d".
            for (int i = aItemFirst - 1; i <= Math.Min(aItemLast - 1, aArray.GetUpperBound(0)); i++)
            {
                // The delimiter is put before every element except the first one taken, so there
                // is none at either end.
                if (i >= aItemFirst)
                    FullTagName = FullTagName + aDelimiter;
                FullTagName = FullTagName + aArray[i];
            }
            return FullTagName;
        }

        /// <summary>
        /// Функция формирует выражение XPath для обработки сценарии печатной формы 
        /// </summary>
        public static string ModifyXPath(string aXPath, int aOffset = 0)
        {
            string[] SubStr;

            string AddAttribute = Strings.Replace(aXPath, mDocPrnX.cTagDelimiter, "/", 1, -1, CompareMethod.Binary);
                    AddAttribute = Strings.Replace(AddAttribute, mDocPrnX.cNameSpaceDelimiter, ":", 1, -1, CompareMethod.Binary);
            SubStr = Strings.Split(AddAttribute, "/", -1, CompareMethod.Binary);
            for (int i = SubStr.GetLowerBound(0); i <= SubStr.GetUpperBound(0); i++)
            {
                if (SubStr[i] != "")
                    SubStr[i] = "*[name()='" + SubStr[i] + "']";
            }
            // A negative offset drops that many trailing steps. For "x\y\z" with offset -1, the
            // array shrinks from 3 to 2 entries, giving the path to the parent y. When the offset
            // would leave no entries, the array is kept whole.
            if (aOffset != 0)
            {
                if (SubStr.GetUpperBound(0) + aOffset >= SubStr.GetLowerBound(0))
                    Array.Resize(ref SubStr, SubStr.GetUpperBound(0) + aOffset + 1);
            }
            return Strings.Join(SubStr, "/");
        }

        /// <summary>
        /// Попытка автоматически подобрать печатную форму для файла aSourceFile
        /// </summary>
        public static int CanPrintDocument(string aSourceFile, ref string rXmlTemplateFileName, ref string rErrorMessage)
        {
            int ret = 0;
            string path, sr, prefix;
            bool FileExists;
            string ns;
            string firstTag;
            string idFile;
            SAXContentHandler ContentParser = new SAXContentHandler();
            // The result is 1 when a template is found, with rXmlTemplateFileName set to its name
            // without extension. Otherwise it stays 0 and rErrorMessage says why.
            if (RENBERIO.SysLib.Lib2._Lib2.IsFile(aSourceFile))
            {
                path = Application.StartupPath + @"\Xml\B2W\PrintTemplate" + "\\";
                ContentParser.RunParsing(aSourceFile);
                firstTag = ContentParser.TagFirst;
                // Files rooted at Файл or Доверенность are matched by ИдФайл and ВерсФорм. All
                // other files are matched by their xmlns.
                if (firstTag == "Файл" ||
                    firstTag == "Доверенность")
                {
                    idFile = ContentParser.IdFile;

                    if (idFile != "")
                    {
                        string versForm = ContentParser.VersForm;
                        if (versForm != "")
                        {
                            prefix = GetFilePrefix(idFile);
                            // Dots in the form version become underscores, so version 5.01 yields
                            // prefix + "_5_01_p0".
                            sr = prefix + "_" + versForm.Replace(".", "_") + "_p0";
                            // A .b2s template is checked first, and the .xml template is checked
                            // only if no .b2s file exists.
                            FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".b2s");
                            if (FileExists == false)
                                FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".xml");
                            if (FileExists)
                            {
                                ret = 1;
                                rXmlTemplateFileName = sr;
                            }
                            else
                            {
                                // This fallback name is built from token 1 of ИдФайл plus the КНД
                                // value read by the parser.
                                prefix = (RENBERIO.SysLib.Lib2._Lib2.Token(idFile, "_", 1) + "_" + ContentParser.KND);
                                sr = prefix + "_" + versForm.Replace(".", "_") + "_p0";
                                FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".b2s");
                                if (FileExists == false)
                                    FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".xml");
                                if (FileExists)
                                {
                                    ret = 1;
                                    rXmlTemplateFileName = sr;
                                }
                                else
                                    rErrorMessage = "Не удалось найти файл описания печатной формы \"" + sr + "\".";
                            }
                        }
                        else
                            rErrorMessage = "В исходном файле документа с данными \"" + aSourceFile + "\" не удалось получить значение атрибута \"ВерсФорм\" тэга \"Файл\".";
                    }
                    else
                        rErrorMessage = "В исходном файле документа с данными \"" + aSourceFile + "\" не удалось получить значение атрибута \"ИдФайл\" тэга \"Файл\".";
                }
                else
                {
                    ns = ContentParser.NameSpace;
                    if (ns != "")
                    {
                        // Only namespaces under this 13-character root are handled. The rest of
                        // the URI, with "/" turned into "_", follows "ПФР_" in the template name.
                        if (Strings.Left(ns, 13) == "http://пф.рф/")
                        {
                            prefix = ("ПФР_" + Strings.Replace(Strings.Mid(ns, 14), "/", "_", 1, -1, CompareMethod.Binary));
                            sr = prefix + "_p0";
                            FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".b2s");
                            if (FileExists == false)
                                FileExists = RENBERIO.SysLib.Lib2._Lib2.IsFile(path + sr + ".xml");
                            if (FileExists)
                            {
                                ret = 1;
                                rXmlTemplateFileName = sr;
                            }
                            else
                                rErrorMessage = "Не удалось найти файл описания печатной формы \"" + sr + "\".";
                        }
                        else
                            rErrorMessage = "Не удалось подобрать файл описания печатной формы.\r\nПространство имён (xmlns) = \"" + ns + "\".";
                    }
                    else
                        rErrorMessage = "Не удалось подобрать файл описания печатной формы.";
                }
            }
            else
                rErrorMessage = "Файл \"" + aSourceFile + "\" не найден.";

            return ret;
        }

        public static string GetFilePrefix(string aIdFile)
        {
            string ret;

            // Hyphens are treated like underscores, so both separators split ИдФайл into the same
            // tokens.
            string AddAttribute = Strings.Replace(aIdFile, "-", "_", 1, -1, CompareMethod.Binary);
            // The prefix is tokens 1 and 2 of the normalised ИдФайл, joined by "_".
            ret = RENBERIO.SysLib.Lib2._Lib2.Token(AddAttribute, "_", 1) + "_" + RENBERIO.SysLib.Lib2._Lib2.Token(AddAttribute, "_", 2);
            return ret;
        }

        /// <summary>
        /// Вывод печатной формы документа на экран
        /// </summary>
        public static int ExportAndPreviewDocument(object aProvider, XmlDocument aXmlTemplate, out string rErrorMessage)
        {
            IPrnProvider Provider;
            VPDX rVPD;
            string xErrorMessage = "";
            int ret = 0;
            // A missing provider or template leaves ret at 0 with a message. aProvider must
            // implement IPrnProvider, or the cast below throws.
            if (aProvider == null)
            {
                xErrorMessage = "Не задан провайдер документа для формирования печатной формы.";
            }
            else
            {
                if (aXmlTemplate == null)
                {
                    xErrorMessage = "Не задан сценарий (шаблон) формирования печатной формы документа.";
                }
                else
                {
                    Provider = (IPrnProvider)aProvider;
                    // The provider writes its document to an XML file in the approved format and
                    // returns its path. A null or empty path means the export failed.
                    string FileNameIMNS = Provider.ExportToImnsFormat();
                    if (string.IsNullOrEmpty(FileNameIMNS))
                    {
                        xErrorMessage = "Для формирования печатной формы данного документа необходимо создать xml-файл. " +
                                        "Не удалось создать xml-файл в утверждённом формате.";
                    }
                    else
                    {
                        rVPD = new VPDX();
                        // Errors from VPDX are read back through IsLastError and LastErrorText
                        // after the call.
                        rVPD.SilentLastError = true;
                        rVPD.DocPreview(FileNameIMNS, aXmlTemplate, "");
                        if (rVPD.IsLastError())
                        {
                            xErrorMessage = rVPD.LastErrorText();
                        }
                        // The result is 1 once the export succeeded and the preview was run, even
                        // when VPDX recorded an error. That error reaches the caller only through
                        // rErrorMessage.
                        ret = 1;
                        rVPD = null;
                        var FolderNameIMNS = System.IO.Path.GetDirectoryName(FileNameIMNS);
                        // The whole folder that holds the exported file is deleted after the
                        // preview, so the provider's export must not share it with anything that
                        // has to be kept.
                        RENBERIO.SysLib.mFoldersFiles.DeleteFolder(FolderNameIMNS, true, true);
                    }
                    Provider = null;
                }
            }
            rErrorMessage = xErrorMessage;
            return ret;
        }

        /// <summary>
        /// The result is whatever VPDX.SilentCreateOIP returns, or null when the provider or
        /// template is missing or the export fails. aPathFolderSwap is passed to VPDX unchanged.
        /// </summary>
        public static object ExportAndSilentCreateOIP(object aProvider, XmlDocument aXmlTemplate, out string rErrorMessage, string aPathFolderSwap = "")
        {
            IPrnProvider Provider;
            VPDX rVPD;
            object ret = null;
            string xErrorMessage = "";
            if (aProvider == null)
            {
                xErrorMessage = "Не задан провайдер документа для формирования печатной формы.";
            }
            else
            {
                if (aXmlTemplate == null)
                {
                    xErrorMessage = "Не задан сценарий (шаблон) формирования печатной формы документа.";
                }
                else
                {
                    Provider = (IPrnProvider)aProvider;
                    string FileNameIMNS = Provider.ExportToImnsFormat();
                    if (string.IsNullOrEmpty(FileNameIMNS))
                    {
                        xErrorMessage = "Для формирования печатной формы данного документа необходимо создать xml-файл. " +
                                        "Не удалось создать xml-файл в утверждённом формате.";
                    }
                    else
                    {
                        rVPD = new VPDX();
                        rVPD.SilentLastError = true;
                        // No preview is shown here. The exported file and its folder are left in
                        // place after this call.
                        ret = rVPD.SilentCreateOIP(FileNameIMNS, aXmlTemplate, aPathFolderSwap);
                        if (rVPD.IsLastError())
                        {
                            xErrorMessage = rVPD.LastErrorText();
                        }
                    }
                    Provider = null;
                }
            }
            // The message is empty when no step reported a problem.
            rErrorMessage = xErrorMessage;
            return ret;
        }


    }
}
