/*
 * Holds a sheet number and sheet name together with an order number. The constructor sets all
 * three, and each can also be changed later through its public setter.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    public class CrsErrorOneAcc
    {
        public int NumSheet { get; set; }
        public string NameSheet { get; set; }
        public int OrderNum { get; set; }

        public CrsErrorOneAcc(int num, string name, int orderNum)
        {
            this.NumSheet = num;
            this.NameSheet = name;
            this.OrderNum = orderNum;
        }
    }
}
