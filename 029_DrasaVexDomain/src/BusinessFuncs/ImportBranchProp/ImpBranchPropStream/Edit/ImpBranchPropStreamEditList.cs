using System;
using Csla;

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
