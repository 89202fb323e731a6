using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    /// <summary>Which sub-columns of a grid go to Excel.</summary>
    public enum ExportVisibilityModeEnum
    {
        ExportAll,
        ExportVisibileOnly
    }

    public sealed partial class ExstendedBigDataBandsFactory
    {
        /// <summary>A grid column as the export sees it: its column code and whether it is shown.</summary>
        public sealed class gridTableColumn
        {
            public int Name;
            public bool Visible;
        }

        /// <summary>The part's big grid as a table of column codes; only shown columns are exported.</summary>
        public sealed class gridTableInfo
        {
            public IList<gridTableColumn> Columns;
            public ExportVisibilityModeEnum ExportMode;
        }

        private gridTableInfo _gridTable;

        private gridTableInfo gridTable
        {
            get
            {
                if (null == _gridTable)
                    _gridTable = new gridTableInfo
                    {
                        Columns = part.Controls.OfType<DrasaVex.Client.Main.ViewModel.BigData.B2BigGrid>().First().BandColumns
                            .Select(c => new gridTableColumn { Name = c.ColumnCode, Visible = c.Visible }).ToList(),
                        ExportMode = ExportVisibilityModeEnum.ExportVisibileOnly
                    };
                return _gridTable;
            }
        }
    }
}
