/*
 * Plain data class with a Guid key, a long SubdocId, a string DcCookie and three integer codes; it
 * has no links to other classes.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NStateDc
    {
        public System.Guid Id { get; set; }
        public long SubdocId { get; set; }
        public string DcCookie { get; set; }
        public int DcType { get; set; }
        public int DcState { get; set; }
        public int LegacyFlag { get; set; }
    }
}
