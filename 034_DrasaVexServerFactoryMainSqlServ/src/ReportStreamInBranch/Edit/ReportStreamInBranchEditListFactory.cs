using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.ReportStreamInBranch.Edit;
using System;
using System.Collections.Generic;
using System.Transactions;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Edit
{
    /// <summary>
    /// Server-side factory for the report-stream-in-branch edit list. Only the nested page type
    /// below is part of this class.
    /// </summary>
    public class ReportStreamInBranchEditListFactory : ObjectFactory
    {
        /// <summary>
        /// One page of appendix 5 as held in memory: its page number, the receiver's KPP and office
        /// code, and the indicator cells of that page.
        /// </summary>
        private class HeadAppendix5Page
        {
            /// <summary>
            /// Порядковый номер страницы
            /// </summary>
            public Int32 PageNum { get; set; }

            /// <summary>
            /// Код причины постановки на учет (КПП) получателя
            /// </summary>
            public B2NDocKeyValue Kpp { get; set; }

            /// <summary>
            /// Код НО получателя
            /// </summary>
            public B2NDocKeyValue ReceiverCode { get; set; }

            /// <summary>
            /// Показатели файла информации о ценностях
            /// </summary>
            public List<B2NDocKeyValue> Cells { get; set; }
        }
    }
}
