/*
 * Turns abbreviation and object rows, read either from DataTables or from DBF files in code page
 * 866, into lists of records. Abbreviations must be loaded first, because CreateObjects matches
 * each object's Socr and Level against AbbrevsList. CreateObjects works in two passes: it appends
 * one record per kept row with a sequential id and indexes its code, then fills AbbrevId and
 * ParentId for the whole list, so a parent listed after its child is still found. Ids, the code
 * index and ObjectsList persist across calls, so repeated loads append.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;
using dBASE.NET;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Client.Desktop.WizardInstallKladr
{
    public class ProcessingData
    {
        public KladrAbbrevsList AbbrevsList { get; set; }

        public KladrObjectsList ObjectsList { get; set; }

        /// <summary>
        /// Maps a 13-character code to the id given to it; every kept row except level 5 is added,
        /// so only those can be parents, and Dictionary.Add throws on a repeated code, including
        /// the empty code used for rows without CODE.
        /// </summary>
        private Dictionary<string, int> _dict;

        /// <summary>
        /// Last id handed out; ids start at 1 and keep counting across CreateObjects calls.
        /// </summary>
        private int _metter;

        public ProcessingData()
        {
            ObjectsList = new KladrObjectsList();
            _dict = new Dictionary<string, int>();
            _metter = 0;
        }

        /// <summary>
        /// Replaces AbbrevsList; KOD_T_ST and LEVEL must convert to Int16, or Convert throws and
        /// the load stops.
        /// </summary>
        public void CreateAbbrevs(System.Data.DataTable tableAbbrevs)
        {
            AbbrevsList = new KladrAbbrevsList();
            foreach (DataRow row in tableAbbrevs.Rows)
            {
                AbbrevsList.List.Add(new DrasaVex.Domain.KladrMasterImport.Info.KladrAbbrevs()
                {
                    FullName = row["SOCRNAME"].ToString(),
                    Id = Convert.ToInt16(row["KOD_T_ST"]),
                    ShortName = row["SCNAME"].ToString(),
                    Level = Convert.ToInt16(row["LEVEL"])
                });
            }
        }

        public void CreateAbbrevs(string file)
        {
            var dbf = new Dbf(Encoding.GetEncoding(866));
            dbf.Read(file);
            AbbrevsList = new KladrAbbrevsList();
            foreach (DbfRecord record in dbf.Records)
            {
                AbbrevsList.List.Add(new DrasaVex.Domain.KladrMasterImport.Info.KladrAbbrevs()
                {
                    FullName = record["SOCRNAME"].ToString(),
                    Id = Convert.ToInt16(record["KOD_T_ST"]),
                    ShortName = record["SCNAME"].ToString(),
                    Level = Convert.ToInt16(record["LEVEL"])
                });
            }
        }

        public void CreateObjects(System.Data.DataTable tableObjects)
        {
            foreach (DataRow row in tableObjects.Rows)
            {
                byte? level = null;
                string code = string.Empty;

                //Оставляем только актуальную запись
                if (row["CODE"] != DBNull.Value)
                {
                    code = row["CODE"].ToString();
                    // Only codes ending in "00" are kept; other rows are skipped without taking an
                    // id, and a code shorter than two characters makes Substring throw.
                    if (code.Substring(code.Length - 2, 2) != "00")
                        continue;

                    // A 13-character code gets its level from GetLevel, a 17-character code is
                    // level 5, and any other length leaves level null, stored as 0.
                    if (code.Length == 13)
                        level = GetLevel(code);
                    else if (code.Length == 17) level = 5;
                }

                ObjectsList.List.Add(new KladrObjects()
                {
                    Code = code,
                    Socr = row["SOCR"] != DBNull.Value ? row["SOCR"].ToString() : string.Empty,
                    GniNum = row["GNINMB"] != DBNull.Value ? row["GNINMB"].ToString() : string.Empty,
                    Id = ++_metter,
                    Level = level ?? 0,
                    Okato = row["OCATD"] != DBNull.Value ? row["OCATD"].ToString() : string.Empty,
                    ObjectName = row["NAME"] != DBNull.Value ? row["NAME"].ToString() : string.Empty,
                    ParentId = null,
                    PostIndex = row["INDEX"] != DBNull.Value ? row["INDEX"].ToString() : string.Empty,
                    AbbrevId = null
                });
                if (level != 5) _dict.Add(code, _metter);
            }
            //Заполняем AbbrevId и ParentID
            foreach (var item in ObjectsList.List)
            {
                KladrAbbrevs temp = AbbrevsList.List.FirstOrDefault(f => f.Level == item.Level
                    && f.ShortName == item.Socr);
                if (temp != null)
                {
                    item.AbbrevId = temp.Id;
                }
                // Level 1 objects keep a null ParentId; every other level, including 0, goes to
                // GetParentId, which returns null for level 0.
                if (item.Level != 1 || item.Level == null)
                    item.ParentId = GetParentId(item);
            }
        }

        /// <summary>
        /// Same steps as the DataTable overload, but reads records from a DBF file and tests fields
        /// against null instead of DBNull.
        /// </summary>
        public void CreateObjects(string file)
        {
            var dbf = new Dbf(Encoding.GetEncoding(866));
            dbf.Read(file);
            Dictionary<string, int> columns = new Dictionary<string, int>();
            foreach (DbfField column in dbf.Fields)
                columns.Add(column.Name, dbf.Fields.IndexOf(column));

            foreach (DbfRecord record in dbf.Records)
            {
                byte? level = null;
                string code = string.Empty;

                //Оставляем только актуальную запись
                if (record["CODE"] != DBNull.Value)
                {
                    code = record["CODE"].ToString();
                    if (code.Substring(code.Length - 2, 2) != "00")
                        continue;

                    if (code.Length == 13)
                        level = GetLevel(code);
                    else if (code.Length == 17) level = 5;
                }

                ObjectsList.List.Add(new KladrObjects()
                {
                    Code = code,
                    Socr = record["SOCR"] != null ? record["SOCR"].ToString() : string.Empty,
                    GniNum = record["GNINMB"] != null ? record["GNINMB"].ToString() : string.Empty,
                    Id = ++_metter,
                    Level = level ?? 0,
                    Okato = record["OCATD"] != null ? record["OCATD"].ToString() : string.Empty,
                    ObjectName = record["NAME"] != null ? record["NAME"].ToString() : string.Empty,
                    ParentId = null,
                    PostIndex = record["INDEX"] != null ? record["INDEX"].ToString() : string.Empty,
                    AbbrevId = null
                });
                if (level != 5) _dict.Add(code, _metter);
            }
            //Заполняем AbbrevId и ParentID
            foreach (var item in ObjectsList.List)
            {
                KladrAbbrevs temp = AbbrevsList.List.FirstOrDefault(f => f.Level == item.Level
                    && f.ShortName == item.Socr);
                if (temp != null)
                {
                    item.AbbrevId = temp.Id;
                }
                if (item.Level != 1 || item.Level == null)
                    item.ParentId = GetParentId(item);
            }
        }

        /// <summary>
        /// Walks up the code hierarchy: cutLength starts at the prefix length for the object's
        /// level and drops by 3, each prefix is padded with zeros to 13 characters and looked up in
        /// _dict, and the first hit wins, so a missing direct parent falls back to a higher
        /// ancestor. Example: level 3 code 7700100200000 tries 7700100000000, then 7700000000000.
        /// Level 5 starts from the first 11 characters of its 17-character code.
        /// </summary>
        private int? GetParentId(KladrObjects objects)
        {
            int? id = null;
            int cutLength;
            if (objects.Level == 5) cutLength = 11;
            else if (objects.Level == 4) cutLength = 8;
            else if (objects.Level == 3) cutLength = 5;
            else if (objects.Level == 2) cutLength = 2;
            else cutLength = 0;
            for (; cutLength > 0; cutLength -= 3)
            {
                string code = objects.Code.Substring(0, cutLength).PadRight(13, '0');
                int ID;
                if (_dict.TryGetValue(code, out ID))
                {
                    id = ID;
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// Regex.Split with capturing groups puts the 2, 3, 3, 3 and 2 digit groups at indexes 1 to
        /// 5; the level is the last of the first four groups that isn't all zeros (the 2-digit one
        /// padded to "000" for comparison), or 99 if all are zero. Example: 7700100000000 gives 77,
        /// 001, 000, 000, so level 2. A code with non-digits doesn't match, leaving one element,
        /// and temp[1] throws.
        /// </summary>
        private byte GetLevel(string code)
        {
            byte level = 99;
            string[] temp = Regex.Split(code, "([\\d]{2})([\\d]{3})([\\d]{3})([\\d]{3})([\\d]{2})");
            for (byte i = 1; i < 5; i++)
            {
                if (temp[i].PadRight(3, '0') != "000")
                    level = i;
            }
            return level;
        }
    }
}
