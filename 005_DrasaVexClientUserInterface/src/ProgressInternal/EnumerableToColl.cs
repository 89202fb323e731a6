/*
 * Presents an IEnumerable<T> as an IReadOnlyCollection<T>. Count is computed with LINQ Count() on
 * first access and cached until Invalidate is called. Enumeration always goes straight to the
 * wrapped sequence, so a changed source shows up when it is enumerated, while the cached Count
 * stays as it was until Invalidate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
    internal class EnumerableToColl<T> : IReadOnlyCollection<T>
    {
        private IEnumerable<T> fEnumerable;
        private int            fCount;
        private bool           fCountFetched;

        public EnumerableToColl(IEnumerable<T> aEnumerable)
        {
            fEnumerable = aEnumerable;
            fCount = 0;
            fCountFetched = false;
        }

        public void Invalidate()
        {
            fCountFetched = false;
            fCount = 0;
        }

        #region  IReadOnlyCollection<T> members
        /// <summary>
        /// A null wrapped sequence counts as 0. All of these members are explicit interface
        /// implementations, so they can be reached only through the interface types.
        /// </summary>
        int IReadOnlyCollection<T>.Count { 
            get
            {
                if (!fCountFetched)
                {
                    if (fEnumerable != null)
                    {
                        fCount = fEnumerable.Count();
                    }
                    fCountFetched = true;
                }
                return fCount;
            }
        }
        #endregion
        #region IEnumerable<T> members:
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return fEnumerable.GetEnumerator();
        }
        #endregion
        #region IEnumerable members:
        IEnumerator IEnumerable.GetEnumerator()
        {
            return fEnumerable.GetEnumerator();
        }
        #endregion
    }
}
