/*
 * Reads report documents from the database: the key/value cells and dynamic sheet and row entries
 * of one document, the document IDs of a stream and period, and the lists of corrections of a
 * document type. A correction list orders the documents of a stream, period and type by correction
 * number. GetYearCorrections gets period data from PeriodQueries, picks the periods of the year up
 * to a given last period, and builds a backward and a forward list for each.
 * SrvGetPeriodCorrections builds the same pair of lists, but only for the documents before or
 * after one given document. The public methods open their own database manager. The Srv methods
 * take a manager from the caller, so several queries can share one manager.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
	public static class DocQueries
	{
		/// <summary> по идентици документа возвращает таблицу его значений ячеек, таблицу значений динамических полей заголовка и таблицу значений полей строк</summary>
		public static void LoadDocCells( Guid aDocID, out OiDataTable rCells, out OiDataTable rSheetDyns, out OiDataTable rRowDyns )
		{
			// All three tables are created before the database is opened, so an ID with no data
			// gives empty tables, never null. The column order here must match the argument order
			// of the AddRow calls below.
			rCells = new OiDataTable( "Key", typeof( string ), "Value", typeof( string ) );
			rSheetDyns = new OiDataTable( "Key", typeof( string ), "SheetNum", typeof( int ), "OrderNum", typeof( int ) );
			rRowDyns = new OiDataTable( "Key", typeof( string ), "SheetNum", typeof( int ), "RowNum", typeof( int ), "OrderNum", typeof( int ) );
			using( var man = ServerUtils.GetDbManager() )
			{
				var cells = from x in man.DbContext.B2NDocKeyValue
							where x.DocId == aDocID
							select x;

				foreach(var cell in cells)
					rCells.AddRow( cell.KeyCell, cell.Value );


				var sheets = from x in man.DbContext.B2NDynamicSheet
							 where x.DocId == aDocID
							 select x;

				foreach( var sheet in sheets )
					rSheetDyns.AddRow( sheet.ReportPartKey, sheet.SheetNum, sheet.OrderNum );


				var rows = from x in man.DbContext.B2NDynamicRow
						   where x.DocId == aDocID
						   select x;

				foreach( var row in rows )
					rRowDyns.AddRow( row.RowKey, row.SheetNum, row.RowNum, row.OrderNum );
			}
		}

        /// <summary>возвращает список ID документов по ИД потока и периоду</summary>
        public static List<Guid> GetDocsByPeriodAndAccStream( Guid aAccStreamID, Guid aPeriodID )
        {
            // Filters only by stream and period. There is no document-type filter and no ordering,
            // so the IDs of every form in that period come back in database order.
            using( var man = ServerUtils.GetDbManager() )
                return man.DbContext.B2NDocument
                    .Where( x => x.ReportStreamId == aAccStreamID )
                    .Where( x => x.ReportPeriodId == aPeriodID )
                    .Select( x => x.Id )
                    .ToList();
        }

		/// <summary>
		/// Returns null when the last period is not cached or does not fit the form. A monthly form
		/// needs a month as its last period, and any other form needs a quarter.
		/// </summary>
		public static YearDocCorrections GetYearCorrections( Guid aAccStreamID, Guid aLastPeriodID, Guid aTemplateTypeID, bool aIsMonthlyForm, bool aIncludeLastPeriod )
		{
			var lastPeriodInfo = PeriodQueries.GetPeriodInfo( aLastPeriodID );
			if( lastPeriodInfo == null )
				return null;

			if( aIsMonthlyForm && !lastPeriodInfo.IsMonth() )
				return null;

			if( !aIsMonthlyForm && !lastPeriodInfo.IsQuartal() )
				return null;

			YearDocCorrections rslt = new YearDocCorrections()
			{
				Year = lastPeriodInfo.Year,
				Periods = new List<PeriodDocCorrections>(),
			};

			// Entries can be null when the cache has no period for that year and month. Such
			// entries are skipped below.
			PeriodQueries.TPeriodItem[] periods = null;
			if( aIsMonthlyForm )
				periods = PeriodQueries.GetAllMonthsOfYear( lastPeriodInfo.Year );
			else
				periods = PeriodQueries.GetAllQuartalsOfYear( lastPeriodInfo.Year );

			List<PeriodQueries.TPeriodItem> usedPeriods = new List<PeriodQueries.TPeriodItem>();
			// Walks the periods of the year in calendar order and stops at the last period.
			// Example: a monthly form with last period Month03 gives Month01 and Month02, and
			// Month03 too only when aIncludeLastPeriod is set.
			foreach( PeriodQueries.TPeriodItem per in periods )
			{
				if( per == null )
					continue;

				if( per.ID == aLastPeriodID )
				{
					if( aIncludeLastPeriod ) // HighSpeed
						usedPeriods.Add( per );

					break;
				}

				usedPeriods.Add( per );
			}

			//цикл по отобранным периодам, проставляем в каждый норм-е доки для корректировок, обрамляем список периодов верхней сущностью, возвращаем
			using( OiDbManager man = new OiDbManager() )
			{
				// One manager serves the queries for all periods. Each period gets its full list,
				// highest correction first, as BackwardDocs, and ForwardDocs is built from that
				// list by CloneAndReverse.
				foreach( PeriodQueries.TPeriodItem periodInfo in usedPeriods )
				{
					PeriodDocCorrections periodable = new PeriodDocCorrections()
					{
						PeriodID = periodInfo.ID,
						MonthID = periodInfo.MonthID,
					};

					periodable.BackwardDocs = SrvGetCorrectionsOfDocTypeInPeriod( man, aAccStreamID, periodable.PeriodID, aTemplateTypeID );
					periodable.ForwardDocs = CoreLib.Stuff.CloneAndReverse( periodable.BackwardDocs );
					rslt.Periods.Add( periodable );
				}
			}

			return rslt;
		}



		/// <summary>
		/// Opens its own manager for a single call. Callers that already hold a manager can call
		/// SrvGetPeriodCorrections directly.
		/// </summary>
		public static PeriodDocCorrections GetPeriodCorrections( Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID )
		{
			using( OiDbManager man = new OiDbManager() )
				return SrvGetPeriodCorrections( man, aAccStreamID, aPeriodID, aTemplateTypeID, aType, aThisDocID );
		}

		/// <summary>
		/// All takes every document of the type in the period. Up types walk correction numbers
		/// upward and keep the documents below aThisDocID. Down types walk downward and keep the
		/// documents above it. The Inclusively variants also keep the document itself.
		/// </summary>
		internal static PeriodDocCorrections SrvGetPeriodCorrections( OiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID )
		{
			List<DocCorrectionInfo> backwardDocs = null;
			List<DocCorrectionInfo> forwardDocs = null;

			PeriodDocCorrections rslt = new PeriodDocCorrections() { PeriodID = aPeriodID };

			if( aType == PeriodCorrectiosType.All )
			{
				backwardDocs = SrvGetCorrectionsOfDocTypeInPeriod( aMan, aAccStreamID, aPeriodID, aTemplateTypeID );
				forwardDocs = CoreLib.Stuff.CloneAndReverse( backwardDocs );
			}
			else
			{
				bool inclusive = false;
				bool reverseOrder = false;
				// Any value that none of these cases matches leaves both flags false, which gives
				// the Down behaviour.
				switch( aType )
				{
					case PeriodCorrectiosType.Up:
						inclusive = false;
						reverseOrder = true;
						break;

					case PeriodCorrectiosType.UpInclusively:
						inclusive = true;
						reverseOrder = true;
						break;

					case PeriodCorrectiosType.Down:
						inclusive = false;
						reverseOrder = false;
						break;

					case PeriodCorrectiosType.DownInclusively:
						inclusive = true;
						reverseOrder = false;
						break;
				}

				var dbCache = aMan.DbContext.B2NDocument
					.Include( x => x.B2NDocForm )
					.Where( x => x.ReportStreamId == aAccStreamID )
					.Where( x => x.ReportPeriodId == aPeriodID )
					.Where( x => x.B2NDocForm.DocTypeId == aTemplateTypeID );

				// reverseOrder means ascending order, so the loop meets the low correction numbers
				// first.
				if( reverseOrder )
					dbCache = dbCache.OrderBy( x => x.CorrectionNumber );
				else
					dbCache = dbCache.OrderByDescending( x => x.CorrectionNumber );

				List<DocCorrectionInfo> docs = new List<DocCorrectionInfo>();

				bool breakAtNext = false;
				// Example with corrections 0, 1, 2, 3 and this document at 2: Up gives 0, 1;
				// UpInclusively gives 0, 1, 2; Down gives 3; DownInclusively gives 3, 2. When
				// aThisDocID is not among the documents, the loop keeps all of them.
				foreach( B2NDocument dbDoc in dbCache )
				{
					if( dbDoc.Id == aThisDocID )
					{
						if( !inclusive )
							break; //B2Next документ не считаем - выходим впустую

						breakAtNext = true; //при inclusive считаем сам документ - выходим в конце итерации
					}

					docs.Add( new DocCorrectionInfo()
					{
						DocID = dbDoc.Id,
						FormID = dbDoc.DocFormId.Denull(),
						FormNum = dbDoc.B2NDocForm.DocFormNum.StableToInt(0),
						CorrectionNum = dbDoc.CorrectionNumber,
						DbNo = dbDoc.DbNo,
					} );

					if( breakAtNext )
						break;
				}

				// The collected list is stored unchanged in the field that matches its walk order:
				// an ascending list becomes ForwardDocs and a descending list becomes
				// BackwardDocs. The other field is built from it by CloneAndReverse.
				if( reverseOrder )
				{
					forwardDocs = docs;
					backwardDocs = CoreLib.Stuff.CloneAndReverse( forwardDocs );
				}
				else
				{
					backwardDocs = docs;
					forwardDocs = CoreLib.Stuff.CloneAndReverse( backwardDocs );
				}
			}

			rslt.ForwardDocs = forwardDocs;
			rslt.BackwardDocs = backwardDocs;
			return rslt;
		}



		/// <summary>
		/// Returns every document of the type in the period, highest correction number first, or an
		/// empty list when none match.
		/// </summary>
		private static List<DocCorrectionInfo> SrvGetCorrectionsOfDocTypeInPeriod( OiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID )
		{
			List<DocCorrectionInfo> rslt = new List<DocCorrectionInfo>();

			var dbCache = aMan.DbContext.B2NDocument
				.Include( x => x.B2NDocForm )
				.Where( x => x.ReportStreamId == aAccStreamID )
				.Where( x => x.ReportPeriodId == aPeriodID )
				.Where( x => x.B2NDocForm.DocTypeId == aTemplateTypeID )
				.OrderByDescending( x => x.CorrectionNumber );

			foreach( B2NDocument dbDoc in dbCache )
			{
				rslt.Add( new DocCorrectionInfo()
				{
					DocID = dbDoc.Id,
					FormID = dbDoc.DocFormId.Denull(),
					FormNum = dbDoc.B2NDocForm.DocFormNum.StableToInt(0),
					CorrectionNum = dbDoc.CorrectionNumber,
					DbNo = dbDoc.DbNo,
				} );
			}

			return rslt;
		}






		/// <summary>
		/// Opens its own manager and calls SrvGetActualDocInPeriod with it.
		/// </summary>
		public static Guid? GetActualDocInPeriod( Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID )
		{
			using( OiDbManager man = new OiDbManager() )
				return SrvGetActualDocInPeriod( man, aAccStreamID, aPeriodID, aTemplateTypeID );
		}


		/// <summary>
		/// The actual document is the one with the highest correction number. Only the first row of
		/// the descending query is read. Null means the period has no document of that type.
		/// </summary>
		internal static Guid? SrvGetActualDocInPeriod( OiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID )
		{
			var dbCache = aMan.DbContext.B2NDocument
					.Include( x => x.B2NDocForm )
					.Where( x => x.ReportStreamId == aAccStreamID )
					.Where( x => x.ReportPeriodId == aPeriodID )
					.Where( x => x.B2NDocForm.DocTypeId == aTemplateTypeID )
					.OrderByDescending( x => x.CorrectionNumber );

			foreach( B2NDocument dbDoc in dbCache )
				return dbDoc.Id;

			return null;
		}


		/// <summary>
		/// Never returns null. An unknown ID gives a DocShortInfo with Guid.Empty IDs and a null
		/// DbNum, so callers must check the fields rather than test for null.
		/// </summary>
		internal static DocShortInfo SrvGetShortDocInfo( OiDbManager aMan, Guid aDocID )
		{
			var dbDoc = aMan.DbContext.B2NDocument
					.Where( x => x.Id == aDocID )
					.FirstOrDefault();

			if( dbDoc != null )
				return new DocShortInfo()
				{
					DocID = aDocID,
					AccStreamID = dbDoc.ReportStreamId.Denull(),
					PeriodID = dbDoc.ReportPeriodId.Denull(),
					TemplateID = dbDoc.DocFormId.Denull(),
					DbNum = dbDoc.DbNo,
				};

			return new DocShortInfo();
		}

		/// <summary>
		/// Plain field holder filled by SrvGetShortDocInfo. TemplateID holds the document's form
		/// ID.
		/// </summary>
		internal class DocShortInfo
		{
			public Guid DocID;
			public Guid AccStreamID;
			public Guid PeriodID;
			public Guid TemplateID;
			public string DbNum;
		}
	}
}
