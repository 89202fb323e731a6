/*
 * Updates the calc, check and XSD check statuses of one document. Each status is written only when
 * the command's value is not DocCheckStatus.DontChange, so callers can change any subset. A
 * missing document leaves the database untouched.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data.Entity;
using System.Linq;


namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
	#region  Описание

	/// <summary>
	/// Обновляет статус формата и расчетов для указанного документа (Clone 111. NextDocIdCommandFactory)
	/// </summary>
	#endregion
	public class SetCheckStatusCommandFactory : ObjectFactory
	{
		#region  Основные методы

		[RunLocal]
		public SetCheckStatusCommand Execute(SetCheckStatusCommand cmd)
		{
			using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.DocumentId);

				if (doc == null)
				{
					return cmd;
				}

				// The status is stored as the enum's numeric value converted to a byte.
				if (cmd.CalcStatus != Domain.Enums.DocCheckStatus.DontChange)
					doc.CalcStatus = Convert.ToByte(cmd.CalcStatus);

				if (cmd.CheckStatus != Domain.Enums.DocCheckStatus.DontChange)
					doc.CheckStatus = Convert.ToByte(cmd.CheckStatus);

				if (cmd.XsdCheckStatus != Domain.Enums.DocCheckStatus.DontChange)
					doc.XsdCheckStatus = Convert.ToByte(cmd.XsdCheckStatus);

				// This runs even when all three statuses are DontChange, in which case there is
				// nothing pending to write.
				ctx.DbContext.SaveChanges();
			}//using ctx

			return cmd;
		}

		#endregion
	}
}
