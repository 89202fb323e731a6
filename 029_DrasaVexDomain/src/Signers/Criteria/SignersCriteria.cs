/*
 * Holds three lookup keys as a CSLA criteria object: a taxpayer id, a type number and a document
 * form receiver number. All three are set once in the constructor and exposed only through
 * getters, so a criteria instance cannot change after it is built.
 */
using System;
using Csla;
using DrasaVex.Domain.Signers.Command;

namespace DrasaVex.Domain.Signers.Criteria
{
    [Serializable]
    public class SignersCriteria : CriteriaBase<SignersCriteria>
    {
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);

        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<Int32> TypeProperty =
            RegisterProperty<Int32>(c => c.Type);

        public Int32 Type
        {
            get { return ReadProperty(TypeProperty); }
        }

        public static readonly PropertyInfo<Int32> DocFormReceiverProperty =
            RegisterProperty<Int32>(c => c.DocFormReceiver);

        public Int32 DocFormReceiver
        {
            get { return ReadProperty(DocFormReceiverProperty); }
        }

        /// <summary>
        /// The headTaxPayerId argument is stored as TaxPayerId. The constructor does no checks, so
        /// Guid.Empty or 0 pass through unchanged.
        /// </summary>
        public SignersCriteria(Guid headTaxPayerId, Int32 typeId, Int32 docFormReceiver)
        {
            LoadProperty(TypeProperty, typeId);
            LoadProperty(TaxPayerIdProperty, headTaxPayerId);
            LoadProperty(DocFormReceiverProperty, docFormReceiver);
        }
    }
}
