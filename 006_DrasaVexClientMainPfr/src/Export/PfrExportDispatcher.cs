/*
 * Routes export, check and raw subdocument export requests to the implementer that
 * ImplementersProvider returns for a form number. The dispatcher keeps no state: each call looks
 * up the implementer, asks it for an exporter and delegates to it. ExportDocument and
 * CheckDocument differ only in the ForChecking flag they pass to IPfrExportMaster.ExportDocument
 * and in the error text added when no exporter is found.
 */
using DrasaVex;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Pfr.Implementers;

namespace DrasaVex.Client.Main.Pfr.Export
{
    public class PfrExportDispatcher: Client.Main.Export.IExportImplementer, Client.Main.Export.Raw.IPfrRawExportDispatcher
    {
        //
        // Паттерн Прототип, фабрика
        IExportImplementer Client.Main.Export.IExportImplementer.CreateInstance()
        {
            // Prototype factory; the dispatcher has no fields, so a fresh instance is equivalent.
            return new PfrExportDispatcher();
        }

        //
        // Проверка, умеет ли данный диспетчер экспортировать данный тип документа
        public bool CanExport(int aTemplateNum)
        {
            // True only when an implementer exists for the template number and it reports that it
            // can export.
            var lImplementer = ImplementersProvider.GetDocImplementer(aTemplateNum);
            if (lImplementer != null && lImplementer.CanExport())
                return true;
            return false;
        }

        //
        // Характер фиксации завершения проверки.
        // Любой экспортер в принципе может фиксировать проверку сколь угодно раз
        // и за документ может не выгружиться ни одного файла,
        // Здесь характер фиксации завершения проверки указывается явно
        Client.Main.Export.ExporterCheckMethod Client.Main.Export.IExportImplementer.GetCheckingMethod(int aTemplateNum)
        {
            // A form without an implementer is reported as CannotCheck.
            var lImplementer = ImplementersProvider.GetDocImplementer(aTemplateNum);
            if (lImplementer != null)
                return lImplementer.GetXsdCheckMethod();
            return ExporterCheckMethod.CannotCheck;
        }

        //
        // Выполнить выгрузку документа в данный папку
        public void ExportDocument(DocSlot aDoc, string aFolder,
			ExportingParams aParams, ExportedDocument aResult)
        {
            // The implementer is looked up by the number of the document's form.
            var lImplementer = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
            if (lImplementer != null)
            {
                IPfrExportMaster lExporter = lImplementer.GetExporter();
                if (lExporter != null)
                {
                    // false requests a real export; the exporter writes its outcome into aResult.
                    lExporter.ExportDocument(false, aDoc, aFolder, aParams, aResult);
                    return;
                }
            }

            // Reached when either the implementer or its exporter is missing; the failure is
            // recorded in the result rather than thrown.
            aResult.CommonErrors.Add(ErrorLevel.Critical, "Ошибка получения модуля выгрузки данной отчетной формы.");
        }

        //
        // Выполнить проверку выгружаемых данных документа в данной папке
		public void CheckDocument(DocSlot aDoc, string aFolder,
			ExportingParams aParams, ExportedDocument aResult)
        {
            var lImplementer = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
            if (lImplementer != null)
            {
                IPfrExportMaster lExporter = lImplementer.GetExporter();
                if (lExporter != null)
                {
                    // true makes the exporter only check, and an empty folder is then replaced
                    // with the temp folder.
                    lExporter.ExportDocument(true, aDoc, aFolder, aParams, aResult);
                    return;
                }
            }

            aResult.CommonErrors.Add(ErrorLevel.Critical, "Ошибка получения модуля проверки данной отчетной формы.");
		}
        #region Сырая выгрузка для подразделов документа

        Client.Main.Export.Raw.IPfrRawExportDispatcher Client.Main.Export.Raw.IPfrRawExportDispatcher.CreateInstance()
		{
			return new PfrExportDispatcher();
		}

		bool Client.Main.Export.Raw.IPfrRawExportDispatcher.CanRawExportSubDocs(int aDocFormNum)
		{
            var lImplementer = ImplementersProvider.GetDocImplementer(aDocFormNum);
            return lImplementer != null && lImplementer.CanRawExport();
		}

		void Client.Main.Export.Raw.IPfrRawExportDispatcher.RawExportSubDocs(DocSlot aDoc, XmlFormer aXml, IProgressBlock aProgress)
		{
            // Does nothing when there is no implementer or raw exporter; otherwise the output goes
            // into the caller's aXml.
            var lImplementer = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
            if (lImplementer != null)
            {
                IPfrRawExportBase lExporter = lImplementer.GetRawExporter();
                if (lExporter != null)
                {
                    lExporter.RawExport(aDoc, aXml, aProgress);
                }
            }
		}
        #endregion
    }
}
