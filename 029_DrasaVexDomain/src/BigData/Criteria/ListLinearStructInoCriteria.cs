using System;
using Csla;
using Csla.Serialization;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.ExportList;

namespace DrasaVex.Domain.BigData.Criteria
{
    /// <summary>
    /// Criteria for reading given rows of a part. The rows are listed in ListRow instead of being
    /// described by a range.
    /// </summary>
    [Serializable]
    public class ListLinearStructInoCriteria : CriteriaBase<ListLinearStructInoCriteria>
    {
        /// <summary>
        /// фильтр по Id документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        
        /// <summary>
        /// Имя базы файл
        /// </summary>
        public static readonly PropertyInfo<string> DataBaseNumProperty = RegisterProperty<string>(c => c.DataBaseNum);

        /// <summary>
        /// Имя таблицы в базе файл
        /// </summary>
        public static readonly PropertyInfo<string> TableNumProperty = RegisterProperty<string>(c => c.TableNum);

        /// <summary>
        /// Код отрезка
        /// </summary>
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);

        /// <summary>
        /// Holds the rows to fetch as a list of export rows. The list reference is stored as
        /// passed, and the list is serialized along with the criteria when it is sent.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<B2ExportRow>> ListRowProperty = RegisterProperty<OiDataList<B2ExportRow>>(c => c.ListRow);

        /// <summary>
        /// The row list is required but is not checked. A null or empty list is passed on to the
        /// server as it stands.
        /// </summary>
        public ListLinearStructInoCriteria(Guid docId, string partCode, OiDataList<B2ExportRow> listRow, string dataBaseNum = null, string tableNum = null)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(PartCodeProperty, partCode);
            LoadProperty(DataBaseNumProperty, dataBaseNum);
            LoadProperty(ListRowProperty, listRow);
            LoadProperty(TableNumProperty, tableNum);

        }

        /// <summary>
        /// фильтр Id документа
        /// </summary>
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        /// <summary>
        /// Имя файла базы
        /// </summary>
        public string DataBaseNum
        {
            get { return ReadProperty(DataBaseNumProperty); }
        }

        /// <summary>
        /// Имя таблицы в файле базы
        /// </summary>
        public string TableNum
        {
            get { return ReadProperty(TableNumProperty); }
        }

        /// <summary>
        /// Код отрезка для которого берем строки
        /// </summary>
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
        }

        public OiDataList<B2ExportRow> ListRow
        {
            get { return ReadProperty(ListRowProperty); }
        }
    }
}
