/*
 * A container that builds its page content lazily, on the first OnActivated, from the catalogue
 * entry named by the node's "content" attribute. The properties set on the container are copied
 * into the content only at that moment, so later changes to them do not reach it. Later
 * activations and deactivations are passed on to the content once it exists.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Module.Interface.Pfr;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    /// <summary>A "custom_box" of a PFR part: hosts the page named by the box node's "content" attribute.</summary>
    public class PfrCustomBoxControl : DevExpress.XtraEditors.XtraUserControl, IPfrCustomBoxControl
    {
        private ICustomPageContentControl fContent;

        public Guid DocId { get; set; }
        public XElement XmlNode { get; set; }
        public string Code { get; set; }
        public string PageCode { get; set; }
        public IFormDocument2 DocEditor { get; set; }
        public bool ReadOnly { get; set; }

        public void OnActivated()
        {
            if (fContent == null)
            {
                fContent = CustomPageContentCatalogue.CreateContentControl(this, XmlTools.StringAttribute(XmlNode, "content", ""), XmlNode);
                // If the catalogue returns nothing, the box stays empty, and the next OnActivated
                // tries again because fContent is still null.
                if (fContent == null) return;
                fContent.Code = Code;
                fContent.PageCode = PageCode;
                fContent.XmlNode = XmlNode;
                fContent.ReadOnly = ReadOnly;
                fContent.DocEditor = DocEditor;
                fContent.DocId = DocId;
                // The content must also be a Control, or this cast throws InvalidCastException.
                var ctl = (Control)fContent;
                ctl.Dock = DockStyle.Fill;
                Controls.Add(ctl);
            }
            fContent.OnActivated();
        }

        public void OnDeactivated()
        {
            // Deactivating before the first successful activation does nothing.
            fContent?.OnDeactivated();
        }
    }
}
