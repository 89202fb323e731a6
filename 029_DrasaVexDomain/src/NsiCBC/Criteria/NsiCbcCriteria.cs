using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.NsiCbc.Criteria
{
    /// <summary>
    /// Критерии взаимодействия с БД для получения данных по Кбк.
    /// </summary>
    [Serializable]
    public class NsiCbcCriteria : CriteriaBase<NsiCbcCriteria>
    {
        //Код внутренней ссылки на КБК
        public static readonly PropertyInfo<int?> Idb2WProperty = RegisterProperty<int?>(c => c.Idb2W);

        //Код по конструкции КБК
        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);

        //Начальная дата выборки
        public static readonly PropertyInfo<DateTime> BeginDateProperty = RegisterProperty<DateTime>(c => c.BeginDate);

        //Конечная дата выборки
        public static readonly PropertyInfo<DateTime> EndDateProperty = RegisterProperty<DateTime>(c => c.EndDate);


        /// <summary>
        /// Код внутренней ссылки на КБК
        /// </summary>
        public int? Idb2W
        {
            get { return ReadProperty(Idb2WProperty); }
        }

        /// <summary>
        /// Код по конструкции КБК
        /// </summary>
        public string Code
        {
            get { return ReadProperty(CodeProperty); }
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
        /// <param name="idb2W">код внутренней ссылки на КБК</param>
        /// <param name="bDate">Начальная дата выборки</param>
        /// <param name="eDate">Конечная дата выборки</param>
        /// <param name="code">Код по конструкции КБК</param>
        public NsiCbcCriteria(int? idb2W, DateTime bDate, DateTime eDate, string code = "")
        {
            LoadProperty(Idb2WProperty, idb2W);
            LoadProperty(CodeProperty, code);
            // The two dates are stored as given; nothing here checks that BeginDate is not later
            // than EndDate.
            LoadProperty(BeginDateProperty, bDate);
            LoadProperty(EndDateProperty, eDate);
        }
    }
}
