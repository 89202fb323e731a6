/*
 * Defines the settings and operations shared by the database removers. Subclasses fill server,
 * database, user and admin properties from command-line arguments through GetArgValue, then open
 * an admin connection with CreateAdminConnect before checking for the database or dropping it and
 * its login.
 */
using System;

namespace DrasaVex.DbUninstall
{
	public abstract class DbManager : IDisposable
	{
        public bool IntergatedSecurity { get; set; }
        public string AdminUser { get; set; }
        public string AdminPassword { get; set; }
		public string ServerName { get; set; }
		public string UserPassword { get; set; }
        public string UserName { get; set; }
		protected DbManager()
		{
		}
	    /// <summary>
	    /// Finds the first argument equal to key, ignoring case, and returns the one after it. A
	    /// missing key, a key in last place, or a next argument starting with "-" gives an empty
	    /// string, so {"-s", "-db", "x"} gives empty for "-s".
	    /// </summary>
	    public string GetArgValue(string[] args, string key, bool lowcase = false)
	    {
	        var keyIndex = -1;
	        for (var i = 0; i < args.Length; i++)
	        {
	            if (string.Equals(args[i], key, StringComparison.CurrentCultureIgnoreCase))
	            {
	                keyIndex = i;
	                break;
	            }
	        }
	        if (keyIndex != -1 && args.Length > keyIndex + 1)
	        {
	            var value = args[keyIndex + 1];
	            if (!string.IsNullOrWhiteSpace(value) && value.StartsWith("-"))
	            {
	                return string.Empty;
	            }
	            return lowcase ? args[keyIndex + 1].ToLower() : args[keyIndex + 1];
	        }
	        return string.Empty;
	    }


		public abstract void Dispose();
         public string DatabaseName { get; set; }
		 public abstract bool TestAdminConnection();
        public abstract bool IsDbExists();
		public abstract bool CreateAdminConnect();
        public abstract void DropB2NextDb();
        public abstract void DropB2NextLogin();
    }
}
