// Stand-in for Microsoft.Office.Interop.Excel: Excel (a COM program) is not on this machine, so starting it
// reports that it is not available; the other types only give the callers their shape.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }

    // Stands for an indexed property of the COM type (Sheets.Item[i], Range.Resize[r, c]).
    public interface IIndexed<T>
    {
        T this[object index] { get; }
        T this[object row, object column] { get; }
    }

    public interface _Application
    {
        Workbooks Workbooks { get; }
        bool DisplayAlerts { get; set; }
        bool Visible { get; set; }
        XlWindowState WindowState { get; set; }
        void Quit();
    }

    public class Application : _Application
    {
        /// <summary>
        /// This constructor always throws in this stub, so no member below is ever reached on a
        /// real instance. The interop class starts Excel through COM and throws only when Excel
        /// cannot be started.
        /// </summary>
        public Application() { throw new COMException("Microsoft Excel is not available on this machine."); }

        public Workbooks Workbooks { get { return null; } }
        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public XlWindowState WindowState { get; set; }
        public void Quit() { }
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null,
            object CorruptLoad = null);
    }

    public interface _Workbook
    {
        Sheets Sheets { get; }
        Sheets Worksheets { get; }
        dynamic ActiveSheet { get; }
        void Save();
        void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);
    }

    public interface Workbook : _Workbook { }

    public interface Sheets
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        dynamic this[object index] { get; }
        IIndexed<dynamic> Item { get; }
        dynamic get_Item(object index);
    }

    public interface _Worksheet
    {
        Range Cells { get; }
        Range UsedRange { get; }
        Range get_Range(object Cell1, object Cell2 = null);
        void Activate();
    }

    public interface Worksheet : _Worksheet { }

    public interface Range
    {
        dynamic this[object RowIndex, object ColumnIndex = null] { get; set; }
        dynamic Value { get; set; }
        dynamic Value2 { get; set; }
        dynamic NumberFormat { get; set; }
        Range Rows { get; }
        int Count { get; }
        IIndexed<Range> Resize { get; }
    }
}

// The Word interop namespace is only imported (an alias) by the parts.
namespace Microsoft.Office.Interop.Word { internal static class Imported { } }
