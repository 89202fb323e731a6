#region

using System;
using Csla;
using Csla.Server;

#endregion

namespace DrasaVex.Domain.DocumentLight.Info
{
	/// <summary>
	///     ДокументыИнфо регистра сведений DocumentLight
	///     Список объектов DocumentLightInfo
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Info.DocumentLightInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DocumentLightInfoList : ReadOnlyListBase<DocumentLightInfoList, DocumentLightInfo>
	{
		#region Конструкторы

		/// <summary>
		///     Открытый конструктор списка
		/// </summary>
		public DocumentLightInfoList()
		{
		}
		
		#endregion
	}
}
