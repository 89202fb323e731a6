/*
 * Holds one month's income for the tax report: the month number, an income code, the amount and a
 * nested list of deductions against it. Static property descriptors back the accessors. A static
 * constructor binds each property to a storage cell key. The record can be deep-copied or fed
 * field by field into a hasher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    // Сведения о доходе за месяц и вычетах по нему
    internal class IncomeRec : DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord<IncomeRec>, DrasaVex.CoreLib.Crypto.IFieldsHasheable
    {
        private int fMonth;
        public static OiPropertyInfo<int> PMonth = RegisterProperty<int>(x => x.Month, "Месяц");

        private int fIncomeID;
        public static OiPropertyInfo<int> PIncomeID = RegisterProperty<int>(x => x.IncomeID, "Код дохода");

        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма дохода");

        /// <summary>
        /// Reached only through Deducts, which hands it to GetList together with its descriptor; no
        /// other code in this class assigns it.
        /// </summary>
        private SDList<MDeductRec> fDeducts;
        public static OiPropertyInfo<SDList<MDeductRec>> PDeducts = RegisterList(x => x.Deducts, "Список вычетов");
        /// <summary>Месяц</summary>
        public Int32 Month
        {
            get { return GetProperty<Int32>(PMonth, ref fMonth); }
            set { SetProperty<Int32>(PMonth, ref fMonth, value); }
        }
        /// <summary>Код дохода</summary>
        public Int32 IncomeID
        {
            get { return GetProperty<Int32>(PIncomeID, ref fIncomeID); }
            set { SetProperty<Int32>(PIncomeID, ref fIncomeID, value); }
        }
        /// <summary>Сумма дохода</summary>
        public Decimal Sum
        {
            get { return GetProperty<Decimal>(PSum, ref fSum); }
            set { SetProperty<Decimal>(PSum, ref fSum, value); }
        }


        /// <summary>Список вычетов</summary>
        public SDList<MDeductRec> Deducts
        {
            get { return GetList<SDList<MDeductRec>>(PDeducts, ref fDeducts); }
        }

        /// <summary>
        /// Makes a deep copy: the initializer copies the three scalar values, then each deduction
        /// is duplicated in turn, so the copy shares no MDeductRec objects with this record.
        /// </summary>
        public IncomeRec Duplicate()
        {
            IncomeRec result = new IncomeRec() { Month = Month, IncomeID = IncomeID, Sum = Sum };
            // The suspend/resume pair on the copy brackets the loop, so its change notifications
            // are paused while its deduction list fills.
            result.SuspendPropertyChangedEvents();
            foreach (MDeductRec item in Deducts)
                result.Deducts.Add(item.Duplicate());
            result.ResumePropertyChangedEvents(false);
            return result;
        }

        //=================================== методы, сгенерированные из спецификации main-ndfl.yml ====================================\\

        static IncomeRec() { SetCellRules(GetCellRules()); }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Rule_List stores the deduction count under its own key and places each deduction's
            // position in the Mini dimension; for example, three deductions are written with count
            // 3 at mini indexes 0, 1 and 2.
            return new List<PropertyToCellRule>()
            {
                Rule_Int(PMonth, PfrKey.NdflShIncomeMonth),
                Rule_Int(PIncomeID, PfrKey.NdflShIncomeIncomeID),
                Rule_Decimal(PSum, PfrKey.NdflShIncomeSum),
                Rule_List(PDeducts, PfrKey.NdflShIncomeDeductsCount, ListDimension.Minis),
            };
        }

        /// <include file='!CSharp_docs.xml' path='CSharp/Fields Hasheable'/>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // Feeds the month, code, amount and deduction list to the hasher in this fixed order.
            aHasher.Add(Month);
            aHasher.Add(IncomeID);
            aHasher.Add(Sum);
            aHasher.Add(Deducts);
        }

        //===============================================================================================================================\\
    }

} // namespace
