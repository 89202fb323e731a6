using System;
using System.Xml;

namespace LicenceViewer
{
    /// <summary>
    /// The viewer's stylesheets in plain form: each class names its .xslt, embedded in the
    /// assembly under Xslt/, which Open reads for XslCompiledTransform.Load.
    /// </summary>
    public abstract class LicenceStylesheet
    {
        public static XmlReader Open(Type aSheet)
        {
            var stream = aSheet.Assembly.GetManifestResourceStream("LicenceViewer.Xslt." + aSheet.Name + ".xslt");
            if (stream == null)
                throw new ArgumentException("No stylesheet for " + aSheet.Name);
            return XmlReader.Create(stream);
        }
    }

    public class xsltB2N : LicenceStylesheet { }

    public class xsltEDO : LicenceStylesheet { }

    public class xsltDiadoc : LicenceStylesheet { }
}
