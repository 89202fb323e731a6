/*
 * Builds an (Account, IsJoint) table from one document's sheets. For each sheet it loads the
 * account cell and the joint cell, groups sheets by account value, and turns the groups into rows
 * by two rules. The table is stored in AccJoint.
 */
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class GetCrsListJointCommandFactory : Csla.Server.ObjectFactory
    {

        /// <summary>
        /// Возвращает признаки совместного счета по счетам документа.
        /// </summary>
        /// <param name="cmd">Команда с идентификатором документа.</param>
        public GetCrsListJointCommand Execute(GetCrsListJointCommand cmd)
        {

            OiDataTable tableResult = new OiDataTable("Account", typeof (string), "IsJoint", typeof (bool));

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // выбрать объект.
                var crsSheet = (from s in ctx.DbContext.B2NCrsSheet.Include(s => s.B2NCrsSheetCell)
                                where s.DocId == cmd.DocumentId
                                select new
                                {
                                    // Matching the exact key or the key plus a colon keeps a key
                                    // such as "1:5:20" from counting. If several cells match, the
                                    // first one wins.
                                    Account = s.B2NCrsSheetCell.FirstOrDefault(f => f.CellKey.StartsWith("1:5:2:") || f.CellKey == "1:5:2"),
                                    Joint = s.B2NCrsSheetCell.FirstOrDefault(f => f.CellKey.StartsWith("1:510:3:") || f.CellKey == "1:510:3")
                                }).ToList();

              
                    // Sheets without an account cell share one group keyed by an empty string. A
                    // missing joint cell becomes an empty string in the list.
                    var joinList = from g in crsSheet
                        group g by g.Account == null? string.Empty:g.Account.CellValue
                        into Groups

                        select new
                        {
                            Account = Groups.Key,
                            joint = (from s in Groups
                                select s.Joint == null ? string.Empty : s.Joint.CellValue).ToList()
                        };

                // A single-sheet group adds a row only when its joint value is non-empty. IsJoint
                // is true only for "JointAccount".
                foreach (var item in joinList.Where(w => w.joint.Count == 1 && w.joint.Any(a => !string.IsNullOrEmpty(a))))
                {
                    tableResult.AddRow(item.Account, item.joint[0] == "JointAccount");
                }
                // A multi-sheet group adds one row per sheet only when at least one joint value is
                // empty. For example, account A with "JointAccount" and an empty value gives (A,
                // true) and (A, false).
                foreach (var item in joinList.Where(w => w.joint.Count > 1 && w.joint.Any(string.IsNullOrEmpty)))
                {
               
                    foreach(var i in item.joint)
                        tableResult.AddRow(item.Account, i == "JointAccount");
                }

                cmd.AccJoint = tableResult;
            }


            return cmd;
        }
    }
}
