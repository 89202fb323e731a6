/*
 * Reads the client activity table from either SQL Server or PostgreSQL, chosen by the command-line
 * DBMS setting, and returns only the rows whose last activity falls within 65 seconds of the
 * current UTC time. Both readers run the same column list and map each row to an ActiveUser, using
 * empty defaults for NULL columns. Each applies the same recency filter after its connection block
 * ends. The form's refresh button calls GetActiveUsers to rebuild its list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Npgsql;

namespace DrasaVex.BeforeSetup
{
    public class ActiveUser
    {
        public Guid Id { get; set; }
        public string ComputerUserName { get; set; }
        public string Domain { get; set; }
        public string IpAddress { get; set; }
        public string ComputerName { get; set; }
        public DateTime LastActiveTime { get; set; }
        /// <summary>
        /// Holds the same instant as LastActiveTime, passed through ToLocalTime for display in the
        /// grid. The recency filter uses LastActiveTime against UtcNow instead.
        /// </summary>
        public DateTime LocalLastActiveTime { get; set; }
        /// <summary>
        /// Declared nullable, but both readers store Guid.Empty rather than null when the column is
        /// NULL.
        /// </summary>
        public Guid? UserId { get; set; }


        public static List<ActiveUser> GetActiveUsers()
        {
            // ParsCmdLine lower-cases Rdbms and defaults it to "mssql", so only the exact values
            // "mssql" and "pgsql" are accepted; any other value throws.
            switch (CmdLineArgs.Rdbms)
            {
                case "mssql":
                    {
                        return GetActiveUsersSql();
                    }
                case "pgsql":
                    {
                        return GetActiveUsersPg();
                    }
                default:
                    {
                        throw new Exception("Неизвестный тип СУБД: " + CmdLineArgs.Rdbms + ".");
                    }

            }
        }

        public static List<ActiveUser> GetActiveUsersSql()
        {
            var res = new List<ActiveUser>();

            using (var conn = new SqlConnection(CmdLineArgs.ConnString))
            {
                var cmd = new SqlCommand(@"SELECT [ID]
                              ,[B2N_USER_ID]
                              ,[USER_NAME]
                              ,[IP_ADDRESS]
                              ,[COMP_NAME]
                              ,[COMP_DOMAIN]
                              ,[LAST_ACTIVE_TIME]                              
                          FROM [dbo].[B2N_ACTIVE_CLIENT];", conn);

                conn.Open();

                var reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Columns are read by ordinal, so this mapping must keep the SELECT list
                        // order. ID and LAST_ACTIVE_TIME are read without a NULL check, while the
                        // nullable text columns become empty strings.
                        var user = new ActiveUser
                        {
                            Id = reader.GetGuid(0),
                            UserId = (reader[1] != DBNull.Value) ? reader.GetGuid(1) : Guid.Empty,
                            ComputerUserName = (reader[2] != DBNull.Value) ? reader.GetString(2) : string.Empty,
                            IpAddress = (reader[3] != DBNull.Value) ? reader.GetString(3) : string.Empty,
                            ComputerName = (reader[4] != DBNull.Value) ? reader.GetString(4) : string.Empty,
                            Domain = (reader[5] != DBNull.Value) ? reader.GetString(5) : string.Empty,
                            LastActiveTime = reader.GetDateTime(6),
                            LocalLastActiveTime = reader.GetDateTime(6).ToLocalTime()
                        };

                        res.Add(user);
                    }
                }
                reader.Close();
            }
            // Example: at UtcNow 12:00:00, a row last active at 11:59:00 (60 s) is kept and one at
            // 11:58:50 (70 s) is dropped. A timestamp ahead of the clock gives a negative span and
            // is also kept.
            return res.Where(u => DateTime.UtcNow.Subtract(u.LastActiveTime).TotalSeconds <= 65).ToList();
        }

        public static List<ActiveUser> GetActiveUsersPg()
        {
            var res = new List<ActiveUser>();

            using (var conn = new NpgsqlConnection(CmdLineArgs.ConnString))
            {
                // Mirrors the SQL Server query column for column; PostgreSQL matches these
                // unquoted identifiers in lower case.
                var cmd = new NpgsqlCommand(@"SELECT  ID
                              ,B2N_USER_ID
                              ,USER_NAME
                              ,IP_ADDRESS
                              ,COMP_NAME
                              ,COMP_DOMAIN
                              ,LAST_ACTIVE_TIME
                          FROM B2N_ACTIVE_CLIENT;", conn);

                conn.Open();

                var reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var user = new ActiveUser
                        {
                            Id = reader.GetGuid(0),
                            UserId = (reader[1] != DBNull.Value) ? reader.GetGuid(1) : Guid.Empty,
                            ComputerUserName = (reader[2] != DBNull.Value) ? reader.GetString(2) : string.Empty,
                            IpAddress = (reader[3] != DBNull.Value) ? reader.GetString(3) : string.Empty,
                            ComputerName = (reader[4] != DBNull.Value) ? reader.GetString(4) : string.Empty,
                            Domain = (reader[5] != DBNull.Value) ? reader.GetString(5) : string.Empty,
                            LastActiveTime = reader.GetDateTime(6),
                            LocalLastActiveTime = reader.GetDateTime(6).ToLocalTime()
                        };

                        res.Add(user);
                    }
                }
                reader.Close();
            }
            // Applies the same 65-second window as the SQL Server path.
            return res.Where(u => DateTime.UtcNow.Subtract(u.LastActiveTime).TotalSeconds <= 65).ToList();
        }

    }
}
