/*
 * Keeps link records in a CSLA editable list whose data access goes to the factory type named in
 * its ObjectFactory attribute.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit
{
    [Serializable]
    [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class B2NImportLinkEditList : BusinessListBase<B2NImportLinkEditList, B2NImportLinkEdit>
    {
        #region Публичные методы

        /// <summary>
        ///  Добавление элемента
        /// </summary>
        public void AddElem(Guid idN, int? idW, B2WObjectType oType, string context)
        {
            // The child data portal creates the item as new and marked as a child, so it is saved
            // as part of this list rather than on its own.
            var newPr = DataPortal.CreateChild<B2NImportLinkEdit>();
            newPr.B2NId = idN;
            newPr.B2WId = idW;
            newPr.B2Context = context;
            newPr.B2WObjectType = oType;
            Add(newPr);
        }
        #endregion
    }
}
