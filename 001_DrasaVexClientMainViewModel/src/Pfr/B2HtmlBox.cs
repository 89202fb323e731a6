/*
 * Parameter carriers and control models for additional report parts. The five *Params classes
 * bundle identifiers (document id, code, page code, volume code, sub-document type) with an
 * untyped binding for building a part, and the matching B2* classes are IB2Control nodes holding
 * the same data in a control tree. Each control's constructor sets Type to its own ControlTypeEnum
 * value and makes the control visible. Controls and Parent stay null until the caller assigns
 * them.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.Pfr
{
    /// <summary>
    /// Carries the owning document id, code and page code of an HTML box, together with the XML
    /// text node that B2HtmlBox.TextNode also holds.
    /// </summary>
    public class HtmlBoxParams : IB2AdditionalPartParams
    {
        public System.Guid DocId;
        public string Code;
        public string PageCode;

        public XElement TextNode;

        /// <summary>
        /// PartBinding is typed as object, so callers must cast it back to whatever they stored.
        /// </summary>
        public object PartBinding;
    }

    /// <summary>
    /// Same shape as HtmlBoxParams but hands over an XmlNode, matching B2PfrCustomBox.XmlNode.
    /// </summary>
    public class PfrCustomBoxParams : IB2AdditionalPartParams
    {
        public System.Guid DocId;
        public string Code;
        public string PageCode;

        public XElement XmlNode;

        public object PartBinding;
    }

    /// <summary>
    /// Identifies a volume within a page; matches the VolumeCode of B2PfrVolume.
    /// </summary>
    public class PfrVolumeParams : IB2AdditionalPartParams
    {
        public System.Guid DocId;
        public string Code;
        public string PageCode;
        public string VolumeCode;

        public object PartBinding;
    }

    /// <summary>
    /// Extends the volume parameters with a numeric SubDocType, matching B2PfrSingleSubdoc.
    /// </summary>
    public class PfrSingleSubdocParams : IB2AdditionalPartParams
    {
        public System.Guid DocId;
        public string Code;
        public string PageCode;
        public string VolumeCode;
        public int SubDocType;

        public object PartBinding;
    }

    /// <summary>
    /// Minimal parameters for a whole part: only the document id, code and binding.
    /// </summary>
    public class PfrPartParams : IB2AdditionalPartParams
    {
        public System.Guid DocId;
        public string Code;

        public object PartBinding;
    }


    /// <summary>
    /// Control model for an HTML box. Type has a public setter, so the value the constructor
    /// assigns can later be overwritten.
    /// </summary>
    [System.Serializable]
    public class B2HtmlBox : IB2Control
    {
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string Code { get; set; }

        public IB2Control Parent { get; set; }

        #region Additional parameters

        public XElement TextNode { get; set; }

        #endregion

        public B2HtmlBox()
        {
            // Type and IsVisible are the only properties given values here; IsReadOnly, IsDeleted
            // and IsNew start false, and Height and Width start at 0.
            Type = ControlTypeEnum.HtmlBox;
            IsVisible = true;
        }
    }

    /// <summary>
    /// Control model for a custom box backed by an XML node; it has the same common properties as
    /// B2HtmlBox, with XmlNode in place of TextNode.
    /// </summary>
    [System.Serializable]
    public class B2PfrCustomBox : IB2Control
    {
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string Code { get; set; }

        public IB2Control Parent { get; set; }

        #region Additional parameters

        public XElement XmlNode { get; set; }

        #endregion

        public B2PfrCustomBox()
        {
            Type = ControlTypeEnum.PfrCustomBox;
            IsVisible = true;
        }
    }

    /// <summary>
    /// Control model for a volume; besides the common properties it keeps VolumeCode, PartName and
    /// PartHint.
    /// </summary>
    [System.Serializable]
    public class B2PfrVolume : IB2Control
    {
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        #region Additional parameters

        public string VolumeCode { get; set; }

        public string PartName { get; set; }

        public string PartHint { get; set; }

        public string Code { get; set; }

        #endregion

        public B2PfrVolume()
        {
            Type = ControlTypeEnum.PfrVolume;
            IsVisible = true;
        }
    }

    /// <summary>
    /// Control model for a single sub-document; it is like B2PfrVolume with an added integer
    /// SubDocType.
    /// </summary>
    [System.Serializable]
    public class B2PfrSingleSubdoc : IB2Control
    {
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        #region Additional parameters

        public string VolumeCode { get; set; }

        public int SubDocType { get; set; }
        public string PartName { get; set; }

        public string PartHint { get; set; }

        public string Code { get; set; }

        #endregion

        public B2PfrSingleSubdoc()
        {
            Type = ControlTypeEnum.PfrSingleSubdoc;
            IsVisible = true;
        }
    }


    /// <summary>
    /// Report part model for the Pfr engine. It is both a control and an IB2ReportPart, its
    /// PartType is fixed to PartEngineType.Pfr, and its DocId is kept as a string, unlike the Guid
    /// DocId of the parameter classes.
    /// </summary>
    [System.Serializable]
    public class B2ReportPfrPart : IB2Control, IB2ReportPart
    {
        #region Implementation of IB2Control

        public string Id { get; set; }


        public string Caption { get; set; }

        public string OriginCaption
        {
            // Computed on every read from the current Caption by B2ReportPart.origCaption, so it
            // follows later Caption changes.
            get { return B2ReportPart.origCaption(Caption); }
        }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Tooltip { get; set; }


        public string ReportId { get; set; }

        public string ReportPartId { get; set; }


        public string KeyTemplate
        {
            // Read-only alias of ReportPartId; setting ReportPartId changes it.
            get { return ReportPartId; }
        }

        public IB2Control Parent { get; set; }

        #endregion

        #region Additional parameters

        public string DocId { get; set; }

        public string BdNum { get; set; }

        #endregion

        #region Implementation of IB2ContainerControl

        public List<IB2Control> Controls { get; set; }

        #endregion

        #region Implementation of IB2ReportPart

        public int PartId { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        #endregion

        #region Implementation of IB2FormElement

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        #endregion

        #region Implementation of IB2ReportPart

        public string Code { get; set; }

        public PartEngineType PartType
        {
            get { return PartEngineType.Pfr; }
        }

        #endregion

        #region Constructor

        public B2ReportPfrPart()
        {
            // IsNew and IsDeleted are set to false explicitly, which matches their default values.
            IsVisible = true;
            IsNew = false;
            IsDeleted = false;
            Type = ControlTypeEnum.ReportPfrPart;
        }

        #endregion
    }
}
