/*
 * Serializable data holder for one record of B2W import data: an integer code, a code string, a
 * name, a flag and an integer type, all set by the constructor and publicly writable afterwards.
 */
using System;
using System.Security;
using Csla;
using DrasaVex.Domain.B2WMasterImport;

namespace DrasaVex.Domain.B2WMasterImport.B2WContoraSearch
{
    [Serializable]
    public class ImportB2WContora
    {
        public int B2WIdiD { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsFuflo { get; set; }
        public int ContoraType { get; set; }

        public ImportB2WContora(int b2WId, string code, string name, bool isfuflo, int type)
        {
            B2WIdiD = b2WId;
            Code = code;
            Name = name;
            IsFuflo = isfuflo;
            ContoraType = type;
        }
    }
}
