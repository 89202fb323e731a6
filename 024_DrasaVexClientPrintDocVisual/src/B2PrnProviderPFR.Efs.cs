namespace DrasaVex.Client.PrintDoc.Visual {
    using DrasaVex.Domain.Enums;
    public partial class B2PrnProviderPFR {
        /// <summary>
        /// Fills fDataArray with one band per stage period of the current person (section 1.1 of the
        /// EFS-1 form): the stage blocks (550) hold the periods (500), each period its first benefit
        /// record (600). Column 1 is the 1-based band number; returns the band count.
        /// </summary>
        private int GenerateArrayПолосРаздела1_1ЕФС1(int iСправки) {
            PfrKey[] lhota = { PfrKey.EfStLhTerrCond, PfrKey.EfStLhTerrFactor, PfrKey.EfStLhSpecCond, PfrKey.EfStLhListPos,
                PfrKey.EfStLhStageCond, PfrKey.EfStLhStageAdd, PfrKey.EfStLhEarlyCond };
            int result = 0;
            int blocks = fPFRDocWrapper_GetCount(iСправки, PfrKey.EfsStageBlocksCount);
            for (int b = 1; b <= blocks; b++)
                result += fPFRDocWrapper_GetCount(iСправки, b, PfrKey.EfStBStageRecsCount);
            fDataArray = new object[11, result + 1];
            int x = 0;
            for (int b = 1; b <= blocks; b++) {
                int periods = fPFRDocWrapper_GetCount(iСправки, b, PfrKey.EfStBStageRecsCount);
                for (int p = 1; p <= periods; p++) {
                    x = x + 1;
                    fDataArray[1, x] = x;
                    fDataArray[2, x] = fPFRDocWrapper_GetValue(iСправки, b, p, PfrKey.EfStgBegDate);
                    fDataArray[3, x] = fPFRDocWrapper_GetValue(iСправки, b, p, PfrKey.EfStgEndDate);
                    bool hasLhota = fPFRDocWrapper_GetCount(iСправки, b, p, PfrKey.EfStgLhotaRecsCount) > 0;
                    for (int c = 0; c < lhota.Length; c++)
                        fDataArray[4 + c, x] = hasLhota ? fPFRDocWrapper_GetValue(iСправки, b, p, 1, lhota[c]) ?? "" : "";
                }
            }
            return result;
        }
    }
}
