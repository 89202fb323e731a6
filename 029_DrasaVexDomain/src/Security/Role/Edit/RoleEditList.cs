using System;
using Csla;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.PermBlock.Info;

namespace DrasaVex.Domain.Security.Role.Edit
{
    #region Using

    #endregion

    //Coллекция для Грида 
    [Serializable]
    public class RoleEditList :
        BusinessListBase<RoleEditList, RoleEdit>
    {
    }
}
