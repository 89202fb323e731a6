/*
 * Resolves a FATCA record-level notification code, such as "8001", to a FatcaNotifyCodeItem built
 * from three Russian texts that read as a short title, a description of the problem and the
 * corrective action. The table lives in a private static dictionary. The Instance property builds
 * it on its first read and reuses it afterwards, so no setup call is needed before lookups.
 * Callers reach the table only through the static TryGetValue, which screens out blank keys and
 * turns a miss into null instead of an exception.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Dictionaries
{
    /// <summary>
    /// Every member that does work is static, so the class serves as a lookup table and no instance
    /// is needed to use it.
    /// </summary>
    public class FatcaRecordLevelError
    {
        /// <summary>
        /// Backing store for Instance. It stays null until the first read of Instance fills it, and
        /// the getter tests this null to decide whether the table must be built.
        /// </summary>
        private static Dictionary<String, FatcaNotifyCodeItem> _instance = null;
        /// <summary>
        /// Protected, so outside code cannot create instances; nothing in the class depends on
        /// instance state, since all lookups run through static members.
        /// </summary>
        protected FatcaRecordLevelError() { }

        /// <summary>
        /// Private, so the dictionary is reachable only through TryGetValue, and callers cannot
        /// add, remove or replace codes.
        /// </summary>
        private static Dictionary<String, FatcaNotifyCodeItem> Instance
        {
            get
            {
                // The null test defers building the table until a lookup needs it. After the first
                // successful build, every later read returns the same dictionary object.
                if (_instance == null)
                {
                    // Keys are four-digit code strings from "8001" to "8021", twenty-one in all,
                    // each mapped to one item. The collection initializer calls Add for each pair,
                    // so a repeated key would throw ArgumentException on the first read of
                    // Instance. Because _instance would then stay null, every later lookup would
                    // retry the build and throw again. Keys compare with the default ordinal,
                    // case-sensitive string comparer, so "8001" matches but " 8001" or "8001 "
                    // does not.
                    _instance = new Dictionary<string, FatcaNotifyCodeItem>()
                    {
                        { "8001", new FatcaNotifyCodeItem("Ошибка сводного отчета", "Одна или более ошибок обнаружена в обозначенной записи сводного отчета по счетам", "Устраните ошибки и повторно представьте отчет") },
                        { "8002", new FatcaNotifyCodeItem("Ошибка расшифрования файла", "Задублированы значения MessageRefId и DocRefId в записи сводного отчета", "Необходимо проанализировать дублированную запись, и повторно представить ее с уникальным идентификатором") },
                        { "8003", new FatcaNotifyCodeItem("Ошибка в исправленном сводном отчете по счетам", "Одна или более ошибок обнаружена в обозначенной записи, присланного, исправленного сводного отчета по счетам", "Устраните ошибки и вновь представьте отчет") },
                        { "8004", new FatcaNotifyCodeItem("Сводный отчет по счетам с корректируемыми записями не соответствует первоначальному ", "В представленном скорректированном сводном отчете по счетам значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих первоначальной записи с ошибками") },
                        { "8005", new FatcaNotifyCodeItem("Сводный отчет по счетам, содержащий аннулированные записи, не соответствует первоначальному", "В представленном сводном отчете по счетам с аннулированными записями значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих записям в полученном ранее отчете") },
                        { "8006", new FatcaNotifyCodeItem("Сводный отчет по счетам, содержащий измененные записи, не соответствует первоначальному", "В представленном сводном отчете по счетам с измененными записями значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих записям в полученном ранее отчете") },
                        { "8007", new FatcaNotifyCodeItem("Ошибка в отчете по счетам", "Одна или более ошибок обнаружена в обозначенной записи отчета по счетам", "Устраните ошибки и повторно представьте отчет") },
                        { "8008", new FatcaNotifyCodeItem("Дублированная запись отчета по счетам", "Задублированы значения MessageRefId и DocRefId в записи отчета по счетам", "Необходимо проанализировать дублированную запись, и повторно представить ее с уникальным идентификатором") },
                        { "8009", new FatcaNotifyCodeItem("Ошибка в исправленном отчете по счетам", "Одна или более ошибок обнаружена в обозначенной записи, присланного, исправленного отчета по счетам", "Устраните ошибки и вновь представьте отчет") },
                        { "8010", new FatcaNotifyCodeItem("Скорректированный отчет по счетам не соответствует первоначальному", "В представленном скорректированном отчете по счетам значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих первоначальной записи с ошибками") },
                        { "8011", new FatcaNotifyCodeItem("Отчет по счетам, содержащий аннулированные записи, не соответствует первоначальному", "В представленном отчете по счетам с аннулированными записями значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих записям в полученном ранее отчете") },
                        { "8012", new FatcaNotifyCodeItem("Отчет по счетам, содержащий измененные записи, не соответствует первоначальному", "В представленном отчете по счетам с измененными записями значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "В представленном файле проанализировать поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих записям в полученном ранее отчете") },
                        { "8013", new FatcaNotifyCodeItem("Ошибка в представлении нулевого отчета", "В нулевом отчете обнаружено одна или более ошибок уровня полей", "Исправьте обозначенные в записи ошибки уровня полей и отправьте исправленный нулевой отчет") },
                        { "8014", new FatcaNotifyCodeItem("Дублированная запись нулевого отчета", "Обнаружены дублирующие значения MessageRefId и DocRefId в записи нулевого отчета", "Исследуйте дублированную запись ранее отправленного нулевого отчета; никаких последующих действий не требуется, если ранее была получена запись нулевого отчета без ошибок") },
                        { "8015", new FatcaNotifyCodeItem("Ошибка при исправлении нулевого отчета", "Одна или более ошибок обнаружена в обозначенной записи нулевого отчета, являющейся исправлением полученной ранее записи нулевого отчета", "Для исправления ошибочной записи нулевого отчета отправителю следует обратиться к сообщению об ошибочной записи первоначального отчета (код ошибки 8013), и повторно отправить исправленную запись.") },
                        { "8016", new FatcaNotifyCodeItem("Исправленный нулевой отчет не соответствует первоначальному", "В исправленном нулевом отчете значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "Проанализируйте поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих записям нулевого отчета") },
                        { "8017", new FatcaNotifyCodeItem("Нулевой отчет, содержащий аннулированные записи, не соответствует первоначальному", "В аннулированном нулевом отчете значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "Проанализируйте поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих ранее отправленному файлу") },
                        { "8018", new FatcaNotifyCodeItem("Уточненный нулевой отчет не соответствует первоначальному", "В уточняемом нулевом отчете значения полей CorrMessageRefID и CorrDocRefID не соответствуют значениям в полученном ранее отчете", "Проанализируйте поля CorrMessageRefID и CorrDocRefID, чтобы определить необходимость повторного направления значений CorrMessageRefID и CorrDocRefID, соответствующих ранее отправленному файлу") },
                        { "8019", new FatcaNotifyCodeItem("Неопределенный отчет", "Отчет не содержит записей по счетам, не является сводным отчетом, но при этом не указан как нулевой", "Если отправитель намеревался предоставить нулевой отчет, то необходимо предоставить новый файл с новыми уникальными MessageRefID и DocRefID и оформить его как нулевой отчет в соответствии с XML-схемой FATCA версии 2.0. Иначе необходимо предоставить новый файл с новыми уникальными MessageRefID и DocRefID, который содержит информацию по счетам или является сводным отчетом") },
                        { "8020", new FatcaNotifyCodeItem("Дублирующийся DocRefID", "DocRefID, указанный в записи, не является уникальным среди всех документов всех отправителей", "Не пытайтесь исправить или удалить запись, поскольку запись не была обработана. Необходимо повторно отправить запись в новом файле, указав корректный уникальный DocRefID.") },
                        { "8021", new FatcaNotifyCodeItem("Некорректный DocRefID", "Запись содержит один или несколько DocRefID, которые не соответствуют требованиям форматирования, указанным в XML-схеме FATCA", "Не пытайтесь исправить или удалить запись, поскольку запись не была обработана. Необходимо повторно отправить запись в новом файле, указав корректный уникальный DocRefID в соответствии с XML-схемой FATCA.") }
                    };



                }
                // At this point the field is non-null, because the branch above assigns it
                // whenever it was null.
                return FatcaRecordLevelError._instance;
            }
        }

        /// <summary>
        /// Returns the item for an exact code match, or null when the key is null, empty,
        /// whitespace or absent from the table. For example, "8013" yields the entry about a nil
        /// report, while "8022" yields null. A null result does not tell the caller which of these
        /// cases occurred.
        /// </summary>
        public static FatcaNotifyCodeItem TryGetValue(String key)
        {
            // Dictionary.TryGetValue throws ArgumentNullException on a null key, so this guard
            // turns null into a plain null result. Empty and whitespace keys are rejected here
            // too, since no stored key is blank.
            if (String.IsNullOrWhiteSpace(key))
                return null;
            FatcaNotifyCodeItem res = null;
            // Reading Instance here triggers the lazy build on the first call. The out value is
            // only meaningful when b is true.
            bool b = FatcaRecordLevelError.Instance.TryGetValue(key, out res);
            // On a miss, this returns null where the dictionary indexer would throw
            // KeyNotFoundException.
            if (!b)
                return null;
            return res;
        }
    }
}
