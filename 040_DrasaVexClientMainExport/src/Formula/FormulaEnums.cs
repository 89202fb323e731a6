/*
 * Declares four internal enumerations for formula handling: dialect, parsed item kind, macros mode
 * and value type. Each begins with a member at zero, so uninitialized fields take Generic, None,
 * Export or Empty.
 */
using System;

namespace DrasaVex.Client.Main.Export.Formula
{
    internal enum FormulaDialect
    {
        Generic,
        ReportCalculator,
        ExportEngine
    }

    internal enum FormulaItemType
    {
        None,
        String,
        StringLiteral,
        NumberLiteral,
        CellKey,
        Function,
        Identifier,
        Macros,
        Variable,
        ArrayItem
    }

    internal enum FormulaMacrosMode
    {
        Export,
        Import,
        Calculator
    }

    internal enum FormulaValueType
    {
        Empty,
        String,
        Int,
        Decimal,
        Date,
        List,
        CellKey
    }
}
