/*
 * Saves a document type by calling the stored procedure upd_DOC_TYPE inside a transaction from the
 * CSLA TransactionManager on "B2SqlDbContext", mapping DocTypeInfo fields to parameters. @ID is
 * input-output: an existing id is sent in, while for a new type it is left unset and the value the
 * procedure returns is copied into cmd.info after the commit.
 */
using System.Data; 
using System.Transactions;
using Csla;
using Csla.Server;
using DrasaVex.Domain.DocType.Command;
using DrasaVex.Domain.DocType.Info;
using Csla.Data;
using System.Data.SqlClient;
using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocType.Command
{
    class DocTypeUpdFactory : ObjectFactory
    {
        public DocTypeUpd Execute(DocTypeUpd cmd)
        {
            using (var tr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand command = new SqlCommand("upd_DOC_TYPE", tr.Connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Transaction = tr.Transaction;
                    command.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Direction = ParameterDirection.InputOutput;
                    // A null id or Guid.Empty both count as a new type, and no value is assigned
                    // to @ID.
                    if (cmd.info.Id != null && Guid.Empty != cmd.info.Id.Value)
                    {
                        command.Parameters["@ID"].Value = cmd.info.Id.Value;
                    }
                    command.Parameters.Add("@TYPE_NAME", SqlDbType.VarChar).Value = cmd.info.TypeName;
                    command.Parameters.Add("@DESCRIPTION", SqlDbType.VarChar).Value = cmd.info.Description;
                    command.Parameters.Add("@REGULAR_NAME", SqlDbType.VarChar).Value = cmd.info.RegularName;
                    command.Parameters.Add("@KND", SqlDbType.VarChar).Value = cmd.info.KND;
                    command.Parameters.Add("@ISACCUMULABLE", SqlDbType.Bit).Value = cmd.info.IsAccumulable;
                    // An Empty unit is sent as database NULL; any other unit is sent as its enum
                    // value in the tinyint parameter.
                    if (cmd.info.UnitDefault == DrasaVex.Domain.Enums.DocumentUnit.Empty)
                    {
                        command.Parameters.Add("@SCALE_INDEX", SqlDbType.TinyInt).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@SCALE_INDEX", SqlDbType.TinyInt).Value = cmd.info.UnitDefault;
                    }
                    command.Parameters.Add("@DOC_TYPE_GROUP_NO", SqlDbType.SmallInt).Value = (int)cmd.info.DocTypeGroupNo;
                    command.Parameters.Add("@ORDER_NUM", SqlDbType.Int).Value = cmd.info.OrderNum;
                    command.ExecuteNonQuery();

                    // The output @ID is read only after the commit, so an exception from
                    // ExecuteNonQuery leaves cmd.info unchanged.
                    tr.Commit();

                    if (cmd.info.Id == null || Guid.Empty == cmd.info.Id.Value)
                    {
                        // The same new-type test as above decides whether the generated id is
                        // written back through LoadProperty.
                        LoadProperty(cmd.info, DocTypeInfo.propId, command.Parameters["@ID"].Value);
                    }
                }
            }

            // Returns the same command instance, with Id filled in for a newly created type.
            return cmd;
        }
    }
}
