using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.BigData.Criteria
{
    /// <summary>
    /// Criteria for reading a range of rows of one part. The range runs from FirstRowId to
    /// LastRowId.
    /// </summary>
    [Serializable]
    public class ListLinearStructCriteria : CriteriaBase<ListLinearStructCriteria>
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
        /// Id строки таблицы начала поиска
        /// </summary>
        public static readonly PropertyInfo<int> FirstRowIdProperty = RegisterProperty<int>(c => c.FirstRowId);

        /// <summary>
        /// Id строки таблицы конца поиска
        /// </summary>
        public static readonly PropertyInfo<int> LastRowIdProperty = RegisterProperty<int>(c => c.LastRowId);

        /// <summary>
        /// В выборку включить подчиненные записи (по умолчанию не включать)
        /// </summary>
        public static readonly PropertyInfo<bool> IncludeChildRecordsProperty = RegisterProperty<bool>(c => c.IncludeChildRecords);

        /// <summary>
        /// Выборка для экспорта в Excel (по умолчанию не для экспорта)
        /// </summary>
        public static readonly PropertyInfo<bool> forExportExcelProperty = RegisterProperty<bool>(c => c.forExportExcel);

        /// <summary>
        /// Пропускать пустые строки (по умолчанию нет)
        /// </summary>
        public static readonly PropertyInfo<bool> IgnoreEmptyProperty = RegisterProperty<bool>(c => c.IgnoreEmpty);


        /// <summary>
        /// The database name is required here and comes before the range, while the table name is
        /// last and optional. Positional callers must keep this order.
        /// </summary>
        public ListLinearStructCriteria(Guid docId, string partCode, string dataBaseNum, int firstRowId, int lastRowId, bool includeChildRecords = false, bool forExportExcel = false, bool ignoreEmpty = false, string tableNum = null)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(PartCodeProperty, partCode);
            LoadProperty(FirstRowIdProperty, firstRowId);
            LoadProperty(LastRowIdProperty, lastRowId);
            LoadProperty(DataBaseNumProperty, dataBaseNum);
            LoadProperty(IncludeChildRecordsProperty, includeChildRecords);
            // The property and its registration keep the lowercase name forExportExcel.
            // RegisterProperty binds by that member name, so both must be renamed together.
            LoadProperty(forExportExcelProperty, forExportExcel);
            LoadProperty(IgnoreEmptyProperty, ignoreEmpty);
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

        /// <summary>
        /// Id строки таблицы начала поиска
        /// </summary>
        public int FirstRowId
        {
            get { return ReadProperty(FirstRowIdProperty); }
        }

        /// <summary>
        /// Id строки таблицы конца поиска
        /// </summary>
        public int LastRowId
        {
            get { return ReadProperty(LastRowIdProperty); }
        }

        /// <summary>
        /// В выборку включить подчиненные записи (по умолчанию не включать)
        /// </summary>
        public bool IncludeChildRecords
        {
            get { return ReadProperty(IncludeChildRecordsProperty); }
        }

        /// <summary>
        /// Выборка для экспорта в Excel (по умолчанию не для экспорта)
        /// </summary>
        public bool forExportExcel
        {
            get { return ReadProperty(forExportExcelProperty); }
        }

        /// <summary>
        /// Пропускать пустые строки (по умолчанию нет)
        /// </summary>
        public bool IgnoreEmpty
        {
            get { return ReadProperty(IgnoreEmptyProperty); }
        }
    }
}
