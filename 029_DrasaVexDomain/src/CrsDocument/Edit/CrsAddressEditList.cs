/*
 * Maps between a dictionary of cell keys to strings and a list of address objects, one per column.
 * ToEntity builds one child per distinct column found under a row prefix; ToDictionary writes each
 * child back, numbering columns by list position. Each property's DisplayName supplies its cell
 * number.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Edit.CrsAddressEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class CrsAddressEditList : BusinessListBase<CrsAddressEditList, CrsAddressEdit>
    {
        public static CrsAddressEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            var adrList = new CrsAddressEditList();
            // Keys matching keyRow must be at least 28 characters long with a numeric
            // eight-character column at offset 20, or Substring or Convert.ToInt32 throws; for
            // example a segment 00000003 yields column 3, and Distinct turns several keys for one
            // column into a single address.
            var tmp = cells.Keys.Where(w => w.StartsWith(keyRow)).Select(k => k.Substring(20, 8)).Distinct();

            foreach (var a in tmp)
            {
                var adr = DataPortal.CreateChild<CrsAddressEdit>();
                var adrProperties = adr.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var pi in adrProperties)
                {
                    var displayName = pi.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');

                    // Only twelve-character attribute values are treated as cell numbers; a cell
                    // absent from the dictionary leaves the property unset.
                    if (displayName.Length != 12) continue;
                    string value;
                    if (!cells.TryGetValue(CellKey.ConvertCellNumber(displayName, null, numSheet, Convert.ToInt32(a)), out value)) continue;
                    pi.SetValue(adr, value);
                }

                adrList.Add(adr);
            }
            return adrList;
        }

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsAddressEditList adr)
        {
            var list = new Dictionary<string, string>();
            var colNum = 0;
            foreach (var ad in adr)
            {
                var adrProperties = ad.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var pi in adrProperties)
                {
                    var cell = pi.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    if (cell.Length != 12 || !cell.All(char.IsDigit)) { continue; }
                    var o = pi.GetValue(ad);
                    if (o != null) list[CellKey.ConvertCellNumber(cell, null, numSheet, colNum)] = o.ToString();
                }
                // Columns are renumbered from 0 in list order, so a list loaded from columns 2 and
                // 5 is written back as columns 0 and 1; null values add no key.
                colNum += 1;
            }
            return list;
        }
    }
}
