/*
 * Routes special exports by template number. The IExportImplementer members report which templates
 * are handled and how they are checked, then pass each document to a new Exporter_1028 or
 * Exporter_1065, chosen by the document's form number. Checking reuses export: for schema-checked
 * templates it simply exports again, into the given folder or the system temp folder. Two static
 * helpers support the consolidated FATCA document. The first tests that the selected templates
 * allow it, and the second loads the documents and hands creation to Exporter_1028.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.SpecialExport.t1028;
using DrasaVex.Client.Main.Export.SpecialExport.t1065;

namespace DrasaVex.Client.Main.Export.SpecialExport {
    // Диспетчер специальных выгрузок: выбирает класс выгрузки по номеру шаблона документа.

    internal class SpecialExportDispatcher : IExportImplementer {
        /// <summary>
        /// Returns a fresh dispatcher; it has no fields, so any instance behaves the same.
        /// </summary>
        IExportImplementer IExportImplementer.CreateInstance() {
            return new SpecialExportDispatcher();
        }

        /// <summary>
        /// True for templates 1028 and 1065, the same two numbers that ExportDocument and
        /// GetCheckingMethod handle.
        /// </summary>
        bool IExportImplementer.CanExport(int aTemplateNum) {
            switch (aTemplateNum) {
                case 1028: return true;
                case 1065: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Chooses by the document's own form number. A form number other than 1028 or 1065 falls
        /// through and leaves aResult untouched.
        /// </summary>
        void IExportImplementer.ExportDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
            switch (aDoc.DocForm.FormNum) {
                case 1028:
                    new Exporter_1028().ExportDocument(aDoc, aFolder, aParams, aResult);
                    break;
                case 1065:
                    new Exporter_1065().ExportDocument(aDoc, aFolder, aParams, aResult);
                    break;
            }
        }


        ExporterCheckMethod IExportImplementer.GetCheckingMethod(int aTemplateNum) {
            switch (aTemplateNum) {
                case 1028: return ExporterCheckMethod.CheckExportedBySchema;
                case 1065: return ExporterCheckMethod.CheckExportedBySchema;
                default: return ExporterCheckMethod.CannotCheck;
            }
        }

        /// <summary>
        /// The members are explicit interface implementations, hence the cast needed to reach
        /// GetCheckingMethod and ExportDocument. A check is a full export; with no folder given,
        /// the output goes to the system temp path. Forms that get CannotCheck are skipped without
        /// touching aResult.
        /// </summary>
        void IExportImplementer.CheckDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
            var impl = ((IExportImplementer)this);
            var checkMethod = impl.GetCheckingMethod(aDoc.DocForm.FormNum);
            if (checkMethod == ExporterCheckMethod.CheckExportedBySchema) {
                string tempFolder = aFolder;
                if (tempFolder.IsNullOrEmpty())
                    tempFolder = Path.GetTempPath();

                impl.ExportDocument(aDoc, tempFolder, aParams, aResult);
            }
        }

        /// <summary>
        /// Проверить, можно ли создавать для данных документов консолидированный документ
        /// </summary>
        /// <param name="aTemplateNums">Перечислимое множество номеров шаблонов выбранных документов</param>
        /// <returns>Можно ли</returns>
        public static bool CanCreateFatcaConsolidated(IEnumerable<int> aTemplateNums) {
            // True only for a non-empty sequence in which every number is 739. For example, {739,
            // 739} gives true and {739, 1028} returns false at 1028. An empty sequence leaves
            // count at 0 and gives false.
            int count = 0;
            foreach (int templateNum in aTemplateNums) {
                switch (templateNum) {
                    case 739:
                        {
                            count++;
                            break;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
            return count > 0;
        }

        /// <summary>
        /// Создать консолидированный документ FATCA и показать результаты пользователю
        /// </summary>
        /// <param name="aDocIDs">Идентификаторы выбранных документов</param>
        /// <returns>Идентификатор созданного документа или null в случае ошибки</returns>
        public static Guid? CreateFatcaConsolidatedAndShowResults(IEnumerable<Guid> aDocIDs) {
            var docs = DocSlot.LoadRecords(aDocIDs);
            if (docs.IsNullOrEmpty())
                return null;

            // Only the first loaded document is inspected. Its form number alone picks the
            // consolidation path, and a null first entry or any other form yields null.
            var firstDoc = docs[0];
            if (firstDoc == null)
                return null;

            int fNum = firstDoc.DocForm.FormNum;
            switch (fNum) {
                case 739: {
                    return new Exporter_1028().CreateFatcaConsolidatedAndShowResults(docs);
                }
                default: {
                    return null;
                }
            }
        }
    }
}
