/*
 * Attaches a default exchange branch to template record 825 in the dictionary, with a start date,
 * an open-ended end date, its XSD schema name, format version and a filter on the period code of
 * imported data.
 */
using System;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Dicts
{
    static partial class DictsProvider
    {
        #region BuildExchangeBranches_Extend
        /// <summary>
        /// Расширенный список данных обмена
        /// </summary>
        /// <param name="aTemplatesDict">Список целевых форматов обмена</param>
        static private void BuildExchangeBranches_Extend(MainTemplatesDict aTemplatesDict)
        {
            #region 6-НДФЛ (NO_NDFL6.2_1_231_00_05_01_01.XSD)
            // The branch built below goes onto this record, and its ExchangeTemplateNum repeats
            // 825.
            MainTemplateRecord NDS_MONTH = aTemplatesDict.GetItem(825);

            NDS_MONTH.DefaultExchangeBranch = new ExchangeBranch
            {
                StartDate = new DateTime(2021, 10, 1),
                EndDate = Stuff.ForeverDate,
                ExchangeTemplateNum = 825,
                SchemaName = "NO_NDFL6.2_1_231_00_05_01_01.XSD",
                FormatVersion = "5.01",
                ImportFilterCondition = delegate(RecognizedData c)
                {
                    // Data is imported unless its period code is 34 or 90: code 21 passes, code 34
                    // is rejected.
                    return (c.PeriodCode != 34 && c.PeriodCode != 90);
                }
            };
            #endregion
        }
        #endregion

    }
}
