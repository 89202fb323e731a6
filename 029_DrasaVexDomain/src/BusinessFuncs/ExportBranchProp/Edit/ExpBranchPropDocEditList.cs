/*
 * Editable list of export document rows, where GetList passes the criteria to the data portal and
 * the fetch is served by the factory type named in the ObjectFactory attribute rather than by this
 * class.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ExportBranchProp.Edit.ExpBranchPropDocEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExpBranchPropDocEditList : BusinessListBase<ExpBranchPropDocEditList, ExpBranchPropDocEdit>
    {
        #region Фабричные методы

        public static ExpBranchPropDocEditList GetList(ExpBranchPropCriteria criteria)
        {
            return DataPortal.Fetch<ExpBranchPropDocEditList>(criteria); 
        }

        #endregion
    }
}
