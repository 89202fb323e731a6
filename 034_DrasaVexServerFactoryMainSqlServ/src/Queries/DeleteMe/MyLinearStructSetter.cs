/*
 * Writes a row list into a LinearStruct whose Rows property is read-only, by clearing the
 * read-only flag, loading the property, then setting the flag again.
 */
using Csla.Server;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
    internal class MyLinearStructSetter : ObjectFactory
    {
        public void SetStupidProperty(LinearStruct aStruct, List<B2BGLinearStruct> aList)
        {
            SetIsReadOnly(aStruct, false);
            LoadProperty(aStruct, LinearStruct.RowsProperty, aList);
            SetIsReadOnly(aStruct, true);
        }
    }
}
