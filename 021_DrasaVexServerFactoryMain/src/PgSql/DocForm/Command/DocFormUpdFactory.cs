/*
 * Saves one document form through the upd_DOC_FORM database procedure and returns the command with
 * the form read back from the database. Execute picks the form id, binds each form field from
 * cmd.Info as a typed parameter, runs the call inside a transaction taken from TransactionManager,
 * and commits it. Null nullable values and empty strings are sent as DBNull. After the transaction
 * scope closes, DocFormInfoFactory fetches the form by the same id, so the caller gets what the
 * database now holds, including a newly generated id for a new form.
 */
using System;
using DrasaVex.Domain.DocForm.Command;
using DrasaVex.Domain.DocForm.Info;
using Csla.Server;
using Csla.Data.EF6;
using Npgsql;
using Csla.Data;
using NpgsqlTypes;
using DrasaVex.Server.Factory.Main.PgSql.DocForm.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.DocForm.Command
{
    class DocFormUpdFactory : ObjectFactory
    {
        public DocFormUpd Execute(DocFormUpd cmd)
        {
            // An existing non-empty Id is kept. A null or Guid.Empty Id gets a fresh Guid, so a
            // form whose Id is null is saved under a new id, and that same id is used for the read
            // at the end.
            Guid? id = (cmd.Info.Id != null && Guid.Empty != cmd.Info.Id.Value) ? cmd.Info.Id : Guid.NewGuid();
            using (var manager = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var exe = new NpgsqlCommand("upd_DOC_FORM", manager.Connection))
                {
                    exe.CommandType = System.Data.CommandType.Text;
                    // A timeout of zero lets the call run without a time limit.
                    exe.CommandTimeout = 0;
                    exe.CommandText = "call upd_DOC_FORM(@id uuid, @doc_type_id uuid, @begin_date date, @end_date date, " +
                                   "@doc_form_num integer, @can_correct boolean, @can_instantiate boolean, @export_format_type character varying, @alt_name character varying, " +
                                    "@scatter_to_doc_type_id uuid, @attachments_set smallint, @disabled boolean, @alter_prof_details boolean, @deletethis boolean " +
                                    ", @can_sign_executor boolean, @xml_format_date date , @xml_format_scheme character varying , @xml_format_version character varying, @doc_form_receiver_id integer);";
                    exe.Transaction = manager.Transaction;
                    exe.Parameters.Add("ID", NpgsqlDbType.Uuid);
                    exe.Parameters.Add("DOC_TYPE_ID", NpgsqlDbType.Uuid);
                    exe.Parameters.Add("SCATTER_TO_DOC_TYPE_ID", NpgsqlDbType.Uuid);

                    // Both branches give ID the same value that was chosen for id above.
                    if (cmd.Info.Id != null && Guid.Empty != cmd.Info.Id.Value)
                        exe.Parameters["ID"].Value = cmd.Info.Id.Value;
                    else
                        exe.Parameters["ID"].Value = id;

                    // When DocTypeId is Guid.Empty no value is assigned here; the same holds for
                    // ScatterToDocTypeId when it is null or empty.
                    if (Guid.Empty != cmd.Info.DocTypeId)
                        exe.Parameters["DOC_TYPE_ID"].Value = cmd.Info.DocTypeId;
                    if (cmd.Info.ScatterToDocTypeId != null && Guid.Empty != cmd.Info.ScatterToDocTypeId.Value)
                        exe.Parameters["SCATTER_TO_DOC_TYPE_ID"].Value = cmd.Info.ScatterToDocTypeId.Value;
                    exe.Parameters.Add("BEGIN_DATE", NpgsqlDbType.Date).Value = cmd.Info.BeginDate;
                    exe.Parameters.Add("END_DATE", NpgsqlDbType.Date).Value = cmd.Info.EndDate;
                    exe.Parameters.Add("DOC_FORM_NUM", NpgsqlDbType.Integer).Value = cmd.Info.FormNum;
                    exe.Parameters.Add("CAN_CORRECT", NpgsqlDbType.Bit).Value = cmd.Info.CanCorrect;
                    exe.Parameters.Add("CAN_INSTANTIATE", NpgsqlDbType.Bit).Value = cmd.Info.CanInstantiate;
                    exe.Parameters.Add("EXPORT_FORMAT_TYPE", NpgsqlDbType.Varchar).Value = cmd.Info.ExportFormatType;
                    exe.Parameters.Add("ALT_NAME", NpgsqlDbType.Varchar).Value = cmd.Info.AltName;
                    exe.Parameters.Add("ATTACHMENTS_SET", NpgsqlDbType.Smallint).Value = cmd.Info.AttachmentsSet;
                    // The disabled flag is always sent: 1 when true, 0 when false.
                    if (cmd.Info.Disabled)
                        exe.Parameters.Add("DISABLED", NpgsqlDbType.Bit).Value = 1;
                    else
                        exe.Parameters.Add("DISABLED", NpgsqlDbType.Bit).Value = 0;
                    exe.Parameters.Add("CAN_SIGN_EXECUTOR", NpgsqlDbType.Bit).Value = cmd.Info.CanSignExecutor;
                    // ALTER_PROF_DETAILS is sent as 1 on every call, whatever the form data holds.
                    exe.Parameters.Add("ALTER_PROF_DETAILS", NpgsqlDbType.Bit).Value = 1;
                    // Only the date part of XmlFormatDate is sent, and a null date is sent as
                    // DBNull.
                    if (cmd.Info.XmlFormatDate != null)
                        exe.Parameters.Add("XML_FORMAT_DATE", NpgsqlDbType.Date).Value = cmd.Info.XmlFormatDate.Value.Date;
                    else
                        exe.Parameters.Add("XML_FORMAT_DATE", NpgsqlDbType.Date).Value = DBNull.Value;

                    // An empty scheme or version string is sent as DBNull, not as an empty string.
                    if (string.IsNullOrEmpty(cmd.Info.XmlFormatScheme))
                        exe.Parameters.Add("XML_FORMAT_SCHEME", NpgsqlDbType.Varchar).Value = DBNull.Value;
                    else
                        exe.Parameters.Add("XML_FORMAT_SCHEME", NpgsqlDbType.Varchar).Value = cmd.Info.XmlFormatScheme;

                    if (string.IsNullOrEmpty(cmd.Info.XmlFormatVersion))
                        exe.Parameters.Add("XML_FORMAT_VERSION", NpgsqlDbType.Varchar).Value = DBNull.Value;
                    else
                        exe.Parameters.Add("XML_FORMAT_VERSION", NpgsqlDbType.Varchar).Value = cmd.Info.XmlFormatVersion;

                    // A null receiver id is sent as DBNull; otherwise its integer value is sent.
                    if (cmd.Info.DocFormReceiverId != null)
                        exe.Parameters.Add("DOC_FORM_RECEIVER_ID", NpgsqlDbType.Integer).Value = cmd.Info.DocFormReceiverId.Value;
                    else
                        exe.Parameters.Add("DOC_FORM_RECEIVER_ID", NpgsqlDbType.Integer).Value = DBNull.Value;

                    exe.ExecuteNonQuery();
                    // Commit runs only after the call returns, so an exception from
                    // ExecuteNonQuery skips it.
                    manager.Commit();
                }
            }
            // Reading by id.Value works for both new and existing forms, because id holds the id
            // the procedure was called with, and the read happens after the commit.
            cmd.Info = new DocFormInfoFactory().Fetch(id.Value);
            return cmd;
        }
    }
}
