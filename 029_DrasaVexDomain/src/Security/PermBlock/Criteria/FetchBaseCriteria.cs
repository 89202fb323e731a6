/*
 * Declares a serializable CSLA criteria type that carries no values.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Security.PermBlock.Criteria
{
    /// <summary>
    /// Serializable so CSLA's data portal can pass the criteria across.
    /// </summary>
    [Serializable]
    public class FetchBaseCriteria : CriteriaBase<FetchBaseCriteria>
    {
         
    }
}
