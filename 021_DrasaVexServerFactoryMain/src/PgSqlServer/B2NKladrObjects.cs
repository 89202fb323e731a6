/*
 * Holds one node of a hierarchy of objects, each with a name, an optional abbreviation through
 * AbbrevId, a nullable Level, an optional parent through ParentId, and PostIndex, GniNum and Okato
 * as text. The parent is reachable both as the ParentId number and as the B2NKladrObjects_ParentId
 * reference, and B2NKladrObjects1 is a collection of the same type.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NKladrObjects
    {
        public int Id
        {
            get;
            set;
        }

        public string ObjectName
        {
            get;
            set;
        }

        public Nullable<short> AbbrevId
        {
            get;
            set;
        }

        public Nullable<short> Level
        {
            get;
            set;
        }

        /// <summary>
        /// A null ParentId means no parent is set. Setting it changes neither
        /// B2NKladrObjects_ParentId nor any B2NKladrObjects1 collection, so callers must keep them
        /// in step.
        /// </summary>
        public Nullable<int> ParentId
        {
            get;
            set;
        }

        public string PostIndex
        {
            get;
            set;
        }

        public string GniNum
        {
            get;
            set;
        }

        public string Okato
        {
            get;
            set;
        }

        public virtual ICollection<B2NKladrObjects> B2NKladrObjects1
        {
            get;
            set;
        }

        public virtual B2NKladrAbbrevs B2NKladrAbbrevs
        {
            get;
            set;
        }

        public virtual B2NKladrObjects B2NKladrObjects_ParentId
        {
            get;
            set;
        }
        /// <summary>
        /// Starts B2NKladrObjects1 empty so items can be added at once; Level is never derived from
        /// the parent chain here.
        /// </summary>
        public B2NKladrObjects()
        {
            this.B2NKladrObjects1 = new List<B2NKladrObjects>();
        }
    }
}
