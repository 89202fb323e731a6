/*
 * Maps report form numbers to ExtraExport subclasses and exposes the exporter to the host through
 * IExportImplementer. The table lists six forms. ExportDocument creates the matching form exporter
 * for each document and runs ExecExport; this exporter does not check documents.
 */
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    internal partial class ExtraExport : Extra, IExportImplementer {
        /// <summary>
        /// Фабрика, подгружающая объекты в зависимости от кода формы
        /// </summary>
        protected class factoryExport : factoryImpExp {

            /// <summary>
            /// Read by the factoryImpExp base, which finds the entry for a form number and creates
            /// its type.
            /// </summary>
            protected override FormInfo[] stuffFormInfo() {
                return new FormInfo[] { 
            new FormInfo() { docFormNum = 163, formType = typeof(Export163) },
            new FormInfo() { docFormNum = 167, formType = typeof(Export167) },
            new FormInfo() { docFormNum = 174, formType = typeof(Export174) },
            new FormInfo() { docFormNum = 278, formType = typeof(Export278) },
            new FormInfo() { docFormNum = 291, formType = typeof(Export291) },
            new FormInfo() { docFormNum = 223, formType = typeof(Export223) }
        };
            }
        }
        /// <summary> Реализация интерфейса 
        /// <see cref="IExportImplementer" /> </summary>
        IExportImplementer IExportImplementer.CreateInstance() {
            // Returns a base instance; the form-specific exporter is created anew for each
            // document in ExportDocument.
            return new ExtraExport();
        }

        bool IExportImplementer.CanExport(int aTemplateNum) {
            return forExtraExport(aTemplateNum);
        }

        void IExportImplementer.ExportDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
            // Only the sender is passed on as an option; if createExporter yields null, nothing is
            // written and aResult is left as it was.
            var expObj = createExporter(aDoc, new ExtraExportOptions() { Sender = aParams.Sender });
            if (expObj != null) {
                expObj.ExecExport(aFolder, aParams, aResult);
            }
        }

        ExporterCheckMethod IExportImplementer.GetCheckingMethod(int aTemplateNum) {
            // Reporting CannotCheck tells the caller that CheckDocument does nothing.
            return ExporterCheckMethod.CannotCheck;
        }

        void IExportImplementer.CheckDocument(DocSlot aDoc, string aFolder, ExportingParams aParams, ExportedDocument aResult) {
            // Проверка формы не выполняется
        }
    }
}
