/*
 * Flattens the CBC dictionary and its history into one table. Each history entry gives one row
 * that repeats its CBC's fields, and a CBC without history gives a single row with the history
 * columns left unset. For example, a CBC with three history entries yields three rows.
 */
using System;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Linq;
using System.Collections.Generic;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.DataPortalClient;
using Csla.Core;
using Csla.Data.EF6;

using DrasaVex.Domain.NsiCBC.Command;
using DrasaVex.CoreLib.Data;



namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCBC.Command
{
    public class GetListCBCHistoryCommandFactory : ObjectFactory
    {
        [RunLocal]
        public GetListCBCHistoryCommand Execute(GetListCBCHistoryCommand cmd)
        {
            // Twelve columns. The first seven hold CBC fields and the last five hold history
            // fields; the AddRow calls below pass values in this column order.
            cmd.Rez = new OiDataTable("Id", typeof(Guid), "IdB2W", typeof(Int32), "Code", typeof(String), "FullName", typeof(String), "ShortName", typeof(String),
                                      "BeginDate", typeof(DateTime?), "EndDate", typeof(DateTime?), "IdHist", typeof(Guid?), "BQB2WID", typeof(Int32?),
                                      "BQCRB2WID", typeof(Int32?), "BQDSB2WID", typeof(Int32?), "BUDGETCODE", typeof(Int16?));

            using (var dataContext = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include loads every CBC together with its history in one query, and ToList reads
                // all of them into memory before the context is closed.
                List<B2NNsiCbc> listCbc = dataContext.DbContext.B2NNsiCbc.Include(i => i.B2NNsiCbcHistory).ToList();

                foreach (B2NNsiCbc currCbc in listCbc)
                {
                    // A null or empty history collection both count as no history, so such a CBC
                    // still appears once in the result.
                    if (currCbc.B2NNsiCbcHistory == null || !currCbc.B2NNsiCbcHistory.Any())
                    {
                        // Only the seven CBC values are passed here, so this row carries no
                        // history values.
                        cmd.Rez.AddRow(currCbc.Id, currCbc.IdB2W, currCbc.Code, currCbc.FullName, currCbc.ShortName, currCbc.BeginDate, currCbc.EndDate);
                    }
                    else
                    {
                        foreach (B2NNsiCbcHistory itemHist in currCbc.B2NNsiCbcHistory)
                        {
                            cmd.Rez.AddRow(currCbc.Id, currCbc.IdB2W, currCbc.Code, currCbc.FullName, currCbc.ShortName, currCbc.BeginDate, currCbc.EndDate,
                                                itemHist.Id, itemHist.Bqb2WId, itemHist.Bqcrb2WId, itemHist.Bqdsb2WId, itemHist.BudgetCode);
                        }
                    }
                }
            }

            return cmd;
        }
    }
}
