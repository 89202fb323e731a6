/*
 * Writes a legal person's subject record through the UpdateSubject and CreateSubject stored
 * procedures. Both static methods use the caller's transaction manager and enlist their command in
 * its transaction, leaving commit or rollback to the caller. They send the same six parameters,
 * with the id passed separately from the object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit
{
    public class SubjectEditFactory : ObjectFactory
    {
        public static void UpdateSubject(Guid id, LegalPersonEdit obj, SubjectType subjectType, TransactionManager<SqlConnection, SqlTransaction> man)
        {
            using (SqlCommand command = new SqlCommand("UpdateSubject", man.Connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command is given that transaction.
                command.Transaction = man.Transaction;

                command.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = id;
                // Each parameter is given a fixed size: INN up to 12 characters, KPP 9, and both
                // names 500. SqlClient truncates longer input strings to the declared size.
                command.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = obj.Inn;
                command.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = obj.Kpp;
                command.Parameters.Add("@SHORT_NAME", SqlDbType.VarChar, 500).Value = obj.ShortName;
                // The subjectType enum is cast to int and sent as SmallInt.
                command.Parameters.Add("@TYPE", SqlDbType.SmallInt).Value = (int)subjectType;
                command.Parameters.Add("@FULL_NAME", SqlDbType.VarChar, 500).Value = obj.FullName;
                
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Takes the same parameters as UpdateSubject, and the caller chooses the new record's id.
        /// </summary>
        public static void CreateSubject(Guid id, LegalPersonEdit obj, SubjectType subjectType, TransactionManager<SqlConnection, SqlTransaction> man)
        {
            using (SqlCommand command = new SqlCommand("CreateSubject", man.Connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Transaction = man.Transaction;

                command.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = id;
                command.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = obj.Inn;
                command.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = obj.Kpp;
                command.Parameters.Add("@SHORT_NAME", SqlDbType.VarChar, 500).Value = obj.ShortName;
                command.Parameters.Add("@TYPE", SqlDbType.SmallInt).Value = (int)subjectType;
                command.Parameters.Add("@FULL_NAME", SqlDbType.VarChar, 500).Value = obj.FullName;

                command.ExecuteNonQuery();
            }
        }
    }
}
