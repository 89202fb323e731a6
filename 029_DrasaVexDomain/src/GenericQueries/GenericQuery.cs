/*
 * Two serializable carriers for loosely typed queries. QueryParams holds a query kind and an
 * untyped array of arguments, which the caller reads by position. QueryResult holds an untyped
 * array of results, and its SetResult overloads cast leading positions into typed out variables.
 * Nothing records how many values a query kind expects or what types they have. Builder and reader
 * must therefore agree on count, order and types, and any mismatch shows only at run time as an
 * indexing or cast exception.
 */
using System;


namespace DrasaVex.Domain.GenericQueries
{
    [Serializable]
    public class QueryParams
    {
        #region Properties

        /// <summary>
        /// Cast from _zType on every read, so it has no setter of its own. An integer with no
        /// matching QueryType member still casts without error.
        /// </summary>
        public QueryType Type
        {
            get { return (QueryType) _zType; }
        }

        /// <summary>
        /// The only stored form of the query kind. The parameterless constructor leaves it at 0.
        /// </summary>
        public int _zType { get; set; }

        public object[] Values { get; set; }

        /// <summary>
        /// Reads Values[i] directly. Throws when Values is null, as after CreateWithNoValues or the
        /// parameterless constructor, or when i falls outside the array.
        /// </summary>
        public object this[int i]
        {
            get { return Values[i]; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Leaves Values null, so the indexer cannot be used until Values is assigned.
        /// </summary>
        public QueryParams()
        {
            _zType = 0;
            Values = null;
        }

        /// <summary>
        /// Both typed constructors are private, so outside code must go through the static Create
        /// methods below.
        /// </summary>
        private QueryParams(QueryType aQueryType)
        {
            _zType = (int) aQueryType;
            Values = null;
        }

        private QueryParams(QueryType aQueryType, object[] aParams)
        {
            _zType = (int) aQueryType;
            Values = aParams;
        }

        #endregion
        #region Static

        /// <summary>
        /// Values stays null, not an empty array.
        /// </summary>
        public static QueryParams CreateWithNoValues(QueryType aQueryType)
        {
            return new QueryParams(aQueryType);
        }

        /// <summary>
        /// Stores the caller's array itself, so later changes to that array show through this
        /// object.
        /// </summary>
        public static QueryParams CreateByObjectArray(QueryType aQueryType, object[] aParams)
        {
            return new QueryParams(aQueryType, aParams);
        }

        /// <summary>
        /// The params form lets values be written inline. For example, CreateByValuesList(t, 5,
        /// "x") gives Values {5, "x"}, and this[1] returns "x".
        /// </summary>
        public static QueryParams CreateByValuesList(QueryType aQueryType, params object[] aParams)
        {
            return new QueryParams(aQueryType, aParams);
        }

        #endregion
    }


    [Serializable]
    public class QueryResult
    {
        #region Properties

        public object[] Values { get; set; }

        #endregion

        #region Constructor

        public QueryResult()
        {
            // Starts with an empty array, so any SetResult call throws IndexOutOfRangeException
            // until Values is replaced.
            Values = new object[0];
        }

        /// <summary>
        /// Stores the params array as given. new QueryResult(7, "a") gives Values {7, "a"}.
        /// </summary>
        public QueryResult(params object[] aParams)
        {
            Values = aParams;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each overload fills its out parameters from positions 0 upward, in order, and ignores
        /// any extra values. Fewer values than out parameters throws IndexOutOfRangeException. A
        /// boxed value is unboxed only to its exact type, so a stored 5 (int) read as long throws
        /// InvalidCastException. A null unboxed into a non-nullable value type throws
        /// NullReferenceException.
        /// </summary>
        public void SetResult<T1>(out T1 r1)
        {
            r1 = (T1) Values[0];
        }

        public void SetResult<T1, T2>(out T1 r1, out T2 r2)
        {
            r1 = (T1) Values[0];
            r2 = (T2) Values[1];
        }

        public void SetResult<T1, T2, T3>(out T1 r1, out T2 r2, out T3 r3)
        {
            r1 = (T1) Values[0];
            r2 = (T2) Values[1];
            r3 = (T3) Values[2];
        }

        public void SetResult<T1, T2, T3, T4>(out T1 r1, out T2 r2, out T3 r3, out T4 r4)
        {
            r1 = (T1) Values[0];
            r2 = (T2) Values[1];
            r3 = (T3) Values[2];
            r4 = (T4) Values[3];
        }

        public void SetResult<T1, T2, T3, T4, T5>(out T1 r1, out T2 r2, out T3 r3, out T4 r4, out T5 r5)
        {
            r1 = (T1) Values[0];
            r2 = (T2) Values[1];
            r3 = (T3) Values[2];
            r4 = (T4) Values[3];
            r5 = (T5) Values[4];
        }

        public void SetResult<T1, T2, T3, T4, T5, T6>(out T1 r1, out T2 r2, out T3 r3, out T4 r4, out T5 r5, out T6 r6)
        {
            r1 = (T1) Values[0];
            r2 = (T2) Values[1];
            r3 = (T3) Values[2];
            r4 = (T4) Values[3];
            r5 = (T5) Values[4];
            r6 = (T6) Values[5];
        }

        public void SetResult<T1, T2, T3, T4, T5, T6, T7>(out T1 r1, out T2 r2, out T3 r3, out T4 r4, out T5 r5,
            out T6 r6, out T7 r7)
            {
                r1 = (T1) Values[0];
                r2 = (T2) Values[1];
                r3 = (T3) Values[2];
                r4 = (T4) Values[3];
                r5 = (T5) Values[4];
                r6 = (T6) Values[5];
                r7 = (T7) Values[6];
            }


        /// <summary>
        /// Eight is the widest overload; longer results must be read from Values directly.
        /// </summary>
        public void SetResult<T1, T2, T3, T4, T5, T6, T7, T8>(out T1 r1, out T2 r2, out T3 r3, out T4 r4,
            out T5 r5, out T6 r6, out T7 r7, out T8 r8)
            {
                r1 = (T1) Values[0];
                r2 = (T2) Values[1];
                r3 = (T3) Values[2];
                r4 = (T4) Values[3];
                r5 = (T5) Values[4];
                r6 = (T6) Values[5];
                r7 = (T7) Values[6];
                r8 = (T8) Values[7];
            }

        #endregion
    }
}
