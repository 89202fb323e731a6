/*
 * Reads every row of the FATCA group-type account table with a plain SQL query and returns the
 * rows as a read-only list. Fetch opens a named connection and runs the SELECT. It passes each
 * reader row to createFromReader, which copies the five columns by position into a new info
 * object. The list is unlocked while it is filled and locked again before it is returned.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.ICRS.Info;
using System.Data;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    class IFatcaGroupTypeAccountInfoListFactory : ObjectFactory
    {

        [RunLocal]
        public IFatcaGroupTypeAccountInfoList  Fetch()
        {

            IFatcaGroupTypeAccountInfoList items = new IFatcaGroupTypeAccountInfoList();

            // The list rejects Add while it is read-only, so it is unlocked for the fill and
            // locked again after the connection scope closes.
            SetIsReadOnly(items, false);

            using (var ctx = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {

                using (var cmd = ctx.Connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @" SELECT 
                      [GROUP_TYPE]    
                     ,[ACCOUNT_COUNT] 
                     ,[AMOUNT_TOTAL]  
                     ,[AMOUNT_BALANCE] 
                     ,[CURRENCY_CODE]  
                 FROM [dbo].[B2N_IFATCA_GROUP_TYPE_ACCOUNT] ";

                    // createFromReader reads columns by ordinal, so the column order of the SELECT
                    // is the mapping; reordering the SELECT would put values into the wrong
                    // properties.
                    SqlDataReader dr = cmd.ExecuteReader();

                    if (dr.HasRows)
                    {

                        while (dr.Read())
                        {
                            items.Add(createFromReader(dr));
                        }

                    }

                }
            }

            SetIsReadOnly(items, true);

            return items;
        }


        /// <summary>
        /// Ordinal 0 goes to GroupType, 1 to AccountCount, 2 to AmountTotal, 3 to AmountBalance and
        /// 4 to CurrencyCode, matching the SELECT list.
        /// </summary>
        private IFatcaGroupTypeAccountInfo createFromReader(SqlDataReader reader)
        {


            IFatcaGroupTypeAccountInfo item = new IFatcaGroupTypeAccountInfo();

            //записываем значения во внутренние свойства объекта не обращаясь к его свойствам				
            LoadProperty(item, IFatcaGroupTypeAccountInfo.GroupTypeProperty, reader.GetValue(0));
			LoadProperty(item, IFatcaGroupTypeAccountInfo.AccountCountProperty, reader.GetValue(1));
			LoadProperty(item, IFatcaGroupTypeAccountInfo.AmountTotalProperty, reader.GetValue(2));
			LoadProperty(item, IFatcaGroupTypeAccountInfo.AmountBalanceProperty, reader.GetValue(3));
			LoadProperty(item, IFatcaGroupTypeAccountInfo.CurrencyCodeProperty, reader.GetValue(4));

			return item;
        }

    }
}
