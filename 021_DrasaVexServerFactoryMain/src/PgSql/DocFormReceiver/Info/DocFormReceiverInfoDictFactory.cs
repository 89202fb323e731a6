/*
 * Builds a dictionary that maps each document form id to its receiver agency and office, loaded in
 * one query from the PostgreSQL context. Each entry, and then the dictionary wrapper, is made
 * writable only while its properties are loaded and is then set back to read-only.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;

using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocFormReceiver.Info
{
    public class DocFormReceiverInfoDictFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this fetch on the calling side instead of sending it
        /// to a remote server.
        /// </summary>
        [RunLocal]
        public DocFormReceiverInfoDict Fetch()
        {
            var rez = new DocFormReceiverInfoDict();
            this.SetIsReadOnly(rez, false);
            IList<B2NDocForm> docForms;
            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads each form's receiver in the same query. The list is materialised
                // before the context scope closes, so the loop below needs no open context.
                docForms =
                    mgr.DbContext.B2NDocForm
                    .Include(f => f.B2NDocFormReceiver)
                    .ToList();
            }
            Dictionary<Guid, DocFormReceiverInfo> dict = new Dictionary<Guid, DocFormReceiverInfo>();
            foreach (B2NDocForm docForm in docForms)
            {
                DocFormReceiverInfo info = new DocFormReceiverInfo();
                this.SetIsReadOnly(info, false);
                // A form with no receiver gets empty agency and office strings. Otherwise every
                // "ИФНС" in the agency text is replaced by "ФНС".
                LoadProperty(info, DocFormReceiverInfo.AgencyProperty, docForm.B2NDocFormReceiver == null ? string.Empty : docForm.B2NDocFormReceiver.Agency.Replace("ИФНС", "ФНС"));
                LoadProperty(info, DocFormReceiverInfo.OfficeProperty, docForm.B2NDocFormReceiver == null ? string.Empty : docForm.B2NDocFormReceiver.Office);
                this.SetIsReadOnly(info, true);
                // The indexer overwrites on a repeated id instead of throwing.
                dict[docForm.Id] = info;
            }
            LoadProperty(rez, DocFormReceiverInfoDict.DictProperty, dict);
            this.SetIsReadOnly(rez, true);
            return rez;
        }
    }
}
