/*
 * Finds the document that pairs with a given document in a shifted reporting period and writes its
 * id into the command. Execute loads the report period and document form, reads the source
 * document's instance number, and turns the period's level type into a length in months. It shifts
 * the period end date and queries documents with the same stream, taxpayer, end date and instance
 * number. The candidates are narrowed by template, form number, document type or group, alternate
 * type and highest correction number before TemplateId and Result are set.
 */
using System;
using System.Linq;
using Csla.Server;
using B2PgServer = DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Document.Command;
using Csla;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DrasaVex.Server.Factory.Main.PgSql.ResourceList;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
	/// <summary>
	/// Фабрика объекта SearchDocumentCommand.
	/// </summary>
	/// <inherits>
	/// Csla.Server.ObjectFactory.
	/// </inherits>
	public class SearchDocumentCommandFactory : ObjectFactory
	{
	#region Factory Methods

		/// <summary>
		/// Методы выполняет команду на сервере
		/// </summary>
		/// <param name="cmd">Команда поиска документа.</param>
		/// <returns>Результат выполнения команды.</returns>
		[RunLocal]
		public SearchDocumentCommand Execute(SearchDocumentCommand cmd)
		{
			// new Guid throws if DocId is null or not a GUID string.
			var docId = new Guid(cmd.DocId);

			// Для получения InstanceNumber искомого документа
			B2PgServer.B2NDocument document = null;
			var docTypeGroupList = new List<Guid>();
			// Stays 1 when no document with docId exists.
			int instanceNo = 1;
			B2PgServer.B2NReportPeriod rpb;
			B2PgServer.B2NDocForm dfb;
			using (var ctx = DbContextManager<B2PgServer.B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// A default id falls back to the first row of the table; First throws when no row
				// matches.
				rpb = cmd.PeriodId != default(Guid)
					? ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel)
						.First(p => p.Id == cmd.PeriodId)
					: ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel).First();

				dfb = cmd.DocFormId != default(Guid)
					? ctx.DbContext.B2NDocForm.Include(d => d.DocType).First(df => df.Id == cmd.DocFormId)
					: ctx.DbContext.B2NDocForm.Include(d => d.DocType).First();

				var docQuery = ctx.DbContext.B2NDocument.Where(df => df.Id == docId);
				// Count and FirstOrDefault each run a query against the database.
				if (docQuery.Count() > 0)
				{
					document = docQuery.FirstOrDefault();
					instanceNo = document.InstanceNumber;
				}
			}

			//определение периодичности
			DateTime? endDate = rpb.EndDate;
			string levelType = rpb.B2NReportLevel.LevelType;
			// Months per period; an unlisted level type leaves 0, so the offset and TypePeriod -1
			// shifts below change nothing.
			int lt = 0;
			switch (levelType)
			{				
				case "Month":		lt = 1;		break;
                case "Quarter":     lt = 3;     break;
                case "Semester":    lt = 6;     break;
				case "Year":		lt = 12;	break;
				case "Else":		lt = 12;	break;
			}			

			var streamId = cmd.StreamId;
			var docTypeId = dfb.DocTypeId;
			var docFormNum = dfb.DocFormNum;
			var docTypeGroup = dfb.DocType.GroupNo;
			if (docTypeGroup != 0)
			{
				using (var ctx = DbContextManager<B2PgServer.B2PgDbContext>.GetManager("B2PgDbContext"))
				{
					docTypeGroupList = ctx.DbContext.B2NDocType.Where(dt => dt.GroupNo == docTypeGroup).Select(s => s.Id).ToList();
				}
			}

			var taxPayerId = new Guid(cmd.TaxPayerId);

			// ПОИСК ДОКУМЕНТА
			#region ПОИСК ДОКУМЕНТА
			
			//находим смещенный период
			DateTime? itogDate = endDate;
			if (cmd.DataPeriod != null)
			{
				itogDate = cmd.DataPeriod;
			}
			else
			{
				// Throws when both DataPeriod and the period's EndDate are null.
				var yearDate = itogDate.Value.Year;
				if (cmd.OffSetPeriod != null)
				{
					// Adding a day before the months and removing it after keeps month ends: a
					// quarter ending on the last day of June with lt 3 and offset -1 gives the
					// first of July, then the first of April, then the last day of March.
					itogDate = itogDate.Value.AddDays(1).AddMonths((int)(cmd.OffSetPeriod * lt)).AddDays(-1);
				}else if (cmd.TypePeriod != null)
				{
					switch (cmd.TypePeriod)
					{
						// Other TypePeriod values leave the date unchanged.
						case -1:
							itogDate = itogDate.Value.AddDays(1).AddMonths(-lt).AddDays(-1);
							break;

						case -3:
							itogDate = new DateTime(yearDate - 1, 9, 30);
							break;

						case -4:
							itogDate = new DateTime(yearDate - 1, 12, 31);
							break;

						case 4:
							itogDate = new DateTime(yearDate, 12, 31);
							break;
					}
				}
				if (cmd.OffSetYear != null)
				{
					// The year shift is applied after any period shift.
					itogDate = itogDate.Value.AddYears((int)cmd.OffSetYear);
				}
			}
			
			//искомый документ
			var docList = new List<B2PgServer.B2NDocument>();
			using (var ctx = DbContextManager<B2PgServer.B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				//ищем документы выбранного периода, исключаем документ по которому ищем
				docList = ctx.DbContext.B2NDocument.Include(d => d.B2NReportPeriod).Include(d => d.B2NDocForm)
							.Where(
								d => 
									d.Id != docId &&
									d.ReportStreamId == streamId &&
									d.TaxPayerId == taxPayerId && 
									d.B2NReportPeriod.EndDate == itogDate &&
									d.InstanceNumber == instanceNo
							).ToList();
			}
			
			// Keeps the unfiltered list for the alternate-type fallback; the later ToList calls
			// build new lists and leave it unchanged.
			var allDocList = docList;
			if (docList.Count > 0)
			{
				if (!String.IsNullOrEmpty(cmd.TemplateId))
				{
					docList = docList.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId).ToList();
				}
				else if (cmd.Templates != null && cmd.Templates.Count > 0)
				{					
					foreach (var tmp in cmd.Templates)
					{
						// A blank entry stands for the source form number; the first entry that
						// matches any document wins, so the order of Templates matters.
						if (docList.Any(d => d.B2NDocForm.DocFormNum == (String.IsNullOrWhiteSpace(tmp) ? docFormNum : tmp)))
						{
							docList = docList.Where(d => d.B2NDocForm.DocFormNum == (String.IsNullOrWhiteSpace(tmp) ? docFormNum : tmp)).ToList();
							break;
						}
					}
				}
				else
				{
					docList = docList.Where(d => d.DocTypeId == docTypeId || (docTypeGroup != 0 && docTypeGroupList.Contains(d.DocTypeId))).ToList();
				}
			}

			var aType = AlterDocType.GetDocType(docTypeId);
			// Guid.Empty means there is no alternate type to try.
			if (docList.Count == 0 && aType != Guid.Empty)
			{
				docList = allDocList.Where(d => d.DocTypeId == aType).ToList();
			}

			// Only when the source document exists; every document sharing the highest correction
			// number is kept.
			if (docList.Count > 1 && document != null)
			{
				var ut = docList.Max(d => d.CorrectionNumber);
				docList = docList.Where(d => d.CorrectionNumber == ut).ToList();
			}
			
			if (docList.Count >= 1)
			{
				// With no TemplateId, the first candidate supplies both values; otherwise Result
				// is set only if a candidate has that form number, and stays as it was if none
				// does.
				if (String.IsNullOrEmpty(cmd.TemplateId))
				{
					cmd.TemplateId = docList.First().B2NDocForm.DocFormNum;
					cmd.Result = docList.First().Id.ToString();
				}
				else
				{
					docList = docList.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId).ToList();
					if (docList.Any())
					{
						cmd.Result = docList.First().Id.ToString();
					}
				}
			}
			#endregion
			return cmd;
		}

	#endregion
	}
}
