using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Csla;

namespace DrasaVex.Domain.DocumentGroup.Criteria
{
    /// <summary>
    /// Критерий получения информации о группе документов
    /// </summary>
    [Serializable]
    public class DocumentGroupCriteria : CriteriaBase<DocumentGroupCriteria>
    {
        #region Статика

        /// <summary>
        /// The registered properties in this class expose ReadProperty getters, which skip
        /// authorization. Values are set only in the constructor, except for Filter.
        /// </summary>
        public static readonly PropertyInfo<int> ModeProperty = 
            RegisterProperty<int>(c => c.Mode);
        /// <summary>
        /// Режим загрузки N-группы (1-для выверки, 2-для редактирования)
        /// </summary>
        public int Mode
        {
            // Only 1 and 2 are documented. No value is checked here, so any int is accepted.
            get { return ReadProperty(ModeProperty); }
        }

        public static readonly PropertyInfo<Guid?> DocumentIdProperty = 
            RegisterProperty<Guid?>(c => c.DocumentId);
        /// <summary>
        /// ИД документа для загрузки
        /// </summary>
        public Guid? DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
        }

        /// <summary>
        /// The list is stored by reference and is not copied. Null is the default.
        /// </summary>
        public static readonly PropertyInfo<List<Guid>> DocsProperty = 
            RegisterProperty<List<Guid>>(c => c.Docs);
        /// <summary>
        /// Список ИД документов
        /// </summary>
        public List<Guid> Docs 
        {
            get { return ReadProperty(DocsProperty); }
        }

        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = 
            RegisterProperty<Guid?>(c => c.TaxPayerId);
        /// <summary>
        /// ИД плательщика налогов (может быть Null)
        /// </summary>
        public Guid? TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
            // The private setter goes through LoadProperty, so the value can only be assigned
            // inside the class. The constructor writes it directly as well.
            private set { LoadProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> PeriodIdProperty = 
            RegisterProperty<Guid?>(c => c.PeriodId);
        /// <summary>
        /// ИД отчётного периода (может быть Null)
        /// </summary>
        public Guid? PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
            private set { LoadProperty(PeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ReportStreamIdProperty = 
            RegisterProperty<Guid?>(c => c.ReportStreamId);
        /// <summary>
        /// ИД потока отчётности (может быть Null)
        /// </summary>
        public Guid? ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
            private set { LoadProperty(ReportStreamIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> DocFormIdProperty = 
            RegisterProperty<Guid?>(c => c.DocFormId);
        /// <summary>
        /// ИД формы документа (может быть Null) (должен быть для загрузки определённой группы - флаг OnlyExist)
        /// </summary>
        public Guid? DocFormId
        {
            get { return ReadProperty(DocFormIdProperty); }
            // According to its doc, the id should be set when OnlyExist is true so that one
            // specific group can be loaded. Nothing in this class enforces that pairing.
            private set { LoadProperty(DocFormIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> OnlyExistProperty = 
            RegisterProperty<bool>(c => c.OnlyExist);
        /// <summary>
        /// Возвращать только сущетсвующие данные (или Новый если ничего не было найдено)
        /// </summary>
        public bool OnlyExist
        {
            get { return ReadProperty(OnlyExistProperty); }
            // When false, the docs say a new group comes back if nothing is found. When true, only
            // existing data is returned.
            private set { LoadProperty(OnlyExistProperty, value); }
        }

        public static readonly PropertyInfo<bool> Last4YearProperty = 
            RegisterProperty<bool>(c => c.Last4Year);
        /// <summary>
        /// Загружать информацию о последних 4-х годах 
        /// </summary>
        public bool Last4Year
        {
            get { return ReadProperty(Last4YearProperty); }
            private set { LoadProperty(Last4YearProperty, value); }
        }

        public static readonly PropertyInfo<bool> ExcludedMonthProperty = 
            RegisterProperty<bool>(c => c.ExcludedMonth);
        /// <summary>
        /// Исключая обрабатываемый месяц (используется в выверке)
        /// </summary>
        public bool ExcludedMonth
        {
            get { return ReadProperty(ExcludedMonthProperty); }
            private set { LoadProperty(ExcludedMonthProperty, value); }
        }

        public static readonly PropertyInfo<bool> ExcludedArchiveProperty = 
            RegisterProperty<bool>(c => c.ExcludedArchive);
        /// <summary>
        /// Исключая архивные документы (когда есть несколько в одно группе)
        /// </summary>
        public bool ExcludedArchive
        {
            get { return ReadProperty(ExcludedArchiveProperty); }
            private set { LoadProperty(ExcludedArchiveProperty, value); }
        }

        public static readonly PropertyInfo<DocumentGroupFilter>FilterProperty =
            RegisterProperty<DocumentGroupFilter>(c => c.Filter);
        /// <summary>
        /// Критерий для фильтрации документов в основном окне реестра документов документов
        /// </summary>
        public DocumentGroupFilter Filter {
            get { return ReadProperty(FilterProperty);}
            // This is the only publicly settable property, so the filter can be swapped after the
            // criteria has been built.
            set { LoadProperty(FilterProperty,value);}
        }
        
        #endregion

        #region Методы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="mode">Режим загрузки N-группы (1-для выверки, 2-для редактирования)</param>
        /// <param name="docId">ИД документа для режима 2</param>
        /// <param name="docs">Список ИД документов (список)</param>
        /// <param name="taxPayerId">ИД плательщика</param>
        /// <param name="periodId">ИД отчётного периода</param>
        /// <param name="reportStreamId">ИД потока отчётности</param>
        /// <param name="docFormId">ИД формы документа</param>
        /// <param name="onlyExist">Возвращать только сущетсвующие данные (или Новый если ничего не было найдено)</param>
        /// <param name="last4Year">Загружать информацию о последних 4-х годах</param>
        /// <param name="excludedMonth">Исключая обрабатываемый месяц (используется в выверке)</param>
        /// <param name="excludedArchive">Исключая архивные документы (когда есть несколько в одно группе)</param>
        /// <param name="filter">Критерий для фильтрации документов</param>
        public DocumentGroupCriteria(int mode, Guid? docId = null, List<Guid> docs = null,  
            Guid? taxPayerId = null, Guid? periodId = null, Guid? reportStreamId = null, 
            Guid? docFormId = null, bool onlyExist = false, bool last4Year = false, 
            bool excludedMonth = false, bool excludedArchive = false, DocumentGroupFilter filter=null)
        {
            // Every field is loaded through LoadProperty so the values are held as managed
            // properties of the CriteriaBase. Assignments made only in plain fields would not
            // travel with the criteria to the factory.
            LoadProperty(ModeProperty, mode);
            LoadProperty(DocumentIdProperty, docId);
            LoadProperty(DocsProperty, docs);
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(DocFormIdProperty, docFormId);
            LoadProperty(OnlyExistProperty, onlyExist);
            LoadProperty(Last4YearProperty, last4Year);
            LoadProperty(ExcludedMonthProperty, excludedMonth);
            LoadProperty(ExcludedArchiveProperty, excludedArchive);
            // The filter is optional and stays null unless it is passed in.
            LoadProperty(FilterProperty,filter);
        }

        #endregion
    }
}
