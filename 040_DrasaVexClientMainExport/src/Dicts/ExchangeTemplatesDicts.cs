/*
 * Answers two template-number lookups from fixed sets. The static constructor fills the sub-file
 * set before any member of the class is used, so IsSubFileTemplate is a hash-set membership test.
 * IsBigDocTempmlate checks a separate four-number switch. A number absent from a set gives false.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.Dicts {

    static class ExchangeTemplatesDicts {
        static ExchangeTemplatesDicts() {
            Init_IsSubFileTemplateDict();
        }

        static HashSet<int> fIsSubFileTemplateDict;

        /// <summary>
        /// A number absent from the set, such as 5684, gives false.
        /// </summary>
        public static bool IsSubFileTemplate(int aTemplateNum) {
            return fIsSubFileTemplateDict.Contains(aTemplateNum);
        }

        static void Init_IsSubFileTemplateDict() {
            fIsSubFileTemplateDict = new HashSet<int> { 5621, 5622, 5623, 5624, 5625, 5626, 5627, 5661, 5662, 5663, 5664, 5665, 5666, 5667, 5890, 5891, 5892,
                                                        6291, 6301, 6311, 6321, 6551, 6552, 6553, 6554, 6555, 6556, 6557, 6561, 6562, 6563, 6564,
                                                        6565, 6566, 6567, 6681 };
        }

        public static bool IsBigDocTempmlate(int aTemplateNum) {
            switch (aTemplateNum) {
                case 562:
                case 571:
                case 635:
                case 656:
                    return true;
                default: return false;
            }
        }
    }
}
