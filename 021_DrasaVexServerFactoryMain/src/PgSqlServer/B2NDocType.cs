/*
 * Defines a document type with its names, kind, optional accumulation and scale settings, and its
 * group and sort position. It also keeps the forms, documents, permissions and report profiles
 * that refer to it.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;

    public class B2NDocType
    {
        public System.Guid Id { get; set; }
        public string TypeName { get; set; }
        public string Description { get; set; }
        public string RegularName { get; set; }
        public string Knd { get; set; }
        /// <summary>
        /// Nullable, so these two settings can stay unset, unlike GroupNo and OrderNum, which
        /// always hold a number.
        /// </summary>
        public bool? Isaccumulable { get; set; }
        public short? ScaleIndex { get; set; }
        public short GroupNo { get; set; }
        public int OrderNum { get; set; }

        /// <summary>
        /// Forms refer to a type in two roles, as their own type and as the scatter target, hence
        /// two collections.
        /// </summary>
        public virtual ICollection<B2NDocForm> B2NDocForm_DocTypeId { get; set; }
        public virtual ICollection<B2NDocForm> B2NDocForm_ScatterToDocTypeId { get; set; }
        public virtual ICollection<B2NDocument> B2NDocument { get; set; }
        public virtual ICollection<B2NPermDocType> B2NPermDocType { get; set; }
        public virtual ICollection<B2NReportProfile> B2NReportProfile { get; set; }

        public B2NDocType()
        {
            // A new type sits in group 0 at order 0 until these are set.
            GroupNo = 0;
            OrderNum = 0;
            // All five collections start empty, not null, after construction.
            B2NDocForm_DocTypeId = new List<B2NDocForm>();
            B2NDocForm_ScatterToDocTypeId = new List<B2NDocForm>();
            B2NReportProfile = new List<B2NReportProfile>();
            B2NPermDocType = new List<B2NPermDocType>();
            B2NDocument = new List<B2NDocument>();
        }
    }
}
