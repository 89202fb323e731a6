/*
 * Counts a document's sheets through the EF context and stores the number in the command's Result.
 */
using System;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class GetCountSheetCommandFactory : Csla.Server.ObjectFactory
    {

        [Csla.RunLocal()]
        public GetCountSheetCommand Execute(GetCountSheetCommand cmd)
        {
            // With IsMain every sheet of DocId counts; otherwise only sheets whose ModeWork is set
            // and above 1 count. ModeWork values null, 1, 2 and 3 give 4 and 2.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // выбрать объект.
                cmd.Result =
                    ctx.DbContext.B2NCrsSheet.Count(s => s.DocId == cmd.DocId && (cmd.IsMain || 
                        (!cmd.IsMain && s.ModeWork.HasValue && s.ModeWork.Value > 1)));
            }

            return cmd;
        }
    }
}
