/*
 * Holds one report section's layout: which sheet it uses, the row where its data starts, its
 * static and dynamic cell lists, a name, a key template and a dynamic mode. The mapper classes
 * create one instance per section.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    internal class XlReportPartMapper
    {
        public int SheetNumber { get; private set; }

        public int StartRow { get; private set; }

        public List<XlCellMapper> StaticKeyMap;

        public List<XlCellMapper> DynamicKeyMap;

        public string PartName { get; private set; }

        public string DynKeyTemplate { get; private set; }

        public XlCellMapper.DynamicMode PartDynamicMode { get; private set; }

        /// <summary>
        /// Unlike the other properties, this one is publicly settable. Because it starts out as
        /// StartRow, it holds a row number rather than a count; for the common part, with start row
        /// -1, it begins at -1.
        /// </summary>
        public int RowCount { get; set; } 

        public XlReportPartMapper(List<XlCellMapper> statList, List<XlCellMapper> dynList, int sheetNumber, int startRow, string name, string dynKeyTemplate, XlCellMapper.DynamicMode partDynamicMode)
        {
            StaticKeyMap = statList;
            DynamicKeyMap = dynList;
            SheetNumber = sheetNumber;
            StartRow = startRow;
            PartName = name;
            DynKeyTemplate = dynKeyTemplate;
            PartDynamicMode = partDynamicMode;

            // This is the only value the constructor derives rather than copies: section 2, for
            // example, starts with RowCount set to 6.
            RowCount = StartRow;
        }
    }
}
