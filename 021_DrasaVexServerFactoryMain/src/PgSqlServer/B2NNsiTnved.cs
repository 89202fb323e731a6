/*
 * Tree-shaped entry of a row type, a code and a name: Parentid and B2NNsiTnved_Parentid refer to
 * another entry of the same type, and B2NNsiTnved1 holds a collection of them.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NNsiTnved
    {
        public B2NNsiTnved()
        {
            // The collection starts empty, so an entry with no related rows still has a non-null
            // list.
            this.B2NNsiTnved1 = new List<B2NNsiTnved>();
        }
    
        public int Id { get; set; }
        public short Rowtype { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Nullable<int> Parentid { get; set; }
    
        public virtual ICollection<B2NNsiTnved> B2NNsiTnved1 { get; set; }
        public virtual B2NNsiTnved B2NNsiTnved_Parentid { get; set; }
    }
}
