/*
 * Reads two repeating groups of entries from one Section 3 record through fPFRDocWrapper_GetCount
 * and fPFRDocWrapper_GetValue, and lays them out as columns of the shared fDataArray for printing.
 * Each entry of the first group feeds three row blocks and each entry of the second group feeds
 * three more. Within each block, entries whose values are all empty are skipped and the rest are
 * packed left with no gaps. The caller gets the widest block's column count, so fDataArray must be
 * read only after this call.
 */
using DrasaVex.Domain.Enums;
using RENBERIO.SysLib.Lib2;
using System;

namespace DrasaVex.Client.PrintDoc.Visual {
    public partial class B2PrnProviderPFR {
        /// <summary>
        /// Replaces fDataArray on every call. It returns the number of filled columns in the
        /// fullest of the six blocks, and never less than 1.
        /// </summary>
        private int GenerateArrayСтраницРазделов3_РСВ_780(int iРаздела3_РСВ) {
            int iCnt1 = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код500);
            int iCnt2 = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код700);
            int iMax = Math.Max(iCnt1, iCnt2);
            // A block can hold at most as many columns as its group has entries, so iMax + 1
            // columns is enough because column 0 is left empty. With both counts zero, iMax
            // becomes 1, the array is 44 by 2, and neither loop runs.
            iMax = Math.Max(1, iMax);
            fDataArray = new Object[44, iMax + 1];
            // Each counter is the number of columns already filled in its block. The next entry
            // that qualifies goes to column counter + 1.
            Int32 iIndexКод501 = 0;
            Int32 iIndexКод502 = 0;
            Int32 iIndexКод503 = 0;
            Int32 iIndexКод701 = 0;
            Int32 iIndexКод702 = 0;
            Int32 iIndexКод703 = 0;
            int i;
            dynamic oОбщ, oЗнач1, oЗнач2, oЗнач3, oЗнач4, oЗнач5, oЗнач6;
            // Entries are numbered from 1 to iCnt1. For each entry, the Код501 value is read once
            // and shared by the three blocks below.
            for (int j = 1; j <= iCnt1; j++) {
                oОбщ = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код501);
                oЗнач1 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код502);
                oЗнач2 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код505);
                oЗнач3 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код508);
                oЗнач4 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код511);
                // The entry is skipped only when all four values are empty according to
                // _Lib2.vEmpty; one non-empty value is enough to keep it.
                if (!(_Lib2.vEmpty(oЗнач1) && _Lib2.vEmpty(oЗнач2) && _Lib2.vEmpty(oЗнач3) && _Lib2.vEmpty(oЗнач4))) {
                    // Packing means a skipped entry leaves no gap. For example, if entry 2 of 3 is
                    // empty, entries 1 and 3 land in columns 1 and 2.
                    i = iIndexКод501 + 1;
                    // The first row of each block holds a constant marker: 1, 2 or 3 for the
                    // first, second and third block of the group.
                    fDataArray[7, i] = 1;
                    // The same Код501 value is copied into every block that keeps this entry, so
                    // each printed column carries it.
                    fDataArray[8, i] = oОбщ;
                    fDataArray[9, i] = oЗнач1;
                    fDataArray[10, i] = oЗнач2;
                    fDataArray[11, i] = oЗнач3;
                    fDataArray[12, i] = oЗнач4;
                    iIndexКод501++;
                }

                oЗнач1 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код503);
                oЗнач2 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код506);
                oЗнач3 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код509);
                oЗнач4 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код512);
                if (!(_Lib2.vEmpty(oЗнач1) && _Lib2.vEmpty(oЗнач2) && _Lib2.vEmpty(oЗнач3) && _Lib2.vEmpty(oЗнач4))) {
                    i = iIndexКод502 + 1;
                    fDataArray[13, i] = 2;
                    fDataArray[14, i] = oОбщ;
                    fDataArray[15, i] = oЗнач1;
                    fDataArray[16, i] = oЗнач2;
                    fDataArray[17, i] = oЗнач3;
                    fDataArray[18, i] = oЗнач4;
                    iIndexКод502++;
                }

                oЗнач1 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код504);
                oЗнач2 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код507);
                oЗнач3 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код510);
                oЗнач4 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_МП_Код513);
                if (!(_Lib2.vEmpty(oЗнач1) && _Lib2.vEmpty(oЗнач2) && _Lib2.vEmpty(oЗнач3) && _Lib2.vEmpty(oЗнач4))) {
                    i = iIndexКод503 + 1;
                    fDataArray[19, i] = 3;
                    fDataArray[20, i] = oОбщ;
                    fDataArray[21, i] = oЗнач1;
                    fDataArray[22, i] = oЗнач2;
                    fDataArray[23, i] = oЗнач3;
                    fDataArray[24, i] = oЗнач4;
                    iIndexКод503++;
                }
            }

            // Same scheme for the second group, using the Код701 value as the shared value and
            // only two values per block. It fills rows 29 to 40.
            for (int j = 1; j <= iCnt2; j++) {
                oОбщ = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код701);
                oЗнач5 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код702);
                oЗнач6 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код705);
                // The entry is kept if either of the two values is non-empty.
                if (!(_Lib2.vEmpty(oЗнач5) && _Lib2.vEmpty(oЗнач6))) {
                    i = iIndexКод701 + 1;
                    fDataArray[29, i] = 1;
                    fDataArray[30, i] = oОбщ;
                    fDataArray[31, i] = oЗнач5;
                    fDataArray[32, i] = oЗнач6;
                    iIndexКод701++;
                }

                oЗнач5 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код703);
                oЗнач6 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код706);
                if (!(_Lib2.vEmpty(oЗнач5) && _Lib2.vEmpty(oЗнач6))) {
                    i = iIndexКод702 + 1;
                    fDataArray[33, i] = 2;
                    fDataArray[34, i] = oОбщ;
                    fDataArray[35, i] = oЗнач5;
                    fDataArray[36, i] = oЗнач6;
                    iIndexКод702++;
                }

                oЗнач5 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код704);
                oЗнач6 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, j, PfrKey.айФЛDuplicationСведенийСтраховойРезерв_РП_Код707);
                if (!(_Lib2.vEmpty(oЗнач5) && _Lib2.vEmpty(oЗнач6))) {
                    i = iIndexКод703 + 1;
                    fDataArray[37, i] = 3;
                    fDataArray[38, i] = oОбщ;
                    fDataArray[39, i] = oЗнач5;
                    fDataArray[40, i] = oЗнач6;
                    iIndexКод703++;
                }
            }
            // Example: if the six counters end as 0, 2, 0, 3, 1 and 0, the result is 3. If all six
            // are 0, the starting 1 still gives one column.
            int iRes = Math.Max(1, iIndexКод501);
            iRes = Math.Max(iRes, iIndexКод502);
            iRes = Math.Max(iRes, iIndexКод503);
            iRes = Math.Max(iRes, iIndexКод701);
            iRes = Math.Max(iRes, iIndexКод702);
            iRes = Math.Max(iRes, iIndexКод703);
            return iRes;
        }
    }
}
