/*
 * Sends a form record through the data portal to be updated and returns the record that comes
 * back.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.DocForm.Info;

namespace DrasaVex.Domain.DocForm.Command {
    /// <summary>
    /// Обновление записи формы документа
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocForm.Command.DocFormUpdFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormUpd : CommandBase<DocFormUpd> {
        public DocFormInfo Info;

        public DocFormUpd(DocFormInfo info) {
            Info = info;
        }

        public static DocFormInfo Execute(DocFormInfo nfo) {
            var cmd = new DocFormUpd(nfo);
            // The portal returns its own command instance, which may be a serialized copy, so Info
            // must be read from the returned cmd and not from the one built above.
            cmd = DataPortal.Execute(cmd);
            return cmd.Info;
        }
    }
}
