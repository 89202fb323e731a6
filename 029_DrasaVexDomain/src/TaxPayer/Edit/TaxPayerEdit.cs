/*
 * Holds one taxpayer record as a CSLA business object: an identifier, a selection flag, short and
 * combined names, two string codes and an optional parent identifier. Each value lives in CSLA's
 * managed field storage, keyed by a static PropertyInfo that is registered once per type. Every
 * setter uses LoadProperty, so assignments skip business rules and do not mark the object dirty.
 * Every getter except Inn's reads without authorization checks.
 */
namespace DrasaVex.Domain.TaxPayer.Edit
{
    using System;
    using Csla;

    /// <summary>
    /// Marked serializable so the CSLA data portal can copy instances between client and server.
    /// </summary>
    [Serializable]
    public class TaxPayerEdit : BusinessBase<TaxPayerEdit>
    {

        /// <summary>
        /// The lambda ties this registration to the Checked property, and the PropertyInfo it
        /// returns is the key for every read and load below.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty =
            RegisterProperty<bool>(c => c.Checked);

        public bool Checked
        {
            get
            {
                return this.ReadProperty(CheckedProperty);
            }
            set
            {
                // LoadProperty stores the value directly, running no business rules and leaving
                // IsDirty unchanged.
                this.LoadProperty(CheckedProperty, value);
            }
        }

        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);

        public Guid Id
        {
            get
            {
                return this.ReadProperty(IdProperty);
            }
            set
            {
                this.LoadProperty(IdProperty, value);
            }
        }

        public static readonly PropertyInfo<string> TaxPayerShortNameProperty = RegisterProperty<string>(c => c.TaxPayerShortName);

        public string TaxPayerShortName
        {
            get
            {
                return this.ReadProperty(TaxPayerShortNameProperty);
            }
            set
            {
                this.LoadProperty(TaxPayerShortNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> InnProperty =
            RegisterProperty<string>(c => c.Inn);

        public string Inn
        {
            get
            {
                // GetProperty, unlike the ReadProperty calls elsewhere, applies read authorization
                // for Inn. Under CSLA's default behaviour a denied read returns null rather than
                // throwing.
                return this.GetProperty(InnProperty);
            }
            set
            {
                this.LoadProperty(InnProperty, value);
            }
        }

        public static readonly PropertyInfo<string> KppProperty =
            RegisterProperty<string>(c => c.Kpp);

        public string Kpp
        {
            get
            {
                return this.ReadProperty(KppProperty);
            }
            set
            {
                this.LoadProperty(KppProperty, value);
            }
        }

        public static readonly PropertyInfo<string> CombinedNameProperty = RegisterProperty<string>(c => c.CombinedName);

        public string CombinedName
        {
            get
            {
                return this.ReadProperty(CombinedNameProperty);
            }
            set
            {
                this.LoadProperty(CombinedNameProperty, value);
            }
        }

        /// <summary>
        /// Nullable, so a taxpayer may have no parent identifier.
        /// </summary>
        public static readonly PropertyInfo<Guid?> ParentIdProperty = RegisterProperty<Guid?>(c => c.ParentId);

        public Guid? ParentId
        {
            get
            {
                return this.ReadProperty(ParentIdProperty);
            }
            set
            {
                this.LoadProperty(ParentIdProperty, value);
            }
        }
    }
}
