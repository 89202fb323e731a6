/*
 * Fetches document-form lists as OiDataTable results, each through a parameterless remote call
 * keyed by its own QueryType. All three members are static and go through WcfQuerier's static
 * call, so the inherited client handling and the constructors play no part in them.
 */
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
  public class WcfDocFormQueries : WcfShellBase
  {
    #region Constructors
    public WcfDocFormQueries()
    {
    }
    public WcfDocFormQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Functions
    /// <summary>
    /// DocForm
    /// </summary>
    public static OiDataTable GetExportFormatsOfAllForms_Solo()
    {
      return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.DocFormQueries_GetExportFormatsOfAllForms);
    }

    /// <summary>
    /// DocForm
    /// </summary>
    public static OiDataTable GetAllTemplTypesList()
    {
      return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.DocFormQueries_GetAllTemplTypesList);
    }

    /// <summary>
    /// DocForm
    /// </summary>
    public static OiDataTable GetAllTemplatesList()
    {
      return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.DocFormQueries_GetAllTemplatesList);
    }
    #endregion
  }
}
