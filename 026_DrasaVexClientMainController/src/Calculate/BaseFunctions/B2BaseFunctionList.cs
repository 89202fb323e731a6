/*
 * Static lookup tables for the formula engine. The public dictionary maps each built-in function
 * name a formula may use to the name of the method that carries it out. Many methods have several
 * keys: a Latin name, a Cyrillic alias and sometimes a mixed-case spelling such as "CheckOKATO"
 * beside "CHECKOKATO", because the dictionary's default comparer is case-sensitive. Two private
 * lists mark the names whose results must not be cached and the names that return lists. IsNonCash
 * and IsListFunction test raw formula text against those lists, and B2FormulaList.GetFormulaValue
 * uses IsNonCash to skip its cache. All tables are filled once when the type initializes and no
 * member here changes them.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Получение единого списка поддерживаемых базовых встроенных функций
    /// </summary>
    public static class B2BaseFunctionList
    {
        /// <summary>
        /// Returns true when the formula text mentions any name from the non-cached list;
        /// B2FormulaList.GetFormulaValue then returns null, so such a formula is evaluated again on
        /// each request instead of being read from FormulaCashList. A null formula throws on the
        /// ToUpper call.
        /// </summary>
        public static bool IsNonCash(string formula)
        {
            // The formula is upper-cased first and then searched with an ordinal IndexOf, so
            // lower-case input still matches and a hit anywhere in the text counts, including
            // inside a longer name. For example "ifequal(#a,1)" becomes "IFEQUAL(#A,1)", which
            // contains "EQUAL" at index 2, so the result is true; "LISTEQUAL" and "IFEQUALSTR"
            // match the same way. The search stops at the first list entry found.
            return ListOfFunctionsNonCash.Any(l => !(formula.ToUpper().IndexOf(l, System.StringComparison.Ordinal) == -1));
        }

        /// <summary>
        /// Reports whether the formula begins with a list-returning function name. Only the start
        /// of the text is checked, so a list function nested inside another call does not count.
        /// </summary>
        public static bool IsListFunction(string formula)
        {
            // The method group binds to StartsWith(string), which is case-sensitive and does not
            // upper-case the formula, so "listsort(...)" gives false while "LISTSORT(...)" gives
            // true. Because this is a prefix test, "LISTCREATE" also covers "LISTCREATE2",
            // "LISTUNIQUE" covers the "LISTUNIQUE2" key, and "LISTBYVALUE" covers the
            // "LISTBYVALUES" key of the dictionary.
            return ListOfFunctionsList.Any(formula.StartsWith);
        }

        /// <summary>
        /// Список поддерживаемых функций
        /// </summary>
        public static readonly Dictionary<string, string> ListOfFunctions =
            new Dictionary<string, string>
            {
                {"IFN2M", "IsNalog2"},
                {"TAXCATEGORY", "TaxPayerCategory"},
                {"YEAR", "CurrentYear"},
                {"ГОД", "CurrentYear"},

                {"DATESERIAL", "CreateDate"},
                {"PERIOD", "GetPeriod"},
                {"ПЕРИОД", "GetPeriod"},
                {"IFNOTLESS", "IfNotLess"},
                {"ЕСЛИНЕМЕНЬШЕ", "IfNotLess"},
                {"IFNOTMORE", "IfNotMore"},
                {"ЕСЛИНЕБОЛЬШЕ", "IfNotMore"},
                {"IFLESS", "IfLess"},
                {"ЕСЛИМЕНЬШЕ", "IfLess"},
                {"IFMORE", "IfMore"},
                {"ЕСЛИБОЛЬШЕ", "IfMore"},
                {"IFEQUAL", "IfEqual"},
                {"ЕСЛИРАВНО", "IfEqual"},
                {"OKATO", "TaxPayerOkato"},
                {"DOCUMENTDATA", "DocumentData"},
                {"NVL", "Nvl"},
                {"IFEMPTY", "IfEmpty"},
                {"ЕСЛИПУСТО", "IfEmpty"},
                {"CheckOKATO", "CheckOkato"},
                {"CHECKOKATO", "CheckOkato"},
                {"MESS", "MessageText"},
                {"PERCENT", "Percent"},
                {"ПРОЦЕНТ", "Percent"},
                {"CHECKSUMMA", "BredSivojKobili"},
                {"CheckSumma", "BredSivojKobili"},
                {"SUBTRACT", "Subtract"},
                {"РАЗНОСТЬ", "Subtract"},
                {"EQUAL", "Equal"},
                {"РАВНО", "Equal"},
                {"SUM", "Summa"},
                {"СУММА", "Summa"},
                {"ROUND", "Round"},
                {"ОКР", "Round"},
                {"LISTSUM", "ListSum"},
                {"LISTNOTEMPTY", "ListNotEmpty"},
                {"LISTCREATE", "ListCreate"},
                {"LISTCREATE2", "ListCreate2"},
                {"LISTCREATE3", "ListCreate3"},
                {"MULTIPLY", "Multiply"},
                {"ПРОИЗВЕД", "Multiply"},
                {"MAX", "Max"},
                {"МАКС", "Max"},
                {"LISTJOIN", "ListJoin"},
                {"DEVIDE", "Divide"},
                {"ДЕЛИТЬ", "Divide"},
                {"TOTAL", "Total"},
                {"ИТОГО", "Total"},
                {"ABS", "Abs"},
                {"АБС", "Abs"},
                {"OFKEY", "OfKey"},
                {"IFEXISTROW", "IfExistRow"},
                {"CHECKKBK", "CheckKbk"},
                {"ПРОВЕРКАКБК", "CheckKbk"},
                {"DELIVERY", "Delivery"},
                {"ПРЕДСТАВЛЕН", "Delivery"},
                {"DATEROUND", "DateRound"},
                {"ОКРДАТА", "DateRound"},
                {"DATEADD", "DateAdd"},
                {"ДАТА+", "DateAdd"},
                {"SETVARIABLE", "SetVariable"},
                {"CHECKBYDICT", "CheckByDict"},
                {"IFBRANCH", "IfBranch"},
                {"QUARTERNUMBER", "QuarterNumber"},
                {"НОМЕРКВАРТАЛА", "QuarterNumber"},
                {"IFEXISTDOC", "IfExistDoc"},
                {"FORDOC", "ForDoc"},
                {"LISTCOUNT", "ListCount"},
                {"LISTUNIQUE", "ListUnique"},
                {"LISTUNIQUE2", "ListUnique"},
                {"TAXVARIANT", "ReportType"},
                {"KBK", "GetKbkByCode"},
                {"КБК", "GetKbkByCode"},
                {"LISTKBK", "GetKbkByCode"},
                {"LISTSELECT", "ListSelect"},
                {"IFEXISTTABLE", "IfExistTable"},
                {"ЕСЛИЕСТЬТАБЛИЦА", "IfExistTable"},
                {"INT", "Int"},
                {"ЦЕЛОЕ", "Int"},
                {"VALIDATE", "Validate"},
                {"ПРОВЕРКА", "Validate"},
                {"INN", "Inn"},
                {"ИНН", "Inn"},
                {"КПП", "Kpp"},
                {"KPP", "Kpp"},
                {"MONTHNUMBER", "MonthNumber"},
                {"НОМЕРМЕСЯЦА", "MonthNumber"},
                {"ISQUARTER", "IsQuarter"},
                {"ЕСЛИКВАРТАЛ", "IsQuarter"},
                {"SETKEY", "SetKey"},
                {"LISTEQUAL", "ListEqual"},
                {"IFEXISTPREV", "IfExistPrev"},
                {"ЕСЛИЕСТЬПРЕД", "IfExistPrev"},
                {"MIN", "Min"},
                {"МИН", "Min"},
                {"FREEPART", "FreePart"},
                {"LISTEMPTY", "ListEmpty"},
                {"DOCKEY", "DocKey"},
                {"CELLPREV", "CellPrev"},
                {"LISTSELECTROWS", "ListSelectRows"},
                {"SHARE", "Share"},
                {"ЧАСТЬ", "Share"},
                {"LISTBYVALUES", "ListByValue"},
                {"BLANK", "CurrentBlank"},
                {"TEMPLATEID", "CurrentBlank"},
                {"IMNS", "CurrentTaxInsp"},
                {"UTOCH", "UpdDocNum"},
                {"SHARE2", "Share2"},
                {"SETDYNAMICTBL", "SetDynamicTbl"},
                {"LISTSETKEYS", "SetDynamicTbl"},
                {"SETDYNAMICROW", "SetDynamicRow"},
                {"DYNAMICNUMBER", "DynamicNumber"},
                {"DYNAMICVALUE", "DynamicValue"},
                {"ЗНАЧЕНИЕСТРОКИ", "DynamicValue"},
                {"LENGTH", "Length"},
                {"DATEINT", "DateInt"},
                {"SUBSTR", "SubStr"},
                {"IFB2", "IsB2"},
                {"LFT", "StartWitch"},
                {"TOKEN1", "GetWord"},
                {"VULGARFRACTION", "VulgarFraction"},
                {"STAVKATN", "StavkaTN"},
                {"CONCAT", "Concat"},
                {"GUID", "NewGuid"},
                {"DICTNAME", "GetDictName"},
                {"LOWER", "Lower"},
                {"LISTDATA", "ListData"},
                {"TAXDATA", "TaxData"},
                {"LISTDICT", "ListDict"},
                {"IFSPONSOR", "IfSponsor"},
                {"IFEQUALSTR", "IfEqualStr"},
                {"ISINOE", "IsInoe"},
                {"NAMESUBMONTH", "NamePeriod"},
                {"LISTCONVERSION", "ListConversion"},
                {"MOD", "Mod"},
                {"ОСТАТОК", "Mod"},
                {"DECODE", "Decode"},
                {"DATETIME", "DateTimeLoc"},
                {"TODATE", "ToDateLoc"},
                {"UNIQUEVALUEINROW", "UniqueValueCol"},
                {"DATESTR", "DateStr"},
                {"TRIMSTR", "TrimStr"},
                {"RGHT", "RigthStr"},
                {"DYNAMICCOUNT", "DynamicCount"},
                {"ЧИСЛОСТРОК", "DynamicCount"},
                {"CHECKTAXPAYERDATA", "CheckTaxpayerData"},
                {"FROMUTOCH", "FromUtoch"},
                {"IFB2N", "IsB2N"},
                {"FROMPREVINSTANCE", "FromPrevInstance"},
                {"LISTSORT", "ListSort"},
                {"IFCYRILLIC", "IfCyrillic"},
                {"TABLECOMPUTOCH", "TableCompUtoch"},
                {"CLEARVALUES", "ClearValues"},
                {"TRANSLIT_RU_ENG", "Translit_RU_ENG"},
                {"REFRESHVIEW", "RefreshView"},
                {"UPPER", "Upper"},
                {"TAXPAYERNAMEUNIQUE", "AlcoholicName"},
                {"ADDRESSALCOHOLCHECK", "AlcoholicAddressCheck"},
                {"SETKEYDYNAMIC", "SetKeyDynamic"},
                {"IFQUESTION", "IfQuestion"},
                {"COPYVALUES", "CopyValues"},
                {"FROMPREVPCB", "FromPrevPCB"},
                {"IFEXISTPREVPCB", "IfExistPrevPCB"},
                {"FROMPCB", "FromPCB"},
                {"IFLATIN", "IfLatin"},
                {"IFCORRECTINN", "IfCorrectINN"},
                {"IFCORRECTKPP", "IfCorrectKPP"},
                {"FINDSTR", "FindStr"},
                {"DYNAMICMAX", "DynamicMax"},
                {"DATEDIFF", "DateDiff"},
                {"DOCUMENTEDIZM", "DocumentEdIzm"},
                {"IFEMPTYVALUES", "IfEmptyValues"},
                {"COPYUTOCH", "CopyUtoch"},
                {"CHECKPATTERN", "CheckPattern"},
                {"COUNTRYDATA", "CountryData"},
                {"LISTDOCS", "ListDocs"},
                {"SETDOCCOMMENT", "setDocComment"},
                {"REPL", "Repl"},
                {"CHECKTIN", "CheckTin"},
                {"SCLONFIO", "SclonFIO"},
                {"LISTCOMPARE", "ListCompare"},
                {"ROSSTATPERIODCODE", "RosStatPeriodCod"},
                {"CONCATPATTERN", "ConcatPattern"},
                {"CHR", "Chr"},
                {"CHECKEMAIL", "CheckEmail"},
                {"SORTDYNAMIC", "SortDynamic"},
                {"LISTOFRLICENSES", "ListOfrLicenses"},
                {"OFFICIALSDATA", "OfficialsData"},
                {"OFFICIALBOSSID", "OfficialBossID"},
                {"DOCUMENTINSTANCE", "DocumentInstance"},
                {"CHECKRANGE", "CheckRange"},
                {"IFB2VEB", "IfB2Veb"},
                {"IFCORRECTACCOUNT", "IfCorrectAccount"},
                {"CHECKSNILS", "CheckSNILS"},
                {"ISENABLE", "IsEnable"},
                {"FOCUSDATA", "FocusData"},
                {"ШТРАФ119", "Fine119"},
                {"AVANSKILLOP", "AvansKillOp"},
                {"DOCPHASE", "DocPhase"},
                {"ACCEPT", "Accept"},
                {"TP", "Tp"},
                {"НП", "Tp"},
                {"PAYMENTCHECKCODE", "PaymentCheckCode"},
            };

        //Некэшируемые функции
        private static readonly List<string> ListOfFunctionsNonCash = new List<string>
            {
                "DYNAMICNUMBER",
                "EQUAL",
                "GUID",
                "SCLONFIO"
            };

        //Функции, возвращающие списки
        private static readonly List<string> ListOfFunctionsList = new List<string>
            {
                "LISTCREATE",
                "LISTCREATE2",
                "LISTCREATE3",
                "LISTSORT",
                "LISTCONVERSION",
                "LISTBYVALUE",
                "LISTSELECTROWS",
                "LISTUNIQUE",
                "LISTNOTEMPTY",
                "LISTJOIN",
                "LISTEQUAL",
                "LISTOFRLICENSES",
                "LISTDOCS"
            };
    }
}
