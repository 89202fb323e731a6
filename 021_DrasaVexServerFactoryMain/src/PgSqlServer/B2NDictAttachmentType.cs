/*
 * Describes one attachment type within a set, with a display name, a sort number and an optional
 * file type.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDictAttachmentType
    {
        public int Id { get; set; }
        /// <summary>
        /// Not nullable, unlike FileTypeId and AttachmentType, so every row carries a set value.
        /// </summary>
        public int AttachmentSet { get; set; }
        public Nullable<int> FileTypeId { get; set; }
        public string Name { get; set; }
        public Nullable<int> OrderNum { get; set; }
        public Nullable<int> AttachmentType { get; set; }
        public virtual B2NDictAttachmentSet B2NDictAttachmentSet { get; set; }
        public virtual B2NFileType B2NFileType { get; set; }
    }
}
