/*
 * Re-reads each Ndfl2Data2015 subdocument of the "main" section through the document context and
 * writes back only those whose record changed. Progress and the user's stop check are updated
 * before each subdocument.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl {
    internal class Recalc_Ndfl_2015 : PfrRecalcBase {
        /// <summary>
        /// Progress starts at 0.1, moves in equal steps through the subdocuments and is set to 1 at
        /// the end; a stop request is checked before the query and before each subdocument.
        /// </summary>
        protected override void DoRecalc() {
            fProgress.StopEnabled = true;
            fProgress.Position = 0;
            CheckForUserBreak();
            var aQuery = fDocContext.QuerySubdocs("main", new List<PfrSubDocType> { PfrSubDocType.Ndfl2Data2015 }, false);
            var aCnt = aQuery.Count;
            var aCur = 0;
            fProgress.Position = 0.1;
            foreach(var aItem in aQuery) {
                aCur++;
                // Dividing by aCnt + 1 keeps the loop below 1: with three subdocuments the
                // positions are 0.325, 0.55 and 0.775, and the final jump to 1 comes after the
                // loop.
                fProgress.Position = 0.1 + 0.9 * aCur / (aCnt + 1);
                CheckForUserBreak();
                var aRec = fDocContext.ReadSubDoc(aItem.ID, true) as RootRec;
                // Subdocuments that do not read as a RootRec are skipped and are not saved.
                if (aRec != null) {
                    fDocContext.SaveExistingSubDocIfChanged(aItem.ID, aRec, false);
                }
            }
            fProgress.Position = 1;
        }

        private static decimal RoundToCents(decimal aValue) {
            return Math.Round(aValue, 2);
        }
    }
}
