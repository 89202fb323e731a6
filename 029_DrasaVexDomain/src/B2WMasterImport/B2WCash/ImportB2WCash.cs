/*
 * Loads two lookup tables from the legacy database and holds them in static fields: contoras from
 * two tables and countries joined to a reference table. It also holds an editable list of links
 * between legacy integer ids and new Guid ids. The open connection comes from
 * B2WConnection.GetConnection, so a successful Connect must come first. Each loader must run
 * before its lookups: GetListContora before GetContora and GetCode, GetList before the link
 * methods and SaveList, and GetListCountry before GetCountryId. Until then the matching field is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.B2WContoraSearch;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCountry.Command;

namespace DrasaVex.Domain.B2WMasterImport.B2WCash
{
    public static class ImportB2WCash
    {
        /// <summary>
        /// Link list loaded by GetList; every link lookup, change and delete works on this
        /// in-memory list until SaveList runs.
        /// </summary>
        private static B2NImportLinkEditList _list;
        private static List<ImportB2WContora> _listContora;
        /// <summary>
        /// Country rows as (country Id, Alfa2, Alfa3, numeric Code, joined reference ID), in that
        /// item order.
        /// </summary>
        private static List<Tuple<int, String, String, String, int>> _listCountry;

        /// <summary>
        /// The list is reset before the connection check, so with no open connection it stays empty
        /// and SendContoraListCommand is not run.
        /// </summary>
        public static void GetListContora()
        {
            _listContora = new List<ImportB2WContora>();

            var connection = B2WConnection.B2WConnection.GetConnection();

            if (connection == null)
                return;

            // Rows from the second table carry IsFuflo 1 and those from the first carry 0. UNION,
            // not UNION ALL, drops rows identical in every column.
            var cmd = new OleDbCommand("select tof.Id As Id, tof.Code As Code, tof.ShortName As Sname, tof.ContoraType As Ctype, 0 As IsFuflo from  TaxOffice As tof " +
                                       "union select uc.ID As Id, uc.Code As Code, uc.Name As Sname, uc.ContoraType As Ctype, 1 As IsFuflo from  UserContoras As uc ", connection);

            OleDbDataReader reader = cmd.ExecuteReader();

            if (reader != null)
            {
                while (reader.Read())
                {
                    // A null or non-numeric Id or ContoraType stops the load with a conversion
                    // exception.
                    var id = Convert.ToInt32(reader["Id"].ToString());
                    var code = reader["Code"].ToString();
                    var name = reader["Sname"].ToString();
                    var isf = reader["IsFuflo"].ToString() == "1";
                    var type = Convert.ToInt32(reader["Ctype"].ToString());

                    _listContora.Add(new ImportB2WContora(id, code, name, isf, type)); ;
                }
                reader.Close();
            }
            SendContoraListCommand.Execute(_listContora);
        }

        public static void GetList(bool onlyRef)
        {
            // The onlyRef flag is passed straight to the list's fetch as its criteria.
            _list = DataPortal.Fetch<B2NImportLinkEditList>(onlyRef);
        }

        public static void SaveList()
        {
            _list.Save();
        }

        /// <summary>
        /// The name only has to match when a name is given and the type is not 0. Returns 0 when
        /// nothing matches.
        /// </summary>
        public static int GetContora(string code, int type, string name = null)
        {
            var res =
                _listContora.Where(
                    sao => sao.Code == code && sao.ContoraType == type && (sao.Name == name || string.IsNullOrEmpty(name) || sao.ContoraType == 0));

            if (res.Any())
            {
                ImportB2WContora importB2WContora = null;

                // With several matches, the first one whose IsFuflo is true wins; otherwise the
                // lowest id does, e.g. ids 5 and 3 with no IsFuflo give 3.
                if (res.Count() > 1)
                {
                    importB2WContora = res.FirstOrDefault(f => f.IsFuflo);

                    return importB2WContora != null ? importB2WContora.B2WIdiD : res.OrderBy(r => r.B2WIdiD).FirstOrDefault().B2WIdiD;
                }

                return res.FirstOrDefault().B2WIdiD;
            }

            return 0;
        }

        public static ImportB2WContora GetContora(int id)
        {
            var res =
                _listContora.FirstOrDefault(
                    sao => sao.B2WIdiD == id);

            if (res != null)
            {
                return res;
            }
            return null;
        }

        public static String GetCode(int id)
        {
            var res =
                _listContora.FirstOrDefault(
                    sao => sao.B2WIdiD == id);

            if (res != null)
            {
                return res.Code;
            }
            // "0" for an unknown id, in line with the 0 that GetContora returns.
            return "0";
        }

        public static B2NImportLinkEdit GetLink(int b2WId, B2WObjectType objType, string context = null)
        {
            // A blank context matches any stored context, so then only id and type decide.
            var res = _list.FirstOrDefault(l => (l.B2Context == context || string.IsNullOrWhiteSpace(context)) && l.B2WId == b2WId && l.B2WObjectType == objType);

            if (res == null)
            {
                // Fallback ignores the id and takes the first link of this type whose context
                // equals the given one exactly.
                res = _list.FirstOrDefault(l => l.B2Context == context && l.B2WObjectType == objType);
            }

            return res;
        }

        private static B2NImportLinkEdit InnerGetLink(int b2WId, List<string> list, string one1, string one2)
        {
            string context = list[0] + ',' + list[1] + ',' + one1 + "," + one2 + "," + list[4];

            B2NImportLinkEdit r2 = GetLink(b2WId, B2WObjectType.ReportStream, context);

            if (r2 != null)
            {
                return r2;
            }
            return null;
        }

        /// <summary>
        /// A link already holding this Guid keeps it and only has its legacy id replaced. Otherwise
        /// a link matching id, type and context gets the Guid, and a new link is added only when
        /// neither exists.
        /// </summary>
        public static void AddOrUpdateLink(int b2WId, B2WObjectType objType, Guid b2NId, string context)
        {
            var link = _list.FirstOrDefault(l => l.B2NId == b2NId);

            if (link == null)
            {
                link = _list.FirstOrDefault(l => (l.B2Context == context || string.IsNullOrWhiteSpace(context)) && l.B2WId == b2WId && l.B2WObjectType == objType);

                if (link == null)
                {
                    _list.AddElem(b2NId, b2WId, objType, context);
                }
                else
                {
                    link.B2NId = b2NId;
                }
            }
            else
            {
                link.B2WId = b2WId;
            }
        }

        public static void DeleteLink(int? b2WId = null, Guid? b2NId = null)
        {
            // Matches on either id that is supplied and removes just the first hit; with both null
            // nothing matches.
            var link = _list.FirstOrDefault(l => (b2NId.HasValue && l.B2NId == b2NId.GetValueOrDefault()) || (b2WId.HasValue && l.B2WId == b2WId.GetValueOrDefault()));

            if (link != null)
            {
                _list.Remove(link);
            }
        }

        public static void GetListCountry()
        {
            _listCountry = new List<Tuple<int, string, string, string, int>>();

            var connection = B2WConnection.B2WConnection.GetConnection();

            if (connection == null)
                return;

            // The inner join drops countries whose Code has no row in nsi_country.
            var cmd = new OleDbCommand("select cnt.Id As IdCnt, cnt.Alfa2 As Code2, cnt.Alfa3 As Code3, cnt.Code As CodeNum, nsi.ID As IdNsi from Country As cnt inner join nsi_country as nsi on cnt.Code = nsi.Code", connection);

            OleDbDataReader reader = cmd.ExecuteReader();

            if (reader != null)
            {
                while (reader.Read())
                {
                    var idCnt = Convert.ToInt32(reader["IdCnt"].ToString());
                    var code2 = reader["Code2"].ToString();
                    var code3 = reader["Code3"].ToString();
                    var code = reader["CodeNum"].ToString();
                    var idNsi = Convert.ToInt32(reader["IdNsi"].ToString());

                    _listCountry.Add(new Tuple<int, string, string, string, int>(idCnt, code2, code3, code, idNsi)); ;
                }
                reader.Close();
            }
        }

        public static int? GetCountryId(int idSearch)
        {
            var res =
                    _listCountry.FirstOrDefault(
                        f => f.Item1 == idSearch);

            if (res != null)
            {
                // Resolves through the numeric code (Item4), not the joined ID in Item5. The
                // result is null when the id is unknown or the command returns a blank value.
                var countryId = GetFieldCommand.Execute("CODE", res.Item4, "ID");
                if (!string.IsNullOrWhiteSpace(countryId))
                {
                    return Convert.ToInt32(countryId);
                }
            }
            return null;
        }
    }
}
