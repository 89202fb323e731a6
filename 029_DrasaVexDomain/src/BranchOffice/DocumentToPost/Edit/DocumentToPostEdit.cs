/*
 * Holds one row of a list of documents to be passed to a branch office, as a CSLA editable
 * business object whose values are all registered managed properties. It is the item type of
 * DocumentToPostEditEditList, whose GetList fills the list by handing a PostProfitToBranchCriteria
 * to DataPortal.Fetch; this class declares no factory attribute or data portal methods of its own.
 * Each getter and setter goes through GetProperty and SetProperty, so values live in the CSLA
 * field manager rather than in C# fields. A setter that changes a value marks the object dirty and
 * raises property change notification. Beyond this storage the class holds no logic.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BranchOffice.DocumentToPost.Edit
{
    /// <summary>
    /// Документ для передачи в филиал
    /// </summary>
    [Serializable]
    public class DocumentToPostEdit : BusinessBase<DocumentToPostEdit>
    {
        #region Бизнес методы

        /// <summary>
        /// The static PropertyInfo is the key that GetProperty and SetProperty use to find the
        /// value, and the lambda ties it to the Checked property name; every property below repeats
        /// this pattern of a registered field plus a wrapper.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
        /// <summary>
        /// Признак выбора документа
        /// </summary>
        public bool Checked
        {
            // A bool that was never set reads as false, so a fresh row starts unselected.
            get { return GetProperty(CheckedProperty); }
            set { SetProperty(CheckedProperty, value); }
        }

        /// <summary>
        /// Action is a free string, while ScatterActionValue further down is typed by the
        /// ScatterAction enum; nothing in this class links the two values.
        /// </summary>
        public static readonly PropertyInfo<string> ActionProperty = RegisterProperty<string>(c => c.Action);
        /// <summary>
        /// Action
        /// </summary>
        public string Action
        {
            get { return GetProperty(ActionProperty); }
            set { SetProperty(ActionProperty, value); }
        }

        /// <summary>
        /// The Guid identifiers here and below are plain values with no check; one that was never
        /// set reads as Guid.Empty.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        /// <summary>
        /// Идентификатор шаблона документа
        /// </summary>
        public Guid DocFormId
        {
            get { return GetProperty(DocFormIdProperty); }
            set { SetProperty(DocFormIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
            set { SetProperty(DocIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Идентификатор потока
        /// </summary>
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        /// <summary>
        /// Идентификатор периода
        /// </summary>
        public Guid PeriodId
        {
            get { return GetProperty(PeriodIdProperty); }
            set { SetProperty(PeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<DocumentStatus> DocStatusProperty = RegisterProperty<DocumentStatus>(c => c.DocStatus);
        /// <summary>
        /// Статус документа
        /// </summary>
        public DocumentStatus DocStatus
        {
            get { return GetProperty(DocStatusProperty); }
            set { SetProperty(DocStatusProperty, value); }
        }

        /// <summary>
        /// Kept apart from DocStatus and typed by the DocumentKonStatus enum, although both carry
        /// the same summary; setting one does not change the other.
        /// </summary>
        public static readonly PropertyInfo<DocumentKonStatus> DocKonStatusProperty = RegisterProperty<DocumentKonStatus>(c => c.DocKonStatus);
        /// <summary>
        /// Статус документа
        /// </summary>
        public DocumentKonStatus DocKonStatus
        {
            get { return GetProperty(DocKonStatusProperty); }
            set { SetProperty(DocKonStatusProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchKppProperty = RegisterProperty<string>(c => c.BranchKpp);
        /// <summary>
        /// КПП
        /// </summary>
        public string BranchKpp
        {
            get { return GetProperty(BranchKppProperty); }
            set { SetProperty(BranchKppProperty, value); }
        }

        public static readonly PropertyInfo<string> ReceiverCodeProperty = RegisterProperty<string>(c => c.ReceiverCode);
        /// <summary>
        /// Код приемника
        /// </summary>
        public string ReceiverCode
        {
            get { return GetProperty(ReceiverCodeProperty); }
            set { SetProperty(ReceiverCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchNameProperty = RegisterProperty<string>(c => c.BranchName);
        /// <summary>
        /// Наименование филиала
        /// </summary>
        public string BranchName
        {
            get { return GetProperty(BranchNameProperty); }
            set { SetProperty(BranchNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        /// <summary>
        /// Наименование потока
        /// </summary>
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }

        /// <summary>
        /// Both image indices are plain ints with no range check, so any number is accepted whether
        /// or not an image exists for it; unset they read as 0.
        /// </summary>
        public static readonly PropertyInfo<int> PeriodImageIdxProperty = RegisterProperty<int>(c => c.PeriodImageIdx);
        /// <summary>
        /// Индекс иконки отчетного периода
        /// </summary>
        public int PeriodImageIdx
        {
            get { return GetProperty(PeriodImageIdxProperty); }
            set { SetProperty(PeriodImageIdxProperty, value); }
        }

        public static readonly PropertyInfo<int> StatusImageIdxProperty = RegisterProperty<int>(c => c.StatusImageIdx);
        /// <summary>
        /// Индекс иконки статуса документа
        /// </summary>
        public int StatusImageIdx
        {
            get { return GetProperty(StatusImageIdxProperty); }
            set { SetProperty(StatusImageIdxProperty, value); }
        }

        /// <summary>
        /// PageNum, PageCount and PageNumbers are independent properties; nothing here keeps
        /// PageNum within PageCount or keeps PageNumbers consistent with either.
        /// </summary>
        public static readonly PropertyInfo<int> PageNumProperty = RegisterProperty<int>(c => c.PageNum);
        /// <summary>
        /// Номер страницы
        /// </summary>
        public int PageNum
        {
            get { return GetProperty(PageNumProperty); }
            set { SetProperty(PageNumProperty, value); }
        }

        /// <summary>
        /// Stored as the enum value itself, so a number with no named member can still be assigned
        /// through a cast.
        /// </summary>
        public static readonly PropertyInfo<ScatterAction> ScatterActionValueProperty = RegisterProperty<ScatterAction>(c => c.ScatterActionValue);
        /// <summary>
        /// ScatterActionValue
        /// </summary>
        public ScatterAction ScatterActionValue
        {
            get { return GetProperty(ScatterActionValueProperty); }
            set { SetProperty(ScatterActionValueProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        /// <summary>
        /// Идентификатор типа документа
        /// </summary>
        public Guid DocTypeId
        {
            get { return GetProperty(DocTypeIdProperty); }
            set { SetProperty(DocTypeIdProperty, value); }
        }

        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        /// <summary>
        /// DocFormNum
        /// </summary>
        public string DocFormNum
        {
            get { return GetProperty(DocFormNumProperty); }
            set { SetProperty(DocFormNumProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        /// <summary>
        /// Идентификатор текущего обособленного подразделения на НП
        /// </summary>
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<int> PageCountProperty = RegisterProperty<int>(c => c.PageCount);
        /// <summary>
        /// PageCount
        /// </summary>
        public int PageCount
        {
            get { return GetProperty(PageCountProperty); }
            set { SetProperty(PageCountProperty, value); }
        }

        /// <summary>
        /// The list is held by reference and reads as null until one is assigned. Adding to or
        /// removing from the returned list changes it in place without calling SetProperty, so such
        /// edits do not mark the object dirty or raise change notification; only assigning a
        /// different list goes through the tracked setter.
        /// </summary>
        public static readonly PropertyInfo<List<int>> PageNumbersProperty = RegisterProperty<List<int>>(c => c.PageNumbers);
        /// <summary>
        /// PageNumbers
        /// </summary>
        public List<int> PageNumbers
        {
            get { return GetProperty(PageNumbersProperty); }
            set { SetProperty(PageNumbersProperty, value); }
        }

        #endregion
    }
}
