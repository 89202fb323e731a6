/*
 * Serializable record pairing a sheet id with one cell's key and value, all settable.
 */
using System;

namespace DrasaVex.Domain.CrsDocument.Massive
{
    [Serializable]
    public class CrsCell
    {
        public int SheetId { get; set; }
        public string CellKey { get; set; }
        public string CellValue { get; set; }
    }
}
