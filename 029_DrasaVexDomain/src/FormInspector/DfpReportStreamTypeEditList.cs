using System;
using Csla;

namespace DrasaVex.Domain.FormInspector
{
    /// <summary>
    /// Список типов отчетных потоков для выбранной формы.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.DfpReportStreamTypeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DfpReportStreamTypeEditList : BusinessListBase<DfpReportStreamTypeEditList, DfpReportStreamTypeEdit>
    {
		/// <summary>
        /// Загружает типы отчетных потоков для заданной формы.
        /// </summary>
		/// <param name="docFormId">ИД формы.</param>
        /// <returns>Список типов отчетных потоков.</returns>
        public static DfpReportStreamTypeEditList GetList(Guid docFormId)
        {
            // The form Id is the only criteria; the factory on the class fills ProfCnt and the
            // other properties for each stream type.
            return DataPortal.Fetch<DfpReportStreamTypeEditList>(docFormId);
        }
    }
}
