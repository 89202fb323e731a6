/*
 * Editable CSLA collection of PermObjectEdit link records; fetching or saving it goes through the
 * list factory named in its ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Security.PermObject.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermObject.Edit.PermObjectEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PermObjectEditList : BusinessListBase<PermObjectEditList, PermObjectEdit>
    {
    }
}
