/*
 * Holds one sheet of paid-tax and returned-tax figures: a KBK string, a total paid with six parts
 * and a total returned with six parts. ReadFromCells and WriteToCells move these values between
 * the object and an IKprCellsStorage. Each value is addressed by a fixed cell code plus a sheet
 * index, and both methods use the same code for each field, so a value that is written can be read
 * back. IsEmpty tells whether the sheet carries any value at all.
 */
using System.Text;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    class KprS1Sheet
    {
        /// <summary>
        /// Set by ReadFromCells. WriteToCells takes its index from its argument, not from this
        /// field.
        /// </summary>
        public int SheetIndex;

        public string Kbk;

        public decimal? TotalPaidTax;

        public decimal? PaidTax1;
        public decimal? PaidTax2;
        public decimal? PaidTax3;
        public decimal? PaidTax4;
        public decimal? PaidTax5;
        public decimal? PaidTax6;

        public decimal? TotalRetTax;
        public decimal? RetTax1;
        public decimal? RetTax2;
        public decimal? RetTax3;
        public decimal? RetTax4;
        public decimal? RetTax5;
        public decimal? RetTax6;

        /// <summary>
        /// Returns true only when the KBK and all fourteen amounts are empty as judged by
        /// NotNullOrEmpty. Any one non-empty value makes the sheet count as filled.
        /// </summary>
        public bool IsEmpty()
        {
            if (Kbk.NotNullOrEmpty()) { return false; }

            if (TotalPaidTax.NotNullOrEmpty()) { return false; }

            if (PaidTax1.NotNullOrEmpty()) { return false; }
            if (PaidTax2.NotNullOrEmpty()) { return false; }
            if (PaidTax3.NotNullOrEmpty()) { return false; }
            if (PaidTax4.NotNullOrEmpty()) { return false; }
            if (PaidTax5.NotNullOrEmpty()) { return false; }
            if (PaidTax6.NotNullOrEmpty()) { return false; }

            if (TotalRetTax.NotNullOrEmpty()) { return false; }

            if (RetTax1.NotNullOrEmpty()) { return false; }
            if (RetTax2.NotNullOrEmpty()) { return false; }
            if (RetTax3.NotNullOrEmpty()) { return false; }
            if (RetTax4.NotNullOrEmpty()) { return false; }
            if (RetTax5.NotNullOrEmpty()) { return false; }
            if (RetTax6.NotNullOrEmpty()) { return false; }

            return true;
        }

        /// <summary>
        /// Every field is overwritten from the cells, including with null, so no value from an
        /// earlier read survives.
        /// </summary>
        public void ReadFromCells(IKprCellsStorage aCells, int aSheetIndex)
        {
            SheetIndex = aSheetIndex;

            Kbk = aCells.GetString("010000200004", SheetIndex);
            TotalPaidTax = aCells.GetNuDecimal("010000300004", SheetIndex);

            PaidTax1 = aCells.GetNuDecimal("010001700004", SheetIndex);
            PaidTax2 = aCells.GetNuDecimal("010001800004", SheetIndex);
            PaidTax3 = aCells.GetNuDecimal("010001900004", SheetIndex);
            PaidTax4 = aCells.GetNuDecimal("010002000004", SheetIndex);
            PaidTax5 = aCells.GetNuDecimal("010002200004", SheetIndex);
            PaidTax6 = aCells.GetNuDecimal("010002300004", SheetIndex);

            // The returned-tax cell codes are not in the same sequence as the paid-tax ones, so
            // each pairing has to be kept exactly as written in both methods.
            TotalRetTax = aCells.GetNuDecimal("010000800004", SheetIndex);

            RetTax1 = aCells.GetNuDecimal("010000900004", SheetIndex);
            RetTax2 = aCells.GetNuDecimal("010001000004", SheetIndex);
            RetTax3 = aCells.GetNuDecimal("010001200004", SheetIndex);
            RetTax4 = aCells.GetNuDecimal("010001300004", SheetIndex);
            RetTax5 = aCells.GetNuDecimal("010002400004", SheetIndex);
            RetTax6 = aCells.GetNuDecimal("010002500004", SheetIndex);
        }

        /// <summary>
        /// Null amounts are passed through to SetValue as they are, so writing an empty sheet sends
        /// nulls for every cell.
        /// </summary>
        public void WriteToCells(IKprCellsStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("010000200004", Kbk, aSheetIndex);
            aCells.SetValue("010000300004", TotalPaidTax, aSheetIndex);

            aCells.SetValue("010000300004", TotalPaidTax, aSheetIndex);
            aCells.SetValue("010001700004", PaidTax1, aSheetIndex);
            aCells.SetValue("010001800004", PaidTax2, aSheetIndex);
            aCells.SetValue("010001900004", PaidTax3, aSheetIndex);
            aCells.SetValue("010002000004", PaidTax4, aSheetIndex);
            aCells.SetValue("010002200004", PaidTax5, aSheetIndex);
            aCells.SetValue("010002300004", PaidTax6, aSheetIndex);

            aCells.SetValue("010000800004", TotalRetTax, aSheetIndex);
            aCells.SetValue("010000900004", RetTax1, aSheetIndex);
            aCells.SetValue("010001000004", RetTax2, aSheetIndex);
            aCells.SetValue("010001200004", RetTax3, aSheetIndex);
            aCells.SetValue("010001300004", RetTax4, aSheetIndex);
            aCells.SetValue("010002400004", RetTax5, aSheetIndex);
            aCells.SetValue("010002500004", RetTax6, aSheetIndex);
        }
    }

}
