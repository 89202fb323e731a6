using System;
using Csla;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Get;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit
{
    /// <summary>
    /// Коллекция данных источника приема
    /// </summary>
    [Serializable()]
    public class ImpBranchPropStreamEditList : BusinessListBase<ImpBranchPropStreamEditList, ImpBranchPropStreamEdit>
    {
    
    }
}
