using System;
using Csla;
using DrasaVex.Domain.Security.UserRole.Criteria;
using System.Data.SqlClient;

namespace DrasaVex.Domain.Security.UserRole.Edit
{
    #region Using

    #endregion

    //Коллекция элементов 
    [Serializable]
    public class UserRoleEditList :
        BusinessListBase<UserRoleEditList, UserRoleEdit>
    {
    }
}
