/*
 * Exposes a flat, read-only record of forty values built on CSLA's ReadOnlyBase: one int key,
 * strings, nullable dates, bytes and five nullable decimal amounts, each amount followed by a
 * string property with the same stem plus Curr. Every value follows the same pattern: a static
 * PropertyInfo field registers the property with CSLA, and a get-only accessor reads the value
 * back through GetProperty. The class has no setters and no code that assigns values, so callers
 * can only read whatever the CSLA field manager holds for an instance.
 */
using Csla;
using System;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// Serializable lets .NET formatters copy instances, including the values held in CSLA's field
    /// manager; removing it breaks any path that serializes this object.
    /// </summary>
    [Serializable]
    public class IcrsLegalPersonInfo : ReadOnlyBase<IcrsLegalPersonInfo>
    {
        #region Properties

        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so renaming Id also renames
        /// the registered key. Because the field is static readonly, registration runs once per
        /// type, in the static initializer, before any instance reads a value.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        /// <summary>
        /// GetProperty returns the stored value, or the type default if nothing was loaded. Here
        /// that default is 0, so a zero Id cannot be told apart from an unloaded one.
        /// </summary>
        public int Id
        {
            get
            {
                return GetProperty(IdProperty);
            }
        }

        /// <summary>
        /// For strings, an unloaded value comes back as null, not an empty string, so callers
        /// comparing text should handle null first.
        /// </summary>
        public static readonly PropertyInfo<string> AccountTypeProperty = RegisterProperty<string>(c => c.AccountType);
        public string AccountType
        {
            get
            {
                return GetProperty(AccountTypeProperty);
            }
        }

        public static readonly PropertyInfo<string> AccountNoTypeProperty = RegisterProperty<string>(c => c.AccountNoType);
        public string AccountNoType
        {
            get
            {
                return GetProperty(AccountNoTypeProperty);
            }
        }

        public static readonly PropertyInfo<string> AccountNoProperty = RegisterProperty<string>(c => c.AccountNo);
        public string AccountNo
        {
            get
            {
                return GetProperty(AccountNoProperty);
            }
        }

        /// <summary>
        /// Being nullable, OpenDate returns null when no date is stored, instead of
        /// DateTime.MinValue. Code that formats it must check HasValue.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> OpenDateProperty = RegisterProperty<DateTime?>(c => c.OpenDate);
        public DateTime? OpenDate
        {
            get
            {
                return GetProperty(OpenDateProperty);
            }
        }

        /// <summary>
        /// A byte? holds null or an integer from 0 to 255. Assigning a wider number that does not
        /// fit fails or wraps before it ever reaches this property, depending on the checked
        /// context of the assigning code.
        /// </summary>
        public static readonly PropertyInfo<byte?> CategoryProperty = RegisterProperty<byte?>(c => c.Category);
        public byte? Category
        {
            get
            {
                return GetProperty(CategoryProperty);
            }
        }

        public static readonly PropertyInfo<string> AccountStateProperty = RegisterProperty<string>(c => c.AccountState);
        public string AccountState
        {
            get
            {
                return GetProperty(AccountStateProperty);
            }
        }

        /// <summary>
        /// Each decimal? amount may be null independently of its paired string. For example,
        /// AmountRest can be null while AmountRestCurr still holds text, so the pair should be read
        /// and checked together.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountRestProperty = RegisterProperty<decimal?>(c => c.AmountRest);
        public decimal? AmountRest
        {
            get
            {
                return GetProperty(AmountRestProperty);
            }
        }

        /// <summary>
        /// This string is kept separately from AmountRest. Nothing in this class checks that the
        /// two are consistent, and no conversion or arithmetic ties them together.
        /// </summary>
        public static readonly PropertyInfo<string> AmountRestCurrProperty = RegisterProperty<string>(c => c.AmountRestCurr);
        public string AmountRestCurr
        {
            get
            {
                return GetProperty(AmountRestCurrProperty);
            }
        }

        public static readonly PropertyInfo<decimal?> AmountDivProperty = RegisterProperty<decimal?>(c => c.AmountDiv);
        public decimal? AmountDiv
        {
            get
            {
                return GetProperty(AmountDivProperty);
            }
        }

        public static readonly PropertyInfo<string> AmountDivCurrProperty = RegisterProperty<string>(c => c.AmountDivCurr);
        public string AmountDivCurr
        {
            get
            {
                return GetProperty(AmountDivCurrProperty);
            }
        }

        public static readonly PropertyInfo<decimal?> AmountIntProperty = RegisterProperty<decimal?>(c => c.AmountInt);
        public decimal? AmountInt
        {
            get
            {
                return GetProperty(AmountIntProperty);
            }
        }

        public static readonly PropertyInfo<string> AmountIntCurrProperty = RegisterProperty<string>(c => c.AmountIntCurr);
        public string AmountIntCurr
        {
            get
            {
                return GetProperty(AmountIntCurrProperty);
            }
        }

        /// <summary>
        /// AmountTotal is stored as its own value, not computed. With AmountRest 100, AmountDiv 5
        /// and AmountInt 3, AmountTotal returns whatever was stored, not 108, and sums done by
        /// callers do not have to match it.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountTotalProperty = RegisterProperty<decimal?>(c => c.AmountTotal);
        public decimal? AmountTotal
        {
            get
            {
                return GetProperty(AmountTotalProperty);
            }
        }

        public static readonly PropertyInfo<string> AmountTotalCurrProperty = RegisterProperty<string>(c => c.AmountTotalCurr);
        public string AmountTotalCurr
        {
            get
            {
                return GetProperty(AmountTotalCurrProperty);
            }
        }

        public static readonly PropertyInfo<decimal?> AmountOthersProperty = RegisterProperty<decimal?>(c => c.AmountOthers);
        public decimal? AmountOthers
        {
            get
            {
                return GetProperty(AmountOthersProperty);
            }
        }

        public static readonly PropertyInfo<string> AmountOthersCurrProperty = RegisterProperty<string>(c => c.AmountOthersCurr);
        public string AmountOthersCurr
        {
            get
            {
                return GetProperty(AmountOthersCurrProperty);
            }
        }

        /// <summary>
        /// ClientType is a nullable byte like Category. The meaning of each code is not defined in
        /// this class, so compare raw values rather than assuming a set of them.
        /// </summary>
        public static readonly PropertyInfo<byte?> ClientTypeProperty = RegisterProperty<byte?>(c => c.ClientType);
        public byte? ClientType
        {
            get
            {
                return GetProperty(ClientTypeProperty);
            }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get
            {
                return GetProperty(InnProperty);
            }
        }

        /// <summary>
        /// ReasonNoInn is a separate string from Inn. This class enforces no rule that exactly one
        /// of them is filled, so both may be null or both set.
        /// </summary>
        public static readonly PropertyInfo<string> ReasonNoInnProperty = RegisterProperty<string>(c => c.ReasonNoInn);
        public string ReasonNoInn
        {
            get
            {
                return GetProperty(ReasonNoInnProperty);
            }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get
            {
                return GetProperty(KppProperty);
            }
        }

        public static readonly PropertyInfo<string> OrganizationTypeProperty = RegisterProperty<string>(c => c.OrganizationType);
        public string OrganizationType
        {
            get
            {
                return GetProperty(OrganizationTypeProperty);
            }
        }

        public static readonly PropertyInfo<string> NameOrgTypeProperty = RegisterProperty<string>(c => c.NameOrgType);
        public string NameOrgType
        {
            get
            {
                return GetProperty(NameOrgTypeProperty);
            }
        }

        public static readonly PropertyInfo<string> NameOrgLatProperty = RegisterProperty<string>(c => c.NameOrgLat);
        public string NameOrgLat
        {
            get
            {
                return GetProperty(NameOrgLatProperty);
            }
        }

        public static readonly PropertyInfo<string> NameOrgCyrProperty = RegisterProperty<string>(c => c.NameOrgCyr);
        public string NameOrgCyr
        {
            get
            {
                return GetProperty(NameOrgCyrProperty);
            }
        }

        /// <summary>
        /// ConfirmDiffCountryCode, ChangeSign and InclusionSign share the byte? pattern. Null means
        /// no value was stored, which differs from a stored 0.
        /// </summary>
        public static readonly PropertyInfo<byte?> ConfirmDiffCountryCodeProperty = RegisterProperty<byte?>(c => c.ConfirmDiffCountryCode);
        public byte? ConfirmDiffCountryCode
        {
            get
            {
                return GetProperty(ConfirmDiffCountryCodeProperty);
            }
        }

        public static readonly PropertyInfo<string> AccountAbsIdProperty = RegisterProperty<string>(c => c.AccountAbsId);
        public string AccountAbsId
        {
            get
            {
                return GetProperty(AccountAbsIdProperty);
            }
        }

        public static readonly PropertyInfo<string> LegalPersonAbsIdProperty = RegisterProperty<string>(c => c.LegalPersonAbsId);
        public string LegalPersonAbsId
        {
            get
            {
                return GetProperty(LegalPersonAbsIdProperty);
            }
        }

        /// <summary>
        /// DocRefId and CorrDocRefId are independent strings. The class does not link them or
        /// validate their format, so any relation between them lives in the data that was loaded.
        /// </summary>
        public static readonly PropertyInfo<string> DocRefIdProperty = RegisterProperty<string>(c => c.DocRefId);
        public string DocRefId
        {
            get
            {
                return GetProperty(DocRefIdProperty);
            }
        }

        public static readonly PropertyInfo<string> CorrDocRefIdProperty = RegisterProperty<string>(c => c.CorrDocRefId);
        public string CorrDocRefId
        {
            get
            {
                return GetProperty(CorrDocRefIdProperty);
            }
        }

        /// <summary>
        /// ChangeSign is read-only here too. Changing it on a record needs a different object type,
        /// because ReadOnlyBase exposes no public way to set registered properties.
        /// </summary>
        public static readonly PropertyInfo<byte?> ChangeSignProperty = RegisterProperty<byte?>(c => c.ChangeSign);
        public byte? ChangeSign
        {
            get
            {
                return GetProperty(ChangeSignProperty);
            }
        }

        public static readonly PropertyInfo<string> QueryResultProperty = RegisterProperty<string>(c => c.QueryResult);
        public string QueryResult
        {
            get
            {
                return GetProperty(QueryResultProperty);
            }
        }

        public static readonly PropertyInfo<string> PlaceIncorporationProperty = RegisterProperty<string>(c => c.PlaceIncorporation);
        public string PlaceIncorporation
        {
            get
            {
                return GetProperty(PlaceIncorporationProperty);
            }
        }

        public static readonly PropertyInfo<string> MainOfficeAddressProperty = RegisterProperty<string>(c => c.MainOfficeAddress);
        public string MainOfficeAddress
        {
            get
            {
                return GetProperty(MainOfficeAddressProperty);
            }
        }

        public static readonly PropertyInfo<string> BossAddressProperty = RegisterProperty<string>(c => c.BossAddress);
        public string BossAddress
        {
            get
            {
                return GetProperty(BossAddressProperty);
            }
        }

        /// <summary>
        /// JustForExclusion and InclusionSign are separate fields. Nothing here derives one from
        /// the other or keeps them in agreement.
        /// </summary>
        public static readonly PropertyInfo<string> JustForExclusionProperty = RegisterProperty<string>(c => c.JustForExclusion);
        public string JustForExclusion
        {
            get
            {
                return GetProperty(JustForExclusionProperty);
            }
        }

        public static readonly PropertyInfo<byte?> InclusionSignProperty = RegisterProperty<byte?>(c => c.InclusionSign);
        public byte? InclusionSign
        {
            get
            {
                return GetProperty(InclusionSignProperty);
            }
        }

        public static readonly PropertyInfo<string> ClientNoProperty = RegisterProperty<string>(c => c.ClientNo);
        public string ClientNo
        {
            get
            {
                return GetProperty(ClientNoProperty);
            }
        }

        public static readonly PropertyInfo<string> ClientCuratorProperty = RegisterProperty<string>(c => c.ClientCurator);
        public string ClientCurator
        {
            get
            {
                return GetProperty(ClientCuratorProperty);
            }
        }

        /// <summary>
        /// Any new property must follow the same pair: a static PropertyInfo registered with a
        /// lambda naming that property, and a getter passing the same field to GetProperty. Passing
        /// a field registered for a different property returns that other property's value.
        /// </summary>
        public static readonly PropertyInfo<string> ClientCategoryProperty = RegisterProperty<string>(c => c.ClientCategory);
        public string ClientCategory
        {
            get
            {
                return GetProperty(ClientCategoryProperty);
            }
        }

        #endregion
    }
}
