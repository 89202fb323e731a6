/*
 * Loads cell data for one export part through the CSLA data portal and caches it on the row
 * object, grouped by source row. A part code chooses one of three caches: `_allRow`, `_allRow2` or
 * `_allRow3`. Each cache maps a row id to that row's cells.
 */
using System;
using System.Linq;
using Csla;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.ExportList;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
  public partial class B2BDExportRow
  {
    /// <summary>
    /// A call replaces only the cache for its part code, so the other two keep data from earlier
    /// calls. Part codes outside the listed pairs change nothing. `_rp.DocId` must parse as a GUID,
    /// or `new Guid` throws before any fetch.
    /// </summary>
    public void RefreshData(OiDataList<B2ExportRow> list, string partCode)
    {
      // Codes "3" and "32" share `_allRow`, so the later of the two calls wins.
      if (partCode == "3" || partCode == "32")
      {
        var linearStructInfo = DataPortal.Fetch<LinearStruct>(
          new ListLinearStructInoCriteria(new Guid(_rp.DocId),partCode, list, _rp.DbName, _rp.TableNo));


        // Cells are grouped on `rowId.Value`, and any cell with a null `rowId` throws here. For
        // example, cells with row ids 7, 7 and 9 give keys 7 (two cells) and 9 (one cell).
        // `GroupBy` leaves each key once, so `ToDictionary` cannot hit a duplicate.
        _allRow = linearStructInfo.Srows.Rows.Select(s => new B2BGLinearStruct()
        {
          
          rowNum = s.GetInt32("rowNum"),
          colNum = s.GetInt32("colNum"),
          childRowNum = s.GetInt32("childRowNum"),
          childColNum = s.GetInt32("childColNum"),
          cellValue = s.GetString("cellValue"),
          rowId = s.GetNuInt32("rowId"),
          cellId = s.GetNuInt64("cellId"),
          childRowId = s.GetNuInt32("childRowId"),
          childCellId = s.GetNuInt64("childCellId")
        }
     ).GroupBy
     (x => new { x.rowId.Value },
     (key, group) => new { Key1 = key.Value, Result = group.ToList() })
      .ToDictionary(k => k.Key1, v => v.Result);
      }

      // Codes "4" and "33" fill `_allRow2` with the same mapping and grouping.
      if (partCode == "4" || partCode == "33")
      {
        var linearStructInfo = DataPortal.Fetch<LinearStruct>(
           new ListLinearStructInoCriteria(new Guid(_rp.DocId),partCode, list, _rp.DbName, _rp.TableNo));

        _allRow2 = linearStructInfo.Srows.Rows.Select(s => new B2BGLinearStruct()
        {

          rowNum = s.GetInt32("rowNum"),
          colNum = s.GetInt32("colNum"),
          childRowNum = s.GetInt32("childRowNum"),
          childColNum = s.GetInt32("childColNum"),
          cellValue = s.GetString("cellValue"),
          rowId = s.GetNuInt32("rowId"),
          cellId = s.GetNuInt64("cellId"),
          childRowId = s.GetNuInt32("childRowId"),
          childCellId = s.GetNuInt64("childCellId")
        }
     ).GroupBy
     (x => new { x.rowId.Value },
     (key, group) => new { Key1 = key.Value, Result = group.ToList() })
      .ToDictionary(k => k.Key1, v => v.Result);
      }

      // Codes "3.4" and "34" fill `_allRow3` in the same way.
      if (partCode == "3.4" || partCode == "34")
      {
        var linearStructInfo = DataPortal.Fetch<LinearStruct>(
          new ListLinearStructInoCriteria(new Guid(_rp.DocId),
          partCode, list, _rp.DbName, _rp.TableNo));

        _allRow3 = linearStructInfo.Srows.Rows.Select(s => new B2BGLinearStruct()
        {

          rowNum = s.GetInt32("rowNum"),
          colNum = s.GetInt32("colNum"),
          childRowNum = s.GetInt32("childRowNum"),
          childColNum = s.GetInt32("childColNum"),
          cellValue = s.GetString("cellValue"),
          rowId = s.GetNuInt32("rowId"),
          cellId = s.GetNuInt64("cellId"),
          childRowId = s.GetNuInt32("childRowId"),
          childCellId = s.GetNuInt64("childCellId")
        }
     ).GroupBy
     (x => new { x.rowId.Value },
     (key, group) => new { Key1 = key.Value, Result = group.ToList() })
      .ToDictionary(k => k.Key1, v => v.Result);
      }
    }
  }
}
