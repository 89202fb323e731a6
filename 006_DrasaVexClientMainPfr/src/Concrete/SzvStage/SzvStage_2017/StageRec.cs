/*
 * Describes a period record with an optional start date, an optional end date and a nested list of
 * LhotaRec entries. The static constructor registers each property's metadata and then builds cell
 * rules from it. Those rules map the dates and the list's line count to PfrKey cells. The property
 * infos are shared by every instance's getters and setters. Instances can copy another record,
 * feed their fields to a hasher, and produce a display caption.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017 {
    class StageRec : SDChildRecord<StageRec>, IFieldsHasheable {

        private DateTime? fBegDate;
        private DateTime? fEndDate;
        private SDList<LhotaRec> fLhotaRecs;

        public DateTime? BegDate {
            get { return GetProperty<DateTime>(PBegDate, ref fBegDate);}
            set { SetProperty<DateTime>(PBegDate, ref fBegDate, value); }
        }
        public DateTime? EndDate {
            get { return GetProperty<DateTime>(PEndDate, ref fEndDate); }
            set { SetProperty<DateTime>(PEndDate, ref fEndDate, value); }
        }
        public SDList<LhotaRec> LhotaRecs
        {
            get { return GetList<SDList<LhotaRec>>(PLhotaRecs, ref fLhotaRecs); }
        }

        /// <summary>
        /// Each RegisterProperty or RegisterList call must run before GetCellRules, because the
        /// rules read PBegDate, PEndDate and PLhotaRecs, which are unassigned until then.
        /// </summary>
        static StageRec()
        {
            PBegDate = RegisterProperty<DateTime?>(x => x.BegDate, "Начало периода");
            PEndDate = RegisterProperty<DateTime?>(x => x.EndDate, "Конец периода");
            PLhotaRecs = RegisterList(x => x.LhotaRecs, "Сведения о льготном периоде");
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule>{
                Rule_Date(PBegDate, PfrKey.SzvStageRecBegDate),
                Rule_Date(PEndDate, PfrKey.SzvStageRecEndDate),
                Rule_List<SDList<LhotaRec>>(PLhotaRecs, PfrKey.SzvStageRecLhotaRecsCount, ListDimension.Lines)
                };
        }

        public static OiBindableRecord<StageRec>.OiPropertyInfo<DateTime?> PBegDate;
        public static OiBindableRecord<StageRec>.OiPropertyInfo<DateTime?> PEndDate;
        public static OiBindableRecord<StageRec>.OiPropertyInfo<SDList<LhotaRec>> PLhotaRecs;

        #region SDObject Overrided Members
        
        /// <summary>
        /// The nullable dates are value types, so assigning them copies them. The list goes through
        /// Duplicate instead of reusing the source's list reference.
        /// </summary>
        public override void AssignFrom(StageRec aSrc) {
            base.AssignFrom(aSrc);
            fBegDate = aSrc.fBegDate;
            fEndDate = aSrc.fEndDate;
            fLhotaRecs = aSrc.fLhotaRecs.Duplicate();
            }
        #endregion SDObject Overrided Members

        #region IFieldsHasheable Members

        /// <summary>
        /// Fields are added in the fixed order begin, end, list, so reordering these calls would
        /// change the resulting hash.
        /// </summary>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher) {
            aHasher.Add(BegDate);
            aHasher.Add(EndDate);
            aHasher.Add<LhotaRec>(LhotaRecs);
          }

        #endregion IFieldsHasheable Members

        /// <summary>
        /// With both dates set, the result is "begin - end". With only one set, it is that single
        /// date. With neither set, it is an empty string.
        /// </summary>
        public string GetCaption() {
            if (BegDate != null && EndDate != null)
                return Stable.StableToString(BegDate.Value) + @" - " + Stable.StableToString(EndDate.Value);
            if (BegDate != null)
                return Stable.StableToString(BegDate.Value);
            return EndDate != null ? Stable.StableToString(EndDate.Value) : @"";
        }
    }
}
