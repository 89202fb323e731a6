/*
 * An editable certificate record whose loading and saving are done by the server factory named in
 * its ObjectFactory attribute. NewRecord builds a record locally with a fresh Guid and makes no
 * data portal call. GetRecord and Clone fetch by id through DataPortal. Clone then replaces the id
 * and marks the copy new, so a later save stores it as a separate record instead of overwriting
 * the source. IsEmptyRecord reports whether none of the user-entered fields carry a value.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Certificate.Edit
{
    /// <summary>
    /// CSLA locates the factory by this assembly-qualified type name string, so renaming or moving
    /// that factory type requires changing the string too.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Certificate.Edit.CertificateEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CertificateEdit : BusinessBase<CertificateEdit>
    {
        /// <summary>
        /// Идентификатор свидетельства
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Тип свидетельства
        /// </summary>
        public static readonly PropertyInfo<int?> CertificateTypeProperty = RegisterProperty<int?>(c => c.CertificateType);
        public int? CertificateType
        {
            get { return GetProperty(CertificateTypeProperty); }
            set { SetProperty(CertificateTypeProperty, value); }
        }

        /// <summary>
        /// Серия
        /// </summary>
        public static readonly PropertyInfo<string> SeriesProperty = RegisterProperty<string>(c => c.Series);
        public string Series
        {
            get { return GetProperty(SeriesProperty); }
            set { SetProperty(SeriesProperty, value); }
        }

        /// <summary>
        /// Номер
        /// </summary>
        public static readonly PropertyInfo<string> CertificateNumberProperty = RegisterProperty<string>(c => c.CertificateNumber);
        public string CertificateNumber
        {
            get { return GetProperty(CertificateNumberProperty); }
            set { SetProperty(CertificateNumberProperty, value); }
        }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        public static readonly PropertyInfo<DateTime?> IssueDateProperty = RegisterProperty<DateTime?>(c => c.IssueDate);
        public DateTime? IssueDate
        {
            get { return GetProperty(IssueDateProperty); }
            set { SetProperty(IssueDateProperty, value); }
        }

        /// <summary>
        /// Код выдавшей свидетельство организации
        /// </summary>
        public static readonly PropertyInfo<string> IssueOrgCodeProperty = RegisterProperty<string>(c => c.IssueOrgCode);
        public string IssueOrgCode
        {
            get { return GetProperty(IssueOrgCodeProperty); }
            set { SetProperty(IssueOrgCodeProperty, value); }
        }

        /// <summary>
        /// Наименование выдавшей свидетельство организации
        /// </summary>
        public static readonly PropertyInfo<string> IssueOrgProperty = RegisterProperty<string>(c => c.IssueOrg);
        public string IssueOrg
        {
            get { return GetProperty(IssueOrgProperty); }
            set { SetProperty(IssueOrgProperty, value); }
        }

        /// <summary>
        /// Получение свидетельства
        /// </summary>
        /// <param name="aId">Ид свидетельства</param>
        public static CertificateEdit GetRecord(Guid aId)
        {
            // The id is passed to the factory as the fetch criteria.
            return DataPortal.Fetch<CertificateEdit>(aId);
        }

        /// <summary>
        /// Создание нового свидетельства
        /// </summary>
        public static CertificateEdit NewRecord()
        {
            var result = new CertificateEdit();
            // LoadProperty sets the id directly, without rules or change tracking.
            result.LoadProperty(IdProperty, Guid.NewGuid());
            return result;
        }

        /// <summary>
        /// Клонирование записи
        /// </summary>
        /// <returns>Такая же запись со свежим id</returns>
        public static CertificateEdit Clone(Guid id)
        {
            var result = DataPortal.Fetch<CertificateEdit>(id);
            result.LoadProperty(IdProperty, Guid.NewGuid());
            // A fetched object is not new. Without MarkNew, saving the clone would go down the
            // update path under a new id rather than insert a record.
            result.MarkNew();
            return result;
        }

        public bool IsEmptyRecord()
        {
            // A type of 0 counts as empty, just like null. Checks stop at the first filled field.
            // Id is not examined, so a record holding only an id is empty: for example, Series ""
            // with the rest null returns true, while an IssueDate alone returns false.
            if( CertificateType != null && CertificateType.Value != 0) return false;
            if (!string.IsNullOrEmpty(Series)) return false;
            if (!string.IsNullOrEmpty(CertificateNumber)) return false;
            if (IssueDate != null) return false;
            if (!string.IsNullOrEmpty(IssueOrg)) return false;
            if (!string.IsNullOrEmpty(IssueOrgCode)) return false;
            return true;
        }
    }
}
