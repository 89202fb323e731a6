/*
 * Holds one CellKey and CellValue string pair that belongs to the B2NCrsSheet whose id is
 * CrsSheetId.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCrsSheetCell
    {
        public int CrsSheetId { get; set; }
        public string CellKey { get; set; }
        public string CellValue { get; set; }
        public virtual B2NCrsSheet B2NCrsSheet { get; set; }
    }
}
