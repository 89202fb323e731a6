/*
 * Turns a domain filter into an extra SQL condition that is appended to a query. An empty string
 * means no condition.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;

using DrasaVex.Domain.Filter;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.BigData;


namespace DrasaVex.Server.Factory.Main.SqlServer.Filter
{
    public static class FilterCreate
    {

        public static string GetFilter(
                                       DrasaVex.Domain.Filter.Filter fil,
                                       string dbName = "",
                                       string tbName = ""
                                      )
        {

            string query = "";

            // A null or cleared filter, and any filter type other than ContractAccount, yield the
            // empty string.
            if (fil == null || fil.IsClear()) return query;


            switch (fil.FilterType) {

                case (FilterType.ContractAccount): {

                    // The clause keeps ids whose row has the given value in column 1 of the cell
                    // table named from dbName and tbName. Single quotes are doubled, so a'b
                    // becomes a''b inside the literal.
                    if (!string.IsNullOrWhiteSpace(fil.CAcontext))
                       query = " and id in (select distinct row_id from " + BigDataControlClass.GetTableCellName(dbName, tbName)
                              +" where col_num = 1 and cell_value = '" + fil.CAcontext.Replace("'","''")
                              +"') ";

                    break;
                }

            }


            return query;
        }



    }
}
