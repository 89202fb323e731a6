/*
 * Removes an employee by the command's Id through a database routine exposed on the context, then
 * returns the command unchanged. No result of the call is read.
 */
using Csla.Server;
using DrasaVex.Domain.Employee.Command;
using Csla.Data.EF6;
using Csla;

namespace DrasaVex.Server.Factory.Main.SqlServer.Employee.Command
{
    public class DeleteEmployeeCommandFactory : ObjectFactory
    {
        public DeleteEmployeeCommand Execute(DeleteEmployeeCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                ctx.DbContext.DeleteEmployee(cmd.Id);
            }

            return cmd;
        }   
    }
}
