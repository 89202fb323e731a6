/*
 * Bundles the filter values for a report stream lookup: a taxpayer Guid, a stream type, two
 * optional receiver Guids and the Kpp and Oktmo strings. Every value is loaded in the single
 * constructor and exposed through getters only, so a criteria instance does not change after it is
 * built.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStream.Criteria
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    [Serializable]
    public class ReportStreamCriteria:CriteriaBase<ReportStreamCriteria>
    {
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
           RegisterProperty<Guid>(c => c.TaxPayerId);
        public static readonly PropertyInfo<ReportStreamType> RsTypeProperty =
           RegisterProperty<ReportStreamType>(c => c.RsType);
        /// <summary>
        /// Nullable so a search can omit the receiver; the constructor stores null when the
        /// argument is left out, and the same holds for ReceiverId2.
        /// </summary>
        public static readonly PropertyInfo<Guid?> ReceiverIdProperty =
           RegisterProperty<Guid?>(c => c.ReceiverId);
        public static readonly PropertyInfo<Guid?> ReceiverId2Property =
           RegisterProperty<Guid?>(c => c.ReceiverId2);
        public static readonly PropertyInfo<string> KppProperty =
           RegisterProperty<string>(c => c.Kpp);
        public static readonly PropertyInfo<string> OktmoProperty =
           RegisterProperty<string>(c => c.Oktmo);

        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public ReportStreamType RsType
        {
            get { return ReadProperty(RsTypeProperty); }
        }

        public Guid? ReceiverId
        {
            get { return ReadProperty(ReceiverIdProperty); }
        }

        public Guid? ReceiverId2
        {
            get { return ReadProperty(ReceiverId2Property); }
        }

        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }

        public string Oktmo
        {
            get { return ReadProperty(OktmoProperty); }
        }

        /// <summary>
        /// Oktmo comes before kpp in the parameter list, the opposite of the load order below, so
        /// positional calls must follow the signature: (id, type, null, null, "A", "B") stores
        /// Oktmo "A" and Kpp "B".
        /// </summary>
        public ReportStreamCriteria(Guid taxPayerId, ReportStreamType rsType, Guid? receiver = null, Guid? receiver2 = null, string oktmo = null, string kpp = null)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(RsTypeProperty, rsType);
            LoadProperty(ReceiverIdProperty, receiver);
            LoadProperty(ReceiverId2Property, receiver2);
            LoadProperty(KppProperty, kpp);
            LoadProperty(OktmoProperty, oktmo);
        }
    }
}
