/*
 * Loads one sub-document from the database in a single batched command. It can read the
 * sub-document's cells from B2N_PFR_CELL into a PfrCellsStorage, its summary fields from
 * B2N_PFR_SUBDOC, or both. LoadSubDoc creates an instance and runs Load, which builds up to two
 * select statements sharing the @SubDocID parameter and reads the result sets in the order they
 * were written. Parts that were not requested stay null.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.PfrUtils.DeleteMe {
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using CoreLib;
    using Domain.Enums;
    using Domain.QueryRecords.Pfr;
    using Util;

    internal class SubDocContent {
        public PfrSubDocExpressFields ExFields;
        public Guid PfrPersonID;
        public PfrSubDocType SubDocType;
        public PfrCellsStorage Cells;

        /// <summary>
        /// Single-element sentinel meaning every key. Load recognizes it only when it is the sole
        /// entry, and then drops the KEY filter.
        /// </summary>
        private static readonly PfrKey[] cAllKeys = new [] { PfrKey.__AllKeys };

        public static SubDocContent LoadSubDoc( OiDbManager aMan, string aDbName, long aSubDocID
                                              , bool aNeedExFields, IReadOnlyList<PfrKey> aNeedKeys) {
            var vResult = new SubDocContent();
            vResult.Load(aMan, aDbName, aSubDocID, aNeedExFields, aNeedKeys);
            return vResult;
        }

        public static SubDocContent LoadSubDoc( OiDbManager aMan, string aDbName, long aSubDocID
                                              , bool aNeedExFields, bool aNeedAllCells) {
            // A false aNeedAllCells passes null, so no cells are queried and Cells stays null.
            if (aNeedAllCells) return LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, cAllKeys);
            return LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, null);
        }

        private void Load(OiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields
                        , IReadOnlyList<PfrKey> aNeedKeys)
        {
            var vNeedProcessing = (aNeedKeys != null && aNeedKeys.Count > 0); 
            var vNeedAll = (vNeedProcessing && aNeedKeys.Count == 1 && aNeedKeys[0] == PfrKey.__AllKeys);
            // An optional database name is bracket-quoted with every ] doubled, so my]db becomes
            // [my]]db]. as a prefix; an empty name leaves the tables unprefixed.
            var vDbName = aDbName.NotNullOrEmpty()? $"[{aDbName.Replace("]", "]]")}]." : "";
            var vSql = "";
            // With nothing requested, returns before any command is built, leaving Cells and
            // ExFields null.
            if (!vNeedProcessing && !aNeedExFields) return;
            if (vNeedProcessing) {
                vSql += "select [KEY], [TABLE_NUM] as TableNum, [LINE_NUM] as LineNum, [MINI_NUM] as MiniNum, [VALUE] "
                      + $"from {vDbName}[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocID";
                if (!vNeedAll) {
                    // The key filter is built from the enum's integer values, so keys 5 and 12
                    // give " and [KEY] in (5, 12)". If __AllKeys appears alongside other keys, it
                    // is included as a plain value here.
                    vSql += $" and [KEY] in ({ string.Join(", ", aNeedKeys.Select(x => ((int)x).StableToString())) })";
                }
                vSql += "; ";
            }
            if (aNeedExFields) {
                vSql += "select [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], " 
                      + "[DATA2], [DATA3], [SUBDOC_TYPE], [PFR_PERSON_ID] "
                      + $"from {vDbName}[dbo].[B2N_PFR_SUBDOC] "
                      + "where [ID] = @SubDocID; ";
            }
            using (var vCmd = aMan.CreateTextSqlCommand(vSql)) {
                vCmd.AddInputParam("@SubDocID", aSubDocID);
                using (var vReader = vCmd.ExecuteReader()) {
                    // Result sets arrive in the order the statements were appended, so cells are
                    // read first, and NextResult is called only when the summary select follows.
                    if (vNeedProcessing) {
                        Cells = new PfrCellsStorage(vReader);
                        if (aNeedExFields) vReader.NextResult();
                    }
                    if (aNeedExFields) {
                        ExFields = new PfrSubDocExpressFields();
                        // The column ordinals below must match the order of the select list built
                        // above.
                        if (vReader.Read()) {
                            ExFields.Surname    = vReader.XGetString(0);
                            ExFields.Name       = vReader.XGetString(1);
                            ExFields.Patronymic = vReader.XGetString(2);
                            ExFields.RepYear    = vReader.XGetInt16(3, 0);
                            ExFields.RepMonth   = vReader.XGetByte(4, 0);
                            ExFields.CorrType   = vReader.XGetByte(5, 0);
                            ExFields.Num        = vReader.XGetInt32OrNull(6);
                            ExFields.ExData1    = vReader.XGetString(7);
                            ExFields.ExData2    = vReader.XGetString(8);
                            ExFields.ExData3    = vReader.XGetString(9);
                            SubDocType          = (PfrSubDocType)vReader.XGetInt16(10, 0);
                            PfrPersonID         = vReader.XGetGuid(11);
                        } else {
                            SubDocType = PfrSubDocType.None;
                            PfrPersonID = Guid.Empty;
                        }
                    }
                }
            }
        }
    }
}
