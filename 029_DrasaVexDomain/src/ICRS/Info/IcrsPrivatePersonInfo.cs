/*
 * Holds one read-only record of a private person's account data as CSLA managed properties. Each
 * value is registered once as a static PropertyInfo and read back through GetProperty, so it lives
 * in CSLA's field manager rather than in a backing field of this class. The class declares no
 * setters and no data-loading method, so callers can only read values. Amounts are nullable
 * decimals, each paired with a separate currency string, and several coded values are nullable
 * bytes.
 */
using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Core;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// Marked serializable so the whole object, field manager values included, can be serialized as
    /// a unit, for example when CSLA moves it between tiers.
    /// </summary>
    [Serializable]
    public class IcrsPrivatePersonInfo : ReadOnlyBase<IcrsPrivatePersonInfo>
    {
        #region Business Methods

        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so the PropertyInfo and its
        /// public property stay linked by name even after a rename. Because the field is static
        /// readonly, registration runs once per type during static initialization, not once per
        /// instance.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);

        /// <summary>
        /// Id is a non-nullable int, so a record whose Id was never loaded reads as 0 rather than
        /// null.
        /// </summary>
        public int Id
        {
            // GetProperty reads the value through CSLA, which applies its read authorization
            // rules, instead of returning a field directly. Every getter below follows this same
            // pattern.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> AccountTypeProperty = RegisterProperty<string>(c => c.AccountType);

        public string AccountType
        {
            get { return GetProperty(AccountTypeProperty); }
        }

        public static readonly PropertyInfo<string> AccountNoTypeProperty = RegisterProperty<string>(c => c.AccountNoType);

        public string AccountNoType
        {
            get { return GetProperty(AccountNoTypeProperty); }
        }

        public static readonly PropertyInfo<string> AccountNoProperty =
            RegisterProperty<string>(c => c.AccountNo);

        public string AccountNo
        {
            get { return GetProperty(AccountNoProperty); }
        }

        /// <summary>
        /// Nullable so a missing open date reads as null instead of DateTime.MinValue.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> OpenDateProperty = RegisterProperty<DateTime?>(c => c.OpenDate);

        public DateTime? OpenDate
        {
            get { return GetProperty(OpenDateProperty); }
        }

        /// <summary>
        /// Category is a nullable byte, so loaded codes must fit 0 to 255, and null means no code.
        /// </summary>
        public static readonly PropertyInfo<byte?> CategoryProperty = RegisterProperty<byte?>(c => c.Category);

        public byte? Category
        {
            get { return GetProperty(CategoryProperty); }
        }

        public static readonly PropertyInfo<string> AccountStateProperty = RegisterProperty<string>(c => c.AccountState);

        public string AccountState
        {
            get { return GetProperty(AccountStateProperty); }
        }

        /// <summary>
        /// Each amount is stored separately from its currency. AmountRest paired with
        /// AmountRestCurr is the first of five such pairs: Rest, Div, Int, Total and Others.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountRestProperty = RegisterProperty<decimal?>(c => c.AmountRest);

        public decimal? AmountRest
        {
            get { return GetProperty(AmountRestProperty); }
        }

        /// <summary>
        /// Nothing here checks that a currency is present when its amount is, or the reverse.
        /// Either side can be null on its own.
        /// </summary>
        public static readonly PropertyInfo<string> AmountRestCurrProperty = RegisterProperty<string>(c => c.AmountRestCurr);

        public string AmountRestCurr
        {
            get { return GetProperty(AmountRestCurrProperty); }
        }

        public static readonly PropertyInfo<decimal?> AmountDivProperty = RegisterProperty<decimal?>(c => c.AmountDiv);

        public decimal? AmountDiv
        {
            get { return GetProperty(AmountDivProperty); }
        }

        public static readonly PropertyInfo<string> AmountDivCurrProperty = RegisterProperty<string>(c => c.AmountDivCurr);

        public string AmountDivCurr
        {
            get { return GetProperty(AmountDivCurrProperty); }
        }

        /// <summary>
        /// AmountInt and AmountIntCurr follow the same pattern: a nullable decimal amount with an
        /// independent currency string.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountIntProperty = RegisterProperty<decimal?>(c => c.AmountInt);

        public decimal? AmountInt
        {
            get { return GetProperty(AmountIntProperty); }
        }
        public static readonly PropertyInfo<string> AmountIntCurrProperty = RegisterProperty<string>(c => c.AmountIntCurr);

        public string AmountIntCurr
        {
            get { return GetProperty(AmountIntCurrProperty); }
        }
        /// <summary>
        /// AmountTotal is a stored value read like the others. This class does not compute it from
        /// AmountRest, AmountDiv, AmountInt or AmountOthers, so it may not equal their sum.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountTotalProperty = RegisterProperty<decimal?>(c => c.AmountTotal);

        public decimal? AmountTotal
        {
            get { return GetProperty(AmountTotalProperty); }
        }
        public static readonly PropertyInfo<string> AmountTotalCurrProperty = RegisterProperty<string>(c => c.AmountTotalCurr);

        public string AmountTotalCurr
        {
            get { return GetProperty(AmountTotalCurrProperty); }
        }
        /// <summary>
        /// AmountOthers closes the group of amount and currency pairs. It is nullable, so a zero
        /// amount and a missing amount stay distinguishable.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountOthersProperty = RegisterProperty<decimal?>(c => c.AmountOthers);

        public decimal? AmountOthers
        {
            get { return GetProperty(AmountOthersProperty); }
        }

        public static readonly PropertyInfo<string> AmountOthersCurrProperty = RegisterProperty<string>(c => c.AmountOthersCurr);

        public string AmountOthersCurr
        {
            get { return GetProperty(AmountOthersCurrProperty); }
        }

        /// <summary>
        /// ClientType is a nullable byte like Category. The class attaches no meaning or range
        /// check to its values beyond the byte range.
        /// </summary>
        public static readonly PropertyInfo<byte?> ClientTypeProperty = RegisterProperty<byte?>(c => c.ClientType);

        public byte? ClientType
        {
            get { return GetProperty(ClientTypeProperty); }
        }

        /// <summary>
        /// Inn and ReasonNoInn are independent strings. No rule in this class requires one to be
        /// set when the other is empty, so both can be null together.
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);

        public string Inn
        {
            get { return GetProperty(InnProperty); }
        }

        public static readonly PropertyInfo<string> ReasonNoInnProperty = RegisterProperty<string>(c => c.ReasonNoInn);

        public string ReasonNoInn
        {
            get { return GetProperty(ReasonNoInnProperty); }
        }

        public static readonly PropertyInfo<string> NamePersonTypeProperty = RegisterProperty<string>(c => c.NamePersonType);

        public string NamePersonType
        {
            get { return GetProperty(NamePersonTypeProperty); }
        }

        public static readonly PropertyInfo<string> NamePersonLatProperty = RegisterProperty<string>(c => c.NamePersonLat);

        public string NamePersonLat
        {
            get { return GetProperty(NamePersonLatProperty); }
        }

        public static readonly PropertyInfo<string> NamePersonCyrProperty = RegisterProperty<string>(c => c.NamePersonCyr);

        public string NamePersonCyr
        {
            get { return GetProperty(NamePersonCyrProperty); }
        }

        /// <summary>
        /// BirthDatePlace is a single string rather than a date plus a place, so any date inside it
        /// is not parsed or validated here.
        /// </summary>
        public static readonly PropertyInfo<string> BirthDatePlaceProperty = RegisterProperty<string>(c => c.BirthDatePlace);

        public string BirthDatePlace
        {
            get { return GetProperty(BirthDatePlaceProperty); }
        }

        public static readonly PropertyInfo<string> ReasonNoBirthDatePlaceProperty = RegisterProperty<string>(c => c.ReasonNoBirthDatePlace);

        public string ReasonNoBirthDatePlace
        {
            get { return GetProperty(ReasonNoBirthDatePlaceProperty); }
        }

        /// <summary>
        /// ConfirmDiffCountryCode and the other byte? properties read as null when unset, not as 0.
        /// </summary>
        public static readonly PropertyInfo<byte?> ConfirmDiffCountryCodeProperty = RegisterProperty<byte?>(c => c.ConfirmDiffCountryCode);

        public byte? ConfirmDiffCountryCode
        {
            get { return GetProperty(ConfirmDiffCountryCodeProperty); }
        }

        public static readonly PropertyInfo<string> AccountAbsIdProperty = RegisterProperty<string>(c => c.AccountAbsId);

        public string AccountAbsId
        {
            get { return GetProperty(AccountAbsIdProperty); }
        }

        public static readonly PropertyInfo<string> LegalPersonAbsIdProperty = RegisterProperty<string>(c => c.LegalPersonAbsId);

        public string LegalPersonAbsId
        {
            get { return GetProperty(LegalPersonAbsIdProperty); }
        }

        /// <summary>
        /// DocRefId and CorrDocRefId are plain strings. The class does not enforce that they differ
        /// or that either one is present.
        /// </summary>
        public static readonly PropertyInfo<string> DocRefIdProperty = RegisterProperty<string>(c => c.DocRefId);

        public string DocRefId
        {
            get { return GetProperty(DocRefIdProperty); }
        }

        public static readonly PropertyInfo<string> CorrDocRefIdProperty = RegisterProperty<string>(c => c.CorrDocRefId);

        public string CorrDocRefId
        {
            get { return GetProperty(CorrDocRefIdProperty); }
        }

        /// <summary>
        /// ChangeSign and InclusionSign are nullable bytes, like the other coded values.
        /// </summary>
        public static readonly PropertyInfo<byte?> ChangeSignProperty = RegisterProperty<byte?>(c => c.ChangeSign);

        public byte? ChangeSign
        {
            get { return GetProperty(ChangeSignProperty); }
        }

        public static readonly PropertyInfo<string> QueryResultProperty = RegisterProperty<string>(c => c.QueryResult);

        public string QueryResult
        {
            get { return GetProperty(QueryResultProperty); }
        }

        public static readonly PropertyInfo<string> ReasonNoContractHolderProperty = RegisterProperty<string>(c => c.ReasonNoContractHolder);

        public string ReasonNoContractHolder
        {
            get { return GetProperty(ReasonNoContractHolderProperty); }
        }

        public static readonly PropertyInfo<string> IdTypeProperty = RegisterProperty<string>(c => c.IdType);

        public string IdType
        {
            get { return GetProperty(IdTypeProperty); }
        }

        /// <summary>
        /// From here on the string properties hold unvalidated text exactly as loaded. Empty and
        /// null values both pass through unchanged.
        /// </summary>
        public static readonly PropertyInfo<string> ForeighPhoneProperty = RegisterProperty<string>(c => c.ForeighPhone);

        public string ForeighPhone
        {
            get { return GetProperty(ForeighPhoneProperty); }
        }

        public static readonly PropertyInfo<string> StandingOrderProperty = RegisterProperty<string>(c => c.StandingOrder);

        public string StandingOrder
        {
            get { return GetProperty(StandingOrderProperty); }
        }

        public static readonly PropertyInfo<string> WarrantProperty = RegisterProperty<string>(c => c.Warrant);

        public string Warrant
        {
            get { return GetProperty(WarrantProperty); }
        }

        public static readonly PropertyInfo<string> AddressPostRestanteProperty = RegisterProperty<string>(c => c.AddressPostRestante);

        public string AddressPostRestante
        {
            get { return GetProperty(AddressPostRestanteProperty); }
        }

        /// <summary>
        /// JustForExclusion is stored as text, while InclusionSign is a byte code. Nothing in this
        /// class links the two.
        /// </summary>
        public static readonly PropertyInfo<string> JustForExclusionProperty = RegisterProperty<string>(c => c.JustForExclusion);

        public string JustForExclusion
        {
            get { return GetProperty(JustForExclusionProperty); }
        }

        public static readonly PropertyInfo<byte?> InclusionSignProperty = RegisterProperty<byte?>(c => c.InclusionSign);

        public byte? InclusionSign
        {
            get { return GetProperty(InclusionSignProperty); }
        }

        public static readonly PropertyInfo<string> ClientNoProperty = RegisterProperty<string>(c => c.ClientNo);

        public string ClientNo
        {
            get { return GetProperty(ClientNoProperty); }
        }

        public static readonly PropertyInfo<string> ClientCuratorProperty = RegisterProperty<string>(c => c.ClientCurator);

        public string ClientCurator
        {
            get { return GetProperty(ClientCuratorProperty); }
        }

        /// <summary>
        /// To add a field, register a static PropertyInfo with a lambda naming the new property,
        /// then expose a getter that calls GetProperty with that PropertyInfo, as the properties
        /// above do.
        /// </summary>
        public static readonly PropertyInfo<string> ClientCategoryProperty = RegisterProperty<string>(c => c.ClientCategory);

        public string ClientCategory
        {
            get { return GetProperty(ClientCategoryProperty); }
        }


        #endregion
    }
}
