/*
 * Editable CSLA collection of ItemOneEdit children, with no members of its own. Its persistence
 * goes through the named factory type.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.GroupCreation
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.GroupCreation.ItemOneEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")] 
    public class ItemOneEditList : BusinessListBase<ItemOneEditList, ItemOneEdit>
    {

    }
}
