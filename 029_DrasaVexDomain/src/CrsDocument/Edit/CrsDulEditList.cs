/*
 * Maps a cell dictionary to and from a list of CrsDulEdit rows, in the same way as the
 * control-person list but copying every matched cell as a plain string with no type conversion.
 */
namespace DrasaVex.Domain.CrsDocument.Edit
{
    using DrasaVex.Core;
    using DrasaVex.Domain.CrsDocument;
    using DrasaVex.Domain.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Data portal operations on this list go to the named factory type.
    /// </summary>
    [Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Edit.CrsDulEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CrsDulEditList : global::Csla.BusinessListBase<CrsDulEditList, CrsDulEdit>
    {
        public static CrsDulEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            CrsDulEditList list = new CrsDulEditList();
            // Row tokens are characters 20 to 27 of each key starting with keyRow, kept in
            // first-seen order without duplicates; each must parse as an integer below.
            List<string> ts = cells.Keys.Where(w => w.StartsWith(keyRow)).Select(k => k.Substring(20, 8)).Distinct().ToList();
            foreach (string t in ts)
            {
                CrsDulEdit item = Csla.DataPortal.CreateChild<CrsDulEdit>();
                PropertyInfo[] props = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo prop in props)
                {
                    string key = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    // Any 12-character code is accepted here, while ToDictionary also requires all
                    // digits.
                    if (key.Length == 12)
                    {
                        string value = "";
                        if (cells.TryGetValue(CellKey.ConvertCellNumber(key, null, numSheet, Convert.ToInt32(t)), out value))
                        {
                            // Only cells found in the dictionary are copied; absent ones leave the
                            // property unset.
                            prop.SetValue(item, value);
                        }
                    }
                }

                list.Add(item);
            }
            return list;
        }

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsDulEditList adr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int i = 0;
            foreach (CrsDulEdit ad in adr)
            {
                PropertyInfo[] props = ad.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo prop in props)
                {
                    string key = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    if (key.Length == 12 && key.All(char.IsDigit))
                    {
                        object value = prop.GetValue(ad);
                        // Null properties are left out, so a later ToEntity leaves them unset.
                        if (value != null)
                            dic[CellKey.ConvertCellNumber(key, null, numSheet, i)] = value.ToString();
                    }
                }
                // Output rows are numbered 0, 1, 2 in list order, regardless of the tokens the
                // items were read from.
                i++;
            }
            return dic;
        }
    }
}
