/*
 * Reads values and counts from the shared fPFRDocWrapper field through thin overloads, and builds
 * the fDataArray table for one band section. Callers pass indexes starting at 1. Each overload
 * drops the first index and subtracts one from every further index before calling the wrapper.
 * Keys may be PfrKey values or strings.
 */
namespace DrasaVex.Client.PrintDoc.Visual {
    using DrasaVex.Client.Main.Module.Interface.PrintDoc;
    public partial class B2PrnProviderPFR {
        /// <summary>
        /// Result and the loop bound both come from i, which is 0. So the table is allocated as
        /// object[11, 1], the loop body does not run, and 0 is returned.
        /// </summary>
        private int GenerateArrayПолосРаздела1_3ЕФС1(int iПлатежногоПоручения) {
            int Result = 0;
            int i = 0;
            Result = i;
            // The first dimension holds fields and the second holds entries, sized Result + 1 so
            // that x, which starts at 1, stays in range. Each entry would store its row number in
            // field 1 and empty strings in fields 2 to 5. Column 0 and fields 6 to 10 are left
            // unset.
            fDataArray = new object[11, Result + 1];
            int x = 0;
            int iCount = i;
            for (int iRow = 1; iRow <= iCount; iRow++) {
                x = x + 1;
                fDataArray[1, x] = iRow;
                fDataArray[2, x] = "";
                fDataArray[3, x] = "";
                fDataArray[4, x] = "";
                fDataArray[5, x] = "";
            }
            return Result;
        }
        /// <summary>
        /// Static values take no subdocument index, only the key.
        /// </summary>
        private object fPFRDocWrapper_GetValue(DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            object result = fPFRDocWrapper.GetStaticValue(aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(string aPfrKey) {
            object result = fPFRDocWrapper.GetStaticValue(aPfrKey);
            return result;
        }
        private int fPFRDocWrapper_GetCount() {
            int result = fPFRDocWrapper.GetSubdocCount();
            return result;
        }
        private int fPFRDocWrapper_GetCount(string aПризнакСправок) {
            int result = fPFRDocWrapper.GetSubdocCount(aПризнакСправок);
            return result;
        }
        /// <summary>
        /// This is the only overload here that forwards its index unchanged.
        /// </summary>
        private object fPFRDocWrapper_SetSubdoc(int aIndex0) {
            object result = fPFRDocWrapper.SetSubdoc(aIndex0);
            return result;
        }
        /// <summary>
        /// aIndex0 is not forwarded, so the result depends only on the key and on fPFRDocWrapper's
        /// own state. The same holds for every overload below that takes aIndex0.
        /// </summary>
        private object fPFRDocWrapper_GetValue(int aIndex0, string aPfrKey) {
            object result = fPFRDocWrapper.GetValue(aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(int aIndex0, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            object result = fPFRDocWrapper.GetValue(aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(int aIndex0, DrasaVex.Domain.Enums.PfrKey aPfrKey, DrasaVex.Domain.Enums.PfrKey aPfrKeyNext) {
            object result = fPFRDocWrapper.GetValue(aPfrKey, aPfrKeyNext);
            return result;
        }
        private object fPFRDocWrapper_GetScalarValue(int aIndex0, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            object result = fPFRDocWrapper.GetScalarValue(aPfrKey);
            return result;
        }
        private int fPFRDocWrapper_GetCount(int aIndex0, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            int result = fPFRDocWrapper.GetCount(aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(int aIndex0, int aIndex1, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            // Converts the one-based aIndex1 to a zero-based index, so aIndex1 = 1 reads element
            // 0. An aIndex1 of 0 would pass -1.
            object result = fPFRDocWrapper.GetValue(aIndex1 - 1, aPfrKey);
            return result;
        }
        private int fPFRDocWrapper_GetCount(int aIndex0, int aIndex1, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            int result = fPFRDocWrapper.GetCount(aIndex1 - 1, aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(int aIndex0, int aIndex1, int aIndex2, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            // Both indexes are shifted down by one, so (aIndex1, aIndex2) = (2, 3) becomes (1, 2).
            object result = fPFRDocWrapper.GetValue(aIndex1 - 1, aIndex2 - 1, aPfrKey);
            return result;
        }
        private int fPFRDocWrapper_GetCount(int aIndex0, int aIndex1, int aIndex2, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            int result = fPFRDocWrapper.GetCount(aIndex1 - 1, aIndex2 - 1, aPfrKey);
            return result;
        }
        private object fPFRDocWrapper_GetValue(int aIndex0, int aIndex1, int aIndex2, int aIndex3, DrasaVex.Domain.Enums.PfrKey aPfrKey) {
            object result = fPFRDocWrapper.GetValue(aIndex1 - 1, aIndex2 - 1, aIndex3 - 1, aPfrKey);
            return result;
        }
    }
}
