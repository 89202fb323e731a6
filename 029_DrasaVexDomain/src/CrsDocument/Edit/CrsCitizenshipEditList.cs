/*
 * Converts between a flat dictionary of spreadsheet cells and a list of CrsCitizenshipFlEdit
 * children, in both directions. Each property is tied to a column by the 12-character code in its
 * first attribute. CellKey.ConvertCellNumber joins that code with the sheet and row numbers into
 * the dictionary key.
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
    /// Модель данных (Excel). ФЛ. РА (CRS 2.30)
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Edit.CrsСitizenshipFlEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CrsCitizenshipFlEditList : BusinessListBase<CrsCitizenshipFlEditList, CrsCitizenshipFlEdit>
    {
        public static CrsCitizenshipFlEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            var list = new CrsCitizenshipFlEditList();
            var rowCells = cells.Keys.Where(w => w.StartsWith(keyRow));
            // Characters 20 to 27 of each matching key are read as the row, so every key under
            // keyRow must be at least 28 characters long. That part must also parse as an integer
            // further down.
            var cellRows = rowCells.Select(k => k.Substring(20, 8)).Distinct();
            foreach (var cellRow in cellRows)
            {
                var entity = DataPortal.CreateChild<CrsCitizenshipFlEdit>();
                foreach (var p in entity.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // For DisplayName("010006300002") the argument prints as the quoted text;
                    // trimming the quotes leaves the 12-character column code.
                    var colNum = p.CustomAttributes.ToList()[0].ConstructorArguments[0]
                        .ToString()
                        .Trim('"');
                    if (colNum.Length != 12) continue;
                    var value = "";
                    // A cell missing from the dictionary leaves that property untouched on the new
                    // child.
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

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsCitizenshipFlEditList adr)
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
                    // Unlike ToEntity, this also requires all 12 characters to be digits.
                    // Properties whose value is null produce no entry.
                    if (numColumn.Length != 12 || !numColumn.All(char.IsDigit)) continue;
                    var valueObj = p.GetValue(item);
                    if (valueObj != null)
                        listDic[CellKey.ConvertCellNumber(numColumn, null, numSheet, i)] =
                            valueObj.ToString();
                }
                // Rows are numbered 0, 1, 2 in list order, whatever row numbers the items were
                // read from.
                i++;
            }
            return listDic;
        }
    }
}
