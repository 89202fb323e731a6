using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Domain.BigData.Info
{
    /// <summary>A window of rows of a big-data part, each with its cells keyed by column number.</summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.RowListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RowList : ReadOnlyBase<RowList>
    {
        public static readonly PropertyInfo<List<B2BgRow>> RowsProperty = RegisterProperty<List<B2BgRow>>(c => c.Rows);
        public List<B2BgRow> Rows
        {
            get { return ReadProperty(RowsProperty); }
        }
    }
}
