/*
 * Read-only list of DocInfo items, loaded in one call through the object factory named in its
 * attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ForTests;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.TestLists
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ForTests.DocumentIDListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocInfoList : ReadOnlyListBase<DocInfoList, DocInfo>
    {
        #region BusinessMethods
        /// <summary>
        /// Fetches with no criteria, so the factory decides what the whole list holds.
        /// </summary>
        public static DocInfoList getDocInfoList()
        {
            return Csla.DataPortal.Fetch<DocInfoList>();
        }
        #endregion
    }
}
