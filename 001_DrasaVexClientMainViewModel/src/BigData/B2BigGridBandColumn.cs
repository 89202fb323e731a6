/*
 * Describes one column of a big-data grid within its band. It holds captions, the bound field,
 * width, visibility and numbering codes, plus dictionary and dialog links. A properties object
 * carries the background colour that marks calculated columns.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.AllProperties;

namespace DrasaVex.Client.Main.ViewModel.BigData
{
    [Serializable]
    public class B2BigGridBandColumn
    {
        public string Caption { get; set; }
        public string CaptionBand { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int NumberColumns { get; set; }
        public int ColumnCode { get; set; }
        public int ColumnCodeCount { get; set; }
        public List<int> SubColumnCode { get; set; }
        public bool IsUnbound { get; set; }
        public B2BigColProperties Properties { get; set; }

        public string DictKey { get; set; }
        public string PatternName { get; set; }

        public int MaxMemoLength { get; set; }
        public bool IsMutliSelectDict { get; set; }
        public string DialogKey { get; set; }
        public bool SetDictValue { get; set; }

        public int RowCount { get; set; }
        public bool IsSystem { get; set; }

        public BDFieldDict FieldDictName { get; set; }

        public string BandName { get; set; }

        public string Hint { get; set; }
        public string HintBand { get; set; }

        /// <summary>
        /// Columns start visible and not system; Properties and SubColumnCode are left null.
        /// </summary>
        public B2BigGridBandColumn()
        {
            Visible = true;
            IsSystem = false;
        }

        /// <summary>
        /// Compares Properties.BColor with B2Color.Calculated, so a column counts as calculated
        /// only through its colour; throws if Properties is null.
        /// </summary>
        public bool IsCalculate()
        {
            return Properties.BColor == Constants.B2Color.Calculated;
        }        
    }
}
