/*
 * Builds an account-to-joint-flag table for one document and returns it on the command. It loads
 * the document's sheets with their cells, takes each sheet's first account cell and first joint
 * cell, and groups them by account value.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    using DrasaVex.Domain.CrsDocument.Command;
    using DrasaVex.CoreLib.Data;
    using System;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using Csla.Data.EF6;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using DrasaVex.Domain.CrsDocument;

    public class GetCrsListJointCommandFactory : Csla.Server.ObjectFactory
    {       
        public GetCrsListJointCommand Execute(GetCrsListJointCommand cmd)
        {
            // Columns are Account (string) and IsJoint (bool), and AddRow below fills them in that
            // order.
            var result = new OiDataTable("Account", typeof(string), "IsJoint", typeof(bool));
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var crsHeader = ctx.DbContext.B2NCrsSheet.Include(s => s.B2NCrsSheetCell)
                    .Where(f => f.DocId == cmd.DocumentId)
                    .Select(s => new
                    {
                        Account = s.B2NCrsSheetCell.FirstOrDefault(f => f.CellKey.StartsWith("1:5:2:") || f.CellKey == "1:5:2"),
                        Joint = s.B2NCrsSheetCell.FirstOrDefault(f => f.CellKey.StartsWith("1:510:3:") || f.CellKey == "1:510:3")
                    }).ToList();

                // Null cells become empty strings, so sheets without an account share the ""
                // group.
                var accJoint = crsHeader.GroupBy(
                                            g => g.Account == null ? "" : g.Account.CellValue,
                                            (key, group) => new
                                            {
                                                account = key,
                                                joint = group.Select(s => s.Joint == null ? "" : s.Joint.CellValue).ToList()
                                            });

               // One-entry groups are added only when the value is non-empty, e.g.
               // ["JointAccount"] gives (A, true).
               var accWithOneJoint = accJoint.Where(w => w.joint.Count == 1 && w.joint.Any(a => !string.IsNullOrEmpty(a)));
                foreach (var data in accWithOneJoint)
                {
                    result.AddRow(data.account, data.joint[0] == "JointAccount");
                }

                // Multi-entry groups are added only if some value is empty, one row per value:
                // ["", "JointAccount"] gives (B, false) and (B, true).
                var accWithMoreJoint = accJoint.Where(w => w.joint.Count > 1 && w.joint.Any(string.IsNullOrEmpty));
                foreach (var data in accWithMoreJoint)
                {
                    foreach (var valJoint in data.joint)
                    {
                        result.AddRow(data.account, valJoint == "JointAccount");    
                    }
                }
            }
            cmd.AccJoint = result;
            return cmd;
        }
    }
}
