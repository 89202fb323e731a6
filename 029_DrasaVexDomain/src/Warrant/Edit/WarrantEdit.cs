/*
 * Holds one editable warrant record as a CSLA business object. Every value is a registered managed
 * property read and written through GetProperty and SetProperty, so CSLA tracks changes, runs
 * rules and handles serialization for it. Loading and saving go through the object factory named
 * on the class, not through data portal methods in this class. Four setters (number, series, begin
 * date and WarrantGuid) rebuild Caption from AutoNameConstruct when AutoCaption is on, so the
 * caption follows those fields. Markold and Marknew make CSLA's protected state-marking calls
 * available to code outside the class.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using System;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Warrant.Edit
{
    /// <summary>
    /// Serializable is needed because the CSLA data portal serializes the object to move it between
    /// client and server. The ObjectFactory string is a type name and an assembly name resolved at
    /// run time, so renaming or moving that factory breaks loading and saving.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit.WarrantEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantEdit : BusinessBase<WarrantEdit>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }

        /// <summary>
        /// Caption can be set directly. While AutoCaption is true, any later change to the number,
        /// series, begin date or WarrantGuid overwrites what was put here.
        /// </summary>
        public static readonly PropertyInfo<string> CaptionProperty = RegisterProperty(c => c.Caption);
        public string Caption
        {
            get { return GetProperty(CaptionProperty); }
            set { SetProperty(CaptionProperty, value); }
        }

        public static readonly PropertyInfo<bool> ShowInBranchProperty = RegisterProperty(c => c.ShowInBranch);
        public bool ShowInBranch
        {
            get { return GetProperty(ShowInBranchProperty); }
            set { SetProperty(ShowInBranchProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsActiveProperty = RegisterProperty(c => c.IsActive);
        public bool IsActive
        {
            get { return GetProperty(IsActiveProperty); }
            set { SetProperty(IsActiveProperty, value); }
        }

        public static readonly PropertyInfo<string> WarrantyNumberProperty = RegisterProperty(c => c.WarrantyNumber);
        public string WarrantyNumber
        {
            get { return GetProperty(WarrantyNumberProperty); }
            set
            {
                SetProperty(WarrantyNumberProperty, value);
                // SetProperty has already stored the new number at this point, so
                // AutoNameConstruct reads the updated value. The Caption assignment goes through
                // its own setter, so the caption is also marked changed and its rules run.
                if (AutoCaption)
                {
                    Caption = AutoNameConstruct();
                }
            }
        }

        public static readonly PropertyInfo<string> WarrantSeriesProperty = RegisterProperty(c => c.WarrantSeries);
        public string WarrantSeries
        {
            get { return GetProperty(WarrantSeriesProperty); }
            set
            {
                SetProperty(WarrantSeriesProperty, value);
                if (AutoCaption)
                {
                    Caption = AutoNameConstruct();
                }
            }
        }

        public static readonly PropertyInfo<DateTime?> BeginDateProperty = RegisterProperty(c => c.BeginDate);
        public DateTime? BeginDate
        {
            get { return GetProperty(BeginDateProperty); }
            set
            {
                // Setting BeginDate to null with AutoCaption on rebuilds the caption without its
                // date suffix.
                SetProperty(BeginDateProperty, value);
                if (AutoCaption)
                {
                    Caption = AutoNameConstruct();
                }
            }
        }

        /// <summary>
        /// Unlike BeginDate, EndDate never touches Caption, so it is not part of the generated
        /// caption.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty(c => c.EndDate);
        public DateTime? EndDate
        {
            get { return GetProperty(EndDateProperty); }
            set { SetProperty(EndDateProperty, value); }
        }

        public static readonly PropertyInfo<Guid> OriginSubjectIdProperty = RegisterProperty(c => c.OriginSubjectId);
        public Guid OriginSubjectId
        {
            get { return GetProperty(OriginSubjectIdProperty); }
            set { SetProperty(OriginSubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> RepresentLegalIdProperty = RegisterProperty(c => c.RepresentLegalId);
        public Guid? RepresentLegalId
        {
            get { return GetProperty(RepresentLegalIdProperty); }
            // SetProperty runs business rules and authorization and marks the object dirty, so
            // changing only this value is still saved.
            set { SetProperty(RepresentLegalIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> RepresentPrivateIdProperty = RegisterProperty(c => c.RepresentPrivateId);
        public Guid? RepresentPrivateId
        {
            get { return GetProperty(RepresentPrivateIdProperty); }
            // Same as RepresentLegalId: SetProperty marks the object dirty and runs the rules.
            set { SetProperty(RepresentPrivateIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> PrincipalLegalIdProperty = RegisterProperty(c => c.PrincipalLegalId);
        public Guid? PrincipalLegalId
        {
            get { return GetProperty(PrincipalLegalIdProperty); }
            set { SetProperty(PrincipalLegalIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> PrincipalPrivateIdProperty = RegisterProperty(c => c.PrincipalPrivateId);
        public Guid? PrincipalPrivateId
        {
            get { return GetProperty(PrincipalPrivateIdProperty); }
            set { SetProperty(PrincipalPrivateIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> LagentSubjectIdProperty = RegisterProperty(c => c.LagentSubjectId);
        public Guid? LagentSubjectId
        {
            get { return GetProperty(LagentSubjectIdProperty); }
            set { SetProperty(LagentSubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> NagentSubjectIdProperty = RegisterProperty(c => c.NagentSubjectId);
        public Guid? NagentSubjectId
        {
            get { return GetProperty(NagentSubjectIdProperty); }
            set { SetProperty(NagentSubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> LwitnessSubjetIdProperty = RegisterProperty(c => c.LwitnessSubjetId);
        public Guid? LwitnessSubjetId
        {
            get { return GetProperty(LwitnessSubjetIdProperty); }
            set { SetProperty(LwitnessSubjetIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> NwitnessSubjectIdProperty = RegisterProperty(c => c.NwitnessSubjectId);
        public Guid? NwitnessSubjectId
        {
            get { return GetProperty(NwitnessSubjectIdProperty); }
            set { SetProperty(NwitnessSubjectIdProperty, value); }
        }

        /// <summary>
        /// This flag is only read inside the four caption-source setters. Switching it on does not
        /// rebuild the caption by itself. If it is set after those fields, for example while
        /// loading, Caption keeps its current text until one of them changes again.
        /// </summary>
        public static readonly PropertyInfo<bool> AutoCaptionProperty = RegisterProperty(c => c.AutoCaption);
        public bool AutoCaption
        {
            get { return GetProperty(AutoCaptionProperty); }
            set { SetProperty(AutoCaptionProperty, value); }
        }

        public static readonly PropertyInfo<bool> SmartBranchDataProperty = RegisterProperty(c => c.SmartBranchData);
        public bool SmartBranchData
        {
            get { return GetProperty(SmartBranchDataProperty); }
            set { SetProperty(SmartBranchDataProperty, value); }
        }

        public static readonly PropertyInfo<bool> SmartKppSusbstProperty = RegisterProperty(c => c.SmartKppSusbst);
        public bool SmartKppSusbst
        {
            get { return GetProperty(SmartKppSusbstProperty); }
            set { SetProperty(SmartKppSusbstProperty, value); }
        }

        /// <summary>
        /// WarrantType, PrincipalType, AgentType and WitnessType are plain ints with no range check
        /// here, so any integer is accepted.
        /// </summary>
        public static readonly PropertyInfo<int> WarrantTypeProperty = RegisterProperty(c => c.WarrantType);
        public int WarrantType
        {
            get { return GetProperty(WarrantTypeProperty); }
            set { SetProperty(WarrantTypeProperty, value); }
        }

        public static readonly PropertyInfo<int> PrincipalTypeProperty = RegisterProperty(c => c.PrincipalType);
        public int PrincipalType
        {
            get { return GetProperty(PrincipalTypeProperty); }
            set { SetProperty(PrincipalTypeProperty, value); }
        }

        public static readonly PropertyInfo<int> AgentTypeProperty = RegisterProperty(c => c.AgentType);
        public int AgentType
        {
            get { return GetProperty(AgentTypeProperty); }
            set { SetProperty(AgentTypeProperty, value); }
        }

        public static readonly PropertyInfo<int> WitnessTypeProperty = RegisterProperty(c => c.WitnessType);
        public int WitnessType
        {
            get { return GetProperty(WitnessTypeProperty); }
            set { SetProperty(WitnessTypeProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EmployeeIdProperty = RegisterProperty(c => c.EmployeeId);
        public Guid? EmployeeId
        {
            get { return GetProperty(EmployeeIdProperty); }
            set { SetProperty(EmployeeIdProperty, value); }
        }
        public static readonly PropertyInfo<string> WarrantGuidProperty = RegisterProperty(c => c.WarrantGuid);
        public string WarrantGuid
        {
            get { return GetProperty(WarrantGuidProperty); }
            set
            {
                SetProperty(WarrantGuidProperty, value);
                // When WarrantGuid is non-empty, it replaces the series and number in the
                // generated caption entirely.
                if (AutoCaption)
                {
                    Caption = AutoNameConstruct();
                }
            }
        }

        /// <summary>
        /// ContoraType and FormatVersion hold the enum's default value until they are set.
        /// </summary>
        public static readonly PropertyInfo<WarrantContoraType> ContoraTypeProperty = RegisterProperty(c => c.ContoraType);
        public WarrantContoraType ContoraType
        {
            get { return GetProperty(ContoraTypeProperty); }
            set { SetProperty(ContoraTypeProperty, value); }
        }

        public static readonly PropertyInfo<WarrantFormatVersion> FormatVersionProperty = RegisterProperty(c => c.FormatVersion);
        public WarrantFormatVersion FormatVersion
        {
            get { return GetProperty(FormatVersionProperty); }
            set { SetProperty(FormatVersionProperty, value); }
        }

        /// <summary>
        /// Builds the caption as the fixed prefix word plus an identifier part and an optional date
        /// part. If WarrantGuid is non-empty, the identifier is a space and WarrantGuid; otherwise
        /// the series and the number are each appended with a leading space only when non-empty.
        /// The date part is the literal connector followed by BeginDate as two-digit day, two-digit
        /// month and four-digit year separated by dots, added only when BeginDate has a value. For
        /// example, an empty WarrantGuid, series "AB", number "17" and no BeginDate give the prefix
        /// followed by " AB 17". WarrantGuid "X1" with the same other values gives the prefix
        /// followed by " X1".
        /// </summary>
        public string AutoNameConstruct()
        {
            return "Доверенность" + (!string.IsNullOrEmpty(WarrantGuid) ? " " + WarrantGuid : (!string.IsNullOrEmpty(WarrantSeries) ? " " + WarrantSeries : string.Empty) + (!string.IsNullOrEmpty(WarrantyNumber) ? " " + WarrantyNumber : string.Empty)) + (BeginDate.HasValue ? " от " + BeginDate.Value.ToString("dd.MM.yyyy") : string.Empty);
        }

        /// <summary>
        /// MarkOld clears IsNew and marks the object clean, so a later save updates an existing row
        /// instead of inserting one.
        /// </summary>
        public void Markold()
        {
            this.MarkOld();
        }
        /// <summary>
        /// MarkNew sets IsNew and marks the object dirty, so the next save is sent as an insert.
        /// </summary>
        public void Marknew()
        {
            this.MarkNew();
        }
    }
}
