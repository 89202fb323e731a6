/*
 * Turns a domain filter into an SQL fragment that is appended after an existing WHERE condition,
 * returning an empty string for a null or clear filter or for any filter type other than F1.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Enums;

using DrasaVex.Server.Factory.Main.PgSql.BigData;

namespace DrasaVex.Server.Factory.Main.PgSql.Filter
{
    public static class FilterCreate
    {
        public static string GetFilter(Domain.Filter.Filter fil, string dbName = "", string tbName = "")
        {
            string s = "";

            if (fil != null && !fil.IsClear())
            {
                switch (fil.FilterType)
                {
                    case FilterType.F1:
                        {
                            if (!string.IsNullOrWhiteSpace(fil.CAcontext))
                                s = " and id in (select distinct row_id from " + BigDataControlClass.GetTableCellName(dbName, tbName) + " where col_num = 1 and cell_value = '" + fil.CAcontext.Replace("'", "''") + "') ";

                            break;
                        }

                }

            }
            return s;

        }
    }
}
