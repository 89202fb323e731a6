/*
 * Wraps one ИНН string in a SimpleString, which НПФЛ adds only when its ToString is non-empty.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;

    public class ИННФЛ : SimpleString 
    {
        public ИННФЛ(string иннФЛ)
            : base(иннФЛ)
        {
        }
    }
}
