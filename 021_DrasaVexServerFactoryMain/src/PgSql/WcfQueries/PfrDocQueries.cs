/*
 * Reads and writes PFR volumes, their subdocuments and the subdocuments' cells in PostgreSQL,
 * mostly through text SQL commands built with the ServerUtils helpers. A volume is found or
 * created per document ID and code, subdocuments point to it through VOLUME_ID, and cells point to
 * a subdocument through SUBDOC_ID and are addressed by six integers (key, table, line, mini, micro
 * and nano number). Methods without the Srv prefix open their own database manager from the query
 * context, directly or through the methods they call, while the Srv-prefixed ones work on a
 * manager the caller already holds, so several lookups can share one connection. Multi-step writes
 * run in transactions, and every delete path removes cell rows before the subdocument rows they
 * belong to. Saving an existing subdocument compares incoming cells with stored ones and passes
 * only the differences, as parallel arrays, to a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
  /// <summary>
  /// Stateless holder of the query methods; nothing is kept between calls except what is in the
  /// database, so each call stands on its own and may be made in any order.
  /// </summary>
  internal static class PfrDocQueries
  {
    /// <summary>
    /// Kind of change worked out for one cell while saving a subdocument. The integer values of the
    /// members (None 0, Insert 1, Update 2, Delete 3) are what SetSubdocCells sends in the aAction
    /// array to Pfr_UpdateSubDoc, so reordering or inserting members changes the codes the
    /// procedure receives.
    /// </summary>
    private enum EnUpdAction
    {
      None,
      Insert,
      Update,
      Delete
    }
    
    /// <summary>
    /// Six-part cell address used as a dictionary key. Because it derives from Tuple, equality and
    /// hashing compare all six integers by value, so two separately built keys such as (5, 1, 2, 0,
    /// 0, 0) find the same entry; this is what lets stored and supplied cells be matched in
    /// SetSubdocCells.
    /// </summary>
    private class TUpdCellKey : Tuple<int, int, int, int, int, int>
    {
      public TUpdCellKey(int aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum) : base(aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum)
      {
      }

      /// <summary>
      /// Key() through NanoNum() give Item1 to Item6 in constructor order; SetSubdocCells reads
      /// them when splitting the change list into one integer array per address part.
      /// </summary>
      public int Key()
      {
        return this.Item1;
      }
      
      public int TableNum()
      {
        return this.Item2;
      }
      
      public int LineNum()
      {
        return this.Item3;
      }
      
      public int MiniNum()
      {
        return this.Item4;
      }
      
      public int MicroNum()
      {
        return this.Item5;
      }
      
      public int NanoNum()
      {
        return this.Item6;
      }
    }
    
    /// <summary>
    /// One cell taking part in the comparison between stored and supplied values; the same object
    /// is reused when it is put into the change list, so its Action is set in place.
    /// </summary>
    private class TUpdCell
    {
      /// <summary>
      /// Address of the cell; it is also the dictionary key the cell is stored under.
      /// </summary>
      public TUpdCellKey Key;
      /// <summary>
      /// Text value of the cell; for a Delete entry it holds the stored value, for Insert and
      /// Update the supplied one.
      /// </summary>
      public string Value;
      /// <summary>
      /// Starts as None for every cell and is changed only when a difference is found; cells left
      /// as None are never added to the change list.
      /// </summary>
      public EnUpdAction Action;
    }
    
    /// <summary>
    /// Returns the ID of the volume with the given document and code, creating it when asked.
    /// rVolumeID stays 0 when no volume exists and aCreateIfNotExists is false, and rDbName is set
    /// to null at the start and left that way on every path.
    /// </summary>
    public static void FindOrCreateVolume(IWcfQueryContext aCtx, Guid aDocID, string aVolumeCode, bool aCreateIfNotExists,
      out string rDbName, out int rVolumeID)
    {
      rDbName = null;
      rVolumeID = 0;
      // Stays 0 unless a new volume is created below.
      int vnNextNum = 0;

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        // Если том уже есть - вернуть его ID
        string vsQry = "select id from b2n_pfr_volume where doc_id = @DocID and code = @Code;";
        // The lookup runs outside any transaction; only the create branch opens one.
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "DocID", aDocID, NpgsqlDbType.Uuid);
          // The code is passed through Denull and cut to 30 characters, exactly as in the insert
          // below, so a code longer than 30 characters that was stored cut short is still found
          // again by the same input.
          ServerUtils.AddInputParam(cmd, "Code", aVolumeCode.Denull().Left(30), NpgsqlDbType.Varchar, 30);

          int? vnRetVal = null;
          // Only the first row is read; if more than one volume had the same document and code,
          // whichever row the server returns first decides the result.
          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
          {
            if (reader.Read())
              vnRetVal = ServerUtils.XGetInt32OrNull(reader, 0);
          }

          // vnRetVal stays null both when no row came back and when the ID column was NULL; in
          // either case the method goes on to the create branch.
          if (vnRetVal != null)
          {
            rVolumeID = (int) vnRetVal;
            return;
          }
        }

        // Том не найден - создать новый
        if (aCreateIfNotExists)
        {
          // The sequence value and the insert are issued while the transaction is open, and the
          // commit below makes the new row visible.
          using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
          {
            // The new ID is drawn from the B2N_SEQ_PFR_VOLUME sequence on the client side and
            // written explicitly into the ID column, so the caller knows it without reading the
            // row back.
            vnNextNum = CommonQueries.GetNextvalSequenceNumber_Int32(vbMan, "B2N_SEQ_PFR_VOLUME");
            vsQry =
              "insert into b2n_pfr_volume ( ID, doc_id, code ) Values (@ID, @DocID, @Code );";
            using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
            {
              ServerUtils.AddInputParam(cmd, "ID", vnNextNum, NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "DocID", aDocID, NpgsqlDbType.Uuid);
              ServerUtils.AddInputParam(cmd, "Code", aVolumeCode.Denull().Left(30), NpgsqlDbType.Varchar, 30);
              ServerUtils.XExecuteNonQuery(cmd);
            }

            // The out value is set to the drawn sequence number just before the commit.
            rVolumeID = vnNextNum;
            vbTran.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Looks up a volume through the entity context of a manager the caller already holds. Returns
    /// the volume ID, or 0 when none matches the document and code; callers in this class treat 0
    /// as "no volume" and pass the code "main".
    /// </summary>
    public static int SrvFindVolume(IOiDbManager aMan, Guid aDocID, string aDbName, string aVolumeCode)
    {
      B2NPfrVolume vbVolumeMain =
        aMan.DbContext.B2NPfrVolume.FirstOrDefault(
          x => x.DocId == aDocID && x.Code == aVolumeCode);
      if (vbVolumeMain != null)
        return vbVolumeMain.Id;

      return 0;
    }

    /// <summary>
    /// Lists the subdocuments of one volume as ID, person ID and type. A null aSubDocTypes means no
    /// type filter, an empty list means nothing can match, and aSortByFio switches to a query
    /// joined with B2N_PFR_PERSONS ordered by name.
    /// </summary>
    public static OiDataTable GetSubdocsList(IWcfQueryContext aCtx, string aDbName, int aVolumeID,
      List<PfrSubDocType> aSubDocTypes, bool aSortByFio)
    {
      var rData = new OiDataTable("ID", typeof (long),
        "PersonID", typeof (Guid?),
        "SubdocType", typeof (short));
      // An empty list returns the empty table without touching the database, while null falls
      // through and returns every type.
      if (aSubDocTypes != null && aSubDocTypes.Count == 0)
        return rData;

      // The prefix from SqlDbPrefix is put in front of every table name in the text below.
      var sqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry;
      if (!aSortByFio)
      {
        // Unsorted variant: rows come back in whatever order the server chooses.
        vsQry =
          "select ID, PFR_PERSON_ID as PersonID, SUBDOC_TYPE as SubdocType from " +
          sqlDbPrefix +
          "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID " + (
            aSubDocTypes != null
              ? SqlUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes.Select(x => (int) x).ToList(), " and ")
              : "");
      }
      else
      {
        // Sorted variant: the left join keeps subdocuments that have no matching person row; their
        // name columns are NULL, and PostgreSQL places NULLs last in ascending order, so such rows
        // end up after the named ones. UPPER makes the ordering case-insensitive.
        vsQry =
          "select s.ID as ID, s.PFR_PERSON_ID as PersonID, s.SUBDOC_TYPE as SubdocType from " +
          sqlDbPrefix + "B2N_PFR_SUBDOC s left join  " + sqlDbPrefix + "B2N_PFR_PERSONS p ON p.ID = s.PFR_PERSON_ID where s.VOLUME_ID = @VolumeID " + (
            aSubDocTypes != null
              ? SqlUtils.BelongsToListCondition("s.SUBDOC_TYPE", aSubDocTypes.Select(x => (int) x).ToList(), " and ") + " "
              : "") + "order by UPPER(p.SURNAME), UPPER (p.NAME), UPPER (p.PATRONYMIC) ";
      }

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);

          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
          {
            while (reader.Read())
              rData.AddRow(reader[0], reader[1], reader[2]);
          }
        }
      }

      return rData;
    }
    
    /// <summary>
    /// Returns every subdocument of one volume with all its header fields for the editor, plus an
    /// IsAdjusted flag. The flag is computed only when aNeedAdjustedInfo is set and the volume
    /// belongs to an annual 6-NDFL document; otherwise it is 0 for every row.
    /// </summary>
    public static OiDataTable GetSubdocsListForEditor(IWcfQueryContext aCtx, string aDbName, int aVolumeID, bool aNeedAdjustedInfo)
    {
      // Twenty columns; the second query below must select its values in this order.
      var rData = new OiDataTable("ID", typeof (long),
        "PersonID", typeof (Guid?),
        "SubdocType", typeof (short),
        "Surname", typeof (string),
        "Name", typeof (string),
        "Patronymic", typeof (string),
        "RepYear", typeof(short),
        "RepMonth", typeof(sbyte),
        "CorrType", typeof(sbyte),
        "Num", typeof (int?),
        "ExData1", typeof (string),
        "ExData2", typeof (string),
        "ExData3", typeof (string),
        "Snils", typeof (string),
        "Inn", typeof (string),
        "BirthDate", typeof (DateTime?),
        "PaspType", typeof (int?),
        "PaspSeries", typeof (string),
        "PaspNumber", typeof (string),
        "IsAdjusted", typeof(bool));

      var sqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      // Stays null unless the adjusted-info branch finds at least one correction volume; a null
      // value makes IsAdjusted the constant 0.
      string vsPrevCorrsListFilter = null;
      if (aNeedAdjustedInfo)
      {
        Guid vdDocID, vdFormID, vdTemplateID, vdAccStreamID, vdPeriodID;
        int vnCorrNum;

        // Looks up the volume's document and its form, type, report stream, period and correction
        // number in one row through the left join on B2N_DOCUMENT.
        string vsQry =
          "select v.DOC_ID as DOC_ID, d.DOC_FORM_ID as FORM_ID, d.DOC_TYPE_ID as DOC_TYPE_ID, d.REPORT_STREAM_ID as ACC_STREAM_ID, d.REPORT_PERIOD_ID as PERIOD_ID, d.CORRECTION_NUMBER as CORR_NUM from B2N_PFR_VOLUME as v left join B2N_DOCUMENT as d ON d.ID = v.DOC_ID where v.ID = @VolumeID ";
        using (IOiDbManager vbMan = aCtx.GetDbManager())
        {
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
          {
            ServerUtils.AddInputParam(cmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
            // The outputs are filled in select order, so vdTemplateID receives DOC_TYPE_ID, which
            // is the value compared and passed on as the template below.
            ServerUtils.QueryFirstOrDefault(cmd, out vdDocID, out vdFormID, out vdTemplateID, out vdAccStreamID, out vdPeriodID, out vnCorrNum);
          }
        }

        if (vdTemplateID == B2DocForms.Ndfl6_Year.Type_Guid)
        {
          // Только для ежегодной ОСВ формы 6 собираем информацию об отмеченности ФЛ в корректировках
          using (IOiDbManager vbMan = aCtx.GetDbManager())
          {
            // Найти все редакторские корректировки данной редакции
            var vrCorrInfo = DocQueries.SrvGetPeriodCorrections(vbMan, vdAccStreamID, vdPeriodID, vdTemplateID,
              PeriodCorrectiosType.EditorVersionCorrections, vdDocID);

            // Получить ID томов для найденных корректировок
            List<int> vlPrevCorrVols = new List<int>();
            // Only the ForwardDocs part of the correction result is used; each document there
            // contributes the ID of its "main" volume, and documents whose volume is not found (ID
            // 0) are skipped.
            if (vrCorrInfo.ForwardDocs.NotNullOrEmpty())
            {
              foreach (var vrForwCorrDoc in vrCorrInfo.ForwardDocs)
              {
                int vnVolumeID =
                  SrvFindVolume(vbMan, vrForwCorrDoc.DocID, null,
                    "main");
                if (vnVolumeID != 0)
                {
                  vlPrevCorrVols.Add(vnVolumeID);
                }
              }
            }

            if (vlPrevCorrVols.NotNullOrEmpty())
            {
              // The empty third argument fits here because the condition is wrapped in parentheses
              // inside the subquery; for volumes 12 and 15 it restricts n.VOLUME_ID to those two
              // IDs.
              vsPrevCorrsListFilter = SqlUtils.BelongsToListCondition("n.VOLUME_ID", vlPrevCorrVols, "");
            }
          }
        }
      }
      
      string vsSelCheckAdjusted = "";
      // Both branches produce an IsAdjusted column, so the select always has twenty columns and
      // the positional copy below stays aligned.
      if (vsPrevCorrsListFilter.NotNullOrEmpty())
      {
        // A row counts as adjusted only when its person ID is neither NULL nor Guid.Empty and the
        // same person has at least one subdocument in one of the correction volumes; "limit 1"
        // inside exists stops at the first match.
        vsSelCheckAdjusted = "(case when (p.PFR_PERSON_ID is not null) AND (p.PFR_PERSON_ID != " +
                             SqlUtils.ToSqlConst(Guid.Empty) + ") AND exists (select n.ID from B2N_PFR_SUBDOC AS n where (" + vsPrevCorrsListFilter +
                             ") and n.PFR_PERSON_ID = p.PFR_PERSON_ID limit 1 ) then 1 else 0 end) AS IsAdjusted ";
      }
      else
      {
        vsSelCheckAdjusted = "0 AS IsAdjusted ";
      }

      // DATA1, DATA2 and DATA3 land in ExData1, ExData2 and ExData3; the list must match the rData
      // columns one to one.
      string vsQry2 = "select p.ID, p.PFR_PERSON_ID as PersonID, p.SUBDOC_TYPE as SubdocType, p.SURNAME, p.NAME, p.PATRONYMIC, p.REPYEAR, p.REPMONTH, p.CORRTYPE, p.NUM, p.DATA1, p.DATA2, p.DATA3, p.SNILS, p.INN, p.BIRTHDATE, p.PASP_TYPE, p.PASP_SERIES, p.PASP_NUMBER, " +
        vsSelCheckAdjusted +
        " from " + sqlDbPrefix +
                      "B2N_PFR_SUBDOC AS p where p.VOLUME_ID = @VolumeID ";

      // A fresh manager is opened for the main query, separate from the ones used by the
      // adjusted-info lookups above.
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry2))
        {
          ServerUtils.AddInputParam(cmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);

          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
          {
            while (reader.Read())
              rData.AddRow(reader[0], reader[1], reader[2], reader[3], reader[4], reader[5], reader[6], reader[7], 
                reader[8], reader[9], reader[10], reader[11], reader[12], reader[13], reader[14], reader[15], reader[16], reader[17], reader[18], reader[19]);
          }
        }
      }

      return rData;
    }
    
    /// <summary>
    /// Loads the full content of one subdocument: all its cells and its header fields. Both come
    /// from a single command that holds two statements, read as two result sets in order.
    /// </summary>
    public static PfrSubDocContent GetSubdocCells(IWcfQueryContext aCtx, string aDbName, long aSubDocID)
    {
      var vrRetVal = new PfrSubDocContent {SubDocID = aSubDocID};

      // One row per stored cell: the six address parts and the text value.
      vrRetVal.Cells = new OiDataTable(
        "Key", typeof (int),
        "Table_Num", typeof (int),
        "Line_Num", typeof (int),
        "Mini_Num", typeof (int),
        "Micro_Num", typeof (int),
        "Nano_Num", typeof (int),
        "Value", typeof (string)
        );
      
      // Header fields start out as a new object and are filled only when the header row exists.
      vrRetVal.ExFields = new PfrSubDocExpressFields();

      string vsQry = "select KEY, TABLE_NUM as TableNum, LINE_NUM as LineNum, MINI_NUM as MiniNum, MICRO_NUM as MicroNum, NANO_NUM as NanoNum, VALUE from " +
                     SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_CELL where SUBDOC_ID = @SubDocID; " +
                     "select SURNAME, NAME, PATRONYMIC, REPYEAR, REPMONTH, CORRTYPE, NUM, DATA1, DATA2, DATA3, SNILS, INN, BIRTHDATE, PASP_TYPE, PASP_SERIES, PASP_NUMBER, SUBDOC_TYPE, PFR_PERSON_ID from " +
                     SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_SUBDOC where ID = @SubDocID; ";
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "SubDocID", aSubDocID, NpgsqlDbType.Bigint);
          // No SingleResult behaviour here, because the second statement's result set is needed as
          // well.
          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd))
          {
            while (reader.Read())
              vrRetVal.Cells.AddRow(reader[0], reader[1], reader[2], reader[3], reader[4], reader[5], reader[6]);
            // Moves from the cell rows to the header row; the cell loop has to finish first, since
            // a reader cannot go back to an earlier result set.
            reader.NextResult();

            if (reader.Read())
            {
              vrRetVal.ExFields.Surname = ServerUtils.XGetString(reader, 0);
              vrRetVal.ExFields.Name = ServerUtils.XGetString(reader, 1);
              vrRetVal.ExFields.Patronymic = ServerUtils.XGetString(reader, 2);
              vrRetVal.ExFields.RepYear = ServerUtils.XGetInt16(reader, 3);
              vrRetVal.ExFields.RepMonth = ServerUtils.XGetByte(reader, 4);
              vrRetVal.ExFields.CorrType = ServerUtils.XGetByte(reader, 5);
              vrRetVal.ExFields.Num = ServerUtils.XGetInt32OrNull(reader, 6);
              vrRetVal.ExFields.ExData1 = ServerUtils.XGetString(reader, 7);
              vrRetVal.ExFields.ExData2 = ServerUtils.XGetString(reader, 8);
              vrRetVal.ExFields.ExData3 = ServerUtils.XGetString(reader, 9);
              vrRetVal.ExFields.Snils = ServerUtils.XGetString(reader, 10);
              vrRetVal.ExFields.Inn = ServerUtils.XGetString(reader, 11);
              vrRetVal.ExFields.BirthDate = ServerUtils.XGetDateOrNull(reader, 12);
              vrRetVal.ExFields.PaspType = ServerUtils.XGetInt32OrNull(reader, 13);
              vrRetVal.ExFields.PaspSeries = ServerUtils.XGetString(reader, 14);
              vrRetVal.ExFields.PaspNumber = ServerUtils.XGetString(reader, 15);
              // SUBDOC_TYPE is read as a 16-bit value and cast to the enum.
              vrRetVal.SubDocType = (PfrSubDocType) ServerUtils.XGetInt16(reader, 16);
              vrRetVal.PfrPersonID = ServerUtils.XGetGuid(reader, 17);
            }
            else
            {
              // With no header row the result is marked by type 0 and Guid.Empty, the express
              // fields keep their defaults, and Cells holds whatever cell rows the first statement
              // found.
              vrRetVal.SubDocType = 0;
              vrRetVal.PfrPersonID = Guid.Empty;
            }
          }
        }
      }

      return vrRetVal;
    }

    /// <summary>
    /// Does what GetSubdocCells does for each ID in turn, but over one database manager. The result
    /// has one entry per input ID, in input order, duplicates included, and an empty input list
    /// gives an empty result without any query.
    /// </summary>
    public static List<PfrSubDocContent> GetSubdocCellsBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs)
    {
      var rRetVals = new List<PfrSubDocContent>();
      // The two-statement text is built once and reused for every ID; only the parameter value
      // changes.
      var vsQryPrefix = "select KEY, TABLE_NUM as TableNum, LINE_NUM as LineNum, MINI_NUM as MiniNum, MICRO_NUM as MicroNum, NANO_NUM as NanoNum, VALUE from " +
                        SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_CELL where SUBDOC_ID = @SubDocID; " +
                        "select SURNAME, NAME, PATRONYMIC, REPYEAR, REPMONTH, CORRTYPE, NUM, DATA1, DATA2, DATA3, SNILS, INN, BIRTHDATE, PASP_TYPE, PASP_SERIES, PASP_NUMBER, SUBDOC_TYPE, PFR_PERSON_ID from " +
                        SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_SUBDOC where ID = @SubDocID; ";
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        
        foreach (var vnSubDocID in aSubDocIDs)
        {
          var vrRetVal = new PfrSubDocContent { SubDocID = vnSubDocID };

          vrRetVal.Cells = new OiDataTable(
            "Key", typeof(int),
            "Table_Num", typeof(int),
            "Line_Num", typeof(int),
            "Mini_Num", typeof(int),
            "Micro_Num", typeof(int),
            "Nano_Num", typeof(int),
            "Value", typeof(string)
            );

          vrRetVal.ExFields = new PfrSubDocExpressFields();
          // A new command is created per ID, so the parameter is added afresh each time.
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQryPrefix))
          {
            ServerUtils.AddInputParam(cmd, "SubDocID", vnSubDocID, NpgsqlDbType.Bigint);
            using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd))
            {
              while (reader.Read())
                vrRetVal.Cells.AddRow(reader[0], reader[1], reader[2], reader[3], reader[4], reader[5], reader[6]);
              // Same switch to the header result set as in GetSubdocCells.
              reader.NextResult();

              if (reader.Read())
              {
                vrRetVal.ExFields.Surname = ServerUtils.XGetString(reader, 0);
                vrRetVal.ExFields.Name = ServerUtils.XGetString(reader, 1);
                vrRetVal.ExFields.Patronymic = ServerUtils.XGetString(reader, 2);
                vrRetVal.ExFields.RepYear = ServerUtils.XGetInt16(reader, 3);
                vrRetVal.ExFields.RepMonth = ServerUtils.XGetByte(reader, 4);
                vrRetVal.ExFields.CorrType = ServerUtils.XGetByte(reader, 5);
                vrRetVal.ExFields.Num = ServerUtils.XGetInt32OrNull(reader, 6);
                vrRetVal.ExFields.ExData1 = ServerUtils.XGetString(reader, 7);
                vrRetVal.ExFields.ExData2 = ServerUtils.XGetString(reader, 8);
                vrRetVal.ExFields.ExData3 = ServerUtils.XGetString(reader, 9);
                vrRetVal.ExFields.Snils = ServerUtils.XGetString(reader, 10);
                vrRetVal.ExFields.Inn = ServerUtils.XGetString(reader, 11);
                vrRetVal.ExFields.BirthDate = ServerUtils.XGetDateOrNull(reader, 12);
                vrRetVal.ExFields.PaspType = ServerUtils.XGetInt32OrNull(reader, 13);
                vrRetVal.ExFields.PaspSeries = ServerUtils.XGetString(reader, 14);
                vrRetVal.ExFields.PaspNumber = ServerUtils.XGetString(reader, 15);
                vrRetVal.SubDocType = (PfrSubDocType)ServerUtils.XGetInt16(reader, 16);
                vrRetVal.PfrPersonID = ServerUtils.XGetGuid(reader, 17);
              }
              else
              {
                // Missing subdocuments are still added to the result, marked by type 0 and
                // Guid.Empty.
                vrRetVal.SubDocType = 0;
                vrRetVal.PfrPersonID = Guid.Empty;
              }
            }
          }
        
          rRetVals.Add(vrRetVal);
        }
      }

      return rRetVals;
    }
    
    /// <summary>
    /// Loads a reduced view of many subdocuments at once: selected cells as flat (subdocument ID,
    /// key, value) rows, and one header row per subdocument. Subdocument IDs and cell keys are
    /// written into the SQL text as literal lists rather than passed as parameters.
    /// </summary>
    public static PfrSubDocsLightContent GetSubdocsLightContentBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs, List<PfrKey> aCellKeys)
    {
      var rRetVal = new PfrSubDocsLightContent();
      string vsCellKeyConditionKeys = null;
      if (aCellKeys != null && aCellKeys.Count > 0)
      {
        // Each PfrKey is cast to int and written with StableToString; keys 3 and 7 give the list
        // "3, 7".
        vsCellKeyConditionKeys = String.Join(", ", aCellKeys.Select(x => ((int) x).StableToString()));
      }
      else
      {
        // Without requested keys the condition falls back to a single fixed key value instead of
        // selecting all keys.
        vsCellKeyConditionKeys = "19991";
      }
      
      // IDs 101 and 102 become "101, 102", used inside both "in (...)" conditions below.
      var vsCondSubDocs = String.Join(", ", aSubDocIDs.Select(x => x.StableToString()));

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        // Cells carry no table, line, mini, micro or nano number, so several cells with the same
        // key in one subdocument appear as separate rows that cannot be told apart by address.
        rRetVal.Cells = new OiDataTable(
          "SubDocID", typeof (long),
          "Key", typeof (int),
          "Value", typeof(string)
        );

        rRetVal.ExFields = new OiDataTable(
          "ID", typeof (long),
          "PersonID", typeof (Guid?),
          "SubdocType", typeof (short),
          "Surname", typeof (string),
          "Name", typeof (string),
          "Patronymic", typeof (string),
          "RepYear", typeof (short),
          "RepMonth", typeof (sbyte),
          "CorrType", typeof(sbyte),
          "Num", typeof (int?),
          "ExData1", typeof (string),
          "ExData2", typeof (string),
          "ExData3", typeof (string),
          "Snils", typeof (string),
          "Inn", typeof (string),
          "BirthDate", typeof (DateTime?),
          "PaspType", typeof (int?),
          "PaspSeries", typeof (string),
          "PaspNumber", typeof (string)
        );

        // The first statement returns matching cells, the second the header rows; both use the
        // same ID list.
        string vsQry = "select SUBDOC_ID, KEY, VALUE from " + SqlUtils.SqlDbPrefix(aDbName) +
                       "B2N_PFR_CELL where SUBDOC_ID in (" + vsCondSubDocs + ") and KEY in (" + vsCellKeyConditionKeys + "); " +
                       "select ID, PFR_PERSON_ID, SUBDOC_TYPE, SURNAME, NAME, PATRONYMIC, REPYEAR, REPMONTH, CORRTYPE, NUM, DATA1, DATA2, DATA3, SNILS, INN, BIRTHDATE, PASP_TYPE, PASP_SERIES, PASP_NUMBER from " +
                       SqlUtils.SqlDbPrefix(aDbName) + "B2N_PFR_SUBDOC where ID in (" + vsCondSubDocs + "); ";
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          using (NpgsqlDataReader vrReader = ServerUtils.XExecuteReader(cmd))
          {
            while (vrReader.Read())
            {
              rRetVal.Cells.AddRow(vrReader[0], vrReader[1], vrReader[2]); 
            }

            // Switches to the header rows after all cell rows are consumed.
            vrReader.NextResult();
            while (vrReader.Read())
            {
              // Nineteen values copied by position into the ExFields columns, which start with ID,
              // person ID and type, unlike the select order in GetSubdocCells.
              rRetVal.ExFields.AddRow(vrReader[0], vrReader[1], vrReader[2], vrReader[3], vrReader[4], vrReader[5], vrReader[6], vrReader[7], vrReader[8], vrReader[9], vrReader[10], vrReader[11], vrReader[12], vrReader[13], vrReader[14], vrReader[15], vrReader[16], vrReader[17], vrReader[18]);
            }
          }
        }
      }

      return rRetVal;
    }

    /// <summary>
    /// Saves one existing subdocument in two steps with separate transactions: first the header
    /// fields through the entity context, then the cells. Cells are compared with the stored ones
    /// and only the differences go to Pfr_UpdateSubDoc.
    /// </summary>
    public static void SetSubdocCells(IWcfQueryContext aCtx, string aDbName, long aSubDocID, OiDataTable aCells, PfrSubDocExpressFields aExpressFields)
    {
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          // The header row is looked up inside the first transaction.
          B2NPfrSubdoc vbSubdoc = vbMan.DbContext.B2NPfrSubdoc.FirstOrDefault(x => x.Id == aSubDocID);
          if (vbSubdoc == null)
          {
            // Leaving here disposes the transaction without a commit, and the cell step is never
            // reached, so nothing is changed for an unknown ID.
            return;
          }

          if (vbSubdoc != null)
          {
            vbSubdoc.Surname = aExpressFields.Surname;
            vbSubdoc.Name = aExpressFields.Name;
            vbSubdoc.Patronymic = aExpressFields.Patronymic;
            // Year, month and correction type are cast to short to fit the entity's fields.
            vbSubdoc.Repyear = (short) (aExpressFields.RepYear);
            vbSubdoc.Repmonth = (short) (aExpressFields.RepMonth);
            vbSubdoc.Corrtype = (short) (aExpressFields.CorrType);
            vbSubdoc.Num = aExpressFields.Num;
            // Text fields are passed through ZeroToNull; unlike InsertSubDoc, they are not cut
            // with Left before saving.
            vbSubdoc.Data1 = aExpressFields.ExData1.ZeroToNull();
            vbSubdoc.Data2 = aExpressFields.ExData2.ZeroToNull();
            vbSubdoc.Data3 = aExpressFields.ExData3.ZeroToNull();
            vbSubdoc.Snils = aExpressFields.Snils.ZeroToNull();
            vbSubdoc.Inn = aExpressFields.Inn.ZeroToNull();
            vbSubdoc.Birthdate = aExpressFields.BirthDate;
            vbSubdoc.PaspType = aExpressFields.PaspType;
            vbSubdoc.PaspSeries = aExpressFields.PaspSeries.ZeroToNull();
            vbSubdoc.PaspNumber = aExpressFields.PaspNumber.ZeroToNull();
            // The header change is saved and then committed at the next step, before any cell
            // work, so it remains even if the cell update afterwards throws.
            vbMan.DbContext.XSaveChanges();
          }

          vbTran.Commit();
        }

        // Stored cells of the subdocument, keyed by address.
        var vbCellMap = new Dictionary<TUpdCellKey, TUpdCell>();
        // Incoming cells with a non-empty value, keyed by address.
        var vbCellMapSupplied = new Dictionary<TUpdCellKey, TUpdCell>();
        // Cells that differ, in the order they are found: inserts and updates first, then deletes.
        var vbUpdCellLst = new List<TUpdCell>();
        foreach (OiDataRow vbCell in aCells.Rows)
        {
          // Rows whose VALUE is null or empty are left out of the supplied map, so a stored cell
          // sent with an empty value ends up deleted below.
          string msValue = vbCell.GetString("VALUE");
          if (msValue.NotNullOrEmpty())
          {
            var vbCellKey = new TUpdCellKey(vbCell.GetInt32("KEY"),
              vbCell.GetInt32("TABLE_NUM"),
              vbCell.GetInt32("LINE_NUM"),
              vbCell.GetInt32("MINI_NUM"),
              vbCell.GetInt32("MICRO_NUM"),
              vbCell.GetInt32("NANO_NUM"));
            vbCellMapSupplied.Enrich(vbCellKey,
              new TUpdCell()
              {
                Key = vbCellKey,
                Value = msValue,
                Action = EnUpdAction.None
              });
          }
        }

        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          string vsQry =
            "SELECT key, table_num, line_num, mini_num, micro_num, nano_num, value from B2N_PFR_CELL where SUBDOC_ID = @SubDocId; ";
          // The stored cells are read inside the second transaction, on the same connection as the
          // procedure call that follows.
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
          {
            ServerUtils.AddInputParam(cmd, "SubDocId", aSubDocID, NpgsqlDbType.Bigint);
            using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
            {
              while (reader.Read())
              {
                String msValue = ServerUtils.XGetString(reader, 6);
                var vbCellKey = new TUpdCellKey(ServerUtils.XGetInt32(reader, 0, 0),
                  ServerUtils.XGetInt32(reader, 1, 0),
                  ServerUtils.XGetInt32(reader, 2, 0),
                  ServerUtils.XGetInt32(reader, 3, 0),
                  ServerUtils.XGetInt32(reader, 4, 0),
                  ServerUtils.XGetInt32(reader, 5, 0));
                vbCellMap.Enrich(vbCellKey,
                  new TUpdCell()
                  {
                    Key = vbCellKey,
                    Value = msValue,
                    Action = EnUpdAction.None
                  });
              }
            }
          }

          // For example, stored A="1", B="2", D="5" and supplied A="1", B="3", C="4": C is not
          // stored and becomes Insert, B differs and becomes Update, and A is equal and is not
          // sent.
          foreach (TUpdCell vbUpdCellSupplied in vbCellMapSupplied.Values)
          {
            TUpdCell vbUpdCell = vbUpdCellSupplied;
            // GetValueDef gives null here when the address is not stored, which is what marks a
            // new cell.
            TUpdCell vbUpdCellExist = vbCellMap.GetValueDef(vbUpdCell.Key);
            if (vbUpdCellExist == null)
            {
              vbUpdCell.Action = EnUpdAction.Insert;
              vbUpdCellLst.Add(vbUpdCell);
              continue;
            }

            // Plain string comparison: "1" and "1.0" count as different values and produce an
            // Update.
            if (vbUpdCell.Value != vbUpdCellExist.Value)
            {
              vbUpdCell.Action = EnUpdAction.Update;
              vbUpdCellLst.Add(vbUpdCell);
            }
          }

          // Continuing the example, D is stored but not supplied and becomes Delete, carrying its
          // stored value "5".
          foreach (TUpdCell vbUpdCellStored in vbCellMap.Values)
          {
            TUpdCell vbUpdCell = vbUpdCellStored;
            TUpdCell vbUpdCellSupplied = vbCellMapSupplied.GetValueDef(vbUpdCell.Key);
            if (vbUpdCellSupplied == null)
            {
              vbUpdCell.Action = EnUpdAction.Delete;
              vbUpdCellLst.Add(vbUpdCell);
            }
          }

          // With no differences the procedure is not called, but the transaction is still
          // committed.
          if (vbUpdCellLst.NotNullOrEmpty())
          {
            // The eight arrays are parallel: position i in each of them describes the same change,
            // so they must all be built from vbUpdCellLst in the same order.
            int[] vaActions = vbUpdCellLst.Select(x => (int) x.Action).ToArray();
            int[] vaKeys = vbUpdCellLst.Select(x => x.Key.Key()).ToArray();
            int[] vaTableNums = vbUpdCellLst.Select(x => x.Key.TableNum()).ToArray();
            int[] vaLines = vbUpdCellLst.Select(x => x.Key.LineNum()).ToArray();
            int[] vaMinis = vbUpdCellLst.Select(x => x.Key.MiniNum()).ToArray();
            int[] vaMicros = vbUpdCellLst.Select(x => x.Key.MicroNum()).ToArray();
            int[] vaNanos = vbUpdCellLst.Select(x => x.Key.NanoNum()).ToArray();
            string[] vaValues = vbUpdCellLst.Select(x => x.Value).ToArray();
            // One procedure call applies every change; the subdocument ID is passed once as a
            // scalar.
            vsQry = "call Pfr_UpdateSubDoc(@aSubDocID, @aAction, @aKey, @aTableNum, @aLineNum, @aMiniNum, @aMicroNum, @aNanoNum, @aValue);";
            using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
            {
              ServerUtils.AddInputParam(cmd, "aSubDocID", aSubDocID, NpgsqlDbType.Bigint);
              ServerUtils.AddInputParam(cmd, "aAction", vaActions, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aKey", vaKeys, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aTableNum", vaTableNums, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aLineNum", vaLines, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aMiniNum", vaMinis, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aMicroNum", vaMicros, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aNanoNum", vaNanos, NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aValue", vaValues, NpgsqlDbType.Array | NpgsqlDbType.Varchar);
              ServerUtils.XExecuteNonQuery(cmd);
            }
          }

          vbTran.Commit();
        }
      }
    }

    /// <summary>
    /// Creates a subdocument in a volume with its header fields and all supplied cells in one
    /// transaction, and returns its new ID through rSubDocID. Cells go to Pfr_InsertSubDoc straight
    /// from aCells, without the empty-value filtering done in SetSubdocCells.
    /// </summary>
    public static void InsertSubDoc(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType, OiDataTable aCells, PfrSubDocExpressFields aExpressFields, out long rSubDocID)
    {
      rSubDocID = 0;

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          // The ID comes from the 64-bit B2N_SEQ_PFR_SUBDOC sequence and is written explicitly
          // into the row.
          long vnNewID = CommonQueries.GetNextvalSequenceNumber_Int64(vbMan, "B2N_SEQ_PFR_SUBDOC");
          // The out value is set as soon as the ID is drawn, before the insert runs.
          rSubDocID = vnNewID;
          
          string vsQry =
            "insert into b2n_pfr_subdoc (id, volume_id, pfr_person_id, subdoc_type, surname, name, patronymic, repyear, repmonth, corrtype, num, data1, data2, data3, snils, inn, birthdate, pasp_type, pasp_series, pasp_number, custom_id ) values ( @id, @volume_id, @pfr_person_id, @subdoc_type, @surname, @name, @patronymic, @repyear, @repmonth, @corrtype, @num, @data1, @data2, @data3, @snils, @inn, @birthdate, @pasp_type, @pasp_series, @pasp_number, @custom_id );";
            using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
            {
              ServerUtils.AddInputParam(cmd, "id", vnNewID, NpgsqlDbType.Bigint);
              ServerUtils.AddInputParam(cmd, "volume_id", aVolumeID, NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "pfr_person_id", aPfrPersonID, NpgsqlDbType.Uuid);
              // The enum is cast to short to match the smallint parameter.
              ServerUtils.AddInputParam(cmd, "subdoc_type", (short) aSubDocType, NpgsqlDbType.Smallint);
              ServerUtils.AddInputParam(cmd, "surname", aExpressFields.Surname, NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "name", aExpressFields.Name, NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "patronymic", aExpressFields.Patronymic, NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "repyear", (short) (aExpressFields.RepYear), NpgsqlDbType.Smallint);
              ServerUtils.AddInputParam(cmd, "repmonth", (short) (aExpressFields.RepMonth), NpgsqlDbType.Smallint);
              ServerUtils.AddInputParam(cmd, "corrtype", (short) (aExpressFields.CorrType), NpgsqlDbType.Smallint);
              ServerUtils.AddInputParam(cmd, "num", aExpressFields.Num, NpgsqlDbType.Integer);
              // Text fields are cut with Left to the parameter size (50, or 70 for the passport
              // series) before ZeroToNull is applied.
              ServerUtils.AddInputParam(cmd, "data1", aExpressFields.ExData1.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "data2", aExpressFields.ExData2.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "data3", aExpressFields.ExData3.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "snils", aExpressFields.Snils.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "inn", aExpressFields.Inn.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              ServerUtils.AddInputParam(cmd, "birthdate", aExpressFields.BirthDate, NpgsqlDbType.Date);
              ServerUtils.AddInputParam(cmd, "pasp_type", aExpressFields.PaspType, NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "pasp_series", aExpressFields.PaspSeries.Left(70).ZeroToNull(), NpgsqlDbType.Varchar, 70);
              ServerUtils.AddInputParam(cmd, "pasp_number", aExpressFields.PaspNumber.Left(50).ZeroToNull(), NpgsqlDbType.Varchar, 50);
              // custom_id is always written as NULL.
              ServerUtils.AddInputParam(cmd, "custom_id", (String)null, NpgsqlDbType.Varchar, 250);
              ServerUtils.XExecuteNonQuery(cmd);
            }

            vsQry = "call Pfr_InsertSubDoc(@aSubDocID, @aKey, @aTableNum, @aLineNum, @aMiniNum, @aMicroNum, @aNanoNum, @aValue);";
            using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
            {
              ServerUtils.AddInputParam(cmd, "aSubDocID", vnNewID, NpgsqlDbType.Bigint);
              // Each cell column is turned into its own array by column name; all seven arrays
              // have one element per row of aCells, in row order, so element i of each describes
              // the same cell.
              ServerUtils.AddInputParam(cmd, "aKey", aCells.ColumnToArray<int>("KEY"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aTableNum", aCells.ColumnToArray<int>("TABLE_NUM"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aLineNum", aCells.ColumnToArray<int>("LINE_NUM"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aMiniNum", aCells.ColumnToArray<int>("MINI_NUM"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aMicroNum", aCells.ColumnToArray<int>("MICRO_NUM"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aNanoNum", aCells.ColumnToArray<int>("NANO_NUM"), NpgsqlDbType.Array | NpgsqlDbType.Integer);
              ServerUtils.AddInputParam(cmd, "aValue", aCells.ColumnToArray<string>("VALUE"), NpgsqlDbType.Array | NpgsqlDbType.Varchar);
              ServerUtils.XExecuteNonQuery(cmd);
            }
          // The header insert and the cell procedure are committed together.
          vbTran.Commit();
        }
      }
    }

    /// <summary>
    /// Removes one subdocument: cell rows first, then the subdocument row, in one transaction, so a
    /// failure leaves both in place.
    /// </summary>
    public static void DeleteSubDoc(IWcfQueryContext aCtx, string aDbName, long aSubDocID)
    {
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          string vsQry = "delete from B2N_PFR_CELL where SUBDOC_ID = @SubDocId;";
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
          {
            // AddParam with a type argument sets the parameter from the long value without an
            // explicit database type.
            ServerUtils.AddParam<long>(cmd, "SubDocId", aSubDocID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          vsQry = "delete from B2N_PFR_SUBDOC where ID = @SubDocId;";
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQry))
          {
            ServerUtils.AddParam<long>(cmd, "SubDocId", aSubDocID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          vbTran.Commit();
        }
      }
    }
    
    /// <summary>
    /// Saves a batch of subdocuments one by one, inserting new ones and updating existing ones.
    /// Each item uses its own manager and transactions, so an exception part-way leaves the earlier
    /// items saved. The result lists only new items, pairing each caller-side InternalID with its
    /// new SubDocID; for items [new X, existing 55, new Y] it holds two entries.
    /// </summary>
    public static List<PfrBufferedSaveSubDocItem> SaveSubDocCellsBuffered(IWcfQueryContext aCtx, List<PfrBufferedSaveSubDocItem> aSubDocItems)
    {
      var vbRetVals = new List<PfrBufferedSaveSubDocItem>();
      foreach (var vbSubDoc in aSubDocItems)
      {
        if (vbSubDoc.IsNew)
        {
          long vnSubDocIDNew = 0;
          InsertSubDoc(aCtx, vbSubDoc.DbName, vbSubDoc.VolumeID, vbSubDoc.PfrPersonID, vbSubDoc.SubDocType, vbSubDoc.Cells, vbSubDoc.ExpressFields, out vnSubDocIDNew);
          vbRetVals.Add(new PfrBufferedSaveSubDocItem() {IsNew = true, InternalID = vbSubDoc.InternalID, SubDocID = vnSubDocIDNew});
        }
        else
        {
          SetSubdocCells(aCtx, vbSubDoc.DbName, vbSubDoc.SubDocID, vbSubDoc.Cells, vbSubDoc.ExpressFields);
        }
      }

      return vbRetVals;
    }
    

    /// <summary>
    /// Deletes the subdocuments of a volume whose type is in aTypes, together with their cells.
    /// Unlike GetSubdocsList, a null list deletes nothing instead of meaning "all types";
    /// DeleteAllSubDocs covers that case.
    /// </summary>
    public static void DeleteSubDocsWithTypes(IWcfQueryContext aCtx, string aDbName, int aVolumeID, List<PfrSubDocType> aTypes)
    {
      var vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      if (aTypes == null || aTypes.Count == 0)
        return;

      // PfrServerUtils builds the type condition from the enum list directly, with " and " so it
      // can follow the volume condition.
      string vsCondTypes = PfrServerUtils.BelongsToListCondition("SUBDOC_TYPE", aTypes, " and ");
      // Cells go first because their delete finds them through the B2N_PFR_SUBDOC rows; removing
      // the subdocuments first would leave no rows for the subquery to match.
      string vsQryCell = "delete from " + vbSqlDbPrefix + "B2N_PFR_CELL where SUBDOC_ID in ( select ID from " +
                         vbSqlDbPrefix +
                         "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId " + vsCondTypes + ");";
      string vsQrySubDoc = "delete from " + vbSqlDbPrefix + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId " +
                           vsCondTypes + ";";

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          // Both statements share the transaction, so either both deletes are committed or neither
          // is.
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQryCell))
          {
            ServerUtils.AddParam<int>(cmd, "VolumeId", aVolumeID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQrySubDoc))
          {
            ServerUtils.AddParam<int>(cmd, "VolumeId", aVolumeID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          vbTran.Commit();
        }
      }
    }

    /// <summary>
    /// Deletes every subdocument of a volume and all their cells in one transaction, cells first
    /// for the same reason as in DeleteSubDocsWithTypes.
    /// </summary>
    public static void DeleteAllSubDocs(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
    {
      var vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQryCell = "delete from " + vbSqlDbPrefix + "B2N_PFR_CELL where SUBDOC_ID in ( select ID from " +
                         vbSqlDbPrefix +
                         "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId );";
      string vsQrySubDoc = "delete from " + vbSqlDbPrefix + "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId; ";

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlTransaction vbTran = vbMan.BeginTransaction())
        {
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQryCell))
          {
            ServerUtils.AddParam<int>(cmd, "VolumeId", aVolumeID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbTran, vsQrySubDoc))
          {
            ServerUtils.AddParam<int>(cmd, "VolumeId", aVolumeID);
            ServerUtils.XExecuteNonQuery(cmd);
          }

          vbTran.Commit();
        }
      }
    }

    /// <summary>
    /// Tells whether the volume has at least one subdocument of the given type. The query always
    /// yields one row with 1 or 0, and only a non-zero value gives true.
    /// </summary>
    public static bool IsSubdocWithTypeExist(IWcfQueryContext aCtx, string aDbName, int aVolumeID,
      PfrSubDocType aSubDocType)
    {
      string vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry = "select case when exists (select ID from " + vbSqlDbPrefix +
                     "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and SUBDOC_TYPE = @SubDocType limit 1 ) then 1 else 0 end AS x;";
      int vnRetVal = 0;
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand vrCmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(vrCmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
          ServerUtils.AddInputParam(vrCmd, "SubDocType", (int) aSubDocType, NpgsqlDbType.Integer);
          ServerUtils.QueryFirstOrDefault(vrCmd, out vnRetVal, 0);
        }
      }

      return (vnRetVal != 0);
    }

    /// <summary>
    /// Returns the ID of one subdocument of the given type in the volume, or 0 when there is none.
    /// There is no ORDER BY, so when several match, which one is returned is up to PostgreSQL.
    /// </summary>
    public static long GetFirstSubdocWithType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, PfrSubDocType aSubDocType)
    {
      string vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry = "select ID from " + vbSqlDbPrefix +
                     "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and SUBDOC_TYPE = @SubDocType limit 1 ";
      long vnRetVal = 0;
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand vrCmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(vrCmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
          ServerUtils.AddInputParam(vrCmd, "SubDocType", (int) aSubDocType, NpgsqlDbType.Integer);
          ServerUtils.QueryFirstOrDefault(vrCmd, out vnRetVal, 0L);
        }
      }

      return vnRetVal;
    }

    /// <summary>
    /// Opens its own manager and delegates to SrvGetFirstSubdocWithPersonAndType.
    /// </summary>
    public static long GetFirstSubdocWithPersonAndType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
    {
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        return SrvGetFirstSubdocWithPersonAndType(vbMan, aDbName, aVolumeID, aPfrPersonID, aSubDocType);
      }
    }
    
    /// <summary>
    /// Same lookup as GetFirstSubdocWithType with an extra person filter, on a manager the caller
    /// already holds; returns 0 when nothing matches and an arbitrary match when several do.
    /// </summary>
    public static long SrvGetFirstSubdocWithPersonAndType(IOiDbManager aMan, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
    {
      string vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry = "select ID from " + vbSqlDbPrefix +
                     "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and PFR_PERSON_ID = @PfrPersonID and SUBDOC_TYPE = @SubDocType limit 1 ";
      long vnRetVal = 0;

      using (NpgsqlCommand vrCmd = ServerUtils.CreateTextSqlCommand(aMan, vsQry))
      {
        ServerUtils.AddInputParam(vrCmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
        ServerUtils.AddInputParam(vrCmd, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);
        ServerUtils.AddInputParam(vrCmd, "SubDocType", (int) aSubDocType, NpgsqlDbType.Integer);
        ServerUtils.QueryFirstOrDefault(vrCmd, out vnRetVal, 0L);
      }

      return vnRetVal;
    }

    /// <summary>
    /// Opens its own manager and delegates to SrvGetSubdocsWithPersonAndType.
    /// </summary>
    public static List<long> GetGetSubdocsWithPersonAndType(IWcfQueryContext aCtx, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
    {
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        return SrvGetSubdocsWithPersonAndType(vbMan, aDbName, aVolumeID, aPfrPersonID, aSubDocType);
      }
    }
    
    /// <summary>
    /// Returns the IDs of all subdocuments of one person and type in a volume, in server order; the
    /// list is empty when none match.
    /// </summary>
    public static List<long> SrvGetSubdocsWithPersonAndType(IOiDbManager aMan, string aDbName, int aVolumeID, Guid aPfrPersonID, PfrSubDocType aSubDocType)
    {
      string vbSqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry = "select ID from " + vbSqlDbPrefix +
                     "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeId and PFR_PERSON_ID = @PfrPersonID and SUBDOC_TYPE = @SubDocType; ";
      var rRetVal = new List<long>();
      using (NpgsqlCommand vrCmd = ServerUtils.CreateTextSqlCommand(aMan, vsQry))
      {
        ServerUtils.AddInputParam(vrCmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
        ServerUtils.AddInputParam(vrCmd, "PfrPersonID", aPfrPersonID, NpgsqlDbType.Uuid);
        ServerUtils.AddInputParam(vrCmd, "SubDocType", (int) aSubDocType, NpgsqlDbType.Integer);
          
        using (NpgsqlDataReader vrReader = ServerUtils.XExecuteReader(vrCmd))
        {
          while (vrReader.Read())
          {
            // Unboxing to long relies on the ID column coming back as bigint, the same type used
            // for subdocument IDs elsewhere in this class.
            rRetVal.Add((long) vrReader[0]);
          }
        }
      }

      return rRetVal;
    }

    /// <summary>
    /// Returns one row per subdocument in the volume with the linked person's ID and dismissal
    /// date. Because of the left join, a subdocument without a person row gives NULL in both
    /// columns, and a person with several subdocuments appears once per subdocument.
    /// </summary>
    public static OiDataTable GetPersonsDismissInfo(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
    {
      var rData = new OiDataTable("ID", typeof (Guid?),
        "DismissDate", typeof (DateTime?));

      var sqlDbPrefix = SqlUtils.SqlDbPrefix(aDbName);
      string vsQry =
        "select p.ID, p.DISMISS_DATE from " +
        sqlDbPrefix +
        "B2N_PFR_SUBDOC s left join " + sqlDbPrefix + "B2N_PFR_PERSONS p on p.ID = s.PFR_PERSON_ID where s.VOLUME_ID = @VolumeID ";

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
          {
            while (reader.Read())
              rData.AddRow(reader[0], reader[1]);
          }
        }
      }

      return rData;
    }


    /// <summary>
    /// Lists IDs of documents with the given report stream and form, optionally bounded by period
    /// dates and excluding one document, ordered by period start. Each optional filter is added to
    /// the SQL text and to the parameters under the same HasValue test, so text and parameters
    /// always match.
    /// </summary>
    public static List<Guid> GetDocsToCopyFrom(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aTemplateID, DateTime? aBegPeriodDate, DateTime? aEndPeriodDate, Guid? aExcludeDocID)
    {
      var rRetVal = new List<Guid>();
      // The periods are left-joined, but any date filter compares columns of t, so documents
      // without a period row drop out once a begin or end date is given.
      string vsQry = 
        "select d.ID from B2N_DOCUMENT as d left join B2N_REPORT_PERIOD as t ON t.ID = d.REPORT_PERIOD_ID where d.REPORT_STREAM_ID = @AccStreamID and d.DOC_FORM_ID = @TemplateID " +
        (aBegPeriodDate.HasValue ? " and t.BEGIN_DATE >= @BegDate " : "") +
        (aEndPeriodDate.HasValue ? " and t.END_DATE <= @EndDate " : "") +
        (aExcludeDocID.HasValue ? " and d.ID <> @ExcludeDocID " : "") +
        "order by t.BEGIN_DATE ";

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "AccStreamID", aAccStreamID, NpgsqlDbType.Uuid);
          ServerUtils.AddInputParam(cmd, "TemplateID", aTemplateID, NpgsqlDbType.Uuid);
          if (aBegPeriodDate.HasValue)
            ServerUtils.AddInputParam(cmd, "BegDate", aBegPeriodDate.Value, NpgsqlDbType.Date);
          if (aEndPeriodDate.HasValue)
            ServerUtils.AddInputParam(cmd, "EndDate", aEndPeriodDate.Value, NpgsqlDbType.Date);
          if (aExcludeDocID.HasValue)
            ServerUtils.AddInputParam(cmd, "ExcludeDocID", aExcludeDocID.Value, NpgsqlDbType.Uuid);
          
          using (NpgsqlDataReader reader = ServerUtils.XExecuteReader(cmd, CommandBehavior.SingleResult))
          {
            while (reader.Read())
              rRetVal.Add((Guid)reader[0]);
          }
        }
      }

      return rRetVal;
    }


    /// <summary>
    /// Counts the subdocuments of a volume, optionally limited to some types, and splits them by
    /// whether PFR_PERSON_ID is Guid.Empty. A NULL person ID counts in the total but in neither
    /// sum: rows with a real person, with Guid.Empty and with NULL give 3, 1 and 1.
    /// </summary>
    public static void GetNonLinkedSubdocsStatistics(IWcfQueryContext aCtx, string aDbName, int aVolumeID, List<PfrSubDocType> aSubDocTypes, out int rTotalCount, out int rLinkedCount, out int rNonLinkedCount)
    {
      string vsQry =
        "select count(*) AS TotalCount, sum (case when PFR_PERSON_ID != @EmptyGuid then 1 else 0 end) AS LinkedCount, sum (case when PFR_PERSON_ID = @EmptyGuid then 1 else 0 end) AS NonLinkedCount from " + SqlUtils.SqlDbPrefix(aDbName) +
        "B2N_PFR_SUBDOC where VOLUME_ID = @VolumeID " +
        (
          aSubDocTypes != null
            ? PfrServerUtils.BelongsToListCondition("SUBDOC_TYPE", aSubDocTypes, " and ")
            : "");

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          ServerUtils.AddInputParam(cmd, "VolumeID", aVolumeID, NpgsqlDbType.Integer);
          ServerUtils.AddInputParam(cmd, "EmptyGuid", Guid.Empty, NpgsqlDbType.Uuid);
          // The three outputs are filled in select order, with 0 as the default given for each.
          ServerUtils.QueryFirstOrDefault(cmd, out rTotalCount, out rLinkedCount, out rNonLinkedCount, 0, 0, 0);
        }
      }
    }

    /// <summary>
    /// Loads the persons linked to the given subdocuments with passport data and both addresses in
    /// one joined query, one PfrBufferedPerson per subdocument row. Columns are read by position
    /// from 0 to 68, so the select list and the reads must change together.
    /// </summary>
    public static OiDataList<PfrBufferedPerson> GetPfrPersonsBySubdocsBuffered(IWcfQueryContext aCtx, string aDbName, List<long> aSubDocIDs)
    {
      var rRetVal = new OiDataList<PfrBufferedPerson>();
      // Joins run from subdocument to person, then to the registration address (a1), the actual
      // address (a2) and the passport certificate (c); all are left joins, so a subdocument
      // without a person still produces a row.
      string vsQry = "SELECT s.ID AS SUBDOC_ID, s.PFR_PERSON_ID, p.SURNAME, p.NAME, p.PATRONYMIC, p.TAB_NUMBER, p.SNILS, p.INN, p.DISMISS_DATE, p.BIRTH_DATE, p.BIRTH_PLACE_TYPE, p.BIRTH_COUNTRY, p.BIRTH_REGION, p.BIRTH_DISTRICT, p.BIRTH_CITY, p.GENDER, p.CITIZENSHIP_ID, p.PASSPORT_ID, c.TYPE_ID AS Pasp_Type_ID, c.SERIES AS PASP_SERIES, c.NUMBER AS PASP_NUMBER, c.ISSUE_DATE AS Pasp_Issue_Data, c.ISSUE_ORG AS Pasp_Issue_Org, c.ISSUE_ORG_CODE AS Pasp_Issue_Org_Code, p.IS_ACTUAL_ADDRESS, p.HOME_PHONE, p.WORK_PHONE, p.RESIDENT_STATUS, p.FOREIGN_COUNTRY_ID, p.FOREIGN_ADDRESS, p.INN_FOREIGN, p.REG_ADDRESS_ID, a1.ADDRESS_TYPE AS RA_ADDRESS_TYPE, a1.KLADR_CODE AS RA_KLADR_CODE, a1.COUNTRY_ID AS RA_COUNTRY_ID, a1.ZIP_CODE AS RA_ZIP_CODE, a1.REGION_ID AS RA_REGION_ID, a1.AREA AS RA_AREA, a1.CITY AS RA_CITY, a1.LOCALITY AS RA_LOCALITY, a1.STREET AS RA_STREET, a1.BUILD AS RA_BUILD, a1.APARTMENT AS RA_APARTMENT, a1.AB_AREA AS RA_AB_AREA, a1.AB_CITY AS RA_AB_CITY, a1.AB_LOCALITY AS RA_AB_LOCALITY, a1.AB_STREET AS RA_AB_STREET, a1.AB_BUILD AS RA_AB_BUILD, a1.AB_APARTMENT AS RA_AB_APARTMENT, a1.NON_STRUCT AS RA_NON_STRUCT, p.ACTUAL_ADDRESS_ID, a2.ADDRESS_TYPE AS AA_ADDRESS_TYPE, a2.KLADR_CODE AS AA_KLADR_CODE, a2.COUNTRY_ID AS AA_COUNTRY_ID, a2.ZIP_CODE AS AA_ZIP_CODE, a2.REGION_ID AS AA_REGION_ID, a2.AREA AS AA_AREA, a2.CITY AS AA_CITY, a2.LOCALITY AS AA_LOCALITY, a2.STREET AS AA_STREET, a2.BUILD AS AA_BUILD, a2.APARTMENT AS AA_APARTMENT, a2.AB_AREA AS AA_AB_AREA, a2.AB_CITY AS AA_AB_CITY, a2.AB_LOCALITY AS AA_AB_LOCALITY, a2.AB_STREET AS AA_AB_STREET, a2.AB_BUILD AS AA_AB_BUILD, a2.AB_APARTMENT AS AA_AB_APARTMENT, a2.NON_STRUCT AS AA_NON_STRUCT from " +
                      SqlUtils.SqlDbPrefix(aDbName) +
                      "B2N_PFR_SUBDOC AS s left join B2N_PFR_PERSONS AS p ON p.ID = s.PFR_PERSON_ID left join B2N_PFR_ADDRESS AS a1 ON a1.ID = p.REG_ADDRESS_ID left join B2N_PFR_ADDRESS AS a2 ON a2.ID = p.ACTUAL_ADDRESS_ID left join B2N_CERTIFICATE AS c ON c.ID = p.PASSPORT_ID where " +
                     (aSubDocIDs != null ? SqlUtils.BelongsToListCondition("s.ID", aSubDocIDs, "") : "");

      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
        {
          NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleResult);
          while (reader.Read())
          {
            PfrBufferedPerson vbItem = new PfrBufferedPerson();
            // Passport (columns 18 to 23), registration address (32 to 49) and actual address (51
            // to 68) blocks each follow the ID column that decides whether they are read: 17, 31
            // and 50.
            vbItem.SubDocID = ServerUtils.XGetInt64(reader, 0);
            vbItem.PfrPersonID = ServerUtils.XGetGuid(reader, 1);
            vbItem.Surname = ServerUtils.XGetString(reader, 2);
            vbItem.Name = ServerUtils.XGetString(reader, 3);
            vbItem.Patrobymic = ServerUtils.XGetString(reader, 4);
            vbItem.TabNumber = ServerUtils.XGetString(reader, 5);
            vbItem.Snils = ServerUtils.XGetString(reader, 6);
            vbItem.Inn = ServerUtils.XGetString(reader, 7);
            vbItem.DismissDate = ServerUtils.XGetDateOrNull(reader, 8);
            vbItem.BirthDate = ServerUtils.XGetDateOrNull(reader, 9);
            vbItem.BirthPlaceType = (PfrBirthPlaceType) ServerUtils.XGetInt16(reader, 10);
            vbItem.BirthCountry = ServerUtils.XGetString(reader, 11);
            vbItem.BirthRegion = ServerUtils.XGetString(reader, 12);
            vbItem.BirthDistrict = ServerUtils.XGetString(reader, 13);
            vbItem.BirthCity = ServerUtils.XGetString(reader, 14);
            // The gender byte is cast to the enum; the same byte-to-enum pattern is used for
            // resident status and address type.
            vbItem.Gender = (BioGender) ServerUtils.XGetByte(reader, 15);
            vbItem.CitizenshipCountryId = ServerUtils.XGetInt32OrNull(reader, 16);
            vbItem.PaspId = ServerUtils.XGetGuidOrNull(reader, 17);
            // Passport fields are read only when the person has a passport ID; otherwise those
            // properties keep their defaults.
            if (vbItem.PaspId.NotNullOrEmpty())
            {
              vbItem.PaspTypeId = ServerUtils.XGetInt32OrNull(reader, 18);
              vbItem.PaspSeries = ServerUtils.XGetString(reader, 19);
              vbItem.PaspNumber = ServerUtils.XGetString(reader, 20);
              vbItem.PaspIssueDate = ServerUtils.XGetDateOrNull(reader, 21);
              vbItem.PaspIssueOrg = ServerUtils.XGetString(reader, 22);
              vbItem.PaspIssueOrgCode = ServerUtils.XGetString(reader, 23);
            }
            // IS_ACTUAL_ADDRESS is read as a byte, and any non-zero value counts as true.
            vbItem.IsActualAddress = (ServerUtils.XGetByte(reader, 24) != 0);
            vbItem.HomePhone = ServerUtils.XGetString(reader, 25);
            vbItem.WorkPhone= ServerUtils.XGetString(reader, 26);
            vbItem.ResidentStatus = (PfrResidentStatus) ServerUtils.XGetByte(reader, 27);
            vbItem.ForeignCountryId = ServerUtils.XGetInt32OrNull(reader, 28);
            vbItem.ForeignAddress = ServerUtils.XGetString(reader, 29);
            vbItem.ForeignInn = ServerUtils.XGetString(reader, 30);
            vbItem.RaId = ServerUtils.XGetGuidOrNull(reader, 31);
            // Registration address fields are read only when the person has a registration address
            // ID.
            if (vbItem.RaId.NotNullOrEmpty())
            {
              vbItem.RaAddressType = (PfrAddressType) ServerUtils.XGetByte(reader, 32);
              vbItem.RaKladrCode = ServerUtils.XGetString(reader, 33);
              vbItem.RaCountryId = ServerUtils.XGetInt32OrNull(reader, 34);
              vbItem.RaZipCode = ServerUtils.XGetString(reader, 35);
              vbItem.RaRegionId = ServerUtils.XGetInt32OrNull(reader, 36);
              vbItem.RaArea = ServerUtils.XGetString(reader, 37);
              vbItem.RaCity = ServerUtils.XGetString(reader, 38);
              vbItem.RaLocality = ServerUtils.XGetString(reader, 39);
              vbItem.RaStreet = ServerUtils.XGetString(reader, 40);
              vbItem.RaBuild = ServerUtils.XGetString(reader, 41);
              vbItem.RaApartment = ServerUtils.XGetString(reader, 42);
              vbItem.RaAbArea = ServerUtils.XGetString(reader, 43);
              vbItem.RaAbCity = ServerUtils.XGetString(reader, 44);
              vbItem.RaAbLocality = ServerUtils.XGetString(reader, 45);
              vbItem.RaAbStreet = ServerUtils.XGetString(reader, 46);
              vbItem.RaAbBuild = ServerUtils.XGetString(reader, 47);
              vbItem.RaAbApartment = ServerUtils.XGetString(reader, 48);
              vbItem.RaNonStruct = ServerUtils.XGetString(reader, 49);
            }
            vbItem.AaId = ServerUtils.XGetGuidOrNull(reader, 50);
            // Actual address fields are read only when the person has an actual address ID.
            if (vbItem.AaId.NotNullOrEmpty())
            {
              vbItem.AaAddressType = (PfrAddressType) ServerUtils.XGetByte(reader, 51);
              vbItem.AaKladrCode = ServerUtils.XGetString(reader, 52);
              vbItem.AaCountryId = ServerUtils.XGetInt32OrNull(reader, 53);
              vbItem.AaZipCode = ServerUtils.XGetString(reader, 54);
              vbItem.AaRegionId = ServerUtils.XGetInt32OrNull(reader, 55);
              vbItem.AaArea = ServerUtils.XGetString(reader, 56);
              vbItem.AaCity = ServerUtils.XGetString(reader, 57);
              vbItem.AaLocality = ServerUtils.XGetString(reader, 58);
              vbItem.AaStreet = ServerUtils.XGetString(reader, 59);
              vbItem.AaBuild = ServerUtils.XGetString(reader, 60);
              vbItem.AaApartment = ServerUtils.XGetString(reader, 61);
              vbItem.AaAbArea = ServerUtils.XGetString(reader, 62);
              vbItem.AaAbCity = ServerUtils.XGetString(reader, 63);
              vbItem.AaAbLocality = ServerUtils.XGetString(reader, 64);
              vbItem.AaAbStreet = ServerUtils.XGetString(reader, 65);
              vbItem.AaAbBuild = ServerUtils.XGetString(reader, 66);
              vbItem.AaAbApartment = ServerUtils.XGetString(reader, 67);
              vbItem.AaNonStruct = ServerUtils.XGetString(reader, 68);
            }
            rRetVal.Add(vbItem);
          }
        }
      }

      return rRetVal;
    }


    /// <summary>
    /// Finds which earlier corrections of a document's period also contain the given person in
    /// their "main" volume. Returns one row per such correction with its document ID and correction
    /// number; PeriodID is the period of the starting document and is the same on every row.
    /// </summary>
    public static OiDataTable GetPersonPresenceInAdjustmentsChain(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID)
    {
      OiDataTable rRetVal = new OiDataTable("DocID", typeof (Guid),
        "DocCorrNum", typeof (int),
        "PeriodID", typeof (Guid?));
      
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        // Report stream, period and template of the starting document are the inputs to the
        // correction search.
        var vrObjData = DocQueries.SrvGetShortDocInfo(vbMan, aDocID);
        var vrCorrs = DocQueries.SrvGetPeriodCorrections(vbMan, vrObjData.AccStreamID, vrObjData.PeriodID, vrObjData.TemplateTypeID, PeriodCorrectiosType.BackwardCorrections, aDocID);
        // Only the BackwardDocs part of the result is searched; with no earlier corrections the
        // table is returned empty.
        if (vrCorrs.BackwardDocs.NotNullOrEmpty())
        {
          // The query text is built once and reused; it yields one row with 1 or 0 for each volume
          // checked.
          string vsQry =
            "select case when exists ( select n.ID from B2N_PFR_SUBDOC AS n where n.VOLUME_ID = @VolID and n.PFR_PERSON_ID = @PfrPersonID ) then 1 else 0 end AS x;";
          
          foreach (var vrCorrDoc in vrCorrs.BackwardDocs)
          {
            int vnVolID = SrvFindVolume(vbMan, vrCorrDoc.DocID, null, "main");
            // Corrections without a "main" volume (ID 0) are skipped.
            if (vnVolID != 0)
            {
              int vnRetVal = 0;
              // A new command is created per correction on the shared manager.
              using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
              {
                ServerUtils.AddParam<int>(cmd, "@VolID", vnVolID);
                ServerUtils.AddParam<Guid>(cmd, "@PfrPersonID", aPfrPersonID);
                ServerUtils.QueryFirstOrDefault<int>(cmd, out vnRetVal, 0);
              }

              if (vnRetVal != 0)
              {
                rRetVal.AddRow(vrCorrDoc.DocID, vrCorrDoc.CorrectionNum, vrObjData.PeriodID);
              }
            }
          }
        }
      }
      
      return rRetVal;
    }

    /// <summary>
    /// Moves the volume and subdocument ID sequences past the largest ID in use when they have
    /// fallen behind, in two independent transactions. Reading the next sequence value consumes it
    /// even when nothing is corrected, since PostgreSQL sequences do not roll back.
    /// </summary>
    public static void CheckAndCorrectSequences(IWcfQueryContext aCtx, int aDummy)
    {
      using (IOiDbManager vbMan = aCtx.GetDbManager())
      {
        // The transaction is managed by hand with try/finally so the same variable can hold the
        // second transaction afterwards.
        NpgsqlTransaction vbTran = vbMan.BeginTransaction();
        try
        {
          int vnMaxID = 0;
          // coalesce turns the NULL from MAX on an empty table into 0.
          string vsQry = "select coalesce(MAX(id), 0) AS aaa FROM B2N_PFR_VOLUME;";
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
          {
            ServerUtils.QueryFirstOrDefault(cmd, out vnMaxID, 0);
          }

          // The 32-bit maximum is widened so it can be compared with the 64-bit sequence value.
          var vnMaxID2 = (Int64)vnMaxID;
          long vnNextID = CommonQueries.GetNextvalSequenceNumber_Int64(vbMan, "B2N_SEQ_PFR_VOLUME");
          // With a largest volume ID of 500 and a drawn value of 120, the sequence is set using
          // 510; when no correction is needed the transaction is disposed without a commit.
          if (vnNextID < vnMaxID2)
          {
            CommonQueries.SetNextvalSequenceNumber_Int64(vbMan, "B2N_SEQ_PFR_VOLUME", vnMaxID2 + 10);
            vbTran.Commit();
          }
        }
        finally
        {
          vbTran.Dispose();
        }

        // Second, separate pass for the subdocument sequence; its outcome does not depend on the
        // first pass.
        vbTran = vbMan.BeginTransaction();
        try
        {
          Int64 vnMaxID = 0;
          string vsQry = "select coalesce(MAX(id), 0) AS aaa FROM B2N_PFR_SUBDOC;";
          using (NpgsqlCommand cmd = ServerUtils.CreateTextSqlCommand(vbMan, vsQry))
          {
            ServerUtils.QueryFirstOrDefault(cmd, out vnMaxID, 0L);
          }

          long vnNextID = CommonQueries.GetNextvalSequenceNumber_Int64(vbMan, "B2N_SEQ_PFR_SUBDOC");
          // With a largest subdocument ID of 90000 and a drawn value of 85000, the sequence is set
          // using 100000, a larger margin than the 10 used for volumes.
          if (vnNextID < vnMaxID)
          {
            CommonQueries.SetNextvalSequenceNumber_Int64(vbMan, "B2N_SEQ_PFR_SUBDOC", vnMaxID + 10000);
            vbTran.Commit();
          }
        }
        finally
        {
          vbTran.Dispose();
        }
      }
    }
  }
}
