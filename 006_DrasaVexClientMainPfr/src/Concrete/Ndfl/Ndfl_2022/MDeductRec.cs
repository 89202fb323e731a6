/*
 * Holds one deduction applied to a monthly income: a deduction code and an amount, each backed by
 * a static property descriptor. A static constructor links both properties to their storage cell
 * keys, and the record can be copied or fed to a hasher. IncomeRec keeps these records in its
 * Deducts list and copies them one by one when it is duplicated.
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
    /// <summary>Вычет по доходу</summary>
    internal class MDeductRec : DrasaVex.Client.Main.Pfr.SDCore.SDChildRecord<MDeductRec>, IFieldsHasheable
    {
        private int fDeductID;
        public static OiPropertyInfo<int> PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");

        private decimal fSum;
        public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
        /// <summary>Код вычета</summary>
        public Int32 DeductID
        {
            get { return GetProperty<Int32>(PDeductID, ref fDeductID); }
            set { SetProperty<Int32>(PDeductID, ref fDeductID, value); }
        }
        /// <summary>Сумма вычета</summary>
        public Decimal Sum
        {
            get { return GetProperty<Decimal>(PSum, ref fSum); }
            set { SetProperty<Decimal>(PSum, ref fSum, value); }
        }


        /// <summary>
        /// Copies only the two values into a fresh record; the copy gets its owner once it is added
        /// to an SDList, whose insert sets Parent.
        /// </summary>
        public MDeductRec Duplicate()
        {
            MDeductRec result = new MDeductRec() { DeductID = DeductID, Sum = Sum };
            return result;
        }

        //=================================== методы, сгенерированные из спецификации main-ndfl.yml ====================================\\

        static MDeductRec() { SetCellRules(GetCellRules()); }

        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Two rules only, the code as an integer cell and the amount as a decimal cell; the
            // mini index giving a deduction's position comes from the owning list when it reads or
            // writes.
            return new List<PropertyToCellRule>()
            {
                Rule_Int(PDeductID, PfrKey.NdflShMDeductDeductID),
                Rule_Decimal(PSum, PfrKey.NdflShMDeductSum),
            };
        }

        /// <include file='!CSharp_docs.xml' path='CSharp/Fields Hasheable'/>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            aHasher.Add(DeductID);
            aHasher.Add(Sum);
        }

        //===============================================================================================================================\\
    }

} // namespace
