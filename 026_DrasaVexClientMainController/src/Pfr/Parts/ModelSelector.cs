/*
 * Turns a template XML node into a B2ReportPfrPart tab filled with box controls.
 * BuildPartFromTemplateNode reads the part's attributes, then sends each child "box" element by
 * its type attribute to one of four parsers. Each parser checks its required attributes and
 * returns null to have the box skipped. Every box takes the part's Id as its ReportPartId, the
 * part as Parent and the read-only flag from the ReportParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Controller.Pfr.Parts
{
    public class ModelSelector
    {
        /// <summary>
        /// The part's Id and ReportPartId share one new GUID. PartId is read from aRp by the part's
        /// code, and the read-only state, database name and document id are copied from aRp.
        /// </summary>
        public static B2ReportPfrPart BuildPartFromTemplateNode(ReportParams aRp, XElement aNode)
        {
            string reportPartId = Guid.NewGuid().ToString();
            // Missing attributes fall back to an empty code, a fixed default tab name and an empty
            // hint.
            string lCode = XmlTools.StringAttribute(aNode, "code", "");
            string lPartName = XmlTools.StringAttribute(aNode, "partName", "Вкладка без имени");
            string lPartHint = XmlTools.StringAttribute(aNode, "partHint", "");
            var lRes=new B2ReportPfrPart
            {
                ReportId = aRp.ReportId,
                Caption = lPartName,
                Code = lCode,
                Controls = new List<IB2Control>(),
                Id = reportPartId,
                IsVisible = true,
                PartId = aRp[lCode],
                ReportPartId = reportPartId,
                Tooltip = lPartHint,
                IsReadOnly = aRp.Readonly,
                BdNum = aRp.DbName,
                DocId = aRp.DocId
            };
            // Only direct children are read, in document order. Elements not named "box", boxes
            // with an unknown or missing type, and boxes whose parser returns null are skipped, so
            // Controls keeps the order of the accepted boxes.
            foreach (XElement lBoxNode in aNode.Elements())
            {
                IB2Control lBox = null;
                if (lBoxNode.Name == "box")
                {
                    switch (Stuff.Denull(XmlTools.StringAttribute(lBoxNode, "type", "")))
                    {
                        case "subdocs_list":
                            lBox = ParseSubDocsList(lRes, aRp, lBoxNode);
                            break;
                        case "single_subdoc":
                            lBox = ParseSingleSubdoc(lRes, aRp, lBoxNode);
                            break;
                        case "html_box":
                            lBox = ParseHtmlBox(lRes, aRp, lBoxNode);
                            break;
                        case "custom_box":
                            lBox = ParsePfrCustomBox(lRes, aRp, lBoxNode);
                            break;
                    }
                    if (lBox != null)
                    {
                        lRes.Controls.Add(lBox);
                        // Go on to the next child, so every valid box in a part is added.
                        continue;
                    }
                }
            }
            return lRes;
        }

        /// <summary>
        /// A subdocument-list box needs a code. volume_code defaults to "main" when it is absent,
        /// and an empty value rejects the box. Caption, part name, hint and tooltip are left empty.
        /// </summary>
        private static IB2Control ParseSubDocsList(B2ReportPfrPart aParentPart, ReportParams aRp, XElement aNode)
        {
            string lCode = XmlTools.StringAttribute(aNode, "code", "");
            string lVolCode = XmlTools.StringAttribute(aNode, "volume_code", "main");
            if (lCode.IsNullOrEmpty())
            {
                return null;
            }
            if (lVolCode.IsNullOrEmpty())
            {
                return null;
            }
            var lRes = new B2PfrVolume
            {
                ReportPartId = aParentPart.Id,
                Tooltip = "",
                ReportId = aRp.ReportId,
                Caption = "",
                VolumeCode = lVolCode,
                PartName = "",
                PartHint = "",
                Id = Guid.NewGuid().ToString(),
                Code = lCode,
                IsVisible = true,
                Parent = aParentPart,

                IsReadOnly = aRp.Readonly,
            };
            return lRes;
        }

        private static IB2Control ParseSingleSubdoc(B2ReportPfrPart aParentPart, ReportParams aRp, XElement aNode)
        {
            string lCode = XmlTools.StringAttribute(aNode, "code", "");
            string lVolCode = XmlTools.StringAttribute(aNode, "volume_code", "main");
            // subdoc_type defaults to 0 when it is absent, and the check below rejects that along
            // with any negative value. Only a positive type yields a box.
            int lSubDocType = XmlTools.IntAttribute(aNode, "subdoc_type", 0);
            if (lCode.IsNullOrEmpty())
            {
                return null;
            }
            if (lVolCode.IsNullOrEmpty())
            {
                return null;
            }
            if(lSubDocType <= 0)
            {
                return null;
            }
            var lRes = new B2PfrSingleSubdoc
            {
                ReportPartId = aParentPart.Id,
                Tooltip = "",
                ReportId = aRp.ReportId,
                Caption = "",
                VolumeCode = lVolCode,
                SubDocType = lSubDocType,
                PartName = "",
                PartHint = "",
                Id = Guid.NewGuid().ToString(),
                Code = lCode,
                IsVisible = true,
                Parent = aParentPart,
                IsReadOnly = aRp.Readonly,
            };
            return lRes;
        }

        private static IB2Control ParseHtmlBox(B2ReportPfrPart aParentPart, ReportParams aRp, XElement aNode)
        {
            string lCode = XmlTools.StringAttribute(aNode, "code", "");
            string lTextRef = XmlTools.StringAttribute(aNode, "text_ref", "");
            if (lCode.IsNullOrEmpty())
            {
                return null;
            }
            if (lTextRef.IsNullOrEmpty())
            {
                return null;
            }
            // The text block is searched from the root of the whole document, not from this node.
            // The match is the first text_blocks/text_block under the root whose id equals
            // text_ref. A box whose reference matches no block is dropped.
            XElement lHtmlNode = aNode.Document.Root.XPathSelectElements("text_blocks/text_block").FirstOrDefault(x => XmlTools.StringAttribute(x, "id", "") == lTextRef);
            if(lHtmlNode == null)
            {
                return null;
            }
            var lRes = new B2HtmlBox
            {
                ReportPartId = aParentPart.Id,
                Tooltip = "",
                ReportId = aRp.ReportId,
                Caption = "",
                TextNode = lHtmlNode,
                Id = Guid.NewGuid().ToString(),
                Code = lCode,
                IsVisible = true,
                Parent = aParentPart,
                IsReadOnly = aRp.Readonly,
            };
            return lRes;
        }

        /// <summary>
        /// A custom box needs only a code. The whole box element is kept in XmlNode, so its other
        /// attributes and children stay available on the control.
        /// </summary>
        private static IB2Control ParsePfrCustomBox(B2ReportPfrPart aParentPart, ReportParams aRp, XElement aNode)
        {
            string lCode = XmlTools.StringAttribute(aNode, "code", "");
            if (lCode.IsNullOrEmpty())
            {
                return null;
            }
            var lRes = new B2PfrCustomBox
            {
                ReportPartId = aParentPart.Id,
                Tooltip = "",
                ReportId = aRp.ReportId,
                Caption = "",
                XmlNode = aNode,
                Id = Guid.NewGuid().ToString(),
                Code = lCode,
                IsVisible = true,
                Parent = aParentPart,

                IsReadOnly = aRp.Readonly,
            };
            return lRes;
        }
    }
}
