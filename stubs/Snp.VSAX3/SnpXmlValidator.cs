// Stand-in for Snp.VSAX3 (XML validator): XSD validation through the framework (System.Xml.Schema); Schematron
// rules are not checked, so every validating type runs the XSD check alone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Snp.VSAX3.Contract.Xml.Schema
{
    public enum EValidateType { Xsd, Audit, IgnoreSchematron, IgnoreXSDandSchematron }

    public interface IVError
    {
        string Message { get; }
        int LineNumber { get; }
        int LinePosition { get; }
        string XPath { get; }
        string Value { get; }
        string CriticalCode { get; }
    }

    public interface IVResult
    {
        IList<IVError> Errors { get; }
    }

    public class SnpXmlValidatorSettings
    {
        public XmlReaderSettings Settings { get; set; }
        public EValidateType ValidatingType { get; set; }
        public ushort ErrorsLimit { get; set; }
    }

    public class SnpXmlValidator
    {
        private sealed class VError : IVError
        {
            public string Message { get; set; }
            public int LineNumber { get; set; }
            public int LinePosition { get; set; }
            public string XPath { get; set; }
            public string Value { get; set; }
            public string CriticalCode { get; set; }
        }

        private sealed class VResult : IVResult
        {
            public IList<IVError> Errors { get; } = new List<IVError>();
        }

        private readonly SnpXmlValidatorSettings _settings;

        public SnpXmlValidator(SnpXmlValidatorSettings settings) { _settings = settings; }

        // Loads the file (a malformed one throws XmlException) and checks it against the settings' schemas, whatever
        // the validating type; errors are collected up to ErrorsLimit.
        public IVResult Validate(Uri uri)
        {
            var result = new VResult();
            var doc = XDocument.Load(uri.IsFile ? uri.LocalPath : uri.AbsoluteUri, LoadOptions.SetLineInfo);
            var schemas = _settings.Settings != null ? _settings.Settings.Schemas : null;
            if (schemas == null || schemas.Count == 0) return result;
            doc.Validate(schemas, (s, e) =>
            {
                if (_settings.ErrorsLimit > 0 && result.Errors.Count >= _settings.ErrorsLimit) return;
                var attribute = s as XAttribute;
                var element = attribute != null ? attribute.Parent : s as XElement;
                var line = s as IXmlLineInfo;
                result.Errors.Add(new VError
                {
                    Message = e.Message,
                    LineNumber = line != null && line.HasLineInfo() ? line.LineNumber : 0,
                    LinePosition = line != null && line.HasLineInfo() ? line.LinePosition : 0,
                    XPath = element == null ? null : "/" + string.Join("/", element.AncestorsAndSelf().Reverse().Select(x => x.Name.LocalName))
                        + (attribute != null ? "/@" + attribute.Name.LocalName : ""),
                    Value = attribute != null ? attribute.Value : element != null && !element.HasElements ? element.Value : null,
                });
            });
            return result;
        }
    }
}
