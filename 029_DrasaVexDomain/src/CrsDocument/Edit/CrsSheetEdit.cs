/*
 * Holds one sheet row of a CRS document as a CSLA editable object and converts it to and from a
 * flat set of stored cells. Each property declared here is a CSLA managed property whose
 * DisplayName argument is also its cell tag. A 12-character tag names one cell, a 7-character tag
 * names a child edit list that owns many cells, and an empty tag keeps the property out of
 * storage. On load, FromBdToEntity normalises stored keys and passes the key-to-value map to
 * ToEntity, which walks the properties by reflection, converts each found cell's text into the
 * property type and then marks the object as loaded. On save, ToDictionary turns property values
 * and child lists back into text keyed by cell, and ToBdFromEntity packs those keys and stamps
 * each cell with the sheet id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    /// <summary>
    /// Derives from CSLA's BusinessBase with itself as the type argument, so the static
    /// RegisterProperty calls below register their PropertyInfo objects against this type. Edits
    /// made through the property setters are then tracked by CSLA's dirty-state handling.
    /// </summary>
    [Serializable]
    public class CrsSheetEdit : Csla.BusinessBase<CrsSheetEdit>
    {
        /// <summary>
        /// Every property below follows the same pattern: a static PropertyInfo registered from a
        /// lambda naming the property, and accessors that go through GetProperty and SetProperty.
        /// CSLA uses these to record the value and mark the object dirty. A property written as a
        /// plain field would bypass that tracking, and the clean state MarkOld sets after loading
        /// would not reflect it.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> IsDeleteAccTextProperty =
            RegisterProperty(c => c.IsDeleteAccText);

        /// <summary>
        /// The DisplayName argument is not only a caption: ToEntity and ToDictionary read it by
        /// reflection as the cell tag, so changing it moves the property to a different stored
        /// cell. Most Text/code pairs here share the first ten digits and differ in the last two.
        /// For example, IsDeleteAccText uses ...02 and IsDeleteAcc uses ...03.
        /// </summary>
        [System.ComponentModel.DisplayName("010019900002")]
        public string IsDeleteAccText
        {
            get { return GetProperty(IsDeleteAccTextProperty); }
            set { SetProperty(IsDeleteAccTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> IsDeleteAccProperty =
            RegisterProperty(c => c.IsDeleteAcc);

        [System.ComponentModel.DisplayName("010019900003")]
        public string IsDeleteAcc
        {
            get { return GetProperty(IsDeleteAccProperty); }
            set { SetProperty(IsDeleteAccProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> DocRefIdProperty =
            RegisterProperty(c => c.DocRefId);

        [System.ComponentModel.DisplayName("010001800002")]
        public string DocRefId
        {
            get { return GetProperty(DocRefIdProperty); }
            set { SetProperty(DocRefIdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> CorrDocRefIdProperty =
            RegisterProperty(c => c.CorrDocRefId);

        [System.ComponentModel.DisplayName("010001900002")]
        public string CorrDocRefId
        {
            get { return GetProperty(CorrDocRefIdProperty); }
            set { SetProperty(CorrDocRefIdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<Guid> AccGuidProperty =
            RegisterProperty(c => c.AccGuid);

        /// <summary>
        /// Guid is matched by type name in ToEntity and parsed with new Guid(value). Text that
        /// cannot be parsed goes to the catch, which leaves the type's default. On save a Guid is
        /// never null, so this cell is written every time.
        /// </summary>
        [System.ComponentModel.DisplayName("010099900002")]
        public Guid AccGuid
        {
            get { return GetProperty(AccGuidProperty); }
            set { SetProperty(AccGuidProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> RezModeProperty =
            RegisterProperty(c => c.RezMode);

        [System.ComponentModel.DisplayName("010009900002")]
        public string RezMode
        {
            get { return GetProperty(RezModeProperty); }
            set { SetProperty(RezModeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> RezMode2Property =
            RegisterProperty(c => c.RezMode2);

        [System.ComponentModel.DisplayName("010009900003")]
        public string RezMode2
        {
            get { return GetProperty(RezMode2Property); }
            set { SetProperty(RezMode2Property, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccNoTextProperty =
            RegisterProperty(c => c.AccNoText);

        [System.ComponentModel.DisplayName("010000300002")]
        public string AccNoText
        {
            get { return GetProperty(AccNoTextProperty); }
            set { SetProperty(AccNoTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccNoProperty =
            RegisterProperty(c => c.AccNo);

        [System.ComponentModel.DisplayName("010000300003")]
        public string AccNo
        {
            get { return GetProperty(AccNoProperty); }
            set { SetProperty(AccNoProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccSpecialTypeTextProperty =
            RegisterProperty(c => c.AccSpecialTypeText);

        [System.ComponentModel.DisplayName("010060400002")]
        public string AccSpecialTypeText
        {
            get { return GetProperty(AccSpecialTypeTextProperty); }
            set { SetProperty(AccSpecialTypeTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccSpecialTypeProperty =
            RegisterProperty(c => c.AccSpecialType);

        [System.ComponentModel.DisplayName("010060400003")]
        public string AccSpecialType
        {
            get { return GetProperty(AccSpecialTypeProperty); }
            set { SetProperty(AccSpecialTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccTypeTextProperty =
            RegisterProperty(c => c.AccTypeText);

        [System.ComponentModel.DisplayName("010000400002")]
        public string AccTypeText
        {
            get { return GetProperty(AccTypeTextProperty); }
            set { SetProperty(AccTypeTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccTypeProperty =
            RegisterProperty(c => c.AccType);

        [System.ComponentModel.DisplayName("010000400003")]
        public string AccType
        {
            get { return GetProperty(AccTypeProperty); }
            set { SetProperty(AccTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccountProperty =
            RegisterProperty(c => c.Account);

        [System.ComponentModel.DisplayName("010000500002")]
        public string Account
        {
            get { return GetProperty(AccountProperty); }
            set { SetProperty(AccountProperty, value); }
        }

        /// <summary>
        /// ToEntity reads nullable dates with Convert.ToDateTime in B2Culture.ClientCulture.
        /// ToDictionary writes them with that culture's short date pattern, so any time of day is
        /// dropped on a save and reload. A null date produces no cell.
        /// </summary>
        public static readonly Csla.PropertyInfo<DateTime?> OpenDateProperty =
            RegisterProperty(c => c.OpenDate);

        [System.ComponentModel.DisplayName("010000600002")]
        public DateTime? OpenDate
        {
            get { return GetProperty(OpenDateProperty); }
            set { SetProperty(OpenDateProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> CategoryAccTextProperty =
            RegisterProperty(c => c.CategoryAccText);

        [System.ComponentModel.DisplayName("010006000002")]
        public string CategoryAccText
        {
            get { return GetProperty(CategoryAccTextProperty); }
            set { SetProperty(CategoryAccTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> CategoryAccProperty =
            RegisterProperty(c => c.CategoryAcc);

        [System.ComponentModel.DisplayName("010006000003")]
        public string CategoryAcc
        {
            get { return GetProperty(CategoryAccProperty); }
            set { SetProperty(CategoryAccProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccStateTextProperty =
            RegisterProperty(c => c.AccStateText);

        [System.ComponentModel.DisplayName("010000700002")]
        public string AccStateText
        {
            get { return GetProperty(AccStateTextProperty); }
            set { SetProperty(AccStateTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccStateProperty =
            RegisterProperty(c => c.AccState);

        [System.ComponentModel.DisplayName("010000700003")]
        public string AccState
        {
            get { return GetProperty(AccStateProperty); }
            set { SetProperty(AccStateProperty, value); }
        }

        /// <summary>
        /// Amounts are kept as strings, so stored text passes through unchanged in both directions.
        /// No numeric parsing and no culture formatting is applied to them.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> BallanceProperty =
            RegisterProperty(c => c.Ballance);

        [System.ComponentModel.DisplayName("010001200002")]
        public string Ballance
        {
            get { return GetProperty(BallanceProperty); }
            set { SetProperty(BallanceProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> BallanceUsdProperty =
            RegisterProperty(c => c.BallanceUsd);

        [System.ComponentModel.DisplayName("010001200004")]
        public string BallanceUsd
        {
            get { return GetProperty(BallanceUsdProperty); }
            set { SetProperty(BallanceUsdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> CurrencyCodeProperty =
            RegisterProperty(c => c.CurrencyCode);

        [System.ComponentModel.DisplayName("010001200003")]
        public string CurrencyCode
        {
            get { return GetProperty(CurrencyCodeProperty); }
            set { SetProperty(CurrencyCodeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> DividendsProperty =
            RegisterProperty(c => c.Dividends);

        [System.ComponentModel.DisplayName("010001500002")]
        public string Dividends
        {
            get { return GetProperty(DividendsProperty); }
            set { SetProperty(DividendsProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> DividendsCurrCodeProperty =
            RegisterProperty(c => c.DividendsCurrCode);

        [System.ComponentModel.DisplayName("010001500003")]
        public string DividendsCurrCode
        {
            get { return GetProperty(DividendsCurrCodeProperty); }
            set { SetProperty(DividendsCurrCodeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> InterestProperty =
            RegisterProperty(c => c.Interest);

        [System.ComponentModel.DisplayName("010001600002")]
        public string Interest
        {
            get { return GetProperty(InterestProperty); }
            set { SetProperty(InterestProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> InterestCurrCodeProperty =
            RegisterProperty(c => c.InterestCurrCode);

        [System.ComponentModel.DisplayName("010001600003")]
        public string InterestCurrCode
        {
            get { return GetProperty(InterestCurrCodeProperty); }
            set { SetProperty(InterestCurrCodeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> GrossProperty =
            RegisterProperty(c => c.Gross);

        [System.ComponentModel.DisplayName("010001700002")]
        public string Gross
        {
            get { return GetProperty(GrossProperty); }
            set { SetProperty(GrossProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> GrossCurrCodeProperty =
            RegisterProperty(c => c.GrossCurrCode);

        [System.ComponentModel.DisplayName("010001700003")]
        public string GrossCurrCode
        {
            get { return GetProperty(GrossCurrCodeProperty); }
            set { SetProperty(GrossCurrCodeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OtherProperty =
            RegisterProperty(c => c.Other);

        [System.ComponentModel.DisplayName("010000800002")]
        public string Other
        {
            get { return GetProperty(OtherProperty); }
            set { SetProperty(OtherProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OtherCurrCodeProperty =
            RegisterProperty(c => c.OtherCurrCode);

        [System.ComponentModel.DisplayName("010000800003")]
        public string OtherCurrCode
        {
            get { return GetProperty(OtherCurrCodeProperty); }
            set { SetProperty(OtherCurrCodeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ForClientTextProperty =
            RegisterProperty(c => c.ForClientText);

        [System.ComponentModel.DisplayName("010003500002")]
        public string ForClientText
        {
            get { return GetProperty(ForClientTextProperty); }
            set { SetProperty(ForClientTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ForClientProperty =
            RegisterProperty(c => c.ForClient);

        [System.ComponentModel.DisplayName("010003500003")]
        public string ForClient
        {
            get { return GetProperty(ForClientProperty); }
            set { SetProperty(ForClientProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> TypeClientTextProperty =
            RegisterProperty(c => c.TypeClientText);

        [System.ComponentModel.DisplayName("010002100002")]
        public string TypeClientText
        {
            get { return GetProperty(TypeClientTextProperty); }
            set { SetProperty(TypeClientTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> TypeClientProperty =
            RegisterProperty(c => c.TypeClient);

        [System.ComponentModel.DisplayName("010002100003")]
        public string TypeClient
        {
            get { return GetProperty(TypeClientProperty); }
            set { SetProperty(TypeClientProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> B1000000TextProperty =
            RegisterProperty(c => c.B1000000Text);

        [System.ComponentModel.DisplayName("010003600002")]
        public string B1000000Text
        {
            get { return GetProperty(B1000000TextProperty); }
            set { SetProperty(B1000000TextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> B1000000Property =
            RegisterProperty(c => c.B1000000);

        [System.ComponentModel.DisplayName("010003600003")]
        public string B1000000
        {
            get { return GetProperty(B1000000Property); }
            set { SetProperty(B1000000Property, value); }
        }

        /// <summary>
        /// Child list; its cells are produced and read by CrsCitizenshipFlEditList under the
        /// 7-digit tag.
        /// </summary>
        public static readonly Csla.PropertyInfo<CrsCitizenshipFlEditList> CitizenShipFlProperty =
            RegisterProperty(c => c.CitizenShipFl);

        /// <summary>
        /// The 7-character tag sends this property to the child-list branch of ToEntity and
        /// ToDictionary. The tag must match one of the switch cases there, or the list is neither
        /// loaded nor saved and stays null after ToEntity.
        /// </summary>
        [System.ComponentModel.DisplayName("0100063")]
        public CrsCitizenshipFlEditList CitizenShipFl
        {
            get { return GetProperty(CitizenShipFlProperty); }
            set { SetProperty(CitizenShipFlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<CrsCitizenshipUlEditList> CitizenShipUlProperty =
            RegisterProperty(c => c.CitizenShipUl);

        [System.ComponentModel.DisplayName("0100073")]
        public CrsCitizenshipUlEditList CitizenShipUl
        {
            get { return GetProperty(CitizenShipUlProperty); }
            set { SetProperty(CitizenShipUlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> InnFlProperty =
            RegisterProperty(c => c.InnFl);

        /// <summary>
        /// InnFl and InnUl carry the same tag, "010006500002". ToEntity therefore loads the same
        /// cell into both. ToDictionary writes a single key for the two, holding the value of
        /// whichever non-null property it visits last.
        /// </summary>
        [System.ComponentModel.DisplayName("010006500002")]
        public string InnFl
        {
            get { return GetProperty(InnFlProperty); }
            set { SetProperty(InnFlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> InnUlProperty =
            RegisterProperty(c => c.InnUl);

        /// <summary>
        /// Shares its tag with InnFl; see the note there on how load and save treat the pair.
        /// </summary>
        [System.ComponentModel.DisplayName("010006500002")]
        public string InnUl
        {
            get { return GetProperty(InnUlProperty); }
            set { SetProperty(InnUlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonInnUlTextProperty =
            RegisterProperty(c => c.ReasonNonInnUlText);

        [System.ComponentModel.DisplayName("010007600002")]
        public string ReasonNonInnUlText
        {
            get { return GetProperty(ReasonNonInnUlTextProperty); }
            set { SetProperty(ReasonNonInnUlTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonInnUlProperty =
            RegisterProperty(c => c.ReasonNonInnUl);

        [System.ComponentModel.DisplayName("010007600003")]
        public string ReasonNonInnUl
        {
            get { return GetProperty(ReasonNonInnUlProperty); }
            set { SetProperty(ReasonNonInnUlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonInnFlTextProperty =
            RegisterProperty(c => c.ReasonNonInnFlText);

        [System.ComponentModel.DisplayName("010006600002")]
        public string ReasonNonInnFlText
        {
            get { return GetProperty(ReasonNonInnFlTextProperty); }
            set { SetProperty(ReasonNonInnFlTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonInnFlProperty =
            RegisterProperty(c => c.ReasonNonInnFl);

        [System.ComponentModel.DisplayName("010006600003")]
        public string ReasonNonInnFl
        {
            get { return GetProperty(ReasonNonInnFlProperty); }
            set { SetProperty(ReasonNonInnFlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> KppProperty =
            RegisterProperty(c => c.Kpp);

        [System.ComponentModel.DisplayName("010006400002")]
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FlTypeNameTextProperty =
            RegisterProperty(c => c.FlTypeNameText);

        [System.ComponentModel.DisplayName("010002600002")]
        public string FlTypeNameText
        {
            get { return GetProperty(FlTypeNameTextProperty); }
            set { SetProperty(FlTypeNameTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FlTypeNameProperty =
            RegisterProperty(c => c.FlTypeName);

        [System.ComponentModel.DisplayName("010002600003")]
        public string FlTypeName
        {
            get { return GetProperty(FlTypeNameProperty); }
            set { SetProperty(FlTypeNameProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FlNameLatProperty =
            RegisterProperty(c => c.FlNameLat);

        [System.ComponentModel.DisplayName("010002700002")]
        public string FlNameLat
        {
            get { return GetProperty(FlNameLatProperty); }
            set { SetProperty(FlNameLatProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FlNameCyrProperty =
            RegisterProperty(c => c.FlNameCyr);

        [System.ComponentModel.DisplayName("010006700002")]
        public string FlNameCyr
        {
            get { return GetProperty(FlNameCyrProperty); }
            set { SetProperty(FlNameCyrProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> BirthDataProperty =
            RegisterProperty(c => c.BirthData);

        [System.ComponentModel.DisplayName("010002800002")]
        public string BirthData
        {
            get { return GetProperty(BirthDataProperty); }
            set { SetProperty(BirthDataProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonBirthDataTextProperty =
            RegisterProperty(c => c.ReasonNonBirthDataText);

        [System.ComponentModel.DisplayName("010006800002")]
        public string ReasonNonBirthDataText
        {
            get { return GetProperty(ReasonNonBirthDataTextProperty); }
            set { SetProperty(ReasonNonBirthDataTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ReasonNonBirthDataProperty =
            RegisterProperty(c => c.ReasonNonBirthData);

        [System.ComponentModel.DisplayName("010006800003")]
        public string ReasonNonBirthData
        {
            get { return GetProperty(ReasonNonBirthDataProperty); }
            set { SetProperty(ReasonNonBirthDataProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgTypeTextProperty =
            RegisterProperty(c => c.OrgTypeText);

        [System.ComponentModel.DisplayName("010003200002")]
        public string OrgTypeText
        {
            get { return GetProperty(OrgTypeTextProperty); }
            set { SetProperty(OrgTypeTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgTypeProperty =
            RegisterProperty(c => c.OrgType);

        [System.ComponentModel.DisplayName("010003200003")]
        public string OrgType
        {
            get { return GetProperty(OrgTypeProperty); }
            set { SetProperty(OrgTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgNameTypeTextProperty =
            RegisterProperty(c => c.OrgNameTypeText);

        [System.ComponentModel.DisplayName("010003300002")]
        public string OrgNameTypeText
        {
            get { return GetProperty(OrgNameTypeTextProperty); }
            set { SetProperty(OrgNameTypeTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgNameTypeProperty =
            RegisterProperty(c => c.OrgNameType);

        [System.ComponentModel.DisplayName("010003300003")]
        public string OrgNameType
        {
            get { return GetProperty(OrgNameTypeProperty); }
            set { SetProperty(OrgNameTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgNameLatProperty =
            RegisterProperty(c => c.OrgNameLat);

        [System.ComponentModel.DisplayName("010003400002")]
        public string OrgNameLat
        {
            get { return GetProperty(OrgNameLatProperty); }
            set { SetProperty(OrgNameLatProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgNameCyrProperty =
            RegisterProperty(c => c.OrgNameCyr);

        [System.ComponentModel.DisplayName("010007700002")]
        public string OrgNameCyr
        {
            get { return GetProperty(OrgNameCyrProperty); }
            set { SetProperty(OrgNameCyrProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ConfirmDiffTextProperty =
            RegisterProperty(c => c.ConfirmDiffText);

        [System.ComponentModel.DisplayName("010004700002")]
        public string ConfirmDiffText
        {
            get { return GetProperty(ConfirmDiffTextProperty); }
            set { SetProperty(ConfirmDiffTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ConfirmDiffProperty =
            RegisterProperty(c => c.ConfirmDiff);

        [System.ComponentModel.DisplayName("010004700003")]
        public string ConfirmDiff
        {
            get { return GetProperty(ConfirmDiffProperty); }
            set { SetProperty(ConfirmDiffProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgIncorporatePlaceProperty =
            RegisterProperty(c => c.OrgIncorporatePlace);

        /// <summary>
        /// Tags ending in 00000 are still 12 digits, so properties such as this one are stored and
        /// loaded like any other single cell.
        /// </summary>
        [System.ComponentModel.DisplayName("010008000000")]
        public string OrgIncorporatePlace
        {
            get { return GetProperty(OrgIncorporatePlaceProperty); }
            set { SetProperty(OrgIncorporatePlaceProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgMainOfficeAddrProperty =
            RegisterProperty(c => c.OrgMainOfficeAddr);

        [System.ComponentModel.DisplayName("010008100000")]
        public string OrgMainOfficeAddr
        {
            get { return GetProperty(OrgMainOfficeAddrProperty); }
            set { SetProperty(OrgMainOfficeAddrProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgBossAddrProperty =
            RegisterProperty(c => c.OrgBossAddr);

        [System.ComponentModel.DisplayName("010008200000")]
        public string OrgBossAddr
        {
            get { return GetProperty(OrgBossAddrProperty); }
            set { SetProperty(OrgBossAddrProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgRationaleProperty =
            RegisterProperty(c => c.OrgRationale);

        [System.ComponentModel.DisplayName("010008300000")]
        public string OrgRationale
        {
            get { return GetProperty(OrgRationaleProperty); }
            set { SetProperty(OrgRationaleProperty, value); }
        }

        /// <summary>
        /// On load, true is set only when the cell is "1" or "true" in any letter case; any other
        /// text gives false. On save a bool is never null, so "1" or "0" is written every time,
        /// including "0" for a property that was never set.
        /// </summary>
        public static readonly Csla.PropertyInfo<bool> OrgSignProperty =
            RegisterProperty(c => c.OrgSign);

        [System.ComponentModel.DisplayName("010008400002")]
        public bool OrgSign
        {
            get { return GetProperty(OrgSignProperty); }
            set { SetProperty(OrgSignProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> PersonPhoneProperty =
            RegisterProperty(c => c.PersonPhone);

        [System.ComponentModel.DisplayName("010009000000")]
        public string PersonPhone
        {
            get { return GetProperty(PersonPhoneProperty); }
            set { SetProperty(PersonPhoneProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> PersonStandingOrderProperty =
            RegisterProperty(c => c.PersonStandingOrder);

        [System.ComponentModel.DisplayName("010009100000")]
        public string PersonStandingOrder
        {
            get { return GetProperty(PersonStandingOrderProperty); }
            set { SetProperty(PersonStandingOrderProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> PersonWarrantProperty =
            RegisterProperty(c => c.PersonWarrant);

        [System.ComponentModel.DisplayName("010009200000")]
        public string PersonWarrant
        {
            get { return GetProperty(PersonWarrantProperty); }
            set { SetProperty(PersonWarrantProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> PersonAddrPosteRestanteProperty =
            RegisterProperty(c => c.PersonAddrPosteRestante);

        [System.ComponentModel.DisplayName("010009300000")]
        public string PersonAddrPosteRestante
        {
            get { return GetProperty(PersonAddrPosteRestanteProperty); }
            set { SetProperty(PersonAddrPosteRestanteProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> PersonRationaleProperty =
            RegisterProperty(c => c.PersonRationale);

        [System.ComponentModel.DisplayName("010009400000")]
        public string PersonRationale
        {
            get { return GetProperty(PersonRationaleProperty); }
            set { SetProperty(PersonRationaleProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> PersonSignProperty =
            RegisterProperty(c => c.PersonSign);

        [System.ComponentModel.DisplayName("010009500002")]
        public bool PersonSign
        {
            get { return GetProperty(PersonSignProperty); }
            set { SetProperty(PersonSignProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AbsAccountIdProperty =
            RegisterProperty(c => c.AbsAccountId);

        [System.ComponentModel.DisplayName("010009600000")]
        public string AbsAccountId
        {
            get { return GetProperty(AbsAccountIdProperty); }
            set { SetProperty(AbsAccountIdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AbsOwnerIdProperty =
            RegisterProperty(c => c.AbsOwnerId);

        [System.ComponentModel.DisplayName("010009700000")]
        public string AbsOwnerId
        {
            get { return GetProperty(AbsOwnerIdProperty); }
            set { SetProperty(AbsOwnerIdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ClientNoProperty =
            RegisterProperty(c => c.ClientNo);

        [System.ComponentModel.DisplayName("010009800000")]
        public string ClientNo
        {
            get { return GetProperty(ClientNoProperty); }
            set { SetProperty(ClientNoProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ClientCuratorProperty =
            RegisterProperty(c => c.ClientCurator);

        [System.ComponentModel.DisplayName("010009900000")]
        public string ClientCurator
        {
            get { return GetProperty(ClientCuratorProperty); }
            set { SetProperty(ClientCuratorProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ClientCategoryProperty =
            RegisterProperty(c => c.ClientCategory);

        [System.ComponentModel.DisplayName("010010000000")]
        public string ClientCategory
        {
            get { return GetProperty(ClientCategoryProperty); }
            set { SetProperty(ClientCategoryProperty, value); }
        }

        /// <summary>
        /// Child list of addresses, loaded and saved by CrsAddressEditList under tag 0100043. It
        /// receives the whole cell map and picks out its own entries.
        /// </summary>
        public static readonly Csla.PropertyInfo<CrsAddressEditList> AddressProperty =
            RegisterProperty(c => c.Address);

        [System.ComponentModel.DisplayName("0100043")]
        public CrsAddressEditList Address
        {
            get { return GetProperty(AddressProperty); }
            set { SetProperty(AddressProperty, value); }
        }

        public static readonly Csla.PropertyInfo<CrsControlPersonEditList> ControlPersonsProperty =
            RegisterProperty(c => c.ControlPersons);

        [System.ComponentModel.DisplayName("0100053")]
        public CrsControlPersonEditList ControlPersons
        {
            get { return GetProperty(ControlPersonsProperty); }
            set { SetProperty(ControlPersonsProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AcctContractTypeTextProperty =
            RegisterProperty(c => c.AcctContractTypeText);

        [System.ComponentModel.DisplayName("010050500002")]
        public string AcctContractTypeText
        {
            get { return GetProperty(AcctContractTypeTextProperty); }
            set { SetProperty(AcctContractTypeTextProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AcctContractTypeProperty =
            RegisterProperty(c => c.AcctContractType);

        [System.ComponentModel.DisplayName("010050500003")]
        public string AcctContractType
        {
            get { return GetProperty(AcctContractTypeProperty); }
            set { SetProperty(AcctContractTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ClosedEnforceTxtProperty =
            RegisterProperty(c => c.ClosedEnforceTxt);

        [System.ComponentModel.DisplayName("010050700002")]
        public string ClosedEnforceTxt
        {
            get { return GetProperty(ClosedEnforceTxtProperty); }
            set { SetProperty(ClosedEnforceTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> ClosedEnforceProperty =
            RegisterProperty(c => c.ClosedEnforce);

        [System.ComponentModel.DisplayName("010050700003")]
        public string ClosedEnforce
        {
            get { return GetProperty(ClosedEnforceProperty); }
            set { SetProperty(ClosedEnforceProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> EnClosedEnforceProperty =
            RegisterProperty(c => c.EnClosedEnforce);

        /// <summary>
        /// An empty DisplayName gives a tag of length 0, which both conversions skip. This flag
        /// exists only in memory and is false on every object built by ToEntity.
        /// </summary>
        [System.ComponentModel.DisplayName("")]
        public bool EnClosedEnforce
        {
            get { return GetProperty(EnClosedEnforceProperty); }
            set { SetProperty(EnClosedEnforceProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> JointAccTxtProperty =
            RegisterProperty(c => c.JointAccTxt);

        [System.ComponentModel.DisplayName("010051000002")]
        public string JointAccTxt
        {
            get { return GetProperty(JointAccTxtProperty); }
            set { SetProperty(JointAccTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> JointAccProperty =
            RegisterProperty(c => c.JointAcc);

        [System.ComponentModel.DisplayName("010051000003")]
        public string JointAcc
        {
            get { return GetProperty(JointAccProperty); }
            set { SetProperty(JointAccProperty, value); }
        }

        public static readonly Csla.PropertyInfo<DateTime?> PayDateDivProperty =
            RegisterProperty(c => c.PayDateDiv);

        [System.ComponentModel.DisplayName("010001500004")]
        public DateTime? PayDateDiv
        {
            get { return GetProperty(PayDateDivProperty); }
            set { SetProperty(PayDateDivProperty, value); }
        }

        public static readonly Csla.PropertyInfo<DateTime?> PayDateIntProperty =
            RegisterProperty(c => c.PayDateInt);

        [System.ComponentModel.DisplayName("010001600004")]
        public DateTime? PayDateInt
        {
            get { return GetProperty(PayDateIntProperty); }
            set { SetProperty(PayDateIntProperty, value); }
        }

        public static readonly Csla.PropertyInfo<DateTime?> PayDateGrossProperty =
            RegisterProperty(c => c.PayDateGross);

        [System.ComponentModel.DisplayName("010001700004")]
        public DateTime? PayDateGross
        {
            get { return GetProperty(PayDateGrossProperty); }
            set { SetProperty(PayDateGrossProperty, value); }
        }

        public static readonly Csla.PropertyInfo<DateTime?> PayDateOthersProperty =
            RegisterProperty(c => c.PayDateOthers);

        [System.ComponentModel.DisplayName("010000800004")]
        public DateTime? PayDateOthers
        {
            get { return GetProperty(PayDateOthersProperty); }
            set { SetProperty(PayDateOthersProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AuditTxtProperty =
            RegisterProperty(c => c.AuditTxt);

        [System.ComponentModel.DisplayName("010053500002")]
        public string AuditTxt
        {
            get { return GetProperty(AuditTxtProperty); }
            set { SetProperty(AuditTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AuditProperty =
            RegisterProperty(c => c.Audit);

        [System.ComponentModel.DisplayName("010053500003")]
        public string Audit
        {
            get { return GetProperty(AuditProperty); }
            set { SetProperty(AuditProperty, value); }
        }

        /// <summary>
        /// Child list under tag 0100538, handled by CrsAuditEditList in the same way as the other
        /// lists.
        /// </summary>
        public static readonly Csla.PropertyInfo<CrsAuditEditList> AuditorsProperty =
            RegisterProperty(c => c.Auditors);

        [System.ComponentModel.DisplayName("0100538")]
        public CrsAuditEditList Auditors
        {
            get { return GetProperty(AuditorsProperty); }
            set { SetProperty(AuditorsProperty, value); }
        }

        /// <summary>
        /// The registration lambda names VisVisAuditors, so that is the property this PropertyInfo
        /// is bound to. Its empty tag keeps it out of storage.
        /// </summary>
        public static readonly Csla.PropertyInfo<bool> VisAuditorsProperty =
            RegisterProperty(c => c.VisVisAuditors);

        [System.ComponentModel.DisplayName("")]
        public bool VisVisAuditors
        {
            get { return GetProperty(VisAuditorsProperty); }
            set { SetProperty(VisAuditorsProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> TrustIndiciaTxtProperty =
            RegisterProperty(c => c.TrustIndiciaTxt);

        [System.ComponentModel.DisplayName("010057200002")]
        public string TrustIndiciaTxt
        {
            get { return GetProperty(TrustIndiciaTxtProperty); }
            set { SetProperty(TrustIndiciaTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> TrustIndiciaProperty =
            RegisterProperty(c => c.TrustIndicia);

        [System.ComponentModel.DisplayName("010057200003")]
        public string TrustIndicia
        {
            get { return GetProperty(TrustIndiciaProperty); }
            set { SetProperty(TrustIndiciaProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgTranslitTypeTxtProperty =
            RegisterProperty(c => c.OrgTranslitTypeTxt);

        [System.ComponentModel.DisplayName("010053400002")]
        public string OrgTranslitTypeTxt
        {
            get { return GetProperty(OrgTranslitTypeTxtProperty); }
            set { SetProperty(OrgTranslitTypeTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgTranslitTypeProperty =
            RegisterProperty(c => c.OrgTranslitType);

        [System.ComponentModel.DisplayName("010053400003")]
        public string OrgTranslitType
        {
            get { return GetProperty(OrgTranslitTypeProperty); }
            set { SetProperty(OrgTranslitTypeProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> EnOrgNameLatProperty =
            RegisterProperty(c => c.EnOrgNameLat);

        [System.ComponentModel.DisplayName("")]
        public bool EnOrgNameLat
        {
            get { return GetProperty(EnOrgNameLatProperty); }
            set { SetProperty(EnOrgNameLatProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> OrgNameTranslitLatProperty =
            RegisterProperty(c => c.OrgNameTranslitLat);

        [System.ComponentModel.DisplayName("010054000002")]
        public string OrgNameTranslitLat
        {
            get { return GetProperty(OrgNameTranslitLatProperty); }
            set { SetProperty(OrgNameTranslitLatProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> EnOrgNameTranslitLatProperty =
            RegisterProperty(c => c.EnOrgNameTranslitLat);

        [System.ComponentModel.DisplayName("")]
        public bool EnOrgNameTranslitLat
        {
            get { return GetProperty(EnOrgNameTranslitLatProperty); }
            set { SetProperty(EnOrgNameTranslitLatProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FizTranslitTypeTxtProperty =
            RegisterProperty(c => c.FizTranslitTypeTxt);

        [System.ComponentModel.DisplayName("010052600002")]
        public string FizTranslitTypeTxt
        {
            get { return GetProperty(FizTranslitTypeTxtProperty); }
            set { SetProperty(FizTranslitTypeTxtProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> FizTranslitTypeProperty =
            RegisterProperty(c => c.FizTranslitType);

        [System.ComponentModel.DisplayName("010052600003")]
        public string FizTranslitType
        {
            get { return GetProperty(FizTranslitTypeProperty); }
            set { SetProperty(FizTranslitTypeProperty, value); }
        }

        /// <summary>
        /// Child list under tag 0100566, built and flattened by CrsDulEditList.
        /// </summary>
        public static readonly Csla.PropertyInfo<CrsDulEditList> DulsProperty =
            RegisterProperty(c => c.Duls);

        [System.ComponentModel.DisplayName("0100566")]
        public CrsDulEditList Duls
        {
            get { return GetProperty(DulsProperty); }
            set { SetProperty(DulsProperty, value); }
        }

        /// <summary>
        /// Nullable date with the same conversion as OpenDate: culture-aware parsing on load and
        /// short-date text on save.
        /// </summary>
        public static readonly Csla.PropertyInfo<DateTime?> CloseDateProperty =
            RegisterProperty(c => c.CloseDate);

        [System.ComponentModel.DisplayName("010050800002")]
        public DateTime? CloseDate
        {
            get { return GetProperty(CloseDateProperty); }
            set { SetProperty(CloseDateProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccountAbsInOldProperty =
            RegisterProperty(c => c.AccountAbsInOld);

        [System.ComponentModel.DisplayName("010010400002")]
        public string AccountAbsInOld
        {
            get { return GetProperty(AccountAbsInOldProperty); }
            set { SetProperty(AccountAbsInOldProperty, value); }
        }

        public static readonly Csla.PropertyInfo<string> AccountNoOldProperty =
            RegisterProperty(c => c.AccountNoOld);

        [System.ComponentModel.DisplayName("010010500002")]
        public string AccountNoOld
        {
            get { return GetProperty(AccountNoOldProperty); }
            set { SetProperty(AccountNoOldProperty, value); }
        }

        public static readonly Csla.PropertyInfo<DateTime?> MigrationDateProperty =
            RegisterProperty(c => c.MigrationDate);

        [System.ComponentModel.DisplayName("010010600002")]
        public DateTime? MigrationDate
        {
            get { return GetProperty(MigrationDateProperty); }
            set { SetProperty(MigrationDateProperty, value); }
        }

        /// <summary>
        /// Has a 12-digit tag like any data cell, so error text set on the object is stored and
        /// reloaded with the sheet.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> ErrorTextProperty =
            RegisterProperty(c => c.ErrorText);

        [System.ComponentModel.DisplayName("010099900099")]
        public string ErrorText
        {
            get { return GetProperty(ErrorTextProperty); }
            set { SetProperty(ErrorTextProperty, value); }
        }

        /// <summary>
        /// The only int property. ToEntity parses it with Convert.ToInt32 in the client culture,
        /// and text such as "abc" goes to the catch and leaves 0. ToDictionary writes it with
        /// ToString.
        /// </summary>
        public static readonly Csla.PropertyInfo<int> RowNumProperty =
            RegisterProperty(c => c.RowNum);

        [System.ComponentModel.DisplayName("010088800088")]
        public int RowNum
        {
            get { return GetProperty(RowNumProperty); }
            set { SetProperty(RowNumProperty, value); }
        }

        /// <summary>
        /// IsUl and the other flags down to IsErrors have empty tags. They are never written to
        /// cells and are false after loading.
        /// </summary>
        public static readonly Csla.PropertyInfo<bool> IsUlProperty =
            RegisterProperty(c => c.IsUl);

        [System.ComponentModel.DisplayName("")]
        public bool IsUl
        {
            get { return GetProperty(IsUlProperty); }
            set { SetProperty(IsUlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> IsFlProperty =
            RegisterProperty(c => c.IsFl);

        [System.ComponentModel.DisplayName("")]
        public bool IsFl
        {
            get { return GetProperty(IsFlProperty); }
            set { SetProperty(IsFlProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> IsUtochProperty =
            RegisterProperty(c => c.IsUtoch);

        [System.ComponentModel.DisplayName("")]
        public bool IsUtoch
        {
            get { return GetProperty(IsUtochProperty); }
            set { SetProperty(IsUtochProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> NotIsUtochProperty =
            RegisterProperty(c => c.NotIsUtoch);

        [System.ComponentModel.DisplayName("")]
        public bool NotIsUtoch
        {
            get { return GetProperty(NotIsUtochProperty); }
            set { SetProperty(NotIsUtochProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> VisiblCpProperty =
            RegisterProperty(c => c.VisiblCp);

        [System.ComponentModel.DisplayName("")]
        public bool VisiblCp
        {
            get { return GetProperty(VisiblCpProperty); }
            set { SetProperty(VisiblCpProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> IsErrorsProperty =
            RegisterProperty(c => c.IsErrors);

        [System.ComponentModel.DisplayName("")]
        public bool IsErrors
        {
            get { return GetProperty(IsErrorsProperty); }
            set { SetProperty(IsErrorsProperty, value); }
        }

        #region преобразование

        /// <summary>
        /// Converts stored cells into an entity. Keys exactly 28 characters long are kept as they
        /// are, and every other key goes through CrsSheet.UnPackKey first. Enumerable.ToDictionary
        /// throws if two cells end up with the same key, and it throws if cells is null.
        /// </summary>
        public static CrsSheetEdit FromBdToEntity(int numSheet, List<CrsCell> cells)
        {
            return ToEntity(numSheet, cells.ToDictionary(k => k.CellKey.Length != 28 ? CrsSheet.UnPackKey(k.CellKey) : k.CellKey, v => v.CellValue));
        }

        /// <summary>
        /// Конвертирование записи в бд
        /// </summary>
        public static List<CrsCell> ToBdFromEntity(int numSheet, int idSheet, CrsSheetEdit cells)
        {
            // Reverses the load: 28-character keys produced by ToDictionary are packed with
            // CrsSheet.PackKey, and keys of any other length are stored unchanged. numSheet only
            // feeds key building, while idSheet only fills SheetId on every produced cell.
            return ToDictionary(numSheet, cells).Select(s => new CrsCell { CellKey = s.Key.Length == 28 ? CrsSheet.PackKey(s.Key) : s.Key, CellValue = s.Value, SheetId = idSheet }).ToList();
        }

        /// <summary>
        /// Builds a fresh entity and fills it from a key-to-text map. A property whose cell is
        /// absent keeps its initial value, which is null for strings, dates and lists and the
        /// default for value types.
        /// </summary>
        public static CrsSheetEdit ToEntity(Int32 numSheet, Dictionary<string, string> cells)
        {
            CrsSheetEdit entity = new CrsSheetEdit();
            Type myType = entity.GetType();
            // GetProperties does not return properties in any defined order, so the outcome must
            // not depend on which property is visited first. This matters where two properties
            // share a tag.
            System.Reflection.PropertyInfo[] props = myType.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.PropertyInfo prop in props)
            {
                //так как определяют ключ через длину цифрт в ключе
                var propTag = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('\"');
                // CustomAttributeTypedArgument.ToString renders a string argument in quotes, for
                // example "\"010000300003\"", which is why the quotes are trimmed. A 12-character
                // tag is handled as one cell and a 7-character tag as a child list. Any other
                // length, including the empty tag, is ignored.
                if (propTag.Length == 12)
                {
                    var value = "";
                    // The tag and sheet number are turned into the stored cell key. The last
                    // argument here is 0, whereas ToDictionary passes -1. If there is no cell, the
                    // property is not touched at all.
                    if (cells.TryGetValue(CellKey.ConvertCellNumber(propTag, null, numSheet, 0), out value))
                    {
                        try
                        {
                            // Matching on Name "Guid" catches only the non-nullable Guid, because
                            // a nullable type has a different Name. A null cell value reaches new
                            // Guid and lands in the catch.
                            if (prop.PropertyType.Name == "Guid")
                            {
                                prop.SetValue(entity, new Guid(value));
                            }
                            else if (prop.PropertyType.FullName.Contains("System.DateTime") && value != null)
                            {
                                // Contains("System.DateTime") matches both DateTime and DateTime?,
                                // since the nullable type's FullName embeds the inner type. A null
                                // cell value skips this and the other typed branches and reaches
                                // the final SetValue as null. That clears a nullable or string
                                // property and gives a non-nullable one its default.
                                prop.SetValue(entity, Convert.ToDateTime(value, B2Culture.ClientCulture));
                            }
                            else if (prop.PropertyType.FullName.Contains("System.Nullable`1[[System.Int16") && value != null)
                            {
                                prop.SetValue(entity, Convert.ToInt16(value, B2Culture.ClientCulture));
                            }
                            else if (prop.PropertyType.FullName.Contains("System.Int32") && value != null)
                            {
                                // Contains("System.Int32") also matches Nullable<Int32>. In this
                                // class it applies to RowNum.
                                prop.SetValue(entity, Convert.ToInt32(value, B2Culture.ClientCulture));
                            }
                            else if (prop.PropertyType.FullName.Contains("System.Boolean") && value != null)
                            {
                                // ToUpper makes the "true" comparison case-insensitive, so "True"
                                // and "TRUE" both give true. Text like "yes" or "0" gives false
                                // without raising an error.
                                prop.SetValue(entity, value == "1" || value.ToUpper() == "TRUE");
                            }
                            else
                                prop.SetValue(entity, value);
                        }
                        catch
                        {
                            // Any conversion failure is swallowed, and the property is set to null
                            // through reflection. For a nullable or reference type this clears it;
                            // for a non-nullable value type reflection passes the default instead,
                            // such as 0 for RowNum or false for a bool. Nothing records that the
                            // cell was bad.
                            prop.SetValue(entity, null);
                        }
                    }
                }
                else if (propTag.Length == 7)
                {
                    //проверка на список
                    switch (propTag)
                    {
                        // Each list case hands its tag, the sheet number and the whole cell map to
                        // the list type's ToEntity, which selects its own cells. A 7-character tag
                        // not listed here leaves the property null.
                        case "0100043":
                            prop.SetValue(entity, CrsAddressEditList.ToEntity(propTag, numSheet, cells));
                            break;
                        case "0100053":
                            prop.SetValue(entity, CrsControlPersonEditList.ToEntity(propTag, numSheet, cells));
                            break;
                        case "0100073":
                            prop.SetValue(entity, CrsCitizenshipUlEditList.ToEntity(propTag, numSheet, cells));
                            break;
                        case "0100063":
                            prop.SetValue(entity, CrsCitizenshipFlEditList.ToEntity(propTag, numSheet, cells));
                            break;
                        case "0100538":
                            prop.SetValue(entity, CrsAuditEditList.ToEntity(propTag, numSheet, cells));
                            break;
                        case "0100566":
                            prop.SetValue(entity, CrsDulEditList.ToEntity(propTag, numSheet, cells));
                            break;
                    }
                }
            }
            // The SetValue calls above go through SetProperty and mark the object dirty. MarkOld
            // clears that and marks the object as not new, so a freshly loaded sheet counts as an
            // existing, unchanged record rather than a pending insert.
            entity.MarkOld();
            return entity;
        }

        /// <summary>
        /// Flattens the entity into cell key to text, the inverse of ToEntity. Entries are assigned
        /// with result[key] instead of Add, so a later property or list entry with the same key
        /// overwrites the earlier one instead of throwing.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(Int32 numSheet, CrsSheetEdit sheet)
        {
            var result = new Dictionary<string, string>();
            Type myType = sheet.GetType();
            System.Reflection.PropertyInfo[] props = myType.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.PropertyInfo prop in props)
            {
                //так как определяют ключ через длину цифрт в ключе
                var propTag = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('\"');
                // Unlike ToEntity, this also requires the tag to be all digits. A 12-character tag
                // containing other characters would be saved nowhere.
                if (propTag.Length == 12 && propTag.All(char.IsDigit))
                {
                    var value = prop.GetValue(sheet);
                    // Null values produce no entry. A null string or date leaves no cell, and on
                    // reload the property stays null because TryGetValue finds nothing.
                    if (value != null)
                    {
                        // Builds the key with -1 as the last argument, where ToEntity uses 0. A
                        // value only survives a save and reload if this key is found again on the
                        // read side.
                        var key = CellKey.ConvertCellNumber(propTag, null, numSheet, -1);
                        if (prop.PropertyType.FullName.Contains("System.DateTime"))
                        {
                            // The cast unboxes a DateTime? that has a value. The short date
                            // pattern of the same culture ToEntity parses with means the date
                            // round-trips, but any time component is lost.
                            result[key] = ((DateTime) value).ToString(B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern);
                        }
                        else if (prop.PropertyType.FullName.Contains("System.Boolean"))
                        {
                            // Booleans are written as "1"/"0", both of which ToEntity reads back
                            // correctly. Strings, including empty ones, are written as they are,
                            // and Guid and int values use ToString.
                            result[key] = Convert.ToBoolean(value) ? "1" : "0";
                        }
                        else result[key] = value.ToString();
                    }
                }
                else if (propTag.Length == 7 && propTag.All(char.IsDigit))
                {
                    // Starting from an empty map means a null list, or a tag missing from the
                    // switch, adds nothing to the result.
                    var valueList = new Dictionary<string, string>();
                    var value = prop.GetValue(sheet);
                    if (value != null)
                    {
                        // The switch cases match the ones in ToEntity, so each list type is asked
                        // to flatten the same tag it later rebuilds.
                        switch (propTag)
                        {
                            case "0100043":
                                valueList = CrsAddressEditList.ToDictionary(numSheet, (CrsAddressEditList) value);
                                break;
                            case "0100053":
                                valueList = CrsControlPersonEditList.ToDictionary(numSheet,
                                    (CrsControlPersonEditList) value);
                                break;
                            case "0100063":
                                valueList = CrsCitizenshipFlEditList.ToDictionary(numSheet,
                                    (CrsCitizenshipFlEditList) value);
                                break;
                            case "0100073":
                                valueList = CrsCitizenshipUlEditList.ToDictionary(numSheet,
                                    (CrsCitizenshipUlEditList) value);
                                break;
                            case "0100538":
                                valueList = CrsAuditEditList.ToDictionary(numSheet, (CrsAuditEditList) value);
                                break;
                            case "0100566":
                                valueList = CrsDulEditList.ToDictionary(numSheet, (CrsDulEditList) value);
                                break;
                        }
                    }
                    // List entries whose value is null, empty or whitespace are dropped. Scalar
                    // strings above are kept even when empty, so this filter applies only to
                    // child-list cells.
                    foreach (var val in valueList.ToList().Where(val => !string.IsNullOrWhiteSpace(val.Value)))
                    {
                        result[val.Key] = val.Value;
                    }
                }
            }
            // The returned map can be passed straight back to ToEntity with the same numSheet, or
            // through ToBdFromEntity for storage.
            return result;
        }

        #endregion

        /// <summary>
        /// MarkOld is protected in CSLA, so this public wrapper lets outside code put the sheet
        /// into the same not-new, clean state that ToEntity leaves it in.
        /// </summary>
        public void MarkNotDirty() { MarkOld(); }
    }
}
