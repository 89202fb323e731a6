namespace DrasaVex.DbUninstall
{
    /// <summary>Database administrator login for DbManager: fills its AdminUser/AdminPassword and checks them.</summary>
    public class LoginForm : DrasaVex.DbUninstall.DbLoginForm
    {
        public LoginForm(DbManager manager) : base((user, password, integrated) =>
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
