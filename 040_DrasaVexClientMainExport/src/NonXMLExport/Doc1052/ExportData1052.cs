/*
 * Collects the transaction-subject rows of form 1052 into a two-level grouping. The outer key is
 * the integer read from cell 010000800001 of each row. Under that key, rows are split by the pair
 * of sheet number and transaction type, and each group holds one detail record per row.
 * DictTipSubjNomList builds the dictionary on its first read by calling fillDict, which walks
 * ИндексыПредмета from the base class and reads each cell through getDynaRowCellValue. ВерсФорм
 * reports a fixed format version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Main.Common.Records;
using Csla;
using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    /// <summary>
    /// Класс, содержащий все данные для формирования формы 1052
    /// </summary>
    public class ExportData1052 : ExportDataUT_UVKNRSD
    {
        /// <summary>
        /// One group of rows sharing a sheet number and transaction type. The struct holds only a
        /// reference to its list, so every copy of a group adds to and reads the same list.
        /// </summary>
        public struct ТипПредметаНомЛиста
        {
            public String номерЛиста;
            public String типСделки;
            public IList<СведСделки> СведСделках;
            /// <summary>
            /// Starts the group with an empty list, so records can be added at once without a null
            /// check.
            /// </summary>
            public ТипПредметаНомЛиста(String номерЛиста, String типСделки)
            {
                this.номерЛиста = номерЛиста;
                this.типСделки = типСделки;
                СведСделках = new List<СведСделки>();
            }
        }

        /// <summary>
        /// One record per transaction-subject row. Every field is the raw cell string exactly as
        /// getDynaRowCellValue returned it, with no parsing or formatting applied.
        /// </summary>
        public class СведСделки
        {
            public String УникНомерКонтр;
            public String НаимПредСд;
            public String ТНВЭД;
            public String ОКПД2;
            public String ОКВЭД2;
            public String НомУчСд;
            public String НомДог;
            public String ДатаДог;
            public String КодУсловПост;
            public String КодПунктПост;
            public String ОКСМ;
            public String МестСовСд;
            public String ОКЕИ;
            public String Количество;
            public String ЦенаЕдин;
            public String КодВалют;
            public String ПроцСтав;
            public String СумРасчРоял;
            public String СтоимИтог;
            public String ДатаСовСд;
        }

        /// <summary>
        /// ВерсФорм (Версия формата описания физического носителя информации с данными на бумажном носителе)
        /// </summary>
        public override string ВерсФорм
        {
            get
            {
                return "5.05";
            }
        }


        /// <summary>
        /// Stays null until DictTipSubjNomList is first read. After that it keeps the filled
        /// dictionary for the life of the object, so later changes to the document are not picked
        /// up.
        /// </summary>
        private IDictionary<int, IList<ТипПредметаНомЛиста>> _dictTipSubjNomList=null;

        /// <summary>
        /// В экспорте по форме 1052 группировка сначала по типу сделки, потом по номеру листа 
        /// динамический вид строки документа пользователя                                  
        /// </summary>
        public IDictionary<int, IList<ТипПредметаНомЛиста>> DictTipSubjNomList
        {
            get
            {
                // The field is assigned before fillDict runs because fillDict itself reads
                // DictTipSubjNomList. With the field already set, those inner reads return the
                // same dictionary instead of re-entering this branch and recursing without end.
                if (_dictTipSubjNomList == null)
                {
                    _dictTipSubjNomList = new Dictionary<int, IList<ТипПредметаНомЛиста>>();
                    fillDict();
                }
                return _dictTipSubjNomList;
            }
        }

        public ExportData1052(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {
        }

        /// <summary>
        /// Настроить _dictTipSubjNomList
        /// </summary>
        private void fillDict()
        {
            // Rows are visited in the order ИндексыПредмета yields them, and that order fixes the
            // order of groups and of records within each group.
            foreach (int indexPgPredm in this.ИндексыПредмета)
            {
                String str = getDynaRowCellValue("010000800001", indexPgPredm);

                Int32 intr;
                // A row whose cell does not parse as an Int32 is skipped entirely and adds nothing
                // to the dictionary. This covers an empty cell, text, or a value beyond Int32
                // range.
                if (!Int32.TryParse(str, out intr))
                {
                    continue;
                }

                // The first row seen for a given key creates that key's empty group list.
                if (!DictTipSubjNomList.ContainsKey(intr))
                {
                    DictTipSubjNomList.Add(intr, new List<ТипПредметаНомЛиста>());
                }
                IList<ТипПредметаНомЛиста> v = DictTipSubjNomList[intr];

                String номерЛиста = this.getDynaRowCellValue("010000800028", indexPgPredm);
                String типСделки = getDynaRowCellValue("010000800025", indexPgPredm);
                // Looks for an existing group with the same sheet number and transaction type; the
                // == operator on strings compares by value. For example, rows (5,"1","A"),
                // (5,"1","A") and (5,"1","B") give key 5 two groups, and the first group holds two
                // records.
                int pos = v.FindIndex(t => номерЛиста == t.номерЛиста && типСделки == t.типСделки);
                if (-1 == pos)
                {
                    // The count taken before Add is the index the new group will occupy, so v[pos]
                    // below addresses it.
                    pos = v.Count();
                    v.Add(new ТипПредметаНомЛиста(номерЛиста, типСделки));
                }

                // v[pos] returns a copy of the struct, but that copy shares the group's list
                // reference, so this Add lands in the group stored in the dictionary.
                v[pos].СведСделках.Add(new СведСделки
                {
                    УникНомерКонтр = getDynaRowCellValue("010000800029", indexPgPredm),
                    НаимПредСд = getDynaRowCellValue("010000800002", indexPgPredm),
                    ТНВЭД = getDynaRowCellValue("010000800003", indexPgPredm),
                    ОКПД2 = getDynaRowCellValue("010000800004", indexPgPredm),
                    ОКВЭД2 = getDynaRowCellValue("010000800005", indexPgPredm),
                    НомУчСд = getDynaRowCellValue("010000800006", indexPgPredm),
                    НомДог = getDynaRowCellValue("010000800008", indexPgPredm),
                    ДатаДог = getDynaRowCellValue("010000800009", indexPgPredm),
                    КодУсловПост = getDynaRowCellValue("010000800019", indexPgPredm),
                    КодПунктПост = getDynaRowCellValue("010000800030", indexPgPredm),
                    ОКСМ = getDynaRowCellValue("010000800011", indexPgPredm),
                    МестСовСд = getDynaRowCellValue("010000800014", indexPgPredm),
                    ОКЕИ = getDynaRowCellValue("010000800020", indexPgPredm),
                    Количество = getDynaRowCellValue("010000800021", indexPgPredm),
                    ЦенаЕдин = getDynaRowCellValue("010000800022", indexPgPredm),
                    КодВалют = getDynaRowCellValue("010000800026", indexPgPredm),
                    ПроцСтав = getDynaRowCellValue("010000800027", indexPgPredm),
                    СумРасчРоял = getDynaRowCellValue("010000800031", indexPgPredm),
                    СтоимИтог = getDynaRowCellValue("010000800023", indexPgPredm),
                    ДатаСовСд = getDynaRowCellValue("010000800024", indexPgPredm),
                });
            }
        }
    }


}
