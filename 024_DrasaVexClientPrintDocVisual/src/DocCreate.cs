using System;
using System.Collections.ObjectModel;
using System.Linq;
using RENBERIO.Report;
using System.Windows.Forms;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Client.Main.PrintDoc;
using Csla;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Работа с документами
    /// </summary>
    public class DocCreate
    {
        // печатный документ
        private VPD fDocPrn;
        private VPDX fDocPrnX;

        // текст последней ошибки
        private string fLastErrorText;

        /// <summary>
        /// Получить текст последней ошибки с момента последнего вызова метода.
        /// </summary>
        public string LastErrorText
        {
            get { return fLastErrorText; }
        }

        // название создаваемых папки и файла
        private Collection<string> fCreatedFolders;
        private Collection<string> fCreatedFiles;

        /// <summary>
        /// Имя папки для записи временных файлов
        /// </summary>
        private string fRootForTempFiles;

        /// <summary>
        /// Установить имя пути для временных файлов.
        /// </summary>
        /// <value>
        /// The root for temporary files.
        /// </value>
        public string RootForTempFiles { set { fRootForTempFiles = value; } }

        /// <summary>
        /// Устанваливает имя папки для записи TIFF-файлов
        /// </summary>
        private string fRootForTiffFiles;

        /// <summary>
        /// Установить имя пути для TIFF-файлов.
        /// </summary>
        /// <value>
        /// The root for tif files.
        /// </value>
        public string RootForTiffFiles { set { fRootForTiffFiles = value; } }

        /// <summary>
        /// Полное имя выбранного шаблона (если выбран).
        /// Может быть полезно, если формируется сложнджя печатная форма, части которой формируются по различным шаблонам   
        /// </summary>
        public string fXmlTemplateFileName;

        /// <summary>
        /// Процедура создания документа.
        /// </summary>
        /// <param name="aProviderOrId">Поставщик, реализующий интерфейс IPrnProvider, или идентификатор поставщика, который можно загрузить. строка байт...</param>
        /// <param name="aType">             Тип. </param>
        public Collection<String> CreateEx(dynamic aProviderOrId, int aType = 8) 
        {
            // создать папку
            string aTempDir = "";

            fLastErrorText = "";
            fCreatedFolders = new Collection<string>();
            fCreatedFiles = new Collection<string>();
            string vAppName = System.Windows.Forms.Application.ProductName;

            // A string argument that is not a GUID is treated as a source file for the template path;
            // any other value falls through to the provider branch. GetType() is called before the null check, so
            // a null argument fails here rather than reaching the else branch.
            Guid vParsedId;
            if (Type.GetTypeCode(aProviderOrId.GetType()) == TypeCode.String && aProviderOrId != null
                && !Guid.TryParse((string)aProviderOrId, out vParsedId))
            {
                if (!string.IsNullOrEmpty(fRootForTiffFiles))
                    aTempDir = fRootForTiffFiles;
                else
                    aTempDir = mFoldersFiles.ConcatFileName(mOIOptions.Get_PathSwapFolderRoot(), vAppName);

                aTempDir = mFoldersFiles.CreateTempFolder(aTempDir, "", "ID_0_");

                string vDir;

                vDir = aTempDir;
                fCreatedFolders.Add(vDir);
                // Takes six characters ending one before the last character of the created folder
                // path, so the second working folder shares the suffix of the first, e.g.
                // "...\ID_0_ABC123\" gives "ABC123".
                string strAppName = _Lib2.Left(_Lib2.Right(vDir, 7), 6);

                //create the second tempfolder.

                string strTempBase;

                if (!string.IsNullOrEmpty(fRootForTempFiles))
                    strTempBase = fRootForTempFiles;
                else
                    strTempBase = mFoldersFiles.ConcatFileName(mOIOptions.Get_PathSwapFolderRoot(), vAppName);

                // The second folder sits under the temp root as "ID_0_" plus that suffix; when
                // both roots are equal it is the same folder as the first one.
                strTempBase = mFoldersFiles.ConcatFileName(strTempBase, "ID_0_" + strAppName) + "\\";
                // создать папку
                // имя временной папки
                string strTempDir;
                strTempDir = mFoldersFiles.ConcatFileName(strTempBase, "oip");

                // Export runs only if the deepest folder "oip\0" can be created; otherwise only an
                // error text is recorded and no PDF is produced.
                if (mFoldersFiles.CreateFolderWithAnyDeep(strTempDir + "\\0\\"))
                {
                    fDocPrnX = new VPDX();
                    //выставляем признак "не показывать всплывающие окна с ошибками". 
                    //об ошибках можно узнать через специальные функции fDocPrn
                    fDocPrnX.SilentLastError = true;

                    // создать печатную форму
                    var xmlDoc =
                        (OiXMLDoc)fDocPrnX.SilentCreateOIPEx(aProviderOrId, fXmlTemplateFileName, strTempDir + "\\");
                    // выявить ошибки

                    if (fDocPrnX.IsLastError())
                    {
                        AddErrorText(fDocPrnX.LastErrorText());
                    }

                    if (xmlDoc != null)
                    {
                        // выполнить экспорт в электронный документ

                        // имя в/х файла
                        string vFileName = mFoldersFiles.ConcatFileName(vDir, "B2_0");

                        // вывести дата-модуль в PDF-файл
                        bool vRslt;
                        string targetFileName = vFileName;
                        // Types 8 and 16 both export to PDF; any other value records an export
                        // failure without trying.
                        if (aType == 8)
                            vRslt = xmlDoc.GetReport().ExportToPdfEx(ref vFileName);
                        else if (aType == 16)
                            vRslt = xmlDoc.GetReport().ExportToPdfEx(ref vFileName);
                        else
                            vRslt = false;

                        if (vRslt)
                        {
                            // The returned name may differ from the requested one, since
                            // ExportToPdfEx takes it by ref; the error message uses the name as
                            // requested.
                            fCreatedFiles.Add(vFileName); // удалится целиком весь каталог
                        }
                        else // возникла ошибка
                        {
                            AddErrorText("Не удалось экспортировать печатную форму в " + targetFileName
                                        + ".\r\nПоследнее сообщение об ошибке: \"" +
                                        xmlDoc.GetReport().LastErrorMessage + "\"");
                        }
                    }
                    else if (!fDocPrnX.IsLastError())
                    {
                        // возникла ошибка при создании печатной формы
                        AddErrorText("Не удалось создать печатную форму из исходного файла \""
                            + aProviderOrId + "\".");
                    }

                    // удалить временную папку
                    mFoldersFiles.DeleteFolder(strTempDir, true, true);

                    // The second folder is removed only when it differs from the first, because
                    // the first holds the exported PDF and is kept until DeleteResults. The
                    // comparison ignores case, as Windows paths do.
                    if (aTempDir.ToUpper() != strTempBase.ToUpper()) // вторая папка отличается от первой
                    {
                        mFoldersFiles.DeleteFolder(strTempBase, true, true);
                    }
                }
                else // не удалось создать папку
                {
                    AddErrorText("Не удалось создать папку для временных файлов \"" + strTempDir + "\\0\".");
                }
            }
            else
            {
                IPrnProvider provider;
                string vId;

                // A provider object is used as is; otherwise the argument must be a string holding
                // a GUID, which is cast and parsed and throws if it is not one.
                if (aProviderOrId is IPrnProvider)
                {
                    provider = (IPrnProvider)aProviderOrId;
                    vId = "x";
                }
                else
                {
                    NavigatorReportSlotInfo NAV = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse((string)aProviderOrId)));
                    provider = new PrintingDoc(NAV, true);
                    vId = "x";
                }

                // A provider without print XML has no template, so nothing is created and only the
                // error text is set.
                if (provider.PrintXML() != null)
                {
                    int vVariantIndex = 1;
                    // The loop always ends after one pass through either break; the variant index
                    // is passed by ref to the engine, which may change it.
                    while (vVariantIndex > 0)
                    {
                        if (!string.IsNullOrEmpty(fRootForTiffFiles))
                            aTempDir = fRootForTiffFiles;
                        else
                            aTempDir = mFoldersFiles.ConcatFileName(mOIOptions.Get_PathSwapFolderRoot(), vAppName);

                        // Folder prefixes here use vId, so they read "ID_x_" instead of the
                        // "ID_0_" prefix of the file branch.
                        aTempDir = mFoldersFiles.CreateTempFolder(aTempDir, "", "ID_" + vId + "_");

                        string vDir;

                        vDir = aTempDir;
                        fCreatedFolders.Add(vDir);
                        string strAppName = _Lib2.Left(_Lib2.Right(vDir, 7), 6);

                        string strTempBase;

                        if (!string.IsNullOrEmpty(fRootForTempFiles))
                            strTempBase = fRootForTempFiles;
                        else
                            strTempBase = mFoldersFiles.ConcatFileName(mOIOptions.Get_PathSwapFolderRoot(), vAppName);

                        strTempBase = mFoldersFiles.ConcatFileName(strTempBase, "ID_" + vId + "_" + strAppName) + "\\";
                        // имя временной папки
                        string strTempDir;
                        strTempDir = mFoldersFiles.ConcatFileName(strTempBase, "oip");

                        if (mFoldersFiles.CreateFolderWithAnyDeep(strTempDir + "\\0\\"))
                        {
                            fDocPrn = new VPD();
                            fDocPrn.SilentLastError = true;
                            // Unlike the file branch, a null result with no engine error adds no
                            // message here.
                            OiXMLDoc xmlDoc = (OiXMLDoc)fDocPrn.SilentCreateOIPEx(provider, ref vVariantIndex, strTempDir + "\\");

                            // выявить ошибки
                            if (fDocPrn.IsLastError())
                            {
                                AddErrorText(fDocPrn.LastErrorText());
                            }

                            // имя в/х файла
                            string vFileName = mFoldersFiles.ConcatFileName(vDir, "B2_" + vId);

                            if (xmlDoc != null)
                            {
                                // вывести дата-модуль в PDF-файл
                                bool vRslt;
                                string targetFileName = vFileName;
                                if (aType == 8)
                                    vRslt = xmlDoc.GetReport().ExportToPdfEx(ref vFileName);
                                else if (aType == 16)
                                    vRslt = xmlDoc.GetReport().ExportToPdfEx(ref vFileName);
                                else
                                    vRslt = false;

                                if (vRslt)
                                {
                                    fCreatedFiles.Add(vFileName);
                                }
                                else // возникла ошибка
                                {
                                    AddErrorText("Не удалось экспортировать печатную форму в " + targetFileName
                                                + ".\r\nПоследнее сообщение об ошибке: \"" +
                                                xmlDoc.GetReport().LastErrorMessage + "\"");
                                }
                            }

                            // удалить временную папку
                            mFoldersFiles.DeleteFolder(strTempDir, true, true);

                            if (aTempDir.ToUpper() != strTempBase.ToUpper()) // вторая папка отличается от первой
                            {
                                mFoldersFiles.DeleteFolder(strTempBase, true, true);
                            }
                            break;
                        }

                        // не удалось создать папку
                        AddErrorText("Не удалось создать папку для временных файлов \"" + strTempDir + "\\0\".");
                        break;
                    }
                }
                else
                {
                    AddErrorText("Не обнаружено ни одного сценария (шаблона) формирования печатной формы документа.");
                }
            }
            // The collection is replaced at every call, so it holds only files from this call; it
            // is empty when nothing was exported.
            return fCreatedFiles;
        }

        /// <summary>
        /// Процедура создания документа.
        /// </summary>
        /// <param name="aProviderOrOther">Поставщик, реализующий интерфейс IPrnProvider, или идентификатор поставщика, который можно загрузить. строка байт...</param>
        /// <param name="aTargetPdfFileName">  Имя целевого файла. </param>
        /// <param name="aVariantIndex">    (optional) the variant index. </param>
        public bool CreateEx(dynamic aProviderOrOther, string aTargetPdfFileName, int aVariantIndex = 1) 
        {
            bool vResult = false;
            IPrnProvider provider;
            string targetFileName = aTargetPdfFileName;
            // Errors are reset per call; this overload creates no temp folders and records nothing
            // for DeleteResults.
            fLastErrorText = "";

            if (aProviderOrOther is IPrnProvider) { 
                provider = (IPrnProvider)aProviderOrOther;
                //провайдер загружен

                //создадим объект печатного документа
                fDocPrn = new VPD();
                fDocPrn.SilentLastError = true;
                // A null working folder is passed, and the PDF goes straight to the caller's
                // target name.
                OiXMLDoc xmlDoc = (OiXMLDoc)fDocPrn.SilentCreateOIPEx(provider, ref aVariantIndex, null);

                // выявить ошибки
                if (fDocPrn.IsLastError())
                {
                    AddErrorText(fDocPrn.LastErrorText());
                }

                if (xmlDoc != null)
                {
                    // выполнить экспорт в электронный документ

                    // вывести дата-модуль в PDF-файл
                    vResult = xmlDoc.GetReport().ExportToPdfEx(ref targetFileName);

                    if (!vResult) // возникла ошибка
                    {
                        AddErrorText("Не удалось экспортировать печатную форму в " + aTargetPdfFileName
                                    + ".\r\nПоследнее сообщение об ошибке: \"" +
                                    xmlDoc.GetReport().LastErrorMessage + "\"");
                    }
                }
            }
            else
            {
                // Only provider objects are accepted here; an identifier string is rejected with
                // this message.
                AddErrorText("Не удалось опознать входной параметр aProviderOrOther.");
            }

            return vResult;
        }

        /// <summary>
        /// Gets the prn provider by document.
        /// Здесь происходит только конвертация документа
        /// </summary>
        /// <param name="aDoc">The document.</param>
        private object GetPrnProviderByDocument(object aDoc)
        {
            object vResult = new object();

            // Objects implementing IPrnProvider are returned unchanged; anything else must be a
            // GUID string for a report slot, or the cast or parse throws.
            if (aDoc.GetType().GetInterfaces().Contains(typeof(IPrnProvider)))
            {
                vResult = aDoc;
            }
            else
            {
                NavigatorReportSlotInfo NAV = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse((string)aDoc)));
                vResult = new PrintingDoc(NAV, true);
            }

            return vResult;
        }

        /// <summary>
        /// Удалить временные файлы, созданные при создании документа.
        /// </summary>
        public bool DeleteResults()
        {
            // Null until the first CreateEx call of the first overload, so calling this earlier
            // does nothing. Deleting the first folders also removes the PDFs inside them.
            if (fCreatedFolders != null)
            {
                string vF;

                for (int i = 0; i < fCreatedFolders.Count; i++)
                {
                    vF = fCreatedFolders[i];

                    // бахнуть папку
                    mFoldersFiles.DeleteFolder(vF, true, true);
                }
            }

            // Always reports success; failures of DeleteFolder are not reflected.
            return true;
        }

        /// <summary>
        /// Добавить текст ошибки.
        /// </summary>
        /// <param name="aText"></param>
        private void AddErrorText(string aText)
        {
            // Messages accumulate in one text separated by CRLF, in the order the errors occurred.
            if (fLastErrorText != "")
                fLastErrorText += "\r\n";
            fLastErrorText += aText;
        }
    }
    /// <summary>
    /// Движок создания печатных форм.
    /// </summary>
    public class DocPrnEngine
    {
        /// <summary>
        /// Функция проверки возможности формирования печатной формы по шаблону.
        /// </summary>
        /// <param name="aSourceFile">         Имя исходного файла.</param>
        /// <param name="rXmlTemplateFileName">Имя файла шаблона.</param>
        /// <param name="rErrorMessage">       Сообщение об ошибке (если вернуло "0").</param>
        /// <returns>
        /// Вернутое значение функции: 
        /// -1 - найден шаблон, определен множественный вывод;
        /// 1 - найден шаблон, определен единичный вывод;
        /// 0 - подходящий шаблон не найден, сообщение об ошибке вернется в "rErrorMessage".
        /// </returns>
        public int CanCreateDocument(string aSourceFile, ref string rXmlTemplateFileName, ref string rErrorMessage)
        {
            int c;
            string strMessage = "";
            // Passes the template name back through the ref argument; the message is copied
            // through a local so rErrorMessage is always overwritten, with an empty text when none
            // is returned.
            c = mDocPrnX.CanPrintDocument(aSourceFile, ref rXmlTemplateFileName, ref strMessage);
            rErrorMessage = strMessage;
            return c;
        }
    }
}
