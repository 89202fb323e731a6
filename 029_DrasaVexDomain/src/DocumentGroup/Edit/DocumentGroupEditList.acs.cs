using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.DocumentGroup.Edit
{
	/// <summary>
	/// DocumentGroupEditList
	/// </summary>
	[Serializable()]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Edit.DocumentGroupEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DocumentGroupEditList : BusinessListBase<DocumentGroupEditList, DocumentGroupEdit>
	{
    
    }
}
