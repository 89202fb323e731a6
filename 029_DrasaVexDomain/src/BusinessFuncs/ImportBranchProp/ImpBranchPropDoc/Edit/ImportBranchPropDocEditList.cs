/*
 * Loads a collection of ImportBranchPropDocEdit items for an ImpBranchPropDocCriteria through the
 * CSLA data portal.
 */
using Csla;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Criteria;
using System;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit.ImportBranchPropDocEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportBranchPropDocEditList : BusinessListBase<ImportBranchPropDocEditList, ImportBranchPropDocEdit>
    {
        public static ImportBranchPropDocEditList GetList(ImpBranchPropDocCriteria criteria)
        {
            return Csla.DataPortal.Fetch<ImportBranchPropDocEditList>(criteria);
        }
    }
}
