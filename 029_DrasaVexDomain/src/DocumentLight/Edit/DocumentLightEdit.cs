/*
 * Holds the editable state of a report document as a CSLA business object: identifiers, status,
 * check results, numbering and four signature slots, each paired with a flag saying whether that
 * signature is needed. Values live in CSLA managed fields keyed by static PropertyInfo
 * descriptors. Public setters go through SetProperty, while the two private setters use
 * LoadProperty. Four SignatureRequiredRule instances tie each signature id to its flag, and a
 * PropertyChanged handler re-checks an id's rules when its flag is switched off. Broken rules
 * reach DevExpress editors through the IDXDataErrorInfo methods at the end of the class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using System.Runtime.Caching;
using Csla.Serialization;
using Csla.Core;
using Csla.Rules;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.DocumentLight.BusinessRules;
using DrasaVex.Domain.FssDocCircle.Edit;

namespace DrasaVex.Domain.DocumentLight.Edit
{
    /// <summary>
    /// Serializable so the CSLA data portal can move the object between client and server. The
    /// ObjectFactory attribute names the server type that the data portal uses for data access,
    /// given as an assembly-qualified string, so a renamed or moved factory type only fails at run
    /// time. The class also implements the DevExpress IDXDataErrorInfo interface, which lets
    /// DevExpress editors ask it for error text.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Edit.DocumentLightEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentLightEdit : BusinessBase<DocumentLightEdit>, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo
    {
        #region ===== Properties Declaration =====

        #region ===== DocumentStatic =====

        /// <summary>
        /// Each PropertyInfo is a shared descriptor that CSLA uses as the key into the object's
        /// field storage. The lambda only supplies the property name, so a public property and its
        /// descriptor must keep matching names.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public static readonly PropertyInfo<DocumentStatus> StatusProperty = RegisterProperty<DocumentStatus>(c => c.Status);

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);

        /// <summary>
        /// The second argument is the friendly name CSLA keeps for this property, which rule
        /// messages can show instead of the code name. The other three signature ids are registered
        /// with one as well.
        /// </summary>
        public static readonly PropertyInfo<Guid?> HeadSignIdProperty = RegisterProperty<Guid?>(c => c.HeadSignId, "Руководитель");
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            // SetProperty stores the value only when it differs from the current one; it then
            // marks the object dirty, runs the rules attached to this property and raises
            // PropertyChanged.
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Требуется ли подпись руководителя
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignProperty = RegisterProperty<bool>(c => c.IsHeadSign);
        /// <summary>
        /// Получить/Задать статус документа
        /// </summary>
        public DocumentStatus Status
        {
            get { return GetProperty(StatusProperty); }
            set { SetProperty(StatusProperty, value); }
        }
        /// <summary>
        /// Получить/Задать идентификатор потока сдачи отчетности
        /// </summary>
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }
        /// <summary>
        /// Получить/Задать идентификатор подписи руководителя документа
        /// </summary>
        public Guid? HeadSignId
        {
            // Nullable, so null means no signature has been chosen. The rule registered for this
            // id is also given IsHeadSign and IsNotFizik.
            get { return GetProperty(HeadSignIdProperty); }
            set { SetProperty(HeadSignIdProperty, value); }
        }
        /// <summary>
        /// Требуется ли подпись руководителя
        /// </summary>
        public bool IsHeadSign
        {
            get { return GetProperty(IsHeadSignProperty); }
            // Clearing this flag raises PropertyChanged with the name IsHeadSign, which
            // OnPropertyChangedHandler uses to re-check the rules on HeadSignId.
            set { SetProperty(IsHeadSignProperty, value); }
        }

        /// <summary>
        /// Получить/Задать идентификатор подписи представителя налогоплательщика
        /// </summary>
        public Guid? EnvoySignId
        {
            get { return GetProperty(EnvoySignIdProperty); }
            set { SetProperty(EnvoySignIdProperty, value); }
        }

        /// <summary>
        /// Declared after the property that reads it. That works because the class's static
        /// initializers run before any instance exists, so the getter never meets an unset
        /// descriptor.
        /// </summary>
        public static readonly PropertyInfo<Guid?> EnvoySignIdProperty = RegisterProperty<Guid?>(c => c.EnvoySignId, "Представитель");
        /// <summary>
        /// Требуется ли подпись представителя
        /// </summary>
        public bool IsEnvoySign
        {
            get { return GetProperty(IsEnvoySignProperty); }
            set { SetProperty(IsEnvoySignProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsEnvoySignProperty = RegisterProperty<bool>(c => c.IsEnvoySign);
        /// <summary>
        /// Получить/Задать идентификатор подписи главного бухгалтера
        /// </summary>
        public Guid? AccGeneralSignId
        {
            get { return GetProperty(AccGeneralSignIdProperty); }
            set { SetProperty(AccGeneralSignIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> AccGeneralSignIdProperty = RegisterProperty<Guid?>(c => c.AccGeneralSignId, "Главный бухгалтер");
        /// <summary>
        /// Требуется ли подпись бухгалтера
        /// </summary>
        public bool IsAccGeneralSign
        {
            get { return GetProperty(IsAccGeneralSignProperty); }
            set { SetProperty(IsAccGeneralSignProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsAccGeneralSignProperty = RegisterProperty<bool>(c => c.IsAccGeneralSign);
        /// <summary>
        /// Получить/Задать идентификатор подписи исполнителя
        /// </summary>
        public Guid? ExecutorSignId
        {
            get { return GetProperty(ExecutorSignIdProperty); }
            set { SetProperty(ExecutorSignIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ExecutorSignIdProperty = RegisterProperty<Guid?>(c => c.ExecutorSignId, "Исполнитель");
        /// <summary>
        /// Требуется ли подпись исполнителя
        /// </summary>
        public bool IsExecutorSign
        {
            get { return GetProperty(IsExecutorSignProperty); }
            set { SetProperty(IsExecutorSignProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsExecutorSignProperty = RegisterProperty<bool>(c => c.IsExecutorSign);
        /// <summary>
        /// Дата подписи документа.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> SigningDateProperty = RegisterProperty<DateTime?>(c => c.SigningDate);

        /// <summary>
        /// Nullable, so a document can carry no signing date; nothing in this class links it to the
        /// signature ids.
        /// </summary>
        public DateTime? SigningDate
        {
            get { return GetProperty(SigningDateProperty); }
            set { SetProperty(SigningDateProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerSubjectIdProperty = RegisterProperty<Guid>(c => c.TaxPayerSubjectId);

        /// <summary>
        /// Получить/Задать идентификатор объекта плательщика
        /// </summary>
        public Guid TaxPayerSubjectId
        {
            get { return GetProperty(TaxPayerSubjectIdProperty); }
            set { SetProperty(TaxPayerSubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// Получить тип плательщика
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return GetProperty(TaxPayerTypeProperty); }
            // The setter is private and uses LoadProperty, so the value is stored without
            // authorization checks, rule runs, dirty marking or a PropertyChanged event. Only code
            // inside this class can assign it through this setter.
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        public static readonly PropertyInfo<DocumentUnit> UnitProperty = RegisterProperty<DocumentUnit>(c => c.Unit);

        /// <summary>
        /// Единица измерения показателей документа
        /// </summary>
        public DocumentUnit Unit
        {
            get { return GetProperty(UnitProperty); }
            set { SetProperty(UnitProperty, value); }
        }

        public static readonly PropertyInfo<DateTime?> RegDateProperty = RegisterProperty<DateTime?>(c => c.RegDate);

        /// <summary>
        /// Получить/Задать дату и время регистрации документа
        /// </summary>
        public DateTime? RegDate
        {
            get { return GetProperty(RegDateProperty); }
            set { SetProperty(RegDateProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsNotCheckedProperty = RegisterProperty<bool>(c => c.IsNotChecked);
        /// <summary>
        /// Документ не найден для проверки
        /// </summary>
        public bool IsNotChecked
        {
            get { return GetProperty(IsNotCheckedProperty); }
            set { SetProperty(IsNotCheckedProperty, value); }
        }

        public static readonly PropertyInfo<string> ErrorTextProperty = RegisterProperty<string>(c => c.ErrorText);

        public string ErrorText
        {
            // An ordinary stored string; nothing in this class ties it to the broken-rule text
            // that GetError and GetPropertyError report.
            get { return GetProperty(ErrorTextProperty); }
            set { SetProperty(ErrorTextProperty, value); }
        }

        public static readonly PropertyInfo<bool> SignExecProperty = RegisterProperty<bool>(c => c.SignExec);
        /// <summary>
        /// Протокол доступен для подписи
        /// </summary>
        public bool SignExec
        {
            get { return GetProperty(SignExecProperty); }
            // Same pattern as TaxPayerType: read-only to outside code, and stored without
            // triggering rules, dirty tracking or change events.
            private set { LoadProperty(SignExecProperty, value); }
        }

        /// <summary>
        /// Получить/Задать идентификатор доверенности главного бухгалтера
        /// </summary>
        public Guid? AccGeneralWarrantId
        {
            get { return GetProperty(AccGeneralWarrantIdProperty); }
            set { SetProperty(AccGeneralWarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> AccGeneralWarrantIdProperty = RegisterProperty<Guid?>(c => c.AccGeneralWarrantId);

        public static readonly PropertyInfo<string> AccGeneralWarrantNameProperty = RegisterProperty<string>(c => c.AccGeneralWarrantName);
        public string AccGeneralWarrantName
        {
            get { return GetProperty(AccGeneralWarrantNameProperty); }
            // The warrant id and this display name are separate fields; setting one does not
            // update the other.
            set { SetProperty(AccGeneralWarrantNameProperty, value); }
        }

        /// <summary>
        /// Получить/Задать идентификатор доверенности представителя
        /// </summary>
        public Guid? EnvoyWarrantId
        {
            get { return GetProperty(EnvoyWarrantIdProperty); }
            set { SetProperty(EnvoyWarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EnvoyWarrantIdProperty = RegisterProperty<Guid?>(c => c.EnvoyWarrantId);

        public static readonly PropertyInfo<string> EnvoyWarantNameProperty = RegisterProperty<string>(c => c.EnvoyWarantName);
        /// <summary>
        /// Выводимое значение ФИО доверенного лица
        /// </summary>
        public string EnvoyWarantName
        {
            get { return GetProperty(EnvoyWarantNameProperty); }
            // Like the accountant warrant pair, EnvoyWarrantId and this name are stored
            // independently, and nothing here keeps them in step.
            set { SetProperty(EnvoyWarantNameProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        /// <summary>
        /// Текущий плательщик
        /// </summary>
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }

        /// <summary>
        /// Признак документа филиала или представительства (ОП или фиала)
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        /// <summary>
        /// Признак документа филиала или представительства (ОП или фиала)
        /// </summary>
        public bool IsBranch
        {
            get { return GetProperty(IsBranchProperty); }
            set { SetProperty(IsBranchProperty, value); }
        }

        /// <summary>
        /// CalcStatus, CheckStatus and XsdCheckStatus share the DocCheckStatus type but are stored
        /// and changed independently; setting one never resets the others.
        /// </summary>
        public static readonly PropertyInfo<DocCheckStatus> CalcStatusProperty = RegisterProperty<DocCheckStatus>(c => c.CalcStatus);
        /// <summary>
        /// Результат расчета контрольных значений
        /// </summary>
        public DocCheckStatus CalcStatus
        {
            get { return GetProperty(CalcStatusProperty); }
            set { SetProperty(CalcStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus> CheckStatusProperty = RegisterProperty<DocCheckStatus>(c => c.CheckStatus);

        /// <summary>
        /// Результат проверки контрольных соотношений
        /// </summary>

        public DocCheckStatus CheckStatus
        {
            get { return GetProperty(CheckStatusProperty); }
            set { SetProperty(CheckStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus> XsdCheckStatusProperty = RegisterProperty<DocCheckStatus>(c => c.XsdCheckStatus);
        /// <summary>
        /// Получить/Задать статус проверки XSD файла документа
        /// </summary>
        public DocCheckStatus XsdCheckStatus
        {
            get { return GetProperty(XsdCheckStatusProperty); }
            set { SetProperty(XsdCheckStatusProperty, value); }
        }


        /// <summary>
        /// Like the other ids in this region, it is a non-nullable Guid. The signature and warrant
        /// ids use Guid? instead, so their absence can be told apart from a value.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get { return GetProperty(DocFormIdProperty); }
            set { SetProperty(DocFormIdProperty, value); }
        }


        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get { return GetProperty(DocTypeIdProperty); }
            set { SetProperty(DocTypeIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> ReportPeriodIdProperty = RegisterProperty<Guid>(c => c.ReportPeriodId);
        /// <summary>
        /// Получить/Задать идентификатор периода представления отчета
        /// </summary>
        public Guid ReportPeriodId
        {
            get { return GetProperty(ReportPeriodIdProperty); }
            set { SetProperty(ReportPeriodIdProperty, value); }
        }
        #endregion

        #region ===== Document ======

        /// <summary>
        /// Номер корректировки документа
        /// </summary>
        public static readonly PropertyInfo<int> CorrectionNoProperty = RegisterProperty<int>(c => c.CorrectionNo);
        /// <summary>
        /// Корректировка
        /// </summary>
        public int CorrectionNo
        {
            // CorrectionNo, InstanceNo and DocNumber are plain int fields with no range rule
            // registered in this class, so zero or negative values are stored as given.
            get { return GetProperty(CorrectionNoProperty); }
            set { SetProperty(CorrectionNoProperty, value); }
        }
        /// <summary>
        /// Номер инстанса документа
        /// </summary>
        public static readonly PropertyInfo<int> InstanceNoProperty = RegisterProperty<int>(c => c.InstanceNo);
        /// <summary>
        /// Инстанс документа
        /// </summary>
        public int InstanceNo
        {
            get { return GetProperty(InstanceNoProperty); }
            set { SetProperty(InstanceNoProperty, value); }
        }

        /// <summary>
        /// Номер документа
        /// </summary>
        public static readonly PropertyInfo<int> DocNumberProperty = RegisterProperty<int>(c => c.DocNumber);
        /// <summary>
        /// Номер документа
        /// </summary>
        public int DocNumber
        {
            get { return GetProperty(DocNumberProperty); }
            set { SetProperty(DocNumberProperty, value); }
        }

        /// <summary>
        /// Признак Плательщик - не физическое лицо.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNotFizikProperty = RegisterProperty<bool>(c => c.IsNotFizik);
        /// <summary>
        /// Признак Плательщик - не физическое лицо.
        /// </summary>
        public bool IsNotFizik
        {
            get { return GetProperty(IsNotFizikProperty); }
            set { SetProperty(IsNotFizikProperty, value); }
        }

        /// <summary>
        /// Признак "Статус контрольного отчета"
        /// </summary>
        public static readonly PropertyInfo<short> KonStatusProperty = RegisterProperty<short>(c => c.KonStatus);
        /// <summary>
        /// Признак "Статус контрольного отчета"
        /// </summary>
        public short KonStatus
        {
            // Kept as a raw short rather than an enum, so this class does not check which values
            // are meaningful.
            get { return GetProperty(KonStatusProperty); }
            set { SetProperty(KonStatusProperty, value); }
        }

        /// <summary>
        /// Идентификатор документа контрольного соотношения
        /// </summary>
        public static readonly PropertyInfo<string> KonDcGuidProperty = RegisterProperty<string>(c => c.KonDcGuid);
        /// <summary>
        /// Идентификатор документа контрольного соотношения
        /// </summary>
        public string KonDcGuid
        {
            // Held as a string rather than a Guid, so it is neither parsed nor format-checked
            // here.
            get { return GetProperty(KonDcGuidProperty); }
            set { SetProperty(KonDcGuidProperty, value); }
        }

        /// <summary>
        /// Статус отправления документа в ФСС
        /// </summary>
        public static readonly PropertyInfo<short> FssStatusProperty = RegisterProperty<short>(c => c.FssStatus);
        /// <summary>
        /// Статус отправления документа в ФСС
        /// </summary>
        public short FssStatus
        {
            // Another raw short code with no range check in this class.
            get { return GetProperty(FssStatusProperty); }
            set { SetProperty(FssStatusProperty, value); }
        }

        /// <summary>
        /// Отметки ответственных
        /// </summary>
        public static readonly PropertyInfo<string> NotesProperty = RegisterProperty<string>(c => c.Notes);
        /// <summary>
        /// Отметки ответственных
        /// </summary>
        public string Notes
        {
            get { return GetProperty(NotesProperty); }
            set { SetProperty(NotesProperty, value); }
        }

        /// <summary>
        /// Объект для/c эл. обратном связью по сдаче отчетности по ТКС
        /// </summary>
        public static readonly PropertyInfo<FssDocCircleEdit> DocCircleProperty = RegisterProperty<FssDocCircleEdit>(c => c.DocCircle);
        /// <summary>
        /// Объект для/c эл. обратном связью по сдаче отчетности по ТКС
        /// </summary>
        public FssDocCircleEdit DocCircle
        {
            get { return GetProperty(DocCircleProperty); }
            // Written through SetProperty like the scalar fields, so assigning a different object
            // marks this document dirty and raises PropertyChanged for DocCircle.
            set { SetProperty(DocCircleProperty, value); }
        }

        /// <summary>
        /// DocNumberB2W
        /// </summary>
        public static readonly PropertyInfo<int> DocNumberB2WProperty = RegisterProperty<int>(c => c.DocNumberB2W);
        public int DocNumberB2W
        {
            // Separate from DocNumber; no code here derives one number from the other.
            get { return GetProperty(DocNumberB2WProperty); }
            set { SetProperty(DocNumberB2WProperty, value); }
        }

        /// <summary>
        /// Номер (код) формы внутренней отчетности
        /// </summary>
        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        /// <summary>
        /// Номер (код) формы внутренней отчетности
        /// </summary>
        public string DocFormNum
        {
            get { return GetProperty(DocFormNumProperty); }
            set { SetProperty(DocFormNumProperty, value); }
        }

        /// <summary>
        /// Код ИФНС получателя
        /// </summary>
        public static readonly PropertyInfo<int> DocFormReceiverProperty = RegisterProperty<int>(c => c.DocFormReceiver);
        /// <summary>
        /// Код ИФНС получателя
        /// </summary>
        public int DocFormReceiver
        {
            get { return GetProperty(DocFormReceiverProperty); }
            set { SetProperty(DocFormReceiverProperty, value); }
        }

        #endregion

        #endregion

        #region ===== Business Rules =====

        /// <summary>
        /// CSLA builds the rule set once per type, so the rules registered here apply to every
        /// instance. base.AddBusinessRules runs first so that whatever the base class registers is
        /// kept.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Each rule receives the signature id it checks, the flag saying whether that
            // signature is needed, and an optional third property. Only the head signature passes
            // IsNotFizik; the other three pass null. Whether a flag change alone re-runs a rule
            // depends on the rule's own setup, so the handler below also re-checks the id
            // explicitly when a flag is cleared.
            BusinessRules.AddRule(new SignatureRequiredRule(DocumentLightEdit.HeadSignIdProperty, DocumentLightEdit.IsHeadSignProperty, DocumentLightEdit.IsNotFizikProperty));
            BusinessRules.AddRule(new SignatureRequiredRule(DocumentLightEdit.EnvoySignIdProperty, DocumentLightEdit.IsEnvoySignProperty, null));
            BusinessRules.AddRule(new SignatureRequiredRule(DocumentLightEdit.AccGeneralSignIdProperty, DocumentLightEdit.IsAccGeneralSignProperty, null));
            BusinessRules.AddRule(new SignatureRequiredRule(DocumentLightEdit.ExecutorSignIdProperty, DocumentLightEdit.IsExecutorSignProperty, null));

        }

        public DocumentLightEdit()
        {
            // Subscribes the instance to its own PropertyChanged event, so flag changes made
            // through the setters reach OnPropertyChangedHandler.
            PropertyChanged += OnPropertyChangedHandler;
        }

        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            base.OnDeserialized(context);
            // Attaches the same handler after the object is rebuilt from a serialized stream.
            // Without it, a copy returned through the data portal would not re-check a signature
            // id when its flag is cleared.
            PropertyChanged += OnPropertyChangedHandler;
        }

		/// <summary>
		/// Matches on literal property names, so renaming a flag property without updating its
		/// string here silently stops the re-check. Only a change to false is handled. For example,
		/// when IsEnvoySign goes from true to false, PropertyChanged carries "IsEnvoySign", the
		/// condition holds, and CheckRules(EnvoySignIdProperty) re-evaluates the envoy id with the
		/// flag now off. A change to true does nothing here.
		/// </summary>
		private void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The event is raised after the new value is stored, so IsHeadSign already reads
			// false. Values placed with LoadProperty raise no event and never reach this code.
			if (e.PropertyName == "IsHeadSign" && !IsHeadSign)
			{
				BusinessRules.CheckRules(HeadSignIdProperty);
			}

			if (e.PropertyName == "IsEnvoySign" && !IsEnvoySign)
			{
				BusinessRules.CheckRules(EnvoySignIdProperty);
			}

			if (e.PropertyName == "IsAccGeneralSign" && !IsAccGeneralSign)
			{
				BusinessRules.CheckRules(AccGeneralSignIdProperty);
			}

			if (e.PropertyName == "IsExecutorSign" && !IsExecutorSign)
			{
				BusinessRules.CheckRules(ExecutorSignIdProperty);
			}
		}

		#endregion

		/// <summary>
		/// Проверка бизнес-ограничений
		/// </summary>
		public void CheckBusinessRules(IPropertyInfo propertyInfo = null)
        {
            // With no argument, every rule of the object runs, including rules for properties
            // nobody has touched since loading. The early return keeps the single-property call
            // from running as well.
            if (propertyInfo == null)
            {
                BusinessRules.CheckRules();
                return;
            }

            // Runs only the rules attached to the given property, for example HeadSignIdProperty
            // to refresh the head signature check alone.
            BusinessRules.CheckRules(propertyInfo);
        }

        #region IDXDataErrorInfo Members

        /// <summary>
        /// DevExpress editors call this for each bound property. IsSelfValid is false when this
        /// object itself has a broken rule of error severity; a valid object skips the lookup and
        /// leaves info as it was.
        /// </summary>
        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!IsSelfValid)
            {
                // propertyName is the binding name, matched against the names the rules were
                // attached to. The first broken rule found for it supplies the text; when none
                // matches, info.ErrorText stays unchanged.
                var rule = BusinessRules.GetBrokenRules().GetFirstBrokenRule(propertyName);
                if (rule != null)
                    info.ErrorText = rule.Description;
            }
        }

        /// <summary>
        /// Supplies the object-level message: the broken-rule collection turned into one text
        /// holding its error-severity messages, leaving warnings and informational results out. A
        /// valid object leaves info untouched.
        /// </summary>
        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!IsSelfValid)
                info.ErrorText = BusinessRules.GetBrokenRules().ToString(RuleSeverity.Error);
        }

        #endregion
    }
}
