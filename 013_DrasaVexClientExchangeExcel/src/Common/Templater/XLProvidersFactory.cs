/*
 * Abstract base for classes that fill a name-keyed dictionary of row providers and carry a file
 * name.
 */
using System;
using DS = DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using X = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using Microsoft.Practices.ObjectBuilder2;
using System.Collections.Generic;
using EM = DocumentFormat.OpenXml.Math;
using A_Office = DocumentFormat.OpenXml.Office.Drawing;
using X_Vml = DocumentFormat.OpenXml.Vml.Spreadsheet;
using NLog;

namespace DrasaVex.Client.Exchange.Excel.Common.Templater
{
    public abstract class XLProvidersFactory
    {
        private string _fileName;
        public string fileName { set { _fileName = value; } get { return _fileName; } }

        private Dictionary<string, XLRowsProvider> _providers;
        /// <summary>
        /// Created on first access, so createProviders can add entries even though it runs from the
        /// base constructor.
        /// </summary>
        protected Dictionary<string, XLRowsProvider> providers { get { if (null == _providers) _providers = new Dictionary<string, XLRowsProvider>(); return _providers; } }
        protected abstract void createProviders();
        public XLProvidersFactory()
        {
            // This virtual call runs before the derived constructor body, so overrides can rely
            // only on field initializers and base members.
            createProviders();
        }
    }
}
