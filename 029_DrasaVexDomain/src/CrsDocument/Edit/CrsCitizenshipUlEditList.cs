/*
 * Maps spreadsheet cells to and from a list of CrsCitizenshipUlEdit children, with data portal
 * work for the list sent to the server factory named in its ObjectFactory attribute. ToEntity
 * builds one child per distinct row found under keyRow. ToDictionary writes every child back under
 * keys made from column code, sheet and row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Util;

namespace DrasaVex.Domain.CrsDocument.Edit
{

    /// <summary>
    /// Модель данных (Excel). ЮЛ. РА (CRS 2.30)
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Edit.CrsСitizenshipUlEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CrsCitizenshipUlEditList : BusinessListBase<CrsCitizenshipUlEditList, CrsCitizenshipUlEdit>
    {
        public static CrsCitizenshipUlEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            var list = new CrsCitizenshipUlEditList();
            var rowCells = cells.Keys.Where(w => w.StartsWith(keyRow));
            // The eight characters from index 20 are the row, so duplicated keys for one row
            // collapse into a single child.
            var cellRows = rowCells.Select(k => k.Substring(20, 8)).Distinct();
            foreach (var cellRow in cellRows)
            {
                var entity = DataPortal.CreateChild<CrsCitizenshipUlEdit>();
                foreach (var p in entity.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // The first attribute's first argument, stripped of its surrounding quotes,
                    // gives the column code, such as 010007300002.
                    var colNum = p.CustomAttributes.ToList()[0].ConstructorArguments[0]
                        .ToString()
                        .Trim('"');
                    // Only 12-character codes are treated as columns.
                    if (colNum.Length != 12) continue;
                    var value = "";
                    // The key is rebuilt from column, sheet and parsed row; a row part that is not
                    // numeric makes Convert.ToInt32 throw.
                    if (cells.TryGetValue(
                        CellKey.ConvertCellNumber(colNum, null, numSheet, Convert.ToInt32(cellRow)),
                        out value))
                    {
                        p.SetValue(entity, value);
                    }
                }
                list.Add(entity);
            }
            return list;
        }

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsCitizenshipUlEditList adr)
        {
            var listDic = new Dictionary<string, string>();
            int i = 0;
            foreach (var item in adr)
            {
                foreach (var p in item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    var numColumn = p.CustomAttributes.ToList()[0].ConstructorArguments[0]
                        .ToString()
                        .Trim('"');
                    // Non-digit codes are skipped as well, and null values are omitted.
                    if (numColumn.Length != 12 || !numColumn.All(char.IsDigit)) continue;
                    var valueObj = p.GetValue(item);
                    if (valueObj != null)
                        listDic[CellKey.ConvertCellNumber(numColumn, null, numSheet, i)] =
                            valueObj.ToString();
                }
                // Each child gets the next row index starting at 0.
                i++;
            }
            return listDic;
        }
    }
}
