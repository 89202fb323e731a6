using System;
using Csla;
using Csla.Server;
using Csla.Serialization;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;

namespace DrasaVex.Domain.BranchOffice.DocumentToPost.Edit
{
    /// <summary>
    /// Serializable is needed so the data portal can send the list across its boundary. The
    /// ObjectFactory string names a type that is loaded by name when the portal runs, so a rename
    /// or move of that factory only shows up as a failure at run time.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.DocumentToPost.Edit.DocumentToPostEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentToPostEditEditList : BusinessListBase<DocumentToPostEditEditList, DocumentToPostEdit>
    {
        #region Фабричные методы

        /// <summary>
        /// Получает список документов для передачи в филиал по данным критерия
        /// </summary>
        /// <param name="criteria"> Критерии отбора данных</param>
        /// <returns>Список документов для передачи в филиал</returns>
        public static DocumentToPostEditEditList GetList(PostProfitToBranchCriteria criteria)
        {
            // The fetch runs in the factory named on the class and receives the criteria object
            // as-is; what a null criteria does depends on that factory.
            return DataPortal.Fetch<DocumentToPostEditEditList>(criteria);
        }
        #endregion
    }
}
