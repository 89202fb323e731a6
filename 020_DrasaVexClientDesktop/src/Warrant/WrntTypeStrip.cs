/*
 * Holds one strip type record as four settable auto-properties (numeric id, code, name and an
 * in-use flag), with no logic or validation.
 */
using System;

namespace DrasaVex.Client.Desktop.Warrant
{
    /// <summary>
    /// Класс, описывающий полоску
    /// </summary>
    public class WrntTypeStrip
    {
        public Int32 Id
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public bool IsUse
        {
            get;
            set;
        }
    }
}
