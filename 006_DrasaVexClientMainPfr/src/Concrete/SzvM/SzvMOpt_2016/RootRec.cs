/*
 * Declares the options record's three properties and their cell rules. The static constructor
 * registers the property descriptors first and only then builds the rules, because GetCellRules
 * reads the P fields and would see nulls otherwise. Each property reads and writes its backing
 * field through GetProperty and SetProperty with its descriptor.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvMOpt_2016
{
    /// <summary>Options of a monthly insured-persons report (2016 form): the form type and, for a supplementing
    /// or cancelling form, the year and month it refers to.</summary>
    internal class RootRec : SDRootRecord<RootRec>
    {
        static RootRec()
        {
            PCorrType = RegisterProperty(x => x.CorrType, "Тип формы");
            PCorrYear = RegisterProperty(x => x.CorrYear, "Год корректируемого периода");
            PCorrMonth = RegisterProperty(x => x.CorrMonth, "Месяц корректируемого периода");
            SetCellRules(GetCellRules());
        }

        public static OiPropertyInfo<PfrCorrType> PCorrType;
        private PfrCorrType fCorrType;
        public PfrCorrType CorrType { get { return GetProperty(PCorrType, ref fCorrType); } set { SetProperty(PCorrType, ref fCorrType, value); } }

        public static OiPropertyInfo<int> PCorrYear;
        private int fCorrYear;
        public int CorrYear { get { return GetProperty(PCorrYear, ref fCorrYear); } set { SetProperty(PCorrYear, ref fCorrYear, value); } }

        public static OiPropertyInfo<int> PCorrMonth;
        private int fCorrMonth;
        public int CorrMonth { get { return GetProperty(PCorrMonth, ref fCorrMonth); } set { SetProperty(PCorrMonth, ref fCorrMonth, value); } }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            // With ConvertZeroToNull, a year or month left at 0, as for a source form, goes to its
            // cell as null rather than 0.
            return new List<PropertyToCellRule>
            {
                Rule_Enum<PfrCorrType>(PCorrType, PfrKey.SzvMCorrType, CellRuleOptions.None),
                Rule_Int(PCorrYear, PfrKey.SzvMCorrYear, CellRuleOptions.ConvertZeroToNull),
                Rule_Int(PCorrMonth, PfrKey.SzvMCorrMonth, CellRuleOptions.ConvertZeroToNull)
            };
        }
    }
}
