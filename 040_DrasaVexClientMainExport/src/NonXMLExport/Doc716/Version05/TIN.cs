/*
 * Identifier element built from a strTIN_Type struct. The constructor passes the struct straight
 * to the base TIN_Type and adds nothing else.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region TIN
    public class TIN : TIN_Type
    {
        
        public TIN(ExportData716.strTIN_Type t): base(t) {}
    }
    #endregion
}
