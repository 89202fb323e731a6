using System;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument
    {
        /// <summary>Forms whose Excel import is allowed by their own licence check (see checLicence_*).</summary>
        private static readonly HashSet<int> _uoksForms = new HashSet<int> { 784, 1052 };
        private static readonly HashSet<int> _vatForms = new HashSet<int> { 597, 598, 801, 802, 803, 1042, 1043, 1083, 1084, 1085, 1086, 1087, 1088, 1089 };
        private static readonly HashSet<int> _InoProfitForms = new HashSet<int> { 989, 990, 1077, 1078 };
        private static readonly HashSet<int> _OfrForms = new HashSet<int> { 716, 739, 777 };

        /// <summary>Forms whose export to an Excel template has its own menu caption.</summary>
        private static readonly HashSet<int> cExportExtraForms = new HashSet<int> { 716, 739, 777, 844 };

        /// <summary>Export of a form's data into its Excel template.</summary>
        private static readonly Dictionary<int, Action<ExcelRepParams>> dictExportToExcelPatterns = new Dictionary<int, Action<ExcelRepParams>>
        {
            { 844, showReportKND1151053 }, { 989, showReport1151056_2023 }, { 990, showReport1151056_2023_BigData },
            { 1077, showReport1151056_2025 }, { 1078, showReport1151056_2025_BigData },
            { 716, showReportCRS_06_2023 }, { 777, showReportCRS_06_2025 }, { 739, showReportFATCA }
        };

        private static Dictionary<int, Func<ExcelRepParams, bool?>> _importExcelTemplate;

        /// <summary>Makes the names of the menu items this window adds unique.</summary>
        private static int fUniqueNumbersCounter;
    }

    public static class FormDocumentBindingExtensions
    {
        /// <summary>Sets a value without marking the cell edited; enableLogic false leaves the recalculation out.</summary>
        public static B2KeyBinding SetValue(this B2KeyBindingContainer container, string key, string val, bool notifyOnControl, bool logErrorIfNotExist,
            bool enableLogic, bool useCrlFlagLayout, bool notifyOnBigData, bool checkReadonlyKey, bool notifyOnComboBox)
        {
            return container.SetValue(key, val, all: notifyOnControl, markEdited: false, isNotReCalc: !enableLogic, needRecalc: enableLogic);
        }

        /// <summary>Normalizes the report's grids; the second flag has no counterpart in the report binding.</summary>
        public static void Normalized(this IB2Binding binding, bool isFull, bool unused)
        {
            (binding as B2ReportBinding)?.Normalized(isFull);
        }
    }
}

namespace DrasaVex.Client.Main.Controller.Crs
{
    public static class CrsSymbolExtensions
    {
        public static bool IsCyrSymbol(this string line) => Calculate.BaseFunctions.B2BaseFunctions.IsCyrSymbol(line);
        public static bool IsLatSymbol(this string line) => Calculate.BaseFunctions.B2BaseFunctions.IsLatSymbol(line);
    }
}
