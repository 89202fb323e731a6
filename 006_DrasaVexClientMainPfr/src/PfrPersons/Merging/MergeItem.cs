/*
 * Pairs a PfrPersonDictItem, set by the constructor, with a TrPfrPerson that stays null until
 * assigned, plus an exclusion flag.
 */
using DrasaVex.Domain.QueryRecords.TrRecords;
using DevExpress.Data.Helpers;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
    internal class MergeItem
    {
        public PfrPersonDictItem LPerson;
        public TrPfrPerson HPerson;
        public bool ExcludeFromMerging;

        public MergeItem(PfrPersonDictItem aLPerson)
        {
            LPerson = aLPerson;
        }
    }
}
