/*
 * Holds a caption filter made of an optional case-insensitive text and an optional excluded flag.
 * When both are unset, IsNull reports that no filter is active.
 */
using System;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public class CrsFilterSet
    {
        public string Context { get; set; }

        public bool? Excluded { get; set; }

        public CrsFilterSet()
        {
            Context = null;
            Excluded = null;
        }

        public bool IsNull()
        {
            return string.IsNullOrWhiteSpace(Context) && !Excluded.HasValue;
        }

        public bool IsFiltered(string caption, bool excluded)
        {
            // Each set condition must hold, and an unset one is ignored. For example, Context
            // "acc" passes "Account" for any flag unless Excluded is set and differs.
            bool res = true;
            if (!string.IsNullOrWhiteSpace(Context))
                res = res && caption.ToUpper().Contains(Context.ToUpper());
            if (Excluded.HasValue)
                res = res && (excluded == Excluded && Excluded.HasValue);
            return res;
        }
    }
}
