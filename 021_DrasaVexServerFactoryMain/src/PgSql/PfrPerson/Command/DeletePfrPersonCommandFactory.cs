/*
 * Deletes one PFR person row by id, along with the registration address, actual address and
 * passport certificate rows it points to. It first reads the person through the entity context to
 * capture the three linked ids, because they can no longer be read once the row is gone. The
 * deletes then run as text SQL commands on one transaction manager: the person first, then each
 * child row, then a single commit. The command object is returned unchanged.
 */
using System;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrPerson.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.PfrPerson.Command
{
   public class DeletePfrPersonCommandFactory : Csla.Server.ObjectFactory
   {
    public DeletePfrPersonCommand Execute(DeletePfrPersonCommand aData)
    {
      using (var vDb = ServerUtils.GetDbManager())
      {
        // All three ids stay null when no person matches aData.Id, so in that case only the person
        // delete statement runs.
        Guid? vRegAddressId = null, vActualAddressId = null, vPassportId = null;
        var vItm = vDb.DbContext.B2NPfrPersons.FirstOrDefault(x => x.Id == aData.Id);
        if (vItm != null)
        {
          vRegAddressId = vItm.RegAddressId;
          vActualAddressId = vItm.ActualAddressId;
          vPassportId = vItm.PassportId;
        }

        // Every statement below shares vTM, and Commit is reached only when no statement before it
        // throws.
        using (var vTM = ServerUtils.GetTranManager())
        {
          var vSql = "delete from B2N_PFR_PERSONS where ID = @Id; ";
          using (var vCmd = ServerUtils.CreateTextSqlCommand(vTM, vSql))
          {
            ServerUtils.AddParam(vCmd, "Id", aData.Id);
            ServerUtils.XExecuteNonQuery(vCmd);
          }
          // Each child delete runs only when the person row held a usable id for that child.
          if (vRegAddressId.NotNullOrEmpty())
          {
            vSql = "delete from B2N_PFR_ADDRESS where ID = @Id; ";
            using (var vCmd = ServerUtils.CreateTextSqlCommand(vTM, vSql))
            {
              ServerUtils.AddParam(vCmd, "Id", vRegAddressId.Value);
              ServerUtils.XExecuteNonQuery(vCmd);
            }
          }
          if (vActualAddressId.NotNullOrEmpty())
          {
            vSql = "delete from B2N_PFR_ADDRESS where ID = @Id; ";
            using (var vCmd = ServerUtils.CreateTextSqlCommand(vTM, vSql))
            {
              ServerUtils.AddParam(vCmd, "Id", vActualAddressId.Value);
              ServerUtils.XExecuteNonQuery(vCmd);
            }
          }
          if (vPassportId.NotNullOrEmpty())
          {
            vSql = "delete from B2N_CERTIFICATE where ID = @Id; ";
            using (var vCmd = ServerUtils.CreateTextSqlCommand(vTM, vSql))
            {
              ServerUtils.AddParam(vCmd, "Id", vPassportId.Value);
              ServerUtils.XExecuteNonQuery(vCmd);
            }
          }
          vTM.Commit();
        }
      }
      return aData;
    }
  }
}
