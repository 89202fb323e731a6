/*
 * Query helpers over the PFR subdocument tables, in three groups: reading and writing a
 * per-end-form sheaf limit, listing 2-NDFL 2015 person rows with selected cell values, and RSV
 * 2017 work. The RSV 2017 work covers summing a person's amounts from earlier documents of a
 * period, choosing sheet and correction numbers for a new person subdocument, and collecting one
 * subdocument per person across a period's earlier documents. Most methods first find a document's
 * main volume through PfrDocQueries.SrvFindVolume with cStdPfrMainVolumeCode and return an empty
 * table or zero when there is none. They then query B2N_PFR_SUBDOC in the database named by that
 * document's DbNo. Public methods open their own manager, while private helpers take the caller's
 * manager so that one connection serves a whole calculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.SqlServer.Queries.PfrUtils.DeleteMe;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
	/// <summary>Запросы для форм ПФР.</summary>
	public static class PfrFormQueries
	{
		/// <summary>Признак/шифр основного тома ПФР.</summary>
		public const string cStdPfrMainVolumeCode = "main";

		/// <summary>Признак/шифр статического тома ПФР.</summary>
		public const string cStdPfrStaticVolumeCode = "static";

		/// <summary>
		/// Passes both values to the Pfr_SetEndFormOptions stored procedure inside a transaction
		/// manager; Commit runs only after ExecuteNonQuery returns, so an exception from the
		/// procedure skips the commit.
		/// </summary>
		public static void SetEndFormOptions(int aEndFormID, int aPerSheafLimit)
		{
			using (var tranman = ServerUtils.GetTranManager())
			using (var cmd = ServerUtils.OpenStoredProcedure(tranman, "Pfr_SetEndFormOptions"))
			{
				ServerUtils.AddParam(cmd, "@EndFormId", aEndFormID);
				ServerUtils.AddParam(cmd, "@PerSheafLimit", aPerSheafLimit);
				cmd.ExecuteNonQuery();
				tranman.Commit();
			}
		}

		/// <summary>
		/// Returns PER_SHEAF_LIMIT for the end form, or the fallback 0 when no row matches; with
		/// several rows and no ORDER BY, SQL Server does not define which row "top 1" picks.
		/// </summary>
		public static int GetOneEndFormOptions(int aEndFormID)
		{
			const string nSql = "select top 1 [PER_SHEAF_LIMIT] from [dbo].[B2N_PFR_END_FORM_OPTIONS] where [END_FORM_ID] = @EndFormId; ";

			int res = 0;
			using (var man = ServerUtils.GetConnManager())
			using (var cmd = ServerUtils.CreateTextSqlCommand(man, nSql))
			{
				ServerUtils.AddInputParam(cmd, "@EndFormId", aEndFormID, SqlDbType.Int);
				ServerUtils.QueryFirstOrDefault(cmd, out res, 0);
			}
			return res;
		}

		/// <summary>
		/// Copies every options row into a two-column table; values are added by position, so the
		/// select list must keep END_FORM_ID before PER_SHEAF_LIMIT to match the table's column
		/// order.
		/// </summary>
		public static OiDataTable GetAllEndFormOptions()
		{
			OiDataTable tab = new OiDataTable("EndFormID", typeof (int), "PerSheafLimit", typeof (int));

			const string nSql = "select [END_FORM_ID], [PER_SHEAF_LIMIT] from [dbo].[B2N_PFR_END_FORM_OPTIONS]; ";
			using (var man = ServerUtils.GetConnManager())
			using (var cmd = ServerUtils.CreateTextSqlCommand(man, nSql))
			using (var rdr = cmd.ExecuteReader(CommandBehavior.SingleResult))
			{
				while (rdr.Read())
				{
					tab.AddRow(rdr[0], rdr[1]);
				}
				rdr.Close();
			}

			return tab;
		}

		//--
		//-- 2017
		//--

		private static string CellSubQuery(PfrKey aKey, string aResultFieldName, string aDbName, string aParentAlias = "a", string aParentSubDocIDField = "ID")
		{
			// Builds the text of a correlated scalar subquery that fetches the VALUE of cell aKey
			// for the parent row's subdocument, restricted to table, line and mini position 0; the
			// key is written into the text as a number rather than passed as a parameter, and a
			// missing cell yields NULL in the aliased column.
			string res = "(select top 1 [VALUE] from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_CELL] "
				+ "where [SUBDOC_ID] = " + Stuff.Combine(aParentAlias, ".", "[" + aParentSubDocIDField + "]") + " and [KEY] = " + Stable.StableToString((int)aKey) + " and TABLE_NUM = 0 and LINE_NUM = 0 and MINI_NUM = 0 ) AS [" + aResultFieldName + "]";
			return res;
		}

		/// <summary>Выбирает максимальный номер листа из документов 2НДФЛ (разновидность = 1 - обычный).</summary>
		public static int Ndfl2015_GetMaxSheetNum(string aDbName, int aVolumeID)
		{
			// Wraps a non-empty database name in brackets with a trailing dot; an empty or null
			// name leaves the table unqualified, so the connection's current database is used.
			string dbPrefix = Stuff.NotNullOrEmpty(aDbName) ? "[" + aDbName + "]." : "";

			// Takes the highest sheet number among non-correcting 2-NDFL 2015 data subdocuments of
			// the volume; MAX over no rows gives NULL, and 0 is passed to QueryFirstOrDefault as
			// the fallback.
			string nSql = "select max ([NUM]) as x from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId "
				+ "and [SUBDOC_TYPE] = " + Stable.StableToString((int)PfrSubDocType.Ndfl2Data2015) + " and " // Заголовок документа 2НДФЛ (2016 г.)
				+ " [CORRTYPE] = " + Stable.StableToString((int)PfrSubDocCorrType.NotCorr) + "; ";

			using (var man = ServerUtils.GetConnManager())
			using (var cmd = ServerUtils.CreateTextSqlCommand(man, nSql))
			{
				ServerUtils.AddInputParam(cmd, "@VolumeID", aVolumeID, SqlDbType.Int);
				return ServerUtils.QueryFirstOrDefault<int>(cmd, 0);
			}
		}

		public static OiDataTable Ndfl2015_GetMergePersonsInfos(Guid aDocID)
		{
			// The select list built below yields the same fourteen columns in the same order as
			// this table: six header fields, CorrNum, SheetNum and six cell values.
			OiDataTable tab = new OiDataTable("ID", typeof(long), "PersonID", typeof(Guid?), "SubdocType", typeof(short), "Surname", typeof(string), "Name", typeof(string), "Patronymic", typeof(string), "CorrNum", typeof(short?), "SheetNum", typeof(int?), "Inn", typeof(string), "BirthDate", typeof(string), "PCertType", typeof(string), "PSeries", typeof(string), "PNumber", typeof(string), "PaymentFlag", typeof(string));

			using (OiDbManager man = new OiDbManager())
			{
				DocQueries.DocShortInfo doc = DocQueries.SrvGetShortDocInfo(man, aDocID);
				// An unknown document ID gives an empty table rather than an error.
				if (Stuff.IsEmpty(doc.DocID))
				{
					return tab;
				}
				string dbName = doc.DbNum;

				// The main volume is searched in the document's own database; without one the
				// table stays empty.
				int volumeID = PfrDocQueries.SrvFindVolume(man, aDocID, dbName, cStdPfrMainVolumeCode);
				if (volumeID == 0)
				{
					return tab;
				}

				// CorrType is exposed as CorrNum and Num as SheetNum, and each CellSubQuery column
				// reads one top-level cell of the same row "a", so a person without that cell gets
				// NULL there.
				string nSql = "SELECT a.[ID], a.[PFR_PERSON_ID], a.[SUBDOC_TYPE], a.[SURNAME], a.[NAME], a.[PATRONYMIC], a.[CorrType] AS CorrNum, a.[Num] AS SheetNum, "
					+ CellSubQuery(PfrKey.Str201, "Inn", dbName) + ", " + CellSubQuery(PfrKey.Str202, "BirthDate", dbName) + ", " + CellSubQuery(PfrKey.Str210, "PCertType", dbName) + ", " + CellSubQuery(PfrKey.Str211, "PSeries", dbName) + ", " + CellSubQuery(PfrKey.NdflPassportNumber, "PNumber", dbName) + ", " + CellSubQuery(PfrKey.NdflPaymentIndicator, "PaymentFlag", dbName)
					+ " FROM " + SqlUtils.SqlDbPrefix(dbName) + "[dbo].[B2N_PFR_SUBDOC] as a where a.[VOLUME_ID] = @VolumeID and a.[SUBDOC_TYPE] = @SubDocType;";
				using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(man, nSql))
				{
					ServerUtils.AddInputParam(cmd, "@VolumeID", volumeID, SqlDbType.Int);
					ServerUtils.AddInputParam(cmd, "@SubDocType", (int)PfrSubDocType.Ndfl2Data2015, SqlDbType.Int);
					using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult))
					{
						while (rdr.Read())
						{
							tab.AddRow(rdr);
						}
					}
				}
			}

			return tab;
		}

		/// <summary>
		/// Adds up the person's RSV 2017 amounts over the earlier documents of each correction
		/// period. For aMainCode and aAddCode, null or empty means that part is not wanted, "*"
		/// means every code found, and any other value keeps only rows with exactly that code.
		/// </summary>
		public static PfrRsvPersonPastSums Rsv2017_CalcPersonPastSums(Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, YearDocCorrections aCachedCorrectionsInfo)
		{
			// Все подразделения => aMainCode == "*"
			// Все дополнительные коды => aAddCode == "*"

			PfrRsvPersonPastSums res = new PfrRsvPersonPastSums();

			var isValuableMainReq = Stuff.NotNullOrEmpty(aMainCode);
			var isValuableAddReq = Stuff.NotNullOrEmpty(aAddCode);
			var isAllMainCodesReq = (aMainCode == "*");
			var isAllAddCodesReq = (aAddCode == "*");

			List<PfrRsvPersonPastSums.TMainItem> mainItems = new List<PfrRsvPersonPastSums.TMainItem>();
			List<PfrRsvPersonPastSums.TAddItem> addItems = new List<PfrRsvPersonPastSums.TAddItem>();

			// Callers that already hold the year's corrections can pass them in to avoid reloading
			// them here.
			if (aCachedCorrectionsInfo == null)
			{
				aCachedCorrectionsInfo = DocQueries.GetYearCorrections(aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, false, false);
			}

			// A specific requested code is seeded up front, so the result contains it with zero
			// sums even when no document has rows for it.
			if (isValuableMainReq && !isAllMainCodesReq)
			{
				mainItems.Add(new PfrRsvPersonPastSums.TMainItem { Code = aMainCode });
			}

			if (isValuableAddReq && !isAllAddCodesReq)
			{
				addItems.Add(new PfrRsvPersonPastSums.TAddItem { Code = aAddCode });
			}

			using (OiDbManager man = new OiDbManager())
			{
				foreach (var cpd in aCachedCorrectionsInfo.Periods)
				{
					foreach (var cdi in cpd.BackwardDocs)
					{
						// Documents without a main volume or without this person's RSV 2017
						// subdocument are skipped, and the next backward document of the same
						// period is tried.
						int volumeID = PfrDocQueries.SrvFindVolume(man, cdi.DocID, cdi.DbNo, cStdPfrMainVolumeCode);
						if (volumeID == 0)
						{
							continue;
						}
						long subDocID = PfrDocQueries.SrvGetFirstSubdocWithPersonAndType(man, cdi.DbNo, volumeID, aPfrPersonID, PfrSubDocType.RsvData2017);
						if (subDocID == 0L)
						{
							continue;
						}
						// Only the first RSV 2017 subdocument of the person in the volume is
						// loaded; its cells feed both the main-code and add-code passes.
						SubDocContent subDoc = SubDocContent.LoadSubDoc(man, cdi.DbNo, subDocID, false, true);

						if (isValuableMainReq)
						{
							Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(subDoc, isAllMainCodesReq, aMainCode, mainItems);
						}
						if (isValuableAddReq)
						{
							Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(subDoc, isAllAddCodesReq, aAddCode, addItems);
						}

						// Stops after the first document that has the person, so each period
						// contributes at most one subdocument, while the sums still accumulate
						// across periods.
						break;
					}
				}
			}

			// An array is assigned only for a requested part; an unrequested part keeps whatever
			// value PfrRsvPersonPastSums starts with.
			if (isValuableMainReq)
			{
				res.MainItems = mainItems.ToArray();
			}
			if (isValuableAddReq)
			{
				res.AddItems = addItems.ToArray();
			}

			return res;
		}

		/// <summary>
		/// Finds the item by exact, case-sensitive code or appends a new zero item, so rows with
		/// the same code from several records or periods add into a single entry.
		/// </summary>
		private static PfrRsvPersonPastSums.TMainItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TMainItem> aItems, string aCode)
		{
			PfrRsvPersonPastSums.TMainItem res = aItems.Find(x => x.Code == aCode);
			if (res == null)
			{
				res = new PfrRsvPersonPastSums.TMainItem { Code = aCode };
				aItems.Add(res);
			}
			return res;
		}

		/// <summary>
		/// Same find-or-append rule for additional-code items.
		/// </summary>
		private static PfrRsvPersonPastSums.TAddItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TAddItem> aItems, string aCode)
		{
			PfrRsvPersonPastSums.TAddItem res = aItems.Find(x => x.Code == aCode);
			if (res == null)
			{
				res = new PfrRsvPersonPastSums.TAddItem { Code = aCode };
				aItems.Add(res);
			}
			return res;
		}

		private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TMainItem> aResult)
		{
			PfrCellsStorage su = aSubDoc.Cells;

			// Коллекция текущего документа - выполняется анализ его подразделений.
			int recordCount = su.GetInt(PfrKey.Int500, 0, 0, 0, 0);

			for (int i = 0; i < recordCount; ++i)
			{
				var tCodePodrazd = su.GetString(PfrKey.Str501, i, 0, 0);

				bool isAllowed;
				if (aAllCodes)
				{
					isAllowed = true;
				}
				else
				{
					isAllowed = (tCodePodrazd == aSpecificCode);
				}

				if (isAllowed)
				{
					PfrRsvPersonPastSums.TMainItem target = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, tCodePodrazd);
					// Each total is the sum of three cells of record i, and a missing cell counts
					// as 0; for example Dec502 = 100, RsvMainFees2 = 50 and RsvMainFees3 absent
					// add 150 to Fees.
					target.Fees += (su.GetMoney(PfrKey.Dec502, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainFees2, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainFees3, i, 0, 0, 0.0M));
					target.Base += (su.GetMoney(PfrKey.RsvMainBase1, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainBase2, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainBase3, i, 0, 0, 0.0M));
					target.CivilBase += (su.GetMoney(PfrKey.RsvMainCivilBase1, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainCivilBase2, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainCivilBase3, i, 0, 0, 0.0M));
					target.Tax += (su.GetMoney(PfrKey.RsvMainTax1, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainTax2, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.RsvMainTax3, i, 0, 0, 0.0M));
				}
			}
		}

		private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TAddItem> aResult)
		{
			// Текущий документ - выполняется анализ его дополнительных кодов.

			PfrCellsStorage su = aSubDoc.Cells;

			// Только для взносов.
			int recordCount = su.GetInt(PfrKey.Int700, 0, 0, 0, 0);

			for (int i = 0; i < recordCount; ++i)
			{
				var tCodeDop = su.GetString(PfrKey.Str701, i, 0, 0);
				
				bool isAllowed;
				if (aAllCodes)
				{
					isAllowed = true;
				}
				else
				{
					isAllowed = (tCodeDop == aSpecificCode);
				}

				if (isAllowed)
				{
					// Для доп. кодов доход тут не суммируется.
					PfrRsvPersonPastSums.TAddItem target = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, tCodeDop);
					// Fees come from Dec702 to Dec704 and Tax from Dec705 to Dec707, each missing
					// cell counting as 0.
					target.Fees += (su.GetMoney(PfrKey.Dec702, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.Dec703, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.Dec704, i, 0, 0, 0.0M));
					target.Tax += (su.GetMoney(PfrKey.Dec705, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.Dec706, i, 0, 0, 0.0M) + su.GetMoney(PfrKey.Dec707, i, 0, 0, 0.0M));
				}
			}
		}

		/// <summary>Определяет номер листа и номер корректировки для нового подчиненного документа сотрудника.</summary>
		public static PfrRsvSheetAndCorrNumInfo Rsv2017_GetNewSheetAndCorrNum(Guid aAccStreamID, Guid aPeriodID, Guid aDocID, string aDbName, bool aIsCorrectingDoc, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
		{
			// A new subdocument in a non-correcting document, or in a correcting one with no other
			// earlier document, takes the next free sheet in its own document. Otherwise a person
			// found in an earlier document reuses the sheet of the best match and gets its
			// correction number plus one. If the person is found nowhere, the new sheet follows
			// the highest sheet in this document and in every later document.
			PfrRsvSheetAndCorrNumInfo res = new PfrRsvSheetAndCorrNumInfo();
			String tSql = null;

			using (OiDbManager man = new OiDbManager())
			{
				if (!aIsCorrectingDoc)
				{
					// Sheet numbering restarts per document: an empty main volume gives 0 + 1 = 1.
					res.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(man, aDocID, aDbName);
					return res;
				}

				if (aCachedCorrectionsInfo == null)
				{
					// The corrections are loaded relative to aDocID, and both backward and forward
					// lists are used below.
					aCachedCorrectionsInfo = DocQueries.SrvGetPeriodCorrections(man, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.AllDocs, aDocID);
				}

				// aDocID may appear in its own backward list, so only other documents count as
				// predecessors.
				if (aCachedCorrectionsInfo.BackwardDocs.Count(x => x.DocID != aDocID) == 0)
				{
					// Ни одного другого предшествующего документа, кроме aDocID, нет.
					res.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(man, aDocID, aDbName);
					return res;
				}
				
				bool canUseNumFromPrevDoc = false;
				foreach (var cdi in aCachedCorrectionsInfo.BackwardDocs)
				{
					int volumeID = PfrDocQueries.SrvFindVolume(man, cdi.DocID, cdi.DbNo, cStdPfrMainVolumeCode);
					if (volumeID != 0)
					{
						// The literal 1 marks that a row exists; NUM is the sheet number and DATA1
						// holds the correction number as text.
						tSql = "select top 1 1 as x, s.[ID], s.[NUM], s.[DATA1] from " + SqlUtils.SqlDbPrefix(cdi.DbNo) + "[dbo].[B2N_PFR_SUBDOC] s where s.[VOLUME_ID] = @VolumeID and s.[PFR_PERSON_ID] = @PfrPersonID and s.[SUBDOC_TYPE] = @SubDocType ";

						int xExists = 0;
						int nextLine = 0;
						string tCorrNumStr = null;
						long foundSubDocID = 0L;
					
						using (var cmd = ServerUtils.CreateTextSqlCommand(man, tSql))
						{
							ServerUtils.AddInputParam(cmd, "@VolumeID", volumeID, SqlDbType.Int);
							ServerUtils.AddInputParam(cmd, "@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier);
							ServerUtils.AddInputParam(cmd, "@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int);
							ServerUtils.QueryFirstOrDefault(cmd, out xExists, out foundSubDocID, out nextLine, out tCorrNumStr);
						}
						
						// xExists stays 0 when the query returns no row, which is how a document
						// without this person is told apart.
						if (xExists != 0)
						{
							canUseNumFromPrevDoc = true;
							// A DATA1 value that is not an integer counts as correction 0.
							int tCorrNum = Stable.StableToInt(tCorrNumStr, 0);
							bool tTaken = false;
							// Each earlier document holding this person is checked; the highest
							// correction number wins and brings its sheet number along. On a tie
							// the first sheet number found is kept, and the Src* fields below
							// point at the document whose numbers were taken.
							if (tCorrNum > res.CorrNum)
							{
								res.CorrNum = tCorrNum;
								res.SheetNum = nextLine;
								tTaken = true;
							}
							else if (res.SheetNum == 0)
							{
								res.SheetNum = nextLine;
								tTaken = true;
							}
							
							if (tTaken)
							{
								res.SrcDocID = cdi.DocID;
								res.SrcDbName = cdi.DbNo;
								res.SrcVolumeID = volumeID;
								res.SrcSubDocID = foundSubDocID;
								res.SrcSubDocType = PfrSubDocType.RsvData2017;
							}
						}
					}
				}
				
				if (!canUseNumFromPrevDoc)
				{
					// Это "корректирующий" период, в котором ни одного документа за aPfrPersonID не было найдено. При этом был найден хотя бы один "предшествующий-корректирующий" документ. 
					int maxLine = 0;
					int tMaxLineInDoc = 0;
					tMaxLineInDoc = Rsv2017_GetMaxSheetNumInDocument(man, aDocID, aDbName);
					maxLine = tMaxLineInDoc;
					// Later documents are included so that the new sheet number does not repeat
					// one already used in a subsequent correction.
					foreach (var cdi in aCachedCorrectionsInfo.ForwardDocs)
					{
						tMaxLineInDoc = Rsv2017_GetMaxSheetNumInDocument(man, cdi.DocID, cdi.DbNo);
						if (tMaxLineInDoc > maxLine)
						{
							maxLine = tMaxLineInDoc;
						}
					}
					
					res.SheetNum = 1 + maxLine;
				}
				else
				{
					// The new subdocument corrects the highest correction found, so its number is
					// one above it.
					res.CorrNum = res.CorrNum + 1;
				}
			}

			return res;
		}

		/// <summary>Определяет начальный номер листа для перенумерации подчиненных документов.</summary>
		public static int Rsv2017_GetStartSheetNumForRenumbering(Guid aAccStreamID, Guid aPeriodID, Guid aDocID, bool aIsCorrectingDoc)
		{
			// A non-correcting document renumbers from 1. A correcting one starts after the
			// highest sheet in the forward documents; for example, forward maxima of 3 and 8 give
			// 9. The emptiness check ignores aDocID, but the loop scans every ForwardDocs entry.
			if (!aIsCorrectingDoc)
			{
				return 1;
			}

			using (OiDbManager man = new OiDbManager())
			{
				PeriodDocCorrections tDocCorrsInfo = DocQueries.SrvGetPeriodCorrections(man, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.AllDocs, aDocID);
				if (tDocCorrsInfo.ForwardDocs.Count(x => x.DocID != aDocID) == 0)
				{
					// Отсутствуют документы "после-корректирующие".
					return 1;
				}
				
				int maxLine = 0;
				int tMaxLineInDoc = 0;
				foreach (var cdi in tDocCorrsInfo.ForwardDocs)
				{
					tMaxLineInDoc = Rsv2017_GetMaxSheetNumInDocument(man, cdi.DocID, cdi.DbNo);
					if (tMaxLineInDoc > maxLine)
					{
						maxLine = tMaxLineInDoc;
					}
				}
				
				return (1 + maxLine);
			}
		}

		private static int Rsv2017_GetMaxSheetNumInDocument(OiDbManager aMan, Guid aDocID, string aDbName)
		{
			// Uses the caller's manager, and returns 0 both when the document has no main volume
			// and when the volume has no RSV 2017 subdocuments.
			int tVolumeID = PfrDocQueries.SrvFindVolume(aMan, aDocID, aDbName, cStdPfrMainVolumeCode);
			if (tVolumeID == 0)
			{
				return 0;
			}

			String tSql = "select max([NUM]) from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [SUBDOC_TYPE] = @SubDocType;";

			int maxLine = 0;

			using (var cmd = ServerUtils.CreateTextSqlCommand(aMan, tSql))
			{
				ServerUtils.AddInputParam(cmd, "@VolumeID", tVolumeID, SqlDbType.Int);
				ServerUtils.AddInputParam(cmd, "@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int);
				ServerUtils.QueryFirstOrDefault(cmd, out maxLine, 0);
			}

			return maxLine;
		}

		/// <summary>
		/// Получение списка актуальных подчиненных документов типа PfrSubDocType.RsvData2017 по всем предшествующим документам периода.
		/// </summary>
		public static OiDataTable Rsv2017_GetRsvAllActualSubDocs(Guid aDocID, bool aSortByFio)
		{
			// ID подчиненного документа, ID сотрудника, тип записи, ID документа, имя базы.
			// Имя базы нужно, чтобы стыковать с нужными томами.
			OiDataTable tab = new OiDataTable("ID", typeof (long), "PersonID", typeof (Guid?), "SubdocType", typeof (short), "DocID", typeof (Guid), "DbNum", typeof (string));

			// Lists one RSV 2017 subdocument per person over the documents backward from aDocID,
			// together with the document and database that hold it, so callers can reach the right
			// volume afterwards.
			using (OiDbManager man = new OiDbManager())
			{
				// An unknown document ID yields an empty table.
				DocQueries.DocShortInfo doc = DocQueries.SrvGetShortDocInfo(man, aDocID);
				if (Stuff.IsEmpty(doc.DocID))
				{
					return tab;
				}

				// The backward list decides the order of the scan, and that order decides which
				// document's subdocument wins for a person found more than once.
				PeriodDocCorrections tDocCorrsInfo = DocQueries.SrvGetPeriodCorrections(man, doc.AccStreamID, doc.PeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.BackwardFromGivenDoc, aDocID);
				
				// При нескольких записях одного сотрудника в разных документах берется первая найденная.
				Dictionary<Guid,GRAASD_SubDoc> tUniquityContainer = new Dictionary<Guid, GRAASD_SubDoc>();
				
				// Тома искать для каждого документа.
				foreach (var cdi in tDocCorrsInfo.BackwardDocs)
				{
					int volumeID = PfrDocQueries.SrvFindVolume(man, cdi.DocID, cdi.DbNo, cStdPfrMainVolumeCode);
					if (volumeID == 0)
					{
						continue;
					}

					string nSql = "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [SURNAME], [NAME], [PATRONYMIC] from " + SqlUtils.SqlDbPrefix(cdi.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [SUBDOC_TYPE] = @SubDocType;";
					
					using (var cmd = ServerUtils.CreateTextSqlCommand(man, nSql))
					{
						ServerUtils.AddInputParam(cmd, "@VolumeID", volumeID, SqlDbType.Int);
						ServerUtils.AddInputParam(cmd, "@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int);
						using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult))
						{
							while (rdr.Read())
							{
								// Column 1 is PFR_PERSON_ID; the dictionary key is what limits
								// each person to one entry.
								var nPersonID = ServerUtils.XGetGuid(rdr, 1);
								if (!tUniquityContainer.ContainsKey(nPersonID))
								{
									tUniquityContainer.Add(nPersonID, new GRAASD_SubDoc()
									{
										SubDocID = ServerUtils.XGetInt64(rdr, 0, 0L),
										DocID = cdi.DocID,
										DbNo = cdi.DbNo,
										PersonID = nPersonID,
										SubDocType = ServerUtils.XGetInt16(rdr, 2, 0),
										Surname = ServerUtils.XGetString(rdr, 3),
										Name = ServerUtils.XGetString(rdr, 4),
										Patronymic = ServerUtils.XGetString(rdr, 5),
									});
								}
							}
						}
					}
				}

				// Without sorting, rows follow Dictionary enumeration order, which .NET does not
				// specify.
				if (aSortByFio)
				{
					var tTemp = tUniquityContainer.Values.ToList();
					tTemp.Sort(GRAASD_SubDoc.FioSorter);
					
					foreach (var tRec in tTemp)
					{
						tab.AddRow(tRec.SubDocID, tRec.PersonID, (short)tRec.SubDocType, tRec.DocID, tRec.DbNo);
					}
				}
				else
				{
					foreach (var tRec in tUniquityContainer.Values)
					{
						tab.AddRow(tRec.SubDocID, tRec.PersonID, (short)tRec.SubDocType, tRec.DocID, tRec.DbNo);
					}
				}
			}

			return tab;
		}

		/// <summary>
		/// Holds one collected subdocument with its location (document ID and database) and the
		/// name parts used only for sorting.
		/// </summary>
		private class GRAASD_SubDoc
		{				
			// Основное.
			public long SubDocID;
			public Guid DocID;
			public string DbNo;
			public Guid PersonID;
			public int SubDocType;
			// Вспомогательные данные. Для сортировки результатов, например.
			public string Surname;
			public string Name;
			public string Patronymic;
			
			/// <summary>
			/// Orders by surname, then name, then patronymic, using case-insensitive
			/// current-culture comparison. Null items are handled by SortUtils before any field is
			/// read. Two people with identical names are ordered by SubDocID, so distinct entries
			/// never compare as equal.
			/// </summary>
			public static int FioSorter(GRAASD_SubDoc aItem1, GRAASD_SubDoc aItem2)
			{
				if (aItem1 == null || aItem2 == null)
				{
					return SortUtils.CompareForNull(aItem1, aItem2, false);
				}
				
				// Сначала - фамилия.
				int tSubEtAlEtc = 0;
				tSubEtAlEtc = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
				if (tSubEtAlEtc != 0)
				{
					return tSubEtAlEtc;	
				}
				
				// Фамилии одинаковы, проверяем имена.
				tSubEtAlEtc = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
				if (tSubEtAlEtc != 0)
				{
					return tSubEtAlEtc;	
				}
				
				// Имена тоже одинаковы, проверяем отчества.
				tSubEtAlEtc = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
				if (tSubEtAlEtc != 0)
				{
					return tSubEtAlEtc;	
				}
				
				// Отчества тоже одинаковы, сравниваем ID.
				return SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID, false);
			}
		}
	}
}
