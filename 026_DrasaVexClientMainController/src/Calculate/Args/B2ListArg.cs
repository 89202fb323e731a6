/*
 * Wraps an ordered list of B2Arg with bounds-checked access, where reads outside the range return
 * null and writes outside it are ignored. The list passed to the constructor is stored, not
 * copied, and List() hands back that same list, so changes through either side are visible to
 * both.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Calculate.Enums;

namespace DrasaVex.Client.Main.Controller.Calculate.Args
{
    public class B2ListArg
    {
        private List<B2Arg> _argList;

        public B2ListArg()
        {
            _argList = new List<B2Arg>();
        }

        public B2ListArg(List<B2Arg> args)
        {
            _argList = args;
        }

        /// <summary>
        /// An int index reads or writes only the value string; an int literal such as list[0]
        /// selects this indexer.
        /// </summary>
        public string this[int i]
        {
            get
            {
                return i >= 0
                    && i < _argList.Count
                    ? _argList[i].ArgVal
                    : null;
            }

            set
            {
                if (i >= 0
                    && i < _argList.Count)
                {
                    _argList[i].ArgVal = value;
                }
            }
        }

        /// <summary>
        /// A short index, for example list[(short)0], reads or replaces the whole B2Arg.
        /// </summary>
        public B2Arg this[short i]
        {
            get
            {
                return i >= 0
                    && i < _argList.Count
                    ? _argList[i]
                    : null;
            }

            set
            {
                if (i >= 0
                    && i < _argList.Count)
                {
                    _argList[i] = value;
                }
            }
        }

        public void AddArg(B2Arg arg)
        {
            _argList.Add(arg);
        }
        public void Add(string val, ArgTypeEnum type = ArgTypeEnum.All)
        {
            AddArg(new B2Arg(val, type));
        }

        public int Count()
        {
            return _argList.Count;
        }

        public void ReplaceArg(B2Arg arg, int i)
        {
            if (i >= 0
                    && i < _argList.Count)
            {
                _argList[i] = arg;
            }
        }

        public List<string> ListValue()
        {
            return _argList.Select(s => s.ArgVal).ToList();
        }
        public List<B2Arg> List()
        {
            return _argList;
        }

        public void RemoveElem(int i)
        {
            if (i >= 0
                    && i < _argList.Count)
            {
                _argList.RemoveAt(i);
            }
        }

        public override string ToString()
        {
            // Two arguments "1" and "2" with type All give "1(тип All)/2(тип All)".
            return string.Join("/", _argList.Select(s => s.ArgVal + "(тип " + s.ArgType.ToString() + ")").ToArray());
        }

        /// <summary>
        /// Unlike the indexers, this has no bounds check, so an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public B2Arg GetArg(int i)
        {
            return _argList[i];
        }
    }

}
