/*
 * Declares big-data helpers keyed by document and part code. They build a B2BigGrid for a part,
 * remove part data, look up a part id, or save rows as B2BGLinearStruct items. docId is a Guid in
 * some methods and a string in others.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2BigDataUtils
	{
		B2BigGrid GetGrid(Guid docId, string partCode, string partName, string partHint, string dialogKey, long? cellId);
		void RemoveReportPartData(string docId, string partCode);
		int getPartID(string docId, string partCode);
		bool savePart(Guid docId, string partCode, List<B2BGLinearStruct> listLinearStruct);
	}
}
