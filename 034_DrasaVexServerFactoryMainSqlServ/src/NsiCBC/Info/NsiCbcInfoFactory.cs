/*
 * Resolves one CBC record in two stages. The criteria overload runs raw SQL against the history
 * view to find the ID_B2W of the row valid on a date. It then passes that id to the integer
 * overload, which reads the record through the EF6 context and copies its fields into a new
 * NsiCbcInfo. When no history row covers the date, a second query takes the row with the latest
 * begin_date instead. Both overloads open their managers under the same "B2SqlDbContext" name.
 */
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Data.EF6;
using System.Linq;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;
using System;
using System.Data.Entity.SqlServer;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCbc.Info
{
    public class NsiCbcInfoFactory : ObjectFactory
    {
        [RunLocal()]
        public NsiCbcInfo Fetch(NsiCbcCriteria cr)
        {
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 removes the ADO.NET time limit, so a slow scan of the history
                    // view waits instead of failing with a timeout.
                    cmd.CommandTimeout = 0;

                    // Idb2W takes precedence over Code when both are set, and it is matched
                    // against the id_cbc_first column rather than ID_B2W.
                    if (cr.Idb2W.HasValue)
                    {
                        cmd.CommandText = "SELECT [ID_B2W] FROM [dbo].[B2N_V_CBC_FULL_HISTORY] where [id_cbc_first] = @id and ([begin_date] <= @bdate and ([end_date] >= @bdate or [end_date] is null))";
                        SqlParameter p0 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Int32, Value = cr.Idb2W, ParameterName = "@id" };
                        cmd.Parameters.Add(p0);
                    }
                    else
                        if (!string.IsNullOrWhiteSpace(cr.Code))
                        {
                            cmd.CommandText = "SELECT [ID_B2W] FROM [dbo].[B2N_V_CBC_FULL_HISTORY] where [code] = @code and ([begin_date] <= @bdate and ([end_date] >= @bdate or [end_date] is null))";
                            SqlParameter p0 = new SqlParameter
                            {
                                Direction = ParameterDirection.Input,
                                DbType = DbType.String,
                                Value = cr.Code,
                                ParameterName = "@code"
                            };
                            cmd.Parameters.Add(p0);
                        }

                    // A BeginDate left at DateTime.MinValue becomes the current time, so default
                    // criteria look up the record valid today, and DbType.Date drops the time
                    // part; for example, an unset BeginDate matches rows with begin_date on or
                    // before today and end_date null or on or after today.
                    SqlParameter p1 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Date, Value = cr.BeginDate == DateTime.MinValue ? DateTime.Now : cr.BeginDate, ParameterName = "@bdate" };
                    cmd.Parameters.Add(p1);

                    SqlParameter p2 = new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Date, Value = cr.EndDate == DateTime.MinValue ? DateTime.Now : cr.EndDate, ParameterName = "@edate" };
                    cmd.Parameters.Add(p2);

                    SqlDataReader rdr = cmd.ExecuteReader();
                    bool isOk = false;
                    var b = new NsiCbcInfo();

                    // Each returned row overwrites b, so when several history rows cover the date
                    // the last one read wins; isOk only records that at least one row came back,
                    // and b becomes null if Fetch(int) finds no matching IdB2W.
                    while (rdr.Read())
                    {
                        int id = (int)rdr["ID_B2W"];
                        b = Fetch(id);
                        isOk = true;
                    }
                    rdr.Close();

                    // The fallback query filters on id_cbc_first when Idb2W is set, otherwise on
                    // the code.
                    if (!isOk)
                    {
                        // The first query's parameters are cleared so the date values and the
                        // earlier key parameter are not carried into the date-free query, and the
                        // single key parameter is then rebuilt.
                        cmd.Parameters.Clear();
                        // TOP 1 ordered by begin_date descending picks the most recent history
                        // row, so a date outside every range still resolves to the latest version;
                        // if even this finds nothing, b stays an empty NsiCbcInfo rather than
                        // null.
                        cmd.CommandText = cr.Idb2W.HasValue
                            ? "SELECT TOP 1 [ID_B2W] FROM [dbo].[B2N_V_CBC_FULL_HISTORY] where [id_cbc_first] = @id order by begin_date desc "
                            : "SELECT TOP 1 [ID_B2W] FROM [dbo].[B2N_V_CBC_FULL_HISTORY] where [code] = @code order by begin_date desc ";
                        SqlParameter p3 = cr.Idb2W.HasValue
                            ? new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.Int32, Value = cr.Idb2W, ParameterName = "@id" }
                            : new SqlParameter { Direction = ParameterDirection.Input, DbType = DbType.String, Value = cr.Code, ParameterName = "@code" };
                        cmd.Parameters.Add(p3);

                        rdr = cmd.ExecuteReader();
                        b = new NsiCbcInfo();

                        while (rdr.Read())
                        {
                            int id = (int)rdr["ID_B2W"];
                            b = Fetch(id);
                        }
                        rdr.Close();
                    }

                    return b;
                }
            }
        }

        /// <summary>
        /// Looks up the first row whose IdB2W equals cbc and returns null when none exists; the
        /// entity is fully read before the context manager is disposed, so the mapping below only
        /// touches loaded values.
        /// </summary>
        [RunLocal()]
        public NsiCbcInfo Fetch(int cbc)
        {
            B2NNsiCbc b;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                b = ctx.DbContext.B2NNsiCbc.FirstOrDefault(o => o.IdB2W == cbc);
            }

            if (b != null)
            {
                var result = new NsiCbcInfo();

                LoadProperty(result, NsiCbcInfo.IdProperty, b.Id);
                LoadProperty(result, NsiCbcInfo.CodeProperty, b.Code);
                LoadProperty(result, NsiCbcInfo.IdB2WProperty, b.IdB2W);
                LoadProperty(result, NsiCbcInfo.FullNameProperty, b.FullName);
                LoadProperty(result, NsiCbcInfo.ShortNameProperty, b.ShortName);
                LoadProperty(result, NsiCbcInfo.BeginDateProperty, b.BeginDate);

                // EndDate is loaded only when present, so an open-ended record leaves the property
                // at its default value.
                if (b.EndDate != null)
                {
                    LoadProperty(result, NsiCbcInfo.EndDateProperty, b.EndDate);
                }

                return result;
            }

            return null;
        }
    }
}
