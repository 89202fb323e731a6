/*
 * Stores one string cell value with two required integer ids, an optional sheet and row position,
 * and references to a B2NExternalAttribute and a B2NExternalUnloadDoc object.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NExternalUnloadCell
    {
        public int Id { get; set; }
        public int ExtDocId { get; set; }
        public int ExtAttrId { get; set; }
        public Nullable<int> CellSheet { get; set; }
        public Nullable<int> CellRow { get; set; }
        public string CellValue { get; set; }

        public virtual B2NExternalAttribute B2NExternalAttribute { get; set; }
        public virtual B2NExternalUnloadDoc B2NExternalUnloadDoc { get; set; }
    }

    public partial class B2NExternalUnloadCell
    {
        public B2NExternalUnloadCell()
        {
        }
    }

}
