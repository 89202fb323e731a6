/*
 * ExportFilterContext carries the DocSlot whose period Month and EndDate the export filters read.
 * ExchangeBranch groups a main template, start and end dates, an optional import end date,
 * template number, schema, format version and export and import filter conditions.
 */
using System;

namespace DrasaVex.Client.Main.Export.Dicts {

    #region ExportFilterCondition
    class ExportFilterContext {
        internal DrasaVex.Client.Main.Common.Records.DocSlot Doc;
    }
    #endregion

    #region ExchangeBranch
    class ExchangeBranch {
        public MainTemplateRecord MainTemplate;
        public DateTime StartDate;
        public DateTime EndDate;
        public DateTime? ImportEndDate = null;
        public int ExchangeTemplateNum;
        public string SchemaName;
        public string FormatVersion;

        public ExportFilterCondition ExportFilterCondition;
        public ImportFilterCondition ImportFilterCondition;

        internal void PostProcess() {
        }
    }
    #endregion
}
