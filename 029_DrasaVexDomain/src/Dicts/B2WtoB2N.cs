/*
 * Translates B2W codes into B2N values. The attachment-type map is loaded from the data portal
 * when the class is initialised. The two status decoders are plain switch tables. The
 * supervisory-body lookups are fixed dictionaries keyed by short lowercase codes. Unknown inputs
 * fall back to a neutral value instead of throwing: AttachedFileType.None, status 0, or the input
 * string itself.
 */
using System.Collections.Generic;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Dicts
{
    public static class B2WtoB2N
    {
        /// <summary>
        /// Filled by a data-portal fetch during static initialisation. If that fetch throws, the
        /// type cannot be initialised and every member of the class becomes unusable.
        /// </summary>
        private static Dictionary<B2WAttachmentType, AttachedFileType> _attList = FillAttDict();

        /// <summary>
        /// Display names keyed by stream code. Both "ind" and "pfr" map to the same name. Keys
        /// match case-sensitively.
        /// </summary>
        private static Dictionary<string, string> _MainSO = new Dictionary<string, string>
                                               {
                                                   {"imns", "ИФНС"},
                                                   {"rosstat", "Росстат"},
                                                   {"fss", "ФСС"},
                                                   {"alco", "Росалкоголь"},
                                                   {"ofr", "ОФР"},
                                                   {"ind", "ПФР"},
                                                   {"pfr", "ПФР"}
                                               };


        /// <summary>
        /// Numeric codes returned as strings. As in _MainSO, "ind" and "pfr" share a value.
        /// </summary>
        private static Dictionary<string, string> _MainSOConvert = new Dictionary<string, string>
                                               {
                                                   {"imns", "1"},
                                                   {"rosstat", "3"},
                                                   {"fss", "4"},
                                                   {"alco", "5"},
                                                   {"ofr", "9"},
                                                    {"ind", "2"},
                                                   {"pfr", "2"}
                                               };

        /// <summary>
        /// Метод возвращает тип печатного типа
        /// </summary>
        /// <param name="b2wAtt"></param>
        /// <returns></returns>
        public static AttachedFileType GetFileType(B2WAttachmentType b2wAtt)
        {
            AttachedFileType fileType;

            if (_attList.TryGetValue(b2wAtt, out fileType))
                return fileType;

            // Any attachment type without a loaded mapping yields None.
            return (AttachedFileType.None);
        }

        /// <summary>
        /// Метод заполняет таблицу соответствия приоритетного печатного документа для B2W -> B2N
        /// </summary>
        private static Dictionary<B2WAttachmentType, AttachedFileType> FillAttDict()
        {
            var attSets = Csla.DataPortal.Fetch<File.Dict.DictAttSetInfoList>();
            var resultDict = new Dictionary<B2WAttachmentType, AttachedFileType>();

            foreach (var attSet in attSets)
            {
                // When several rows share an AttType, the first one fetched wins and later rows
                // are ignored.
                if (!resultDict.ContainsKey(attSet.AttType))
                {
                    resultDict[attSet.AttType] = attSet.FileType;
                }
            }

            return resultDict;
        }


        /// <summary>
        /// Метод декодирует статус поручения (приходят в формате B2W) для ФНС
        /// </summary>
        /// <param name="statusB2W"></param>
        /// <returns></returns>
        public static int DecodeKonStatusB2WtoB2N(string typeStream, string statusB2W)
        {
            // B2W  = > B2N
            // 0 = > 0    - Исполняется
            // 1 = > 1    - Исполнено
            // 2 = > 1    - Исполнено с замечаниями
            // 3 = > 2    - Отказано ( при уточнении жесткость,ошибки формата и т.п statusText)
            // 4 = > 5    - Истек срок
            // 5 = > 4    - Истек срок
            // 6 = > 3    - Обработка запроса прервана (при уточнении)
            // 7 = > 1  - аннулировано
            // 8 = > 6 - Исполняется (на задержку представления): 8,9,10
            // 8 = > 7 - Исполняется (на задержку представления): 8,9,10 imns 6-pfr/ind или 7-imns
            // 11 = > 8 - ИсполНяется (на продление)
            // 12 = > 14 - Передано исполнителю но не зарегистрированно: 12,13
            // 12 = > 12 - Передано исполнителю но не зарегистрированно: 12,13 ( pfr/ind = 14, imns = 12)

            int resultStatus;
            // A null or unlisted status falls to default and returns 0, the same value as "0", so
            // a caller cannot tell the two apart.
            switch (statusB2W)
            {
                case "0":
                    {
                        resultStatus = 0;
                        break;
                    }
                case "1":
                    {
                        resultStatus = 1;
                        break;
                    }
                case "2":
                    {
                        resultStatus = 1;
                        break;
                    }
                case "3":
                    {
                        resultStatus = 2;
                        break;
                    }
                case "4":
                    {
                        resultStatus = 5;

                        break;
                    }
                case "5":
                    {
                        resultStatus = 4;

                        break;
                    }
                case "6":
                    {
                        resultStatus = 3;
                        break;
                    }
                case "7":
                    {
                        resultStatus = 1;
                        break;
                    }
                // The result for these three statuses depends on typeStream. "pfr" or "ind" gives
                // 6, "imns" gives 7, and anything else, including a differently cased "IMNS",
                // gives 0.
                case "8": case "9": case "10":
                    {
                        switch (typeStream)
                        {
                            case "pfr":
                                resultStatus = 6;
                                break;
                            case "ind":
                                resultStatus = 6;
                                break;
                            case "imns":
                                resultStatus = 7;
                                break;
                            // An unrecognised stream turns a known status into 0.
                            default:
                                resultStatus = 0;
                                break;
                        }
                        break;
                    }
                case "11":
                    {
                        resultStatus = 8;
                        break;
                    }
                // Example: status "12" gives 14 for "pfr" or "ind", 12 for "imns", and 0 for any
                // other stream.
                case "12":
                    {
                        switch (typeStream)
                        {
                            case "pfr":
                                resultStatus = 14;
                                break;
                            case "ind":
                                resultStatus = 14;
                                break;
                            case "imns":
                                resultStatus = 12;
                                break;
                            default:
                                resultStatus = 0;
                                break;
                        }
                        break;
                    }
                default:
                    {
                        resultStatus = 0;
                        break;
                    }
            }

            return resultStatus;

        }

        /// <summary>
        /// Метод декодирует статус поручения (приходят в формате B2W) для СПФР
        /// </summary>
        /// <param name="statusB2W"></param>
        /// <returns></returns>
        public static int DecodeFssStatusB2WtoB2N(string statusB2W)
        {
            // B2W  = > B2N
            // 0 и 10 = > 0 - В работе 
            // 20 = > 9 - Направлено на исполнение в соответствующие подразделения
            // 30 = > 11 - Направлено на исполнение в соответствующие подразделения без запроса ЦОД
            // 40 = > 41 - Исполнено без отправки в ЦОД
            // 50 = > 4 - Получен ответ

            int resultStatus;

            // The FSS statuses are multiples of ten; "0" and "10" both decode to 0.
            switch (statusB2W)
            {
                case "0":
                case "10":
                    {
                        resultStatus = 0;
                        break;
                    }
                case "20":
                    {
                        resultStatus = 9;
                        break;
                    }
                case "30":
                    {
                        resultStatus = 11;
                        break;
                    }
                case "40":
                    {
                        resultStatus = 41;
                        break;
                    }
                case "50":
                    {
                        resultStatus = 4;
                        break;
                    }
                // Statuses in between, such as "15", are unlisted and decode to 0.
                default:
                    {
                        resultStatus = 0;
                        break;
                    }
            }

            return resultStatus;

        }

        public static string GetMainSOName(string eng)
        {
            string value;
            // eng must not be null, because it is trimmed before the lookup. The trim lets " fss "
            // find "ФСС".
            if (_MainSO.TryGetValue(eng.Trim(), out value))
                return value;

            // On a miss, the original string is returned with its surrounding spaces still in
            // place.
            return eng;
        }

        public static string ConvertSo(string eng)
        {
            // Example: " rosstat " is trimmed to "rosstat" and returns "3". An unknown code comes
            // back unchanged.
            string value;
            if (_MainSOConvert.TryGetValue(eng.Trim(), out value))
                return value;

            return eng;
        }
    }
}
