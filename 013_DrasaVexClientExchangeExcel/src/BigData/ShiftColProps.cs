/*
 * Holds an unsigned count and width plus a visibility flag as one value-type record.
 */
using System;
using System.Data.SqlClient;
using DrasaVex.Client.Exchange.DataManager;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    public struct ShiftColProps
    {
        public System.UInt32 count;
        public System.UInt32 width;
        public System.Boolean visible;
    }
}
