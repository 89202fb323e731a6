namespace DrasaVex.SqlServerManagement
{
    /// <summary>Database administrator login for SqlDbManager: fills its AdminUser/AdminPassword and checks them.</summary>
    public class LoginForm : DrasaVex.DbUninstall.DbLoginForm
    {
        public LoginForm(SqlDbManager manager) : base((user, password, integrated) =>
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
