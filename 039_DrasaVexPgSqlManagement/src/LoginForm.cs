namespace DrasaVex.PgSqlManagement
{
    /// <summary>Database administrator login for PgDbManager: fills its AdminUser/AdminPassword and checks them.</summary>
    public class LoginForm : DrasaVex.DbUninstall.DbLoginForm
    {
        public LoginForm(PgDbManager manager) : base((user, password, integrated) =>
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
