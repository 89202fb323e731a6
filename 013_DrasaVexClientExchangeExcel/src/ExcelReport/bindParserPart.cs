/*
 * Pairs an xlSheetParser with an XLReportPart in one value-type record, so both can be stored or
 * passed together as a single item.
 */
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using System.Data.SqlClient;
using DrasaVex.Core;
using Unity;
using DrasaVex.Client.Main.Common;
using RENBERIO.SysLib;
using DrasaVex.Client.Exchange.Excel.ColoredLog;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    public struct bindParserPart
    {
        public xlSheetParser parser;
        public XLReportPart part;
    }

}
