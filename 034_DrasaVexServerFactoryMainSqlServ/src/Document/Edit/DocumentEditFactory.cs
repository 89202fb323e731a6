/*
 * Saves and loads a document through a CSLA ObjectFactory that writes to SQL Server with ADO.NET
 * stored procedures and reads through an Entity Framework context. Update either creates the
 * document row or, through UpdateObject, rewrites its header and signer columns. It then
 * optionally clears the stored content and writes cells, oversized cell values, and dynamic areas
 * or their logs, all on one named transaction. Afterwards it resets the in-memory object to an
 * unchanged, non-new state with empty child lists. Fetch rebuilds only the header fields from the
 * stored row; cells, dynamic areas and logs are not filled in there.
 */
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Edit
{
    /// <summary>
    /// Being an ObjectFactory, it sets property values through LoadProperty and state flags through
    /// MarkOld, which both bypass the business object's own setters and rules.
    /// </summary>
    internal class DocumentEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the CSLA data portal to run this method in the calling process instead of
        /// sending it to a remote portal.
        /// </summary>
        [RunLocal]
        public DocumentEdit Update(DocumentEdit obj)
        {
            // Starts from the object's current number, so a later comparison against DocNum only
            // changes the number when CreateDocument returned a different one.
            var oldDocNumber = obj != null ? obj.DocNum : 0;
            // Every command in this method, and in UpdateObject, gets the manager under the same
            // name, so they share one connection and one transaction until the commit further
            // down.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // A new document is inserted with CreateDocument, while an existing one only has
                // its header updated; both paths then go on to the same content-writing steps.
                if (obj != null && obj.IsNewDocument)
                {
                    #region СОЗДАЕМ НОВЫЙ ДОКУМЕНТ
                    using (var cmd = ctx.Connection.CreateCommand())
                    {
                        // The command must be enlisted in the open transaction or SQL Server
                        // rejects it on a connection that has a pending local transaction.
                        cmd.Transaction = ctx.Transaction;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "CreateDocument";
                        cmd.Parameters.Add("@id", SqlDbType.UniqueIdentifier).Value = obj.Id;
                        cmd.Parameters.Add("@docTypeId", SqlDbType.UniqueIdentifier).Value = obj.TypeId;
                        cmd.Parameters.Add("@status", SqlDbType.SmallInt).Value = obj.Status;
                        cmd.Parameters.Add("@taxPayerId", SqlDbType.UniqueIdentifier).Value = obj.TaxPayerId;
                        cmd.Parameters.Add("@unit", SqlDbType.TinyInt).Value = obj.Unit;
                        var mRegDateParam = cmd.Parameters.Add("@regDate", SqlDbType.Date);
                        // A missing registration date is sent as SQL NULL, because a null Value on
                        // a SqlParameter is not sent as NULL.
                        if (obj.RegDate != null)
                            mRegDateParam.Value = obj.RegDate.Value;
                        else
                            mRegDateParam.Value = DBNull.Value;
                        cmd.Parameters.Add("@dbName", SqlDbType.VarChar, 20).Value = obj.DbNo;
                        cmd.Parameters.Add("@tbName", SqlDbType.VarChar, 20).Value = obj.TabNo;
                        cmd.Parameters.Add("@reportStreamId", SqlDbType.UniqueIdentifier).Value = obj.StreamId;
                        cmd.Parameters.Add("@reportPeriodId", SqlDbType.UniqueIdentifier).Value = obj.PeriodId;
                        cmd.Parameters.Add("@docFormId", SqlDbType.UniqueIdentifier).Value = obj.DocFormId;
                        cmd.Parameters.Add("@CALC_STATUS", SqlDbType.TinyInt).Value = obj.CalcStatus;
                        cmd.Parameters.Add("@CHECK_STATUS", SqlDbType.TinyInt).Value = obj.CheckStatus;
                        cmd.Parameters.Add("@XSD_CHECK_STATUS", SqlDbType.TinyInt).Value = obj.XsdCheckStatus;
                        // The procedure hands the assigned document number back through this
                        // output parameter, which is read after execution.
                        var param = cmd.Parameters.Add("@doc_number", SqlDbType.Int);
                        param.Direction = ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        // If the procedure leaves the output as DBNull, the int cast throws and
                        // the number falls back to the object's existing DocNum.
                        try
                        {
                            oldDocNumber = (int) param.Value;
                        }
                        catch
                        {
                            oldDocNumber = obj != null ? obj.DocNum : 0;
                        }
                    }

                    #endregion
                }
                else
                {
                    // Suspends property checks on obj for the length of the header update only.
                    using (BypassPropertyChecks(obj))
                    {
                        UpdateObject(obj);
                    }
                }

                #region ОЧИЩАЕМ НАБОР ЯЧЕЕК, ИЗМЕНЕННЫЕ ЗНАЧЕНИЯ ЯЧЕЕК, ДИНАМИЧЕСКИЕ ОБЛАСТИ, ЛОГИ

                {
                    using (var sqlCommand = ctx.Connection.CreateCommand())
                    {
                        // When the flag is set, ClearDocument removes the document's stored
                        // content before anything is inserted, so the following inserts replace
                        // rather than add to it.
                        if (obj.ClearBeforeSaving)
                        {
                            sqlCommand.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 lets the clear run with no time limit, since it may
                            // touch many rows.
                            sqlCommand.CommandTimeout = 0;

                            sqlCommand.CommandText = "ClearDocument";
                            sqlCommand.Transaction = ctx.Transaction;
                            sqlCommand.Parameters.Add("@reportId", SqlDbType.UniqueIdentifier).Value = obj.Id;
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }

                #endregion ОЧИЩАЕМ ТАБЛИЦЫ, СВЯЗАННЫЕ С ТЕКУЩИМ ДОКУМЕНТОМ


                #region ДОБАВЛЯЕМ ТАБЛИЦУ ЯЧЕЕК, ДИНАМИЧЕСКИЕ ОБЛАСТИ

                using (var command = ctx.Connection.CreateCommand())
                {
                    // This one command object is reused for every insert below, so each later step
                    // swaps CommandText and parameters on it.
                    command.Transaction = ctx.Transaction;

                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.StoredProcedure;

                    #region ДОБАВЛЯЕМ КЛЕТКИ

                    command.CommandText = "InsertCells";
                    command.Parameters.Add("@docid", SqlDbType.UniqueIdentifier).Value = obj.Id;

                    // Picks the Cells list if it has rows, else ListCell, else an empty CellRec
                    // table, and keeps only blank values or values of at most 4000 characters. For
                    // example, a 3999-character value goes into this table, while a 5000-character
                    // value is left out here and written by InsertSLOB below.
                    var cells = obj.Cells.Count > 0
                        ? obj.Cells.Where(w => string.IsNullOrWhiteSpace(w.Value) || w.Value.Length <= 4000).
                            ToDataTable()
                        : obj.ListCell.Count > 0
                            ? obj.ListCell.Where(w => string.IsNullOrWhiteSpace(w.Value) || w.Value.Length <= 4000).
                                ToDataTable()
                            : new System.Collections.Generic.List<CellRec>().ToDataTable();

                    // Structured passes the DataTable as a table-valued parameter, so all short
                    // cells are written in a single call.
                    command.Parameters.Add("@cells", SqlDbType.Structured).Value = cells;
                    command.ExecuteNonQuery();

                    // Cells whose values are longer than 4000 characters are written one by one,
                    // with the value sent as an unsized VarChar. This loop and the next one run
                    // for both lists, whichever list filled the table above.
                    foreach (var cell in obj.Cells.Where(w => !string.IsNullOrWhiteSpace(w.Value) && w.Value.Length > 4000))
                    {
                        command.CommandText = "InsertSLOB";
                        // Clearing is needed because the reused command still holds the @docid and
                        // @cells parameters from InsertCells or from the previous loop pass.
                        command.Parameters.Clear();
                        command.Parameters.Add("@docid", SqlDbType.UniqueIdentifier).Value = obj.Id;
                        command.Parameters.Add("@key", SqlDbType.VarChar, 28).Value = cell.Key;
                        command.Parameters.Add("@isEdited", SqlDbType.Bit).Value = cell.IsEdited;
                        command.Parameters.Add("@value", SqlDbType.VarChar).Value = cell.Value;
                        command.ExecuteNonQuery();
                    }

                    // The same per-cell write for oversized values held in ListCell.
                    foreach (var cell in obj.ListCell.Where(w => !string.IsNullOrWhiteSpace(w.Value) && w.Value.Length > 4000))
                    {
                        command.CommandText = "InsertSLOB";
                        command.Parameters.Clear();
                        command.Parameters.Add("@docid", SqlDbType.UniqueIdentifier).Value = obj.Id;
                        command.Parameters.Add("@key", SqlDbType.VarChar, 28).Value = cell.Key;
                        command.Parameters.Add("@isEdited", SqlDbType.Bit).Value = cell.IsEdited;
                        command.Parameters.Add("@value", SqlDbType.VarChar).Value = cell.Value;
                        command.ExecuteNonQuery();
                    }

                    #endregion ДОБАВЛЯЕМ КЛЕТКИ

                    #region ДОБАВЛЯЕМ ДИНАМИЧЕСКИЕ ОБЛАСТИ

                    // InsertDynamic runs when there are dynamic rows. SynchDynamic runs only when
                    // there are none and logs exist, so logs are never sent in the same save as
                    // dynamic rows.
                    if (obj.Dynamic.Count > 0)
                    {
                        command.CommandText = "InsertDynamic";
                        command.Parameters.Clear();
                        command.Parameters.Add("@docid", SqlDbType.UniqueIdentifier).Value = obj.Id;
                        command.Parameters.Add("@dynamics", SqlDbType.Structured).Value = obj.Dynamic.ToDataTable();
                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        // With neither dynamic rows nor logs, nothing is written for dynamic
                        // areas.
                        if (obj.Logs.Count > 0)
                        {
                            command.CommandText = "SynchDynamic";
                            command.Parameters.Clear();
                            command.Parameters.Add("@docid", SqlDbType.UniqueIdentifier).Value = obj.Id;
                            command.Parameters.Add("@logs", SqlDbType.Structured).Value = obj.Logs.ToDataTable();
                            command.ExecuteNonQuery();
                        }
                    }

                    #endregion ДОБАВЛЯЕМ ДИНАМИЧЕСКИЕ ОБЛАСТИ

                    // Commit happens only after every step above has succeeded; an exception
                    // before this point leaves the shared transaction uncommitted.
                    ctx.Commit();
                }

                #endregion
            }


            // After a successful save the object is no longer new, so the next Update takes the
            // UpdateObject path.
            LoadProperty(obj, DocumentEdit.IsNewDocumentProperty, false);
            // Copies in the number returned by CreateDocument. For example, if DocNum was 0 and
            // the procedure returned 17, DocNum becomes 17.
            if (oldDocNumber != obj.DocNum)
                LoadProperty(obj, DocumentEdit.DocNumProperty, oldDocNumber);
            // The saved child lists are replaced with empty ones, so the next save writes only
            // rows added after this point.
            LoadProperty(obj, DocumentEdit.CellsProperty, new OiDataList<CellEdit>());
            LoadProperty(obj, DocumentEdit.DynamicProperty, new OiDataList<DynamicEdit>());
            LoadProperty(obj, DocumentEdit.LogsProperty, new OiDataList<DynamicLogEdit>());
            // The children are marked old before the parent, so the object comes back neither new
            // nor dirty.
            MarkOld(obj.Cells);
            MarkOld(obj.Dynamic);
            MarkOld(obj.Logs);
            MarkOld(obj);

            return obj;
        }

        /// <summary>
        /// Обновление базового объекта
        /// </summary>
        private void UpdateObject(DocumentEdit obj)
        {
            // Gets the manager with the same name that Update uses, so this header update runs on
            // Update's connection and transaction instead of opening new ones.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = new SqlCommand("UpdateDocument", ctx.Connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Transaction = ctx.Transaction;
                    // Each parameter is built with an explicit type and direction. The nullable
                    // fields below are first set from GetValueOrDefault and then replaced with
                    // DBNull when they have no value.
                    var statusParam = new SqlParameter
                    {
                        ParameterName = "@STATUS",
                        SqlDbType = SqlDbType.SmallInt,
                        Direction = ParameterDirection.Input,
                        Value = obj.Status,
                        Precision = 5,
                        Scale = 0
                    };

                    var idParam = new SqlParameter
                    {
                        ParameterName = "@ID",
                        SqlDbType = SqlDbType.UniqueIdentifier,
                        Direction = ParameterDirection.Input,
                        Value = obj.Id
                    };


                    var isHeadSignParam = new SqlParameter
                    {
                        ParameterName = "@IS_HEAD_SIGN",
                        SqlDbType = SqlDbType.Bit,
                        Direction = ParameterDirection.Input,
                        Value = obj.IsHeadSign
                    };

                    // A signer id is stored only when its flag is true and an id is present. For
                    // example, with IsHeadSign false and HeadSignId set, @HEAD_SIGN_ID is still
                    // sent as NULL. The same rule applies to the envoy, accountant-general and
                    // executor signers below.
                    SqlParameter headSignIdParam = new SqlParameter()
                                                   {
                                                       ParameterName = "@HEAD_SIGN_ID",
                                                       SqlDbType = SqlDbType.UniqueIdentifier,
                                                       Direction = ParameterDirection.Input,
                                                       Value = obj.HeadSignId.GetValueOrDefault()
                                                   };
                    // Replaces the default Guid from GetValueOrDefault with DBNull, so an all-zero
                    // Guid is never stored for a missing or disabled signer.
                    if (obj.HeadSignId == null || !obj.IsHeadSign)
                    {
                        headSignIdParam.Value = DBNull.Value;
                    }

                    SqlParameter isEnvoyParam = new SqlParameter()
                                                {
                                                    ParameterName = "@IS_ENVOY_SIGN",
                                                    SqlDbType = SqlDbType.Bit,
                                                    Direction = ParameterDirection.Input,
                                                    Value = obj.IsEnvoySign
                                                };
                    SqlParameter envoySignIdParam = new SqlParameter()
                                                    {
                                                        ParameterName = "@ENVOY_SIGN_ID",
                                                        SqlDbType = SqlDbType.UniqueIdentifier,
                                                        Direction = ParameterDirection.Input,
                                                        Value = obj.EnvoySignId.GetValueOrDefault()
                                                    };


                    if (obj.EnvoySignId == null || !obj.IsEnvoySign)
                    {
                        envoySignIdParam.Value = DBNull.Value;
                    }

                    SqlParameter isAccGeneralParam = new SqlParameter()
                                                     {
                                                         ParameterName = "@IS_ACC_GENERAL_SIGN",
                                                         SqlDbType = SqlDbType.Bit,
                                                         Direction = ParameterDirection.Input,
                                                         Value = obj.IsAccGeneralSign
                                                     };
                    SqlParameter accGeneralSignIdParam = new SqlParameter()
                                                         {
                                                             ParameterName = "@ACC_GENERAL_SIGN_ID",
                                                             SqlDbType = SqlDbType.UniqueIdentifier,
                                                             Direction = ParameterDirection.Input,
                                                             Value = obj.AccGeneralSignId.GetValueOrDefault()
                                                         };

                    if (obj.AccGeneralSignId == null || !obj.IsAccGeneralSign)
                    {
                        accGeneralSignIdParam.Value = DBNull.Value;
                    }

                    SqlParameter isExecutorParam = new SqlParameter()
                                                   {
                                                       ParameterName = "@IS_EXECUTOR_SIGN",
                                                       SqlDbType = SqlDbType.Bit,
                                                       Direction = ParameterDirection.Input,
                                                       Value = obj.IsExecutorSign
                                                   };
                    SqlParameter executorSignIdParam = new SqlParameter()
                                                       {
                                                           ParameterName = "@EXECUTOR_SIGN_ID",
                                                           SqlDbType = SqlDbType.UniqueIdentifier,
                                                           Direction = ParameterDirection.Input,
                                                           Value = obj.ExecutorSignId.GetValueOrDefault()
                                                       };

                    if (obj.ExecutorSignId == null || !obj.IsExecutorSign)
                    {
                        executorSignIdParam.Value = DBNull.Value;
                    }

                    // A missing signing date becomes NULL rather than DateTime.MinValue, which is
                    // outside the range of the SQL date type.
                    SqlParameter signingDateParam = new SqlParameter()
                                                    {
                                                        ParameterName = "@SIGNING_DATE",
                                                        SqlDbType = SqlDbType.Date,
                                                        Direction = ParameterDirection.Input,
                                                        Value = obj.SigningDate.GetValueOrDefault()
                                                    };
                    if (obj.SigningDate == null)
                    {
                        signingDateParam.Value = DBNull.Value;
                    }
                    var unitParam = new SqlParameter
                    {
                        ParameterName = "@UNIT",
                        SqlDbType = SqlDbType.TinyInt,
                        Direction = ParameterDirection.Input,
                        Value = obj.Unit
                    };
                    SqlParameter regDateParam = new SqlParameter() { ParameterName = "@REG_DATE",

                                                                     SqlDbType = SqlDbType.Date,

                                                                     Direction = ParameterDirection.Input,

                                                                     Value = obj.RegDate.GetValueOrDefault()

                                                                   };

                    if (obj.RegDate == null) { regDateParam.Value = DBNull.Value; }
                    // All parameters are passed by name, so their order in this array does not
                    // have to match the procedure's declaration.
                    command.Parameters.AddRange(new[]
                        {
                            idParam, statusParam, isHeadSignParam, headSignIdParam, isEnvoyParam, envoySignIdParam, isAccGeneralParam, accGeneralSignIdParam, isExecutorParam, executorSignIdParam, signingDateParam, unitParam, regDateParam
                        });
                    command.Parameters.Add("@IS_VERIFIED", SqlDbType.Bit).Value = obj.IsVerified;
                    // Warrant ids are typed through DbType.Guid and depend only on whether a value
                    // is present, not on any sign flag.
                    SqlParameter accGeneralWarIdParam = new SqlParameter() { ParameterName = "@ACC_GENERAL_WAR_ID", DbType = DbType.Guid, Direction = ParameterDirection.Input, Value = obj.AccGeneralWarrantId.GetValueOrDefault() };
                    if (obj.AccGeneralWarrantId == null) { accGeneralWarIdParam.Value = DBNull.Value; }
                    command.Parameters.Add(accGeneralWarIdParam);
                    SqlParameter envoyWarIdParam = new SqlParameter() { ParameterName = "@ENVOY_WAR_ID", DbType = DbType.Guid, Direction = ParameterDirection.Input, Value = obj.EnvoyWarrantId.GetValueOrDefault() };
                    if (obj.EnvoyWarrantId == null) { envoyWarIdParam.Value = DBNull.Value; }
                    command.Parameters.Add(envoyWarIdParam);
                    command.Parameters.Add("@CALC_STATUS", SqlDbType.TinyInt).Value = obj.CalcStatus;
                    command.Parameters.Add("@CHECK_STATUS", SqlDbType.TinyInt).Value = obj.CheckStatus;
                    command.Parameters.Add("@XSD_CHECK_STATUS", SqlDbType.TinyInt).Value = obj.XsdCheckStatus;
                    command.ExecuteNonQuery();
                    // Commit is called on the shared manager, so the work is only finally
                    // committed as part of Update's transaction.
                    ctx.Commit();
                }
            }
        }


        /// <summary>
        /// Reads one document's header by its Guid string and returns it as an existing, unchanged
        /// object.
        /// </summary>
        public DocumentEdit Fetch(string docId)
        {
            var result = new DocumentEdit();
            B2NDocument docData = null;
            // Reads through the Entity Framework context rather than the ADO.NET transaction
            // manager that Update uses; the context is released before any property is loaded.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // new Guid throws when docId is null or not in a valid Guid format, so a bad id
                // fails before any query runs.
                Guid gDocId = new Guid(docId);
                docData = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == gDocId);
            }
            // When no row matches, the properties are left at their defaults, but the object is
            // still marked old and loaded below.
            if (docData != null)
            {
                LoadProperty(result, DocumentEdit.IdProperty, new Guid(docId));
                LoadProperty(result, DocumentEdit.DocNumProperty, docData.DocNumber);
                LoadProperty(result, DocumentEdit.IsNewDocumentProperty, false);
                LoadProperty(result, DocumentEdit.StatusProperty, docData.Status);
                LoadProperty(result, DocumentEdit.TaxPayerIdProperty, docData.TaxPayerId);
                LoadProperty(result, DocumentEdit.TypeIdProperty, docData.DocTypeId);
                LoadProperty(result, DocumentEdit.DocVersionProperty, docData.DocVersion);
                LoadProperty(result, DocumentEdit.InstanceNumberProperty, docData.InstanceNumber);
                LoadProperty(result, DocumentEdit.CorrectionNumberProperty, docData.CorrectionNumber);
                LoadProperty(result, DocumentEdit.UnitProperty, (DocumentUnit)docData.Unit);
                LoadProperty(result, DocumentEdit.RegDateProperty, docData.RegDate);
                LoadProperty(result, DocumentEdit.IsVerifiedProperty, docData.IsChecked);
                LoadProperty(result, DocumentEdit.CalcStatusProperty, docData.CalcStatus);
                LoadProperty(result, DocumentEdit.CheckStatusProperty, docData.CheckStatus);
                LoadProperty(result, DocumentEdit.XsdCheckStatusProperty, docData.XsdCheckStatus);
                LoadProperty(result, DocumentEdit.IsHeadSignProperty, docData.IsHeadSign);
                LoadProperty(result, DocumentEdit.IsEnvoySignProperty, docData.IsEnvoySign);
                LoadProperty(result, DocumentEdit.IsAccGeneralSignProperty, docData.IsAccGeneralSign);
                LoadProperty(result, DocumentEdit.IsExecutorSignProperty, docData.IsExecutorSign);
                LoadProperty(result, DocumentEdit.SigningDateProperty, docData.SigningDate);
                // Signer ids, and the matching warrant ids, are loaded only when their flags are
                // set, which follows the rule UpdateObject uses when it writes them.
                if (docData.IsHeadSign)
                    LoadProperty(result, DocumentEdit.HeadSignIdProperty, docData.HeadSignId);
                if (docData.IsEnvoySign)
                {
                    LoadProperty(result, DocumentEdit.EnvoySignIdProperty, docData.EnvoySignId);
                    LoadProperty(result, DocumentEdit.EnvoyWarrantIdProperty, docData.EnvoyWarrantId);
                }
                if (docData.IsAccGeneralSign)
                {
                    LoadProperty(result, DocumentEdit.AccGeneralSignIdProperty, docData.AccGeneralSignId);
                    LoadProperty(result, DocumentEdit.AccGeneralWarrantIdProperty, docData.AccGeneralWarrantId);
                }
                if (docData.IsExecutorSign) 
                    LoadProperty(result, DocumentEdit.ExecutorSignIdProperty, docData.ExecutorSignId);
            }
            // Marks the children and then the parent as old, so the fetched object is neither new
            // nor dirty and a later save takes the UpdateObject path.
            MarkOld(result.Dynamic);
            MarkOld(result.Cells);
            MarkOld(result.Logs);
            MarkOld(result);
            // IsLoaded is set whether or not a row was found.
            result.IsLoaded = true;
            return result;
        }
    }
}
