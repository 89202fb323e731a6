/*
 * Holds one labour-activity event from the 2023 events register and turns it into display strings
 * for a grid. LoadFrom copies the record's fields into this object. The cancellation links
 * (IsCancelled, CancellerEvent, CancelledEvent) are not set by LoadFrom and stay false and null
 * until assigned from outside. The V-prefixed properties are read-only views: most return a field
 * as is, while VKind, VFuncCode, VDismBasis and the basis-document properties build text from
 * several fields. VDismBasis falls back to BuildDismReasonCode when no explicit reason code is
 * stored.
 */
using System;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.TdReg
{
    /// <summary>
    /// Событие по ТД из "Реестра событий 2023"
    /// </summary>
    internal class TdRegEvent
    {
        public EnEfsTdRecType EvRecType;
        public string Uuid;
        public DateTime? EvDate;
        public EnWjEventKind Kind;

        public string Details;

        public string NorthCode;
        public string Post;
        public string PartTime;     // 0 - основная; 1 - по совместительству; 2 - внешний совместитель
        public string Division;
        public string JobDescription;
        public string FuncCode;
        public string FuncCodeGpc;

        public EnWjDismBaseType DismBType;
        public string DismBasisName;
        public string DismBSect;
        public string DismBPart;
        public string DismBPara;
        public string DismBSubPara;
        public string DismBMiniPara;
        public string DismReason;
        public string DismReasonCode;       // АБПП(статья, пункт, подпункт, абзац в ТК)

        public DateTime? BegDate;
        public DateTime? EndDate;
        public string Bd1_Name;
        public string Bd1_Series;
        public string Bd1_Number;
        public DateTime? Bd1_IssueDate;
        public string Bd2_Name;
        public string Bd2_Series;
        public string Bd2_Number;
        public DateTime? Bd2_IssueDate;

        public DateTime? SrcDate; // Трудовая книжка, СТАЖ дата начала и окончания трудовой деятельности
        public string CancellerGuid;  // соответствующий Guid, если не null - то это запись отмены

        // машинные простыни
        public bool IsCancelled;
        public TdRegEvent CancellerEvent;
        public TdRegEvent CancelledEvent;

        /// <summary>
        /// Copies field by field with no validation, so null strings and empty dates in the record
        /// pass through unchanged. The V properties read only these copied fields, so their output
        /// reflects whatever was last loaded.
        /// </summary>
        public void LoadFrom(TdEventRec aRec)
        {
            this.EvRecType = aRec.EvRecType;
            this.Uuid = aRec.Uuid;
            this.EvDate = (DateTime?)aRec.EvDate;
            this.Kind = aRec.Kind;

            this.Details = aRec.Details;

            this.NorthCode = aRec.NorthCode;
            this.Post = aRec.Post;
            this.PartTime = aRec.PartTime;
            this.Division = aRec.Division;
            this.JobDescription = aRec.JobDescription;
            this.FuncCode = aRec.FuncCode;
            this.FuncCodeGpc = aRec.FuncCodeGpc;

            this.DismBType = aRec.DismBType;
            this.DismBasisName = aRec.DismBasisName;
            this.DismBSect = aRec.DismBSect;
            this.DismBPart = aRec.DismBPart;
            this.DismBPara = aRec.DismBPara;
            this.DismBSubPara = aRec.DismBSubPara;
            this.DismBMiniPara = aRec.DismBMiniPara;
            this.DismReason = aRec.DismReason;
            this.DismReasonCode = aRec.DismReasonCode;

            this.BegDate = aRec.BegDate;
            this.EndDate = aRec.EndDate;
            this.Bd1_Name = aRec.Bd1_Name;
            this.Bd1_Series = aRec.Bd1_Series;
            this.Bd1_Number = aRec.Bd1_Number;
            this.Bd1_IssueDate = aRec.Bd1_IssueDate;
            this.Bd2_Name = aRec.Bd2_Name;
            this.Bd2_Series = aRec.Bd2_Series;
            this.Bd2_Number = aRec.Bd2_Number;
            this.Bd2_IssueDate = aRec.Bd2_IssueDate;
            this.SrcDate = aRec.SrcDate;
            this.CancellerGuid = aRec.CancellerGuid;
        }


        #region visual properties

        public DateTime? VEvDate { get { return this.EvDate; } }

        public DateTime? VCancelDate
        {
            get
            {
                // Both conditions must hold. A cancelled flag without a linked canceller gives
                // null, and so does a canceller link while the flag is false.
                return (this.IsCancelled && this.CancellerEvent != null) ? this.CancellerEvent.EvDate : default(DateTime?);
            }
        }

        public string VKind { get { return EfsDicts.GetSzvTdEventKindName(Kind, true); } }

        public string VDetails { get { return this.Details; } }

        public string VPost { get { return this.Post; } }
        public string VPartTime { get { return this.PartTime; } }
        public string VDivision { get { return this.Division; } }
        public string VJobDescription { get { return this.JobDescription; } }
        public string VFuncCode { get { return Stuff.Combine(FuncCode, " ", FuncCodeGpc); } }

        public string VDismBasis
        {
            get
            {
                string vDbName = null;
                // Only WorkCodex and Other produce a label. Any other basis type leaves the label
                // null, so the text starts from the reason code.
                switch (this.DismBType)
                {
                    case EnWjDismBaseType.WorkCodex:
                        vDbName = "ТК";
                        break;
                    case EnWjDismBaseType.Other:

                        // Names longer than six characters are cut to their first six plus an
                        // ellipsis. For example, a ten-character name shows six characters and
                        // "…", while a name of exactly six characters is kept whole.
                        if (Stuff.XLength(this.DismBasisName) > 6)
                        {
                            vDbName = Stuff.Left(DismBasisName, 6) + "…";
                        }
                        else
                        {
                            vDbName = DismBasisName;
                        }

                        break;
                }

                // An explicit DismReasonCode takes priority. Otherwise the code is built from its
                // parts with the "тк" suffix suppressed, since the label already shows it.
                vDbName = Stuff.Combine(vDbName, " ",
                                        Stuff.NotNullOrEmpty(this.DismReasonCode) ? this.DismReasonCode : BuildDismReasonCode(true),
                                        this.DismReason);

                // When the combined text is exactly "ТК" (no code and no reason were added), it is
                // replaced with null so the cell stays empty.
                if (vDbName == "ТК")
                {
                    vDbName = null;
                }

                return vDbName;
            }
        }


        /// <summary>
        /// Concatenates the filled parts from the smallest unit up to the article, each with its
        /// own prefix. It appends "тк" only for a WorkCodex basis and only when aNoTkSuffix is
        /// false. Example: SubPara "2", Para "3", Part "1", Sect "81" and type WorkCodex give
        /// "пп2п3ч1с81тк" by default and "пп2п3ч1с81" with aNoTkSuffix set. With every part empty
        /// the result is "" (or just "тк" for WorkCodex).
        /// </summary>
        public string BuildDismReasonCode(bool aNoTkSuffix = false)
        {
            var vOut = (Stuff.NotNullOrEmpty(this.DismBMiniPara) ? ("а" + this.DismBMiniPara) : "") +
                       (Stuff.NotNullOrEmpty(DismBSubPara) ? ("пп" + DismBSubPara) : "") +
                       (Stuff.NotNullOrEmpty(DismBPara) ? ("п" + DismBPara) : "") +
                       (Stuff.NotNullOrEmpty(DismBPart) ? ("ч" + DismBPart) : "") +
                       (Stuff.NotNullOrEmpty(DismBSect) ? ("с" + DismBSect) : "") +
                       ((!aNoTkSuffix) && (DismBType == EnWjDismBaseType.WorkCodex) ? "тк" : "");

            return vOut;
        }

        public DateTime? VDateBeg { get { return this.BegDate; } }
        public DateTime? VDateEnd { get { return this.EndDate; } }

        public string VBasDoc1
        {
            get
            {
                // An issue date with no value adds an empty string, because Nullable.ToString
                // returns empty when HasValue is false. A set date is printed by DateTime.ToString
                // in the current culture, time part included.
                return Stuff.Combine(Bd1_Name, ", ",
                                 Stuff.Combine(Bd1_Series, " ", Bd1_Number),
                                 Bd1_IssueDate.ToString());
                              
            }
        }

        public string VBasDoc2
        {
            get
            {
                // Same layout as VBasDoc1, built from the second basis document's fields.
                return Stuff.Combine(Bd2_Name, ", ",
                                 Stuff.Combine(Bd2_Series, " ", Bd2_Number),
                                 Bd2_IssueDate.ToString());

            }
        }

        public string VUuid { get { return this.Uuid; } }

        #endregion
    }

}
