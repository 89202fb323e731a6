/*
 * Pairs a Guid B2NId with an int B2WId, tagged by a short ObjectType and a string ObjectContext;
 * it has no Id, constructor or navigation property of its own.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NImportLinkB2W
    {
        public Guid B2NId
        {
            get;
            set;
        }

        public int B2WId
        {
            get;
            set;
        }

        public short ObjectType
        {
            get;
            set;
        }

        public string ObjectContext
        {
            get;
            set;
        }
    }
}
