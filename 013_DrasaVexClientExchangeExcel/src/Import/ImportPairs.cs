using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    /// <summary>A report part's sheet caption and key template.</summary>
    internal sealed class PartCaptionKey<TCaption, TKey>
    {
        public readonly TCaption caption;
        public readonly TKey key;
        public PartCaptionKey(TCaption caption, TKey key) { this.caption = caption; this.key = key; }
    }

    /// <summary>A spreadsheet cell with the descriptor of its keyed column.</summary>
    internal sealed class CellWithDescriptor<TCell, TDescriptor>
    {
        public readonly TCell c;
        public readonly TDescriptor ko;
        public CellWithDescriptor(TCell c, TDescriptor ko) { this.c = c; this.ko = ko; }
    }

    /// <summary>Part kinds the generic Excel import fills: grids cell by cell, the big-data (VAT items) parts by rows.</summary>
    internal static class IB2ReportPartTypes
    {
        public const PartEngineType PartTypeGrid = PartEngineType.Std;
        public const PartEngineType PartTypeNdsItems = PartEngineType.Big;
    }
}

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056
{
    /// <summary>A processed cell value with its spreadsheet column number.</summary>
    internal sealed class ValueWithColumn<TValue, TCol>
    {
        public readonly TValue v;
        public readonly TCol colNum;
        public ValueWithColumn(TValue v, TCol colNum) { this.v = v; this.colNum = colNum; }
    }
}
