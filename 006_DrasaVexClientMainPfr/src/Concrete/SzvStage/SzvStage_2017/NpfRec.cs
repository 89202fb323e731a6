/*
 * Holds one period with nullable start and end dates and a contributions-paid flag as a child
 * record. The static constructor registers the properties, then binds them to cells through date
 * and bool rules. Copying and hashing both cover the same three values.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class NpfRec : SDChildRecord<NpfRec>, IFieldsHasheable
    {
        #region Properties

        /// <summary>
        /// Assigned only in the static constructor, so it is null before that runs.
        /// </summary>
        public static readonly OiPropertyInfo<DateTime?> PBegDate; // <-- start date
        public DateTime? BegDate { get { return GetProperty(PBegDate, ref fBegDate); } set { SetProperty(PBegDate, ref fBegDate, value); } }
        DateTime? fBegDate;

        public static readonly OiPropertyInfo<DateTime?> PEndDate; // <-- end date
        public DateTime? EndDate { get { return GetProperty(PEndDate, ref fEndDate); } set { SetProperty(PEndDate, ref fEndDate, value); } }
        DateTime? fEndDate;

        public static readonly OiPropertyInfo<bool> PIsPayed; // <-- контрибуции поступили
        public bool IsPayed { get { return GetProperty(PIsPayed, ref fIsPayed); } set { SetProperty(PIsPayed, ref fIsPayed, value); } }
        bool fIsPayed;

        #endregion Properties

        #region Construction & Copying

        static NpfRec()
        {
            // Registration must come before SetCellRules, because GetCellRules reads these static
            // fields and would otherwise pass nulls into the rules.
            PBegDate = RegisterProperty(x => x.BegDate, "Начало периода");
            PEndDate = RegisterProperty(x => x.EndDate, "Конец периода");
            PIsPayed = RegisterProperty(x => x.IsPayed, "Взносы уплачены");
            SetCellRules(GetCellRules());
        }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            return new List<PropertyToCellRule> {
                Rule_Date(PBegDate, PfrKey.SzvStageNpfRecBegDate),
                Rule_Date(PEndDate, PfrKey.SzvStageNpfRecEndDate),
                Rule_Bool(PIsPayed, PfrKey.SzvStageNpfRecIsPayed)
            };
        }

        public override void AssignFrom(NpfRec aSrc)
        {
            base.AssignFrom(aSrc);
            // Copies the backing fields directly, not through the property setters.
            fBegDate = aSrc.fBegDate;
            fEndDate = aSrc.fEndDate;
            fIsPayed = aSrc.fIsPayed;
        }
        #endregion Construction & Copying

        #region FieldsHasher
        
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // Reads the values through the getters, in start, end, flag order.
            aHasher.Add(BegDate);
            aHasher.Add(EndDate);
            aHasher.Add(IsPayed);
        }

        #endregion FieldsHasher
    }
}
