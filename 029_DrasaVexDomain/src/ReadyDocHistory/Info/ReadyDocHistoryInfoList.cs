/*
 * Fetches the read-only list of ready-document history items for one document id through the CSLA
 * DataPortal, which uses the server factory named in the ObjectFactory attribute.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReadyDocHistory.Info
{
	[Serializable]
	[global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReadyDocHistory.Info.ReadyDocHistoryInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]	
	public class ReadyDocHistoryInfoList : ReadOnlyListBase<ReadyDocHistoryInfoList, ReadyDocHistoryInfo>
	{
		public static ReadyDocHistoryInfoList SelectByDocId(Guid docId)
		{
			return DataPortal.Fetch<ReadyDocHistoryInfoList>(docId);
		}
	}
}
