/*
 * Saves a document form through the upd_DOC_FORM stored procedure and returns the command with its
 * Info reloaded from the database. Execute maps each Info field to a procedure parameter inside a
 * connection transaction and commits. It then fetches the stored form again by its id, so the
 * caller sees what was written, including an id generated here for a form that had none.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Csla.Data;
using DrasaVex.Domain.DocForm.Command;
using DrasaVex.Server.Factory.Main.SqlServer.DocForm.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocForm.Command
{
  internal class DocFormUpdFactory : ObjectFactory
  {
        public Domain.DocForm.Command.DocFormUpd Execute(Domain.DocForm.Command.DocFormUpd cmd)
        {
            // An Info id that is null or Guid.Empty means a new form, so a fresh Guid is used
            // instead. The same value is passed as @ID and later used for the reload. For example,
            // Id = Guid.Empty gives a new Guid g, @ID = g, and the reload fetches g.
            Guid? id = cmd.Info.Id.HasValue && cmd.Info.Id.Value != Guid.Empty ? cmd.Info.Id.Value : Guid.NewGuid();
            using (var man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var command = new SqlCommand("upd_DOC_FORM", man.Connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Transaction = man.Transaction;
                    // These three parameters are added without a value and filled below only when
                    // their source is set. An empty DocTypeId or ScatterToDocTypeId therefore
                    // leaves its parameter unset, unlike the later optional fields, which pass
                    // DBNull.Value explicitly.
                    command.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier);
                    command.Parameters.Add("@DOC_TYPE_ID", System.Data.SqlDbType.UniqueIdentifier);
                    command.Parameters.Add("@SCATTER_TO_DOC_TYPE_ID", System.Data.SqlDbType.UniqueIdentifier);
                    if (cmd.Info.Id != null && Guid.Empty != cmd.Info.Id.Value)
                    {
                        command.Parameters["@ID"].Value = cmd.Info.Id.Value;
                    }
                    else
                        command.Parameters["@ID"].Value = id;
                    if (Guid.Empty != cmd.Info.DocTypeId)
                    {
                        command.Parameters["@DOC_TYPE_ID"].Value = cmd.Info.DocTypeId;
                    }
                    if (cmd.Info.ScatterToDocTypeId != null && Guid.Empty != cmd.Info.ScatterToDocTypeId.Value)
                    {
                        command.Parameters["@SCATTER_TO_DOC_TYPE_ID"].Value = cmd.Info.ScatterToDocTypeId.Value;
                    }
                    // Begin and end dates are sent as SQL date values, and FormNum is sent as an
                    // int.
                    command.Parameters.Add("@BEGIN_DATE", System.Data.SqlDbType.Date).Value = cmd.Info.BeginDate;
                    command.Parameters.Add("@END_DATE", System.Data.SqlDbType.Date).Value = cmd.Info.EndDate;
                    command.Parameters.Add("@DOC_FORM_NUM", System.Data.SqlDbType.Int).Value = cmd.Info.FormNum;
                    command.Parameters.Add("@CAN_CORRECT", System.Data.SqlDbType.Bit).Value = cmd.Info.CanCorrect;
                    command.Parameters.Add("@CAN_INSTANTIATE", System.Data.SqlDbType.Bit).Value = cmd.Info.CanInstantiate;
                    command.Parameters.Add("@EXPORT_FORMAT_TYPE", System.Data.SqlDbType.VarChar).Value = cmd.Info.ExportFormatType;
                    command.Parameters.Add("@ALT_NAME", System.Data.SqlDbType.VarChar).Value = cmd.Info.AltName;
                    command.Parameters.Add("@ATTACHMENTS_SET", System.Data.SqlDbType.TinyInt).Value = cmd.Info.AttachmentsSet;
                    // @DISABLED is sent only when Disabled is true; otherwise the parameter is
                    // left out of the call entirely.
                    if (cmd.Info.Disabled == true)
                    {
                        command.Parameters.Add("@DISABLED", System.Data.SqlDbType.Bit).Value = 1;
                    }
                    command.Parameters.Add("@CAN_SIGN_EXECUTOR", System.Data.SqlDbType.Bit).Value = cmd.Info.CanSignExecutor;
                    // @ALTER_PROF_DETAILS is always passed as 1, whatever the Info holds.
                    command.Parameters.Add("@ALTER_PROF_DETAILS", System.Data.SqlDbType.Bit).Value = 1;
                    // Only the date part of XmlFormatDate is sent; a missing date goes as
                    // DBNull.Value.
                    if (cmd.Info.XmlFormatDate != null)
                    {
                        command.Parameters.Add("@XML_FORMAT_DATE", System.Data.SqlDbType.Date).Value = cmd.Info.XmlFormatDate.Value.Date;
                    }
                    else
                    {
                        command.Parameters.Add("@XML_FORMAT_DATE", System.Data.SqlDbType.Date).Value = DBNull.Value;
                    }

                    // Null and empty strings are both sent as DBNull.Value, here and for
                    // @XML_FORMAT_VERSION below.
                    if (string.IsNullOrEmpty(cmd.Info.XmlFormatScheme))
                    {
                        command.Parameters.Add("@XML_FORMAT_SCHEME", System.Data.SqlDbType.VarChar).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@XML_FORMAT_SCHEME", System.Data.SqlDbType.VarChar).Value = cmd.Info.XmlFormatScheme;
                    }

                    if (string.IsNullOrEmpty(cmd.Info.XmlFormatVersion))
                    {
                        command.Parameters.Add("@XML_FORMAT_VERSION", System.Data.SqlDbType.VarChar).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@XML_FORMAT_VERSION", System.Data.SqlDbType.VarChar).Value = cmd.Info.XmlFormatVersion;
                    }

                    // A missing receiver id is sent as DBNull.Value; otherwise the id is passed as
                    // an int.
                    if (cmd.Info.DocFormReceiverId != null)
                    {
                        command.Parameters.Add("@DOC_FORM_RECEIVER_ID", System.Data.SqlDbType.Int).Value = cmd.Info.DocFormReceiverId.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@DOC_FORM_RECEIVER_ID", System.Data.SqlDbType.Int).Value = DBNull.Value;
                    }

                    command.ExecuteNonQuery();
                    // Commit follows the single ExecuteNonQuery, so if the procedure throws,
                    // Commit is not reached.
                    man.Commit();
                }
            }
            // The reload runs after the transaction manager is disposed, so it reads committed
            // data. id always has a value here because it was set at the top.
            cmd.Info = new DocFormInfoFactory().Fetch(id.Value);

            return cmd;
        }
    }
}
