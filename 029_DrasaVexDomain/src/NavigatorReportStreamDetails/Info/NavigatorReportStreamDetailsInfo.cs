using System;
using DrasaVex.Domain.NavigatorReportStreamDetails.Criteria;
using Csla.Serialization;
using Csla.Core;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportStreamDetails.Info
{
    /// <summary>
    /// Информационный класс для навигтора исполнения (может в случае чего и другие формы использовать)
    /// </summary>
    [Serializable]
    public class NavigatorReportStreamDetailsInfo : ReadOnlyBase<NavigatorReportStreamDetailsInfo>
    {
        #region Свойства

        /// <summary>
        /// Each row's Id is the value a caller passes back as navigationBackId or
        /// navigationForwardId in the criterion when paging from that row.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> PeriodAliasProperty =
            RegisterProperty<string>(c => c.PeriodAlias);

        /// <summary>
        /// Алиас периода
        /// </summary>
        public string PeriodAlias
        {
            get { return GetProperty(PeriodAliasProperty); }
        }

        /// <summary>
        /// An int here, while the criterion takes PeriodIndex as a string. A row's value must be
        /// converted before it is sent back in a criterion.
        /// </summary>
        public static readonly PropertyInfo<int> PeriodIndexProperty =
            RegisterProperty<int>(c => c.PeriodIndex);

        /// <summary>
        /// Индекс глубины периода для выполняемого отчета
        /// </summary>
        public int PeriodIndex
        {
            get { return GetProperty(PeriodIndexProperty); }
        }

        /// <summary>
        /// The count is nullable, so null means no count was supplied, not zero. Display and
        /// summing code has to treat null separately.
        /// </summary>
        public static readonly PropertyInfo<int?> DocumnetsInProgressProperty =
            RegisterProperty<int?>(c => c.DocumnetsInProgress);

        /// <summary>
        /// Количество документов в работе (может отсутствовать)
        /// </summary>
        public int? DocumnetsInProgress
        {
            // Read through GetProperty, so read rules apply. The other counts use ReadProperty and
            // skip them.
            get { return GetProperty(DocumnetsInProgressProperty); }
        }

        public static readonly PropertyInfo<int?> DocumentsReadyProperty =
            RegisterProperty<int?>(c => c.DocumentsReady);

        /// <summary>
        /// Количество документов готовых к отправке (может отсутствовать)
        /// </summary>
        public int? DocumentsReady
        {
            get { return ReadProperty(DocumentsReadyProperty); }
        }

        /// <summary>
        /// Nullable like the other counts, so a missing value stays null rather than becoming 0.
        /// </summary>
        public static readonly PropertyInfo<int?> DocumentsSentProperty =
            RegisterProperty<int?>(c => c.DocumentsSent);

        /// <summary>
        /// Количество отправленных документов
        /// </summary>
        public int? DocumentsSent
        {
            get { return ReadProperty(DocumentsSentProperty); }
        }

        /// <summary>
        /// The item type comes from NavigatorItemType and is loaded as stored, with no check
        /// against the enum's defined values.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty =
            RegisterProperty<NavigatorItemType>(c => c.ItemType);
         /// <summary>
        /// Тип позиции
        /// </summary>
        public NavigatorItemType ItemType
        {
            get { return ReadProperty(ItemTypeProperty); }
        }

        public static readonly PropertyInfo<int> ImageIndexProperty =
            RegisterProperty<int>(c => c.ImageIndex);

        /// <summary>
        /// Индекс иконки для отчета ФО
        /// </summary>
        public int ImageIndex
        {
            get { return ReadProperty(ImageIndexProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);

        /// <summary>
        /// id потока форм отчетности
        /// </summary>
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        /// <summary>
        /// id Налогоплательщика	
        /// </summary>
        public static readonly Csla.PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);

        /// <summary>
        /// id Налогоплательщика
        /// </summary>
        public Guid TaxPayerId
        {
            // Read through GetProperty, so a denied read rule returns Guid.Empty in place of the
            // stored taxpayer id.
            get { return GetProperty(TaxPayerIdProperty); }
        }
        #endregion
    }
}
