using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DrasaVex.Core
{
    /// <summary>One check of a value of the CRS report (form 716) before it is written to XML.</summary>
    public class Verify716Rule
    {
        public Verify716Rule(bool isRequire, string templateKey, string attrName, bool isTag, List<string> paramEnum = null,
            short? numAttr = null, string delimeter = null, Regex reg = null, string addMess = null, int minLen = 0, int maxLen = 0, bool isDate = false)
        {
            this.isRequire = isRequire;
            this.templateKey = templateKey;
            this.attrName = attrName;
            this.isTag = isTag;
            this.paramEnum = paramEnum;
            this.numAttr = numAttr;
            this.delimeter = delimeter;
            this.reg = reg;
            this.addMess = addMess;
            this.minLen = minLen;
            this.maxLen = maxLen;
            this.isDate = isDate;
        }

        public readonly bool isRequire;
        /// <summary>Start of the cell keys the rule applies to.</summary>
        public readonly string templateKey;
        public readonly string attrName;
        /// <summary>A tag rather than an attribute, for the message.</summary>
        public readonly bool isTag;
        /// <summary>Allowed values, or null.</summary>
        public readonly List<string> paramEnum;
        /// <summary>Index of the part checked when the value holds several parts split by delimeter.</summary>
        public readonly short? numAttr;
        public readonly string delimeter;
        public readonly Regex reg;
        /// <summary>What the value should look like, for the message.</summary>
        public readonly string addMess;
        public readonly int minLen;
        public readonly int maxLen;
        public readonly bool isDate;
    }
}
