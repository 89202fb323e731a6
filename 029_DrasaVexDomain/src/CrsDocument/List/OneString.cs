/*
 * Serializable holder for a single settable string, which CrsList uses to wrap its cell-key lists.
 */
using System;

namespace DrasaVex.Domain.CrsDocument.List
{
    [Serializable]
    public class OneString
    {
        public string Value_S { get; set; }

        public OneString(string s)
        {
            Value_S = s;
        }
    }
}
