using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocForm.Criteria;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocForm.Info
{
    /// <summary>
    /// Фабрика для создания существующих экземпляров объекта <see
    /// cref="DocFormInfo"/> из базы данных Postgre
    /// (класс со свойствами для чтения).
    /// </summary>
    public class DocFormInfoFactory : 
        ObjectFactory
    {
        /// <summary>
        /// Метод заполнения объекта <see cref="DocFormInfo"/> на основе
        /// идентификатора.
        /// </summary>
        /// <param name="aId">
        /// Код записи в базе данных Postgre.
        /// </param>
        /// <returns>
        /// Созданный объект типа <see cref="DocFormInfo"/>.
        /// </returns>
        [RunLocal]
        public DocFormInfo Fetch(Guid aId)
        {
            // DocType is loaded eagerly inside the context, so LoadFromDto can read it after the
            // context is disposed.
            B2NDocForm dto;
            using (var pgContext 
                = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //  Метод Include позволяет указывать, какие свойства вернуть,
                // а какие нет.
                dto = pgContext.DbContext.B2NDocForm.Include(s => s.DocType)
                    .FirstOrDefault(s => s.Id == aId);
            }
            // If no row has this Id, dto is null and the method returns null.
            return this.LoadFromDto(dto);
        }

        /// <summary>
        /// Метод заполнения объекта
        /// на основе критерия поиска.
        /// </summary>
        /// <param name="aCriteria"> 
        /// Критерий поиска документа по номеру.
        /// В свойстве <see cref="DocFormByFormNumCriteria.FormNum"/>
        /// должен быть указан номер документа в строковом формате.
        /// </param>
        /// <returns>
        /// Созданный объект типа <see cref="DocFormInfo"/>
        /// или null, если по заданному номеру не найден документ.
        /// </returns>
        public DocFormInfo Fetch(DocFormByFormNumCriteria aCriteria)
        {
            // Если номер формы не указан, выходим
            if (String.IsNullOrEmpty(aCriteria.FormNum)) return null;

            // An empty or null FormNum has already returned null, so this query always has a
            // number to match on.
            B2NDocForm dto;
            using (var pgContext
                = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If several forms share a number, FirstOrDefault takes one of them without any
                // ordering.
                dto = pgContext.DbContext.B2NDocForm
                    .Include(s => s.DocType)
                    .FirstOrDefault(s =>
                    s.DocFormNum == aCriteria.FormNum);
            }
            // If no form has this number, the result is null.
            return this.LoadFromDto(dto);
        }

        /// <summary>
        /// Метод заполнения объекта
        /// на основе критерия поиска по дате и по идентификатору.
        /// </summary>
        /// <param name="criteria"> 
        /// Критерий поиска.
        /// Если для указанного отчётного периода есть записи профилей
        /// сдачи отчётности с указанным ФОД, действующим на момент запроса,
        /// (с учётом типа потока сдачи документов, если он указан),
        /// то возвращается этот ФОД.
        /// Иначе возвращается ФОД с наибольшим номером среди ФОДов
        /// того же типа документа в профилях отчётного периода.
        /// </param>
        /// <remarks>
        /// Поиск ведется по таблице b2n_report_prof_details.
        /// </remarks>
        /// <returns>
        /// Созданный объект типа <see cref="DocFormInfo"/>.
        /// </returns>
        public DocFormInfo Fetch(DocFormByPeriodCriteria criteria)
        {
            // This stays null when no form is found, and the method returns it as is.
            DocFormInfo res = null;

            using (var pgContext
                = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The validity window is inclusive at both ends, and a null EndDate means the form
                // is open-ended. For example, BeginDate 2020-01-01 with a null EndDate matches any
                // TimeOfQuery from that day on.
                var profDetailsQ = 
                    pgContext.DbContext.B2NReportProfDetails
                        .Include(pd => pd.B2NDocForm)
                        .Include(pd => pd.B2NReportProfile.B2NReportStreamType)
                        .Where(pd =>
                    pd.ReportPeriodId == criteria.PeriodId
                    &&
                    pd.DocFormId == criteria.DocFormId
                    &&
                    // ФОД действует на момент запроса.
                    pd.B2NDocForm.BeginDate <= criteria.TimeOfQuery
                    && (pd.B2NDocForm.EndDate == null
                    || criteria.TimeOfQuery <= pd.B2NDocForm.EndDate)
                    );

                // Если задан тип потока, присоединяем фильтр по типу потока
                if (criteria.ReportStreamTypeValue.HasValue)
                {
                    // The enum is cast to int in a local variable first so the query compares the
                    // integer Code column against a plain captured value.
                    int repStreamCode =
                        (int) criteria.ReportStreamTypeValue.Value;
                    profDetailsQ = profDetailsQ.Where(
                        pd =>
                            pd.B2NReportProfile.B2NReportStreamType.Code ==
                                repStreamCode);
                }

                // Извлекаем количество записей по фильтру
                var cnt = profDetailsQ.Count();
                B2NDocForm dtoDf = null;
                // Если есть запись, удовлетворяющая
                // критерию, то берём запрошенный ФОД
                if (cnt > 0)
                {
                    // Unlike the other lookups, this query has no Include of DocType, so
                    // LoadFromDto fills the doc-type fields only if DocType is already non-null on
                    // the loaded entity.
                    dtoDf = pgContext.DbContext.B2NDocForm.FirstOrDefault(
                        df => df.Id == criteria.DocFormId);
                }
                // В противном случае берём ФОД с наибольшим номером
                // среди ФОДов того же типа документа за отчётный период
                else
                {
                    // Получаем тип требуемой формы
                    var docTypeId = pgContext.DbContext.B2NDocForm
                        .Where(df => df.Id == criteria.DocFormId)
                        .Select(df => df.DocTypeId)
                        .First();
                    // This fallback ignores the validity dates used in profDetailsQ, so the form
                    // with the highest number may be one that is no longer or not yet in force.
                    var formQ
                        = from dfp in pgContext.DbContext.B2NReportProfDetails
                        .Include(pd => pd.B2NReportProfile)
                        .Include(pd => pd.B2NDocForm)
                          where (
                          // На нужный отчётный период
                              dfp.ReportPeriodId == criteria.PeriodId &&
                              // Тип требуемой ФОД
                              dfp.B2NReportProfile.DocTypeId == docTypeId
                              )
                          select dfp;
                    
                    // Если запрошен поток сдачи отчётности, то берём
                    // ФОД с требуемым потоком.
                    if (criteria.ReportStreamTypeValue.HasValue)
                    {
                        // Same stream filter as above, applied to the fallback rows so the
                        // fallback honours a requested stream.
                        int repStreamCode
                            = (int) criteria.ReportStreamTypeValue.Value;
                        formQ = from dfp in formQ
                                where (dfp.B2NReportProfile.B2NReportStreamType.Code
                                       == repStreamCode)
                                select dfp;
                    }
                    // Ищем ФОД с наибольшим номером
                    dtoDf = formQ.Select(pd => pd.B2NDocForm)
                        .OrderByDescending(df => df.DocFormNum.Length)
                        .ThenByDescending(df => df.DocFormNum)
                        .FirstOrDefault();
                }
                // Mapping happens inside the using block, so any navigation property read by
                // LoadFromDto is read while the context is still open.
                if (dtoDf != null) res = this.LoadFromDto(dtoDf);
            }
            return res;
        }

        /// <summary>
        /// Метод заполнения объекта <see cref="DocFormInfo"/>
        /// на основе объекта,
        /// полученного из источника данных <see cref="B2NDocForm"/>.
        /// </summary>
        /// <param name="dto">
        /// Объект для переноса данных.
        /// </param>
        /// <returns>
        /// Созданный объект типа <see cref="DocFormInfo"/>.
        /// </returns>
        private DocFormInfo LoadFromDto(B2NDocForm dto)
        {
            // A missing row maps to null rather than to an empty object.
            if (dto == null) return null;
            var res = new DocFormInfo();
            // The object must be writable while LoadProperty fills it, and it is locked again
            // before it is returned.
            this.SetIsReadOnly(res, false);

            this.LoadProperty(res,
                DocFormInfo.IdProperty, dto.Id);
            this.LoadProperty(res,
                DocFormInfo.BeginDateProperty, dto.BeginDate);
            this.LoadProperty(res,
                DocFormInfo.EndDateProperty, dto.EndDate);
            this.LoadProperty(res,
                DocFormInfo.DocTypeIdProperty, dto.DocTypeId);
            // Doc-type fields are filled only when DocType was loaded. Otherwise they keep their
            // defaults while DocTypeId is still set.
            if (dto.DocType != null)
            {
                this.LoadProperty(res,
                    DocFormInfo.ShortNameProperty, dto.DocType.Description);
                this.LoadProperty(res,
                    DocFormInfo.RegularNameProperty, dto.DocType.RegularName);
                this.LoadProperty(res,
                    DocFormInfo.DescriptionProperty, dto.DocType.Description);
                this.LoadProperty(res,
                    DocFormInfo.KndProperty, dto.DocType.Knd);
                // SrvDenull turns the nullable column into a plain value before loading it.
                this.LoadProperty(res,
                    DocFormInfo.IsAccumulableProperty,
                        dto.DocType.Isaccumulable.SrvDenull());
                this.LoadProperty(res,
                    DocFormInfo.ScaleIndexProperty,
                        (Int32) dto.DocType.ScaleIndex.SrvDenull());
                this.LoadProperty(res,
                    DocFormInfo.DocTypeNameProperty, dto.DocType.TypeName);
            }

            Int32 formNum;
            // FormNum is set only when the stored number parses as an integer. "1151001" gives
            // 1151001; a non-numeric value leaves FormNum at its default.
            if (Int32.TryParse(dto.DocFormNum, out formNum))
                this.LoadProperty(res,
                    DocFormInfo.FormNumProperty, formNum);

            this.LoadProperty(res,
                DocFormInfo.CanCorrectProperty, dto.CanCorrect);

            this.LoadProperty(res,
                DocFormInfo.CanInstantiateProperty,
                    dto.CanInstantiate);

            this.LoadProperty(res,
                DocFormInfo.AttachmentsSetProperty,
                    (Int32) dto.AttachmentsSet);

            this.LoadProperty(res,
                DocFormInfo.AltNameProperty, dto.AltName);

            this.LoadProperty(res,
                DocFormInfo.ExportFormatTypeProperty,
                    dto.ExportFormatType);

            this.LoadProperty(res,
                DocFormInfo.ScatterToDocTypeIdProperty,
                    dto.ScatterToDocTypeId);

            this.LoadProperty(res,
                DocFormInfo.DisabledProperty,
                    dto.Disabled);

            this.LoadProperty(res,
                DocFormInfo.CanSignExecutorProperty,
                    dto.SignExec);

            this.LoadProperty(res,
                DocFormInfo.XmlFormatDateProperty,
                    dto.XmlFormatDate);

            this.LoadProperty(res,
                DocFormInfo.XmlFormatSchemeProperty,
                    dto.XmlFormatScheme);

            this.LoadProperty(res,
                DocFormInfo.XmlFormatVersionProperty,
                    dto.XmlFormatVersion);

            this.LoadProperty(res,
                DocFormInfo.DocFormReceiverIdProperty,
                    dto.DocFormReceiverId);

            // From here on the object is read-only for callers.
            this.SetIsReadOnly(res, true);
            return res;
        }

        /// <summary>
        /// Метод заполнения объекта <see cref="DocFormInfo"/>
        /// на основе объекта,
        /// полученного из источника данных <see cref="B2NDocForm"/>.
        /// </summary>
        /// <param name="dto">
        /// Объект для переноса данных.
        /// </param>
        /// <returns>
        /// Созданный объект типа <see cref="DocFormInfo"/>.
        /// </returns>
        [RunLocal]
        public DocFormInfo Fetch(B2NDocForm dto)
        {
            // This maps an entity the caller has already loaded and does no database access.
            return LoadFromDto(dto);
        }
    }
}
