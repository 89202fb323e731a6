/*
 * Holds the parameters for fetching the report slots of a report stream and period, optionally
 * narrowed to a document form (by identifier and ordinal number), a folder, a branch filter and a
 * taxpayer, with a chosen sort. Each value is a CSLA managed property that the constructor loads
 * once; of these, only TaxPayerId and SortType can be changed afterwards. Optional constructor
 * parameters let callers pass just the stream and the period.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportSlot.Criteria
{
    /// <summary>
    /// класс критерия для выборки листв отчета
    /// </summary>
    [Serializable]
    public class NavigatorReportSlotCriteria : CriteriaBase<NavigatorReportSlotCriteria>
    {
        /// <summary>
        /// Set only by the constructor, where reportStreamId comes before periodId; both are Guid,
        /// so a swapped pair compiles without error.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Идентификатор потока отчетов
        /// </summary>
        public Guid ReportStreamId { get { return ReadProperty(ReportStreamIdProperty); } private set { LoadProperty(ReportStreamIdProperty, value); } }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        /// <summary>
        /// Идентификатор отчетного периода
        /// </summary>
        public Guid PeriodId { get { return ReadProperty(PeriodIdProperty); } private set { LoadProperty(PeriodIdProperty, value); } }

        /// <summary>
        /// Nullable, with null as the constructor default, unlike the two Guid identifiers above,
        /// which always hold a value.
        /// </summary>
        public static readonly PropertyInfo<Guid?> DocFormIdProperty = RegisterProperty<Guid?>(c => c.DocFormId);
        /// <summary>
        /// Идентификатор формы документа
        /// </summary>
        public Guid? DocFormId { get { return ReadProperty(DocFormIdProperty); } private set { LoadProperty(DocFormIdProperty, value); } }

        /// <summary>
        /// Kept as a string rather than a number; null when the constructor gets no docFormNum.
        /// </summary>
        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        /// <summary>
        /// Порядковый номер топ-документа формы документа
        /// </summary>
        public string DocFormNum { get { return ReadProperty(DocFormNumProperty); } private set { LoadProperty(DocFormNumProperty, value); } }

        public static readonly PropertyInfo<string> FolderNameProperty = RegisterProperty<string>(c => c.FolderName);
        /// <summary>
        /// Имя папки
        /// </summary>
        public string FolderName { get { return ReadProperty(FolderNameProperty); } private set { LoadProperty(FolderNameProperty, value); } }

        /// <summary>
        /// False unless the caller passes isBranch as true.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        /// <summary>
        /// Является ли фильтрация по филиалу
        /// </summary>
        public bool IsBranch { get { return ReadProperty(IsBranchProperty); } private set { LoadProperty(IsBranchProperty, value); } }

        /// <summary>
        /// Has a public setter, unlike the properties above, so a caller can assign or clear the
        /// taxpayer after construction; it is null by default.
        /// </summary>
        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty<Guid?>(c => c.TaxPayerId);
        /// <summary>
        /// Идентификатор таксплательщика
        /// </summary>
        public Guid? TaxPayerId { get { return ReadProperty(TaxPayerIdProperty); } set { LoadProperty(TaxPayerIdProperty, value); } }

        public static readonly PropertyInfo<NavigatorSlotSortTypeEnum> SortTypeProperty = RegisterProperty<NavigatorSlotSortTypeEnum>(c => c.SortType);
        /// <summary>
        /// Вид сортировки
        /// </summary>
        public NavigatorSlotSortTypeEnum SortType
        {
            get { return ReadProperty(SortTypeProperty); }
            set { LoadProperty(SortTypeProperty, value); }
        }

        /// <summary>
        /// With only the two required arguments, as in new NavigatorReportSlotCriteria(streamId,
        /// periodId), the result has a null form, number, folder and taxpayer, IsBranch false and
        /// SortType ByNum. Named arguments let a caller set a later optional value such as
        /// taxPayerId without passing the ones before it.
        /// </summary>
        public NavigatorReportSlotCriteria(Guid reportStreamId, Guid periodId, Guid? docFormId = null, string docFormNum = null,
                                           string folderName = null, bool isBranch = false, Guid? taxPayerId = null,
                                           NavigatorSlotSortTypeEnum sort = NavigatorSlotSortTypeEnum.ByNum)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(DocFormIdProperty, docFormId);
            LoadProperty(DocFormNumProperty, docFormNum);
            LoadProperty(FolderNameProperty, folderName);
            LoadProperty(IsBranchProperty, isBranch);
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(SortTypeProperty, sort);
        }
    }
}
