/*
 * Converts between a flat dictionary of cell values and a list of CrsControlPersonEdit children,
 * one child per row. ToEntity groups cell keys by a row token and fills each child's properties by
 * reflection, using each property's first attribute argument as a 12-character code. ToDictionary
 * does the reverse, building keys with CellKey.ConvertCellNumber.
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
    /// Data portal operations on this list are routed to the named factory type instead of the
    /// class itself.
    /// </summary>
    [Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Edit.CrsControlPersonEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CrsControlPersonEditList : global::Csla.BusinessListBase<CrsControlPersonEditList, CrsControlPersonEdit>
    {
        public static CrsControlPersonEditList ToEntity(string keyRow, int numSheet, Dictionary<string, string> cells)
        {
            CrsControlPersonEditList list = new CrsControlPersonEditList();
            // Characters 20 to 27 of each matching key are the row token, so every key starting
            // with keyRow must be at least 28 characters long, and Convert.ToInt32 below needs the
            // token to be numeric.
            List<string> ts = cells.Keys.Where(w => w.StartsWith(keyRow)).Select(k => k.Substring(20, 8)).Distinct().ToList();
            foreach (string t in ts)
            {
                CrsControlPersonEdit item = Csla.DataPortal.CreateChild<CrsControlPersonEdit>();
                PropertyInfo[] props = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo prop in props)
                {
                    string key = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    if (key.Length == 12)
                    {
                        string value = "";
                        // Cells missing from the dictionary leave the property at the value it was
                        // created with.
                        if (cells.TryGetValue(CellKey.ConvertCellNumber(key, null, numSheet, Convert.ToInt32(t)), out value))
                        {
                            try
                            {
                                // Nullable ints match too, since their full name contains
                                // System.Int32; values are parsed with the client culture.
                                if (prop.PropertyType.FullName.Contains("System.Int32") && value != null)
                                    prop.SetValue(item, Convert.ToInt32(value, B2Culture.ClientCulture));
                                else
                                    prop.SetValue(item, value);
                            }
                            catch
                            {
                                // A value that fails conversion is stored as null instead of
                                // stopping the load.
                                prop.SetValue(item, null);
                            }
                        }
                    }
                }
                list.Add(item);
            }
            return list;
        }

        public static Dictionary<string, string> ToDictionary(int numSheet, CrsControlPersonEditList adr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int i = 0;
            foreach (CrsControlPersonEdit ad in adr)
            {
                PropertyInfo[] props = ad.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo prop in props)
                {
                    string key = prop.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');
                    // Unlike ToEntity, the code must also be all digits here.
                    if (key.Length == 12 && key.All(char.IsDigit))
                    {
                        object value = prop.GetValue(ad);
                        if (value != null)
                            dic[CellKey.ConvertCellNumber(key, null, numSheet, i)] = value.ToString();
                    }
                }
                // Rows are renumbered from zero, so tokens 00000003 and 00000007 read by ToEntity
                // come back as rows 0 and 1.
                i++;
            }
            return dic;
        }
    }
}
