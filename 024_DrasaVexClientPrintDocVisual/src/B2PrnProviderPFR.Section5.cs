/*
 * Flattens a strip-based document into fDataArray, a grid of 100 columns by rows, where rows start
 * at 1 and row 0 is left unused. Each method makes two passes over the data. The first pass counts
 * rows per strip and keeps the counts, and the second pass fills the cells using those counts.
 * Every filled row carries its row kind (3 to 6) in column 0, its position in column 1 and the
 * strip's Смена_ОГРН_ИП value in column 2. The first method reads one certificate by index through
 * the fPFRDocWrapper_* helpers. The second reads through a Mediator_608_2022 built over
 * fPFRDocWrapper. Both replace fDataArray and return the row count.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Client.Main.Module.Interface.PrintDoc;
    using RENBERIO.SysLib.Lib2;

    public partial class B2PrnProviderPFR
    {

        #region Функции управления Фонда

        /// <summary>
        /// Builds fDataArray for certificate iСправки and returns the number of data rows. Each
        /// strip takes periodRows rows of kind 3, then nameRows rows of kind 4, then one row of
        /// kind 5 and one of kind 6, so rowOffset moves by periodRows + nameRows + 2 per strip. For
        /// example, a strip with 2 period rows and 1 name row uses 5 rows.
        /// </summary>
        private int GenerateArrayПолосСправки5(int iСправки)
        {
            int rowCount;
            int nameRow;
            int nameColumn;
            int nameBlocks;
            // Indexed [kind, strip], with strips starting at 1. Slot 1 holds the strip's
            // period-row count and slot 2 its name-row count, and slot 0 is never used.
            int[,] stripRows;
            int totalRows;
            int stripCount;
            int nameRows;
            int nameCount;
            int contributionCount;
            int recordCount;
            int zsvCount;
            int periodRows;
            int blockIndex;
            int rowIndex;
            int rowOffset;
            int rowInBlock;
            int zsvItems;
            int columnBase;
            string stripKey;

            totalRows = 0;
            stripCount = this.fPFRDocWrapper_GetCount(iСправки, PfrKey.Полоса);
            stripRows = new int[3, stripCount + 1];
            for (int strip = 1; strip <= stripCount; strip++)
            {
                contributionCount = 0;
                // This pass does not raise recordCount to 1, so a strip with no records counts
                // zero contributions here, and the Max with 1 below still gives it one row.
                recordCount = this.fPFRDocWrapper_GetCount(iСправки, strip, PfrKey.ЗаписьКорректируемая);
                for (int record = 1; record <= recordCount; record++)
                {
                    zsvCount = this.fPFRDocWrapper_GetCount(iСправки, strip, record, PfrKey.ЗСВВнутр);
                    /// <summary>
                    /// A record with no ЗСВВнутр entries still takes one slot, because the second
                    /// pass writes its period dates on a row of its own.
                    /// </summary>
                    contributionCount = contributionCount + System.Math.Max(1, zsvCount);
                }

                // Period rows come from _Lib2.Ceiling over the slot count and 2, and are never
                // fewer than 1. Slots beyond these rows flow into further 5-column groups on the
                // same rows rather than into new rows.
                periodRows = _Lib2.Ceiling(1m * contributionCount, 2);
                periodRows = System.Math.Max(periodRows, 1);
                nameRows = 1;
                nameCount = this.fPFRDocWrapper_GetCount(iСправки, strip, PfrKey.ФИО);
                // Names are laid out four per row (see the column arithmetic below), so the
                // name-row count uses 4 and is at least 1 even with no names.
                nameBlocks = _Lib2.Ceiling(1m * nameCount, 4);
                nameRows = System.Math.Max(nameRows, nameBlocks);
                // The two extra rows are the single kind-5 and kind-6 rows written for each strip.
                totalRows = totalRows + (periodRows + nameRows + 1 + 1);
                stripRows[1, strip] = (int)periodRows;
                stripRows[2, strip] = nameRows;
            }

            rowCount = totalRows;
            // Replaces any earlier grid. The second dimension is rowCount + 1 because row indices
            // start at 1.
            fDataArray = new object[100, rowCount + 1];
            rowOffset = 0;
            stripCount = this.fPFRDocWrapper_GetCount(iСправки, PfrKey.Полоса);
            for (int strip = 1; strip <= stripCount; strip++)
            {
                // The strip key is copied into column 2 of every row of this strip, which ties the
                // kind 3 to 6 rows back to their strip.
                stripKey = fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.Смена_ОГРН_ИП).ToString();
                rowInBlock = 0;
                periodRows = stripRows[1, strip];
                blockIndex = 0;
                recordCount = this.fPFRDocWrapper_GetCount(iСправки, strip, PfrKey.ЗаписьКорректируемая);
                // At least one record is processed, so a strip with no records still gets a kind-3
                // row with whatever values the wrapper returns for record 1.
                recordCount = System.Math.Max(1, recordCount);
                for (int record = 1; record <= recordCount; record++)
                {
                    zsvCount = this.fPFRDocWrapper_GetCount(iСправки, strip, record, PfrKey.ЗСВВнутр);
                    {
                        // A record without contributions still loops once, so its dates and
                        // character get written.
                        zsvItems = System.Math.Max(1, zsvCount);
                        int item = 1;
                        for (; item <= zsvItems; item++)
                        {
                            rowIndex = rowOffset + rowInBlock + 1;
                            // Each block of periodRows rows uses its own five columns. For
                            // example, blockIndex 0 gives base 1, which covers columns 30 to 34,
                            // and blockIndex 1 gives base 6, which covers columns 35 to 39.
                            columnBase = (int)(blockIndex * 5 + 1m);
                            // Only a record's first item writes the period start, end and
                            // character, so the record's later items on following rows hold only
                            // their two contribution amounts.
                            if (item == 1m)
                            {
                                fDataArray[29 + columnBase, rowIndex] = this.fPFRDocWrapper_GetValue(iСправки, strip, record, PfrKey.ПериодДатаНачала);
                                fDataArray[30 + columnBase, rowIndex] = this.fPFRDocWrapper_GetValue(iСправки, strip, record, PfrKey.ПериодДатаОкончания);
                                fDataArray[31 + columnBase, rowIndex] = this.fPFRDocWrapper_GetValue(iСправки, strip, record, PfrKey.Характер);
                            }

                            if (item <= zsvItems)
                            {
                                fDataArray[32 + columnBase, rowIndex] = this.fPFRDocWrapper_GetValue(iСправки, strip, record, item, PfrKey.ЗСВВнутр_СтрахВзносы);
                                fDataArray[33 + columnBase, rowIndex] = this.fPFRDocWrapper_GetValue(iСправки, strip, record, item, PfrKey.ЗСВВнутр_СтрахВзносыНакопл);
                            }

                            rowInBlock = rowInBlock + 1;
                            // Row kind 3 marks a period/contribution row. Column 1 receives the
                            // 1-based row number inside the block, because rowInBlock was
                            // incremented just before.
                            fDataArray[0, rowIndex] = 3.ToString();
                            fDataArray[1, rowIndex] = rowInBlock.ToString();
                            fDataArray[2, rowIndex] = stripKey;
                            // When the block is full, writing wraps back to the strip's first
                            // period row in the next column group. With periodRows 2 and four
                            // items, items 1 and 2 use base 1 and items 3 and 4 use base 6 on the
                            // same two rows.
                            if (rowInBlock == periodRows)
                            {
                                rowInBlock = 0;
                                blockIndex = blockIndex + 1;
                            }
                        }
                    }
                }

                // Moves past the strip's period rows using the count stored in the first pass, not
                // the number of items written.
                rowOffset = rowOffset + stripRows[1, strip];
                nameCount = this.fPFRDocWrapper_GetCount(iСправки, strip, PfrKey.ФИО);
                // At least one name is written, so the kind-4 row always exists and matches the
                // nameRows counted earlier.
                nameCount = System.Math.Max(1, nameCount);
                for (int name = 1; name <= nameCount; name++)
                {
                    nameRow = _Lib2.Ceiling(1m * name, 4);
                    // Names cycle through four column pairs. For example, name 6 gives (6 - 1) % 4
                    // = 1, so its surname goes to column 43 and its first name to column 44.
                    nameColumn = (int)(name - 1m) % 4;
                    fDataArray[41 + 2 * nameColumn, rowOffset + nameRow] = this.fPFRDocWrapper_GetValue(iСправки, strip, name, PfrKey.ФИО_Фамилия);
                    fDataArray[42 + 2 * nameColumn, rowOffset + nameRow] = this.fPFRDocWrapper_GetValue(iСправки, strip, name, PfrKey.ФИО_Имя);
                    // Row kind 4 marks a name row, and column 1 holds its row number among the
                    // strip's name rows.
                    fDataArray[0, rowOffset + nameRow] = 4.ToString();
                    fDataArray[1, rowOffset + nameRow] = nameRow.ToString();
                    fDataArray[2, rowOffset + nameRow] = stripKey;
                }

                // Skips the reserved name rows, so the kind-5 row lands right after them at
                // rowOffset + 1.
                rowOffset = rowOffset + stripRows[2, strip];
                // Row kind 5 holds the strip's single-value fields in columns 51 to 58 and column
                // 69, and its position in column 1 is always 1.
                fDataArray[0, rowOffset + 1] = 5.ToString();
                fDataArray[1, rowOffset + 1] = 1.ToString();
                fDataArray[2, rowOffset + 1] = stripKey;
                fDataArray[51, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ОКВЭД);
                fDataArray[52, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ОКВЭДНовый);
                fDataArray[53, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.КодПодчиненностиВидДеят);
                fDataArray[54, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.КодПодчиненностиВидДеятСтрахРаботодателя);
                fDataArray[55, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.КодПодчиненностиТерФАП);
                fDataArray[56, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.КодПодчиненностиТерФОМС);
                fDataArray[57, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ОснованиеИное);
                fDataArray[58, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.Основание);
                fDataArray[69, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ОснованиеИнойПериодСостояния);
                // Moving one row on before the kind-6 row keeps it directly under the kind-5 row.
                rowOffset = rowOffset + 1;
                // Row kind 6 holds the suspension and restoration dates in columns 59 and 60.
                fDataArray[0, rowOffset + 1] = 6.ToString();
                fDataArray[1, rowOffset + 1] = 1.ToString();
                fDataArray[2, rowOffset + 1] = stripKey;
                fDataArray[59, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ДатаПриостановления);
                fDataArray[60, rowOffset + 1] = this.fPFRDocWrapper_GetValue(iСправки, strip, PfrKey.ДатаВосстановления);
                // Leaves rowOffset at the last row of this strip, so the next strip's first period
                // row is rowOffset + 1.
                rowOffset = rowOffset + 1;
            }

            // The count comes from the first pass, so the caller gets the number of rows that were
            // sized, which is also the grid's highest row index.
            return rowCount;
        }
        #endregion

        #region Функции управления Фонда_2019

        /// <summary>
        /// Builds the same row layout and column positions as GenerateArrayПолосСправки5, but takes
        /// every count and value from a Mediator_608_2022 over fPFRDocWrapper instead of from a
        /// certificate index.
        /// </summary>
        private int GenerateArrayПолосСправки5M()
        {
            int rowCount;
            int nameRow;
            int nameColumn;
            int nameBlocks;
            int[,] stripRows;
            int totalRows;
            int stripCount;
            int nameRows;
            int nameCount;
            int contributionCount;
            int recordCount;
            int zsvCount;
            int periodRows;
            int blockIndex;
            int rowIndex;
            int rowOffset;
            int rowInBlock;
            int zsvItems;
            int columnBase;
            string stripKey;

            // A new mediator is made on each call. All the reads below use it with strip, record
            // and item indices and no certificate number.
            Mediator_608_2022 provider = new Mediator_608_2022(fPFRDocWrapper);

            totalRows = 0;
            stripCount = provider.GetCount(PfrKey.Полоса);
            stripRows = new int[3, stripCount + 1];
            for (int strip = 1; strip <= stripCount; strip++)
            {
                contributionCount = 0;
                recordCount = provider.GetCount(strip, PfrKey.ЗаписьКорректируемая);
                for (int record = 1; record <= recordCount; record++)
                {
                    zsvCount = provider.GetCount(strip, record, PfrKey.ЗСВВнутр);
                    contributionCount = contributionCount + System.Math.Max(1, zsvCount);
                }

                periodRows = _Lib2.Ceiling(1m * contributionCount, 2);
                periodRows = System.Math.Max(periodRows, 1);
                nameRows = 1;
                nameCount = provider.GetCount(strip, PfrKey.ФИО);
                nameBlocks = _Lib2.Ceiling(1m * nameCount, 4);
                nameRows = System.Math.Max(nameRows, nameBlocks);
                totalRows = totalRows + (periodRows + nameRows + 1 + 1);
                stripRows[1, strip] = (int)periodRows;
                stripRows[2, strip] = nameRows;
            }

            rowCount = totalRows;
            // Sized exactly from the first pass, so both passes must agree on the per-strip row
            // counts.
            fDataArray = new object[100, rowCount + 1];
            rowOffset = 0;
            stripCount = provider.GetCount(PfrKey.Полоса);
            for (int strip = 1; strip <= stripCount; strip++)
            {

                stripKey = provider.GetValue(strip, PfrKey.Смена_ОГРН_ИП).ToString();
                rowInBlock = 0;
                periodRows = stripRows[1, strip];
                blockIndex = 0;
                recordCount = provider.GetCount(strip, PfrKey.ЗаписьКорректируемая);
                // As in the index-based method, at least one record is processed even when the
                // first pass counted none.
                recordCount = System.Math.Max(1, recordCount);
                for (int record = 1; record <= recordCount; record++)
                {
                    zsvCount = provider.GetCount(strip, record, PfrKey.ЗСВВнутр);
                    {
                        zsvItems = System.Math.Max(1, zsvCount);
                        int item = 1;
                        for (; item <= zsvItems; item++)
                        {
                            rowIndex = rowOffset + rowInBlock + 1;
                            columnBase = (int)(blockIndex * 5 + 1m);
                            if (item == 1m)
                            {
                                fDataArray[29 + columnBase, rowIndex] = provider.GetValue(strip, record, PfrKey.ПериодДатаНачала);
                                fDataArray[30 + columnBase, rowIndex] = provider.GetValue(strip, record, PfrKey.ПериодДатаОкончания);
                                fDataArray[31 + columnBase, rowIndex] = provider.GetValue(strip, record, PfrKey.Характер);
                            }

                            if (item <= zsvItems)
                            {
                                fDataArray[32 + columnBase, rowIndex] = provider.GetValue(strip, record, item, PfrKey.ЗСВВнутр_СтрахВзносы);
                                fDataArray[33 + columnBase, rowIndex] = provider.GetValue(strip, record, item, PfrKey.ЗСВВнутр_СтрахВзносыНакопл);
                            }

                            rowInBlock = rowInBlock + 1;
                            fDataArray[0, rowIndex] = 3.ToString();
                            fDataArray[1, rowIndex] = rowInBlock.ToString();
                            fDataArray[2, rowIndex] = stripKey;
                            // Wrapping here sends the strip's later contributions into the next
                            // 5-column group on the rows already used.
                            if (rowInBlock == periodRows)
                            {
                                rowInBlock = 0;
                                blockIndex = blockIndex + 1;
                            }
                        }
                    }
                }

                // Period rows advance by the stored count, and the name rows start immediately
                // after them.
                rowOffset = rowOffset + stripRows[1, strip];
                nameCount = provider.GetCount(strip, PfrKey.ФИО);
                nameCount = System.Math.Max(1, nameCount);
                for (int name = 1; name <= nameCount; name++)
                {
                    nameRow = _Lib2.Ceiling(1m * name, 4);
                    nameColumn = (int)(name - 1m) % 4;
                    fDataArray[41 + 2 * nameColumn, rowOffset + nameRow] = provider.GetValue(strip, name, PfrKey.ФИО_Фамилия);
                    fDataArray[42 + 2 * nameColumn, rowOffset + nameRow] = provider.GetValue(strip, name, PfrKey.ФИО_Имя);
                    fDataArray[0, rowOffset + nameRow] = 4.ToString();
                    fDataArray[1, rowOffset + nameRow] = nameRow.ToString();
                    fDataArray[2, rowOffset + nameRow] = stripKey;
                }

                // After the name rows, the kind-5 and kind-6 rows each take one row, matching the
                // + 1 + 1 in the first pass.
                rowOffset = rowOffset + stripRows[2, strip];
                fDataArray[0, rowOffset + 1] = 5.ToString();
                fDataArray[1, rowOffset + 1] = 1.ToString();
                fDataArray[2, rowOffset + 1] = stripKey;
                fDataArray[51, rowOffset + 1] = provider.GetValue(strip, PfrKey.ОКВЭД);
                fDataArray[52, rowOffset + 1] = provider.GetValue(strip, PfrKey.ОКВЭДНовый);
                fDataArray[53, rowOffset + 1] = provider.GetValue(strip, PfrKey.КодПодчиненностиВидДеят);
                fDataArray[54, rowOffset + 1] = provider.GetValue(strip, PfrKey.КодПодчиненностиВидДеятСтрахРаботодателя);
                fDataArray[55, rowOffset + 1] = provider.GetValue(strip, PfrKey.КодПодчиненностиТерФАП);
                fDataArray[56, rowOffset + 1] = provider.GetValue(strip, PfrKey.КодПодчиненностиТерФОМС);
                fDataArray[57, rowOffset + 1] = provider.GetValue(strip, PfrKey.ОснованиеИное);
                fDataArray[58, rowOffset + 1] = provider.GetValue(strip, PfrKey.Основание);
                fDataArray[69, rowOffset + 1] = provider.GetValue(strip, PfrKey.ОснованиеИнойПериодСостояния);
                rowOffset = rowOffset + 1;
                fDataArray[0, rowOffset + 1] = 6.ToString();
                fDataArray[1, rowOffset + 1] = 1.ToString();
                fDataArray[2, rowOffset + 1] = stripKey;
                fDataArray[59, rowOffset + 1] = provider.GetValue(strip, PfrKey.ДатаПриостановления);
                fDataArray[60, rowOffset + 1] = provider.GetValue(strip, PfrKey.ДатаВосстановления);
                rowOffset = rowOffset + 1;
            }

            // Returns the total row count from the sizing pass, which the caller can use as the
            // last row index of fDataArray.
            return rowCount;
        }
        #endregion
    }
}
