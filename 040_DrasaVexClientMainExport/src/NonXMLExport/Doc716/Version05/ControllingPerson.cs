/*
 * Controlling person element of the correctable account report: an empty subclass that takes all
 * its behaviour from its base type.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region CorrectableAccountReport_Type.ControllingPerson
    public class ControllingPerson : ControllingPerson_Type { }
    #endregion
}
