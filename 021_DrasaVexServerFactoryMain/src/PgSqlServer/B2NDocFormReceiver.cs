/*
 * Describes a document-form receiver by agency and office, and keeps the document forms linked to
 * it.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System.Collections.Generic;

    public class B2NDocFormReceiver
    {
        public int Id { get; set; }
        public string Agency { get; set; }
        public string Office { get; set; }

        public virtual ICollection<B2NDocForm> B2NDocForm { get; set; }

        public B2NDocFormReceiver()
        {
            // The collection starts empty rather than null, so forms can be added to a new
            // receiver at once.
            B2NDocForm = new List<B2NDocForm>();
        }
    }
}
