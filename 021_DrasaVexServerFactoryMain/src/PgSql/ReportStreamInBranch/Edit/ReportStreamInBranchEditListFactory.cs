/*
 * Declares the factory for editing branch report stream lists, holding a private nested type that
 * groups a page number with KPP, receiver code and cell values, each kept as B2NDocKeyValue.
 */
using System.Collections.Generic;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamInBranch.Edit
{
    /// <summary>
    /// Объект листа редактирования потоков отчетности филиалов
    /// </summary>
    public class ReportStreamInBranchEditListFactory : ObjectFactory
    {
        private class HeadAppendix5Page {
			public int PageNum { get; set; }
			public B2NDocKeyValue Kpp { get; set; }
            public B2NDocKeyValue ReceiverCode { get; set; }
            public List<B2NDocKeyValue> Cells { get; set; }
		}
    }

}
