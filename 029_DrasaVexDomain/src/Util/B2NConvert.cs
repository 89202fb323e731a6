/*
 * Static helpers that turn domain enums and date ranges into display or exchange strings, and turn
 * agency codes back into enums. Three dictionaries give Russian labels for three document status
 * enums. TksStatusToString and StateAgencyEnumToString do the same with switches and return an
 * empty string for values they don't know. ConvertPeriodB2NB2W reduces a date range to a numeric
 * period type and looks it up in PeriodB2WFNSDictionaryNotReorganized. StateAgencyStringToEnum
 * throws on unknown codes. All the maps are built once, when the type is initialized.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Util
{
    public class B2NConvert
    {
        /// <summary>
        /// NotExist maps to the empty string, so a missing document shows no label. The indexer
        /// throws KeyNotFoundException for any status that is not in the map.
        /// </summary>
        public static Dictionary<DocumentStatus, string> DocumentStatusDictionary = new Dictionary<DocumentStatus, string>() 
        { 
            { DocumentStatus.NotExist, string.Empty }, 
            { DocumentStatus.InProgress, "В работе" }, 
            { DocumentStatus.Ready, "Готов к сдаче" }, 
            { DocumentStatus.Passed, "Сдан" },
            { DocumentStatus.Corrected, "Уточнен" }
        };

        /// <summary>
        /// NotExist and Created both give the empty string. Each key may appear only once: a
        /// duplicate would make Add throw during static initialization, which fails the whole type.
        /// </summary>
        public static Dictionary<DocumentKonStatus, string> DocumentKonStatusDictionary = new Dictionary<DocumentKonStatus, string>() 
        { 
            { DocumentKonStatus.Protocol, "Получен протокол" },
            { DocumentKonStatus.NotExist,            string.Empty }, 
            { DocumentKonStatus.Created,             string.Empty }, 
            { DocumentKonStatus.Checking,            "Проверяется" }, 
            { DocumentKonStatus.CheckedErrors,       "Есть ошибки" }, 
            { DocumentKonStatus.CheckedWarnings,     "Есть предупреждения" },
            { DocumentKonStatus.CheckedOK,           "Без ошибок" },  
            { DocumentKonStatus.Sent,                "Отправлен в ФНС" }, 
            { DocumentKonStatus.Delivered,           "Отчет доставлен" },  
            { DocumentKonStatus.notProcessed,        "Не принят в ФНС" },  
            { DocumentKonStatus.Processing,          "Принят к обработке в ФНС" },  
            { DocumentKonStatus.ProcessedWarnings,   "Требуется уточнение" },  
            { DocumentKonStatus.ProcessedOK,         "Принят в ФНС" },
            { DocumentKonStatus.Sending,             "Отправлен в ПФР" },
            { DocumentKonStatus.Sent_Rosstat,        "Отправлен в Росстат" },
            { DocumentKonStatus.Pfr_ProcessedOK,     "Принят в ПФР" },
            { DocumentKonStatus.Pfr_notProcessed,    "Не принят в ПФР" },
            { DocumentKonStatus.Sfr_ProcessedOK,     "Принят в СФР" },
            { DocumentKonStatus.Sfr_notProcessed,    "Не принят в СФР" },  
            { DocumentKonStatus.Sent_SFR,            "Отправлен в СФР" },
            { DocumentKonStatus.Rosstat_ProcessedOK, "Принят в Росстат" },
            { DocumentKonStatus.Rosstat_notProcessed,"Не принят в Росстат" },
        };

        /// <summary>
        /// Several statuses share one label. NotReceived and SignError both read "Ошибка", and
        /// Received, SignOK, FormatOK and LogicOK share one text, so a label cannot be mapped back
        /// to a single status.
        /// </summary>
        public static Dictionary<DocumentFssStatus, string> DocumentFssStatusDictionary = new Dictionary<DocumentFssStatus, string>() 
        { 
            { DocumentFssStatus.NotSent,    string.Empty }, 
            { DocumentFssStatus.Sent,       "Отправлен в СФР/ФСС" }, 
            { DocumentFssStatus.NotReceived,   "Ошибка" }, 
            { DocumentFssStatus.Received,      "Проверяется в ФСС" }, 
            { DocumentFssStatus.SignError,     "Ошибка" },
            { DocumentFssStatus.SignOK,        "Проверяется в ФСС" },  
            { DocumentFssStatus.FormatError,   "Не принят в ФСС" }, 
            { DocumentFssStatus.FormatOK,      "Проверяется в ФСС" }, 
            { DocumentFssStatus.LogicError,    "Принят в ФСС с замечаниями" },  
            { DocumentFssStatus.LogicOK,       "Проверяется в ФСС" },  
            { DocumentFssStatus.Success,       "Принят в ФСС" },
            { DocumentFssStatus.SuccessNoTicket, "Принят в ФСС" },
            { DocumentFssStatus.ReqRegistered,          "Зарегистрировано в ФСС" }, 
            { DocumentFssStatus.ReqReadyToProcess,      "Готово к обработке в ФСС" }, 
            { DocumentFssStatus.ReqProcessing,          "Обрабатывается в ФСС" }, 
            { DocumentFssStatus.ReqProcessed,           "Успешно обработано в ФСС" }, 
            { DocumentFssStatus.ReqProcessingError,     "Ошибка обработки" },
            { DocumentFssStatus.ReqNotFound,            "Запрос не найден" },
            { DocumentFssStatus.OkvedRegistered,        "Заявление создано" },
            { DocumentFssStatus.OkvedConfirmed,         "Заявление исполнено: ОВЭД подтвержден" },
            { DocumentFssStatus.OkvedCanceled,          "Заявление на подтверждение ОВЭД отменено" }, 
            { DocumentFssStatus.OkvedRejected,          "Заявление исполнено: ОВЭД не подтвержден" }, 
            { DocumentFssStatus.OkvedSend,              "Заявление отправлено: ОВЭД еще не подтвержден" }         
        };

        /// <summary>
        /// Case labels must be constants, so the TKSDocStatusEnum members used here are
        /// compile-time values convertible to short. Any other code gives the empty string.
        /// </summary>
        public static string TksStatusToString(short tksStatus)
        {
            switch (tksStatus)
            {
                case TKSDocStatusEnum.Sent:         return "Отправлен";
                case TKSDocStatusEnum.achDelivered: return "Доставлен";
                case TKSDocStatusEnum.Accepted:     return "Принят";
                case TKSDocStatusEnum.Denied:       return "Отказано";
                default: return string.Empty;
            }
        }


        /// <summary>
        /// Accepts only ranges within one calendar year. Equal months, a span ending two months
        /// after it starts, or one ending five months after it starts each give a period type; any
        /// other span returns the empty string. A reorganized payer gets "50" for any accepted
        /// span.
        /// </summary>
        public static string ConvertPeriodB2NB2W(DateTime beginDate, DateTime endDate, bool isReorganized, string levelType)
        {
            if (beginDate.Year != endDate.Year)
                return "";

            int periodType = 0; // Месяц 1-12; квартал 13-16; полугодие 17 - 18; год 19
            // The comparison is exact and case-sensitive. It runs before the months are compared,
            // so it overrides any span.
            if (levelType == "Others")
            {
                periodType = 17;
            }
            else if (beginDate.Month == endDate.Month)
            {
                periodType = beginDate.Month;
            }
            else if (beginDate.Month == endDate.Month - 2)
            {
                // Quarter by its end month: April–June gives 12 + 6/3 = 14, which maps to "31".
                // Integer division means February–April also gives 12 + 4/3 = 13.
                periodType = 12 + endDate.Month / 3;
            }
            else if (beginDate.Month == endDate.Month - 5)
            {
                // Half-year by its end month: July–December gives 16 + 12/6 = 18. The dictionary
                // has no key 17–20, so the lookup at 426 throws for half-years, including
                // "Others".
                periodType = 16 + endDate.Month / 6;
            }
            else return "";

            if (!isReorganized)
            {
                // A single month such as March gives period type 3, which maps to "37".
                return PeriodB2WFNSDictionaryNotReorganized[periodType];
            }
            else return "50";
        }

        /// <summary>
        /// Keys 1–12 are months, mapped in order to "35" through "46". Keys 13–16 are quarters.
        /// </summary>
        public static Dictionary<int, string> PeriodB2WFNSDictionaryNotReorganized = new Dictionary<int, string>() 
        { 
            { 13, "21" },
            { 14, "31" },
            { 15, "33" },
            { 16, "34" },
            { 1,  "35" },
            { 2,  "36" },
            { 3,  "37" },
            { 4,  "38" },
            { 5,  "39" },
            { 6,  "40" },
            { 7,  "41" },
            { 8,  "42" },
            { 9,  "43" },
            { 10, "44" },
            { 11, "45" },
            { 12, "46" },
        };

        /// <summary>
        /// Seven agencies get upper-case codes; any other value, including B2B, returns the empty
        /// string. B2B therefore does not round-trip, because StateAgencyStringToEnum throws on an
        /// empty string.
        /// </summary>
        public static string StateAgencyEnumToString( Enums.StateAgencyType stateEnum )
        {
            switch ( stateEnum )
            {
                case StateAgencyType.Fns:     return "FNS";
                case StateAgencyType.Fsrar:   return "FSRAR";
                case StateAgencyType.Fss:     return "FSS";
                case StateAgencyType.Pfr:     return "PFR";
                case StateAgencyType.RosStat: return "ROSSTAT";
                case StateAgencyType.Rpn:     return "RPN"; 
                case StateAgencyType.RosFinMon: return "ROSFINMON";
                default: return string.Empty;
            }
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive, so "fns" throws ArgumentException. Null matches no
        /// case label and falls to the default, so it throws too.
        /// </summary>
        public static StateAgencyType StateAgencyStringToEnum( string stateString )
        {
            switch ( stateString )
            {
                case "ROSSTAT": return StateAgencyType.RosStat;
                case "FNS":     return StateAgencyType.Fns;
                case "FSRAR":   return StateAgencyType.Fsrar;
                case "FSS":     return StateAgencyType.Fss;
                case "PFR":     return StateAgencyType.Pfr;
                case "RPN":     return StateAgencyType.Rpn;
                case "ROSFINMON": return StateAgencyType.RosFinMon;
                case "B2B": return Enums.StateAgencyType.B2B;                

                default : throw new ArgumentException( "Значение не может быть преобразовано в StateAgencyType" );
            }            
        }


    }
}
