/*
 * Fills the shared fDataArray grid for one section-3 entry, chosen by iРаздела3_РСВ, with values
 * read through fPFRDocWrapper_GetCount and fPFRDocWrapper_GetValue, and returns how many page
 * columns the grid holds. Rows are fixed field slots, and each column from 1 up is one page;
 * column 0 is never written. Pages counted under the 500-group key fill three row blocks (7–12,
 * 13–18 and 19–24, plus rows 41–43). Pages counted under the 700-group key fill three more (29–32,
 * 33–36 and 37–40). Each call assigns a new array to fDataArray.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Enums;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2._Lib2;


namespace DrasaVex.Client.PrintDoc.Visual {
    public partial class B2PrnProviderPFR {
        /// <summary>
        /// The result always equals max(1, 500-group count, 700-group count), which is the array's
        /// column count minus one. For example, with counts 2 and 3 the array is [44,4] and the
        /// method returns 3; rows 7–24 stay null in column 3.
        /// </summary>
        private int GenerateArrayСтраницРазделов3_РСВ_1035(int iРаздела3_РСВ)
        {
            int i_max, k;
            int iСтраниц_500 = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey.Раздел3_РСВ_1035_Корректировки_500_КоличествоСтраниц);
            int iСтраниц_700 = fPFRDocWrapper_GetCount(iРаздела3_РСВ, PfrKey.Раздел3_РСВ_1035_Исходные_700_КоличествоСтраниц);
            int iСтраниц_max = Math.Max(iСтраниц_500, iСтраниц_700);
            // Both counts being zero still yields one page column. The array becomes [44,2], so an
            // entry with no pages prints as a single blank page.
            iСтраниц_max = Math.Max(1, iСтраниц_max);
            // 44 rows cover indices 0 to 43, and 43 is the highest row written. The +1 is there
            // because columns are used from 1, not 0.
            fDataArray = new object[44, iСтраниц_max + 1];

            // Each counter tracks one row block. Within a loop the counters advance together, so k
            // always equals p.
            int iPage_501 = 0, iPage_502 = 0, iPage_503 = 0, iPage_504 = 0, iPage_505 = 0, iPage_506 = 0;

            for (var p = 1; p <= iСтраниц_500; ++p)
            {
                var vФамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_501_ФамИмяОтч);
                var vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_502_НомерПФР);
                var vРегНомер = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p,
                    PfrKey.Раздел3_РСВ_1035_Корректировки_518_Работодатель__РегНомерПФР);                
                var vВ_г_5xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_505_ПериодВ_г_);
                var vС_г_по_г_6xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_508_ПериодС_г_по_г_);
                var vПолУпл_7xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_511_ПериодПолУпл__7xx_);
                k = iPage_501 + 1;
                // The 1, 2 and 3 written into rows 7, 13 and 19 mark the three blocks on every
                // page, whether or not the page has data.
                fDataArray[7, k] = 1; 
                // The surname from the first key is written even when empty, and the same value is
                // reused in rows 14 and 20.
                fDataArray[8, k] = vФамилия;
                // When Lib2.vEmpty reports a value empty, the write is skipped and the cell keeps
                // the null it got at allocation.
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[9, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vРегНомер))
                    fDataArray[41, k] = vРегНомер;
                if (!Lib2.vEmpty(vВ_г_5xx))
                    fDataArray[10, k] = vВ_г_5xx;
                if (!Lib2.vEmpty(vС_г_по_г_6xx))
                    fDataArray[11, k] = vС_г_по_г_6xx;
                if (!Lib2.vEmpty(vПолУпл_7xx))
                    fDataArray[12, k] = vПолУпл_7xx;
                ++iPage_501;


                // The second block reuses the same variables but reads the next set of keys;
                // vФамилия is not read again.
                vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_503_ФамИмяОтч);
                vРегНомер = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p,
                    PfrKey.Раздел3_РСВ_1035_Корректировки_519_Подтариф__НомерПФР);
                vВ_г_5xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_506_Работодатель__РегНомерПФР);
                vС_г_по_г_6xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_509_ПериодВ_г_);
                vПолУпл_7xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_512_ПериодС_г_по_г_);
                k = iPage_502 + 1;
                fDataArray[13, k] = 2;
                fDataArray[14, k] = vФамилия;
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[15, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vРегНомер))
                    fDataArray[42, k] = vРегНомер;
                if (!Lib2.vEmpty(vВ_г_5xx))
                    fDataArray[16, k] = vВ_г_5xx;
                if (!Lib2.vEmpty(vС_г_по_г_6xx))
                    fDataArray[17, k] = vС_г_по_г_6xx;
                if (!Lib2.vEmpty(vПолУпл_7xx))
                    fDataArray[18, k] = vПолУпл_7xx;
                ++iPage_502;


                // The third block repeats the pattern into rows 19–24 and row 43.
                vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_504_ФамИмяОтч);
                vРегНомер = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p,
                    PfrKey.Раздел3_РСВ_1035_Корректировки_520_Условия__НомерПФР);
                vВ_г_5xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_507_Работодатель__РегНомерПФР);
                vС_г_по_г_6xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_510_ПериодВ_г_);
                vПолУпл_7xx = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Корректировки_513_ПериодС_г_по_г_);
                k = iPage_503 + 1;
                fDataArray[19, k] = 3;
                fDataArray[20, k] = vФамилия;
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[21, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vРегНомер))
                    fDataArray[43, k] = vРегНомер;
                if (!Lib2.vEmpty(vВ_г_5xx))
                    fDataArray[22, k] = vВ_г_5xx;
                if (!Lib2.vEmpty(vС_г_по_г_6xx))
                    fDataArray[23, k] = vС_г_по_г_6xx;
                if (!Lib2.vEmpty(vПолУпл_7xx))
                    fDataArray[24, k] = vПолУпл_7xx;
                ++iPage_503;
            }

            // This loop runs independently of the first. Its columns overlap the 500-group
            // columns, but its rows are disjoint from them.
            for (var p = 1; p <= iСтраниц_700; ++p)
            {
                var vФамилия = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_701_ФамИмяОтч);
                var vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_702_НомерПФР);
                var vИТОГО_705 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_705_Итого);

                k = iPage_504 + 1;
                // The markers 1, 2 and 3 go into rows 29, 33 and 37, and the shared surname goes
                // into rows 30, 34 and 38.
                fDataArray[29, k] = 1;
                fDataArray[30, k] = vФамилия;
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[31, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vИТОГО_705))
                    fDataArray[32, k] = vИТОГО_705;
                ++iPage_504;


                // The second and third blocks of this loop each read only two new values, a number
                // and a total.
                vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_703_ФамИмяОтч);
                vИТОГО_705 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_706_Итого);

                k = iPage_505 + 1;
                fDataArray[33, k] = 2;
                fDataArray[34, k] = vФамилия;
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[35, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vИТОГО_705))
                    fDataArray[36, k] = vИТОГО_705;
                ++iPage_505;



                vНомерПенсСч = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_704_ФамИмяОтч);
                vИТОГО_705 = fPFRDocWrapper_GetValue(iРаздела3_РСВ, p, PfrKey.Раздел3_РСВ_1035_Исходные_707_Итого);

                k = iPage_506 + 1;
                fDataArray[37, k] = 3;
                fDataArray[38, k] = vФамилия;
                if (!Lib2.vEmpty(vНомерПенсСч))
                    fDataArray[39, k] = vНомерПенсСч;
                if (!Lib2.vEmpty(vИТОГО_705))
                    fDataArray[40, k] = vИТОГО_705;
                ++iPage_506;
            }                        

            // The counters end at the page counts, or at 0 when a count is not positive. Starting
            // from 1 therefore reproduces iСтраниц_max exactly.
            i_max = Math.Max(1, iPage_501);
            i_max = Math.Max(i_max, iPage_502);
            i_max = Math.Max(i_max, iPage_503);
            i_max = Math.Max(i_max, iPage_504);
            i_max = Math.Max(i_max, iPage_505);
            i_max = Math.Max(i_max, iPage_506);
            return i_max;
        }        
    }
}
