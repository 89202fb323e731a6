/*
 * Exports a document by copying an external XML file whose path is stored in one cell, rewriting
 * parts of it during the copy. Before any output is registered, the path must be non-empty, the
 * file must exist and it must open for reading; each failure adds a Fatal common error and stops.
 * XmlFileModifier performs the copy and calls OnElementHook for elements. That hook passes the
 * file and document elements to attribute hooks and replaces the signer element with one built
 * from the first signer. fFileID must be generated before the copy because every file-identifier
 * attribute is rewritten with it.
 */
using System.IO;
using System.Linq;
using System.Xml;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.SpecialExport.t1065 {
    internal class Exporter_1065 : SpecialExporterBase {
        protected string fSrcFileName;
        protected string fDestFileName;
        protected string fFileID;

        protected override void DoExport() {
            // The path is trimmed before the checks.
            fSrcFileName = KprCells.GetString("600000200002").XTrim();
            if (fSrcFileName.IsNullOrEmpty()) {
                Result.CommonErrors.Add(ErrorLevel.Fatal, "В документе отсутствует ссылка на исходный файл.");
                return;
            }
            if (!File.Exists(fSrcFileName)) {
                Result.CommonErrors.Add(ErrorLevel.Fatal, "Исходный файл " + fSrcFileName + " не найден.");
                return;
            }

            string fileIOError;
            // Tests that the file opens for reading while other readers are allowed.
            if (!Stuff.TryOpenFile(fSrcFileName, out fileIOError, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                Result.CommonErrors.Add(ErrorLevel.Fatal, "Ошибка при открытии файла " + fSrcFileName + ": " + fileIOError);
                return;
            }

            // The generated identifier becomes both the output file name and the value of the
            // identifier attributes.
            fFileID = GenerateFileIDForImns("UT_UVKNRSD_");
            fDestFileName = Path.Combine(Folder, fFileID + ".xml");

            CurrFile = Result.AddFile(FileType.MainFile, fDestFileName);
            CurrFile.Schema = "UT_UVKNRSD_1_531_00_05_05_01.xsd";
            CurrFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
            CurrFile.IsCheckedBySchema = false;

            XmlFileModifier modder = new XmlFileModifier(Stuff.Windows1251);
            try {
                // The file is read and written as Windows-1251. Read errors are gathered into an
                // OiAggregatedException and stored as one Fatal error on the main file, in which
                // case IsCompleted stays false.
                Stuff.AggregateXmlFileReadErrors(
                    () => modder.CopyAndModifyFile(fSrcFileName, fDestFileName, OnElementHook)
                    );

                CurrFile.IsCompleted = true;
            } catch (OiAggregatedException e) {
                CurrFile.Errors.Add(ErrorLevel.Fatal, e.Message);
            }

            // CurrFile is cleared only after the copy, because ProcessSigner logs to it while the
            // hooks run.
            CurrFile = null;
        }

        #region XML Modifications

        /// <summary>
        /// File and Document elements are passed on with their attributes rewritten. For the signer
        /// element a replacement is written and Deleted is returned for the source one; all other
        /// elements get Default.
        /// </summary>
        internal EnXmlModHookAction OnElementHook(XmlFileModifier.Context aCtx) {
            switch (aCtx.Reader.Name) {
                case "Файл":
                    aCtx.Modifier.ProcessElement(aCtx, OnAttributeHook_File);
                    return EnXmlModHookAction.Processed;
                case "Документ":
                    aCtx.Modifier.ProcessElement(aCtx, OnAttributeHook_Document);
                    return EnXmlModHookAction.Processed;
                case "Подписант":
                    ProcessSigner(aCtx.Writer);
                    return EnXmlModHookAction.Deleted;
                default:
                    return EnXmlModHookAction.Default;
            }
        }

        /// <summary>
        /// All three identifier attributes receive the same fFileID, and other attributes keep
        /// their values.
        /// </summary>
        internal EnXmlModHookAction OnAttributeHook_File(XmlFileModifier.Context aCtx) {
            switch (aCtx.Reader.Name) {
                case "ИдФайл":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, fFileID);
                    return EnXmlModHookAction.Processed;
                case "ИдФайлПерв":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, fFileID);
                    return EnXmlModHookAction.Processed;
                case "ИдФайлИсх":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, fFileID);
                    return EnXmlModHookAction.Processed;
                default:
                    return EnXmlModHookAction.Default;
            }
        }

        /// <summary>
        /// The date, correction number, reporting year and receiver code come from the exported
        /// document and its subjects rather than from the source file.
        /// </summary>
        internal EnXmlModHookAction OnAttributeHook_Document(XmlFileModifier.Context aCtx) {
            switch (aCtx.Reader.Name) {
                case "ДатаДок":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, DateDoc().StableToString());
                    return EnXmlModHookAction.Processed;
                case "НомКорр":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, Doc.CorrectionNumber.StableToString());
                    return EnXmlModHookAction.Processed;
                case "ОтчетГод":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, Doc.Period.Year.StableToString());
                    return EnXmlModHookAction.Processed;
                case "КодНО":
                    aCtx.Writer.WriteAttributeString(aCtx.Reader.Name, Subjects.Receiver.ToImns);
                    return EnXmlModHookAction.Processed;
                default:
                    return EnXmlModHookAction.Default;
            }
        }

        private void ProcessSigner(XmlWriter aWriter) {
            aWriter.WriteStartElement("Подписант");
            // Only the first signer is used. The boss type writes ПрПодп 1 and a name block. Other
            // types write ПрПодп 2, a name block only when the name is not empty, and the
            // representative element with an optional organisation name. With no signers, the
            // element is written empty and an Error is logged.
            var aSgn = Subjects.Signers.FirstOrDefault();
            if (aSgn != null) {
                if (aSgn.SignerType == KprSignType.Boss) {
                    aWriter.WriteAttributeString("ПрПодп", "1");
                    aWriter.WriteStartElement("ФИО");
                    aWriter.WriteAttributeString("Фамилия", aSgn.Fio.Surname);
                    aWriter.WriteAttributeString("Имя", aSgn.Fio.Name);
                    if (aSgn.Fio.Patronymic.NotNullOrEmpty())
                        aWriter.WriteAttributeString("Отчество", aSgn.Fio.Patronymic);
                    aWriter.WriteEndElement();
                }
                else {
                    aWriter.WriteAttributeString("ПрПодп", "2");
                    if (!aSgn.Fio.IsEmpty()) {
                        aWriter.WriteStartElement("ФИО");
                        aWriter.WriteAttributeString("Фамилия", aSgn.Fio.Surname);
                        aWriter.WriteAttributeString("Имя", aSgn.Fio.Name);
                        if (aSgn.Fio.Patronymic.NotNullOrEmpty())
                            aWriter.WriteAttributeString("Отчество", aSgn.Fio.Patronymic);
                        aWriter.WriteEndElement();
                    }
                    aWriter.WriteStartElement("СвПред");
                    aWriter.WriteAttributeString("НаимДок", aSgn.PresentDoc);
                    if (aSgn.PresentOrgName.NotNullOrEmpty())
                        aWriter.WriteAttributeString("НаимОрг", aSgn.PresentOrgName);
                    aWriter.WriteEndElement();
                }
            }
            else
                CurrFile.Errors.Add(ErrorLevel.Error, "В документе отсутствуют подписи.");
            aWriter.WriteEndElement();
        }
        #endregion
    }
}
