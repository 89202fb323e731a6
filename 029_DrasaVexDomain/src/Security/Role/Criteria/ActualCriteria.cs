using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Security.Role.Criteria
{
    /// <summary>
    /// Criteria for selecting roles while leaving out the listed record identifiers.
    /// </summary>
    [Serializable]
    public class ActualCriteria : CriteriaBase<ActualCriteria>
    {
        #region Параметры

        /// <summary>
        /// Набор идентификаторов записи, которые нужно исключить из выборки
        /// </summary>
        public List<Guid> ExceptList { get; set; }

        #endregion

        #region Инициализации

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="exceptList">Набор идентификаторов записи, которые нужно исключить из выборки</param>
		public ActualCriteria(List<Guid> exceptList)
		{
		    // The list is stored as given, including null, and the fetching code decides what null
		    // means.
		    ExceptList = exceptList;
		}

		#endregion
    }
}
