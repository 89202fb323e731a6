using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.BigData.Criteria
{
    /// <summary>
    /// Criteria for fetching the child rows of a single cell in one part of a document. Being
    /// serializable lets it travel through the data portal to the server.
    /// </summary>
    [Serializable]
    public class ListChildRowsInfoCriteria : CriteriaBase<ListChildRowsInfoCriteria>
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
        /// Ячейка
        /// </summary>
        public static readonly PropertyInfo<long> CellIdProperty = RegisterProperty<long>(c => c.CellId);


        /// <summary>
        /// The database and table names are optional and are stored as null when omitted. The cell
        /// id is taken as given, with no check for zero or negative values.
        /// </summary>
        public ListChildRowsInfoCriteria(Guid docId, string partCode, long cellId, string dataBaseNum = null, string tableNum = null)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(PartCodeProperty, partCode);
            LoadProperty(CellIdProperty, cellId);
            // The parameter order differs from the property order. Callers that pass names
            // positionally must put the database name before the table name.
            LoadProperty(DataBaseNumProperty, dataBaseNum);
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
        /// Код отрезка для которого берем строку
        /// </summary>
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
        }

        /// <summary>
        /// Ячейка
        /// </summary>
        public long CellId
        {
            get { return ReadProperty(CellIdProperty); }
        }
    }
}
