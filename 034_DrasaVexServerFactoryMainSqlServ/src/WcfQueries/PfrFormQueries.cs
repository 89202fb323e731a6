/*
 * Server-side database queries over the PFR document tables: end-form options, subdocuments
 * grouped by person, sheet and correction numbering, DSV order totals, TD registry entries and
 * past RSV sums. Most methods open a manager from the query context and resolve the document's
 * correction chain through DocQueries. They then find each document's main volume with
 * PfrDocQueries.SrvFindVolume and run text SQL against B2N_PFR_SUBDOC and B2N_PFR_CELL, prefixed
 * with the database named by that document's DbNo. Where several documents of a chain hold data
 * for the same person, the order of BackwardDocs decides which row is kept. Year-specific public
 * methods for NDFL 2021 to 2024 and RSV 2020 onward are wrappers that pass a subdocument type or
 * type list to shared Int helpers or to Rsv_Common_2020_2023.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Data.EF6;

using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
  /// <summary>
  /// Static class whose only shared state is the constant volume codes and the read-only
  /// subdocument type arrays, so calls do not depend on each other's order; each method that
  /// touches the database here obtains its own manager and disposes it before returning.
  /// </summary>
  internal static class PfrFormQueries
  {
    /// <summary>
    /// Volume code passed to SrvFindVolume by nearly every query below and also embedded as a
    /// literal in the TD registry join, so subdocuments are only ever read from the volume carrying
    /// this code.
    /// </summary>
    public const string cStdPfrMainVolumeCode = "main";
    public const string cStdPfrStaticVolumeCode = "static";

    /// <summary>
    /// Writes the per-sheaf limit for one end form through the Pfr_SetEndFormOptions stored
    /// procedure, inside the transaction manager supplied by the context.
    /// </summary>
    public static void SetEndFormOptions(IWcfQueryContext aCtx, int aEndFormID, int aPerSheafLimit)
    {
      using (var _iTran = aCtx.GetTranManager())
      {
        using (var _cmd = _iTran.OpenStoredProcedure("Pfr_SetEndFormOptions")
          .AddInputParam("@EndFormId", aEndFormID, SqlDbType.Int)
          .AddInputParam("@PerSheafLimit", aPerSheafLimit, SqlDbType.Int)
          )
        {
          // Commit follows the procedure call, so if ExecuteNonQuery throws, Commit is skipped and
          // the transaction manager is disposed without committing.
          _cmd.ExecuteNonQuery();
          _iTran.Commit();
        }
      }
    }

    /// <summary>
    /// Reads the per-sheaf limit stored for one end form; a form with no options row yields 0,
    /// since 0 is both the initial value and the default handed to QueryFirstOrDefault.
    /// </summary>
    public static int GetOneEndFormOptions(IWcfQueryContext aCtx, int aEndFormID)
    {
      const string cSql = "select top 1 [PER_SHEAF_LIMIT] from [dbo].[B2N_PFR_END_FORM_OPTIONS] where [END_FORM_ID] = @EndFormId; ";

      int _result = 0;

      using (var _iMan = aCtx.GetDbManager())
      {
        using (var _cmd = _iMan.CreateTextSqlCommand(cSql)
          .AddInputParam("@EndFormId", aEndFormID, SqlDbType.Int)
          )
        {
          _cmd.QueryFirstOrDefault(out _result, 0);
        }
      }

      return _result;
    }

    /// <summary>
    /// Loads every end-form options row into a two-column table of EndFormID and PerSheafLimit, in
    /// the order the server returns them.
    /// </summary>
    public static OiDataTable GetAllEndFormOptions(IWcfQueryContext aCtx)
    {
      OiDataTable _result = new OiDataTable(new object[] {
        "EndFormID", typeof(int),
        "PerSheafLimit", typeof(int)
      });

      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        const string cSql = "select [END_FORM_ID], [PER_SHEAF_LIMIT] from [dbo].[B2N_PFR_END_FORM_OPTIONS]; ";

        using (SqlCommand _cmd = _man.CreateTextSqlCommand(cSql))
        {
          SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult);
          while (_reader.Read())
          {
            // Values are copied by position, so the select list must keep END_FORM_ID first and
            // PER_SHEAF_LIMIT second to match the declared columns.
            _result.AddRow(new object[] {
              _reader[0], _reader[1] 
            });
          }
          _reader.Close();
        }
      }

      return _result;
    }

    /// <summary>
    /// Builds a correlated scalar subquery returning the first VALUE cell of the given key for the
    /// parent row's subdocument, limited to the cell whose table, line, mini, micro and nano
    /// indexes are all 0, and names the column aResultFieldName. The parent alias and ID field are
    /// combined into the correlated column reference; the key is inlined as an integer literal
    /// rather than a parameter. Example: PfrKey.Inn with "Inn" gives a column [Inn] read per row of
    /// alias a.
    /// </summary>
    private static string CellSubQuery(PfrKey aKey, string aResultFieldName, string aDbName, string aParentAlias = "a", string aParentSubDocIDField = "ID")
    {
      return
        "(" +
          "select top 1 [VALUE] from " + (SqlUtils.SqlDbPrefix(aDbName)) + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = " + aParentAlias.Combine(".", "[" + aParentSubDocIDField + "]") + " and [KEY] = " + ((int)aKey).StableToString() + " and TABLE_NUM = 0 and LINE_NUM = 0 and MINI_NUM = 0 and MICRO_NUM = 0 and NANO_NUM = 0 " +
        ") " +
        "AS [" + aResultFieldName + "]";
    }

    /// <summary>
    /// Returns, for each person in aPfrPersonIDs, one subdocument of aSubDocType from the period's
    /// actual documents: the first document in BackwardDocs holding one for that person wins.
    /// Persons with no such subdocument get no row.
    /// </summary>
    public static OiDataTable GetAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PfrSubDocType aSubDocType,
      List<Guid> aPfrPersonIDs)
    {
      OiDataTable _result = new OiDataTable(new object[] {
        "ID", typeof(long),
        "PersonID", typeof(Guid?),
        "SubdocType", typeof(short),
        "DocID", typeof(Guid)
      });

      // Person IDs are processed in chunks of 32, so each list condition built below covers a
      // bounded number of IDs.
      List<List<Guid>> _listPersonsIds = aPfrPersonIDs.SplitIntoChunksList(32);

      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        // OnlyActual corrections are requested for the given stream, period and template type,
        // with Guid.Empty as the document argument.
        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_man, aAccStreamID, aPeriodID, aTemplateTypeID, PeriodCorrectiosType.OnlyActual, Guid.Empty);

        Dictionary<Guid, GAASD_SubDoc> _dicPersons = new Dictionary<Guid, GAASD_SubDoc>();

        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          // A document without a main volume contributes nothing to the result.
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
            foreach (List<Guid> _list in _listPersonsIds)
            {
              // {0} in the statement receives this chunk's person-list condition and {1} the
              // database prefix of the document being read, so each chunk is queried in that
              // document's own database.
              string _sqlCond = SqlUtils.BelongsToListCondition("PFR_PERSON_ID", _list, " and ");

              const string cSqlPart = "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType from {1}[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID {0} and [SUBDOC_TYPE] = @SubDocType;";
              string _sql = cSqlPart.Fmt(_sqlCond, SqlUtils.SqlDbPrefix(_doc.DbNo));

              using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql))
              {
                _cmd
                  .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
                  .AddInputParam("@SubDocType", (int)aSubDocType, SqlDbType.Int);

                using (SqlDataReader _reader = _cmd
                  .ExecuteReader(CommandBehavior.SingleResult))
                {
                  while (_reader.Read())
                  {
                    Guid _personID = _reader.XGetGuid(1);
                    // First occurrence wins: neither a later document in BackwardDocs nor a later
                    // row of the same document replaces a person already recorded.
                    if (!_dicPersons.ContainsKey(_personID))
                    {
                      GAASD_SubDoc _subDoc = new GAASD_SubDoc()
                      {
                        SubDocID = _reader.XGetInt64(0),
                        DocID = _doc.DocID,
                        VolumeID = _nVolumeID,

                        PersonID = _personID,
                        SubDocType = _reader.XGetInt16(2)
                      };
                      _dicPersons.Add(_personID, _subDoc);
                    }
                  }
                }
              }
            }
          }
        }

        // One row per distinct person ID from the dictionary; SubDocType is cast to short to match
        // the SubdocType column declared above.
        foreach (GAASD_SubDoc _subDoc in _dicPersons.Values)
        {
          _result.AddRow(new object[] {
            _subDoc.SubDocID, _subDoc.PersonID, (short)_subDoc.SubDocType, _subDoc.DocID
          });
        }
      }
      return _result;
    }

    /// <summary>
    /// Reports whether a DSV order may be deleted by counting the cells in the document's main
    /// volume whose DsvOrderNumber value equals aOrderID; deletion is allowed only when that count
    /// is zero.
    /// </summary>
    public static void Efs2023_CanDeleteDsvOrder(IWcfQueryContext aCtx, Guid aDocID, string aDbName, string aOrderID, out bool rCanDelete, out int rEntriesCount)
    {
      // These defaults are what a caller gets when the document has no main volume: deletable with
      // zero entries.
      rCanDelete = true;
      rEntriesCount = 0;

      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, aDocID, aDbName, cStdPfrMainVolumeCode);
        if (_nVolumeID == 0)
          return;

        const string cSql =
          "SELECT count(*) AS aaa from {0}[dbo].[B2N_PFR_SUBDOC] AS s " +
            "INNER JOIN {0}[dbo].[B2N_PFR_CELL] AS c ON c.SUBDOC_ID = s.ID " +
          "WHERE s.[VOLUME_ID] = @VolumeID and c.[KEY] = @CellKey and c.[VALUE] = @OrderID; ";

        string _sql = cSql.Fmt(SqlUtils.SqlDbPrefix(aDbName));

        int _nRes = 0;

        using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql))
        {
          // The order ID goes through Denull and Left(1000) before it is bound as the
          // VarChar(1000) parameter, and the SQL compares it to the stored VALUE by plain
          // equality.
          _cmd
            .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
            .AddInputParam("@CellKey", (int)PfrKey.DsvOrderNumber, SqlDbType.Int)
            .AddInputParam("@OrderID", aOrderID.Denull().Left(1000), SqlDbType.VarChar, 1000);

          _cmd.QueryFirstOrDefault(out _nRes, 0);
        }
        // Example: three matching cells give rCanDelete false and rEntriesCount 3; none give true
        // and 0.
        rCanDelete = _nRes == 0;
        rEntriesCount = _nRes;
      }
    }

    /// <summary>
    /// Totals worker and employer sums per DSV order over the main volume's subdocuments whose
    /// DATA1 contains C. Returns null, not an empty list, when the document has no main volume.
    /// </summary>
    public static OiDataList<PfrEfsDsvOrderTotal> Efs2023_GetDsvOrdersTotalSums(IWcfQueryContext aCtx, Guid aDocID, string aDbName)
    {
      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, aDocID, aDbName, cStdPfrMainVolumeCode);
        if (_nVolumeID == 0)
          return null;

        // Only three cell keys are read, the order number and the two sums; their integer values
        // are inlined into the IN list by the Fmt call below.
        const string cSql =
          "SELECT c.[SUBDOC_ID], c.[KEY], c.[TABLE_NUM], c.[VALUE] from {0}[dbo].[B2N_PFR_SUBDOC] AS s " +
          "INNER JOIN {0}[dbo].[B2N_PFR_CELL] AS c ON c.SUBDOC_ID = s.ID " +
          "WHERE s.[VOLUME_ID] = @VolumeID and c.[KEY] in ({1}, {2}, {3}) and s.[DATA1] like '%C%'; ";

        string _sql = cSql.Fmt(
          SqlUtils.SqlDbPrefix(aDbName),
          ((int)PfrKey.DsvOrderNumber).StableToString(), ((int)Pfr6DsvRegistryKeys.cWorkerSum).StableToString(), ((int)Pfr6DsvRegistryKeys.cEmployerSum).StableToString()
          );

        Dictionary<long, IntDsvTotalSumItem> _dicTmp = new Dictionary<long, IntDsvTotalSumItem>();

        using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql))
        {
          _cmd.AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int);

          using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
          {
            while (_reader.Read())
            {
              long _subDocID = _reader.XGetInt64(0);
              PfrKey _key = (PfrKey)_reader.XGetInt32(1);
              int _table = _reader.XGetInt32(2);
              string _temp = _reader.XGetString(3);

              // Cells are grouped by subdocument and table number, because one subdocument may
              // hold several tables, each with its own order number and sums.
              long _key2 = BuildKeyForDsvOrdersTotalSums(_subDocID, _table);

              IntDsvTotalSumItem _item = _dicTmp.GetValueDef(_key2);
              if (_item == null)
              {
                _item = new IntDsvTotalSumItem();
                _dicTmp.Add(_key2, _item);
              }

              // The IN filter means only these three keys arrive here. Sum text that fails to
              // parse contributes 0 through the StableToDecimal default.
              if (_key == PfrKey.DsvOrderNumber)
                _item.OrderID = _temp;
              else if (_key == Pfr6DsvRegistryKeys.cWorkerSum)
                _item.WorkerSum = _temp.StableToDecimal(0.0m);
              else if (_key == Pfr6DsvRegistryKeys.cEmployerSum)
                _item.EmployearSum = _temp.StableToDecimal(0.0m);
            }
          }
        }

        Dictionary<string, PfrEfsDsvOrderTotal> _dics = new Dictionary<string, PfrEfsDsvOrderTotal>();

        foreach (IntDsvTotalSumItem _value in _dicTmp.Values)
        {
          // Groups with a missing or empty order number are skipped, so their sums are not counted
          // under any order.
          if (_value.OrderID.NotNullOrEmpty())
          {
            PfrEfsDsvOrderTotal _item = _dics.GetValueDef(_value.OrderID);
            if (_item == null)
            {
              _item = new PfrEfsDsvOrderTotal();
              _item.OrderID = _value.OrderID;
              _dics.Add(_item.OrderID, _item);
            }

            // Example: groups (subdoc 10, table 0) and (subdoc 11, table 2), both with order A and
            // worker sums 100 and 50, give one total for A with WorkerSum 150 and EntriesCount 2.
            _item.WorkerSum += _value.WorkerSum;
            _item.EmployerSum += _value.EmployearSum;
            _item.EntriesCount++;
          }
        }

        List<PfrEfsDsvOrderTotal> _listResult = _dics.Values.ToList();

        return new OiDataList<PfrEfsDsvOrderTotal>(_listResult);
      }
    }

    /// <summary>
    /// Packs a subdocument ID and a table number into one long dictionary key: the table number
    /// occupies the low 10 bits and the subdocument ID, masked to 54 bits, sits above it. Example:
    /// subdoc 5 and table 3 give 5 &lt;&lt; 10 | 3 = 5123. Keys stay distinct only while table
    /// numbers are within 0 to 1023 and subdocument IDs fit in 54 bits.
    /// </summary>
    private static long BuildKeyForDsvOrdersTotalSums(long aSubDocID, int aTableNum)
    {
      ulong _nResult = ((UInt64)(aSubDocID & 0x3fffffffffffff) << 10) << 0 | (((UInt64)aTableNum & 0x3ff) << 0);

      return (long)_nResult;
    }

    /// <summary>
    /// Lists, for one person in one accounting stream, the highest-correction subdocument of each
    /// period, instance number and form type among B2DocForms.Efs1 and B2DocForms.EfTd documents.
    /// </summary>
    public static OiDataList<PfrTdRegistrySubDoc> Efs2023_GetSubdocsForTdRegistry(
      IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPfrPersonID)
    {
      // This statement has no database prefix, so documents, volumes and subdocuments are read
      // from the connection's own database; only subdocuments whose DATA1 starts with A are
      // returned.
      string _sql =
        "select doc.[ID] AS DOC_ID, doc.DOC_TYPE_ID, doc.DOC_FORM_ID, doc.REPORT_PERIOD_ID," +
          "doc.[STATUS] AS DOC_STATUS, doc.INSTANCE_NUMBER, doc.CORRECTION_NUMBER, doc.DB_NO, " +
          "sd.[ID] as SUBDOC_ID, sd.SUBDOC_TYPE, sd.PFR_PERSON_ID " +
        "from ([dbo].[B2N_DOCUMENT] AS doc " +
          "inner join [dbo].[B2N_PFR_VOLUME] AS vol ON vol.DOC_ID = doc.[ID] and vol.[CODE] = '" + cStdPfrMainVolumeCode + "') " +
          "inner join [dbo].[B2N_PFR_SUBDOC] AS sd ON sd.VOLUME_ID = vol.[ID] and sd.PFR_PERSON_ID = @PfrPersonID" +
        " where doc.REPORT_STREAM_ID = @AccStreamID and doc.DOC_TYPE_ID in ( " + B2DocForms.Efs1.Type_Guid.ToSqlConst() +
          ", " + B2DocForms.EfTd.Type_Guid.ToSqlConst() +" ) and sd.DATA1 like 'A%' ";

      Dictionary<string, PfrTdRegistrySubDoc> _dicTemp = new Dictionary<string, PfrTdRegistrySubDoc>();

      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql)
          .AddInputParam("@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier)
          .AddInputParam("@AccStreamID", aAccStreamID, SqlDbType.UniqueIdentifier)
          )
        {
          SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult);
          while (_reader.Read())
          {
            var _nDocID = _reader.XGetGuid(0);
            var _nTypeID = _reader.XGetGuid(1);
            var _nFormID = _reader.XGetGuid(2);
            var _nPeriodID = _reader.XGetGuid(3);
            var _nStatus = _reader.XGetInt16(4);
            var _nInstanceNum = _reader.XGetInt32(5);
            var _nCorrectionNum = _reader.XGetInt32(6);
            var _nDbName = _reader.XGetString(7);

            var _nSubDocID = _reader.XGetInt64(8);
            var _nSubDocType = (PfrSubDocType) _reader.XGetInt16(9);
            var _nSubDocPfrPersonID = _reader.XGetGuid(10);

            // Rows with an empty document, period or type ID, a zero subdocument ID or a different
            // person are skipped before grouping.
            if (_nDocID.NotEmpty() && _nSubDocPfrPersonID == aPfrPersonID && _nSubDocID != 0 && _nPeriodID.NotEmpty() && _nTypeID.NotEmpty())
            {
              // Only the worker and additional EFS-1 entry subdocument types are kept; other types
              // in the same volume are ignored.
              if (_nSubDocType == PfrSubDocType.Efs1Entry_Worker || _nSubDocType == PfrSubDocType.Efs1Entry_Additional)
              {
                // The key joins period, instance number and type ID, for example P|1|T. Correction
                // number is not part of it, so the corrections of one report share a single entry.
                string _key = _nPeriodID + "|" + _nInstanceNum.SafeToString() + "|" + _nTypeID;

                PfrTdRegistrySubDoc _item = _dicTemp.GetValueDef(_key);
                if (_item == null)
                {
                  _item = new PfrTdRegistrySubDoc();
                  _dicTemp.Add(_key, _item);
                }
                else
                {
                  // Keeps the row with the highest correction number; on a tie the row read first
                  // stays. Example: rows with correction 0, then 2, then 1 leave the correction-2
                  // row.
                  if (_item.CorrectionNum >= _nCorrectionNum)
                    continue;
                }

                _item.DocID = _nDocID;
                _item.TypeID = _nTypeID;
                _item.FormID = _nFormID;
                _item.PeriodID = _nPeriodID;
                _item.Status = _nStatus;
                _item.InstanceNum = _nInstanceNum;
                _item.CorrectionNum = _nCorrectionNum;
                _item.DbName = _nDbName;

                _item.SubDocID = _nSubDocID;
                _item.SubDocType = _nSubDocType;
                _item.PfrPersonID = _nSubDocPfrPersonID;
              }
            }
          }
          _reader.Close();
        }
      }

      // One item per period, instance and type, in dictionary enumeration order.
      OiDataList<PfrTdRegistrySubDoc> _result = new OiDataList<PfrTdRegistrySubDoc>(_dicTemp.Values);

      return _result;
    }

    /// <summary>
    /// Returns the highest sheet number among original Ndfl2Data2015 subdocuments of a volume given
    /// directly by ID, with 0 passed as the default result.
    /// </summary>
    public static int Ndfl2015_GetMaxSheetNum(IWcfQueryContext aCtx, string aDbName, int aVolumeID)
    {
      // The prefix points the query at the database named by aDbName, where the volume lives.
      string _sqlDb = SqlUtils.SqlDbPrefix(aDbName);

      string _sql =
        "select max ([NUM]) as x from " + _sqlDb + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [SUBDOC_TYPE] = " +
          ((int)PfrSubDocType.Ndfl2Data2015).StableToString() + " and " +
            " [CORRTYPE] = " + ((int)PfrSubDocCorrType.Original).StableToString() + "; ";

      using (IOiDbManager _man = aCtx.GetDbManager())
      {
        using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql)
          .AddInputParam("@VolumeID", aVolumeID, SqlDbType.Int)
          )
        {
          return _cmd.QueryFirstOrDefault(0);
        }
      }
    }

    /// <summary>
    /// Returns one row per Ndfl2Data2015 subdocument in the document's main volume: IDs, name
    /// parts, correction type, sheet number and the Inn, BirthDate, PCertType, PSeries, PNumber and
    /// PaymentFlag cells, each read through CellSubQuery.
    /// </summary>
    public static OiDataTable Ndfl2015_GetMergePersonsInfos(IWcfQueryContext aCtx, Guid aDocID)
    {
      OiDataTable _result = new OiDataTable(new object[] {
        "ID", typeof(long),
        "PersonID", typeof(Guid?),
        "SubdocType", typeof(short),
        "Surname", typeof(string),
        "Name", typeof(string),
        "Patronymic", typeof(string),
        "CorrNum", typeof(short?),
        "SheetNum", typeof(int?),
        "Inn", typeof(string),
        "BirthDate", typeof(string),
        "PCertType", typeof(string),
        "PSeries", typeof(string),
        "PNumber", typeof(string),
        "PaymentFlag", typeof(string)
      });

      using (var _iMan = aCtx.GetDbManager())
      {
        // An unknown document, or one without a main volume, returns the empty table with its
        // columns already declared.
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_iMan, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return _result;

        string _sDb = _shortInfo.DbNum;
        int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, aDocID, _sDb, cStdPfrMainVolumeCode);
        if (_nVolumeID == 0)
          return _result;

        // The fourteen selected columns are listed in the same order as the fourteen columns
        // declared above, which AddRow(_reader) is filled from; keep the two lists aligned when
        // editing either.
        string _sql =
          "SELECT " +
            "a.[ID], a.[PFR_PERSON_ID], a.[SUBDOC_TYPE], " +
            "a.[SURNAME], a.[NAME], a.[PATRONYMIC], " +
            "a.[CorrType] AS CorrNum, a.[Num] AS SheetNum, " +
            CellSubQuery(PfrKey.Inn, "Inn", _sDb, "a", "ID") + ", " +
            CellSubQuery(PfrKey.BirthDate, "BirthDate", _sDb, "a", "ID") + ", " +
            CellSubQuery(PfrKey.PCertType, "PCertType", _sDb, "a", "ID") + ", " +
            CellSubQuery(PfrKey.PSeries, "PSeries", _sDb, "a", "ID") + ", " +
            CellSubQuery(PfrKey.PNumber, "PNumber", _sDb, "a", "ID") + ", " +
            CellSubQuery(PfrKey.PaymentFlag, "PaymentFlag", _sDb, "a", "ID") +
          " FROM " + SqlUtils.SqlDbPrefix(_sDb) + "[dbo].[B2N_PFR_SUBDOC] as a where a.[VOLUME_ID] = @VolumeID and a.[SUBDOC_TYPE] = @SubDocType;";

        using (SqlCommand _cmd = _iMan.CreateTextSqlCommand(_sql)
          .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
          .AddInputParam("@SubDocType", ((int)PfrSubDocType.Ndfl2Data2015), SqlDbType.Int)
          )
        {
          using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
          {
            while (_reader.Read())
            {
              _result.AddRow(_reader);
            }
          }
        }
      }

      return _result;
    }


    /// <summary>
    /// The 2021 entry points pass a one-element type list to the shared Int helpers; the 2022 and
    /// 2024 variants further down reuse the same helpers with their own lists.
    /// </summary>
    public static int Ndfl2021_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
    {
      return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2021DataSubDocTypes);
    }

    /// <summary>
    /// Subdocument type lists for each NDFL year; the helpers take a list because their SQL filters
    /// are built with BelongsToListCondition.
    /// </summary>
    private static readonly int[] cNdfl2021DataSubDocTypes = new int[] { (int)PfrSubDocType.Ndfl6Data2021 };
    private static readonly int[] cNdfl2022DataSubDocTypes = new int[] { (int)PfrSubDocType.Ndfl6Data2022 };
    private static readonly int[] cNdfl2024DataSubDocTypes = new int[] { (int)PfrSubDocType.Ndfl6Data2024 };

    /// <summary>
    /// Finds the highest sheet number of original subdocuments of the given types across the
    /// document's CurrentAndPrevious correction chain. Returns 0 when the document is unknown or no
    /// document in the chain has such subdocuments.
    /// </summary>
    private static int IntNdfl2021_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
    {
      int _nResult = 0;
      using (var _iMan = aCtx.GetDbManager())
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_iMan, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return 0;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_iMan, _shortInfo.AccStreamID, _shortInfo.PeriodID, _shortInfo.TemplateTypeID, PeriodCorrectiosType.CurrentAndPrevious, aDocID);

        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
            string _sql =
              "select max ([NUM]) as x from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and " +
              SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes) +
                " and [CORRTYPE] = " + ((int)PfrSubDocCorrType.Original).StableToString() + "; ";

            using (SqlCommand _cmd = _iMan.CreateTextSqlCommand(_sql)
              .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
              )
            {
              // Each document's maximum is folded into the running result, so documents without a
              // volume or matching rows leave it unchanged. Example: maxima 4, 0 and 7 give 7.
              _nResult = Math.Max(_nResult, _cmd.QueryFirstOrDefault(0));
            }
          }
        }
      }

      return _nResult;
    }

    public static void Ndfl2021_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID,
      out int rSheetNum, out int rCorrectionNum)
    {
      IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2021DataSubDocTypes,
        out rSheetNum, out rCorrectionNum);
    }

    /// <summary>
    /// Looks up a person's sheet number and correction number from the first document of the
    /// CorrectingAndPrevious chain whose main volume holds a subdocument of the given types for
    /// that person; both outputs stay 0 when none does.
    /// </summary>
    private static void IntNdfl2021_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID, IReadOnlyList<int> aSubDocTypes,
      out int rSheetNum, out int rCorrectionNum)
    {
      rSheetNum = 0;
      rCorrectionNum = 0;
      using (var _iMan = aCtx.GetDbManager())
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_iMan, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_iMan, _shortInfo.AccStreamID, _shortInfo.PeriodID, _shortInfo.TemplateTypeID, PeriodCorrectiosType.CorrectingAndPrevious, aDocID);

        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
            string _sql =
              "select [NUM] as x1, [CORRTYPE] as x2, [ID] as x3 from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeId and [PFR_PERSON_ID] = @PfrPersonID and " +
                SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes) +
              "; ";

            using (SqlCommand _cmd = _iMan.CreateTextSqlCommand(_sql)
              .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
              .AddInputParam("@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier)
              )
            {
              int _nSheetNum;
              byte _nCorrectionType;
              long _nSubDocID;
              // Only the first returned row is read; a subdocument ID of 0, the default, means
              // this document has no subdocument for the person and the search moves on.
              _cmd.QueryFirstOrDefault(out _nSheetNum, out _nCorrectionType, out _nSubDocID, 0, (byte)0, 0L);
              if (_nSubDocID != 0L)
              {
                // The sheet number is taken from the found subdocument whatever its correction
                // type.
                rSheetNum = _nSheetNum;
                switch (_nCorrectionType)
                {
                  // Initial maps to correction 1, Canceling to 0, and Adjusting to one more than
                  // the value stored in the subdocument's NdflCorrectionNumber cell; any other
                  // type leaves rCorrectionNum at 0.
                  case PfrSubDocCorrTypeEx.Initial:
                    rCorrectionNum = 1;
                    break;

                  case PfrSubDocCorrTypeEx.Adjusting:
                    string _sql2 = "select [VALUE] as x from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocID and [KEY] = " + ((int)PfrKey.NdflCorrectionNumber).StableToString() + " and [TABLE_NUM] = 0 and [LINE_NUM] = 0; ";

                    using (SqlCommand _cmd2 = _iMan.CreateTextSqlCommand(_sql2)
                      .AddInputParam("@SubDocID", _nSubDocID, SqlDbType.BigInt)
                      )
                    {
                      String _correctionNum = _cmd2.QueryFirstOrDefault<String>(null);
                      // Example: a stored value of 2 gives 3; a missing or unparseable value
                      // counts as 0 and gives 1.
                      rCorrectionNum = 1 + _correctionNum.StableToInt(0);
                    }
                    break;

                  case PfrSubDocCorrTypeEx.Canceling:
                    rCorrectionNum = 0;
                    break;
                }
                // The first matching document ends the search, so the order of BackwardDocs
                // decides which correction is reported.
                return;
              }
            }
          }
        }
      }
      return;
    }


    public static OiDataTable Ndfl2021_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return IntNdfl2021_GetAllActualSubDocs(aCtx, aDocID, aSortByFio, cNdfl2021DataSubDocTypes);
    }

    /// <summary>
    /// Builds one current subdocument per person across the document's CurrentAndPrevious
    /// correction chain, drops canceled ones, and returns document, database and sheet number for
    /// each, optionally sorted by name.
    /// </summary>
    private static OiDataTable IntNdfl2021_GetAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio, IReadOnlyList<int> aSubDocTypes)
    {
      OiDataTable _result = new OiDataTable(new object[] {
        "ID", typeof(long),
        "PersonID", typeof(Guid?),
        "SubdocType", typeof(short),
        "DocID", typeof(Guid),
        "DbNum", typeof(string),
        "SheetNum", typeof(int?)        
      });

      // The manager is disposed in finally, so the early return below also releases it.
      IOiDbManager _man = aCtx.GetDbManager();
      try
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_man, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return _result;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_man, _shortInfo.AccStreamID, _shortInfo.PeriodID, _shortInfo.TemplateTypeID, PeriodCorrectiosType.CurrentAndPrevious, aDocID);

        Dictionary<Guid, GRAASD_SubDoc> _dicPersons = new Dictionary<Guid, GRAASD_SubDoc>();
        GRAASD_SubDoc _prevSubDoc = null;
        Guid _personID;
        int _corrType;

        // With a single document in the chain nothing is merged: every row is kept, including rows
        // without a person and repeated persons.
        bool _loadAll = _corrections.BackwardDocs.Count == 1;

        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
              string _sql =
                "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [SURNAME], [NAME], [PATRONYMIC], [CORRTYPE], [NUM] from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and " +
                  SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes) +
                "; ";

              using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql)
                .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
                )
              {
                using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
                {
                  while (_reader.Read())
                  {
                    _personID = _reader.XGetGuid(1);
                    // Correction types are read from CORRTYPE only for documents whose
                    // IsCorrection() is true, with Denull applied to a null value; rows of other
                    // documents are treated as Initial whatever CORRTYPE holds.
                    if (_doc.IsCorrection())
                      _corrType = _reader.XGetByteOrNull(6).Denull();
                    else
                      _corrType = PfrSubDocCorrTypeEx.Initial;

                    if (_loadAll)
                    {
                      // A fresh random key is used for a row without a person and for a person
                      // already seen, so such rows are added instead of overwriting an entry or
                      // throwing on a duplicate key.
                      Guid _personIDclever = _personID;
                      if (_personIDclever.IsEmpty())
                        _personIDclever = Guid.NewGuid();
                      if (_dicPersons.ContainsKey(_personIDclever))
                        _personIDclever = Guid.NewGuid();
                      _dicPersons.Add(_personIDclever, new GRAASD_SubDoc()
                      {
                        SubDocID = _reader.XGetInt64(0),
                        DocID = _doc.DocID,
                        DbNo = _doc.DbNo,
                        PersonID = _personID,
                        SubDocType = _reader.XGetInt16(2),
                        Surname = _reader.XGetString(3),
                        Name = _reader.XGetString(4),
                        Patronymic = _reader.XGetString(5),
                        CorrType = _corrType,
                        Num = _reader.XGetInt32OrNull(7)
                      });
                      continue;
                    }

                    // In a multi-document chain, rows without a person are skipped and the first
                    // row per person wins, following BackwardDocs order.
                    if (_personID.NotEmpty())
                    {
                      _prevSubDoc = _dicPersons.GetValueDef(_personID);
                      if (_prevSubDoc == null)
                      {
                        _dicPersons.Add(_personID, new GRAASD_SubDoc()
                        {
                          SubDocID = _reader.XGetInt64(0),
                          DocID = _doc.DocID,
                          DbNo = _doc.DbNo,
                          PersonID = _personID,
                          SubDocType = _reader.XGetInt16(2),
                          Surname = _reader.XGetString(3),
                          Name = _reader.XGetString(4),
                          Patronymic = _reader.XGetString(5),
                          CorrType = _corrType,
                          Num = _reader.XGetInt32OrNull(7)
                        });
                      }
                      else
                      {
                        // The one exception: when the kept entry came from this same document and
                        // was a canceling row, an Initial row for the same person replaces its
                        // data. DocID and DbNo need no update because the document is the same.
                        if (_prevSubDoc.DocID == _doc.DocID && _corrType == PfrSubDocCorrTypeEx.Initial && _prevSubDoc.CorrType == PfrSubDocCorrTypeEx.Canceling)
                        {
                          _prevSubDoc.SubDocID = _reader.XGetInt64(0);
                          _prevSubDoc.SubDocType = _reader.XGetInt16(2);
                          _prevSubDoc.Surname = _reader.XGetString(3);
                          _prevSubDoc.Name = _reader.XGetString(4);
                          _prevSubDoc.Patronymic = _reader.XGetString(5);
                          _prevSubDoc.CorrType = _corrType;
                          _prevSubDoc.Num = _reader.XGetInt32OrNull(7);
                        }
                      }
                    }
                  }
                }
              }
            }
          }

        List<GRAASD_SubDoc> _list;
        if (aSortByFio)
        {
          // Canceling entries are removed before output in both branches; FioSorter orders by
          // surname, name and patronymic, then subdocument ID.
          _list = _dicPersons.Values.Where(x => !x.IsCancelling()).ToList();
          _list.Sort(
            (x, y) => GRAASD_SubDoc.FioSorter(x, y)
            );
          foreach (GRAASD_SubDoc _subDoc in _list)
          {
            _result.AddRow(new object[] {
            _subDoc.SubDocID, _subDoc.PersonID, (short)_subDoc.SubDocType, _subDoc.DocID, _subDoc.DbNo, _subDoc.Num
          });
          }
        }
        else
        {
          // Without sorting, rows follow dictionary enumeration order.
          foreach (GRAASD_SubDoc _subDoc in _dicPersons.Values.Where(x => !x.IsCancelling()))
          {
            _result.AddRow(new object[] 
            {
              _subDoc.SubDocID, _subDoc.PersonID, (short)_subDoc.SubDocType, _subDoc.DocID, _subDoc.DbNo, _subDoc.Num
            });
          }
        }
      }
      finally
      {
        _man.Dispose();
      }
      return _result;
    }

    /// <summary>
    /// Per-person record kept by GetAllActualSubDocs_InPeriodForPersons until its rows are emitted.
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
    /// Accumulator for one subdocument table in Efs2023_GetDsvOrdersTotalSums, holding the order
    /// number and the two parsed sums found in that table.
    /// </summary>
    private class IntDsvTotalSumItem
    {
      public string OrderID;
      public decimal WorkerSum;
      public decimal EmployearSum;
    }

    public static PfrNdfl2021CheckSubdocsCollisionsResult Ndfl2021_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID)
    {
      return IntNdfl2021_CheckForSubdocsCollisions(aCtx, aDocID, cNdfl2021DataSubDocTypes);
    }

    /// <summary>
    /// Scans each document of the correction chain for subdocuments of the given types and reports,
    /// separately for the current document and the earlier ones, whether any lack a person link and
    /// whether any person appears twice.
    /// </summary>
    private static PfrNdfl2021CheckSubdocsCollisionsResult IntNdfl2021_CheckForSubdocsCollisions(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
    {
      PfrNdfl2021CheckSubdocsCollisionsResult _result = new PfrNdfl2021CheckSubdocsCollisionsResult();

      using (var _iMan = aCtx.GetDbManager())
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_iMan, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return _result;
        
        // The correction number is filled in even if no volume is found afterwards.
        _result.CorrectionNum = _shortInfo.CorrectionNumber;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_iMan, _shortInfo.AccStreamID, _shortInfo.PeriodID, _shortInfo.TemplateTypeID, PeriodCorrectiosType.CurrentAndPrevious, aDocID);

        // The set is cleared for each document, so a person present once in each of two documents
        // is not a duplicate; only repeats within one document count.
        HashSet<Guid> _hs = new HashSet<Guid>();
        bool _isCurrentDoc = true;
        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          // The current document is recognized by its ID; every other document in BackwardDocs
          // counts as previous.
          _isCurrentDoc = _doc.DocID == aDocID;

          _hs.Clear();

          int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {             
            string _sql =
              "select [ID], [PFR_PERSON_ID] as PersonID from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and " +
                SqlUtils.BelongsToListCondition("[SUBDOC_TYPE]", aSubDocTypes) +
              "; ";

            using (SqlCommand _cmd = _iMan.CreateTextSqlCommand(_sql)
              .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
              )
            {
              using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
              {
                while (_reader.Read())
                {
                  var _personID = _reader.XGetGuid(1);
                  // Flags are only ever raised, never cleared, so one hit anywhere is enough.
                  // Example: an empty person ID in an earlier document sets
                  // HasNonLinkedInPrevious.
                  if (_personID.IsEmpty())
                  {
                    if (_isCurrentDoc)
                      _result.HasNonLinkedInCurrent = true;
                    else
                      _result.HasNonLinkedInPrevious = true;
                  }
                  else if (!_hs.Add(_personID))
                  {
                    if (_isCurrentDoc)
                      _result.HasDuplicatesInCurrent = true;
                    else
                      _result.HasDuplicatesInPrevious = true;
                  }
                }
              }
            }
          }
        }

      } // using _iMan = aCtx.GetDbManager()
      return _result;
    }

    public static int Ndfl2022_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
    {
      return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2022DataSubDocTypes);
    }

    public static void Ndfl2022_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID,
      out int rSheetNum, out int rCorrectionNum)
    {
      IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2022DataSubDocTypes,
        out rSheetNum, out rCorrectionNum);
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
    /// Returns the persons among the document's subdocuments of the given types who also have a
    /// subdocument in a volume of a ForwardDocs document of the chain, one PersonID row each.
    /// </summary>
    private static OiDataTable IntNdfl2022_GetInfoForReestr(IWcfQueryContext aCtx, Guid aDocID, IReadOnlyList<int> aSubDocTypes)
    {
      string _cond = null;
      OiDataTable _result = new OiDataTable(new object[] {
        "PersonID", typeof(Guid),         
      });

      using (var _iMan = aCtx.GetDbManager())
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_iMan, aDocID);
        // The document's own main volume is located first; without it the result is empty.
        int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, _shortInfo.DocID, _shortInfo.DbNum, cStdPfrMainVolumeCode);
        if (_nVolumeID == 0)
          return _result;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_iMan, _shortInfo.AccStreamID, _shortInfo.PeriodID, _shortInfo.TemplateTypeID, PeriodCorrectiosType.ForwardOnly, aDocID);

        {
          List<int> _l = new List<int>();
          if (_corrections.ForwardDocs.NotNullOrEmpty())
            foreach (DocCorrectionInfo _doc in _corrections.ForwardDocs)
            {
              // Forward volumes are looked up with a null database name; their IDs form the list
              // condition used by the exists subquery.
              int _nForwardVoulumeID = PfrDocQueries.SrvFindVolume(_iMan, _doc.DocID, null, cStdPfrMainVolumeCode);
              if (_nForwardVoulumeID != 0)
                _l.Add(_nForwardVoulumeID);
            }

          // Не будет отчета - не будет и НДФЛ-2 для уточнения - ошибки быть не должно.
          if (_l.IsNullOrEmpty())
            return _result;

          if (_l.NotNullOrEmpty())
          {
            _cond = SqlUtils.BelongsToListCondition("n.[VOLUME_ID]", _l, "");
          }
        }


        // IsAdjusted is 1 when the person ID is non-null, differs from the literal zero GUID, and
        // some subdocument in a forward volume carries the same person ID. The outer table uses
        // the document's database prefix; the subquery table has none.
        string _sql =
          "select p.[ID], p.[PFR_PERSON_ID] as PersonID, " +
            (_cond.NotNullOrEmpty() ? 
              "(case when (p.[PFR_PERSON_ID] is not null) AND (p.[PFR_PERSON_ID] != '00000000-0000-0000-0000-000000000000') AND exists (select top 1 n.ID from [dbo].[B2N_PFR_SUBDOC] AS n where (" + _cond + ") and n.[PFR_PERSON_ID] = p.[PFR_PERSON_ID] ) then 1 else 0 end) AS IsAdjusted "
              : "0 AS IsAdjusted "
            ) +
          "from " + SqlUtils.SqlDbPrefix(_shortInfo.DbNum) + "[dbo].[B2N_PFR_SUBDOC] AS p where p.[VOLUME_ID] = @VolumeID and " +
          SqlUtils.BelongsToListCondition("p.[SUBDOC_TYPE]", aSubDocTypes) +
          "; ";

        using (SqlCommand _cmd = _iMan.CreateTextSqlCommand(_sql)
          .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
          )
        {
          using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
          {
            while (_reader.Read())
            {
              var _personID = _reader.XGetGuid(1);
              // A null IsAdjusted reads as 0; only rows with a non-zero value make it into the
              // result.
              var _nCheckResult = _reader.XGetInt32(2, 0);
              bool _isAdjusted = (_nCheckResult != 0);
              if (_isAdjusted)
              {
                _result.AddRow(new object[] { _personID });
              }
            }
          }
        }
      } // using _iMan = aCtx.GetDbManager()
      return _result;
    }

    /// <summary>
    /// Sums a person's past RSV 2017 amounts over the periods of the year's corrections info,
    /// grouped by code for the main and additional sections. A code of * takes every code, a
    /// specific code only that code, and a null or empty code skips that section and leaves its
    /// result array unset.
    /// </summary>
    public static PfrRsvPersonPastSums Rsv2017_CalcPersonPastSums(IWcfQueryContext aCtx, 
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode, 
      YearDocCorrections aCachedCorrectionsInfo)
    {
      PfrRsvPersonPastSums _result = new PfrRsvPersonPastSums();

      bool _b1 = aMainCode.NotNullOrEmpty();
      bool _b2 = aAddCode.NotNullOrEmpty();
      bool _all1 = aMainCode == "*";
      bool _all2 = aAddCode == "*";

      List<PfrRsvPersonPastSums.TMainItem> _list1 = new List<PfrRsvPersonPastSums.TMainItem>();
      List<PfrRsvPersonPastSums.TAddItem> _list2 = new List<PfrRsvPersonPastSums.TAddItem>();

      // Corrections info already loaded by the caller is reused; otherwise it is fetched for the
      // stream, period and RSV form type.
      if (aCachedCorrectionsInfo == null)
        aCachedCorrectionsInfo = DocQueries.GetYearCorrections(aCtx, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, false, false);

      // A specific code is seeded with a zero item, so the result contains that code even when no
      // subdocument has it.
      if (_b1 && !_all1)
        _list1.Add(new PfrRsvPersonPastSums.TMainItem() { Code = aMainCode });

      if (_b2 && !_all2)
        _list2.Add(new PfrRsvPersonPastSums.TAddItem() { Code = aAddCode });

      using (var _iMan = aCtx.GetDbManager())
      {
        // For each period, only the first document in BackwardDocs holding an RsvData2017
        // subdocument for the person is read; both break statements leave only this inner loop and
        // go on to the next period.
        foreach (var _yearItem in aCachedCorrectionsInfo.Periods)
          foreach (var _docItem in _yearItem.BackwardDocs)
            {
              int _nVolumeID = PfrDocQueries.SrvFindVolume(_iMan, _docItem.DocID, _docItem.DbNo, cStdPfrMainVolumeCode);
              if (_nVolumeID != 0)
              {
                long _nSubDocID = PfrDocQueries.SrvGetFirstSubdocWithPersonAndType(_iMan, _docItem.DbNo, _nVolumeID, aPfrPersonID, PfrSubDocType.RsvData2017);
                if (_nSubDocID != 0)
                {
                  SubDocContent _content = SubDocContent.LoadSubDoc(_iMan, _docItem.DbNo, _nSubDocID, false, true);
                  if (_b1)
                    Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(_content, _all1, aMainCode, _list1);
                  if (!_b2)
                    break;
                  Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(_content, _all2, aAddCode, _list2);
                  break;
                }
              }
            }
      }

      if (_b1)
        _result.MainItems = _list1.ToArray();
      if (_b2)
        _result.AddItems = _list2.ToArray();

      return _result;
    }

    /// <summary>
    /// Linear search by code; a missing code gets a new zero item appended, so each code appears
    /// once in the list.
    /// </summary>
    private static PfrRsvPersonPastSums.TMainItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TMainItem> aItems, string aCode)
    {
      PfrRsvPersonPastSums.TMainItem _item = aItems.Find(x => x.Code == aCode);
      if (_item == null)
      {
        _item = new PfrRsvPersonPastSums.TMainItem() { Code = aCode };
        aItems.Add(_item);
      }

      return _item;
    }

    /// <summary>
    /// Same find-or-add as above, for the additional-section items.
    /// </summary>
    private static PfrRsvPersonPastSums.TAddItem Rsv2017_CalcPersonPastSums_FindOrCreate(List<PfrRsvPersonPastSums.TAddItem> aItems, string aCode)
    {
      PfrRsvPersonPastSums.TAddItem _item = aItems.Find(x => x.Code == aCode);
      if (_item == null)
      {
        _item = new PfrRsvPersonPastSums.TAddItem() { Code = aCode };
        aItems.Add(_item);
      }

      return _item;
    }

    /// <summary>
    /// Adds one subdocument's main-section rows to aResult. The row count is the RsvSpravB1_Count
    /// cell at index 0; each total sums three consecutive PfrKey values at row t: Fees from the
    /// custom fees base to +2, Base from RsvSpravB1_1_Base to +2, CivilBase from +3 to +5, Tax from
    /// RsvSpravB1_1_Tax to +2.
    /// </summary>
    private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForMain(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TMainItem> aResult)
    {
      const PfrKey cKeyBase = PfrKey.RsvSpravB1_1_Base;
      const PfrKey cKeyTax = PfrKey.RsvSpravB1_1_Tax;
      const PfrKey cCustomKeyFeesBase = PfrKey.Custom_RsvSpravB1_1_FeesBase; // 3 ключа для оплат

      int _countt = aSubDoc.Cells.GetInt(PfrKey.RsvSpravB1_Count, 0);
      // Example: a count of 2 with codes X and Y and aSpecificCode X adds only row 0, into the X
      // item.
      for (int t = 0; t < _countt; t++)
      {
        string _temp = aSubDoc.Cells.GetString(PfrKey.RsvSpravB1_Code, t);

        bool _b;
        if (aAllCodes)
          _b = true;
        else
          _b = _temp == aSpecificCode;

        if (_b)
        {
          var _item = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, _temp);

          _item.Fees +=
            aSubDoc.Cells.GetMoney(cCustomKeyFeesBase, t) +
            aSubDoc.Cells.GetMoney(cCustomKeyFeesBase + 1, t) +
            aSubDoc.Cells.GetMoney(cCustomKeyFeesBase + 2, t);

          _item.Base +=
            aSubDoc.Cells.GetMoney(cKeyBase, t) +
            aSubDoc.Cells.GetMoney(cKeyBase + 1, t) +
            aSubDoc.Cells.GetMoney(cKeyBase + 2, t);

          _item.CivilBase +=
            aSubDoc.Cells.GetMoney(cKeyBase + 3, t) +
            aSubDoc.Cells.GetMoney(cKeyBase + 4, t) +
            aSubDoc.Cells.GetMoney(cKeyBase + 5, t);

          _item.Tax +=
            aSubDoc.Cells.GetMoney(cKeyTax, t) +
            aSubDoc.Cells.GetMoney(cKeyTax + 1, t) +
            aSubDoc.Cells.GetMoney(cKeyTax + 2, t);
        }
      }
    }

    /// <summary>
    /// Same pattern for the additional section: the count comes from RsvSpravB1_2_Count, each row
    /// has a code, and Fees and Tax each sum three consecutive keys.
    /// </summary>
    private static void Rsv2017_CalcPersonPastSums_ProcessSubDocForAdd(SubDocContent aSubDoc, bool aAllCodes, string aSpecificCode, List<PfrRsvPersonPastSums.TAddItem> aResult)
    {
      const PfrKey cKeyFees = PfrKey.RsvSpravB1_2_Fees;
      const PfrKey cKeyTax = PfrKey.RsvSpravB1_2_Tax;

      int _countt = aSubDoc.Cells.GetInt(PfrKey.RsvSpravB1_2_Count, 0);
      for (int t = 0; t < _countt; t++)
      {
        string _temp = aSubDoc.Cells.GetString(PfrKey.RsvSpravB1_2_Code, t);

        bool _b;

        if (aAllCodes)
          _b = true;
        else
          _b = _temp == aSpecificCode;

        if (_b)
        {
          var _item = Rsv2017_CalcPersonPastSums_FindOrCreate(aResult, _temp);

          _item.Fees +=
            aSubDoc.Cells.GetMoney(cKeyFees, t) +
            aSubDoc.Cells.GetMoney(cKeyFees + 1, t) +
            aSubDoc.Cells.GetMoney(cKeyFees + 2, t);

          _item.Tax +=
            aSubDoc.Cells.GetMoney(cKeyTax, t) +
            aSubDoc.Cells.GetMoney(cKeyTax + 1, t) +
            aSubDoc.Cells.GetMoney(cKeyTax + 2, t);
        }
      }
    }

    /// <summary>
    /// Chooses the sheet number and correction number for a person's RSV 2017 subdocument in a new
    /// or correcting document, and for corrections records which earlier subdocument the numbers
    /// came from.
    /// </summary>
    public static PfrRsvSheetAndCorrNumInfo Rsv2017_GetNewSheetAndCorrNum(IWcfQueryContext aCtx, 
      Guid aAccStreamID, Guid aPeriodID, Guid aDocID, string aDbName, bool aIsCorrectingDoc,
      Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      PfrRsvSheetAndCorrNumInfo _result = new PfrRsvSheetAndCorrNumInfo();

      string _sql = null;

      IOiDbManager _man = aCtx.GetDbManager();
      try
      {
        // For a non-correcting document the answer is the next free sheet number within that
        // document, with CorrNum left at its default.
        if (!aIsCorrectingDoc)
        {
          _result.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(_man, aDocID, aDbName);

          return _result;
        }

        // Without cached info, CorrectingAndPrevious corrections of the RSV form are loaded for
        // this document.
        if (aCachedCorrectionsInfo == null)
          aCachedCorrectionsInfo =  DocQueries.SrvGetPeriodCorrections(_man, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.CorrectingAndPrevious, aDocID);

        // If the chain holds no document besides this one, nothing can be inherited and the next
        // free sheet number is used.
        if (aCachedCorrectionsInfo.BackwardDocs.Count(x => x.DocID != aDocID) == 0)
        {
          _result.SheetNum = 1 + Rsv2017_GetMaxSheetNumInDocument(_man, aDocID, aDbName);
          return _result;
        }

        bool _isFounded = false;

        foreach (DocCorrectionInfo _doc in aCachedCorrectionsInfo.BackwardDocs)
        {
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
            // The constant 1 column shows a row was found, because the defaults passed to
            // QueryFirstOrDefault leave it 0 otherwise; DATA1 is parsed below as the correction
            // number.
            _sql =
              "select top 1 1 as x, s.[ID], s.[NUM], s.[DATA1] from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] s where s.[VOLUME_ID] = @VolumeID and s.[PFR_PERSON_ID] = @PfrPersonID and s.[SUBDOC_TYPE] = @SubDocType ";

            int _founded = 0;
            int _num = 0;
            string _data = null;

            long _subDocID = 0;

            using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql)
              .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
              .AddInputParam("@PfrPersonID", aPfrPersonID, SqlDbType.UniqueIdentifier)
              .AddInputParam("@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int)
              )
            {
              _cmd.QueryFirstOrDefault(out _founded, out _subDocID, out _num, out _data, 0, 0L, 0, null);
            }

            if (_founded != 0)
            {
              _isFounded = true;

              int _corrNum = _data.StableToInt(0);
              bool _taken = false;
              // The highest correction number seen wins and brings its sheet number; a sheet
              // number is also taken from a find when none has been set yet. Example: DATA1 0 at
              // sheet 5, then 1 at sheet 7, ends at CorrNum 1 and SheetNum 7, and the final step
              // makes CorrNum 2.
              if (_corrNum > _result.CorrNum)
              {
                _result.CorrNum = _corrNum;
                _result.SheetNum = _num;
                _taken = true;
              }
              else if (_result.SheetNum == 0)
              {
                _result.SheetNum = _num;
                _taken = true;
              }

              // The source fields point at the document whose numbers were taken.
              if (_taken)
              {
                _result.SrcDocID = _doc.DocID;
                _result.SrcDbName = _doc.DbNo;
                _result.SrcVolumeID = _nVolumeID;

                _result.SrcSubDocID = _subDocID;
                _result.SrcSubDocType = PfrSubDocType.RsvData2017;
              }
            }
          }
        }

        // A person with no earlier subdocument gets a sheet number above every sheet in this
        // document and in the ForwardDocs documents. Example: this document's maximum 4 and
        // forward maxima 6 and 2 give sheet 7.
        if (!_isFounded)
        {
          int _m1 = 0;
          int _m2 = 0;

          _m1 = Rsv2017_GetMaxSheetNumInDocument(_man, aDocID, aDbName);
          foreach (DocCorrectionInfo _doc in aCachedCorrectionsInfo.ForwardDocs)
          {
            _m2 = Rsv2017_GetMaxSheetNumInDocument(_man, _doc.DocID, _doc.DbNo);
            if (_m2 > _m1)
              _m1 = _m2;
          }

          _result.SheetNum = 1 + _m1;
        }
        else
          _result.CorrNum += 1;
      }
      finally
      {
        _man.Dispose();
      }
      return _result;
    }

    /// <summary>
    /// Returns the first sheet number for renumbering an RSV 2017 document: 1 for a non-correcting
    /// document or when ForwardDocs holds no other document, otherwise one more than the highest
    /// sheet number in the ForwardDocs documents. Example: maxima 3 and 8 give 9.
    /// </summary>
    public static int Rsv2017_GetStartSheetNumForRenumbering(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aDocID, bool aIsCorrectingDoc)
    {
      if (!aIsCorrectingDoc)
        return 1;

      IOiDbManager _man = aCtx.GetDbManager();
      try
      {
        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_man, aAccStreamID, aPeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.CorrectingAndPrevious, aDocID);

        if (_corrections.ForwardDocs.Count(x => x.DocID != aDocID) == 0)
          return 1;

        int _m1 = 0;
        int _m2 = 0;

        foreach (DocCorrectionInfo _doc in _corrections.ForwardDocs)
        {
          _m2 = Rsv2017_GetMaxSheetNumInDocument(_man, _doc.DocID, _doc.DbNo);
          if (_m2 > _m1)
            _m1 = _m2;
        }

        return 1 + _m1;
      }
      finally
      {
        _man.Dispose();
      }
    }

    /// <summary>
    /// Highest sheet number of RsvData2017 subdocuments in the document's main volume, counting
    /// every correction type; 0 when there is no volume or no row.
    /// </summary>
    private static int Rsv2017_GetMaxSheetNumInDocument(IOiDbManager aMan, Guid aDocID, string aDbName)
    {
      int _volumeID = PfrDocQueries.SrvFindVolume(aMan, aDocID, aDbName, cStdPfrMainVolumeCode);
      if (_volumeID == 0)
        return 0;

      string _sql =
        "select max([NUM]) from " + SqlUtils.SqlDbPrefix(aDbName) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [SUBDOC_TYPE] = @SubDocType;";

      int _nResult = 0;
      using (SqlCommand _cmd = aMan.CreateTextSqlCommand(_sql)
        .AddInputParam("@VolumeID", _volumeID, SqlDbType.Int)
        .AddInputParam("@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int)
        )
      {
        _cmd.QueryFirstOrDefault(out _nResult, 0);
      }

      return _nResult;
    }

    /// <summary>
    /// Lists one RsvData2017 subdocument per person across the document's CurrentAndPrevious chain,
    /// the first occurrence in BackwardDocs order winning, optionally sorted by name. Canceling
    /// entries are not filtered out here.
    /// </summary>
    public static OiDataTable Rsv2017_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      OiDataTable _result = new OiDataTable(new object[] {
        "ID", typeof(long),
        "PersonID", typeof(Guid?),
        "SubdocType", typeof(short),
        "DocID", typeof(Guid),
        "DbNum", typeof(string)
      });

      IOiDbManager _man = aCtx.GetDbManager();
      try
      {
        DocQueries.DocShortInfo _shortInfo = DocQueries.SrvGetShortDocInfo(_man, aDocID);
        if (_shortInfo.DocID.IsEmpty())
          return _result;

        PeriodDocCorrections _corrections =
          DocQueries.SrvGetPeriodCorrections(_man, _shortInfo.AccStreamID, _shortInfo.PeriodID, B2DocForms.Rsv.Type_Guid, PeriodCorrectiosType.CurrentAndPrevious, aDocID);

        Dictionary<Guid, GRAASD_SubDoc> _dicPersons = new Dictionary<Guid, GRAASD_SubDoc>();

        foreach (DocCorrectionInfo _doc in _corrections.BackwardDocs)
        {
          int _nVolumeID = PfrDocQueries.SrvFindVolume(_man, _doc.DocID, _doc.DbNo, cStdPfrMainVolumeCode);
          if (_nVolumeID != 0)
          {
            string _sql =
              "select [ID], [PFR_PERSON_ID] as PersonID, [SUBDOC_TYPE] as SubdocType, [SURNAME], [NAME], [PATRONYMIC] from " + SqlUtils.SqlDbPrefix(_doc.DbNo) + "[dbo].[B2N_PFR_SUBDOC] where [VOLUME_ID] = @VolumeID and [SUBDOC_TYPE] = @SubDocType;";

            using (SqlCommand _cmd = _man.CreateTextSqlCommand(_sql)
              .AddInputParam("@VolumeID", _nVolumeID, SqlDbType.Int)
              .AddInputParam("@SubDocType", (int)PfrSubDocType.RsvData2017, SqlDbType.Int)
              )
            {
              using (SqlDataReader _reader = _cmd.ExecuteReader(CommandBehavior.SingleResult))
              {
                while (_reader.Read())
                {
                  Guid _personID = _reader.XGetGuid(1);
                  // Rows without a person all map to the Guid.Empty key, so only the first such
                  // row is kept.
                  if (!_dicPersons.ContainsKey(_personID))
                  {
                    _dicPersons.Add(_personID, new GRAASD_SubDoc()
                    {
                      SubDocID = _reader.XGetInt64(0),
                      DocID = _doc.DocID,
                      DbNo = _doc.DbNo,

                      PersonID = _personID,
                      SubDocType = _reader.XGetInt16(2),
                      Surname = _reader.XGetString(3),
                      Name = _reader.XGetString(4),
                      Patronymic = _reader.XGetString(5)
                    });
                  }
                }
              }
            }
          }
        }

        if (aSortByFio)
        {
          List<GRAASD_SubDoc> _list = _dicPersons.Values.ToList();
          _list.Sort(
            (x, y) => GRAASD_SubDoc.FioSorter(x, y)
            );
          foreach (GRAASD_SubDoc _subDoc in _list)
          {
            _result.AddRow(new object[] {
            _subDoc.SubDocID, _subDoc.PersonID, (short)_subDoc.SubDocType, _subDoc.DocID, _subDoc.DbNo
          });
          }
        }
        else
        {
          foreach (GRAASD_SubDoc _subDoc in _dicPersons.Values)
          {
            _result.AddRow(new object[] {
            _subDoc.SubDocID, _subDoc.PersonID, (short)_subDoc.SubDocType, _subDoc.DocID, _subDoc.DbNo
          });
          }
        }
      }
      finally
      {
        _man.Dispose();
      }
      return _result;
    }

    /// <summary>
    /// Per-person subdocument record shared by the NDFL and RSV 2017 listing methods; CorrType and
    /// Num are filled only by IntNdfl2021_GetAllActualSubDocs.
    /// </summary>
    private class GRAASD_SubDoc
    {
      public long SubDocID;
      public Guid DocID;
      public String DbNo;

      public Guid PersonID;
      public int SubDocType;
      // Тип первичной формы (и странный тип для аннулирующих)
      public int CorrType;
      public int? Num;

      public string Surname;
      public string Name;
      public string Patronymic;

      /// <summary>
      /// Comparison for List.Sort: null items are ordered by SortUtils.CompareForNull, then
      /// surname, name and patronymic are compared case-insensitively in the current culture, and
      /// subdocument ID breaks ties so equal names still sort in a fixed order.
      /// </summary>
      public static int FioSorter(GRAASD_SubDoc aItem1, GRAASD_SubDoc aItem2)
      {
        if (aItem1 == null || aItem2 == null)
          return SortUtils.CompareForNull(aItem1, aItem2, false);

        int _result = 0;
        _result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
        if (_result != 0)
          return _result;
        _result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
        if (_result != 0)
          return _result;
        _result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
        if (_result != 0)
          return _result;
        return SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID, false);
      }

      /// <summary>
      /// True only for the Canceling correction type; IntNdfl2021_GetAllActualSubDocs uses it to
      /// drop such entries from its output.
      /// </summary>
      public bool IsCancelling()
      {
        return CorrType == PfrSubDocCorrTypeEx.Canceling;
      }
    }

            /// <summary>
            /// The RSV wrappers for 2020 onward pass their year's subdocument type to the shared
            /// Rsv_Common_2020_2023 helpers, which do the actual work.
            /// </summary>
            public static PfrRsvPersonPastSums Rsv2020_CalcPersonPastSums(IWcfQueryContext aCtx, 
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode,
      YearDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx,
        PfrSubDocType.RsvData2020,
        aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode,
        aCachedCorrectionsInfo);
    }


    public static OiDataTable Rsv2020_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2020, aDocID, aSortByFio);
    }

    /// <summary>
    /// Cached corrections info is forwarded unchanged to the shared helper.
    /// </summary>
    public static PreceededSubDocInfo Rsv2020_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
      Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2020,
        aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
    }    

    public static PfrRsvPersonPastSums Rsv2022_CalcPersonPastSums(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode,
      YearDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx,
        PfrSubDocType.RsvData2022,
        aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode,
        aCachedCorrectionsInfo);
    }

    public static OiDataTable Rsv2022_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2022, aDocID, aSortByFio);
    }

    public static PreceededSubDocInfo Rsv2022_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
      Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2022,
        aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
    }

    public static PfrRsvPersonPastSums Rsv2023_CalcPersonPastSums(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode,
      YearDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx,
        PfrSubDocType.RsvData2023,
        aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode,
        aCachedCorrectionsInfo);
    }

    public static OiDataTable Rsv2023_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2023, aDocID, aSortByFio);
    }

    /// <summary>
    /// The in-period person lookup also receives the RSV form type, which the helper takes as a
    /// separate argument.
    /// </summary>
    public static OiDataTable Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID, 
        B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2023, aPfrPersonIDs);
    }

    public static PreceededSubDocInfo Rsv2023_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
      Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2023,
        aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
    }


    public static PfrRsvPersonPastSums Rsv2025_CalcPersonPastSums(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode,
      YearDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx,
        PfrSubDocType.RsvData2025,
        aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode,
        aCachedCorrectionsInfo);
    }

    public static OiDataTable Rsv2025_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2025, aDocID, aSortByFio);
    }

    public static OiDataTable Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID,
        B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2025, aPfrPersonIDs);
    }

    public static PreceededSubDocInfo Rsv2025_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
      Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2025,
        aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
    }

                public static PfrRsvPersonPastSums Rsv2026_CalcPersonPastSums(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, string aMainCode, string aAddCode,
      YearDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.CalcPersonPastSums(aCtx,
        PfrSubDocType.RsvData2026,
        aAccStreamID, aPeriodID, aPfrPersonID, aMainCode, aAddCode,
        aCachedCorrectionsInfo);
    }

    public static OiDataTable Rsv2026_GetRsvAllActualSubDocs(IWcfQueryContext aCtx, Guid aDocID, bool aSortByFio)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs(aCtx, PfrSubDocType.RsvData2026, aDocID, aSortByFio);
    }

    public static OiDataTable Rsv2026_GetRsvAllActualSubDocs_InPeriodForPersons(IWcfQueryContext aCtx,
      Guid aAccStreamID, Guid aPeriodID, List<Guid> aPfrPersonIDs)
    {
      return Rsv_Common_2020_2023.GetRsvAllActualSubDocs_InPeriodForPersons(aCtx, aAccStreamID, aPeriodID,
        B2DocForms.Rsv.Type_Guid, PfrSubDocType.RsvData2026, aPfrPersonIDs);
    }

    public static PreceededSubDocInfo Rsv2026_GetPreceededCorrectedSubDoc(IWcfQueryContext aCtx,
      Guid aDocID, Guid aAccStreamID, Guid aPeriodID, Guid aPfrPersonID, PeriodDocCorrections aCachedCorrectionsInfo)
    {
      return Rsv_Common_2020_2023.GetPreceededCorrectedSubDoc(aCtx, PfrSubDocType.RsvData2026,
        aDocID, aAccStreamID, aPeriodID, aPfrPersonID, aCachedCorrectionsInfo);
    }

      /// <summary>
      /// The NDFL 2024 wrappers reuse the 2021 and 2022 helpers with the 2024 type list.
      /// </summary>
      public static int Ndfl2024_GetMaxSheetNum(IWcfQueryContext aCtx, Guid aDocID)
    {
        return IntNdfl2021_GetMaxSheetNum(aCtx, aDocID, cNdfl2024DataSubDocTypes);
    }

    public static void Ndfl2024_GetSheetAndCorrectionNumForPerson(IWcfQueryContext aCtx, Guid aDocID, Guid aPfrPersonID,
      out int rSheetNum, out int rCorrectionNum)
    {
      IntNdfl2021_GetSheetAndCorrectionNumForPerson(aCtx, aDocID, aPfrPersonID, cNdfl2024DataSubDocTypes,
        out rSheetNum, out rCorrectionNum);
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
  }
}
