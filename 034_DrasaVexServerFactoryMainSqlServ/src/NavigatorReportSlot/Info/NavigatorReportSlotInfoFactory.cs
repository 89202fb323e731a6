/*
 * Builds a read-only NavigatorReportSlotInfo for one report slot from SQL Server through Entity
 * Framework 6 under CSLA. Each Fetch overload opens a DbContextManager and takes the first
 * matching row of the B2NVNavReportSlot view. It then loads the report stream's first receiver
 * office and, when the stream has a second receiver id, the second office, each with its subject.
 * After the context is disposed, GetObject copies the row and offices into the result with
 * LoadProperty. Along the way it maps status codes to images and display strings and gets period
 * details through a separate DataPortal fetch. The result is unlocked before loading and locked
 * again before return, so an unmatched criteria yields an empty read-only object.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using NLog;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.User.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info
{
    /// <summary>
    /// Фабрика для извлечения данных о документе.
    /// </summary>
    public class NavigatorReportSlotInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Извлечение информации о документе.
        /// </summary>
        /// <param name="criteria">Критерии документа.</param>
        /// <returns>Возвращает найденный документ.</returns>
        [RunLocal]
        public NavigatorReportSlotInfo Fetch(NavigatorReportSlotByIdCriteria criteria)
        {
            NavigatorReportSlotInfo result = new NavigatorReportSlotInfo();
            SetIsReadOnly(result, false);

            B2NVNavReportSlot dto;
            B2NStateAgencyOffice office = null;
            B2NStateAgencyOffice office2 = null;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // FirstOrDefault gives null when no slot row has this document id, and the method
                // then returns the empty read-only object without touching the stream tables.
                dto = dbContextManager.DbContext.B2NVNavReportSlot.FirstOrDefault(d => d.DocId == criteria.DocumentId);

                if (dto != null)
                {
                    // First throws InvalidOperationException when the row's ReportStreamId has no
                    // stream, so a slot pointing at a missing stream makes the whole fetch fail
                    // instead of returning partial data.
                    var stream = dbContextManager.DbContext.B2NReportStream.First(s => s.Id == dto.ReportStreamId);
                    var isSecond = stream.Issecondreceiver;
                    var firstSr = stream.ReceiverId;
                    var secondSr = stream.Receiver2Id;

                    // The stream is read again with Include so the receiver office and its
                    // B2NSubject arrive together. GetObject reads office.B2NSubject after the
                    // using block has ended, so the subject has to be loaded eagerly here.
                    office =
                        dbContextManager.DbContext.B2NReportStream.Include(s => s.B2NStateAgencyOffice_ReceiverId.B2NSubject)
                            .First(s => s.Id == dto.ReportStreamId)
                            .B2NStateAgencyOffice_ReceiverId;

                    // The second office is loaded only when Receiver2Id has a value; otherwise
                    // office2 stays null and GetObject leaves every second-office property at its
                    // default.
                    if (secondSr.HasValue)
                    {
                        office2 =
                            dbContextManager.DbContext.B2NReportStream.Include(s => s.B2NStateAgencyOffice_Receiver2Id.B2NSubject)
                                .First(s => s.Id == dto.ReportStreamId)
                                .B2NStateAgencyOffice_Receiver2Id;
                    }
                }
            }
            // Mapping runs after the context is disposed, so GetObject works only on entities
            // already loaded above plus its own DataPortal period fetch.
            if (dto != null)
            {
                GetObject(result, dto, office, office2);
            }

            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// Извлечение информации о документе.
        /// </summary>
        /// <param name="criteria">Критерии документа.</param>
        /// <returns>Возвращает найденный документ.</returns>
        public NavigatorReportSlotInfo Fetch(NavigatorReportSlotCriteria criteria)
        {
            NavigatorReportSlotInfo result = new NavigatorReportSlotInfo();
            SetIsReadOnly(result, false);

            B2NVNavReportSlot dto;
            B2NStateAgencyOffice office = null;
            B2NStateAgencyOffice office2 = null;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A row matches when both stream and period equal the criteria and either the form
                // id or the form number matches. The taxpayer test applies only when TaxPayerId
                // has a value. For example, with TaxPayerId null, any taxpayer's slot for that
                // stream, period and form qualifies, and FirstOrDefault takes whichever row SQL
                // Server returns first, since no ordering is given.
                dto =
                    dbContextManager.DbContext.B2NVNavReportSlot.FirstOrDefault(
                        d =>
                        d.ReportStreamId == criteria.ReportStreamId && d.ReportPeriodId == criteria.PeriodId
                        &&
                        (d.DocFormId == criteria.DocFormId || d.DocFormNum == criteria.DocFormNum)
                        && (!criteria.TaxPayerId.HasValue || (d.TaxPayerId == criteria.TaxPayerId.Value)
                            ));

                if (dto != null)
                {
                    // The stream and office loading from here on follows the same steps as the id
                    // overload, including the eager Include of each office's subject.
                    var stream = dbContextManager.DbContext.B2NReportStream.First(s => s.Id == dto.ReportStreamId);
                    var isSecond = stream.Issecondreceiver;
                    var firstSr = stream.ReceiverId;
                    var secondSr = stream.Receiver2Id;

                    office =
                        dbContextManager.DbContext.B2NReportStream.Include(s => s.B2NStateAgencyOffice_ReceiverId.B2NSubject)
                            .First(s => s.Id == dto.ReportStreamId)
                            .B2NStateAgencyOffice_ReceiverId;

                    if (secondSr.HasValue)
                    {
                        office2 =
                            dbContextManager.DbContext.B2NReportStream.Include(s => s.B2NStateAgencyOffice_Receiver2Id.B2NSubject)
                                .First(s => s.Id == dto.ReportStreamId)
                                .B2NStateAgencyOffice_Receiver2Id;
                    }
                }
            }
            if (dto != null)
            {
                GetObject(result, dto, office, office2);
            }

            SetIsReadOnly(result, true);

            return result;
        }
        
        /// <summary>
        /// Maps a document status to its navigator icon for the five listed statuses. Any other
        /// value throws ArgumentOutOfRangeException, and nothing between here and Fetch catches it,
        /// so the whole fetch fails.
        /// </summary>
        private NavigatorReportSlotImage DocumentStatusToImageIndex(DocumentStatus status)
        {
            switch (status)
            {
                case DocumentStatus.InProgress:
                    return NavigatorReportSlotImage.SlotEmptyWithNotice;
                case DocumentStatus.Entered:
                    return NavigatorReportSlotImage.SlotReadyForControl;
                case DocumentStatus.Ready:
                    return NavigatorReportSlotImage.SlotWithGreenCheck;
                case DocumentStatus.Sending:
                    return NavigatorReportSlotImage.SlotIsSent;
                case DocumentStatus.Passed:
                    return NavigatorReportSlotImage.SlotDelivered;
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }

        /// <summary> Метод, который создает объект передачи и заполняет его значениями из объекта доступа к данным. </summary>
        private void GetObject(NavigatorReportSlotInfo result, B2NVNavReportSlot dto, B2NStateAgencyOffice office, B2NStateAgencyOffice office2)
        {
   
            //офисы не null
            if (office != null)
            {
                // Office fields are set only when the first office was loaded. ShortName, Inn and
                // Kpp rely on the B2NSubject brought in by the Include in Fetch.
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeIdProperty, office.Id);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeCodeProperty,
                    office.Code);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeShortNameProperty,
                    office.B2NSubject.ShortName);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeInnProperty,
                    office.B2NSubject.Inn);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeKppProperty,
                    office.B2NSubject.Kpp);

                
            }

            if (office2 != null)
            {
                // The second office fills its own set of properties with the suffix 2, so the
                // first-office values are never overwritten.
                LoadProperty(result, NavigatorReportSlotInfo.StateAgencyOfficeId2Property, office2.Id);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeCode2Property,
                    office2.Code);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeShortName2Property,
                    office2.B2NSubject.ShortName);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeInn2Property,
                    office2.B2NSubject.Inn);
                LoadProperty(result,
                    NavigatorReportSlotInfo.StateAgencyOfficeKpp2Property,
                    office2.B2NSubject.Kpp);
            }
            
            // Id is a new Guid on every call, so two fetches of the same slot get different Ids;
            // the stored document id goes separately into DocumentIdProperty.
            LoadProperty(result, NavigatorReportSlotInfo.IdProperty, Guid.NewGuid());
            // A null DocStatus gives SlotEmptyWithNotice, the same image as InProgress, which
            // agrees with the InProgress default loaded into DocStatusProperty below.
            LoadProperty(result, NavigatorReportSlotInfo.ImageIndexProperty,
                dto.DocStatus != null ? DocumentStatusToImageIndex((DocumentStatus) dto.DocStatus.Value) : NavigatorReportSlotImage.SlotEmptyWithNotice);
            // A null KonDcGuid is stored as an empty string rather than null.
            LoadProperty(result,
                NavigatorReportSlotInfo.DocKonGuidProperty,
                dto.KonDcGuid ?? "");

            LoadProperty(result,
                NavigatorReportSlotInfo.ReportSlotNameProperty,
                dto.SlotName);

            LoadProperty(result, NavigatorReportSlotInfo.ItemTypeProperty, NavigatorItemType.NavigatorReportSlot);

            LoadProperty(result, NavigatorReportSlotInfo.DocFormIdProperty, dto.DocFormId);

            LoadProperty(result, NavigatorReportSlotInfo.PeriodIdProperty, dto.ReportPeriodId);
            // Begin, end and name come from a separate DataPortal fetch of ReportPeriodInfo. When
            // the period id is null or that fetch returns null, only PeriodId is set and the other
            // three keep their defaults.
            if (dto.ReportPeriodId != null)
            {
                var periodCriteria = new ReportPeriodByID(dto.ReportPeriodId.Value);
                var periodInfo = DataPortal.Fetch<ReportPeriodInfo>(periodCriteria);

                if (periodInfo != null)
                {
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodBeginProperty, periodInfo.BeginDate);
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodEndProperty, periodInfo.EndDate);
                    LoadProperty(result, NavigatorReportSlotInfo.PeriodNameProperty, periodInfo.PeriodName);
                }
            }

            LoadProperty(result, NavigatorReportSlotInfo.ReportStreamIdProperty, dto.ReportStreamId);


            LoadProperty(result,
                NavigatorReportSlotInfo.DocStatusProperty,
                dto.DocStatus != null ? (DocumentStatus)dto.DocStatus : DocumentStatus.InProgress);

            LoadProperty(result,
                NavigatorReportSlotInfo.TaxPayerIdProperty,
                (Guid?)dto.TaxPayerId);

            LoadProperty(result,
                NavigatorReportSlotInfo.DocFormTypeNameProperty,
                dto.DocTypeName);
            LoadProperty(result,
                NavigatorReportSlotInfo.DocTypeDescriptionProperty,
                dto.DocTypeDescription);
            LoadProperty(result,
                NavigatorReportSlotInfo.DocFormTypeIdProperty,
                dto.DocTypeId);

            LoadProperty(result,
                NavigatorReportSlotInfo.DocFormNumProperty,
                dto.DocFormNum);

            LoadProperty(result,
                NavigatorReportSlotInfo.ExportFormatTypeProperty,
                dto.ExportFormatType);

            LoadProperty(result,
                NavigatorReportSlotInfo.ReportStreamTypeValueProperty,
                (DrasaVex.Domain.Enums.ReportStreamType)dto.ReportStreamTypeCode);

            // State text is looked up by status in DocumentStatusDictionary; a null status gives
            // string.Empty.
            LoadProperty(result,
                NavigatorReportSlotInfo.StateProperty,
                dto.DocStatus != null ? B2NConvert.DocumentStatusDictionary[(DocumentStatus)dto.DocStatus] : string.Empty);

            LoadProperty(result, NavigatorReportSlotInfo.CanCorrectProperty, dto.CanCorrect);
            LoadProperty(result, NavigatorReportSlotInfo.CanInstantiateProperty, dto.CanInstantiate);

            LoadProperty(result, NavigatorReportSlotInfo.InstanceNumberProperty, dto.InstanceNumber);
            LoadProperty(result, NavigatorReportSlotInfo.CorrectionNumberProperty, dto.CorrectionNumber);

            LoadProperty(result,
                NavigatorReportSlotInfo.ScatterToDocTypeIdProperty,
                (Guid?)dto.ScatterToDocTypeId);

            LoadProperty(result, NavigatorReportSlotInfo.KndCodeProperty, dto.Knd);
            LoadProperty(result, NavigatorReportSlotInfo.IsErrorProperty, dto.IsError);
            LoadProperty(result, NavigatorReportSlotInfo.KppProperty, dto.DeliveryKpp);
            // DeliveryDate is loaded only when DateOfReport has a value, so the property otherwise
            // keeps its default.
            if (dto.DateOfReport != null)
            {
                LoadProperty(result,
                    NavigatorReportSlotInfo.DeliveryDateProperty,
                    dto.DateOfReport);
            }
            // The telecom channel text is chosen in three ways. No DocStatus gives an empty
            // string. A status without TksStatus uses the Kon status text, or the FSS text when
            // the Kon text is empty. A TksStatus builds a composite string from its parts.
            if (dto.DocStatus != null)
            {
                if (dto.TksStatus == null)
                {
                    // A null KonStatus is stored as status 0 in DocKonStatus.
                    LoadProperty(result,
                        NavigatorReportSlotInfo.DocKonStatusProperty,
                        (DocumentKonStatus)(dto.KonStatus ?? 0));
                    var tmpKonString = B2NConvert.DocumentKonStatusDictionary[(DocumentKonStatus)dto.KonStatus.Value];
                    // An empty Kon text hands the channel text to the FSS status, and only in that
                    // branch is DocFssStatus loaded as well.
                    if (tmpKonString != "")
                    {
                        LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, tmpKonString);
                    }
                    else
                    {
                        LoadProperty(result,
                            NavigatorReportSlotInfo.TelecomChannelProperty,
                            B2NConvert.DocumentFssStatusDictionary[(DocumentFssStatus)dto.FssStatus.Value]);
                        LoadProperty(result, NavigatorReportSlotInfo.DocFssStatusProperty, (DocumentFssStatus)dto.FssStatus.Value);
                    }

                }
                else
                {
                    // The TKS status, service and comment are stored in every case, and the date
                    // only when present, before they are combined into TelecomChannel below.
                    LoadProperty(result, NavigatorReportSlotInfo.TksStatusProperty, dto.TksStatus.Value);
                    if (dto.TksStatusDate.HasValue)
                        LoadProperty(result, NavigatorReportSlotInfo.TkaStatusDateProperty, (DateTime?)dto.TksStatusDate.Value);
                    LoadProperty(result, NavigatorReportSlotInfo.TksServiceProperty, dto.TksService);
                    LoadProperty(result, NavigatorReportSlotInfo.TksCommentProperty, dto.TksComment);
                    // With a date, service S and comment C, the text is the status text, a space,
                    // the date as dd.MM.yyyy, " через S" and " (C)". With no date, service or
                    // comment, it is the status text followed by three spaces.
                    LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty,
                        B2NConvert.TksStatusToString(dto.TksStatus.Value) +
                        " " +
                        (dto.TksStatusDate.HasValue
                            ? dto.TksStatusDate.Value.ToString("dd.MM.yyyy")
                            : "") +
                        (string.IsNullOrWhiteSpace(dto.TksService)
                            ? " "
                            : (" через " + dto.TksService)) +
                        (string.IsNullOrWhiteSpace(dto.TksComment)
                            ? " "
                            : (" (" + dto.TksComment + ")")));
                }
            }
            else
                LoadProperty(result, NavigatorReportSlotInfo.TelecomChannelProperty, "");

            // Document number, signatures, folder, dates and check statuses are loaded only when
            // the view row carries a DocId. A slot without a document keeps defaults for all of
            // them.
            if (dto.DocId != null)
            {

                LoadProperty(result, NavigatorReportSlotInfo.DocumentNumberProperty, dto.DocNumber);
                LoadProperty(result, NavigatorReportSlotInfo.DocumentIdProperty, dto.DocId);
                LoadProperty(result, NavigatorReportSlotInfo.IsHeadSignedProperty, dto.IsHeadSign);
                LoadProperty(result, NavigatorReportSlotInfo.IsAccountantSignedProperty, dto.IsAccGeneralSign);
                LoadProperty(result, NavigatorReportSlotInfo.IsEnvoySignedProperty, dto.IsEnvoySign);
                LoadProperty(result, NavigatorReportSlotInfo.IsExecutorSignedProperty, dto.IsExecutorSign);
                LoadProperty(result, NavigatorReportSlotInfo.HeadSignerIdProperty, dto.HeadSignId);
                LoadProperty(result, NavigatorReportSlotInfo.AccountantSignerIdProperty, dto.AccGeneralSignId);
                LoadProperty(result, NavigatorReportSlotInfo.EnvoySignerIdProperty, dto.EnvoySignId);
                LoadProperty(result, NavigatorReportSlotInfo.ExecutorSignerIdProperty, dto.ExecutorSignId);
                LoadProperty(result, NavigatorReportSlotInfo.UnitProperty, dto.Unit);
                LoadProperty(result, NavigatorReportSlotInfo.NoteProperty, dto.DocNote);

                LoadProperty(result, NavigatorReportSlotInfo.FolderNameProperty, dto.FolderName);

                // RegDate, SigningDate and both sign values are loaded only when present, so a
                // null in the row leaves the property default rather than writing null.
                if (dto.RegDate != null)
                    LoadProperty(result, NavigatorReportSlotInfo.RegDateProperty, dto.RegDate);

                if (dto.SigningDate != null)
                    LoadProperty(result, NavigatorReportSlotInfo.SignDateProperty, dto.SigningDate);

                if (dto.HeadSign != null)
                    LoadProperty(result, NavigatorReportSlotInfo.HeadSignProperty, dto.HeadSign);

                if (dto.AccSign != null)
                    LoadProperty(result, NavigatorReportSlotInfo.AccGeneralSignProperty, dto.AccSign);
                // Convert.ToBoolean turns the stored flags into bool; a null value gives false.
                LoadProperty(result, NavigatorReportSlotInfo.ObsoleteFormNotifyProperty, Convert.ToBoolean(dto.ObsoleteFormNotify));
                LoadProperty(result, NavigatorReportSlotInfo.IsActualDocFormProperty, Convert.ToBoolean(dto.IsActualDocForm));

                // Missing calc, check and XSD check statuses become -1, marking "no result" apart
                // from any stored status. For example, a null CheckStatus loads -1, while a stored
                // 0 loads 0.
                LoadProperty(result, NavigatorReportSlotInfo.CalcStatusProperty,
                    dto.CalcStatus != null ? dto.CalcStatus.GetValueOrDefault() : -1);
                LoadProperty(result, NavigatorReportSlotInfo.CheckStatusProperty,
                    dto.CheckStatus != null ? dto.CheckStatus.GetValueOrDefault() : -1);
                LoadProperty(result, NavigatorReportSlotInfo.XsdCheckStatusProperty,
                    dto.XsdCheckStatus != null ? dto.XsdCheckStatus.GetValueOrDefault() : -1);
            }
        }
    }
}
