namespace DrasaVex.SqlServerManager
{
    /// <summary>Database administrator login for SqlServerEngine: fills its AdminUser/AdminPassword and checks them.</summary>
    public class LoginForm : DrasaVex.DbUninstall.DbLoginForm
    {
        public LoginForm(SqlServerEngine manager) : base((user, password, integrated) =>
        {
            manager.AdminUser = user;
            manager.AdminPassword = password;
            manager.IntergatedSecurity = integrated;
            return manager.TestAdminConnection();
        })
        {
        }
    }
}
