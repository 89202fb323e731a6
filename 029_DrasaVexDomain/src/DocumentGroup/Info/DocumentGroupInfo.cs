/*
 * Holds a read-only, serializable snapshot of one document group for display: payer and period
 * details, signer flags and signer ids, report stream links, statuses and Tks transport fields.
 * Each value lives in CSLA's field manager under a statically registered PropertyInfo. The public
 * properties read from that store in one of two ways: GetProperty goes through CSLA's read
 * authorization check, and ReadProperty skips it. Values are put in with LoadProperty, either
 * through the private setters or directly through the public PropertyInfo fields, because the
 * class declares no fetch method of its own.
 */
using System;

using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Workflow.Info;

namespace DrasaVex.Domain.DocumentGroup.Info
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    /// <summary>
    /// Описывает связанную группу документов
    /// </summary>
    [Serializable]
    public class DocumentGroupInfo : ReadOnlyBase<DocumentGroupInfo>
    {
        #region Fields

        /// <summary>
        /// The lambda gives CSLA the property name, so renaming the property also renames the
        /// registration. The field must stay static readonly because CSLA looks the property up by
        /// this single shared instance.
        /// </summary>
        public static readonly PropertyInfo<string> PayerInnProperty = RegisterProperty<string>(c => c.PayerInn);
        public string PayerInn
        {
            // GetProperty checks read authorization first. If read access is denied, CSLA's
            // default behaviour suppresses the exception and returns the type's default value, so
            // a denied caller sees null here rather than an error.
            get { return GetProperty(PayerInnProperty); }
            // LoadProperty stores the value directly, without authorization or rule checks. This
            // private setter is the in-class way to fill the value, and it keeps the object
            // read-only to outside callers.
            private set { LoadProperty(PayerInnProperty, value); }
        }

        public static readonly PropertyInfo<string> PayerKppProperty = RegisterProperty<string>(c => c.PayerKpp);
        public string PayerKpp
        {
            get { return GetProperty(PayerKppProperty); }
            private set { LoadProperty(PayerKppProperty, value); }
        }

        public static readonly PropertyInfo<string> PayerNameProperty = RegisterProperty<string>(c => c.PayerName);
        public string PayerName
        {
            get { return GetProperty(PayerNameProperty); }
            private set { LoadProperty(PayerNameProperty, value); }
        }

        /// <summary>
        /// Nullable, so a group with no known payer type can hold null instead of defaulting to the
        /// enum's first member.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum?> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum?>(c => c.TaxPayerType);
        public TaxPayerTypeEnum? TaxPayerType
        {
            get { return GetProperty(TaxPayerTypeProperty); }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        /// <summary>
        /// Period is kept as display text. The period's identity is held separately in PeriodId.
        /// </summary>
        public static readonly PropertyInfo<string> PeriodProperty = RegisterProperty<string>(c => c.Period);
        public string Period
        {
            get { return GetProperty(PeriodProperty); }
            private set { LoadProperty(PeriodProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        /// <summary>
        /// Getter-only properties like this one can be filled only by code that calls LoadProperty
        /// with the public KppProperty field. ReadProperty then returns the stored value without
        /// any authorization check.
        /// </summary>
        public string Kpp { get { return ReadProperty(KppProperty); } }

        public static readonly PropertyInfo<string> ReportSlotNameProperty = RegisterProperty<string>(c => c.ReportSlotName);
        public string ReportSlotName { get { return ReadProperty(ReportSlotNameProperty); } }

        public static readonly PropertyInfo<string> KoNameProperty = RegisterProperty<string>(c => c.KoName);
        public string KoName { get { return ReadProperty(KoNameProperty); } }

        public static readonly PropertyInfo<string> StateAgencyOfficeCodeProperty = RegisterProperty<string>(c => c.StateAgencyOfficeCode);
        public string StateAgencyOfficeCode { get { return ReadProperty(StateAgencyOfficeCodeProperty); } }

        public static readonly PropertyInfo<string> StateProperty = RegisterProperty<string>(c => c.State);
        public string State { get { return ReadProperty(StateProperty); } }

        public static readonly PropertyInfo<string> TelecomChannelProperty = RegisterProperty<string>(c => c.TelecomChannel);
        public string TelecomChannel { get { return ReadProperty(TelecomChannelProperty); } }

        /// <summary>
        /// Nullable, so "no correction number" stays distinguishable from a correction number of 0.
        /// </summary>
        public static readonly PropertyInfo<int?> CorrectionNumberProperty = RegisterProperty<int?>(c => c.CorrectionNumber);
        public int? CorrectionNumber
        {
            // Unlike the payer fields, this getter uses ReadProperty, so it is not subject to read
            // authorization even though the property has a private setter.
            get { return ReadProperty(CorrectionNumberProperty); }
            private set { LoadProperty(CorrectionNumberProperty, value); }
        }

        public static readonly PropertyInfo<int?> InstanceNumberProperty = RegisterProperty<int?>(c => c.InstanceNumber);
        public int? InstanceNumber { get { return ReadProperty(InstanceNumberProperty); } }

        public static readonly PropertyInfo<string> NoteProperty = RegisterProperty<string>(c => c.Note);
        /// <summary>
        /// Note is read with GetProperty while its neighbours use ReadProperty, so only this field
        /// among them can be hidden by an authorization rule. Changing the call changes who can see
        /// the note.
        /// </summary>
        public string Note { get { return GetProperty(NoteProperty); } }

        public static readonly PropertyInfo<string> HeadSignProperty = RegisterProperty<string>(c => c.HeadSign);
        public string HeadSign { get { return ReadProperty(HeadSignProperty); } }

        public static readonly PropertyInfo<string> AccGeneralSignProperty = RegisterProperty<string>(c => c.AccGeneralSign);
        public string AccGeneralSign { get { return ReadProperty(AccGeneralSignProperty); } }

        public static readonly PropertyInfo<string> SignedByAuthorizedRepresentProperty = RegisterProperty<string>(c => c.SignedByAuthorizedRepresent);
        public string SignedByAuthorizedRepresent { get { return ReadProperty(SignedByAuthorizedRepresentProperty); } }

        /// <summary>
        /// SignDate and DeliveryDate are nullable and are only read, never computed. A group that
        /// is unsigned or undelivered can therefore report null for them.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> SignDateProperty = RegisterProperty<DateTime?>(c => c.SignDate);
        public DateTime? SignDate
        {
            get
            {
                return ReadProperty(SignDateProperty);
            }
        }

        public static readonly PropertyInfo<DateTime?> DeliveryDateProperty = RegisterProperty<DateTime?>(c => c.DeliveryDate);
        public DateTime? DeliveryDate
        {
            get
            {
                return ReadProperty(DeliveryDateProperty);
            }
        }

        public static readonly PropertyInfo<string> DocFormTypeNameProperty = RegisterProperty<string>(c => c.DocFormTypeName);
        public string DocFormTypeName { get { return ReadProperty(DocFormTypeNameProperty); } }

        /// <summary>
        /// A non-nullable int, so an unloaded index reads as 0 rather than null.
        /// </summary>
        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        public int ImageIndex { get { return ReadProperty(ImageIndexProperty); } }

        /// <summary>
        /// Non-nullable Guid links, such as this one, StateAgencyOfficeId and PeriodId, always
        /// return a value. Guid? fields such as DocumentId and TaxPayerId can be null, so callers
        /// must check HasValue before using them.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId { get { return ReadProperty(ReportStreamIdProperty); } }

        public static readonly PropertyInfo<string> ExecSignProperty = RegisterProperty<string>(c => c.ExecSign);
        public string ExecSign { get { return ReadProperty(ExecSignProperty); } }

        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId { get { return ReadProperty(DocFormIdProperty); } }


        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        public string DocFormNum { get { return ReadProperty(DocFormNumProperty); } }

        public static readonly PropertyInfo<Guid?> DocumentIdProperty = RegisterProperty<Guid?>(c => c.DocumentId);
        public Guid? DocumentId { get { return ReadProperty(DocumentIdProperty); } }

        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty<Guid?>(c => c.TaxPayerId);
        public Guid? TaxPayerId { get { return ReadProperty(TaxPayerIdProperty); } }

        public static readonly PropertyInfo<Guid> StateAgencyOfficeIdProperty = RegisterProperty<Guid>(c => c.StateAgencyOfficeId);
        public Guid StateAgencyOfficeId { get { return ReadProperty(StateAgencyOfficeIdProperty); } }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId { get { return ReadProperty(PeriodIdProperty); } }

        /// <summary>
        /// The group carries three separate status enums (DocStatus, DocKonStatus, DocFssStatus).
        /// They are stored and read independently, and nothing here keeps them consistent with each
        /// other.
        /// </summary>
        public static readonly PropertyInfo<DocumentStatus> DocStatusProperty = RegisterProperty<DocumentStatus>(c => c.DocStatus);
        public DocumentStatus DocStatus { get { return ReadProperty(DocStatusProperty); } }

        public static readonly PropertyInfo<DocumentKonStatus> DocKonStatusProperty = RegisterProperty<DocumentKonStatus>(c=>c.DocKonStatus);
        public DocumentKonStatus DocKonStatus { get { return ReadProperty(DocKonStatusProperty); } }

        public static readonly PropertyInfo<DocumentFssStatus> DocFssStatusProperty = RegisterProperty<DocumentFssStatus>(c => c.DocFssStatus);
        public DocumentFssStatus DocFssStatus { get { return ReadProperty(DocFssStatusProperty); } }

        /// <summary>
        /// The Kon document identifier is kept as a string, not a Guid, so it is returned exactly
        /// as loaded and never parsed.
        /// </summary>
        public static readonly PropertyInfo<string> DocKonGuidProperty = RegisterProperty<string>(c => c.DocKonGuid);
        public string DocKonGuid { get { return ReadProperty(DocKonGuidProperty); } }

        /// <summary>
        /// CanCorrect and CanInstantiate are precomputed flags read as stored. The class does not
        /// derive them from the statuses or the correction and instance numbers.
        /// </summary>
        public static readonly PropertyInfo<bool> CanCorrectProperty = RegisterProperty<bool>(c => c.CanCorrect);
        public bool CanCorrect { get { return ReadProperty(CanCorrectProperty); } }

        public static readonly PropertyInfo<bool> CanInstantiateProperty = RegisterProperty<bool>(c => c.CanInstantiate);
        public bool CanInstantiate { get { return ReadProperty(CanInstantiateProperty); } }

        public static readonly PropertyInfo<string> KndCodeProperty = RegisterProperty<string>(c => c.KndCode);
        public string KndCode { get { return ReadProperty(KndCodeProperty); } }

        /// <summary>
        /// Both ExportFormatType and ScatterToDocTypeId use ReadProperty with private setters, so
        /// values set in the class are readable by any caller.
        /// </summary>
        public static readonly PropertyInfo<string> ExportFormatTypeProperty = RegisterProperty<string>(c => c.ExportFormatType);
        public string ExportFormatType
        {
            get { return ReadProperty(ExportFormatTypeProperty); }
            private set { LoadProperty(ExportFormatTypeProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ScatterToDocTypeIdProperty = RegisterProperty<Guid?>(c => c.ScatterToDocTypeId);
        public Guid? ScatterToDocTypeId
        {
            get { return ReadProperty(ScatterToDocTypeIdProperty); }
            private set { LoadProperty(ScatterToDocTypeIdProperty, value); }
        }

        /// <summary>
        /// This is the only property with a public setter. Any caller can change it on an otherwise
        /// read-only object.
        /// </summary>
        public static readonly PropertyInfo<int> DocFormReceiverProperty = RegisterProperty<int>(c => c.DocFormReceiver);
        public int DocFormReceiver
        {
            get
            {
                return ReadProperty(DocFormReceiverProperty);
            }
            set
            {
                // LoadProperty skips authorization, so assigning here always takes effect.
                LoadProperty(DocFormReceiverProperty, value);
            }
        }


        /// <summary>
        /// Each signer role (head, envoy, accountant, executor) is stored as a flag plus a nullable
        /// signer id. The pairs are independent fields, so a true flag with a null id is not
        /// prevented here.
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignedProperty = RegisterProperty<bool>(c => c.IsHeadSigned);
        public bool IsHeadSigned
        {
            get { return GetProperty(IsHeadSignedProperty); }
            private set { LoadProperty(IsHeadSignedProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> HeadSignerIdProperty = RegisterProperty<Guid?>(c => c.HeadSignerId);
        /// <summary>
        /// The head, envoy and accountant signer fields go through GetProperty and can be hidden by
        /// authorization.
        /// </summary>
        public Guid? HeadSignerId { get { return GetProperty(HeadSignerIdProperty); } }

        public static readonly PropertyInfo<bool> IsEnvoySignedProperty = RegisterProperty<bool>(c => c.IsEnvoySigned);
        public bool  IsEnvoySigned { get { return GetProperty(IsEnvoySignedProperty); } }

        public static readonly PropertyInfo<Guid?> EnvoySignerIdProperty = RegisterProperty<Guid?>(c => c.EnvoySignerId);
        public Guid? EnvoySignerId { get { return GetProperty(EnvoySignerIdProperty); } }

        public static readonly PropertyInfo<bool> IsAccountantSignedProperty = RegisterProperty<bool>(c => c.IsAccountantSigned);
        public bool IsAccountantSigned { get { return GetProperty(IsAccountantSignedProperty); } }

        public static readonly PropertyInfo<Guid?> AccountantSignerIdProperty = RegisterProperty<Guid?>(c => c.AccountantSignerId);
        public Guid? AccountantSignerId { get { return GetProperty(AccountantSignerIdProperty); } }

        public static readonly PropertyInfo<bool> IsExecutorSignedProperty = RegisterProperty<bool>(c => c.IsExecutorSigned);
        /// <summary>
        /// The executor pair uses ReadProperty, so unlike the other signer roles it is always
        /// visible.
        /// </summary>
        public bool IsExecutorSigned { get { return ReadProperty(IsExecutorSignedProperty); } }

        public static readonly PropertyInfo<Guid?> ExecutorSignerIdProperty = RegisterProperty<Guid?>(c => c.ExecutorSignerId);
        public Guid? ExecutorSignerId { get { return ReadProperty(ExecutorSignerIdProperty); } }

        public static readonly PropertyInfo<bool> AllowedHeadProperty = RegisterProperty<bool>(c => c.AllowedHead);
        /// <summary>
        /// AllowedHead and AllowedBranch are plain stored booleans. Denied read access makes
        /// GetProperty return false, which is indistinguishable from a stored false.
        /// </summary>
        public bool AllowedHead
        {
            get { return GetProperty(AllowedHeadProperty); }
            private set { LoadProperty(AllowedHeadProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowedBranchProperty = RegisterProperty<bool>(c => c.AllowedBranch);
        public bool AllowedBranch
        {
            get { return GetProperty(AllowedBranchProperty); }
            private set { LoadProperty(AllowedBranchProperty, value); }
        }

        public static readonly PropertyInfo<Guid> RowIdProperty = RegisterProperty<Guid>(c => c.RowId);
        /// <summary>
        /// RowId has a private setter and goes through GetProperty, so under an authorization rule
        /// it can read as the Guid default instead of the stored id.
        /// </summary>
        public Guid RowId
        {
            get { return GetProperty(RowIdProperty); }
            private set { LoadProperty(RowIdProperty, value); }
        }

        /// <summary>
        /// Each of the four RS*Stream properties links one signer role to a report stream. They are
        /// nullable, so a role without a stream holds null.
        /// </summary>
        public static readonly PropertyInfo<Guid?> RSHeadStreamProperty = RegisterProperty<Guid?>(c => c.RSHeadStream);
        public Guid? RSHeadStream
        {
            get { return GetProperty(RSHeadStreamProperty); }
            private set { LoadProperty(RSHeadStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> RSAccGenStreamProperty = RegisterProperty<Guid?>(c => c.RSAccGenStream);
        public Guid? RSAccGenStream
        {
            get { return GetProperty(RSAccGenStreamProperty); }
            private set { LoadProperty(RSAccGenStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> RSEnvoyStreamProperty = RegisterProperty<Guid?>(c => c.RSEnvoyStream);
        public Guid? RSEnvoyStream
        {
            get { return GetProperty(RSEnvoyStreamProperty); }
            private set { LoadProperty(RSEnvoyStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> RSExecutorStreamProperty = RegisterProperty<Guid?>(c => c.RSExecutorStream);
        public Guid? RSExecutorStream
        {
            get { return GetProperty(RSExecutorStreamProperty); }
            private set { LoadProperty(RSExecutorStreamProperty, value); }
        }
        
        public static readonly PropertyInfo<string> LevelTypeProperty = RegisterProperty<string>(c=>c.LevelType);
        /// <summary>
        /// LevelType, TypeCode and DocTypeId go through GetProperty, so each can be hidden by
        /// authorization. Of the three, only TypeCode has a private setter.
        /// </summary>
        public string LevelType { get { return GetProperty(LevelTypeProperty); } }
        public static readonly PropertyInfo<int> TypeCodeProperty = RegisterProperty<int>(c => c.TypeCode);
        public int TypeCode
        {
            get { return GetProperty(TypeCodeProperty); }
            private set { LoadProperty(TypeCodeProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId{get { return GetProperty(DocTypeIdProperty); }}

        public static readonly PropertyInfo<ReportStreamType> ReportStreamTypeValueProperty = RegisterProperty<ReportStreamType>(c => c.ReportStreamTypeValue);
        /// <summary>
        /// Uses the aliased Enums ReportStreamType, not a same-named type from another namespace.
        /// </summary>
        public ReportStreamType ReportStreamTypeValue { get { return ReadProperty(ReportStreamTypeValueProperty); } }

        public static readonly PropertyInfo<int> CalcStatusProperty = RegisterProperty<int>(c => c.CalcStatus);
        /// <summary>
        /// CalcStatus, CheckStatus and XsdCheckStatus are stored as raw ints. The class attaches no
        /// enum or meaning to them, so callers interpret the codes themselves.
        /// </summary>
        public int CalcStatus { get { return ReadProperty(CalcStatusProperty); } }

        public static readonly PropertyInfo<int> CheckStatusProperty = RegisterProperty<int>(c => c.CheckStatus);
        public int CheckStatus { get { return ReadProperty(CheckStatusProperty); } }
        
        public static readonly PropertyInfo<int> XsdCheckStatusProperty = RegisterProperty<int>(c => c.XsdCheckStatus);
        public int XsdCheckStatus { get { return ReadProperty(XsdCheckStatusProperty); } }

        public static readonly PropertyInfo<string> DocNumberProperty = RegisterProperty<string>(c => c.DocNumber);
        public string DocNumber { get { return ReadProperty(DocNumberProperty); } }

        public static readonly PropertyInfo<bool> KEliteWorkflowExistsProperty = RegisterProperty<bool>(c => c.KEliteWorkflowExists);
        /// <summary>
        /// KEliteWorkflowExists and WorkflowSaved are stored flags read through GetProperty. Denied
        /// access reads them as false.
        /// </summary>
        public bool KEliteWorkflowExists { get { return GetProperty(KEliteWorkflowExistsProperty); } }

        public static readonly PropertyInfo<bool> WorkflowSavedProperty = RegisterProperty<bool>(c => c.WorkflowSaved);
        public bool WorkflowSaved { get { return GetProperty(WorkflowSavedProperty); } }

        public static readonly PropertyInfo<short> TksStatusProperty = RegisterProperty<short>(c => c.TksStatus);
        /// <summary>
        /// TksStatus is a short status code shown alongside its date, service and comment. The four
        /// Tks values are loaded and read independently of one another.
        /// </summary>
        public short TksStatus { get { return GetProperty(TksStatusProperty); } }

        public static readonly PropertyInfo<DateTime?> TkaStatusDateProperty = RegisterProperty<DateTime?>(c => c.TkaStatusDate);
        /// <summary>
        /// Nullable, so a group with no transport status update reads null here.
        /// </summary>
        public DateTime? TkaStatusDate { get { return GetProperty(TkaStatusDateProperty); } }

        public static readonly PropertyInfo<string> TksServiceProperty = RegisterProperty<string>(c => c.TksService);
        public string TksService { get { return GetProperty(TksServiceProperty); } }

        public static readonly PropertyInfo<string> TksCommentProperty = RegisterProperty<string>(c => c.TksComment);
        /// <summary>
        /// The last field of the region. Like the other Tks values it is read through GetProperty,
        /// so a read rule can blank the comment for some users.
        /// </summary>
        public string TksComment { get { return GetProperty(TksCommentProperty); } }
        #endregion
    }

}
