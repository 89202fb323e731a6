/*
 * Holds one position record with short and full names, an integer OrderNum and the collection of
 * employees that point back to it.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NEmployeePosition
    {
        private System.Guid _id;
        public System.Guid Id { get => _id; set => _id = value; }
        private string _shortName;
        public string ShortName { get => _shortName; set => _shortName = value; }
        private string _fullName;
        public string FullName { get => _fullName; set => _fullName = value; }
        private int _orderNum;
        public int OrderNum { get => _orderNum; set => _orderNum = value; }
        private System.Collections.Generic.ICollection<B2NEmployee> _employees;
        public virtual System.Collections.Generic.ICollection<B2NEmployee> B2NEmployee { get => _employees; set => _employees = value; }
    
        public B2NEmployeePosition()
        {
            // OrderNum starts at 100 instead of the int default of 0, so a position created
            // without an explicit value gets 100.
            this.OrderNum = 100;
            // The employee collection starts empty and is not linked to any B2NEmployee's own
            // position reference.
            this.B2NEmployee = new List<B2NEmployee>();
        }
    }
}
