/*
 * Address element for this report version: an empty subclass that takes every behaviour from its
 * base address type.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region Address 716 0.5
    public class Address : Address_Type
    {
    }
    #endregion
}
