/*
 * Code list entry with an id, a code, a name and an optional integer category.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NNsiOkei
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Nullable<int> Category { get; set; }
    }
}
