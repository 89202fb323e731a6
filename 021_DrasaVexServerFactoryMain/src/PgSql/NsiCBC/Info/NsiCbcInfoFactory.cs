/*
 * Resolves one classifier entry that is valid at a given date and maps it to an NsiCbcInfo. The
 * criteria overload queries the B2N_V_CBC_FULL_HISTORY view with a raw Npgsql command. It matches
 * by Idb2W when that is set, otherwise by code. Each ID_B2W it reads goes to the int overload,
 * which loads the B2NNsiCbc row through the EF context and copies its fields. When no version
 * covers the date, a second query on the same command picks the newest version by begin_date
 * instead.
 */
using System;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using Npgsql;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCbc.Info
{
    public class NsiCbcInfoFactory: ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run this method in the calling process instead of
        /// forwarding it to a remote portal server.
        /// </summary>
        [RunLocal]
        public NsiCbcInfo Fetch(NsiCbcCriteria cr)
        {
            // The connection comes from CSLA's ConnectionManager under the name "B2PgDbContext"
            // and is released when this using block ends.
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of zero lets the query wait without limit.
                    cmd.CommandTimeout = 0;
                    // Idb2W takes priority over Code, and its value is compared with the view's
                    // id_cbc_first column.
                    if (cr.Idb2W != null)
                    {
                        cmd.CommandText = "SELECT ID_B2W FROM B2N_V_CBC_FULL_HISTORY where id_cbc_first = @id and (begin_date <= @bdate and (end_date >= @bdate or end_date is null))";
                        var param = new NpgsqlParameter
                        {
                            Direction = ParameterDirection.Input,
                            DbType = DbType.Int32,
                            Value = cr.Idb2W,
                            ParameterName = "@id"
                        };
                        cmd.Parameters.Add(param);
                    }
                    else if (!string.IsNullOrWhiteSpace(cr.Code))
                    {
                        cmd.CommandText = "SELECT ID_B2W FROM B2N_V_CBC_FULL_HISTORY where code = @code and (begin_date <= @bdate and (end_date >= @bdate or end_date is null))";
                        var param = new NpgsqlParameter
                        {
                            Direction = ParameterDirection.Input,
                            DbType = DbType.String,
                            Value = cr.Code,
                            ParameterName = "@code"
                        };
                        cmd.Parameters.Add(param);
                    }
                    // @bdate selects the version whose begin_date is on or before it and whose
                    // end_date is on or after it or is null. A BeginDate left at DateTime.MinValue
                    // is replaced by the current time, so an unset date looks up the version valid
                    // now.
                    var pbd = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Date,
                        Value = cr.BeginDate == DateTime.MinValue ? DateTime.Now : cr.BeginDate,
                        ParameterName = "@bdate"
                    };
                    cmd.Parameters.Add(pbd);
                    // @edate is filled the same way from EndDate, with MinValue replaced by the
                    // current time.
                    var ped = new NpgsqlParameter
                    {
                        Direction = ParameterDirection.Input,
                        DbType = DbType.Date,
                        Value = cr.EndDate == DateTime.MinValue ? DateTime.Now : cr.EndDate,
                        ParameterName = "@edate"
                    };
                    cmd.Parameters.Add(ped);
                    var rdr = cmd.ExecuteReader();
                    var found = false;
                    // Starts as an empty NsiCbcInfo, which is what is returned if the reader
                    // yields no row.
                    NsiCbcInfo cbc = new NsiCbcInfo();
                    // If several rows match, each one is fetched in turn and the last row read
                    // overwrites the earlier results.
                    while (rdr.Read())
                    {
                        int id = (int)rdr["ID_B2W"];
                        cbc = this.Fetch(id);
                        found = true;
                    }
                    // Npgsql allows only one open reader per connection, so this one must be
                    // closed before the fallback query runs.
                    rdr.Close();
                    // Fallback: no version valid at the date, so take the newest version by
                    // begin_date. It filters by Idb2W when set, otherwise by code.
                    if (!found)
                    {
                        // Clearing drops the key, @bdate and @edate parameters, so only the key
                        // parameter is bound again for the fallback SQL.
                        cmd.Parameters.Clear();
                        cmd.CommandText = cr.Idb2W != null
                            ? "SELECT ID_B2W FROM B2N_V_CBC_FULL_HISTORY where id_cbc_first = @id order by begin_date desc limit 1"
                            : "SELECT ID_B2W FROM B2N_V_CBC_FULL_HISTORY where code = @code order by begin_date desc limit 1";
                        var param = new NpgsqlParameter
                        {
                            Direction = ParameterDirection.Input,
                            DbType = cr.Idb2W != null ? DbType.Int32 : DbType.String,
                            Value = cr.Idb2W != null ? (object)cr.Idb2W : cr.Code,
                            ParameterName = cr.Idb2W != null ? "@id" : "@code"
                        };
                        cmd.Parameters.Add(param);
                        rdr = cmd.ExecuteReader();
                        // Reset so that an empty NsiCbcInfo is returned when the fallback query
                        // also reads no row.
                        cbc = new NsiCbcInfo();
                        while (rdr.Read())
                        {
                            int id = (int)rdr["ID_B2W"];
                            cbc = this.Fetch(id);
                        }
                        rdr.Close();
                    }
                    return cbc;
                }
            }
        }

        /// <summary>
        /// Loads the B2NNsiCbc entity whose IdB2W equals cbc and maps it, or returns null when no
        /// such row exists.
        /// </summary>
        [RunLocal]
        public NsiCbcInfo Fetch(int cbc)
        {
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NNsiCbc det;
            
            // The EF context is disposed before mapping; only scalar fields of the already loaded
            // entity are read afterwards.
            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                det = ctx.DbContext.B2NNsiCbc.FirstOrDefault(o => o.IdB2W == cbc);
            }

            if (det != null)
            {
                var res = new NsiCbcInfo();
                // LoadProperty sets each value directly, without running CSLA authorization or
                // business rules.
                LoadProperty(res, NsiCbcInfo.IdProperty, det.Id);
                LoadProperty(res, NsiCbcInfo.CodeProperty, det.Code);
                LoadProperty(res, NsiCbcInfo.IdB2WProperty, det.IdB2W);
                LoadProperty(res, NsiCbcInfo.FullNameProperty, det.FullName);
                LoadProperty(res, NsiCbcInfo.ShortNameProperty, det.ShortName);
                LoadProperty(res, NsiCbcInfo.BeginDateProperty, det.BeginDate);
                // For an open-ended version, EndDate keeps the property's default value instead of
                // being loaded with null.
                if (det.EndDate.HasValue)
                {
                    LoadProperty(res, NsiCbcInfo.EndDateProperty, det.EndDate);
                }
                return res;
            }
            return null;
        }
    }
}
