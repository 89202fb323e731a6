/*
 * Holds a template key, an Excel sheet name and an untyped sheet object as properties.
 */
using System;

namespace DrasaVex.Client.Main.Common.ExcelExchange
    {
    public class ExcelSheetTemplateBind
        {
        public String KeyTemplate { get; set; }

        public String ExcelSheetName { get; set; }

        public Object xlSheet { get; set; }

        }
    }
