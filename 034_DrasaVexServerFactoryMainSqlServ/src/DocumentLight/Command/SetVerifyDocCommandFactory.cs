/*
 * Sets or clears the checked flag of one B2N document through the shared Entity Framework context
 * named B2SqlDbContext, then saves at once.
 */
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using NLog;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;
using Csla.Data.EF6;
using DrasaVex.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command
{
    /// <summary>
    /// Фабрика создания команды установки/снятия признака проверки документа
    /// </summary>
    public class SetVerifyDocCommandFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal]
        public SetVerifyDocCommand Execute(SetVerifyDocCommand cmd)
        {
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The document is looked up by the command's DocumentId, and IsVerify becomes the
                // new flag. SaveChanges runs no matter how many users share the context.
                var doc = manager.DbContext.B2NDocument.FirstOrDefault(kv => kv.Id == cmd.DocumentId);
                doc.IsChecked = cmd.IsVerify;
                manager.DbContext.SaveChanges();
            }

            return cmd;
        }
    }
}
