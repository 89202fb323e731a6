/*
 * Static lookup tables of cell keys, plus a helper turning a mode code into a Russian
 * section-state label. Keys come in two forms: colon-separated strings and twelve-digit strings.
 * AllCells and AllCells2 combine the twelve-digit lists, while CrsBigDataInstanceNotCells and
 * CrsBigDataF6Cells wrap colon-form lists in OneString. The derived fields read other static
 * fields during type initialization, which runs initializers in textual order. Each source list
 * must therefore stay declared above the field that uses it, or Select or Union would get null and
 * the type would fail to initialize. All lists are public and mutable, and every caller shares the
 * same instances.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Domain.CrsDocument.List
{
    public static class CrsList
    {
        /// <summary>
        /// Returns "Раздел изменён" for "2" and "Раздел удалён" for "3". Any other value, including
        /// null, matches no case and yields "".
        /// </summary>
        public static string GetSheetState(string rezMode)
        {
            string mode = "";
            switch (rezMode)
            {
                case ("2"):
                    mode = "Раздел изменён";
                    break;
                case ("3"):
                    mode = "Раздел удалён";
                    break;
            }
            return mode;
    }

    public static List<string> ServiceCellInst = new List<string> { "1:18:2", "1:999:", "1:888:" };
    /// <summary>
    /// Built once from ServiceCellInst at type initialization. ToList copies the wrapped items, so
    /// later edits to ServiceCellInst do not reach this list.
    /// </summary>
    public static List<OneString> CrsBigDataInstanceNotCells = CrsList.ServiceCellInst.Select(s => new OneString(s)).ToList();

    public static List<string> ServiceCell = new List<string> { "1:18:2", "1:19:2", "1:999:", "1:888:", "1:84:2", "1:95:2" };

    public static List<string> CopyCells = new List<string> { "1:35:2","1:35:3", "1:21:2","1:21:3", "1:36:2","1:36:3", 
       "1:63:2","1:63:3","1:63:4","1:63:5","1:63:6","1:63:7","1:63:8","1:63:9","1:63:10","1:63:14",
       "1:73:2","1:73:3","1:73:4","1:73:5","1:73:6","1:73:7","1:73:8","1:73:9","1:73:10",
       "1:64:2", "1:65:2", "1:66:2","1:66:3", "1:76:2", "1:76:3", "1:26:2", "1:26:3",
       "1:27:2", "1:67:2","1:28:2", "1:68:2", "1:68:3", "1:32:2", "1:32:3", "1:33:2","1:33:3",
       "1:34:2", "1:77:2","1:43:1","1:43:2", "1:43:3", "1:43:4","1:43:5","1:43:6","1:43:7",
       "1:47:2","1:47:3","1:53:1","1:53:2","1:53:3","1:53:4","1:53:5","1:53:6","1:53:7","1:53:8","1:53:9",
       "1:53:10","1:53:11","1:53:12","1:53:13","1:53:14","1:53:15","1:53:16","1:53:17","1:53:18","1:53:19","1:53:20",
       "1:53:21","1:53:22","1:53:23","1:53:24","1:53:25","1:53:26","1:53:27","1:53:28","1:53:29"};

    public static List<string> NameSheetCells  = new List<string> { "010000900003", "010002100003", "010006700002", "010000500002", "010007700002" };
    public static List<string> SyncCells = new List<string> { "010001200002", "010001500002", "010001600002", "010001700002", "010000800002","010000700003","010000700002","010001500004","010001600004","010001700004","010000800004"};
    public static List<string> SyncCells2 = new List<string> { "010009900002", "010007300002", "010007300003", "010007300004", "010007300005",
        "010007300006", "010007300007", "010007300008", "010007300009", "010007300010", "010007300011","010006300002", "010006300003", "010006300004", "010006300005",
        "010006300006", "010006300007", "010006300008", "010006300009", "010006300010", "010006300011"
    };
    public static List<string> NotSyncCells = new List<string> { "" };
    /// <summary>
    /// Union keeps NameSheetCells first and drops duplicates. The two lists share no key, so the
    /// result has 5 + 11 = 16 entries.
    /// </summary>
    public static List<string> AllCells = NameSheetCells.Union(SyncCells).ToList();
    /// <summary>
    /// Same scheme with SyncCells2, giving 5 + 21 = 26 entries.
    /// </summary>
    public static List<string> AllCells2 = NameSheetCells.Union(SyncCells2).ToList();

    /// <summary>
    /// Основной спискок подставошных сразу5 ячеек
    /// </summary>
        public static  List<string> TempS = new List<string>() {
    "1:3:2","1:3:3","1:4:2","1:4:3","1:5:2","1:505:2","1:505:3","1:6:2","1:60:2","1:60:3","1:7:2","1:7:3",
    "1:507:2","1:507:3","1:510:2","1:510:3","1:12:3","1:12:2","1:15:2","1:16:2","1:17:2","1:8:2","1:15:3",
    "1:16:3","1:17:3","1:8:3","1:512:2","1:35:2","1:35:3","1:535:2","1:535:3","1:538:1","1:538:2","1:538:3",
    "1:21:2","1:21:3","1:36:2","1:36:3","1:63:2","1:63:3","1:63:4","1:63:5","1:63:6","1:63:7","1:63:8","1:63:10","1:63:11",
    "1:63:12","1:63:13","1:73:2","1:73:3","1:73:4","1:73:5","1:73:6","1:73:7","1:73:8","1:73:10","1:73:11","1:64:2","1:65:2",
    "1:66:2","1:66:3","1:566:2","1:76:2","1:76:3","1:26:2","1:526:2","1:526:3","1:27:2","1:527:2","1:67:2","1:28:2","1:68:2",
    "1:68:3","1:32:2","1:32:3","1:33:2","1:33:3","1:534:2","1:534:3","1:34:2","1:540:2","1:77:2","1:43:1","1:43:2","1:43:3",
    "1:43:4","1:43:5","1:43:6","1:43:7","1:47:2","1:47:3",
    "1:53:1","1:53:2","1:53:3","1:53:4","1:53:5","1:53:6","1:53:26",
    "1:53:27","1:53:20","1:53:21","1:53:31","1:53:7","1:53:32",
    "1:53:8","1:53:33","1:53:23","1:53:17","1:53:18","1:53:9",
    "1:53:10","1:53:11","1:53:12","1:53:13","1:53:24","1:53:29","1:53:28","1:53:14","1:53:22","1:53:15",
    "1:53:19","1:53:16","1:53:25","1:53:30","1:604:3", "1:63:14","1:53:134"
            };
    /// <summary>
    /// Snapshot of TempS taken at type initialization, one OneString per key. Later changes to
    /// TempS are not reflected here.
    /// </summary>
    public static List<OneString> CrsBigDataF6Cells = CrsList.TempS.Select(s => new OneString(s)).ToList();
    }
}
