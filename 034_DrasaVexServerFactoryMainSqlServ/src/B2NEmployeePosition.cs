namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_EmployeePosition
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEmployeePosition
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public string ShortName { get; set; } // ShortName
        public string FullName { get; set; } // FullName
        public int OrderNum { get; set; } // OrderNum
    
        // Reverse navigation
    
        /// <summary>
        /// Child B2NEmployees where [B2N_Employee].[PositionId] point to this entity (FK_B2N_Employee_B2N_EmployeePosition)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NEmployee> B2NEmployee { get; set; } // B2N_Employee.FK_B2N_Employee_B2N_EmployeePosition
        
        public B2NEmployeePosition()
        {
            OrderNum = 100;
            this.B2NEmployee = new System.Collections.Generic.List<B2NEmployee>();
        }
    }

}
// </auto-generated>
