/*
 * Answers indexed read requests for payment orders and, within each order, its insured persons,
 * all held as structs in a private list. One GetValue picks a payment-order property by PfrKey,
 * the other picks a person field by an integer code from 1 to 4; the two GetCount overloads give
 * the number of orders and the number of persons in one order. Every index is 1-based and becomes
 * position index-1 in the list; an index above the count, or an unknown key, yields null or 0.
 * Values come back as object, so callers cast them to string, DateTime, decimal or int.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.PrintDoc.Visual
{
    class Mediator_963_2023
    {
        IPfrPrintProvider fPFRDocWrapper;

        /// <summary>
        /// Свойства платежного поручения
        /// </summary>
        public struct ПлатёжноеПоручение
        {
            /// <summary>
            /// GUID платежного поручения
            /// </summary>
            public string GUID { get; set; }

            /// <summary>
            /// Дата платежного поручения
            /// </summary>
            public DateTime Дата { get; set; }

            /// <summary>
            /// Номер платежного поручения
            /// </summary>
            public string Номер { get; set; }

            /// <summary>
            /// Дата исполнения платежного поручения
            /// </summary>
            public DateTime ДатаИсполнения { get; set; }

            /// <summary>
            /// Сумма по платежному поручению
            /// </summary>
            public decimal СуммаИтого { get; set; }

            /// <summary>
            /// Отчетный период
            /// </summary>
            public int ОтчетныйПериод { get; set; }

            /// <summary>
            /// Номер реестра
            /// </summary>
            public string НомерРеестра { get; set; }

            /// <summary>
            /// Сумма доп.страхового взноса
            /// </summary>
            public decimal СуммаДСВ { get; set; }

            /// <summary>
            /// Сумма ОПС
            /// </summary>
            public decimal СуммаВзносов { get; set; }

            /// <summary>
            /// Количество застрахованных лиц
            /// </summary>
            public int КоличествоЗЛ { get; set; }

            /// <summary>
            /// Список застрахованных лиц платежного поручения
            /// </summary>
            public List<ЗастрахованноеЛицо> ЗастрахованныеЛица { get; set; }

            /// <summary>
            /// Gives number, date and total separated by spaces; the date is formatted by the
            /// current culture.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} {1} {2}", Номер, Дата, СуммаИтого);
            }
        }

        /// <summary>
        /// Свойства застрахованного лица
        /// </summary>
        public struct ЗастрахованноеЛицо
        {
            /// <summary>
            /// ФИО застрахованного лица
            /// </summary>
            public string ФИО { get; set; }

            /// <summary>
            /// СНИЛС застрахованного лица
            /// </summary>
            public string СНИЛС { get; set; }

            /// <summary>
            /// Сумма доп.страхового взноса
            /// </summary>
            public decimal СуммаДСВ { get; set; }

            /// <summary>
            /// Сумма ОПС
            /// </summary>
            public decimal СуммаВзносов { get; set; }

            /// <summary>
            /// Gives ФИО and СНИЛС separated by a space.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} {1}", ФИО, СНИЛС);
            }
        }

        /// <summary>
        /// Backing store for all four read methods; a caller's 1-based index n reads element n-1.
        /// </summary>
        List<ПлатёжноеПоручение> ПлатёжныеПоручения = new List<ПлатёжноеПоручение>();

        /// <summary>
        /// Stores the provider; the payment-order list starts empty.
        /// </summary>
        public Mediator_963_2023(IPfrPrintProvider aPFRDocWrapper)
        {
            fPFRDocWrapper = aPFRDocWrapper;
        }

        ~Mediator_963_2023()
        {
            fPFRDocWrapper = null;
        }

        /// <summary>
        /// Counts payment orders only; aPfrKey does not affect the result.
        /// </summary>
        public int GetCount(PfrKey aPfrKey)
        {
            int RowCount = ПлатёжныеПоручения.Count();
            return RowCount;
        }

        /// <summary>
        /// Метод получает значение свойства платежного поручения
        /// </summary>
        /// <param name="aIndex1">Номер платежного поручения в списке, начиная с 1</param>
        /// <param name="aPfrKey">Ключ запрашиваемого свойства</param>
        public object GetValue(int aIndex1, PfrKey aPfrKey)
        {
            // Stays null unless both the index check and one key branch match.
            object FReturn = null;

            // Valid indexes run from 1 to Count. Example: with 3 orders, aIndex1 3 reads element 2
            // and aIndex1 4 returns null.
            if (aIndex1 <= ПлатёжныеПоручения.Count)
            {
                // Each branch returns one struct property; value types such as Дата, СуммаИтого
                // and КоличествоЗЛ are boxed. A key other than these ten leaves the result null.
                if (aPfrKey == PfrKey.Mediator_963_2023_GUID)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.GUID;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_Дата)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.Дата;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_Номер)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.Номер;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_ДатаИсполнения)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.ДатаИсполнения;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_СуммаИтого)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.СуммаИтого;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_ОтчетныйПериод)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.ОтчетныйПериод;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_НомерРеестра)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.НомерРеестра;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_СуммаДСВ)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.СуммаДСВ;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_СуммаВзносов)
                {
                    var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                    FReturn = ПлатПоручение.СуммаВзносов;
                }
                else if (aPfrKey == PfrKey.Mediator_963_2023_КоличествоЗЛ)
                {
                    FReturn = ПлатёжныеПоручения[aIndex1 - 1].КоличествоЗЛ;
                }
            }

            return FReturn;
        }

        /// <summary>
        /// Differs from GetCount(PfrKey) by its int parameter: it counts the persons in one order,
        /// not the orders.
        /// </summary>
        public int GetCount(int aIndex1)
        {
            int FReturn = 0;
            // Returns the number of insured persons in order aIndex1, or 0 when aIndex1 is above
            // the order count.
            if (aIndex1 <= ПлатёжныеПоручения.Count)
                FReturn = ПлатёжныеПоручения[aIndex1 - 1].ЗастрахованныеЛица.Count();

            return FReturn;
        }

        /// <summary>
        /// Reads one field of one insured person; both indexes are 1-based.
        /// </summary>
        public object GetValue(int aIndex1, int aIndex2, int aPfrKey)
        {
            object FReturn = null;

            if (aIndex1 <= ПлатёжныеПоручения.Count)
            {
                // The inner index is checked against the chosen order's person list in the same
                // way, from 1 to Count.
                if (aIndex2 <= ПлатёжныеПоручения[aIndex1 - 1].ЗастрахованныеЛица.Count)
                {
                    // Integer codes: 1 ФИО, 2 СНИЛС, 3 СуммаДСВ, 4 СуммаВзносов; any other code
                    // returns null. Example: (2, 1, 3) gives the first person's СуммаДСВ in the
                    // second order as a boxed decimal.
                    if (aPfrKey == 1)
                    {
                        var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                        var ЗЛ = ПлатПоручение.ЗастрахованныеЛица[aIndex2 - 1];
                        FReturn = ЗЛ.ФИО;
                    }
                    else if (aPfrKey == 2)
                    {
                        var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                        var ЗЛ = ПлатПоручение.ЗастрахованныеЛица[aIndex2 - 1];
                        FReturn = ЗЛ.СНИЛС;
                    }
                    else if (aPfrKey == 3)
                    {
                        var ПлатПоручение = ПлатёжныеПоручения[aIndex1 - 1];
                        var ЗЛ = ПлатПоручение.ЗастрахованныеЛица[aIndex2 - 1];
                        FReturn = ЗЛ.СуммаДСВ;
                    }
                    else if (aPfrKey == 4)
                    {
                        FReturn = ПлатёжныеПоручения[aIndex1 - 1].ЗастрахованныеЛица[aIndex2 - 1].СуммаВзносов;
                    }
                }
            }

            return FReturn;
        }
    }
}
