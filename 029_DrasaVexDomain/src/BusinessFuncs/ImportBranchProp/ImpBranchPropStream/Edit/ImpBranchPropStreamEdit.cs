/*
 * An editable CSLA business object holding one receipt-source row for a branch-property import: a
 * selection flag, a forced-update action, current and new branch KPP, receiver codes, stream name,
 * OKTMO, ids and taxpayer type. Most properties go through GetProperty and SetProperty, so a
 * change passes through CSLA's property handling and marks the object dirty. DisplayReceiverCode
 * instead uses ReadProperty and LoadProperty, so it is a display value that changes without
 * marking the object dirty. EffectiveReceiverCode has a registered property but is computed from
 * NewReceiverCode and NewBranchKpp on each read and never stored.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit
{
    /// <summary>
    /// Источник приема
    /// </summary>
    [Serializable()]
    public class ImpBranchPropStreamEdit : BusinessBase<ImpBranchPropStreamEdit>
    {
        /// <summary>
        /// Defaults to false until the row is selected.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty =
             RegisterProperty<bool>(c => c.Checked);
        /// <summary>
        /// Выбранный источник приема
        /// </summary>
        public bool Checked
        {
            get { return GetProperty(CheckedProperty); }
            set { SetProperty(CheckedProperty, value); }
        }

        /// <summary>
        /// The action chosen for this source when an update is forced; its values come from the
        /// ScatterStreamAction enum.
        /// </summary>
        public static readonly PropertyInfo<ScatterStreamAction> ActionProperty =
            RegisterProperty<ScatterStreamAction>(c => c.Action);
        /// <summary>
        /// Действие при принудительном обновлении
        /// </summary>
        public ScatterStreamAction Action
        {
            get { return GetProperty(ActionProperty); }
            set { SetProperty(ActionProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchKppProperty =
            RegisterProperty<string>(c => c.BranchKpp);
        /// <summary>
        /// КПП филиала
        /// </summary>
        public string BranchKpp
        {
            get { return GetProperty(BranchKppProperty); }
            set { SetProperty(BranchKppProperty, value); }
        }

        public static readonly PropertyInfo<string> NewBranchKppProperty =
            RegisterProperty<string>(c => c.NewBranchKpp);
        /// <summary>
        /// Новый КПП филиала
        /// </summary>
        public string NewBranchKpp
        {
            get { return GetProperty(NewBranchKppProperty); }
            set { SetProperty(NewBranchKppProperty, value); }
        }

        /// <summary>
        /// The registered field behind this property is never written; the getter below computes
        /// the value on every read.
        /// </summary>
        public static readonly PropertyInfo<string> EffectiveReceiverCodeProperty =
             RegisterProperty<string>(c => c.EffectiveReceiverCode);
        /// <summary>
        /// НК получателя обработка НО=47 [по новому КПП]
        /// </summary>
        public string EffectiveReceiverCode
        {
            get
            {
                // An explicit NewReceiverCode always wins; only when it is null or empty are the
                // first four characters of NewBranchKpp used. For example, NewReceiverCode null
                // and NewBranchKpp "123456789" give "1234". The length check keeps Substring from
                // throwing on a KPP shorter than four characters. When both sources fail, the
                // getter returns NewReceiverCode as it is, which may be null or empty.
                if (String.IsNullOrEmpty(NewReceiverCode) && (!String.IsNullOrEmpty(NewBranchKpp)&& NewBranchKpp.Length >= 4))
                    return NewBranchKpp.Substring(0, 4);
                return NewReceiverCode;
            }
        }

        public static readonly PropertyInfo<string> NewReceiverCodeProperty =
            RegisterProperty<string>(c => c.NewReceiverCode);
        /// <summary>
        /// НК получателя обработка НО=47 [из Excel-файла]
        /// </summary>
        public string NewReceiverCode
        {
            get { return GetProperty(NewReceiverCodeProperty); }
            set { SetProperty(NewReceiverCodeProperty, value); }
        }
        
        public static readonly PropertyInfo<string> ReceiverByLocationProperty =
            RegisterProperty<string>(c => c.ReceiverByLocation);
        /// <summary>
        /// Потенциальный получатель НО=47 [по местоположению]
        /// </summary>
        public string ReceiverByLocation
        {
            get { return GetProperty(ReceiverByLocationProperty); }
            set { SetProperty(ReceiverByLocationProperty, value); }
        }

        public static readonly PropertyInfo<string> DisplayReceiverCodeProperty =
            RegisterProperty<string>(c => c.DisplayReceiverCode);
        /// <summary>
        /// НК получателя для отображения в элементе управления
        /// </summary>
        public string DisplayReceiverCode
        {
            // ReadProperty and LoadProperty skip authorization, rules and dirty tracking, so a
            // screen can set this value without making the row look edited.
            get { return ReadProperty(DisplayReceiverCodeProperty); }
            set { LoadProperty(DisplayReceiverCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty =
            RegisterProperty<string>(c => c.ReportStreamName);
        /// <summary>
        /// Источник приема наименование
        /// </summary>
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }

        public static readonly PropertyInfo<string> OktmoStreamProperty =
            RegisterProperty<string>(c => c.OktmoStream);
        /// <summary>
        /// ОКТМО
        /// </summary>
        public string OktmoStream
        {
            get { return GetProperty(OktmoStreamProperty); }
            set { SetProperty(OktmoStreamProperty, value); }
        }

        /// <summary>
        /// Holds Guid.Empty until a value is loaded or set.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
             RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Источник приема Идентификатор
        /// </summary>
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }

        /// <summary>
        /// Nullable, so null means no taxpayer type has been given for the source.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum?> TaxPayerTypeStreamProperty =
            RegisterProperty<TaxPayerTypeEnum?>(c => c.TaxPayerTypeStream);
        /// <summary>
        /// Тип налогоплательщика источника
        /// </summary>
        public TaxPayerTypeEnum? TaxPayerTypeStream
        {
            get { return GetProperty(TaxPayerTypeStreamProperty); }
            set { SetProperty(TaxPayerTypeStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdStreamProperty =
             RegisterProperty<Guid>(c => c.TaxPayerIdStream);
        /// <summary>
        /// Идентификатор источника приема
        /// </summary>
        public Guid TaxPayerIdStream
        {
            get { return GetProperty(TaxPayerIdStreamProperty); }
            set { SetProperty(TaxPayerIdStreamProperty, value); }
        }
    }
}
