/*
 * Holds four boolean settings, each kept in a private field and read or written only through
 * GetProperty and SetProperty with its static OiPropertyInfo descriptor. The static constructor
 * registers every descriptor with a caption, then gives SetCellRules a list of rules pairing each
 * descriptor with a PfrKey. The RootBox check boxes bind to these properties by name string, so
 * renaming a property also means changing that string in the designer bindings.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021
{
    internal class RootRec : SDRootRecord<RootRec>
    {
        /// <summary>
        /// Флаг "Авторасчет". Поле Pfr.DataXmlStruct.T24_OPER.FL_AVTORASCHET
        /// </summary>
        private bool fAutoCalcTax;
        /// <summary>
        /// Descriptor shared by all instances; it stays null until the static constructor assigns
        /// it.
        /// </summary>
        public static OiPropertyInfo<bool> PAutoCalcTax;
        public bool AutoCalcTax
        {
            get { return GetProperty(PAutoCalcTax, ref fAutoCalcTax); }
            // Writes pass the same descriptor and backing field that the getter uses, so both act
            // on one value.
            set { SetProperty(PAutoCalcTax, ref fAutoCalcTax, value); }
        }


        /// <summary>
        /// Флаг "Удержанный налог равен начисленному". Поле Pfr.DataXmlStruct.T24_OPER.FL_UDERZHANO_INCALC
        /// </summary>
        private bool fTakenTaxSameAsCalc;
        public static OiPropertyInfo<bool> PTakenTaxSameAsCalc;
        public bool TakenTaxSameAsCalc
        {
            get { return GetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc); }
            set { SetProperty(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value); }
        }


        /// <summary>
        /// Флаг "Перечисленный налог равен удержанному". Поле Pfr.DataXmlStruct.T24_OPER.FL_PERECH_UDERZ
        /// </summary>
        private bool fTransferredTaxSameAsTaken;
        public static OiPropertyInfo<bool> PTransferredTaxSameAsTaken;
        public bool TransferredTaxSameAsTaken
        {
            get { return GetProperty(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken); }
            set { SetProperty(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken, value); }
        }


        /// <summary>
        /// Признак "Добавлять одну ставку с наиболее частым значением". Поле Pfr.DataXmlStruct.T24_OPER.FL_BOLSHUNST
        /// </summary>
        private bool fAddOneRate;
        public static OiPropertyInfo<bool> PAddOneRate;
        public bool AddOneRate
        {
            get { return GetProperty(PAddOneRate, ref fAddOneRate); }
            set { SetProperty(PAddOneRate, ref fAddOneRate, value); }
        }


        static RootRec()
        {
            // Each call takes the property through a lambda plus a caption, and its result is kept
            // in the matching static field.
            PAutoCalcTax = RegisterProperty(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");
            PTakenTaxSameAsCalc = RegisterProperty(x => x.TakenTaxSameAsCalc, "Флаг \"Удержанный налог равен начисленному\"");
            PTransferredTaxSameAsTaken = RegisterProperty(x => x.TransferredTaxSameAsTaken, "Флаг \"Перечисленный налог равен удержанному\"");
            PAddOneRate = RegisterProperty(x => x.AddOneRate, "Добавлять одну ставку с наиболее частым значением");

            // Must follow the four RegisterProperty calls: GetCellRules reads the descriptor
            // fields, which would still be null before them.
            SetCellRules(GetCellRules());
        }

        /// <summary>
        /// Правила для обновления ячеек
        /// </summary>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Each Rule_Bool pairs one boolean descriptor with its PfrKey, giving four rules, one
            // per property.
            return new List<PropertyToCellRule>
            {
                /*0*/Rule_Bool(PAutoCalcTax, DrasaVex.Domain.Enums.PfrKey.NdflOptAutoCalcTax),
                /*1*/Rule_Bool(PTakenTaxSameAsCalc, DrasaVex.Domain.Enums.PfrKey.NdflOptTakenTaxSameAsCalc),
                /*2*/Rule_Bool(PTransferredTaxSameAsTaken, DrasaVex.Domain.Enums.PfrKey.NdflOptTransferredTaxSameAsTaken),
                /*3*/Rule_Bool(PAddOneRate, DrasaVex.Domain.Enums.PfrKey.NdflOptAddOneRate),
            };
        }
    }
}
