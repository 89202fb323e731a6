/*
 * Numbers repeated occurrences of each tag name, 1-based in order of appearance, by keeping a
 * running counter per name in one dictionary that is never reset.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.KprImport
{
    class OccursItem
    {
        public string TagName;
        public int Counter;

        public OccursItem(string aName, int aCounter)
        {
            TagName = aName;
            Counter = aCounter;
        }
    }

    /// <summary>
    /// Helper pro Occurs v KPR a zjišťování jeho indexu v rámci jednotky.
    /// </summary>
    class OccursContext
    {        
        /// <summary>
        /// Keyed by exact tag name with the default ordinal comparer, so "A" and "a" are counted
        /// apart.
        /// </summary>
        readonly Dictionary<string, OccursItem> fItems = new Dictionary<string, OccursItem>();

        public OccursContext()
        {
        }

        /// <summary>
        /// For example, calls with "X", "X", "Y" return 1, 2, 1; a null name throws from the
        /// dictionary lookup.
        /// </summary>
        public int IncreaseAndGetCounter(string aName)
        {
            OccursItem item;

            if (fItems.TryGetValue(aName, out item))
            {
                item.Counter++;
                return item.Counter; 
            }
            else
            {
                fItems.Add(aName, new OccursItem(aName, 1));
                return 1;
            }
        }
    }      
}
