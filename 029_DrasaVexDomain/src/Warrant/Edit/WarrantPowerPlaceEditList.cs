using Csla;
using DrasaVex.CoreLib;
using Csla.Server;
using System;

namespace DrasaVex.Domain.Warrant.Edit
{
    /// <summary>
    /// Таблица субъектов доверенности при редактировании
    /// </summary>
    [Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit.WarrantPowerPlaceEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class WarrantPowerPlaceEditList : BusinessListBase<WarrantPowerPlaceEditList, WarrantPowerPlaceEdit>
	{
	}
}
