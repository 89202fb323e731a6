/*
 * Process-wide cache of parsed template objects keyed by code. The first request for a code builds
 * a B2NAddTemplate or a B2WMainTemplate according to fileType and stores it, and later requests
 * return the stored instance.
 */
using System.Collections.Generic;

using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2N;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W;

namespace DrasaVex.Client.Main.ViewModel.Parsing
{
    public static class XmlFileContainer
    {
        private static Dictionary<string, IB2XmlFileType> _files;

        static XmlFileContainer()
        {
            _files = new Dictionary<string, IB2XmlFileType>();
        }

        public static object GetOrFileParsing(XmlFileEnum fileType,
                                              string code)
        {
            IB2XmlFileType xmlFileType;

            // The lookup uses only code, so a later call with the same code but another fileType
            // gets the object cached by the first call.
            if (_files.TryGetValue(
                        code,
                        out xmlFileType))
            {
                return xmlFileType;
            }

            switch (fileType)
            {
                case XmlFileEnum.B2NAdd:
                    xmlFileType = new B2NAddTemplate(code);
                    break;
                case XmlFileEnum.B2WMain:
                    xmlFileType = new B2WMainTemplate(code);
                    break;
            }

            _files.Add(code,
                       xmlFileType);

            return xmlFileType;
        }
    }
}
