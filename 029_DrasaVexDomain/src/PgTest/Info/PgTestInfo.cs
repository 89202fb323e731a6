/*
 * Holds a single read-only Name. It is the element type of PgTestInfoList, which is bound to a
 * factory in the PgSql assembly instead of the SqlServer one.
 */
using System;
using Csla;
using DrasaVex.Core.Properties;

namespace DrasaVex.Domain.PgTest.Info
{
	//class declaration
	[Serializable]
    public class PgTestInfo : Csla.ReadOnlyBase<PgTestInfo> 
	{
        #region Business Properties and Methods

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        #endregion
	}// class definition end
}
