/*
 * Holds a version string and a bool flag; Actual reads false until a caller sets it, and
 * VersionNumber starts as null.
 */
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	public class B2NVersion
	{
		private string _VersionNumber;
		private bool _Actual;

		public string VersionNumber
		{ 
            get { return _VersionNumber;}
			set { _VersionNumber = value; }
		}

        public bool Actual
		{ 
            get { return _Actual;}
			set { _Actual = value; }
		}

		public B2NVersion()
		{
            Actual = false;  
        }
	}
}
