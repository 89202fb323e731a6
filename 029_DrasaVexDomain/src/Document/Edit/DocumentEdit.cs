/*
 * Defines an editable CSLA business object for a document: identifiers, numbering, tax-payer link,
 * signer and warrant ids, check statuses and the document's cell, dynamic and log collections.
 * Every value lives in a CSLA managed property, so assignments go through the framework's change
 * tracking and rules. The constructor sets working defaults, and the collection properties start
 * as empty lists. Loading goes through the static Fetch and persisting through Save; both pass
 * through the CSLA data portal to a factory class named by a string. Save also publishes a
 * DocumentAlteredEvent once persistence has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Events;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Info;

namespace DrasaVex.Domain.Document.Edit
{
    /// <summary>
    /// [Serializable] lets the data portal copy this object across its boundary. The ObjectFactory
    /// string is resolved by type name at runtime, so renaming or moving the factory type or its
    /// assembly breaks Fetch and Save when they run, not at compile time.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Edit.DocumentEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentEdit : BusinessBase<DocumentEdit>
    {
        /// <summary> Set by the factory once the fetch has run (found or not). </summary>
        public bool IsLoaded { get; set; }

        #region Свойства

        /// <summary>
        /// Every property in this region uses the same managed pattern. A static PropertyInfo
        /// registers the property's metadata once per type, and the accessors go through
        /// GetProperty and SetProperty. Assigning a value therefore marks the object dirty, raises
        /// change notification and re-runs any validation rules attached to that PropertyInfo. A
        /// new property must follow the same shape, or its changes will not be tracked.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }


        public static readonly PropertyInfo<Guid> StreamIdProperty =
            RegisterProperty<Guid>(c => c.StreamId);

        public Guid StreamId
        {
            get { return GetProperty(StreamIdProperty); }
            set { SetProperty(StreamIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty =
            RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId
        {
            get { return GetProperty(PeriodIdProperty); }
            set { SetProperty(PeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocFormIdProperty =
            RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get { return GetProperty(DocFormIdProperty); }
            set { SetProperty(DocFormIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TypeIdProperty =
            RegisterProperty<Guid>(c => c.TypeId);
        public Guid TypeId
        {
            get { return GetProperty(TypeIdProperty); }
            set { SetProperty(TypeIdProperty, value); }
        }

        /// <summary>
        /// Plain int; nothing in this class assigns it, so a new instance holds 0 until the factory
        /// or a caller sets it.
        /// </summary>
        public static readonly PropertyInfo<int> DocNumProperty =
            RegisterProperty<int>(c => c.DocNum);
        public int DocNum
        {
            get { return GetProperty(DocNumProperty); }
            set { SetProperty(DocNumProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsNewDocumentProperty =
            RegisterProperty<bool>(c => c.IsNewDocument);
        public bool IsNewDocument
        {
            get { return GetProperty(IsNewDocumentProperty); }
            set { SetProperty(IsNewDocumentProperty, value); }
        }

        /// <summary>
        /// Holds the tax-payer details object, while TaxPayerId below stores a separate Guid.
        /// Nothing here keeps the two in step, so code that changes one must set the other itself.
        /// </summary>
        public static readonly PropertyInfo<NavigatorTaxPayerDetailsInfo>
            TaxPayerProperty =
                RegisterProperty<NavigatorTaxPayerDetailsInfo>(c => c.TaxPayer);
        public NavigatorTaxPayerDetailsInfo TaxPayer
        {
            get { return GetProperty(TaxPayerProperty); }
            set { SetProperty(TaxPayerProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }

        /// <summary>
        /// Only assigning a new array goes through SetProperty. Changing bytes inside the existing
        /// array leaves the object's dirty state untouched.
        /// </summary>
        public static readonly PropertyInfo<byte[]> DocVersionProperty =
                    RegisterProperty<byte[]>(c => c.DocVersion);
        public byte[] DocVersion
        {
            get { return GetProperty(DocVersionProperty); }
            set { SetProperty(DocVersionProperty, value); }
        }

        /// <summary>
        /// The constructor replaces this and the other three list properties with empty lists. Code
        /// reading them after plain construction therefore gets an empty list, not null, unless a
        /// later assignment sets null.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<DynamicEdit>> DynamicProperty =
            RegisterProperty<OiDataList<DynamicEdit>>(c => c.Dynamic);
        public OiDataList<DynamicEdit> Dynamic
        {
            get { return GetProperty(DynamicProperty); }
            set { SetProperty(DynamicProperty, value); }
        }

        public static readonly PropertyInfo<OiDataList<DynamicLogEdit>> LogsProperty =
            RegisterProperty<OiDataList<DynamicLogEdit>>(c => c.Logs);
        public OiDataList<DynamicLogEdit> Logs
        {
            get { return GetProperty(LogsProperty); }
            set { SetProperty(LogsProperty, value); }
        }

        public static readonly PropertyInfo<OiDataList<CellEdit>> CellsProperty =
            RegisterProperty<OiDataList<CellEdit>>(c => c.Cells);
        /// <summary>
        /// Ячейки документа
        /// </summary>
        public OiDataList<CellEdit> Cells
        {
            get { return GetProperty(CellsProperty); }
            set { SetProperty(CellsProperty, value); }
        }

        public static readonly PropertyInfo<bool> ClearBeforeSavingProperty =
            RegisterProperty<bool>(c => c.ClearBeforeSaving);
        public bool ClearBeforeSaving
        {
            get { return GetProperty(ClearBeforeSavingProperty); }
            set { SetProperty(ClearBeforeSavingProperty, value); }
        }

        /// <summary>
        /// The constructor sets this to 1, while CorrectionNumber below keeps the int default of 0.
        /// </summary>
        public static readonly PropertyInfo<int> InstanceNumberProperty =
            RegisterProperty<int>(c => c.InstanceNumber);
        public int InstanceNumber
        {
            get { return GetProperty(InstanceNumberProperty); }
            set { SetProperty(InstanceNumberProperty, value); }
        }

        public static readonly PropertyInfo<int>
            CorrectionNumberProperty =
                RegisterProperty<int>(c => c.CorrectionNumber);
        public int CorrectionNumber
        {
            get { return GetProperty(CorrectionNumberProperty); }
            set { SetProperty(CorrectionNumberProperty, value); }
        }

        /// <summary>
        /// The constructor sets this to DocumentUnit.Empty and Status to DocumentStatus.InProgress,
        /// so a new document starts with those values rather than whatever the enums' zero members
        /// are.
        /// </summary>
        public static readonly PropertyInfo<DocumentUnit> UnitProperty =
            RegisterProperty<DocumentUnit>(c => c.Unit);
        public DocumentUnit Unit
        {
            get { return GetProperty(UnitProperty); }
            set { SetProperty(UnitProperty, value); }
        }

        public static readonly PropertyInfo<DocumentStatus> StatusProperty =
            RegisterProperty<DocumentStatus>(c => c.Status);
        public DocumentStatus Status
        {
            get { return GetProperty(StatusProperty); }
            set { SetProperty(StatusProperty, value); }
        }

        /// <summary>
        /// The second argument is the property's friendly name, which CSLA uses in place of
        /// "HeadSignId" in broken-rule messages. The other signer ids pass their own display names
        /// the same way.
        /// </summary>
        public static readonly PropertyInfo<Guid?> HeadSignIdProperty =
            RegisterProperty<Guid?>(c => c.HeadSignId, "Руководитель");
        public Guid? HeadSignId
        {
            get { return GetProperty(HeadSignIdProperty); }
            set { SetProperty(HeadSignIdProperty, value); }
        }

        /// <summary>
        /// Each signer has a nullable id plus a bool flag: head, envoy, chief accountant and
        /// executor. The class stores the pair without linking them, so setting the flag does not
        /// require or clear the id.
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignProperty =
          RegisterProperty<bool>(c => c.IsHeadSign);
        /// <summary>
        /// Подпись от имени руководителя находится на хранении у ответственного лица
        /// </summary>
        public bool IsHeadSign
        {
            get { return GetProperty(IsHeadSignProperty); }
            set { SetProperty(IsHeadSignProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EnvoySignIdProperty =
                    RegisterProperty<Guid?>(c => c.EnvoySignId, "Представитель");
        public Guid? EnvoySignId
        {
            get { return GetProperty(EnvoySignIdProperty); }
            set { SetProperty(EnvoySignIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsEnvoySignProperty =
          RegisterProperty<bool>(c => c.IsEnvoySign);
        /// <summary>
        /// Подпись от имени представителя находится на хранении у ответственного лица
        /// </summary>
        public bool IsEnvoySign
        {
            get { return GetProperty(IsEnvoySignProperty); }
            set { SetProperty(IsEnvoySignProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> AccGeneralSignIdProperty =
            RegisterProperty<Guid?>(c => c.AccGeneralSignId, "Главный бухгалтер");
        public Guid? AccGeneralSignId
        {
            get { return GetProperty(AccGeneralSignIdProperty); }
            set { SetProperty(AccGeneralSignIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsAccGeneralSignProperty =
          RegisterProperty<bool>(c => c.IsAccGeneralSign);
        /// <summary>
        /// Подпись от имени Главного бухгалтера находится на хранении у ответственного лица
        /// </summary>
        public bool IsAccGeneralSign
        {
            get { return GetProperty(IsAccGeneralSignProperty); }
            set { SetProperty(IsAccGeneralSignProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ExecutorSignIdProperty =
            RegisterProperty<Guid?>(c => c.ExecutorSignId, "Исполнитель");
        public Guid? ExecutorSignId
        {
            get { return GetProperty(ExecutorSignIdProperty); }
            set { SetProperty(ExecutorSignIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsExecutorSignProperty =
          RegisterProperty<bool>(c => c.IsExecutorSign);
        /// <summary>
        /// Подпись от имени исполнителя находится на хранении у ответственного лица
        /// </summary>
        public bool IsExecutorSign
        {
            get { return GetProperty(IsExecutorSignProperty); }
            set { SetProperty(IsExecutorSignProperty, value); }
        }

        /// <summary>
        /// Nullable; nothing in this class assigns it, so it stays null until set.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> SigningDateProperty =
            RegisterProperty<DateTime?>(c => c.SigningDate);
        public DateTime? SigningDate
        {
            get { return GetProperty(SigningDateProperty); }
            set { SetProperty(SigningDateProperty, value); }
        }

        /// <summary>
        /// Nullable, but the constructor fills it with today's local date at midnight.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> RegDateProperty =
            RegisterProperty<DateTime?>(c => c.RegDate);
        public DateTime? RegDate
        {
            get { return GetProperty(RegDateProperty); }
            set { SetProperty(RegDateProperty, value); }
        }

        public static readonly PropertyInfo<string> DbNoProperty =
           RegisterProperty<string>(c => c.DbNo);
        public string DbNo
        {
            get { return GetProperty(DbNoProperty); }
            set { SetProperty(DbNoProperty, value); }
        }

        public static readonly PropertyInfo<string> TabNoProperty =
            RegisterProperty<string>(c => c.TabNo);
        public string TabNo
        {
            get { return GetProperty(TabNoProperty); }
            set { SetProperty(TabNoProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsVerifiedProperty =
          RegisterProperty<bool>(c => c.IsVerified);
        /// <summary>
        /// документ прошел верификацию ИФНС
        /// </summary>
        public bool IsVerified
        {
            get { return GetProperty(IsVerifiedProperty); }
            set { SetProperty(IsVerifiedProperty, value); }
        }

        /// <summary>
        /// Only replacing the whole dictionary is tracked. Adding, removing or changing entries in
        /// place does not go through SetProperty and does not mark the object dirty.
        /// </summary>
        public static readonly PropertyInfo<Dictionary<int, string>> PartListProperty =
            RegisterProperty<Dictionary<int, string>>(c => c.PartList);
        /// <summary>
        /// Список всех частей документа
        /// </summary>
        public Dictionary<int, string> PartList
        {
            get { return GetProperty(PartListProperty); }
            set { SetProperty(PartListProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> AccGeneralWarrantIdProperty =
            RegisterProperty<Guid?>(c => c.AccGeneralWarrantId);
        public Guid? AccGeneralWarrantId
        {
            get { return GetProperty(AccGeneralWarrantIdProperty); }
            set { SetProperty(AccGeneralWarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EnvoyWarrantIdProperty =
            RegisterProperty<Guid?>(c => c.EnvoyWarrantId);
        public Guid? EnvoyWarrantId
        {
            get { return GetProperty(EnvoyWarrantIdProperty); }
            set { SetProperty(EnvoyWarrantIdProperty, value); }
        }

        /// <summary>
        /// CalcStatus, CheckStatus and XsdCheckStatus share one enum type but are stored
        /// independently. Setting one does not affect the others.
        /// </summary>
        public static readonly PropertyInfo<DocCheckStatus>
           CalcStatusProperty =
               RegisterProperty<DocCheckStatus>(c => c.CalcStatus);
        /// <summary>
        /// Статус проверок расчетов документа
        /// </summary>
        public DocCheckStatus CalcStatus
        {
            get { return GetProperty(CalcStatusProperty); }
            set { SetProperty(CalcStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus>
            CheckStatusProperty =
                RegisterProperty<DocCheckStatus>(c => c.CheckStatus);
        /// <summary>
        /// Статус проверок документа
        /// </summary>
        public DocCheckStatus CheckStatus
        {
            get { return GetProperty(CheckStatusProperty); }
            set { SetProperty(CheckStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocCheckStatus>
            XsdCheckStatusProperty =
                RegisterProperty<DocCheckStatus>(c => c.XsdCheckStatus);
        /// <summary>
        /// Статус проверок Xsd документа
        /// </summary>
        public DocCheckStatus XsdCheckStatus
        {
            get { return GetProperty(XsdCheckStatusProperty); }
            set { SetProperty(XsdCheckStatusProperty, value); }
        }

        /// <summary>
        /// A separate list from Cells, with its own element type CellRec. Nothing here converts
        /// between the two lists, so filling one leaves the other as it was.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<CellRec>> ListCellProperty =
            RegisterProperty<OiDataList<CellRec>>(c => c.ListCell);
        /// <summary>
        /// Ячейки документа совместимого формата с 1С
        /// </summary>
        public OiDataList<CellRec> ListCell
        {
            get { return GetProperty(ListCellProperty); }
            set { SetProperty(ListCellProperty, value); }
        }

        public static readonly PropertyInfo<bool>
            NeedFullSaveProperty =
                RegisterProperty<bool>(c => c.NeedFullSave);
        public bool NeedFullSave
        {
            get { return GetProperty(NeedFullSaveProperty); }
            set { SetProperty(NeedFullSaveProperty, value); }
        }

        #endregion

        #region Конструктор

        /// <summary>
        /// Runs for every instance built with new; the data portal may also create instances this
        /// way. The defaults set here may be overwritten by whatever a factory or caller assigns
        /// afterwards.
        /// </summary>
        public DocumentEdit()
        {
            InstanceNumber = 1;

            Dynamic = new OiDataList<DynamicEdit>();
            Cells = new OiDataList<CellEdit>();
            ListCell = new OiDataList<CellRec>();
            Logs = new OiDataList<DynamicLogEdit>();
            Status = DocumentStatus.InProgress;
            Unit = DocumentUnit.Empty;
            // DateTime.Now.Date takes the machine's local time and drops the time part. For
            // example, 23:59 local time becomes 00:00 of that same day.
            RegDate = DateTime.Now.Date;
        }
        #endregion
        #region Методы

        /// <summary>
        /// Hides BusinessBase.Save with new rather than overriding it. Only calls made through a
        /// DocumentEdit-typed reference run this method; a call through a base or interface
        /// reference goes straight to the framework Save and publishes no event.
        /// </summary>
        public new DocumentEdit Save()
        {
            // The alteration type must be read before base.Save. Saving hands back an object whose
            // new, dirty or deleted state reflects the finished save, so reading it afterwards
            // would describe the post-save state instead of the change just made.
            var alterationType = EventUtils.GetAlterationType(this);

            // The data portal may return a different instance from this one. Callers must keep
            // using the returned object, and the event below reads its ids from doc, not from
            // this.
            var doc = base.Save();

            // Both checks must hold for an event to go out. If the object had no change (None) or
            // no object came back, nothing is published. If base.Save throws, this line is never
            // reached and no event is published either.
            if (alterationType != EntityAlterationType.None && doc != null)
            {
                // Carries the document id plus its stream and period ids, taken from the saved
                // object. Any ids the factory assigned during the save are therefore the ones
                // reported.
                DocumentAlteredEvent.PublishMe(alterationType, doc.Id, doc.StreamId, doc.PeriodId);
            }

            return doc;
        }

        /// <summary>
        /// The id is converted with Guid.ToString(), which gives the hyphenated 36-character form.
        /// The factory named in the ObjectFactory attribute therefore receives a string criterion,
        /// not a Guid, and its fetch method must accept that parameter type.
        /// </summary>
        public static DocumentEdit Fetch(Guid aId)
        {
            return DataPortal.Fetch<DocumentEdit>(aId.ToString());
        }
        #endregion
    }
}
