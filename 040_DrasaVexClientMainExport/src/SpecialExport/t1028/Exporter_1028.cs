/*
 * Handles the consolidated FATCA report in two flows. CreateFatcaConsolidatedAndShowResults asks
 * the user to confirm, then builds a new document whose table has one row per selected FATCA
 * document and saves it under template 1028. DoExport reads such rows back and runs a separate
 * export of each referenced document. It cuts the ftc:FATCA element out of each produced file and
 * places the good ones after a generated MessageSpec inside one ftc:FATCA_OECD root. Sub-exports
 * finish before the output XML is opened, and their problems are logged on CurrFile, prefixed with
 * fCurrDocTitle, the label of the row being processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.KprImport;

using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Export.SpecialExport.t1028 {
    internal class Exporter_1028 : SpecialExporterBase {

        /// <summary>
        /// Caption for the confirmation and error dialogs of the consolidation flow.
        /// </summary>
        protected const string cStdTitle = "Формирование консолидированного FATCA";
        /// <summary>
        /// Live only inside the using block of DoExport; BuildRootNode and BuildFatcaNodes write
        /// through it there.
        /// </summary>
        protected XmlFormer fXml;
        protected string fFileName;

        protected string fGiin;
        protected string fCurrDocTitle;
        /// <summary>
        /// Filled by ExportAndLoadSubFiles in row order and read by BuildFatcaNodes, so the FATCA
        /// elements appear in the order of the table rows.
        /// </summary>
        protected List<TSubFile> fSubFiles;

        protected override void DoExport() {
            fGiin = Doc.Stream.OfrForeignTaxCode;
            // The name joins five parts with underscores: the GIIN (or a fixed placeholder text
            // when it is empty), the period year, the correction number, the instance number and
            // the text of one cell. For example, GIIN G, year Y, correction 0, instance 2 and cell
            // text T give G_Y_0_2_T.xml inside Folder.
            fFileName = Stuff.CaseNullOrEmpty(fGiin, "Отсуствует_GIIN") + "_" + Doc.Period.Year.StableToString() + "_" + Doc.CorrectionNumber.StableToString() + "_" + Doc.InstanceNumber.StableToString() + "_" + fCells.GetString("600000200003") + ".xml";
            fFileName = Path.Combine(Folder, fFileName);

            // The main file is registered before the sub-exports because LogSubFileError writes
            // into CurrFile.Errors. Schema checking is left pending, and IsCompleted is set only
            // after the XML is fully written.
            CurrFile = Result.AddFile(FileType.MainFile, fFileName);
            CurrFile.Schema = "FatcaXML_v2.0.xsd";
            CurrFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
            CurrFile.IsCheckedBySchema = false;

            fSubFiles = new List<TSubFile>();
            // All sub-documents are exported and their fragments held in memory first, so the
            // writer below only inserts cached text.
            ExportAndLoadSubFiles();

            using (fXml = XmlFormer.CreateForFileWriting(fFileName, Stuff.UTF8WithoutBom)) {
                fXml.StartXml();
                BuildRootNode();
                fXml.EndXml();
                fXml = null;
            }

            CurrFile.IsCompleted = true;
            CurrFile = null;
        }

        #region Creating the consolidated document

        public Guid? CreateFatcaConsolidatedAndShowResults(List<DocSlot> aDocs) {
            if (aDocs.IsNullOrEmpty())
                return null;

            // Declining the dialog returns null with nothing changed. Lingua.ToStringWithUnit
            // inflects the document count shown in the message.
            if (!OiDialogs.YesNoMsgBox("Это действие сформирует новый экземпляр документа \"Консолидированный отчет FATCA\", содержащий ссылки на " + Lingua.ToStringWithUnit(aDocs.Count, "выделенный документ", "выделенных документа", "выделенных документов") + " \"FATCA\".\r\n\r\nПродолжать?", cStdTitle))
                return null;

            // The stream and period of the new document come from the first selected document
            // only.
            DocSlot firstDoc = aDocs[0];
            Guid accStreamID = firstDoc.Stream.ID;
            Guid periodID = firstDoc.Period.ID;

            string err = null;
            ImpCellsStorage S = new ImpCellsStorage();
            FillConsolidatedCells(S, aDocs);

            // If the new document cannot be created, newDocID is null and is returned as is, with
            // no message. If the cells fail to save, the error text (or a default one when it is
            // empty) is shown and null is returned.
            var newDocID = CreateNewDoc(accStreamID, periodID);
            if (newDocID.HasValue && !KprImporter.SaveCellsToDataBase(newDocID.Value, S, 1028, out err))
            {
                OiDialogs.ErrorMsgBox(err.CaseNullOrEmpty("Ошибка сохранения документа."), cStdTitle);
                return null;
            }

            return newDocID;
        }

        private Guid? CreateNewDoc(Guid aAccStreamID, Guid aPeriodID) {
            Guid docTypeID = B2DocForms.Fatca_Consolidated.Type_Guid;

            // The instance number is one past the highest existing instance of the consolidated
            // type in this stream and period, or 1 when none exists. For example, a maximum of 3
            // gives 4.
            int? newInstanceNum = WcfImportQueries.GetMaximumInstanceNumber(aAccStreamID, aPeriodID, docTypeID);
            if (newInstanceNum == null)
                newInstanceNum = 1;
            else
                newInstanceNum = newInstanceNum.Value + 1;

            Guid? result = null;
            result = CreateDocumentForImportCommand.Execute(new DocumentEdit {
                IsNewDocument = true,
                StreamId = aAccStreamID,
                PeriodId = aPeriodID,
                DocFormId = B2DocForms.Fatca_Consolidated.Form_2023_Guid,
                Status = DocumentStatus.InProgress,
                InstanceNumber = newInstanceNum.Denull(),
                CorrectionNumber = 0,
                Unit = DocumentUnit.Empty
            });

            // A result rejected by IsNullOrEmpty is reported as null, so callers only need to test
            // HasValue.
            if (result.IsNullOrEmpty())
                return null;

            return result;
        }

        private void FillConsolidatedCells(ImpCellsStorage aCells, List<DocSlot> aDocs) {
            DocSlot firstDoc = aDocs[0];

            // The header cells receive fixed texts.
            aCells.SetValue("600000200002", "Первоначальный (Original)");
            aCells.SetValue("600000200003", "FATCA1");

            string tin = firstDoc.Stream.OfrForeignTaxCode;
            // Without a foreign tax code, both cells stay unset. Otherwise one cell gets the code,
            // a dot and a new GUID, so each consolidation gets a different value, and the other
            // gets the code alone.
            if (tin.NotNullOrEmpty()) {
                aCells.SetValue("600000400002", tin + "." + Guid.NewGuid().ToString());
                aCells.SetValue("600000600002", tin);
            }

            // The year is stored as text with a suffix: year Y becomes "Y г.".
            aCells.SetValue("600010300002", firstDoc.Period.Year.ToString() + " г.");

            // index starts at -1 and is incremented first, so the first document lands on row 0.
            // Each row holds a fixed form label, the note limited by Stuff.Left to 255, the
            // instance number and the document ID as text.
            int index = -1;
            foreach (var doc in aDocs) {
                index++;
                aCells.SetValue("600020200001", "FATCA, Форма 8966", 0, index);
                aCells.SetValue("600020200002", Stuff.Left(doc.DocNote, 255), 0, index);
                aCells.SetValue("600020200003", doc.InstanceNumber, 0, index);
                aCells.SetValue("600020200004", doc.ID.ToString(), 0, index);
            }
        }

        #endregion

        #region Generating the consolidated XML

        private void BuildRootNode() {
            fXml.OpenNode("ftc:FATCA_OECD");

            // The namespace declarations are written as plain attributes on the root.
            fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            fXml.AddAttribute("xmlns:ftc", "urn:oecd:ties:fatca:v2");
            fXml.AddAttribute("xmlns:sfa", "urn:oecd:ties:stffatcatypes:v2");
            fXml.AddAttribute("xsi:schemaLocation", "urn:oecd:ties:fatca:v2 FatcaXML_v2.0.xsd");
            fXml.AddAttribute("version", "2.0");

            fXml.OpenNode("ftc:MessageSpec");
            fXml.SimpleNode("sfa:SendingCompanyIN", fCells.GetString("600000600002"));

            string transmittingCountry = "";
            // The transmitting country comes from the last three characters of the cell used for
            // SendingCompanyIN. That code is looked up in CountriesDict and its Alpha2 value is
            // written; an empty tail or a failed lookup writes an empty element.
            string transmittingCountryCode = fCells.GetString("600000600002").Right(3);
            if (transmittingCountryCode.NotNullOrEmpty()) {
                var cDictItem = CountriesDict.FindByCode(transmittingCountryCode);
                if (cDictItem != null)
                    transmittingCountry = cDictItem.Alpha2;
            }
            fXml.SimpleNode("sfa:TransmittingCountry", transmittingCountry);

            fXml.SimpleNode("sfa:ReceivingCountry", "US");
            fXml.SimpleNode("sfa:MessageType", "FATCA");
            fXml.SimpleNode("sfa:Warning", "");
            fXml.SimpleNode("sfa:Contact", "");
            fXml.SimpleNode("sfa:MessageRefId", fCells.GetString("600000400002"));

            // The corrected message reference is written only for correction documents.
            if (Doc.IsCorrection())
                fXml.SimpleNodeN("sfa:CorrMessageRefId", fCells.GetString("600000300002"));

            // The reporting period is the last day of the document's year (year Y gives Y-12-31).
            // The timestamp uses local time at the moment the file is built.
            fXml.SimpleNode("sfa:ReportingPeriod", Doc.Period.Year.StableToString() + "-12-31");
            fXml.SimpleNode("sfa:Timestamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            fXml.CloseNode("ftc:MessageSpec");

            // The FATCA fragments follow the closed MessageSpec inside the root.
            BuildFatcaNodes();

            fXml.CloseNode("ftc:FATCA_OECD");
        }

        #endregion

        #region Exporting the subdocuments

        private void ExportAndLoadSubFiles() {
            int rowsCount = fCells.GetRowsCount(60, 0, 202);
            for (int row = 0; row < rowsCount; row++) {
                // Titles are 1-based: row 0 is labelled as document 1 until a note replaces the
                // label.
                fCurrDocTitle = "[Документ " + (row + 1) + "]";

                string docIDStr = fCells.GetString(60, 202, 4, 0, row).XTrim();
                // Rows with an empty reference are skipped silently. Every other failure below
                // logs an error and moves on, so one bad row does not stop the rest.
                if (docIDStr.IsNullOrEmpty())
                    continue;

                Guid docID;
                if (!Guid.TryParse(docIDStr, out docID)) {
                    LogSubFileError(ErrorLevel.Error, "Консолидированный документ содержит некорректную ссылку на документ FATCA.");
                    continue;
                }

                DocSlot doc = DocSlot.LoadRecord(docID);
                // A form number of 0 is treated like a missing record.
                if (doc == null || doc.DocForm.FormNum == 0) {
                    LogSubFileError(ErrorLevel.Error, "Документ, на который ссылается консолидированный документ, не найден в базе данных.");
                    continue;
                }

                if (doc.DocNote.NotNullOrEmpty())
                    fCurrDocTitle = "[Док. " + (row + 1) + " " + doc.DocNote + "]";

                // Никаких проверок и жестких связей. Вычислим, что имеем...
                switch (doc.DocForm.FormNum) {
                    // Only form 739 documents are exported; any other form is logged as
                    // unsupported.
                    case 739: // Форма 8966
                        ExportSubFile(row, doc);
                        break;
                    default:
                        // В остальных случаях считаем, что документ не найден (или не является документом FATCA)...
                        LogSubFileError(ErrorLevel.Error, "Документ, на который ссылается консолидированный документ, не является документом FATCA (или его формат не поддерживается).");
                        break;
                }
            }
        }

        private void BuildFatcaNodes() {
            // Only sub-files marked IsGood are inserted, in the order they were added.
            var goodOnes = from sf in fSubFiles where sf.IsGood select sf;
            foreach (TSubFile subFile in goodOnes)
                fXml.InsertRawNode(subFile.TagContent, true, true);
        }

        private void ExportSubFile(int aRowNum, DocSlot aDoc) {
            TSubFile subFile = new TSubFile {
                RowNum = aRowNum,
                Doc = aDoc,
                IsGood = false
            };
            // The entry is added with IsGood false before exporting, so a failed sub-export stays
            // recorded but is left out of the output.
            fSubFiles.Add(subFile);

            // A separate Exporter, with schema checking, statistics, progress and the file map
            // turned off, exports the referenced document into the same Folder. It copies the
            // sender, signature imitation and CRS settings from this export's parameters.
            Exporter tempExporter = new Exporter {
                CleanupExportFolder = true,
                CheckSchema = false,
                Sender = ExportingParams.Sender,
                ImitateSignaturesIfAbsent = ExportingParams.ImitateSignaturesIfAbsent ? EnImitateSign.Yes : EnImitateSign.No,
                CollectPostStatistics = false,
                ProgressBlock = null,
                IsCrsFullExport = ExportingParams.IsCrsFullExport,
                NumSheetCrsExport = ExportingParams.NumSheetCrsExport,
                BuildFileMap = false
            };
            tempExporter.ExportDocument(aDoc, Folder);

            ExportResult subResult = tempExporter.ExportResult;
            subFile.Result = subResult;

            ExportedFile subFile1 = null;
            string subFileName = null;
            // A usable result needs exactly one exported document whose main file is completed;
            // anything else leaves subFileName empty.
            if (subResult != null && subResult.Documents.Count == 1) {
                subFile1 = subResult.Documents[0].GetFirstFileOfType(FileType.MainFile);
                if (subFile1 != null && subFile1.IsCompleted)
                    subFileName = subFile1.FileName;
            }

            if (subFileName.IsNullOrEmpty()) {
                LogSubFileError(ErrorLevel.Error, "Не удалось выгрузить документ, на который ссылается консолидированный документ.");
            } else if (!File.Exists(subFileName)) {
                LogSubFileError(ErrorLevel.Error, "Не найден файл выгруженного документа, на который ссылается консолидированный документ.");
            } else {
                string subFileContent = null;
                string ioErr = null;
                // The file is read as Windows-1251 inside Stuff.SafeIO, and any IO error text is
                // appended to the logged message.
                bool read = Stuff.SafeIO(() => subFileContent = File.ReadAllText(subFileName, Stuff.Windows1251), out ioErr);
                if (!read || subFileContent.IsNullOrWhiteSpace()) {
                    LogSubFileError(ErrorLevel.Error, "Не удалось загрузить содержимое выгруженного документа, на который ссылается консолидированный документ.".Combine(" ", ioErr));
                } else {
                    // Из содержимого нужно извлечь только тэг "ftc:FATCA" целиком (вместе с открывающим и закрывающим тэгами)...
                    int from = subFileContent.IndexOf("<ftc:FATCA>");
                    // The fragment runs from the first opening tag to the last closing tag; a
                    // missing tag, or an opening tag that is not before the closing one, is
                    // rejected.
                    int to = subFileContent.LastIndexOf("</ftc:FATCA>");
                    if (from < 0 || to < 0 || from >= to) {
                        LogSubFileError(ErrorLevel.Error, "Не удалось отыскать тэг <ftc:FATCA> в файле выгруженного документа, на который ссылается консолидированный документ.");
                    } else {
                        // 12 is the length of "</ftc:FATCA>", so the closing tag is kept. For
                        // example, with from 100 and to 500, the substring starts at 100 and has
                        // 412 characters.
                        to += 12;
                        subFileContent = subFileContent.XSubstring(from, to - from);
                        subFile.TagContent = subFileContent;
                        subFile.IsGood = true;
                    }
                }
            }

            // Whenever a result exists, its files are deleted from disk and its warnings and
            // errors are copied into this file's list, whether or not extraction succeeded.
            if (subResult != null) {
                subResult.DeleteAllFilesFromDisk();
                LogSubFileErrorsList(subResult);
            }
        }

        #endregion


        #region Error/Warning logging

        private void LogSubFileError(ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None) {
            // Each message is joined after the current row title with a space, so it names the row
            // it came from.
            aMessage = fCurrDocTitle.Combine(" ", aMessage);
            CurrFile.Errors.Add(aLevel, aMessage, "", aFlags);
        }

        private void LogSubFileErrorsList(ExportResult aResult) {
            if (aResult == null)
                return;

            // Errors are gathered from three levels in turn: the result's common errors, the first
            // document's common errors, then that document's main file errors.
            LogSubFileErrorsList(aResult.CommonErrors);

            if (aResult.Documents.Count > 0) {
                ExportedDocument exportedDoc = aResult.Documents[0];
                LogSubFileErrorsList(exportedDoc.CommonErrors);

                ExportedFile exportedFile = exportedDoc.GetFirstFileOfType(FileType.MainFile);
                if (exportedFile != null)
                    LogSubFileErrorsList(exportedFile.Errors);
            }
        }

        private void LogSubFileErrorsList(ExchangeErrorsList aErrors) {
            if (aErrors == null)
                return;

            foreach (var ee in aErrors.Errors) {
                // Entries below Warning level are dropped.
                if (ee.Level >= ErrorLevel.Warning) {
                    LogSubFileError(ee.Level, ee.Message, ee.Flags);
                }
            }
        }

        #endregion

        #region Helper classes

        /// <summary>
        /// One entry per exported reference row. TagContent holds the extracted fragment and is set
        /// only together with IsGood.
        /// </summary>
        protected class TSubFile {
            public int RowNum;
            public DocSlot Doc;
            public ExportResult Result;
            public bool IsGood;
            public string TagContent;
        }

        #endregion
    }
}
