/*
 * Fills a command's result table with budget classification codes and their history. It reads
 * every B2NNsiCbc row with its history in one query. A code with no history gives one row holding
 * only the seven base fields. A code with history gives one row for each history entry, with the
 * base fields repeated. For example, a code with three history entries yields three rows, and a
 * code with none yields one.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.NsiCBC.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCBC.Command
{
	public class GetListCBCHistoryCommandFactory : ObjectFactory
	{
		[RunLocal]
		public GetListCBCHistoryCommand Execute(GetListCBCHistoryCommand cmd)
		{
			// The column names and types are given as alternating pairs, so there are twelve
			// columns; the last five are left to history data.
			cmd.Rez = new OiDataTable(
				 "Id"
				,typeof(System.Guid)
				,"IdB2W"
				,typeof(System.Int32)
				,"Code"
				,typeof(System.String)
				,"FullName"
				,typeof(System.String)
				,"ShortName"
				,typeof(System.String)
				,"BeginDate"
				,typeof(System.Nullable<System.DateTime>)
				,"EndDate"
				,typeof(System.Nullable<System.DateTime>)
				,"IdHist"
				,typeof(System.Nullable<System.Guid>)
				,"BQB2WID"
				,typeof(System.Nullable<System.Int32>)
				,"BQCRB2WID"
				,typeof(System.Nullable<System.Int32>)
				,"BQDSB2WID"
				,typeof(System.Nullable<System.Int32>)
				,"BUDGETCODE"
				,typeof(System.Nullable<System.Int16>));

			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var nsiCbc = ctx.DbContext.B2NNsiCbc
					.Include(i => i.B2NNsiCbcHistory)
					.ToList();
				foreach (var item in nsiCbc)
				{
					// A null history collection is treated like an empty one, so a code without
					// history still appears once instead of being dropped.
					if (item.B2NNsiCbcHistory == null || !item.B2NNsiCbcHistory.Any())
					{
						cmd.Rez.AddRow(
							item.Id,
							item.IdB2W,
							item.Code,
							item.FullName,
							item.ShortName,
							item.BeginDate,
							item.EndDate);
					}
					else
					{
						foreach (var history in item.B2NNsiCbcHistory)
						{
							// The values follow the column order set above, so a change to the
							// table layout means the same change here.
							cmd.Rez.AddRow(
								item.Id,
								item.IdB2W,
								item.Code,
								item.FullName,
								item.ShortName,
								item.BeginDate,
								item.EndDate,
								history.Id,
								history.Bqb2WId,
								history.Bqcrb2WId,
								history.Bqdsb2WId,
								history.BudgetCode);
						}
					}
				}
			}

			return cmd;
		}
	}
}
