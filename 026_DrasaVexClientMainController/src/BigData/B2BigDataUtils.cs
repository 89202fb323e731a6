/*
 * Implements IB2BigDataUtils with thin forwarding calls. Grids come from ModelSelector, using
 * report params built from the document id. Row cache data is looked up or removed through
 * B2RowsCashContainer by document id and part code. Saving a list of linear structures for a part
 * goes through ImportListBigDataCommand.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.Controller.BigData.Parts;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Domain.BigData.Command;
using System;
using System.Collections.Generic;
using DrasaVex.Domain.BigData.RowCell;
namespace DrasaVex.Client.Main.Controller.BigData
{
    class B2BigDataUtils : IB2BigDataUtils
    {
        public B2BigGrid GetGrid(Guid docId, string partCode, string partName, string partHint, string dialogKey, long? cellId)
        {
            // The document id is passed in string form; the other two ReportParams arguments are
            // null and false.
            return ModelSelector.GetGrid(partCode, partName, partHint, new ReportParams(docId.ToString(), null, false), dialogKey, cellId);
        }
        public void RemoveReportPartData(String docId, String partCode)
        {
            B2RowsCashContainer.RemoveReportPartData(docId, partCode);
        }

        public int getPartID(string docId, string partCode)
        {
            //GetInstance(null,...) because we don't need to Cell Info 
            return B2RowsCashContainer.GetInstance(null, docId, partCode).PartId;
        }

        public bool savePart(Guid docId, string partCode, List<B2BGLinearStruct> listLinearStruct)
        {
            // The command's boolean result is returned unchanged.
            return ImportListBigDataCommand.Execute(docId, partCode, listLinearStruct);
        }
    }
}
