/*
 * Editable CSLA collection of PermMultiBlockEdit items with no members of its own; its data access
 * goes through the list factory named in its ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Security.PermMultiBlock.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermMultiBlock.Edit.PermMultiBlockEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PermMultiBlockEditList : BusinessListBase<PermMultiBlockEditList, PermMultiBlockEdit>
    {
    }
}
