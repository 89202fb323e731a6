/*
 * Reads one stored key value for the command's DocId and KeyCell. Result is set only when exactly
 * one row matches, and stays unchanged for zero or several matches.
 */
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using Csla.Data;
using DrasaVex.CoreLib;
using System.ComponentModel;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
  public class DocKeyCommandFactory : ObjectFactory
  {
    #region Методы

    [RunLocal]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DocKeyCommand Execute(DocKeyCommand cmd)
    {
      List<B2NDocKeyValue> values = null;
      using (var k = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // PadRight fills with '0' up to 28 characters, so "A1" becomes "A1" followed by 26 zeros.
        // Longer keys stay unchanged.
        var key = cmd.Key.PadRight(28, '0');
        values = (from p in k.DbContext.B2NDocKeyValue where p.DocId == cmd.DocId && p.KeyCell == key select p).ToList();
      }
      if (values.Count == 1)
        cmd.Result = values.FirstOrDefault().Value;
      return cmd;
    }
    #endregion
  }
}
