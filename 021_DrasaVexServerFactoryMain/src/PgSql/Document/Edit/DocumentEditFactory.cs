/*
 * Saves and loads a DocumentEdit object against PostgreSQL, using stored procedures for writes and
 * an EF6 context for reads. Update runs inside one named transaction. It first creates the
 * document header, reading back the generated number, or rewrites the header through UpdateObject.
 * It then optionally clears content and sends short cell values as one delimited string array and
 * long values one at a time. Dynamic rows or logs follow, then the commit. Afterwards it resets
 * the object to a saved state with empty child lists, while Fetch reads one header row and fills
 * properties directly, loading signer ids only when their flags are set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Document.Edit.Dynamic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Edit
{
    /// <summary>
    /// CSLA object factory for DocumentEdit; the inherited LoadProperty, MarkOld and
    /// BypassPropertyChecks helpers let it set object state without running business or
    /// authorization rules.
    /// </summary>
    class DocumentEditFactory : ObjectFactory
    {
        /// <summary>
        /// Saves the whole document and returns the same instance marked old. Header, optional
        /// clearing, cells, long values, then dynamic rows or logs are written in that order on the
        /// transaction of the manager opened below, and ctx.Commit is reached only if every call
        /// before it returned without throwing. Because the child lists are replaced with empty
        /// ones after the commit, the returned object carries the header only.
        /// </summary>
        [RunLocal]
        public DocumentEdit Update(DocumentEdit obj)
        {
            // Starts as the current number (0 when obj is null), so for an existing document the
            // comparison after the commit finds no change and DocNum is left as it was.
            var curDocNum = obj?.DocNum ?? 0;

            // The manager is keyed by the name B2PgDbContext; UpdateObject asks for the same name,
            // so its command runs on this connection and transaction.
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // A new document is inserted with createdocument; every other document goes
                // through UpdateObject instead.
                if (obj != null && obj.IsNewDocument)
                {
                    using (var command = ctx.Connection.CreateCommand())
                    {
                        command.Transaction = ctx.Transaction;
                        command.CommandType = CommandType.Text;
                        // Zero removes the command timeout, so the call waits for as long as the
                        // procedure runs.
                        command.CommandTimeout = 0;
                        command.CommandText = "call createdocument(@p_id, @p_doctypeid, @p_status, @p_taxpayerid, @p_unit, @p_regdate, @p_dbname, @p_tbname, @p_reportstreamid, @p_reportperiodid, @p_docformid, @p_calc_status, @p_check_status, @p_xsd_check_status, @p_doc_number, @p_instance_number, @p_correction_number);";
                        command.Parameters.Add("p_id", NpgsqlDbType.Uuid).Value = obj.Id;
                        command.Parameters.Add("p_doctypeid", NpgsqlDbType.Uuid).Value = obj.TypeId;
                        command.Parameters.Add("p_status", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.Status);
                        command.Parameters.Add("p_taxpayerid", NpgsqlDbType.Uuid).Value = obj.TaxPayerId;
                        command.Parameters.Add("p_unit", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.Unit);
                        // RegDate is nullable; a missing date is sent as SQL NULL rather than as a
                        // default date.
                        var par = command.Parameters.Add("p_regdate", NpgsqlDbType.Date);
                        if (obj.RegDate != null)
                            par.Value = obj.RegDate.Value;
                        else
                            par.Value = DBNull.Value;
                        command.Parameters.Add("p_dbname", NpgsqlDbType.Varchar, 20).Value = obj.DbNo;
                        command.Parameters.Add("p_tbname", NpgsqlDbType.Varchar, 20).Value = obj.TabNo;
                        command.Parameters.Add("p_reportstreamid", NpgsqlDbType.Uuid).Value = obj.StreamId;
                        command.Parameters.Add("p_reportperiodid", NpgsqlDbType.Uuid).Value = obj.PeriodId;
                        command.Parameters.Add("p_docformid", NpgsqlDbType.Uuid).Value = obj.DocFormId;
                        command.Parameters.Add("p_calc_status", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.CalcStatus);
                        command.Parameters.Add("p_check_status", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.CheckStatus);
                        command.Parameters.Add("p_xsd_check_status", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.XsdCheckStatus);
                        // The caller does not supply the document number: it starts as NULL and,
                        // being InputOutput, carries back whatever value the procedure assigns.
                        command.Parameters.Add("p_doc_number", NpgsqlDbType.Integer).Value = DBNull.Value;
                        command.Parameters["p_doc_number"].Direction = ParameterDirection.InputOutput;
                        command.Parameters.Add("p_instance_number", NpgsqlDbType.Integer).Value = obj.InstanceNumber;
                        command.Parameters.Add("p_correction_number", NpgsqlDbType.Integer).Value = obj.CorrectionNumber;
                        command.ExecuteNonQuery();
                        // If the returned value cannot be cast to int, for example when it is
                        // still DBNull, the cast throws and the number the object already had is
                        // kept instead.
                        try
                        {
                            curDocNum = (int)(command.Parameters["p_doc_number"]).Value;
                        }
                        catch
                        {
                            curDocNum = obj?.DocNum ?? 0;
                        }
                    }
                }
                else 
                {
                    // The bypass scope is disposed as soon as UpdateObject returns, so it covers
                    // only that call.
                    using (BypassPropertyChecks(obj))
                    {
                        UpdateObject(obj);
                    }
                }
                // ClearDocumentContentCommand runs for the document id before any cell, long-value
                // or dynamic call, so whatever it removes is gone before the new content is
                // written.
                if (obj.ClearBeforeSaving)
                {
                    ClearDocumentContentCommand.Execute(obj.Id);                    
                }
                using (var command = ctx.Connection.CreateCommand())
                {
                    command.Transaction = ctx.Transaction;
                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.Text;
                    // InsertCells receives every short cell value in one call as a varchar array,
                    // together with the document id.
                    command.CommandText = "call InsertCells(@docid, @cells, @delim);";
                    command.Parameters.Add("docid", NpgsqlDbType.Uuid).Value = obj.Id;

                    // Cells takes precedence: ListCell is converted only when Cells is empty, and
                    // when both are empty an empty array is still sent. Values longer than 4000
                    // characters are filtered out here and written by InsertSLOB below, while null
                    // or blank values always stay in the array. Example: Cells values of 10, 4000
                    // and 4001 characters give a two-element array, and the 4001-character value
                    // goes to InsertSLOB.
                    var cells = obj.Cells.Count > 0 ?
                                    ConvertTo.ToStringArray(
                                        obj.Cells.Where(w => String.IsNullOrWhiteSpace(w.Value) || w.Value.Length <= 4000)
                                    ) //convert list to array od strings
                                    : obj.ListCell.Count > 0 
                                        ? ConvertTo.ToStringArray(
                                            obj.ListCell.Where(w => String.IsNullOrWhiteSpace(w.Value) || w.Value.Length <= 4000)
                                        )
                                        : ConvertTo.ToStringArray(new List<CellRec>());

                    command.Parameters.Add("cells", NpgsqlDbType.Varchar | NpgsqlDbType.Array).Value = cells;
                    // The delimiter travels as its own argument next to the array; the same $#$
                    // literal is passed to InsertDynamic and SynchDynamic.
                    command.Parameters.Add("delim", NpgsqlDbType.Varchar, 5).Value = "$#$";
                    command.ExecuteNonQuery();

                    //slobs
                    command.CommandText = "call InsertSLOB(@p_docid, @p_key, @p_isEdited, @p_value);";
                    // The exact complement of the array filter above: non-blank values longer than
                    // 4000 characters.
                    var slobs = obj.Cells.Where(w => !String.IsNullOrWhiteSpace(w.Value) && w.Value.Length > 4000);
                    foreach (var s in slobs)
                    {
                        // Clearing drops the InsertCells parameters on the first pass and the
                        // previous value's parameters on later ones, so only the four InsertSLOB
                        // arguments are bound.
                        command.Parameters.Clear();
                        command.Parameters.Add("p_docid", NpgsqlDbType.Uuid).Value = obj.Id;
                        command.Parameters.Add("p_key", NpgsqlDbType.Varchar, 28).Value = s.Key;
                        // IsEdited is numeric on the cell; only 1 maps to true, and any other
                        // value maps to false.
                        command.Parameters.Add("p_isEdited", NpgsqlDbType.Boolean).Value = s.IsEdited == 1;
                        command.Parameters.Add("p_value", NpgsqlDbType.Text).Value = s.Value;
                        command.ExecuteNonQuery();
                    }

                    // Long ListCell values are written here even when Cells was non-empty and
                    // ListCell was therefore left out of the InsertCells array.
                    var listCellslobs = obj.ListCell.Where(w => !String.IsNullOrWhiteSpace(w.Value) && w.Value.Length > 4000);
                    foreach (var s in listCellslobs)
                    {
                        command.Parameters.Clear();
                        command.Parameters.Add("p_docid", NpgsqlDbType.Uuid).Value = obj.Id;
                        command.Parameters.Add("p_key", NpgsqlDbType.Varchar, 28).Value = s.Key;
                        command.Parameters.Add("p_isEdited", NpgsqlDbType.Boolean).Value = s.IsEdited == 1;
                        command.Parameters.Add("p_value", NpgsqlDbType.Text).Value = s.Value;
                        command.ExecuteNonQuery();
                    }
                }
                //Dynamic list
                if (obj.Dynamic.Count > 0)
                {
                    // Dynamic rows and logs are exclusive. InsertDynamic runs when at least one
                    // dynamic row exists, and the logs are then not sent at all.
                    using (var command = ctx.Connection.CreateCommand())
                    {
                        command.Transaction = ctx.Transaction;
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.Text;
                        command.CommandText = "call InsertDynamic(@docid, @dynamics, @delim);";
                        command.Parameters.Add("docid", NpgsqlDbType.Uuid).Value = obj.Id;
                        command.Parameters.Add("dynamics", NpgsqlDbType.Varchar | NpgsqlDbType.Array).Value = ConvertTo.ToStringArray(obj.Dynamic);
                        command.Parameters.Add("delim", NpgsqlDbType.Varchar, 5).Value = "$#$";
                        command.ExecuteNonQuery();
                    }
                }
                else if (obj.Logs.Count > 0)
                {
                    // Reached only when Dynamic is empty; the logs go to SynchDynamic in the same
                    // delimited-array form, and with neither dynamic rows nor logs nothing is
                    // sent.
                    using (var command = ctx.Connection.CreateCommand())
                    {
                        command.Transaction = ctx.Transaction;
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.Text;
                        command.CommandText = "call SynchDynamic(@docid, @logs, @delim);";
                        command.Parameters.Add("docid", NpgsqlDbType.Uuid).Value = obj.Id;
                        command.Parameters.Add("logs", NpgsqlDbType.Varchar | NpgsqlDbType.Array).Value = ConvertTo.ToStringArray(obj.Logs);
                        command.Parameters.Add("delim", NpgsqlDbType.Varchar, 5).Value = "$#$";
                        command.ExecuteNonQuery();
                    }
                }
                // Reached only after every write above has returned without throwing.
                ctx.Commit();
            }

            // From here on the object is reset in memory only: it stops being new, and any number
            // returned by createdocument replaces DocNum.
            LoadProperty(obj, DocumentEdit.IsNewDocumentProperty, false);

            // Example: a new document holding DocNum 0 that gets 17 back from createdocument has
            // 17 loaded; an updated document keeps its number, because curDocNum was copied from
            // it.
            if (curDocNum != obj.DocNum)
                LoadProperty(obj, DocumentEdit.DocNumProperty, curDocNum);
            // Loading empty lists drops the saved children, so a later save sends no cells,
            // dynamic rows or logs unless new ones are added.
            LoadProperty(obj, DocumentEdit.CellsProperty, new OiDataList<CellEdit>());
            LoadProperty(obj, DocumentEdit.DynamicProperty, new OiDataList<DynamicEdit>());
            LoadProperty(obj, DocumentEdit.LogsProperty, new OiDataList<DynamicLogEdit>());
            // The new empty lists are marked old before the root, and then the root itself, so the
            // returned graph reads as unchanged.
            MarkOld(obj.Cells);
            MarkOld(obj.Dynamic);
            MarkOld(obj.Logs);
            MarkOld(obj);
            return obj;
        }

        /// <summary>
        /// Rewrites the header of an existing document through UpdateDocument, binding nineteen
        /// named parameters. It is called from Update, and asking for the manager by the same name
        /// makes this command share Update's connection and transaction.
        /// </summary>
        private void UpdateObject(DocumentEdit obj)
        {
            // get current Csla connection
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                // Parameters are matched to the @names in the call text, so the order in which
                // they are added below does not have to follow the argument order.
                using (var command = new Npgsql.NpgsqlCommand("call UpdateDocument(@p_ID, @p_STATUS, @p_IS_HEAD_SIGN, @p_HEAD_SIGN_ID, @p_IS_ENVOY_SIGN, @p_ENVOY_SIGN_ID, @p_IS_ACC_GENERAL_SIGN, @p_ACC_GENERAL_SIGN_ID, @p_IS_EXECUTOR_SIGN, @p_EXECUTOR_SIGN_ID, @p_SIGNING_DATE, @p_UNIT, @p_REG_DATE, @p_IS_VERIFIED, @p_ACC_GENERAL_WAR_ID, @p_ENVOY_WAR_ID, @p_CALC_STATUS, @p_CHECK_STATUS, @p_XSD_CHECK_STATUS );", ctx.Connection))
                {
                    command.CommandType = CommandType.Text;
                    command.CommandTimeout = 0;
                    command.Transaction = ctx.Transaction;

                    var p_id = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.Id
                    };

                    var p_status = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_STATUS",
                        NpgsqlDbType = NpgsqlDbType.Smallint,
                        Direction = ParameterDirection.Input,
                        Value = Convert.ToInt16(obj.Status),
                        Precision = 5,
                        Scale = 0,
                    };

                    var p_isHeadSign = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_IS_HEAD_SIGN",
                        NpgsqlDbType = NpgsqlDbType.Boolean,
                        Direction = ParameterDirection.Input,
                        Value = obj.IsHeadSign,
                    };

                    // Each signer id starts from GetValueOrDefault, which gives Guid.Empty when
                    // missing, and is replaced by NULL when the id is absent or its Is*Sign flag
                    // is false. Example: IsHeadSign false with a stored HeadSignId sends NULL, so
                    // clearing the flag also clears the id.
                    var p_headSignId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_HEAD_SIGN_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.HeadSignId.GetValueOrDefault(),
                    };
                    if (!obj.HeadSignId.HasValue || !obj.IsHeadSign)
                        p_headSignId.Value = DBNull.Value;

                    var p_isEnvoySign = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_IS_ENVOY_SIGN",
                        NpgsqlDbType = NpgsqlDbType.Boolean,
                        Direction = ParameterDirection.Input,
                        Value = obj.IsEnvoySign,
                    };

                    var p_envoySignId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_ENVOY_SIGN_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.EnvoySignId.GetValueOrDefault(),
                    };
                    if (!obj.EnvoySignId.HasValue || !obj.IsEnvoySign)
                        p_envoySignId.Value = DBNull.Value;

                    var p_isAccGeneralSign = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_IS_ACC_GENERAL_SIGN",
                        NpgsqlDbType = NpgsqlDbType.Boolean,
                        Direction = ParameterDirection.Input,
                        Value = obj.IsAccGeneralSign,
                    };

                    var p_accGeneralSignId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_ACC_GENERAL_SIGN_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.AccGeneralSignId.GetValueOrDefault(),
                    };
                    if (!obj.AccGeneralSignId.HasValue || !obj.IsAccGeneralSign)
                        p_accGeneralSignId.Value = DBNull.Value;

                    var p_isExecutorSign = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_IS_EXECUTOR_SIGN",
                        NpgsqlDbType = NpgsqlDbType.Boolean,
                        Direction = ParameterDirection.Input,
                        Value = obj.IsExecutorSign
                    };

                    var p_executorSignId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_EXECUTOR_SIGN_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.ExecutorSignId.GetValueOrDefault()
                    };
                    if (!obj.ExecutorSignId.HasValue || !obj.IsExecutorSign)
                        p_executorSignId.Value = DBNull.Value;

                    // GetValueOrDefault gives DateTime.MinValue for a missing date, and that
                    // placeholder is replaced by NULL; RegDate below is handled the same way.
                    var p_signingDate = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_SIGNING_DATE",
                        NpgsqlDbType = NpgsqlDbType.Date,
                        Direction = ParameterDirection.Input,
                        Value = obj.SigningDate.GetValueOrDefault()
                    };
                    if (!obj.SigningDate.HasValue) p_signingDate.Value = DBNull.Value;

                    var p_unit = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_UNIT",
                        NpgsqlDbType = NpgsqlDbType.Smallint,
                        Direction = ParameterDirection.Input,
                        Value = Convert.ToInt16(obj.Unit)
                    };

                    var p_regDate = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_REG_DATE",
                        NpgsqlDbType = NpgsqlDbType.Date,
                        Direction = ParameterDirection.Input,
                        Value = obj.RegDate.GetValueOrDefault()
                    };
                    if (!obj.RegDate.HasValue) p_regDate.Value = DBNull.Value;

                    command.Parameters.AddRange(new Npgsql.NpgsqlParameter[]
                    {
                        p_id,
                        p_status,
                        p_isHeadSign,
                        p_headSignId,
                        p_isEnvoySign,
                        p_envoySignId,
                        p_isAccGeneralSign,
                        p_accGeneralSignId,
                        p_isExecutorSign,
                        p_executorSignId,
                        p_signingDate,
                        p_unit,
                        p_regDate
                    });

                    command.Parameters.Add("p_IS_VERIFIED", NpgsqlDbType.Boolean).Value = obj.IsVerified;

                    // Warrant ids are nulled only when missing. Unlike signer ids they do not
                    // depend on the IsEnvoySign or IsAccGeneralSign flags here, although Fetch
                    // loads them only when those flags are set.
                    var p_accGeneralWarrantId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_ACC_GENERAL_WAR_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.AccGeneralWarrantId.GetValueOrDefault()
                    };
                    if (!obj.AccGeneralWarrantId.HasValue) p_accGeneralWarrantId.Value = DBNull.Value;
                    command.Parameters.Add(p_accGeneralWarrantId);

                    var p_envoyWarrantId = new Npgsql.NpgsqlParameter
                    {
                        ParameterName = "p_ENVOY_WAR_ID",
                        NpgsqlDbType = NpgsqlDbType.Uuid,
                        Direction = ParameterDirection.Input,
                        Value = obj.EnvoyWarrantId.GetValueOrDefault()
                    };
                    if (!obj.EnvoyWarrantId.HasValue) p_envoyWarrantId.Value = DBNull.Value;
                    command.Parameters.Add(p_envoyWarrantId);

                    command.Parameters.Add("p_CALC_STATUS", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.CalcStatus);
                    command.Parameters.Add("p_CHECK_STATUS", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.CheckStatus);
                    command.Parameters.Add("p_XSD_CHECK_STATUS", NpgsqlDbType.Smallint).Value = Convert.ToInt16(obj.XsdCheckStatus);

                    command.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
        }


        /// <summary>
        /// Loads the header of one document from its id string through the EF6 context. The string
        /// must parse as a Guid, or the Guid constructor throws. When no row matches, a new
        /// DocumentEdit with default values is still returned and marked old like a loaded one.
        /// Cells, dynamic rows and logs are not read here; their lists are only marked old.
        /// </summary>
        public DocumentEdit Fetch(String docId)
        {
            var obj = new DocumentEdit();
            Server.Factory.Main.PgSqlServer.B2NDocument doc = null;
            // The context is released before any property is set; only the entity already read is
            // used afterwards.
            using (var ctx = Csla.Data.EF6.DbContextManager<Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var gDocId = new Guid(docId);
                doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == gDocId);
            }
            if (doc != null)
            {
                // LoadProperty writes values directly, skipping rules and authorization, so the
                // loaded object is not marked dirty.
                LoadProperty(obj, DocumentEdit.IdProperty, new Guid(docId));
                LoadProperty(obj, DocumentEdit.DocNumProperty, doc.DocNumber);
                LoadProperty(obj, DocumentEdit.IsNewDocumentProperty, false);
                LoadProperty(obj, DocumentEdit.StatusProperty, doc.Status);
                LoadProperty(obj, DocumentEdit.TaxPayerIdProperty, doc.TaxPayerId);
                LoadProperty(obj, DocumentEdit.TypeIdProperty, doc.DocTypeId);

                // DocVersion is not taken from the row; a new three-byte array is loaded in its
                // place.
                LoadProperty(obj, DocumentEdit.DocVersionProperty, new byte[3]);

                LoadProperty(obj, DocumentEdit.InstanceNumberProperty, doc.InstanceNumber);
                LoadProperty(obj, DocumentEdit.CorrectionNumberProperty, doc.CorrectionNumber);
                // The stored unit number is cast to DocumentUnit, and an enum cast does not check
                // that the value is defined.
                LoadProperty(obj, DocumentEdit.UnitProperty, (DocumentUnit)doc.Unit);
                LoadProperty(obj, DocumentEdit.RegDateProperty, doc.RegDate);
                LoadProperty(obj, DocumentEdit.IsVerifiedProperty, doc.IsChecked);

                LoadProperty(obj, DocumentEdit.CalcStatusProperty, doc.CalcStatus);
                LoadProperty(obj, DocumentEdit.CheckStatusProperty, doc.CheckStatus);
                LoadProperty(obj, DocumentEdit.XsdCheckStatusProperty, doc.XsdCheckStatus);

                LoadProperty(obj, DocumentEdit.IsHeadSignProperty, doc.IsHeadSign);
                LoadProperty(obj, DocumentEdit.IsEnvoySignProperty, doc.IsEnvoySign);
                LoadProperty(obj, DocumentEdit.IsAccGeneralSignProperty, doc.IsAccGeneralSign);
                LoadProperty(obj, DocumentEdit.IsExecutorSignProperty, doc.IsExecutorSign);
                LoadProperty(obj, DocumentEdit.SigningDateProperty, doc.SigningDate);

                // Signer ids are loaded only when their flag is set, matching UpdateObject, which
                // writes NULL ids for unset flags; otherwise these properties keep their defaults.
                // The envoy and AccGeneral warrant ids follow the same flags.
                if (doc.IsHeadSign)
                    LoadProperty(obj, DocumentEdit.HeadSignIdProperty, doc.HeadSignId);

                if (doc.IsEnvoySign)
                {
                    LoadProperty(obj, DocumentEdit.EnvoySignIdProperty, doc.EnvoySignId);
                    LoadProperty(obj, DocumentEdit.EnvoyWarrantIdProperty, doc.EnvoyWarrantId);
                }

                if (doc.IsAccGeneralSign)
                {
                    LoadProperty(obj, DocumentEdit.AccGeneralSignIdProperty, doc.AccGeneralSignId);
                    LoadProperty(obj, DocumentEdit.AccGeneralWarrantIdProperty, doc.AccGeneralWarrantId);
                }

                if (doc.IsExecutorSign)
                    LoadProperty(obj, DocumentEdit.ExecutorSignIdProperty, doc.ExecutorSignId);
            }

            // The child lists and then the root are marked old, including when no row was found.
            MarkOld(obj.Dynamic);
            MarkOld(obj.Cells);
            MarkOld(obj.Logs);
            MarkOld(obj);
            return obj;
        }
    }
}
