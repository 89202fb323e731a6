/*
 * Holds private instance state for a partial Csla ObjectFactory class: tax payer and report period
 * info lists, a document group criteria object, an optional date range, a Guid list and a
 * Guid-to-int map.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;

using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Document.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Info
{
    /// <summary>
    /// B2Next DocumentGroup DocumentGroupInfoList Class
    /// </summary>
    public partial class DocumentGroupInfoListFactory : ObjectFactory
    {
        private DrasaVex.Domain.TaxPayer.Info.TaxPayerInfoList _tpList;
        private ReportPeriodInfoList _rpList;

        private DrasaVex.Domain.DocumentGroup.Criteria.DocumentGroupCriteria _criteria;
        /// <summary>
        /// Nullable, so null means no begin date is held; _endDate works the same way.
        /// </summary>
        private DateTime? _beginDate;
        private DateTime? _endDate;
        private List<Guid> _workflow;
        /// <summary>
        /// Has no access modifier, so it is private like the other fields.
        /// </summary>
        Dictionary<Guid, int> _docFormReceiver;
    }
}
