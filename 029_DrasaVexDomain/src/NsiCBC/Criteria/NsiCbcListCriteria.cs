using System;
using Csla;

namespace DrasaVex.Domain.NsiCbc.Criteria
{
    /// <summary>
    /// Критерии взаимодействия с БД для получения данных по Кбк.
    /// </summary>
    [Serializable]
    public class NsiCbcListCriteria : CriteriaBase<NsiCbcListCriteria>
    {
        //Список внутренних ссылок на КБК через ;
        public static readonly PropertyInfo<string> ListProperty = RegisterProperty<string>(c => c.List);

        //Начальная дата выборки
        public static readonly PropertyInfo<DateTime> BeginDateProperty = RegisterProperty<DateTime>(c => c.BeginDate);

        //Конечная дата выборки
        public static readonly PropertyInfo<DateTime> EndDateProperty = RegisterProperty<DateTime>(c => c.EndDate);


        /// <summary>
        /// Список внутренних ссылок на КБК через ;
        /// </summary>
        public string List
        {
            // The string is passed unparsed; splitting and handling of empty or duplicate entries
            // are left to the data layer.
            get { return ReadProperty(ListProperty); }
        }

        /// <summary>
        /// Начальная дата выборки
        /// </summary>
        public DateTime BeginDate
        {
            get { return ReadProperty(BeginDateProperty); }
        }

        /// <summary>
        /// Конечная дата выборки
        /// </summary>
        public DateTime EndDate
        {
            get { return ReadProperty(EndDateProperty); }
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="list">Список внутренних ссылок на КБК через ;</param>
        /// <param name="bDate">Начальная дата выборки</param>
        /// <param name="eDate">Конечная дата выборки</param>
        public NsiCbcListCriteria(string list, DateTime bDate, DateTime eDate)
        {
            // Null or empty list values are stored as given, without validation.
            LoadProperty(ListProperty, list);
            LoadProperty(BeginDateProperty, bDate);
            LoadProperty(EndDateProperty, eDate);
        }
    }
}
