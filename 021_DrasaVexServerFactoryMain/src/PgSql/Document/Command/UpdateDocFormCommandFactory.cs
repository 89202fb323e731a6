/*
 * For one document, does one of two things. When the action is HasObsoleted, it clears
 * ObsoleteFormNotify. Otherwise it calls the PostgreSQL procedure getactualdocformid and assigns
 * the returned form id to DocFormId. The procedure runs over the EF context's own connection
 * through raw Npgsql, and the later SaveChanges goes through that same context. A missing document
 * means nothing is done.
 */
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Npgsql;
using NpgsqlTypes;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command {
    #region  Описание

    /// <summary>
    /// Актуализирует формат созданного документа / устанавливает флаг "Документ устарел" - перевод документа на предыдущие формат при ошибках проверок не допускающих (см. UpdateActualDocFormCommand)
    /// </summary>
    #endregion
    public class UpdateDocFormCommandFactory : ObjectFactory {
        #region  Основные методы

        public UpdateDocFormCommand Execute(UpdateDocFormCommand cmd) {
            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(p => p.Id == cmd.DocId);
                if (doc != null) {

                    // This branch only turns off the notification flag; the document's form is
                    // left alone.
                    if (cmd.DocFormAction == ObsoleteDocFormActions.HasObsoleted) {
                        doc.ObsoleteFormNotify = false;
                    }
                    else {

						Guid? NewDocFormId = null;
                        // The cast requires the context's connection to be an Npgsql connection.
                        using (NpgsqlCommand cmd1 = (NpgsqlCommand)ctx.DbContext.Database.Connection.CreateCommand()) {
                            cmd1.CommandType = CommandType.Text;
                            // In Npgsql, a timeout of 0 means the call waits without limit.
                            cmd1.CommandTimeout = 0;
                            cmd1.CommandText = "call getactualdocformid(@p_doc_id, @p_res);";

                            cmd1.Parameters.Add("p_doc_id", NpgsqlDbType.Uuid).Value = cmd.DocId;
                            // p_res is sent as InputOutput, seeded with Guid.Empty, so the
                            // procedure's output can be read back from the same parameter after
                            // the call.
                            cmd1.Parameters.Add("p_res", NpgsqlDbType.Uuid).Direction = System.Data.ParameterDirection.InputOutput;
                            cmd1.Parameters["p_res"].Value = System.Guid.Empty;
                            // EF may have closed its connection after the earlier query, so it is
                            // opened only when not already open.
                            if (cmd1.Connection.State != System.Data.ConnectionState.Open)
                                cmd1.Connection.Open();

                            cmd1.ExecuteNonQuery();

                            if (cmd1.Parameters["p_res"].Value != null)
                                NewDocFormId = (System.Guid)cmd1.Parameters["p_res"].Value;
                        }

                        // An empty Guid, whether the untouched seed or an empty result, leaves
                        // DocFormId as it was.
                        if (NewDocFormId != Guid.Empty)
                            doc.DocFormId = NewDocFormId.Value;
                    }

                    // Saves either the cleared flag or the new form id, whichever branch ran.
                    ctx.DbContext.SaveChanges();
                }
            }

            return cmd;
        }

        #endregion
    }
}
