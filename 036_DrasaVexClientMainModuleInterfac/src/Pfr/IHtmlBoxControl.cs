/*
 * Declares a control tied to one document through DocId, an XML TextNode, Code and PageCode
 * strings, an IFormDocument2 editor and a ReadOnly flag. OnActivated and OnDeactivated are its
 * activation hooks.
 */
using System;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Module.Interface.Pfr
{
    public interface IHtmlBoxControl
    {
        Guid DocId { get; set; }
        XElement TextNode { get; set; }
        string Code { get; set; }
        string PageCode { get; set; }

        IFormDocument2 DocEditor { get; set; }
        bool ReadOnly { get; set; }

        void OnActivated();
        void OnDeactivated();
    }
}
