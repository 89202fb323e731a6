/*
 * Holds parallel lists of keys, values and edit flags; the constructor creates each one empty, so
 * none starts out null.
 */
#region Usings

using System.Collections.Generic;

#endregion

namespace DrasaVex.Client.Main.PrintDoc.Containers
{
    public class CellContainer
    {
        public CellContainer()
        {
            Keys = new List<string>();
            Values = new List<string>();
            IsEdited = new List<short>();
        }

        public List<string> Keys { get; set; }

        public List<string> Values { get; set; }

        public List<short> IsEdited { get; set; }
    }
}
