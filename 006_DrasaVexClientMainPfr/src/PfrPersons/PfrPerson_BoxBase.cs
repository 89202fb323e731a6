/*
 * Fixes the generic CslaRecordBoxBase to PfrPersonEdit records, adding no members of its own.
 */
using DrasaVex.Client.Main.Pfr.RBox;
using DrasaVex.Domain.PfrPerson.Edit;
using DevExpress.XtraEditors;
using Csla;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    public class PfrPerson_BoxBase : CslaRecordBoxBase<PfrPersonEdit>
    {
        /// <summary>
        /// Empty; setup comes only from the base class's parameterless constructor.
        /// </summary>
        public PfrPerson_BoxBase()
        {
        }
    }
}
