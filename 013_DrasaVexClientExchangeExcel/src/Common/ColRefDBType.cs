/*
 * Bundles string keys, column numbers and two delegates over cellType into one mutable value-type
 * record; copying it still shares the same cols array and delegates.
 */
using System;
using DrasaVex.Client.Exchange.DataManager;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public struct ColRefDBType
    {
        public String colRef;
        public String cellKey;
        public String bigDataPart;
        public String dataType;

        public Action<cellType> action;
        public Func<cellType, String> func;

        public Int32 colNo;
        public Int32 subColNo;
        public Int32[] cols;
        public Boolean IsMutliSelectDict;
    }
}
