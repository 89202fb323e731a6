using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    /// <summary>Entry points of the employee directory (PfrPersonsListForm2) for the navigator and the editors.</summary>
    public static class PfrPersonsDict
    {
        /// <summary>Which persons the selector leaves out and how its dismissal filter starts.</summary>
        public class Options
        {
            public HashSet<Guid> ExcludeIDs;
            public bool DismissFilterEnabled;
            public bool DismissFilterChecked;
            public DateTime? DismissFilterDate;
        }

        public static void ExecuteDictionary(Guid aTaxpayerID)
        {
            PfrPersonsListForm2.ExecuteEditDictionary(aTaxpayerID);
        }

        public static List<Guid> ExecuteSelectPersonsForEditor(Guid aTaxpayerID, Options aOptions)
        {
            return PfrPersonsListForm2.ExecuteSelectPersonsFromDict(aTaxpayerID, aOptions);
        }

        public static Guid? ExecuteSelectOnePerson(Guid aTaxpayerID, Options aOptions)
        {
            return PfrPersonsListForm2.ExecuteSelectOnePerson(aTaxpayerID, aOptions);
        }
    }
}
