/*
 * Runs read and write queries over PFR report data held in PostgreSQL. The queries cover end-form
 * options, EFS 2023 order totals and registry lookups, NDFL sheet and correction numbering, and
 * RSV per-person past sums and sheet numbering. Queries that read subdocs resolve a document's
 * "main" volume with PfrDocQueries.SrvFindVolume, then read B2N_PFR_SUBDOC rows and B2N_PFR_CELL
 * values through the document's database-name prefix. Methods that span corrections first take the
 * related documents from DocQueries.SrvGetPeriodCorrections and merge their rows document by
 * document, so the order of that list decides which row wins. Year-specific public methods are
 * thin wrappers that pass a subdoc type or type list to shared internal helpers or to
 * Rsv_Common_2020_2023.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Npgsql;
using NpgsqlTypes;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSql;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
	/// <summary>
	/// Holds no mutable state. Each method shown here that touches the database opens and disposes
	/// its own db manager, except Rsv2017_GetMaxSheetNumInDocument, which uses the one passed to
	/// it, so calls need no particular order.
	/// </summary>
	internal static class PfrFormQueries
	{

		/// <summary>
		/// Every SrvFindVolume call in this class passes this code, so subdocs and cells are read
		/// only from the volume with this code; the registry query writes the same literal 'main'
		/// into its SQL.
		/// </summary>
		public const string cStdPfrMainVolumeCode = "main";
		public const string cStdPfrStaticVolumeCode = "static";


		/// <summary>
		/// Subdoc type lists handed to the shared NDFL helpers, one list per form year; each holds
		/// one type, and the helpers turn the list into a SUBDOC_TYPE condition with
		/// BelongsToListCondition.
		/// </summary>
		private static readonly int[] cNdfl2021DataSubDocTypes = new int[] {(int) B2DocSubDocType.Ndfl2021Cases1_440};
		private static readonly int[] cNdfl2022DataSubDocTypes = new int[] {(int) B2DocSubDocType.Ndfl2022Salary};
		private static readonly int[] cNdfl2024DataSubDocTypes = new int[] {(int) B2DocSubDocType.Ndfl2024Cases1_440};

		//-------------------------------------------------------
		//refactored and common functions


		public static void SetEndFormOptions(IWcfQueryContext aCtx, int aEndFormID, int aPerSheafLimit)
		{
			// A limit of 0 is stored as the absence of a row: an existing row is removed and
			// nothing is added, which matches GetOneEndFormOptions returning 0 when no row exists.
			// Any other value updates the form's row or inserts a new one.
			using (var db = aCtx.GetDbManager()) {
				var options = db.DbContext.B2NPfrEndFormOptions.FirstOrDefault((x) => x.EndFormId == aEndFormID);
				// Negative limits take the else branch and are stored exactly like positive ones.
				if (aPerSheafLimit == 0) {
					if (options != null) {
						db.DbContext.B2NPfrEndFormOptions.Remove(options);
						ServerUtils.XSaveChanges(db.DbContext);
					}
				}
				else {
					if (options == null) {
						options = new B2NPfrEndFormOptions();
						options.EndFormId = aEndFormID;
						options.PerSheafLimit = aPerSheafLimit;
						db.DbContext.B2NPfrEndFormOptions.Add(options);
					} else {
						options.PerSheafLimit = aPerSheafLimit;
					}
					// Saving runs for both insert and update; the update path works because the
					// entity was read through the same DbContext, whose change tracking picks up
					// the new PerSheafLimit.
					ServerUtils.XSaveChanges(db.DbContext);
				}
			}
		}

		public static int GetOneEndFormOptions(IWcfQueryContext aCtx, int aEndFormID)
		{
			// Returns the stored per-sheaf limit for the form, or 0 when there is no options row;
			// since SetEndFormOptions deletes instead of storing 0, a result of 0 reads as "no
			// limit set".
			using (var db = aCtx.GetDbManager()) {
				var options = db.DbContext.B2NPfrEndFormOptions.FirstOrDefault((x) => x.EndFormId == aEndFormID);
				if (options != null)
					return options.PerSheafLimit;
				return 0;
			}
			
		}

		public static OiDataTable GetAllEndFormOptions(IWcfQueryContext aCtx)
		{
			// Copies every options row into a two-column table in the order the DbContext
			// enumerates them; with no rows the table comes back empty but with its columns.
			var res = new OiDataTable("EndFormID", typeof (int),
										 "PerSheafLimit", typeof (int)
				);

			using (var db = aCtx.GetDbManager()) {

				foreach (var oneB2NPfrEndFormOptions in db.DbContext.B2NPfrEndFormOptions) {	
					res.AddRow(oneB2NPfrEndFormOptions.EndFormId, oneB2NPfrEndFormOptions.PerSheafLimit);
				}
			}

			return res;
		}

		/// <summary>
		/// Builds a correlated scalar subquery for a SELECT list: it reads VALUE of the cell with
		/// the given key at table, line, mini, micro and nano index 0 of the subdoc referenced by
		/// the outer alias and ID field, joined by Combine with ".". The key is inlined as an
		/// integer literal and limit 1 keeps the result scalar if several cells match; with no
		/// match the column is NULL.
		/// </summary>
		private static string CellSubQuery(PfrKey aKey, string aResultFieldName, string aDbName, string aParentAlias = "a", string aParentSubDocIDField = "ID")
		{
			//::NOTE:: Таблица в sql-запросе работает не хуже, а на практике и быстрее, чем джойн с подзапросом (до 100 ключей в одном случае)
			return $"(select VALUE from {SqlUtils.SqlDbPrefix(aDbName)}B2N_PFR_CELL where SUBDOC_ID = {aParentAlias.Combine(".", aParentSubDocIDField)} and KEY = {((int) aKey).StableToString()} and TABLE_NUM = 0 and LINE_NUM = 0 and MINI_NUM = 0 and MICRO_NUM = 0 and NANO_NUM = 0  limit 1) AS {aResultFieldName} ";
		}


		/// <summary>
		/// Returns at most one subdoc of the given type per requested person, taken from the main
		/// volumes of all backward documents of the period for the stream and template type.
		/// </summary>
		public static OiDataTable GetAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PfrSubDocType aSubDocType, List<Guid> aPfrPersonIDs)
		{
			var res = new OiDataTable("ID", typeof (long), //SubDocID
				"PersonID", typeof (Guid?),
				"SubdocType", typeof (short),
				"DocID", typeof (Guid),
				"VolumeID", typeof (int)
				);

			// The person list is split by SplitIntoChunksList with 32 as the size; each resulting
			// list gets its own query for every document, keeping each SQL text's person condition
			// bounded.
			var listList = aPfrPersonIDs.SplitIntoChunksList(32);

			

			using (var db = aCtx.GetDbManager()) {

				// Guid.Empty is passed as the document argument. The order of
				// corrInfo.BackwardDocs decides which document's subdoc is kept for a person,
				// because later matches for the same person are skipped.
				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, aAccStreamID, aPeriodID, aTemplateTypeID, PeriodCorrectiosType.AllBackwardDocs, Guid.Empty);

				var dict = new Dictionary<Guid, GAASD_SubDoc>();
				GAASD_SubDoc aDocItem = null;
				Guid aTestID;
				
				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					// A document without a main volume contributes nothing and no person query
					// runs for it.
					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;


					foreach (var subPlist in listList) {
						// The condition is inserted straight after the VOLUME_ID filter and before
						// "and SUBDOC_TYPE", so the " and " passed as the third argument supplies
						// the connector that makes the SQL valid.
						var sqlPids = SqlUtils.BelongsToListCondition("PFR_PERSON_ID", subPlist, " and ");


						string sqlSubDocs = $"select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType from {SqlUtils.SqlDbPrefix(sourceDoc.DbNo)}B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID {sqlPids} and SUBDOC_TYPE = @SubDocType;";
						using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
							ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
							ServerUtils.AddInputParam(cmdQuery, "SubDocType", (int) aSubDocType, NpgsqlDbType.Integer);
							using (var reader = cmdQuery.ExecuteReader(CommandBehavior.SingleResult)) {
								while (reader.Read()) {
									// Column 1 is the person ID and the dictionary key; the first
									// row seen for a person, by document order, then chunk order,
									// then reader order, is kept and every later row for that
									// person is ignored.
									aTestID = ServerUtils.XGetGuid(reader, 1);

									if (!dict.ContainsKey(aTestID))
									{
										aDocItem = new GAASD_SubDoc()
										{
											SubDocID = ServerUtils.XGetInt64(reader, 0, 0),
											DocID = sourceDoc.DocID,
											VolumeID = volumeID,
											PersonID = aTestID,
											SubDocType = ServerUtils.XGetInt16(reader, 2, 0)
										};
										dict.Add(aTestID, aDocItem);
									}
								}
							}
						}
					}
				}

				// Output order is the dictionary's enumeration order, not any database ordering;
				// SubDocType is cast back to short to match the column type.
				foreach (var item in dict.Values) {
					res.AddRow(item.SubDocID, item.PersonID, (short) item.SubDocType, item.DocID, item.VolumeID);
				}
			}

			return res;




		}


		//-------------------------------------------------------
		//new working version




		public static void Efs2023_CanDeleteDsvOrder(IWcfQueryContext aCtx, Guid aDocID, string aDbName, string aOrderID, out bool rCanDelete, out int rEntriesCount)
		{
			// These defaults mean "can delete, no entries" and are also the result when the
			// document has no main volume.
			rCanDelete = true;
			rEntriesCount = 0;

			using (var db = aCtx.GetDbManager()) {

				var volumeID = PfrDocQueries.SrvFindVolume(db, aDocID, aDbName, cStdPfrMainVolumeCode);
				if (volumeID == 0) return;

				// Counts cells in the document's main volume whose key is Efs2023_OrderNo and
				// whose value equals the order ID; cells are joined to subdocs only to restrict
				// them to the volume. Example: two subdocs that reference the order give cnt 2, so
				// rCanDelete is false and rEntriesCount is 2.
				string sqlQueryCnt = $"SELECT count(*) AS aaa from {SqlUtils.SqlDbPrefix(aDbName)}B2N_PFR_SUBDOC AS s INNER JOIN {SqlUtils.SqlDbPrefix(aDbName)}B2N_PFR_CELL AS c ON c.SUBDOC_ID = s.ID WHERE s.VOLUME_ID = @VolumeID and c.KEY = @CellKey and c.VALUE = @OrderID; ";
				int cnt = 0;

				using (var loadCmd = ServerUtils.CreateTextSqlCommand(db, sqlQueryCnt)) {
					ServerUtils.AddInputParam(loadCmd, "VolumeID", volumeID, NpgsqlDbType.Integer);
					ServerUtils.AddInputParam(loadCmd, "CellKey", (int) PfrKey.Efs2023_OrderNo, NpgsqlDbType.Integer);
					// The ID is de-nulled and cut to 1000 characters to fit the varchar(1000)
					// parameter, so longer IDs are matched on their first 1000 characters only.
					ServerUtils.AddInputParam(loadCmd, "OrderID", aOrderID.Denull().Left(1000), NpgsqlDbType.Varchar, 1000);
					ServerUtils.QueryFirstOrDefault(loadCmd, out cnt, 0);
				}

				rCanDelete = cnt == 0;
				rEntriesCount = cnt;
			}
		}

		public static OiDataList<PfrEfsDsvOrderTotal> Efs2023_GetDsvOrdersTotalSums(IWcfQueryContext aCtx, Guid aDocID, string aDbName)
		{
			using (var db = aCtx.GetDbManager()) {

				var volumeID = PfrDocQueries.SrvFindVolume(db, aDocID, aDbName, cStdPfrMainVolumeCode);
				// Returns null, not an empty list, when the document has no main volume; callers
				// must handle both.
				if (volumeID == 0) return null;


				// Reads only the order-number cell and the two amount cells, and only from subdocs
				// whose DATA1 contains 'C'. TABLE_NUM is selected so that cells belonging to the
				// same table row can be grouped together.
				string sqlQueryData = $"SELECT c.SUBDOC_ID, c.KEY, c.TABLE_NUM, c.VALUE from {SqlUtils.SqlDbPrefix(aDbName)}B2N_PFR_SUBDOC AS s INNER JOIN {SqlUtils.SqlDbPrefix(aDbName)}B2N_PFR_CELL AS c ON c.SUBDOC_ID = s.ID WHERE s.VOLUME_ID = @VolumeID and c.KEY in ({((int) PfrKey.Efs2023_OrderNo).StableToString()}, {((int) PfrKey.Efs2023_OrderAmountPfrWorker).StableToString()}, {((int) PfrKey.Efs2023_OrderAmountPfrEmployer).StableToString()}) and s.DATA1 like '%C%'; ";
				var dictData = new Dictionary<long, IntDsvTotalSumItem>();


				using (var loadCmd = ServerUtils.CreateTextSqlCommand(db, sqlQueryData)) {
					ServerUtils.AddInputParam(loadCmd, "VolumeID", volumeID, NpgsqlDbType.Integer);
				
					using (var reader = ServerUtils.XExecuteReader(loadCmd, CommandBehavior.SingleResult)) {
						while (reader.Read()) {
							var subDocID = reader.XGetInt64(0, 0);
							var key = (PfrKey) reader.XGetInt32(1, 0);
							var tableNum = reader.XGetInt32(2, 0);
							var value = reader.XGetString(3);

							// Cells are grouped per (subdoc, table row), so an order number and
							// its two amounts land in one bucket. Example: subdoc 5, table 3 gives
							// key (5 << 10) | 3 = 5123.
							var summulKey = BuildKeyForDsvOrdersTotalSums(subDocID, tableNum);

							var temp = dictData.GetValueDef(summulKey);

							if (temp == null) {
								temp = new IntDsvTotalSumItem();
								dictData.Add(summulKey, temp);
							}

							// Within a bucket a repeated key overwrites the earlier value rather
							// than adding to it; amounts that do not parse as decimals become 0.
							if (key == PfrKey.Efs2023_OrderNo) {
								temp.OrderID = value;
							}
							else if (key == PfrKey.Efs2023_OrderAmountPfrWorker) {
								temp.WorkerSum = value.StableToDecimal(0.0M);
							}
							else if (key == PfrKey.Efs2023_OrderAmountPfrEmployer) {
								temp.EmployearSum = value.StableToDecimal(0.0M);
							}
						}
					}
				}


				var dict2 = new Dictionary<string, PfrEfsDsvOrderTotal>();


				// Second pass: buckets without an order number are dropped, the rest are summed
				// per order ID, and EntriesCount counts buckets. Example: buckets (order A, worker
				// 100, employer 30) and (order A, worker 50, employer 0) give one total for A with
				// WorkerSum 150, EmployerSum 30 and EntriesCount 2.
				foreach (var tempx in dictData.Values) {
					var temp = tempx;
					if (!temp.OrderID.NotNullOrEmpty()) continue;
					var item2 = dict2.GetValueDef(temp.OrderID);

					if (item2 == null) {
						item2 = new PfrEfsDsvOrderTotal();
						item2.OrderID = temp.OrderID;
						dict2.Add(item2.OrderID, item2);
					}

					item2.WorkerSum += temp.WorkerSum;
					item2.EmployerSum += temp.EmployearSum;
					item2.EntriesCount++;
				}


				// Totals come back in the dictionary's enumeration order, one per distinct order
				// ID.
				var rl = dict2.Values.ToList();

				var resPack = new OiDataList<PfrEfsDsvOrderTotal>(rl);

				return resPack;

			}
		}


		/// <summary>
		/// Packs a subdoc ID and a table number into one long. The table number keeps only its low
		/// 10 bits (0..1023) and sits below the masked subdoc ID shifted left by 10, so table
		/// numbers that differ by a multiple of 1024 give the same key for the same subdoc. The
		/// arithmetic runs on ulong and is cast back to long.
		/// </summary>
		private static long BuildKeyForDsvOrdersTotalSums( long aSubDocID, int aTableNum )
		{
			ulong key =(((ulong)aSubDocID & 18014398509481983ul) << 10) | ((ulong)aTableNum & 1023ul);
			return (long) key;
		}

		/// <summary>
		/// Per-bucket holder for one subdoc table row; each field is assigned from its cell, and
		/// summing across buckets happens only in the second pass of Efs2023_GetDsvOrdersTotalSums.
		/// </summary>
		class IntDsvTotalSumItem
		{
			public string OrderID;
			public decimal WorkerSum;
			public decimal EmployearSum;
		}


		/// <summary>
		/// For one person in one report stream, finds the subdocs of the two Efs23 income-code
		/// types in the main volumes of Efs1 and EfTd documents, and keeps one result per period,
		/// instance number and document type.
		/// </summary>
		public static OiDataList<PfrTdRegistrySubDoc> Efs2023_GetSubdocsForTdRegistry(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPfrPersonID)
		{

			using (var db = aCtx.GetDbManager()) {

				// This query reads B2N_DOCUMENT, B2N_PFR_VOLUME and B2N_PFR_SUBDOC without a
				// database prefix, unlike the other queries here. It keeps only subdocs whose
				// DATA1 starts with 'A' and joins volumes by the literal code 'main'.
				string sqlQueryExisting = "select doc.ID AS DOC_ID, doc.DOC_TYPE_ID, doc.DOC_FORM_ID, doc.REPORT_PERIOD_ID,doc.STATUS AS DOC_STATUS, doc.INSTANCE_NUMBER, doc.CORRECTION_NUMBER, doc.DB_NO, sd.ID as SUBDOC_ID, sd.SUBDOC_TYPE, sd.PFR_PERSON_ID from (B2N_DOCUMENT AS doc inner join B2N_PFR_VOLUME AS vol ON vol.DOC_ID = doc.ID and vol.CODE = 'main') inner join B2N_PFR_SUBDOC AS sd ON sd.VOLUME_ID = vol.ID and sd.PFR_PERSON_ID = @PfrPersonID where doc.REPORT_STREAM_ID = @AccStreamID and doc.DOC_TYPE_ID in ( " +
					SqlUtils.ToSqlConst(B2DocForms.Efs1.Type_Guid) + ", " +
					SqlUtils.ToSqlConst(B2DocForms.EfTd.Type_Guid) + " ) and sd.DATA1 like 'A%' ";

				var dictSubDocs = new Dictionary<string, PfrTdRegistrySubDoc>();

				using (var loadCmd = ServerUtils.CreateTextSqlCommand(db, sqlQueryExisting)) {
					ServerUtils.AddInputParam(loadCmd, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);
					ServerUtils.AddInputParam(loadCmd, "AccStreamID", aAccStreamID, NpgsqlDbType.Uuid);
				

					using (var reader = ServerUtils.XExecuteReader(loadCmd, CommandBehavior.SingleResult)) {
						while (reader.Read()) {
							var docID = reader.XGetGuid(0);
							var typeID = reader.XGetGuid(1);
							var formID = reader.XGetGuid(2);
							var periodID = reader.XGetGuid(3);
							var statusID = reader.XGetInt16(4, 0);
							var instanceNum = reader.XGetInt32(5, 0);
							var correctionNum = reader.XGetInt32(6, 0);
							var dbName = reader.XGetString(7);

							var subDocID = reader.XGetInt64(8, 0);
							var subDocType = (PfrSubDocType) reader.XGetInt16(9, (short) 0);
							var subDocPfrPersonID = reader.XGetGuid(10);

							// A row is used only with a non-empty document, type and period ID, a
							// subdoc ID other than 0, and the requested person; the person check
							// repeats the SQL filter on the value actually read.
							if (docID.NotEmpty() && subDocPfrPersonID == aPfrPersonID && subDocID != 0 && periodID.NotEmpty() && typeID.NotEmpty()) {
								if (subDocType == PfrSubDocType.Efs23_IncomeWorkCode || subDocType == PfrSubDocType.Efs23_IncomeEmployerCode) {

									// The grouping key is period|instance|type. It does not
									// include the subdoc type or the correction number, so a
									// work-code and an employer-code subdoc of the same group
									// compete for one slot.
									var itemKey = periodID.ToString() + "|" + instanceNum.SafeToString() + "|" +
									              typeID.ToString();

									var item = dictSubDocs.GetValueDef(itemKey);
									if (item == null) {
										item = new PfrTdRegistrySubDoc();
										dictSubDocs.Add(itemKey, item);
									}
									else {
										// An existing entry is replaced only by a strictly higher
										// correction number, and on a tie the row read first
										// stays. Example: corrections 0, 2, 1 read in that order
										// leave the row with 2.
										if (item.CorrectionNum >= correctionNum) continue;
									}

									item.DocID = docID;
									item.TypeID = typeID;
									item.FormID = formID;
									item.PeriodID = periodID;
									item.Status = statusID;
									item.InstanceNum = instanceNum;
									item.CorrectionNum = correctionNum;
									item.DbName = dbName;
									item.SubDocID = subDocID;
									item.SubDocType = subDocType;
									item.PfrPersonID = subDocPfrPersonID;
								}
							}
						}
					}
				}


				var resPack = new OiDataList<PfrTdRegistrySubDoc>(dictSubDocs.Values);

				return resPack;
			}
		}



		/// <summary>
		/// Highest NUM among primary FizLico2015 subdocs in a volume the caller already resolved,
		/// in the given database; 0 is the fallback handed to QueryFirstOrDefault.
		/// </summary>
		public static int Ndfl2015_GetMaxSheetNum(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
		{
			string dbPrefix = SqlUtils.SqlDbPrefix(aDbName);
			var sql = "select max (NUM) as x from " + dbPrefix + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and SUBDOC_TYPE = " + ((int) PfrNdflSubDocType.FizLico2015).StableToString() + " and  CORRTYPE = "+ ((int) PfrNdfl2015SubDocCorrType.Primary).StableToString()+"; ";

			using (var man = aCtx.GetDbManager()) {
				using (var loadCmd = ServerUtils.CreateTextSqlCommand(man, sql)) {
					ServerUtils.AddInputParam(loadCmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
					return ServerUtils.QueryFirstOrDefault<int>(loadCmd, 0);
				}
			}
		}


		public static OiDataTable Ndfl2015_GetMergePersonsInfos(IWcfQueryContext aCtx, Guid aDocID)
		{
			// Column order must match the SELECT below because rows are copied straight from the
			// reader with AddRow(reader): ID, person, type, three name parts, CorrType as CorrNum,
			// Num as SheetNum, then the six cell values.
			var res = new OiDataTable("ID", typeof (long), //SubDocID, filled for treat rows (non merged)
				"PersonID", typeof (Guid?),
				"SubdocType", typeof (short),

				"Surname", typeof (string),
				"Name", typeof (string),
				"Patronymic", typeof (string),
				"CorrNum", typeof (short?),
				"SheetNum", typeof (int?),

				"Inn", typeof (string),
				"BirthDate", typeof (string),
				"PCertType", typeof (string),
				"PSeries", typeof (string),
				"PNumber", typeof (string),
				"PaymentFlag", typeof (string)
				);

			using (var db = aCtx.GetDbManager()) {

				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				// An unknown document, or one without a main volume, yields the empty table with
				// its columns rather than an error.
				if (docInfo.DocID.IsEmpty()) return res;

				var dbNum = docInfo.DbNum;

				var volumeID = PfrDocQueries.SrvFindVolume(db, aDocID, dbNum, cStdPfrMainVolumeCode);
				if (volumeID == 0) return res;

				// Each identity field comes from a CellSubQuery on alias a and its ID column, so
				// the query returns one row per FizLico2015 subdoc, with NULL wherever a cell is
				// absent.
				string sqlSubDocs = "SELECT a.ID, a.PFR_PERSON_ID, a.SUBDOC_TYPE, a.SURNAME, a.NAME, a.PATRONYMIC, a.CorrType AS CorrNum, a.Num AS SheetNum, " +
				                    CellSubQuery(PfrKey.Ndfl2015_Inn, "Inn", dbNum) + ", " +
				                    CellSubQuery(PfrKey.Ndfl2015_BirthDate, "BirthDate", dbNum) + ", " +
				                    CellSubQuery(PfrKey.Ndfl2015_IdType, "PCertType", dbNum) + ", " +
				                    CellSubQuery(PfrKey.Ndfl2015_IdSeria, "PSeries", dbNum) + ", " +
				                    CellSubQuery(PfrKey.Ndfl2015_IdNum, "PNumber", dbNum) + ", " +
				                    CellSubQuery(PfrKey.Ndfl2015_PayoutFlag, "PaymentFlag", dbNum) +
				                    " FROM " + SqlUtils.SqlDbPrefix(dbNum) + "B2N_PFR_SUBDOC as a where a.VOLUME_ID = @VolumeID and a.SUBDOC_TYPE = @SubDocType;";
				using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
					ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
					ServerUtils.AddInputParam(cmdQuery, "SubDocType", (int) PfrNdflSubDocType.FizLico2015, NpgsqlDbType.Integer);
					using (var reader = ServerUtils.XExecuteReader(cmdQuery, CommandBehavior.SingleResult)) {
						while (reader.Read()) {
							// All rows of the volume are returned: this method does not merge or
							// de-duplicate persons.
							res.AddRow(reader);
						}
					}
				}
			}

			return res;
		}




		//-------------------------------------------------------
		//NDFL2021


		public static int Ndfl2021_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
		{
			// The NDFL 2021 entry points pass cNdfl2021DataSubDocTypes to the shared helpers
			// below; the 2022 and 2024 sections call the same helpers with their own type lists.
			return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2021DataSubDocTypes);
		}

		/// <summary>
		/// Returns the highest primary sheet number across the document and its correction chain,
		/// taking each backward document's main volume in turn. Example: sheets up to 12 in one
		/// document and up to 15 in another give 15. The result is 0 when the document is unknown
		/// or no volume has matching rows.
		/// </summary>
		private static int IntNdfl2021_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
		{
			int resNum = 0;

			using (var db = aCtx.GetDbManager()) {
				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				if (docInfo.DocID.IsEmpty()) return 0;


				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, docInfo.TemplateTypeID, PeriodCorrectiosType.DirectPreceededAndChain, aDocID);

				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;

					// Only CORRTYPE Primary rows are counted, so correcting and cancelling sheets
					// never raise the maximum.
					string sqlSubDocs =
						"select max (NUM) as x from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and " + SqlUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes) + " and CORRTYPE = " + ((int) PfrNdfl2015SubDocCorrType.Primary).StableToString() + "; ";
					using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
						ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);

						// Each document's maximum is folded in with Math.Max, so the order of the
						// backward documents does not change the result.
						resNum = Math.Max(resNum, ServerUtils.QueryFirstOrDefault<int>(cmdQuery,0));
					}
				}
			}

			return resNum;
		}


		public static void Ndfl2021_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2021DataSubDocTypes, out rSheetNum, out rCorrectionNum);
		}


		/// <summary>
		/// Searches the directly preceding documents for the first one whose main volume holds a
		/// subdoc of the given types for the person. The sheet number and correction number are
		/// derived from that one sheet and the method returns; both outputs stay 0 when no such
		/// subdoc exists.
		/// </summary>
		private static void IntNdfl2021_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID, IReadOnlyList<int> aSubDocTypes, out int rSheetNum, out int rCorrectionNum)
		{
			rSheetNum = 0;
			rCorrectionNum = 0;

			using (var db = aCtx.GetDbManager()) {
				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				if (docInfo.DocID.IsEmpty()) return;

				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, docInfo.TemplateTypeID, PeriodCorrectiosType.DirectPreceededOnly, aDocID);

				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;

					string sqlSheetInfo =
						"select NUM as x1, CORRTYPE as x2, ID as x3 from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and PFR_PERSON_ID = @PfrPersonID and " + SqlUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes) + "; ";

					using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSheetInfo)) {
						ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
						ServerUtils.AddInputParam(cmdQuery, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);

						int newSheetNum;
						byte corrType;
						long subDocID;
						// Only the first returned row is read. The default subDocID of 0 marks "no
						// row", so a document without this person's sheet is skipped and the
						// search continues.
						ServerUtils.QueryFirstOrDefault(cmdQuery, out newSheetNum, out corrType, out subDocID, 0, (byte) 0, 0L);
						if (subDocID != 0) {
							rSheetNum = newSheetNum;
							switch (corrType) {
								case (int) PfrNdfl2015SubDocCorrType.Primary: {
									rCorrectionNum = 1;
									break;
								}
								case (int) PfrNdfl2015SubDocCorrType.Correction: {
									// Example: a Correction sheet whose cell holds "2" yields
									// rCorrectionNum 3; a missing or non-numeric cell counts as 0
									// and yields 1.
									string sqlGetMaxRi =
										"select VALUE as x from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_CELL where SUBDOC_ID = @SubDocID and KEY = " + ((int) PfrKey.Ndfl2021FL_AbstractNum).StableToString() + " and TABLE_NUM = 0 and LINE_NUM = 0; ";

									using (var cmdGetCurMaxRi = ServerUtils.CreateTextSqlCommand(db, sqlGetMaxRi)) {
										ServerUtils.AddInputParam(cmdGetCurMaxRi, "SubDocID", subDocID, NpgsqlDbType.Bigint);
										string maxer = ServerUtils.QueryFirstOrDefault<string>(cmdGetCurMaxRi, null);
										rCorrectionNum = 1 + maxer.StableToInt(0);
									}
									break;
								}
								case (int) PfrNdfl2015SubDocCorrType.CancelCorrection: {
									rCorrectionNum = 0;
									break;
								}

							}
							// Stopping here means the earliest entry in BackwardDocs that has the
							// person decides both outputs.
							return; //--->>>
						}
					}
				}
			}
		}

		public static OiDataTable Ndfl2021_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return IntNdfl2021_GetAllActualSubDocs(aCtx, aDocID, aSortByFio, cNdfl2021DataSubDocTypes);
		}


		/// <summary>
		/// Builds the current set of person sheets by walking the backward documents of the chain
		/// and keeping, per person, the sheet from the first document that has one. Entries whose
		/// kept sheet is a cancellation are left out of the returned table.
		/// </summary>
		private static OiDataTable IntNdfl2021_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio, IReadOnlyList<int> aSubDocTypes)
		{
			var res = new OiDataTable("ID", typeof (long), //SubDocID
				"PersonID", typeof (Guid?),
				"SubdocType", typeof (short),
				"DocID", typeof (Guid),
				"DbNum", typeof (string),
				"SheetNum", typeof (int?));

			using (var db = aCtx.GetDbManager()) {

				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				if (docInfo.DocID.IsEmpty()) return res;

				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, docInfo.TemplateTypeID, PeriodCorrectiosType.DirectPreceededAndChain, aDocID);

				var dict = new Dictionary<Guid, GRAASD_SubDoc>();
				GRAASD_SubDoc aDocItem = null;

				// With a single backward document every row is kept: a row with an empty person
				// ID, or with a person already seen, gets a fresh random key instead of being
				// merged. With several documents, rows with an empty person ID are ignored and
				// persons are merged.
				bool firstRun = corrInfo.BackwardDocs.Count == 1;

				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;


					string sqlSubDocs = "select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType, SURNAME, NAME, PATRONYMIC, CORRTYPE, NUM from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and " + SqlUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes) + "; ";
					using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
						ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
						using (var reader = ServerUtils.XExecuteReader(cmdQuery, CommandBehavior.SingleResult)) {
							while (reader.Read()) {
								var personID = ServerUtils.XGetGuid(reader, 1);
								int corrType = 0;

								// CORRTYPE is read only for correction documents; every sheet of a
								// non-correcting document is treated as Primary, whatever its
								// column holds.
								if (sourceDoc.IsCorrection()) {
									corrType = ServerUtils.XGetByteOrNull(reader, 6).Denull();
								}
								else {
									corrType = (int) PfrNdfl2015SubDocCorrType.Primary;
								}


								if (firstRun) {
									Guid createKey = personID;
									if (createKey.IsEmpty()) createKey = Guid.NewGuid();
									if (dict.ContainsKey(createKey)) createKey = Guid.NewGuid();

									dict.Add(createKey, new GRAASD_SubDoc()
									{
										SubDocID = ServerUtils.XGetInt64(reader, 0, 0),
										DocID = sourceDoc.DocID,
										DbNo = sourceDoc.DbNo,
										PersonID = personID,
										SubDocType = ServerUtils.XGetInt16(reader, 2, 0),
										Surname = ServerUtils.XGetString(reader, 3),
										Name = ServerUtils.XGetString(reader, 4),
										Patronymic = ServerUtils.XGetString(reader, 5),
										CorrType = corrType,
										Num = ServerUtils.XGetInt32OrNull(reader, 7)
									});
								}
								else if (personID.NotEmpty()) {
									// A person already taken from an earlier document keeps that
									// entry, and sheets in later documents cannot replace it.
									aDocItem = dict.GetValueDef(personID);
									if (aDocItem == null)
									{
										dict.Add(personID, new GRAASD_SubDoc()
										{
											SubDocID = ServerUtils.XGetInt64(reader, 0, 0),
											DocID = sourceDoc.DocID,
											DbNo = sourceDoc.DbNo,
											PersonID = personID,
											SubDocType = ServerUtils.XGetInt16(reader, 2, 0),
											Surname = ServerUtils.XGetString(reader, 3),
											Name = ServerUtils.XGetString(reader, 4),
											Patronymic = ServerUtils.XGetString(reader, 5),
											CorrType = corrType,
											Num = ServerUtils.XGetInt32OrNull(reader, 7)
										});
									}
									else if (aDocItem.DocID == sourceDoc.DocID) {
										// Within the same document, a Primary sheet replaces a
										// CancelCorrection entry for the same person, while a
										// cancellation read after a Primary sheet is ignored, so
										// when both exist the Primary sheet is reported whichever
										// comes first.
										if (corrType == (int) PfrNdfl2015SubDocCorrType.Primary && aDocItem.CorrType == (int) PfrNdfl2015SubDocCorrType.CancelCorrection) {
											aDocItem.SubDocID = ServerUtils.XGetInt64(reader, 0, 0);
											aDocItem.SubDocType = ServerUtils.XGetInt16(reader, 2, 0);
											aDocItem.Surname = ServerUtils.XGetString(reader, 3);
											aDocItem.Name = ServerUtils.XGetString(reader, 4);
											aDocItem.Patronymic = ServerUtils.XGetString(reader, 5);
											aDocItem.CorrType = corrType;
											aDocItem.Num = ServerUtils.XGetInt32OrNull(reader, 7);
										}
									}
								}
							}
						}
					}
				}



				// Cancelling entries are filtered out before output. With aSortByFio the remaining
				// rows are ordered by FioSorter; otherwise they follow the dictionary's
				// enumeration order.
				if (aSortByFio) {
					var rl = dict.Values.Where((x) => !x.IsCancelling()).ToList();
					rl.Sort((x, y) => GRAASD_SubDoc.FioSorter(x, y));
					foreach (var item in rl) {
						var xItem = item;
						res.AddRow(xItem.SubDocID, xItem.PersonID, (short)xItem.SubDocType, xItem.DocID, xItem.DbNo, xItem.Num);
					}
				}
				else {
					foreach (var item in dict.Values.Where((x) => !x.IsCancelling()))
					{
						var xItem = item;
						res.AddRow(xItem.SubDocID, xItem.PersonID, (short) xItem.SubDocType, xItem.DocID, xItem.DbNo, xItem.Num);
					}
				}
			}


			return res;
		}

		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2021_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID)
		{
			return IntNdfl2021_CheckForSubdocsCollisions(aCtx, aDocID, cNdfl2021DataSubDocTypes);
		}

		/// <summary>
		/// Checks each document of the chain on its own. It flags sheets without a linked person
		/// and persons that appear twice, separately for the current document (aDocID) and for
		/// earlier ones. CorrectionNum is copied from the document info even when no rows are
		/// found.
		/// </summary>
		private static PfrNdfl2021CheckSubdocsCollisionsResult IntNdfl2021_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
		{
			PfrNdfl2021CheckSubdocsCollisionsResult res = new PfrNdfl2021CheckSubdocsCollisionsResult();

			using (var db = aCtx.GetDbManager()) {
				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				if (docInfo.DocID.IsEmpty()) return res;

				res.CorrectionNum = docInfo.CorrectionNumber;

				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, docInfo.TemplateTypeID, PeriodCorrectiosType.DirectPreceededAndChain, aDocID);

				var resHash = new HashSet<Guid>();
				bool isCurrent = true;

				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					isCurrent = sourceDoc.DocID == aDocID;

					// The seen-person set is cleared for each document, so a person present once
					// in each of two documents is not a duplicate; only repeats inside one
					// document count. Clearing happens before the volume check, so a skipped
					// document cannot carry IDs over.
					resHash.Clear();

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;

					string sqlSubDocs = "select ID, PFR_PERSON_ID as PersonID from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and " + SqlUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes) + "; ";
					using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
						ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
						using (var reader = ServerUtils.XExecuteReader(cmdQuery, CommandBehavior.SingleResult)) {
							while (reader.Read()) {
								var personID = ServerUtils.XGetGuid(reader, 1);
								if (personID.IsEmpty())
								{
									if (isCurrent) {
										res.HasNonLinkedInCurrent = true;
									}
									else {
										res.HasNonLinkedInPrevious = true;
									}
								}
								else
								{
									// HashSet.Add returns false on the second sighting. Example:
									// persons P, Q, P in the current document set
									// HasDuplicatesInCurrent. An empty person ID sets the matching
									// non-linked flag instead and is never added to the set.
									if (!resHash.Add(personID))
									{
										if (isCurrent) {
											res.HasDuplicatesInCurrent = true;
										}
										else {
											res.HasDuplicatesInPrevious = true;
										}
									}
								}
							}
						}
					}
				}
			}


			return res;
		}




		//-------------------------------------------------------
		//NDFL2022



		public static int Ndfl2022_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
		{
			// The NDFL 2022 entry points reuse the 2021 helpers and differ only in passing
			// cNdfl2022DataSubDocTypes.
			return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2022DataSubDocTypes);
		}
		

		public static void Ndfl2022_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2022DataSubDocTypes, out rSheetNum, out rCorrectionNum);
		}

		public static OiDataTable Ndfl2022_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return IntNdfl2021_GetAllActualSubDocs(aCtx, aDocID, aSortByFio, cNdfl2022DataSubDocTypes);
		}

		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2022_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID)
		{
			return IntNdfl2021_CheckForSubdocsCollisions(aCtx, aDocID, cNdfl2022DataSubDocTypes);
		}

		public static OiDataTable Ndfl2022_GetInfoForReestr(IWcfQueryContext aCtx, Guid aDocID)
		{
			return IntNdfl2022_GetInfoForReestr(aCtx, aDocID, cNdfl2022DataSubDocTypes);
		}

		/// <summary>
		/// Returns the person IDs of this document's sheets whose person also has a subdoc in the
		/// main volume of a later document of the period (AllForwardDocs). A single query does this
		/// with an EXISTS subquery per row.
		/// </summary>
		private static OiDataTable IntNdfl2022_GetInfoForReestr(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
		{
			String sqlWRii = null;
			var res = new OiDataTable("PersonID", typeof (Guid));
			using (var db = aCtx.GetDbManager()) {
				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				var volumeID = PfrDocQueries.SrvFindVolume(db, docInfo.DocID, docInfo.DbNum, cStdPfrMainVolumeCode);
				if (volumeID == 0) return res;

				// The forward documents are listed relative to aDocID; only those with a main
				// volume add a volume ID to the EXISTS condition.
				var docCorrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, docInfo.TemplateTypeID, PeriodCorrectiosType.AllForwardDocs, aDocID);

				//ищем РИИ которые входят в данную секцию
				var lstForwardVolumeIDs = new List<int>();
				if (docCorrInfo.ForwardDocs.NotNullOrEmpty()){
					foreach (var itemDocInfo in docCorrInfo.ForwardDocs) {
						// Forward volumes are resolved with a null database name, and the EXISTS
						// subquery reads B2N_PFR_SUBDOC without a database prefix.
						var itemVolumeID = PfrDocQueries.SrvFindVolume(db, itemDocInfo.DocID, null, cStdPfrMainVolumeCode);
						if (itemVolumeID != 0) {
							lstForwardVolumeIDs.Add(itemVolumeID);
						}
					}
				}
				// With no forward document that has a main volume the result is empty, because no
				// person can then be found in a later document.
				if (lstForwardVolumeIDs.IsNullOrEmpty()){
					return res;
				}


				if (lstForwardVolumeIDs.NotNullOrEmpty()) {
					sqlWRii = SqlUtils.BelongsToListCondition("n.VOLUME_ID", lstForwardVolumeIDs, "");
				}
				
				string sqlTemplPart;
				string sqlSubDocs = "select p.ID, p.PFR_PERSON_ID as PersonID, ";
				if (sqlWRii.NotNullOrEmpty()) {
					// A sheet counts as adjusted when its person ID is neither NULL nor the empty
					// GUID and some subdoc in the forward volumes has the same person; the forward
					// subdocs are not filtered by subdoc type.
					sqlTemplPart = "(case when (p.PFR_PERSON_ID is not null) AND (p.PFR_PERSON_ID != " + SqlUtils.ToSqlConst(Guid.Empty) + ") AND exists (select n.ID from B2N_PFR_SUBDOC AS n where (" + sqlWRii + ") and n.PFR_PERSON_ID = p.PFR_PERSON_ID limit 1 ) then 1 else 0 end) AS IsAdjusted ";
					sqlSubDocs += sqlTemplPart;
				}
				else {
					sqlSubDocs += "0 AS IsAdjusted ";
				}

				sqlSubDocs += "from " + SqlUtils.SqlDbPrefix(docInfo.DbNum) + "B2N_PFR_SUBDOC AS p where p.VOLUME_ID = @VolumeID and " +
				              SqlUtils.BelongsToListCondition("p.SUBDOC_TYPE", aSubDocTypes) + "; ";


				using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
					ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
					using (var reader = ServerUtils.XExecuteReader(cmdQuery, CommandBehavior.SingleResult)) {
						while (reader.Read()) {
							var personID = ServerUtils.XGetGuid(reader, 1);
							// IsAdjusted is read as an int and only non-zero rows are added, so a
							// person with several matching sheets in this document appears once
							// per sheet.
							var isAdjusted = reader.XGetInt32(2, 0) != 0;
							if (isAdjusted)
								res.AddRow(personID);
						}
					}
				}

			}

			return res;
		}

		//-------------------------------------------------------
		//NDFL2024



		public static int Ndfl2024_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
		{
			// The NDFL 2024 entry points reuse the same shared helpers with
			// cNdfl2024DataSubDocTypes, including the registry helper introduced for 2022.
			return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2024DataSubDocTypes);
		}

		
		public static void Ndfl2024_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID, out int rSheetNum, out int rCorrectionNum)
		{
			IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2024DataSubDocTypes, out rSheetNum, out rCorrectionNum);
		}

		public static OiDataTable Ndfl2024_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return IntNdfl2021_GetAllActualSubDocs(aCtx, aDocID, aSortByFio, cNdfl2024DataSubDocTypes);
		}

		public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2024_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID)
		{
			return IntNdfl2021_CheckForSubdocsCollisions(aCtx, aDocID, cNdfl2024DataSubDocTypes);
		}

		public static OiDataTable Ndfl2024_GetInfoForReestr(IWcfQueryContext aCtx, Guid aDocID)
		{
			return IntNdfl2022_GetInfoForReestr(aCtx, aDocID, cNdfl2024DataSubDocTypes);
		}



		//-------------------------------------------------------
		//RSV2017


		public static PfrRsvPersonPastSums Rsv2017_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			// Sums one person's past-period amounts per code for the main section (table 5) and
			// the additional section (table 7) across the year's periods. A null or empty code
			// skips that section and leaves its result array unassigned. "*" collects every code
			// found, and any other value collects only that code.
			var resPack = new PfrRsvPersonPastSums();

			bool useMainCode = aMainCode.NotNullOrEmpty();
			bool useAddCode = aAddCode.NotNullOrEmpty();

			bool allMain = aMainCode == "*";
			bool allAdd = aAddCode == "*";


			var mainItems = new List<PfrRsvPersonPastSums.TMainItem>();
			var addItems = new List<PfrRsvPersonPastSums.TAddItem>();

			// Correction info is loaded here only when the caller passes none, so callers working
			// on the same year can pass one cached copy into repeated calls.
			if (aCachedCorrectionsInfo == null)
			{
				aCachedCorrectionsInfo = DocQueries.GetYearCorrections(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, false, false);
			}


			// A specific code is seeded up front, so the result holds an entry with zero sums even
			// when no sheet lists that code.
			if (useMainCode && !allMain)
			{
				mainItems.Add(new PfrRsvPersonPastSums.TMainItem() { Code = aMainCode });
			}
			if (useAddCode && !allAdd) {
				addItems.Add(new PfrRsvPersonPastSums.TAddItem() { Code = aAddCode });
			}


			using (var db = aCtx.GetDbManager()) {

				// For each period only the first backward document with a main volume and a
				// RsvData2017 subdoc for the person contributes; the break then moves on to the
				// next period. Example: a period with two such documents adds only the sums of the
				// one listed first.
				foreach (var period in aCachedCorrectionsInfo.Periods) {
					foreach (var doc in period.BackwardDocs) {

						int volumeID = PfrDocQueries.SrvFindVolume(db, doc.DocID, doc.DbNo, cStdPfrMainVolumeCode);
						if (volumeID == 0) continue;

						long subDocID = PfrDocQueries.SrvGetFirstSubdocWithPersonAndType(db, doc.DbNo, volumeID, aPfrPersonID, PfrSubDocType.RsvData2017);
						if (subDocID == 0) continue; //subdoc not found in the document

						var subDocContent = PfrUtils.SubDocContent.LoadSubDoc(db, doc.DbNo, subDocID, false, true);

						if (useMainCode) {
							Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(subDocContent, allMain, aMainCode, mainItems);
						}
						if (useAddCode) {
							Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(subDocContent, allAdd, aAddCode, addItems);
						}
						break; //next doc
					}
				}
			}

			if (useMainCode)
				resPack.MainItems = mainItems.ToArray();
			if (useAddCode)
				resPack.AddItems = addItems.ToArray();

			return resPack;
		}

		/// <summary>
		/// Linear search by code that appends on a miss, so result items keep the order in which
		/// codes were first seen; the two overloads differ only in item type.
		/// </summary>
		private static PfrRsvPersonPastSums.TMainItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TMainItem> aItems, string aCode)
		{
			var item =aItems.Find((x) => x.Code == aCode);
			if (item == null) {
				item = new PfrRsvPersonPastSums.TMainItem() { Code = aCode };
				aItems.Add(item);
			}
			return item;
		}

		private static PfrRsvPersonPastSums.TAddItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TAddItem> aItems, string aCode)
		{
			var item = aItems.Find((x) => x.Code == aCode);
			if (item == null) {
				item = new PfrRsvPersonPastSums.TAddItem() { Code = aCode };
				aItems.Add(item);
			}
			return item;
		}

		/// <summary>
		/// Walks the table 5 rows of one subdoc: the count cell gives the number of rows, and index
		/// i addresses every key of row i. A matching row adds three pay-cost cells to Fees and
		/// three income cells to Base. It also adds three civil-income cells to CivilBase and three
		/// income-tax cells to Tax. Example: codes X, Y, X with "*" give two items, X holding rows
		/// 0 and 2.
		/// </summary>
		private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TMainItem> aResult)
		{
			bool doMe;
			PfrCellsStorage st = aSubDoc.Cells;
			var rArr = st.GetInt(PfrKey.Rsv2017_Table5_2_PastPeriodPersonCodesCount); ;
			string code;
			for (int i = 0; i < rArr; i++) {
				code = st.GetString(PfrKey.Rsv2017_Table5_2_PastPeriodPersonCode, i);
				if (aAllCodes) {
					doMe = true;
				}
				else {
                    doMe = code == aSpecificCode;
				}
				if (doMe) {
					var item = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, code);
					item.Fees += st.GetMoney(PfrKey.Rsv2017_Table5_2_PastPeriodPersonCurrentPayCost, i) +
					              st.GetMoney(PfrKey.Rsv2017_Table5_2_PastPeriodPersonPosRatePayCost, i) +
					              st.GetMoney(PfrKey.Rsv2017_Table5_2_PastPeriodPersonOpsPayCost, i);

					item.Base += st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodActivitiesIncome, i) +
					              st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodRemIncome, i) +
					              st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodOpsIncome, i);

					item.CivilBase += st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodActivitiesCivilIncome, i) +
					                   st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodRemCivilIncome, i) +
					                   st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodOpsCivilIncome, i);

					item.Tax += st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodActivitiesIncomeTax, i) +
					             st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodRemIncomeTax, i) +
					             st.GetMoney(PfrKey.Rsv2017_Table5_3_PastPeriodOpsIncomeTax, i);
				}
			}
		}

		/// <summary>
		/// Same walk over the table 7 rows, but only Fees and Tax are accumulated; no base amounts
		/// are read for this section. A count of zero or less reads no rows.
		/// </summary>
		private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TAddItem> aResult)
		{
			bool doMe;
			PfrCellsStorage st = aSubDoc.Cells;
			var rArr = st.GetInt(PfrKey.Rsv2017_Table7_2_PastPeriodPersonCodesCount); ;
			string code;
			for (int i = 0; i < rArr; i++) {
				code = st.GetString(PfrKey.Rsv2017_Table7_2_PastPeriodPersonCode, i);
				if (aAllCodes) {
					doMe = true;
				}
				else {
					doMe = code == aSpecificCode;
				}
				if (doMe) {
					var item = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, code);
					item.Fees += st.GetMoney(PfrKey.Rsv2017_Table7_2_PastPeriodPersonCurrentPayCost, i) +
					             st.GetMoney(PfrKey.Rsv2017_Table7_2_PastPeriodPersonPosRatePayCost, i) +
					             st.GetMoney(PfrKey.Rsv2017_Table7_2_PastPeriodPersonOpsPayCost, i);

					item.Tax += st.GetMoney(PfrKey.Rsv2017_Table7_3_PastPeriodActivitiesIncomeTax, i) +
					            st.GetMoney(PfrKey.Rsv2017_Table7_3_PastPeriodRemIncomeTax, i) +
					            st.GetMoney(PfrKey.Rsv2017_Table7_3_PastPeriodOpsIncomeTax, i);
				}
			}
		}



		/// <summary>
		/// Chooses the sheet number, and for a correcting document the correction number and the
		/// source sheet being corrected, for a person's RsvData2017 sheet in a document.
		/// </summary>
		public static PfrRsvSheetAndCorrNumInfo Rsv2017_GetNewSheetAndCorrNum(IWcfQueryContext aCtx, 
			Guid aAccStreamID, Guid aPeriodID,  Guid aDocID, string aDbName,
			bool aIsCorrectingDoc, Guid aPfrPersonID, 
			PeriodDocCorrections aCachedCorrectionsInfo)
		{
			var resPack = new PfrRsvSheetAndCorrNumInfo();
			string sqlPer;

			using (var db = aCtx.GetDbManager()) {

			    // A non-correcting document gets the next free sheet number in its own main
			    // volume; for example, sheets up to 40 give 41.
			    if (!aIsCorrectingDoc) {
			        resPack.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(db, aDocID, aDbName);
			        return resPack; //--->>>
			    }

                if (aCachedCorrectionsInfo == null)
				{
					aCachedCorrectionsInfo = DocQueries.SrvGetPeriodCorrections(db, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.DirectPreceededOnly, aDocID);
				}

				// If no backward document other than this one exists, there is nothing to correct,
				// so the next free sheet number of this document is used.
				if (aCachedCorrectionsInfo.BackwardDocs.Count((x) => x.DocID != aDocID) == 0) {
					resPack.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(db, aDocID, aDbName);
					return resPack; //--->>>
				}

				bool touchDirectSource = false;
			
				foreach (var sourceDoc in aCachedCorrectionsInfo.BackwardDocs) {

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;

					// limit 1 plus the constant column x lets the code tell a found row (x = 1)
					// from no row (the default 0).
					sqlPer = 
						"select 1 as x, s.ID, s.NUM, s.DATA1 from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) +
						"B2N_PFR_SUBDOC s where s.VOLUME_ID = @VolumeID and s.PFR_PERSON_ID = @PfrPersonID and s.SUBDOC_TYPE = @SubDocType limit 1 ";

					int rNonZeroFlag = 0;
					int curSheetNum = 0;
					string corrDataNum = null;
					long srcSubDoc = 0L;
			
					using (var cmdGetCurSheetNum = ServerUtils.CreateTextSqlCommand(db, sqlPer)) {
						ServerUtils.AddInputParam(cmdGetCurSheetNum, "VolumeID", volumeID, NpgsqlDbType.Integer);
						ServerUtils.AddInputParam(cmdGetCurSheetNum, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);
						ServerUtils.AddInputParam(cmdGetCurSheetNum, "SubDocType", (int)PfrSubDocType.RsvData2017, NpgsqlDbType.Integer);
						ServerUtils.QueryFirstOrDefault(cmdGetCurSheetNum, out rNonZeroFlag, out srcSubDoc, out curSheetNum, out corrDataNum, 0, 0L, 0, (string)null);
					}

					// The sheet with the highest stored correction number gives the sheet number,
					// and its document gives the source ids.
					if (rNonZeroFlag != 0) {
						//should be always true.

						touchDirectSource = true;
						// DATA1 is parsed as the stored correction number, and a non-numeric value
						// counts as 0. A later sheet replaces the chosen one only with a strictly
						// higher number; for example, a sheet with "2" found after one with "1"
						// supplies the sheet number and source fields.
						var dataNum = corrDataNum.StableToInt(0);
						bool taken = false;
						if (dataNum > resPack.CorrNum) {
							resPack.CorrNum = dataNum;
							resPack.SheetNum = curSheetNum;
							taken = true;
						} else if (resPack.SheetNum == 0) {
							resPack.SheetNum = curSheetNum;
							taken = true;
						}
						if (taken) {
							resPack.SrcDocID = sourceDoc.DocID;
							resPack.SrcDbName = sourceDoc.DbNo;
							resPack.SrcVolumeID = volumeID;
							resPack.SrcSubDocID = srcSubDoc;
							resPack.SrcSubDocType = PfrSubDocType.RsvData2017;
						}
					}
				}

				// No earlier sheet exists for the person. The new sheet is numbered one above
				// every number used in this document and in the forward documents, so it does not
				// reuse a number already taken later in the chain.
				if (!touchDirectSource) {

					int maxSheet = 0;
					int t2;

					maxSheet = Rsv2017_GetMaxSheetNumInDocument(db, aDocID, aDbName);

					//load postcedeing documents
					foreach (var sourceDoc in aCachedCorrectionsInfo.ForwardDocs) {
						t2 = Rsv2017_GetMaxSheetNumInDocument(db, sourceDoc.DocID, sourceDoc.DbNo);
						if (t2 > maxSheet)
							maxSheet = t2;
					}

					//new sheet 
					resPack.SheetNum = 1 + maxSheet;
				}
				else {
					// A found source sheet gets the next correction number; for example, a highest
					// stored number of 2 becomes 3.
					resPack.CorrNum = resPack.CorrNum + 1;
				}

			}

			return resPack;
		}

		public static int Rsv2017_GetStartSheetNumForRenumbering(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aDocID, bool aIsCorrectingDoc)
		{

			// Start number for renumbering: 1 for a non-correcting document, or when no forward
			// document other than this one exists. Otherwise it is one above the highest
			// RsvData2017 sheet number in the forward documents; for example, forward maxima of 25
			// and 31 give 32.
			if (!aIsCorrectingDoc) return 1; //--->>>

			using (var db = aCtx.GetDbManager()) {

					var localDocsInfo = DocQueries.SrvGetPeriodCorrections(db, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.DirectPreceededOnly, aDocID);

					if (localDocsInfo.ForwardDocs.Count((x) => x.DocID != aDocID) == 0) {
						//если последующих ничего нет, то просто регенерируем с 1.
						return 1; //--->>>
					}

					int maxSheet = 0;
					int t2;


					foreach (var sourceDoc in localDocsInfo.ForwardDocs) {
						t2 = Rsv2017_GetMaxSheetNumInDocument(db, sourceDoc.DocID, sourceDoc.DbNo);
						if (t2 > maxSheet)
							maxSheet = t2;
					}

					//new sheet 
					return 1 + maxSheet; //--->>>
				

			}
		}

		/// <summary>
		/// Highest NUM among RsvData2017 subdocs in the document's main volume, using the caller's
		/// db manager; 0 when there is no main volume, and 0 is also the query fallback.
		/// </summary>
		private static int Rsv2017_GetMaxSheetNumInDocument(IOiDbManager aMan, Guid aDocID, string aDbName)
		{
			int volumeID = PfrDocQueries.SrvFindVolume(aMan, aDocID, aDbName, cStdPfrMainVolumeCode);
			if (volumeID == 0) return 0;

			string sql = "select max(NUM) from " + SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and SUBDOC_TYPE = @SubDocType;";
			//!!Don't add check for ORDER_INDEX!! (AFTER LOAD - PERSON) because during load kadri/translate and MERGE we don't set THIS field, but need to get number.


			int rMax = 0;
			using (var cmdGetCurSheetNum = ServerUtils.CreateTextSqlCommand(aMan, sql)) {
				ServerUtils.AddInputParam(cmdGetCurSheetNum, "VolumeID", volumeID, NpgsqlDbType.Integer);
				ServerUtils.AddInputParam(cmdGetCurSheetNum, "SubDocType", (int) PfrSubDocType.RsvData2017, NpgsqlDbType.Integer);
				ServerUtils.QueryFirstOrDefault(cmdGetCurSheetNum, out rMax, 0);
			}

			return rMax;
		}



		/// <summary>
		/// For each person, returns the RsvData2017 subdoc from the first document in the chain's
		/// BackwardDocs order that has one. Unlike the NDFL helper it has no cancellation handling
		/// and no single-document mode, so all rows with an empty person ID collapse into one
		/// entry.
		/// </summary>
		public static OiDataTable Rsv2017_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			var res = new OiDataTable("ID", typeof (long), //SubDocID
				"PersonID", typeof (Guid?),
				"SubdocType", typeof (short),
				"DocID", typeof (Guid),
				"DbNum", typeof (string));

			using (var db = aCtx.GetDbManager()) {

				var docInfo = DocQueries.SrvGetShortDocInfo(db, aDocID);
				if (docInfo.DocID.IsEmpty()) return res;

				var corrInfo = DocQueries.SrvGetPeriodCorrections(db, docInfo.AccStreamID, docInfo.PeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.DirectPreceededAndChain, aDocID);

				var dict = new Dictionary<Guid, GRAASD_SubDoc>();

				foreach (var sourceDoc in corrInfo.BackwardDocs) {

					int volumeID = PfrDocQueries.SrvFindVolume(db, sourceDoc.DocID, sourceDoc.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0) continue;


					string sqlSubDocs = "select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType, SURNAME, NAME, PATRONYMIC from " + SqlUtils.SqlDbPrefix(sourceDoc.DbNo) + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID and SUBDOC_TYPE = @SubDocType;";
					using (var cmdQuery = ServerUtils.CreateTextSqlCommand(db, sqlSubDocs)) {
						ServerUtils.AddInputParam(cmdQuery, "VolumeID", volumeID, NpgsqlDbType.Integer);
						ServerUtils.AddInputParam(cmdQuery, "SubDocType", (int)PfrSubDocType.RsvData2017, NpgsqlDbType.Integer);
						using (var reader = ServerUtils.XExecuteReader(cmdQuery, CommandBehavior.SingleResult)) {
							while (reader.Read()) {
								var personID = ServerUtils.XGetGuid(reader, 1);
								if (!dict.ContainsKey(personID)) {
									dict.Add(personID, new GRAASD_SubDoc()
									{
										SubDocID = ServerUtils.XGetInt64(reader, 0, 0),
										DocID = sourceDoc.DocID,
										DbNo = sourceDoc.DbNo,
										PersonID = personID,
										SubDocType = ServerUtils.XGetInt16(reader, 2, 0),
										Surname = ServerUtils.XGetString(reader, 3),
										Name = ServerUtils.XGetString(reader, 4),
										Patronymic = ServerUtils.XGetString(reader, 5)
									});
								}
							}
						}
					}
				}



				// With aSortByFio the rows are ordered by FioSorter; otherwise they follow the
				// dictionary's enumeration order.
				if (aSortByFio) {
					var rl = dict.Values.ToList();
					rl.Sort((x, y) => GRAASD_SubDoc.FioSorter(x, y));
					foreach (var item in rl) {
						var xItem = item;
						res.AddRow(xItem.SubDocID, xItem.PersonID, (short)xItem.SubDocType, xItem.DocID, xItem.DbNo);
					}
				}
				else {
					foreach (var item in dict.Values) {
						var xItem = item;
						res.AddRow(xItem.SubDocID, xItem.PersonID, (short)xItem.SubDocType, xItem.DocID, xItem.DbNo);
					}
				}
			}


			return res;
		}




		//-------------------------------------------------------
		//RSV2020 common


		public static PfrRsvPersonPastSums Rsv2020_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			// The RSV 2020 and later sections delegate to Rsv_Common_2020_2023 and pass only the
			// year's subdoc type.
			return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx, PfrSubDocType.RsvData2020, aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2020_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2020, aDocID, aSortByFio);
		}

		public static PreceededSubDocInfo Rsv2020_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2020, aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}


		//-------------------------------------------------------
		//RSV2022 common

		public static PfrRsvPersonPastSums Rsv2022_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx, PfrSubDocType.RsvData2022, aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2022_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2022, aDocID, aSortByFio);
		}
		public static PreceededSubDocInfo Rsv2022_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2022, aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}

		//-------------------------------------------------------
		//RSV2023 common

		public static PfrRsvPersonPastSums Rsv2023_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx, PfrSubDocType.RsvData2023, aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2023_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2023, aDocID, aSortByFio);
		}

		public static OiDataTable Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
		{
			// The period-wide person query receives the RSV form type GUID together with the
			// year's subdoc type, which GetAllActualSubDocs_InPeriodForPersons above also takes as
			// separate arguments.
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2023, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2023_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2023, aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}



		//-------------------------------------------------------
		//RSV2025 common

		public static PfrRsvPersonPastSums Rsv2025_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx, PfrSubDocType.RsvData2025, aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2025_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
		    return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2025, aDocID, aSortByFio);
		}

		public static OiDataTable Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2025, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2025_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2025, aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}


		//-------------------------------------------------------
		//RSV2026 common

		public static PfrRsvPersonPastSums Rsv2026_CalcPersonPastSums(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx, PfrSubDocType.RsvData2026, aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode, aCachedCorrectionsInfo);
		}

		public static OiDataTable Rsv2026_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2026, aDocID, aSortByFio);
		}

		public static OiDataTable Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
		{
			return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2026, aPfrPersonIDs);
		}

		public static PreceededSubDocInfo Rsv2026_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx, Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2026, aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
		}


		/// <summary>
		/// Row holder for GetAllActualSubDocs_InPeriodForPersons; SubDocType keeps the value read
		/// from a short column as an int, and it is cast back to short when written out.
		/// </summary>
		private class GAASD_SubDoc
		{
			public long SubDocID;
			public Guid DocID;
			public int VolumeID;
			public Guid PersonID;
			public int SubDocType;
		}


		/// <summary>
		/// Row holder for the NDFL and RSV 2017 "actual subdocs" merges. CorrType holds
		/// PfrNdfl2015SubDocCorrType values, and Num is read with XGetInt32OrNull.
		/// </summary>
		private class GRAASD_SubDoc
		{
			public long SubDocID;
			public Guid DocID;
			public string DbNo;
			public Guid PersonID;
			public int SubDocType;
			public int CorrType;
			public int? Num;
			public string Surname;
			public string Name;
			public string Patronymic;

			/// <summary>
			/// Orders nulls with SortUtils.CompareForNull, then compares surname, name and
			/// patronymic case-insensitively in the current culture, then SubDocID. Two people with
			/// identical names therefore still get a fixed order; for example, "abc" and "ABC"
			/// compare equal and fall through to the next field.
			/// </summary>
			public static int FioSorter(GRAASD_SubDoc aItem1, GRAASD_SubDoc aItem2)
			{
				if (aItem1 == null || aItem2 == null) {
					return SortUtils.CompareForNull(aItem1, aItem2, false);
				}

				int res = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
				if (res != 0) return res;

				res = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
				if (res != 0) return res;

				res = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
				if (res != 0) return res;

				return SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID, false);
			}

			/// <summary>
			/// True only for CancelCorrection entries, which the NDFL merge drops from its output.
			/// </summary>
			public bool IsCancelling()
			{
				return CorrType == (int) PfrNdfl2015SubDocCorrType.CancelCorrection;
			}
		}
	}
	
}
