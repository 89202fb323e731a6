using NLog;
using DrasaVex.Domain.DocumentGroup;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentGroup.Info
{
    public partial class DocumentGroupInfoListFactory : Csla.Server.ObjectFactory
    {
        #region attributes

        DocumentGroupCriteria _criteria;
        DateTime? _beginDate;
        DateTime? _endDate;

        /// <summary>
        /// Starts as null, so code reading it must tell an unset workflow filter apart from an
        /// empty list.
        /// </summary>
        List<Guid> _workflow = null;

        /// <summary>
        /// Maps each document form id to its receiver count; a form absent from the map has no
        /// entry to read.
        /// </summary>
        Dictionary<Guid, int> _docFormReceiver;

        #endregion
    }
}
