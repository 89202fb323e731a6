/*
 * Holds the state the checker's methods share: the current and options records, the correction
 * flag, and the MROT with its 1.5× limit, which DoChecking sets from the reporting year.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.CoreLib.Collections;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025 {
    internal partial class Check_Rsv_2025 : PfrCheckBase {

        RootRec fRec;
        RootRec fOptRec;
        bool fIsCorrection;
        DocSlot fPrevDoc;
        IKprCellsStorage fPrevKpr;
        int fMainKprFeesCount;
        string fOneMainRate;
        List<CalcRec> fRecs112;
        List<CalcRec> fRecs131;
        List<CalcRec> fRecs132;
        decimal fMrot;
        decimal fMrotLimit;

    }
}
