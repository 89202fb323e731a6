/*
 * Reads the sheet rows of one document in ascending Id order and returns them as a CrsSheetList
 * placed on the command. The rows can be narrowed to a single sheet id and, when OnlyCahged is
 * set, to rows whose ModeWork is 2 or 3. Cell rows are not read.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Util;
using DrasaVex.Server.Factory.Main.SqlServer.Util;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class SelectCrsDocCommandFactory : ObjectFactory
    {
        public SelectCrsDocCommand Execute(SelectCrsDocCommand cmd)
        {
           cmd.ListSheet = this.RestoreAll(cmd);
           return cmd;
        }
        
        private CrsSheetList RestoreAll(SelectCrsDocCommand cmd)
        {
            var sheets = new CrsSheetList();
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var ctx = dbContextManager.DbContext;

                // Each optional part of the filter is true when its option is off, so a null
                // SheetId and a false OnlyCahged select every sheet of the document.
                foreach (var sheet in ctx.B2NCrsSheet.Where(f => f.DocId == cmd.DocumentId && 
                                                                 (!cmd.SheetId.HasValue || f.Id == cmd.SheetId.Value) && 
                                                                 (!cmd.OnlyCahged || f.ModeWork == 2 || f.ModeWork== 3)
                                                           ).OrderBy(o => o.Id))
                {
                    var sh = new CrsSheet();
                    sh.Id = sheet.Id;
                    sh.Caption = sheet.Caption;
                    sh.CorrRefId = sheet.CorrDocRefId;
                    // DocId and NumSheet are read with .Value, so a row with null in either throws
                    // instead of being mapped.
                    sh.DocId = sheet.DocId.Value;
                    sh.DocRefId = sheet.DocRefId;
                    sh.FormVersion = sheet.FormVersion;
                    // A null ModeWork or Excluded leaves the CrsSheet default in place.
                    if (sheet.ModeWork != null)
                        sh.ModeWork = (short)sheet.ModeWork.Value;
                    sh.NumSheet = sheet.NumSheet.Value;
                    sh.PayerNo = sheet.PayerNo;
                    if (sheet.Excluded != null)
                        sh.Excluded = sheet.Excluded.Value;
                    sheets.Sheets.Add(sh);
                }
            }

            cmd.ListSheet = sheets;
            return sheets;
        }

    }
}
