using System;

namespace DrasaVex.Domain.BigData
{
    /// <summary>
    /// A key and a value as strings (parameter lists of the big-data commands).
    /// </summary>
    [Serializable]
    public class TwoString
    {
        public string Value_K { get; set; }
        public string Value_V { get; set; }

        public TwoString(string k, string v)
        {
            Value_K = k;
            Value_V = v;
        }
    }
}
