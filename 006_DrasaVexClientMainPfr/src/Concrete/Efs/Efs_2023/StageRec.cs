/*
 * Defines a child record holding a period (begin and end dates) and a nested list of LhotaRec
 * records. The static constructor builds an expression over each property's getter and registers
 * it with a caption. It then binds the resulting descriptors to PfrKey cells. The public
 * properties route every read and write through GetProperty, SetProperty or GetList, using those
 * descriptors and their backing fields. AssignFrom copies one record into another, AddToHasher
 * feeds the same three values into a FieldsHasher, and GetCaption turns whichever dates are set
 * into a label.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    internal class StageRec : SDChildRecord<StageRec>, IFieldsHasheable
    {
        public static OiBindableRecord<StageRec>.OiPropertyInfo<DateTime?> PBegDate;
        private DateTime? fBegDate;
        public DateTime? BegDate
        {
            get { return GetProperty(PBegDate, ref fBegDate); }
            set { SetProperty(PBegDate, ref fBegDate, value); }
        }
        
        public static OiBindableRecord<StageRec>.OiPropertyInfo<DateTime?> PEndDate;
        private DateTime? fEndDate;
        public DateTime? EndDate
        {
            get { return GetProperty(PEndDate, ref fEndDate); }
            set { SetProperty(PEndDate, ref fEndDate, value); }
        }
        
        public static OiBindableRecord<StageRec>.OiPropertyInfo<SDList<LhotaRec>> PLhotaRecs;
        private SDList<LhotaRec> fLhotaRecs;
        public SDList<LhotaRec> LhotaRecs
        {
            get { return GetList(PLhotaRecs, ref fLhotaRecs); }
        }
        
        /// <summary>
        /// GetCellRules reads PBegDate, PEndDate and PLhotaRecs, so the three registrations must
        /// come before SetCellRules.
        /// </summary>
        static StageRec()
        {
            var paramBegDate = Expression.Parameter(typeof(StageRec), "x");
            PBegDate = RegisterProperty(Expression.Lambda<Func<StageRec, DateTime?>>(Expression.Property(paramBegDate, typeof(StageRec).GetMethod("get_BegDate")), paramBegDate), "Начало периода");
            var paramEndDate = Expression.Parameter(typeof(StageRec), "x");
            PEndDate = RegisterProperty(Expression.Lambda<Func<StageRec, DateTime?>>(Expression.Property(paramEndDate, typeof(StageRec).GetMethod("get_EndDate")), paramEndDate), "Конец периода");
            var paramLhotaRecs = Expression.Parameter(typeof(StageRec), "x");
            PLhotaRecs = RegisterList(Expression.Lambda<Func<StageRec, SDList<LhotaRec>>>(Expression.Property(paramLhotaRecs, typeof(StageRec).GetMethod("get_LhotaRecs")), paramLhotaRecs), "Сведения о льготном периоде");
            SetCellRules(GetCellRules());
        }

        /// <summary>
        /// Both dates map to date cells; the list maps to a count key under ListDimension.Minis.
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule>
            {
                Rule_Date(PBegDate, PfrKey.EfStgBegDate),
                Rule_Date(PEndDate, PfrKey.EfStgEndDate),
                Rule_List(PLhotaRecs, PfrKey.EfStgLhotaRecsCount, ListDimension.Minis),
            };
        }

        public override void AssignFrom(StageRec aSrc)
        {
            // The base state is copied first; then the backing fields are assigned directly,
            // bypassing SetProperty.
            base.AssignFrom(aSrc);
            fBegDate = aSrc.fBegDate;
            fEndDate = aSrc.fEndDate;
            // The list comes from Duplicate() rather than taking aSrc's list reference directly.
            fLhotaRecs = aSrc.fLhotaRecs.Duplicate();
        }

        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // These read through the properties in a fixed order (begin, end, list), so reordering
            // or adding a field changes the hash.
            aHasher.Add(BegDate);
            aHasher.Add(EndDate);
            aHasher.Add<LhotaRec>(LhotaRecs);
        }
        
        /// <summary>
        /// With both dates set, the label is "begin - end"; with only one, that date alone; with
        /// neither, an empty string.
        /// </summary>
        public string GetCaption()
        {
            if (BegDate != null && EndDate != null)
                return Stable.StableToString(BegDate.Value) + " - " + Stable.StableToString(EndDate.Value);
            if (BegDate != null)
                return Stable.StableToString(BegDate.Value);
            if (EndDate != null)
                return Stable.StableToString(EndDate.Value);
            return "";
        }
        
    }
}
