/*
 * Holds a counterparty filter (CAcontext, CAtext) that is used only for FilterType.InoLight. Every
 * method reads or changes those fields only for that type.
 */
using DrasaVex.Domain.Enums;
using System;

namespace DrasaVex.Domain.Filter
{
    [Serializable]
    public class Filter : ICloneable
    {
        public FilterType FilterType;
        // Контрагент
        public string CAcontext;
        public string CAtext;

        public void Clear()
        {
            if (FilterType == FilterType.InoLight)
            {
                CAcontext = "";
                CAtext = "";
            }
        }

        public bool IsClear()
        {
            // Any type other than InoLight counts as clear. For InoLight, only CAcontext decides,
            // so a filter with text but a blank context is still clear.
            return !(FilterType == FilterType.InoLight) || String.IsNullOrWhiteSpace(CAcontext);
        }

        public string Caption()
        {
            if (FilterType == FilterType.InoLight)
            {
                return "Котрагент: " + CAcontext + " - " + CAtext;
            }

            return "";
        }

        /// <summary>
        /// Without a source filter, Clear resets the fields. With a source, they are copied only
        /// when the new type is InoLight, whatever the source's type is.
        /// </summary>
        public Filter(Filter cFil = null, FilterType fil = FilterType.InoLight)
        {
            FilterType = fil;

            if (cFil == null)
            {
                Clear();
                return;
            }

            if (fil == FilterType.InoLight)
            {
                CAcontext = cFil.CAcontext;
                CAtext = cFil.CAtext;
            }
        }

        public static Filter GetEmptyFilter(FilterType ft = FilterType.InoLight)
        {
            if (ft == FilterType.InoLight)
                return new Filter(null, ft);

            return null;
        }

        /// <summary>
        /// A shallow copy is enough here because the fields are one enum and immutable strings.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


    }
}
