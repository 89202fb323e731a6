/*
 * Builds a read-only list from the rows of B2N_IFATCA_GROUP_TYPE_ACCOUNT using plain ADO.NET
 * instead of Entity Framework. Fetch gets an Npgsql connection under the B2PgDbContext name and
 * runs one SELECT. It hands each reader row to createFromReader, which maps the row's columns by
 * position. The list is unlocked only while rows are added and is locked again before it is
 * returned.
 */
using Csla;
using Npgsql;
using System.Data;

using DrasaVex.Domain.ICRS.Info;

using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Configuration;

using Csla.Security;
using Csla.Core;
using Csla.Data;


using System.Transactions;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IFatcaGroupTypeAccountInfoListFactory : Csla.Server.ObjectFactory
    {
        #region Factory Methods

        [RunLocal]
        public IFatcaGroupTypeAccountInfoList Fetch()
        {
            IFatcaGroupTypeAccountInfoList list = new IFatcaGroupTypeAccountInfoList();

            this.SetIsReadOnly(list, false);
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of zero removes the command time limit, so a slow query keeps
                    // waiting instead of being aborted.
                    cmd.CommandTimeout = 0;

                    // The column order here is what createFromReader depends on, because it reads
                    // the columns by ordinal 0 to 4.
                    cmd.CommandText = @" SELECT 
                      GROUP_TYPE    
                     ,ACCOUNT_COUNT 
                     ,AMOUNT_TOTAL  
                     ,AMOUNT_BALANCE 
                     ,CURRENCY_CODE  
                 FROM B2N_IFATCA_GROUP_TYPE_ACCOUNT ";

                    var rdr = cmd.ExecuteReader();

                    if (rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            list.Add(createFromReader(rdr));
                        }
                    }
                }
            }
            this.SetIsReadOnly(list, true);
            return list;
        }

        /// <summary>
        /// Each value is passed as the raw object from GetValue, so a NULL column arrives as
        /// DBNull.Value rather than null. Reordering the SELECT list would load values into the
        /// wrong properties.
        /// </summary>
        private IFatcaGroupTypeAccountInfo createFromReader(NpgsqlDataReader reader)
        {
            IFatcaGroupTypeAccountInfo info = new IFatcaGroupTypeAccountInfo();

            // load - read row 
            LoadProperty(info, IFatcaGroupTypeAccountInfo.GroupTypeProperty, reader.GetValue(0));
            LoadProperty(info, IFatcaGroupTypeAccountInfo.AccountCountProperty, reader.GetValue(1));
            LoadProperty(info, IFatcaGroupTypeAccountInfo.AmountTotalProperty, reader.GetValue(2));
            LoadProperty(info, IFatcaGroupTypeAccountInfo.AmountBalanceProperty, reader.GetValue(3));
            LoadProperty(info, IFatcaGroupTypeAccountInfo.CurrencyCodeProperty, reader.GetValue(4));

            return info;
        }

        #endregion Factory Methods
    }
}
