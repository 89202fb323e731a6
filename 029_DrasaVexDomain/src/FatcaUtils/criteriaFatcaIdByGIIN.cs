/*
 * Read-only CSLA object used as a lookup request: the constructor loads a report stream id, a
 * period id and a GIIN, and ObjectFactory routes data portal calls on it to a named server
 * factory. Every property reads through ReadProperty, without CSLA's authorization check.
 */
using System;
using Csla.Server;
using Csla;

namespace DrasaVex.Domain.FatcaUtils
{
    /// <summary>
    /// данные для поиска Id строки доклада FATCA по GIIN'у FFI в доступной организации клиента
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FatcaUtils.FatcaIdByGiin, DrasaVex.Server.Factory.Main.SqlServer")]
    public class criteriaFatcaIdByGIIN : ReadOnlyBase<criteriaFatcaIdByGIIN>
    {
        /// <summary>
        /// docID is nullable and nothing in this class loads it, so it reads null unless the
        /// fetching side loads a value.
        /// </summary>
        public static readonly PropertyInfo<Nullable<Guid>> docIDProperty =
            RegisterProperty(c => c.docID);
        public Nullable<Guid> docID { get { return ReadProperty(docIDProperty); } }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
           RegisterProperty(c => c.ReportStreamId);

        /// <summary>
        /// Id организации
        /// </summary>
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty =
           RegisterProperty(c => c.PeriodId);
        /// <summary>
        /// Id Отчётного периода
        /// </summary>
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
        }

        public static readonly PropertyInfo<String> GIINProperty =
            RegisterProperty(c => c.GIIN);
        /// <summary>
        /// Отправитель
        /// </summary>
        public String GIIN
        {
            get { return ReadProperty(GIINProperty); }
        }

        /// <summary>
        /// Parameters named ReportStreamId and PeriodId shadow the properties, so inside this body
        /// those names mean the arguments.
        /// </summary>
        public criteriaFatcaIdByGIIN(Guid ReportStreamId, Guid PeriodId, String Giin)
        {
            LoadProperty(ReportStreamIdProperty, ReportStreamId);
            LoadProperty(PeriodIdProperty, PeriodId);
            LoadProperty(GIINProperty, Giin);
        }
    }
}
