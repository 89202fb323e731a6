/*
 * Converts audit entries between a flat cell dictionary and a list, using the same scheme as the
 * address list. ToEntity reads the column from an eight-digit segment at offset 20 of each key
 * under keyRow and creates one child per distinct column; ToDictionary emits each child's non-null
 * values under keys built from cell number, sheet and list index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Util;


namespace DrasaVex.Domain.CrsDocument.Edit
{
    /// <summary>
    /// The data portal routes server-side operations for this list to the named factory type rather
    /// than to methods on the class.
    /// </summary>
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Edit.CrsAuditEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class CrsAuditEditList : BusinessListBase<CrsAuditEditList, CrsAuditEdit>
    {
        public static CrsAuditEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            var adrList = new CrsAuditEditList();
            var tmp = cells.Keys.Where(w => w.StartsWith(keyRow)).Select(k => k.Substring(20, 8)).Distinct();

            foreach (var a in tmp)
            {
                var adr = DataPortal.CreateChild<CrsAuditEdit>();
                var adrProperties = adr.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var pi in adrProperties)
                {
                    var displayName = pi.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');

                    // A property whose attribute value is not twelve characters long is skipped;
                    // one whose cell is missing keeps its default null.
                    if (displayName.Length != 12) continue;
                    string value;
                    if (!cells.TryGetValue(CellKey.ConvertCellNumber(displayName, null, numSheet, Convert.ToInt32(a)), out value)) continue;
                    pi.SetValue(adr, value);
                }

                adrList.Add(adr);
            }
            return adrList;
        }

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsAuditEditList adr)
        {
            var list = new Dictionary<string, string>();
            var colNum = 0;
            foreach (var ad in adr)
            {
                var adrProperties = ad.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var pi in adrProperties)
                {
                    var cell = pi.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    // Here the cell number must also be all digits, a stricter check than ToEntity
                    // applies.
                    if (cell.Length != 12 || !cell.All(char.IsDigit)) { continue; }
                    var o = pi.GetValue(ad);
                    if (o != null) list[CellKey.ConvertCellNumber(cell, null, numSheet, colNum)] = o.ToString();
                }
                // Three entries thus produce columns 0, 1 and 2, whatever columns they were read
                // from.
                colNum += 1;
            }
            return list;
        }
    }
}
