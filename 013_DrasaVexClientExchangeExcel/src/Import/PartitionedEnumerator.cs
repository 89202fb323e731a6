/*
 * Splits one enumerator into consecutive portions of at most 10000 items. Callers request
 * getPortion repeatedly until EOF is true, and each portion resumes where the previous one
 * stopped.
 */
using System.Collections.Generic;
using System.Collections;

namespace DrasaVex.Client.Exchange.Excel.Import
{
    public class PartitionedEnumerator<T>
    {
        private bool _eof;
        private readonly int portionSize;
        private int _counter;
        private const int MaxCount = 10000;
        protected readonly IEnumerator<T>  E;

        public PartitionedEnumerator(IEnumerable<T> enumerable)
        {
            _eof = false;
            portionSize = MaxCount;
            E = enumerable.GetEnumerator();
           
        }

        public IEnumerable<T> getPortion()
        {
            this._counter = 0;
            while (!this.endOfPortition())
            {
                yield return this.E.Current;
            }
        }

        /// <summary>
        /// At the limit it returns before MoveNext, so no item is lost between portions. For
        /// example, 20000 items give two full portions, then an empty third one that sets EOF.
        /// </summary>
        protected virtual bool endOfPortition()
        {
            if (this._counter >= this.portionSize)
                return true;

            this._eof = !E.MoveNext();

            if (EOF)
                return true;

            this._counter = this._counter + 1;
            return false;
        }

        public bool EOF
        {
            get { return _eof; }
        }
    }

}
