/*
 * Builds an IcrsCitizenshipInfoList holding one IcrsCitizenshipInfo for each row of the
 * B2NIcrsCitizenship set. Fetch runs in the caller's process because of [RunLocal]. It unlocks the
 * read-only list, reads the rows through a named, pooled EF6 context, and turns each row into a
 * child with createFromB2N. It locks the list again before returning it, so callers cannot add or
 * remove items.
 */
using DrasaVex.Domain.ICRS.Info;
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    /// <summary>
    /// This class is used as (Object) Factory for CSLA.Net pattern and is intended
    /// to retrieve data from underlying DataBase.
    /// </summary>
    internal class IcrsCitizenshipInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IcrsCitizenshipInfoList Fetch()
        {
            IcrsCitizenshipInfoList lBusinessObjectList = new IcrsCitizenshipInfoList();
            SetIsReadOnly(lBusinessObjectList, false);

            // GetManager shares one context per name within the current logical call. Disposing
            // the manager at the end of this block gives up that share, so all rows must be read
            // inside it.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // No filter or ordering is applied. Every row is loaded, in whatever order the
                // database returns it.
                foreach (B2NIcrsCitizenship src in dbContextManager.DbContext.B2NIcrsCitizenship)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        private IcrsCitizenshipInfo createFromB2N(B2NIcrsCitizenship src)
        {
            IcrsCitizenshipInfo dst = new IcrsCitizenshipInfo();

            // Each column is copied straight from the row. Null or empty values pass through
            // untouched, because this method makes no checks of its own.
            LoadProperty(dst, IcrsCitizenshipInfo.IdProperty, src.Id);
            LoadProperty(dst, IcrsCitizenshipInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(dst, IcrsCitizenshipInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(dst, IcrsCitizenshipInfo.CountryCodeProperty, src.CountryCode);
            LoadProperty(dst, IcrsCitizenshipInfo.TinCodeProperty, src.TinCode);
            LoadProperty(dst, IcrsCitizenshipInfo.ReasonNoTinProperty, src.ReasonNoTin);
            LoadProperty(dst, IcrsCitizenshipInfo.ReasonNoTinDescProperty, src.ReasonNoTinDesc);
            LoadProperty(dst, IcrsCitizenshipInfo.IdtypeProperty, src.Idtype);
            

            return dst;
        }

        #endregion
    }
}
