/*
 * Core exporter class: sender-mode flags derived from the export params, static entry points that
 * create a form-specific exporter through the factory, and report name and version fields. The
 * name and version come from virtual getters that subclasses override; the base getters return
 * placeholder text. The sender flags read exportParams, which ExecExport stores, so they are all
 * false before an export starts.
 */
using System;

using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    internal partial class ExtraExport : Extra, IExportImplementer {
        //========================================================================================
        /// <summary>
        /// свойства передаваемые функции Экспорта  
        /// </summary>
        #region Property
        public SenderProperties expSender {
            get {
                // Null before ExecExport has stored the params or when they carry no sender; every
                // sender flag is then false.
                if (exportParams == null || exportParams.Sender == null) { return null; }
                return exportParams.Sender;
            }
        }
        protected bool senderIsEnvoy {
            get {
                // Envoy mode covers two sender types: main organisation, agent or taxpayer, and
                // agent or taxpayer.
                return (null != expSender)
                    && ((ExportUniSenderType.SenderIsMainOrgAgentOrOrTaxpayer.Equals(expSender.SenderType))
                        || (ExportUniSenderType.SenderIsAgentOrTaxpayer.Equals(expSender.SenderType)));
            }
        }
        protected bool senderIsTaxPayer {
            get {
                return (null != expSender) && (ExportUniSenderType.SenderIsTaxpayer.Equals(expSender.SenderType));
            }
        }
        protected bool senderIsMainOrg {
            get {
                return (null != expSender) && (ExportUniSenderType.SenderIsMainOrgOrTaxpayer.Equals(expSender.SenderType));
            }
        }
        #endregion
        //========================================================================================
        public static ExtraExport createExporter(DocSlot dSlot, ExtraExportOptions aOptions = null) {
            // The factory picks the subclass by the slot's form number, and the cast requires the
            // created object to be an ExtraExport.
            return (ExtraExport)(new factoryExport()).createImpExpObject(dSlot, aOptions);
        }

        public static bool forExtraExport(int docFormNum) {
            // True only when the form number is in the factory's table.
            return (new ExtraExport.factoryExport()).getFormInfoIndex(docFormNum) >= 0;
        }
        //------------------------------------
        protected string NaimOtch { get { return getNaimOtch(); } }
        /// <summary>
        /// Placeholder that a form subclass is expected to override.
        /// </summary>
        protected virtual string getNaimOtch() { return "???"; }
        //------------------------------------
        protected string VerFOtch { get { return getFotch(); } }
        protected virtual string getFotch() { return "?.?????"; }

        protected string PeriodVerOtch { get { return getPeriodVerOtch(); } }
        protected virtual string getPeriodVerOtch() { return "?.?????"; }
        //--------------------------------------------
    }
}
