/*
 * Maps three-letter FATCA notification codes to a brief description, a full description and a
 * corrective action, mostly in Russian. The table is built once, on the first lookup. It is read
 * only through TryGetValue, which turns blank or unknown codes into null instead of throwing.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Dictionaries
{

    /// <summary>
    /// Holds the three texts for one notification code; the English-only entries use a single space
    /// for both the full description and the corrective action.
    /// </summary>
    public class FatcaNotifyCodeItem
    {
        public string BriefDescription { get; set; }
        public string FullDescription { get; set; }
        public string CorrectiveAction { get; set; }

        /// <summary>
        /// Stores the three texts as given; null or empty strings are accepted unchanged.
        /// </summary>
        public FatcaNotifyCodeItem(string briefDescription, string fullDescription, string correctiveAction)
        {
            BriefDescription = briefDescription;
            FullDescription = fullDescription;
            CorrectiveAction = correctiveAction;
        }
    }

    /// <summary>
    /// Used only through its static lookup; the protected constructor allows instances only from
    /// derived types.
    /// </summary>
    public class FatcaNotifyCodeDictionary
    {
        /// <summary>
        /// Null until Instance is first read, then holds the shared table for the rest of the
        /// process.
        /// </summary>
        private static Dictionary<string, FatcaNotifyCodeItem> _instance;

        protected FatcaNotifyCodeDictionary()
        {
        }

        #region Выбор статических справочных данных

        private static Dictionary<string, FatcaNotifyCodeItem> Instance
        {
            get
            {
                // Built on first access. Keys use the default case-sensitive comparer, so "NIM"
                // matches but "nim" does not. NIM and NVF share the brief text saying the
                // preliminary check passed, but differ in whether field errors may still follow.
                // NMR, NDM and NDR share one corrective action.
                if (_instance == null)
                    _instance = new Dictionary<string, FatcaNotifyCodeItem>
                        {
                            { "NDW", new FatcaNotifyCodeItem("Ошибка загрузки файла в IRS", "Сбой в работе системы связи IDES-IRS", "Через семь дней повторить отправку файла")},
                            { "NDC", new FatcaNotifyCodeItem("Ошибка расшифрования файла", "IRS не может расшифровать файл", "Проверить размерность AES ключа шифрования  и актуальность открытого ключа IRS")},
                            { "NDP", new FatcaNotifyCodeItem("Ошибка распаковки архива пакета", "IRS не может распаковать архив, или в пакете нет архивированного ключа", "Использовать поддерживаемые IRS архиваторы, проверить правильность формирования архива пакета")},
                            { "NSC", new FatcaNotifyCodeItem("Ошибка проверки электронной подписи", "IRS не может проверить электронную подпись", "Проверить формат электронной подписи (envelope), действительность сертификатов")},
                            { "NTD", new FatcaNotifyCodeItem("В файле пакета обнаружена угроза безопасности", "IRS обнаружила в пакете посторонние объекты с потенциальной угрозой безопасности", "Исключить из пакета лишние объекты и повторить отправку файла")},
                            { "NVS", new FatcaNotifyCodeItem("В файле пакета обнаружен вирус", "IRS обнаружила в пакете внедренный компьютерный вирус", "Пересобрать файл пакета, просканировав его антивирусным ПО, и повторить отправку")},
                            { "NSV", new FatcaNotifyCodeItem("Ошибка проверки файла пакета на соответствие XML-схеме", "Одна или более ошибок обнаружены при проверке на соответствие XML-схеме", "Перепроверить элементы исходного файла отчета на соответствие текущей версии FATCA XML Schema")},
                            { "NMR", new FatcaNotifyCodeItem("Неправильно заполнено поле MessageRefId", "Ошибка при заполнении уникального идентификатора файла отчета", "Откорректировать файл, включив уникальную строку из разрешенных буквенно-цифровых символов  длинной от 1 до 200")},
                            { "NDM", new FatcaNotifyCodeItem("Нарушена уникальность поля MessageRefId", "Значение поля совпадает с аналогичным из другого файла отчета", "Откорректировать файл, включив уникальную строку из разрешенных буквенно-цифровых символов  длинной от 1 до 200")},
                            { "NDR", new FatcaNotifyCodeItem("Ошибка заполнения записей с полем DocRefId", "Не заполнены записи с полем DocRefId. Поле не может быть пустым или содержать более 200 символов", "Откорректировать файл, включив уникальную строку из разрешенных буквенно-цифровых символов  длинной от 1 до 200")},
                            { "NIM", new FatcaNotifyCodeItem("Предварительная проверка пройдена", "При форматном контроле ошибок не обнаружено", "Действия не требуются")},
                            { "NVF", new FatcaNotifyCodeItem("Предварительная проверка пройдена", "Форматный контроль пройден, но возможны ошибки в записях, на которые указывает FieldErrorGrp", "Идентифицировать ошибки по 4-х значному коду 8ххх, исправить их и отправить уточняющий отчет")},
                            { "NKS", new FatcaNotifyCodeItem("Некорректный размер AES-ключа шифрования", "Возможно использован режим шифрования ECB вместо CBC", "Используйте режим шифрования CBC, проверьте правильность формирования сеансового ключа")},
                            { "NTP", new FatcaNotifyCodeItem("Test Data Found in FATCA Report Submission Notification (N4.4)", " ", " ")},
                            { "NPT", new FatcaNotifyCodeItem("FATCA Report Submission Found in FATCA Test Environment Notification (N4.5)", " ", " ")},
                            { "NPP", new FatcaNotifyCodeItem("Paper Pooled Report Error Notification (N12)", " ", " ")},
                            { "NPA", new FatcaNotifyCodeItem("Paper Account Report Error Notification (N13)", " ", " ")},
                            { "NPN", new FatcaNotifyCodeItem("Paper NIL Report Error Notification (N15)", " ", " ")},
                            { "NCF", new FatcaNotifyCodeItem("Certificate Failure Notification: Sender certificate is invalid when downloading the transmission file", " ", " ")},
                            { "NDF", new FatcaNotifyCodeItem("Failed Decoding Notification: Unable to decode incoming transmission file if the file is specified as Base64", " ", " ")},
                            { "NIF", new FatcaNotifyCodeItem("Invalid File Format Notification: Actual incoming transmission file type does not match FileFormatCd Type specified in the metadata", " ", " ")}
                        };

                return _instance;
            }
        }

        /// <summary>
        /// Despite the name, returns the item itself rather than a success flag; null means no
        /// entry was found.
        /// </summary>
        public static FatcaNotifyCodeItem TryGetValue(string key)
        {
            // Null, empty or whitespace-only codes return null without touching the table, so they
            // never trigger the lazy build.
            if (string.IsNullOrWhiteSpace(key)) return null;

            FatcaNotifyCodeItem result = null;

            // Example: TryGetValue("NDW") returns the upload-failure item, whose corrective action
            // is to resend after seven days; TryGetValue("XYZ") returns null.
            if (!Instance.TryGetValue(key, out result))
                return null;
            else
                return result;
        }
        #endregion
    }
}
