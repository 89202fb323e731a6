/*
 * Builds the printable grid for section 3_2 in the shared fDataArray field and returns the index
 * of its last filled row. The one method counts the person entries of a given section instance
 * with fPFRDocWrapper_GetCount and reads each field with fPFRDocWrapper_GetValue. Every non-empty
 * entry goes into one of two column bands, three entries to a row. The method also sums the value
 * columns into totals that sit on that final row. fDataArray is replaced on every call, so callers
 * should read it only after this method returns.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
using DrasaVex.Client.PrintDoc.PrnServices;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using System.Drawing.Printing;
using System.Security.Cryptography;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface;


namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class B2PrnProviderPFR
    {
        #region  == РАЗДЕЛ 3_1 ========================================================================================================
        #region  ==РАЗДЕЛ 3_2 реформа
        /// <summary>
        /// Fills fDataArray for section instance iРаздела3_РСВ and returns the last used row, or 0
        /// when no entry is written. The two bands advance independently, and the result is the
        /// larger of their row counts.
        /// </summary>
        private int GenerateArrayСтраницРазделов3_2_РСВ(int iРаздела3_РСВ)
        {
            int Count, i, y, row;

            // These dynamic locals are reused for the three entry kinds of each band. Their names
            // do not follow the keys they are read from, so trace by the PfrKey argument.
            dynamic oStr_роль, oStr_снилс, oStr_фамилия, oStr_имя, oStr_отчество;
            // Running totals across every written entry. They end up in columns 25-28 and 41-42 of
            // the returned row.
            decimal AllYears_Страх_чс = 0;
            decimal AllYears_Страх_чсвзн = 0;
            decimal AllYears_Страх_чсвзн_Doc = 0;
            decimal AllYears_Страх_бз = 0;

            decimal AllYears_ОПС_бС = 0;
            decimal AllYears_ОПС_чсвУПО = 0;

            Count = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey._3_iKolZapChS_Основной);
            int Count2 = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey._3_iKolZapNcsv_Основной);
            // Each person adds at most three entries, which fill at most one row, so Count or
            // Count2 rows are enough. Row 0 is left for the totals when nothing is written.
            int countY = Math.Max(Count, Count2);
            // The first index is the column (0..43) and the second is the row. The array is
            // recreated here, which discards any earlier contents.
            fDataArray = new object[44, countY + 1];

            // X is the slot within a row (0..2) and Y counts completed rows. Each band has its own
            // pair.
            int Страх_чс_Y = 0, Страх_чс_X = 0;
            int ОПС_бС_Y = 0, ОПС_бС_X = 0;

            for (i = 1; i <= Count; i++)//Застрахованные лица для Страх части
            {
                // This first value is read once per person and then written into every entry of
                // that person, including the code 2 and code 3 entries below.
                oStr_роль = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sLastName_СтрахЛицо);
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_СтрахЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChSvzn_СтрахЛицо);
                oStr_имя = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iBz_СтрахЛицо);
                oStr_отчество = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChS_СтрахЛицо);

                // The entry is skipped only when all four remaining values are reported empty by
                // vEmpty. In that case the cursor does not move.
                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия) && Lib2._Lib2.vEmpty(oStr_имя) && Lib2._Lib2.vEmpty(oStr_отчество)))
                {
                    //оформление таблицы 3_2
                    y = 6 + Страх_чс_X * 6;
                    // Slot X covers columns 6+X*6+1 to 6+X*6+6. For example, X=0 gives 7..12, X=1
                    // gives 13..18 and X=2 gives 19..24. The row is Y+1, so rows start at 1.
                    row = Страх_чс_Y + 1;
                    // The leading cell holds the entry kind, 1, 2 or 3. It tells the three kinds
                    // of this person apart.
                    fDataArray[y + 1, row] = 1;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    // The addition is bound at run time on the dynamic value, so its result
                    // depends on the runtime type that the wrapper returned.
                    AllYears_Страх_чс += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_Страх_чсвзн += oStr_фамилия;
                    fDataArray[y + 5, row] = oStr_имя;
                    AllYears_Страх_чсвзн_Doc += oStr_имя;
                    fDataArray[y + 6, row] = oStr_отчество;
                    AllYears_Страх_бз += oStr_отчество;

                    // After the third slot the cursor wraps to slot 0 of the next row. This keeps
                    // each row to three entries.
                    if (Страх_чс_X + 1 < 3)
                    {
                        Страх_чс_X = Страх_чс_X + 1;
                    }
                    else
                    {
                        Страх_чс_X = 0;
                        Страх_чс_Y = Страх_чс_Y + 1;
                    }
                }
                // Second entry kind for the same person, written with code 2 at the next free
                // slot.
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_зззчСтрахЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChSvzn_зззчСтрахЛицо);
                oStr_имя = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iBz_зззчСтрахЛицо);
                oStr_отчество = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChS_зззчСтрахЛицо);

                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия) && Lib2._Lib2.vEmpty(oStr_имя) && Lib2._Lib2.vEmpty(oStr_отчество)))
                {
                    //оформление таблицы 3_2
                    y = 6 + Страх_чс_X * 6;
                    row = Страх_чс_Y + 1;
                    fDataArray[y + 1, row] = 2;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    AllYears_Страх_чс += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_Страх_чсвзн += oStr_фамилия;
                    fDataArray[y + 5, row] = oStr_имя;
                    AllYears_Страх_чсвзн_Doc += oStr_имя;
                    fDataArray[y + 6, row] = oStr_отчество;
                    AllYears_Страх_бз += oStr_отчество;

                    if (Страх_чс_X + 1 < 3)
                    {
                        Страх_чс_X = Страх_чс_X + 1;
                    }
                    else
                    {
                        Страх_чс_X = 0;
                        Страх_чс_Y = Страх_чс_Y + 1;
                    }
                }
                // Third entry kind, written with code 3. It shares the slot cursor, so kinds from
                // consecutive people pack into the same rows.
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_паттернСтрахЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChSvzn_паттернСтрахЛицо);
                oStr_имя = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iBz_паттернСтрахЛицо);
                oStr_отчество = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChS_паттернСтрахЛицо);

                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия) && Lib2._Lib2.vEmpty(oStr_имя) && Lib2._Lib2.vEmpty(oStr_отчество)))
                {
                    //оформление таблицы 3_2
                    y = 6 + Страх_чс_X * 6;
                    row = Страх_чс_Y + 1;
                    fDataArray[y + 1, row] = 3;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    AllYears_Страх_чс += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_Страх_чсвзн += oStr_фамилия;
                    fDataArray[y + 5, row] = oStr_имя;
                    AllYears_Страх_чсвзн_Doc += oStr_имя;
                    fDataArray[y + 6, row] = oStr_отчество;
                    AllYears_Страх_бз += oStr_отчество;

                    if (Страх_чс_X + 1 < 3)
                    {
                        Страх_чс_X = Страх_чс_X + 1;
                    }
                    else
                    {
                        Страх_чс_X = 0;
                        Страх_чс_Y = Страх_чс_Y + 1;
                    }
                }
            }

            // A partly filled last row still counts. For example, 4 entries leave X=1 and Y=1, and
            // this step raises Y to 2.
            if (Страх_чс_X > 0)
            {
                Страх_чс_Y = Страх_чс_Y + 1;
            }

            // The second band uses its own cursor, so its rows start again at row 1 and sit beside
            // the first band's rows.
            for (i = 1; i <= Count2; i++)//Застрахованные лица для ОПС части
            {
                oStr_роль = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sLastName_ОПСЛицо);
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_ОПСЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChS_ОПСЛицо);

                // Only two fields are tested here. The entry is skipped only when both are empty.
                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия)))
                {
                    //оформление таблицы 3_2
                    y = 28 + ОПС_бС_X * 4;
                    // Slot X covers columns 28+X*4+1 to 28+X*4+4. For example, X=0 gives 29..32,
                    // X=1 gives 33..36 and X=2 gives 37..40.
                    row = ОПС_бС_Y + 1;
                    fDataArray[y + 1, row] = 1;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    AllYears_ОПС_бС += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_ОПС_чсвУПО += oStr_фамилия;

                    if (ОПС_бС_X + 1 < 3)
                    {
                        ОПС_бС_X = ОПС_бС_X + 1;
                    }
                    else
                    {
                        ОПС_бС_X = 0;
                        ОПС_бС_Y = ОПС_бС_Y + 1;
                    }
                }

                // Code 2 entry of this person in the second band.
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_чсвУПОЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChSvzn_чсвУПОЛицо);

                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия)))
                {
                    //оформление таблицы 3_2
                    y = 28 + ОПС_бС_X * 4;
                    row = ОПС_бС_Y + 1;
                    fDataArray[y + 1, row] = 2;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    AllYears_ОПС_бС += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_ОПС_чсвУПО += oStr_фамилия;

                    if (ОПС_бС_X + 1 < 3)
                    {
                        ОПС_бС_X = ОПС_бС_X + 1;
                    }
                    else
                    {
                        ОПС_бС_X = 0;
                        ОПС_бС_Y = ОПС_бС_Y + 1;
                    }
                }

                // Code 3 entry of this person in the second band.
                oStr_снилс = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_sSnils_паттернЛицо);
                oStr_фамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, i, PfrKey._3_iChSvzn_паттернЛицо);

                if (!(Lib2._Lib2.vEmpty(oStr_снилс) && Lib2._Lib2.vEmpty(oStr_фамилия)))
                {
                    //оформление таблицы 3_2
                    y = 28 + ОПС_бС_X * 4;
                    row = ОПС_бС_Y + 1;
                    fDataArray[y + 1, row] = 3;
                    fDataArray[y + 2, row] = oStr_роль;
                    fDataArray[y + 3, row] = oStr_снилс;
                    AllYears_ОПС_бС += oStr_снилс;
                    fDataArray[y + 4, row] = oStr_фамилия;
                    AllYears_ОПС_чсвУПО += oStr_фамилия;

                    if (ОПС_бС_X + 1 < 3)
                    {
                        ОПС_бС_X = ОПС_бС_X + 1;
                    }
                    else
                    {
                        ОПС_бС_X = 0;
                        ОПС_бС_Y = ОПС_бС_Y + 1;
                    }
                }
            }
            // Rounds the second band up to whole rows, in the same way as the first band.
            if (ОПС_бС_X > 0)
            {
                ОПС_бС_Y = ОПС_бС_Y + 1;
            }
            // The totals row is the last row of the taller band. If both bands are empty it is row
            // 0.
            y = Math.Max(Страх_чс_Y, ОПС_бС_Y);

            //ИТОГО ВСЕГО страх. часть:
            fDataArray[25, y] = AllYears_Страх_чс;
            // The first band's totals go into the columns just past its third slot (25..28), on
            // the same row as its final entries.
            fDataArray[26, y] = AllYears_Страх_чсвзн;
            fDataArray[27, y] = AllYears_Страх_чсвзн_Doc;
            fDataArray[28, y] = AllYears_Страх_бз;

            //ИТОГО ВСЕГО ОПС:
            fDataArray[41, y] = AllYears_ОПС_бС;
            // The second band's totals use columns 41 and 42, just past its third slot.
            fDataArray[42, y] = AllYears_ОПС_чсвУПО;

            // Callers receive the row count, which also marks where the totals were written.
            return y;
        }
        #endregion
        #endregion
    }
}
