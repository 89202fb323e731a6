/*
 * Serializable CSLA criteria carrying an optional name and code for FatcaFFIInfoList fetches; both
 * are loaded once in the constructor and then only readable.
 */
using System;
using Csla;

namespace DrasaVex.Domain.FatcaFFI.Criteria
{
    [Serializable]
    public class FatcaFFICriteria : CriteriaBase<FatcaFFICriteria>
    {
        public static readonly PropertyInfo<String> NameProperty = RegisterProperty(item => item.Name);
        public String Name
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ReadProperty(NameProperty); }
        }

        public static readonly PropertyInfo<String> CodeProperty = RegisterProperty(item => item.Code);
        public String Code
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ReadProperty(CodeProperty); }
        }

        /// <summary>
        /// Both parameters default to null, so either can be passed alone, and new
        /// FatcaFFICriteria() carries neither value.
        /// </summary>
        public FatcaFFICriteria(String name = null, String code = null)
        {
            LoadProperty(NameProperty, name);
            LoadProperty(CodeProperty, code);
        }
    }
}
