/*
 * Holds one taxpayer group: a type code, a context string, integer account IDs and founder tuples
 * linking a group ID to account and client identifiers. The constructor creates both lists empty,
 * so callers can add to them straight away.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    public class AccountGroup
    {
        /// <summary>
        /// Тип
        /// </summary>
        public Int16 TaxPayerType { get; set; }

        /// <summary>
        /// Уникальный контекст
        /// </summary>
        public string TaxPayerContext { get; set; }

        /// <summary>
        /// Список счетов из FOUNDATION клиента
        /// </summary>
        public List<Int32> AccountList { get; set; }

        /// <summary>
        /// Список учредителей, привязанных к данным счетам
        /// 1 - ID группы,вторая ID_ACC к которому привязан через инструмент комбинирования ID_ACC_DETAIL,ID_CL_PERS, ID_CL_COMP
        /// </summary>
        public List<Tuple<string, Int16, Int32, Int32>> FounderList { get; set; }

        /// <summary>
        /// Both list properties have public setters, so a caller can still replace a list after
        /// construction.
        /// </summary>
        public AccountGroup()
        {
            AccountList = new List<int>();
            FounderList = new List<Tuple<string, Int16, Int32, Int32>>();
        }
    }
}
