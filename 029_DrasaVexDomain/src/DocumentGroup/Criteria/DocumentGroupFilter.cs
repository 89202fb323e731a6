using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.DocumentGroup.Criteria
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    /// <summary>
    /// Критерий для фильтрации документов в основном окне реестра документов документов
    /// </summary>
    [Serializable]
    public class DocumentGroupFilter
    {
        /// <summary>
        /// Начало периода отчитывания
        /// </summary>
        public DateTime? PeriodBegin { get; set; }

        /// <summary>
        /// Конец периода отчитывания
        /// </summary>
        public DateTime? PeriodEnd { get; set; }
        
        /// <summary>
        /// ИД-ки плательщиков для выборки
        /// </summary>
        public List<Guid> TaxPayers { get; set; }

        /// <summary>
        /// Список типов потоков отчётности
        /// </summary>
        public List<ReportStreamType> ReportStreamTypes { get; set; }

        /// <summary>
        /// Количество возвращаемых строк
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// Список статусов документов
        /// </summary>
        public List<DocumentStatus> DocStatuss { get; set; }

        /// <summary>
        /// Учитывать документы с пустой датой регистрации
        /// </summary>
        public bool IncludeEmptyDate { get; set; }

        /// <summary>
        /// Поиск по ключевым словам
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Показывать документы только из утончённых предоставленных
        /// </summary>
        public bool ShowUtoch { get; set; }

        /// <summary>
        /// Список регионов для выборки данных
        /// </summary>
        public List<String> Regions { get; set; }

        /// <summary>
        /// ИД отчетного периода
        /// </summary>
        public Guid? PeriodId { get; set; }

        /// <summary>
        /// ИД вида документа
        /// </summary>
        public Guid? DocTypeId { get; set; }

        /// <summary>
        /// Видимость кнопки загрузить мцд
        /// </summary>
        public Boolean VisibleMcd { get; set; }

        #region Методы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="periodBegin">Начало периода отчётности</param>
        /// <param name="periodEnd">Конец периода отчётности</param>
        /// <param name="taxPayers">Плательщики</param>
        /// <param name="reportStreamTypes">Типы потоков отчётности</param>
        /// <param name="rowCount">Количество возвращаемых строк</param>
        /// <param name="docStatuss">Статусы документов для выборки</param>
        /// <param name="includeEmptyDate">Учитывать документы с пустой датой</param>
        /// <param name="description">Поиск по ключевым словам</param>
        /// <param name="showUtoch">Показывать утончённые</param>
        /// <param name="regions">Коды регионов связанных с плательщиками</param>
        /// <param name="periodId">ИД вида отчетного периода (default - Guid.Empty - любой)</param>
        /// <param name="docTypeId">ИД вида документа (default  - Guid.Empty - любой)</param>
        /// <param name="visibleMcd">Видимость кнопки загрузить мцд</param>
        public DocumentGroupFilter(DateTime? periodBegin, DateTime? periodEnd,
            List<Guid> taxPayers = null,
            List<ReportStreamType> reportStreamTypes = null,
            int rowCount = 0,
            List<DocumentStatus> docStatuss = null,
            bool includeEmptyDate = false,
            String description = null,
            bool showUtoch = false,
            List<String> regions = null,
            Guid? periodId=default(Guid?),
            Guid? docTypeId=default(Guid?),
            bool visibleMcd=true
            )
        {
            // This is a plain serializable class rather than a CSLA object, so its values travel
            // inside DocumentGroupCriteria.Filter. The lists are stored by reference, and a caller
            // that changes a list after construction also changes the filter.
            PeriodBegin = periodBegin;
            PeriodEnd = periodEnd;
            TaxPayers = taxPayers;
            ReportStreamTypes = reportStreamTypes;
            // The default is 0. How a zero count is interpreted is decided wherever the filter is
            // consumed.
            RowCount = rowCount;
            DocStatuss = docStatuss;
            IncludeEmptyDate = includeEmptyDate;
            Description = description;
            ShowUtoch = showUtoch;
            Regions = regions;
            // PeriodId and DocTypeId default to null, not Guid.Empty, even though the parameter
            // docs describe Guid.Empty as the default.
            DocTypeId = docTypeId;
            PeriodId = periodId;
            // VisibleMcd is the only flag here that defaults to true, so omitting the argument
            // leaves the button visible.
            VisibleMcd = visibleMcd;
        }

        #endregion
    }
}
