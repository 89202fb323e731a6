/*
 * Defines the view-model objects for a standard report sheet and its companions. B2ReportPart can
 * deep-copy itself and strips a trailing brace block from captions. B2ReportPartGroup holds
 * grouped parts, B2ReportPartInfo is a light descriptor built either from an existing part or from
 * raw identifiers, and B2WizardStep is a plain control with a note. B2ReportPart also implements
 * IB2ReportPart, so it can be listed alongside parts of other engines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2ReportPart : IB2Control, IB2ReportPart
    {
        private string _reportPartGroupId;

        /// <summary>
        /// Returns the caption without a trailing {...} block. The input is trimmed, and null or
        /// empty becomes "". It is cut at the first '{' only when it ends with '}' and that '{' is
        /// after the first character. Examples: "Sheet{3}" gives "Sheet", "Sheet {3}" gives "Sheet
        /// " with the space kept, and "{3}" stays "{3}".
        /// </summary>
        public static string origCaption(string b2caption)
        {
            b2caption = string.IsNullOrEmpty(b2caption) ? string.Empty : b2caption.Trim();
            if (!b2caption.EndsWith("}")) return b2caption;
            var p = b2caption.IndexOf('{');
            return p > 0 ? b2caption.Substring(0, p) : b2caption;
        }

        #region Свойства
        public string                   Id { get; set; }
        public string                   Caption { get; set; }
        /// <summary>
        /// Computed on each read from Caption, so it always matches the current caption.
        /// </summary>
        public string                   OriginCaption{get{ return origCaption(Caption);}}
        public bool                     IsVisible { get; set; }
        public bool                     IsDeleted { get; set; }
        public bool                     IsNew { get; set; }
        public string                   KeyTemplate { get; set; }
        public string                   KeyCaption { get; set; }
        public string                   ParentReportPartId { get; set; }
        public int                      SheetNumber { get; set; }
        public string                   Tooltip { get; set; }
        public string                   ReportId { get; set; }
        public string                   ReportPartId { get; set; }
        public string ReportPartGroupId
        {
            get { return _reportPartGroupId; }
            set { _reportPartGroupId = value; }
        }
        public IB2Control               Parent { get; set; }
        public List<IB2Control>         Controls { get; set; }
        public int                      Height { get; set; }
        public int                      Width { get; set; }
        public bool                     IsReadOnly { get; set; }
        public bool                     IsCalculate { get; set; }

        /// <summary>
        /// Compares against the Guid.Empty string assigned in the constructor; any other value,
        /// including null, makes the part dynamic.
        /// </summary>
        public bool IsDynamic
        {
            get { return ReportPartGroupId != Guid.Empty.ToString(); }
        }

        public string PreviosCopy { get; set; }
        
        public ControlTypeEnum Type { get; set; }

        public bool                     IsReportPartGroup { get; set; }

        public bool                     IsNestedReportPart { get; set; }
        public string FormatMask      { get; set; }

        public int[] LayoutOrder { get; set; }

        /// <summary>
        /// int.MinValue means no turn; B2Report.IsTurnable treats any other value on a visible part
        /// as turnable.
        /// </summary>
        public int Turn { get; set; }
        public int ColsFixed { get; set; }

        /// <summary>
        /// Fixed, so code holding an IB2ReportPart can tell a standard part from a big-data one,
        /// which returns Big.
        /// </summary>
        public PartEngineType PartType { get { return PartEngineType.Std; } }

        public string                   CalcAfterAdd { get; set; }

        #endregion

        /// <summary>
        /// Defaults are visible, new, not deleted and sheet 0. The group id is the Guid.Empty
        /// string, so IsDynamic is false, and Turn holds the no-turn value. Controls is left null.
        /// </summary>
        public B2ReportPart()
        {
            IsVisible = true;
            IsNew = true;
            IsDeleted = false;
            SheetNumber = 0;
            ReportPartGroupId = Guid.Empty.ToString();
            Turn = int.MinValue;
        }

        /// <summary>
        /// Deep copy by a binary round trip through a MemoryStream. The whole object graph,
        /// including Parent and every control, is serialized and read back, so each reachable
        /// object must be [Serializable] or Serialize throws. The copy shares no references with
        /// the source.
        /// </summary>
        public B2ReportPart Clone()
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                // Rewinding is required because Deserialize reads from the current position, which
                // after Serialize is the end of the stream.
                ms.Position = 0;
                var deserializedPerson = (B2ReportPart)formatter.Deserialize(ms);
                ms.Close();
                return deserializedPerson;
            }
        }

        /// <summary>
        /// True when every control is a LayoutGroup, which also holds for an empty list since All
        /// is true on no elements, or when more than one control is visible. For example, one
        /// visible text control and one hidden one give false. Throws if Controls is null.
        /// </summary>
        public bool IsComplexContent()
        {

            var res = Controls.All(c=>c.Type == ControlTypeEnum.LayoutGroup) ||
                Controls.Count(c=>c.IsVisible) > 1
                ;
            return res;
        }
    }
    
    /// <summary>
    /// Container for grouped parts; unlike B2ReportPart it sets no defaults, so its lists start
    /// null and its flags start false.
    /// </summary>
    [Serializable]
    public class B2ReportPartGroup : IB2Control
    {
        #region   Свойства
        public string                       Id              { get; set; }
        public bool                         IsVisible       { get; set; }
        public bool                         IsDeleted       { get; set; }
        public bool                         IsNew           { get; set; }
        public string                       Caption         { get; set; }
        public List<IB2Control>             Controls        { get; set; }
        public int                          Height          { get; set; }
        public int                          Width           { get; set; }
        public bool                         IsReadOnly      { get; set; }
        public bool                         IsCalculate     { get; set; }
        public ControlTypeEnum              Type            { get; set; }
        public string                       KeyCaption      { get; set; }
        public string                       Tooltip         { get; set; }
        public string                       ReportId        { get; set; }
        public string                       ReportPartId    { get; set; }
        public IB2Control                   Parent          { get; set; }
        public B2ReportPartGroupInfo        DynamicReportPartGroup    { get; set; }
        public int[] LayoutOrder { get; set; }

        public string                       RelationPart    { get; set; }

        public string CalcAfterAdd { get; set; }

        public string NoAdding { get; set; }
        #endregion
    }

    /// <summary>
    /// Describes a part by caption, report, group, index and key. Id and ReportPartId throw on any
    /// access, so the descriptor is identified by ReportPartKey and ReportPartIndex instead.
    /// </summary>
    public class B2ReportPartInfo : IB2Control
    {
        #region Свойства
        public bool                 IsNew           { get; set; }
        public string               Caption         { get; set; }
        public List<IB2Control>     Controls        { get; set; }
        public int                  Height          { get; set; }
        public int                  Width           { get; set; }
        public bool                 IsReadOnly      { get; set; }
        public ControlTypeEnum      Type            { get; private set; }
        public string               Tooltip         { get; set; }
        public string               ReportId        { get; set; }
        public IB2Control           Parent          { get; set; }
        public bool                 IsVisible       { get; set; }
        public bool                 IsDeleted       { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Id
        {
            get { throw new NotSupportedException("Данное свойство не используется"); }
            set { throw new NotSupportedException("Данное свойство не используется"); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ReportPartId
        {
            get { throw new NotSupportedException("Данное свойство не используется"); }
            set { throw new NotSupportedException("Данное свойство не используется"); }
        }

        public B2ReportPart ReportPart { get; set; }

        public string ReportPartKey { get; set; }

        public string ReportPartGroupId { get; set; }

        public int ReportPartIndex { get; set; }
        #endregion

        /// <summary>
        /// Copies identity from an existing part: SheetNumber becomes ReportPartIndex and
        /// KeyTemplate becomes ReportPartKey. ReportPartGroupId stays null here, and a null
        /// reportPart throws.
        /// </summary>
        public B2ReportPartInfo(IB2Control parent, B2ReportPart reportPart)
        {
            IsNew = true;
            IsVisible = true;
            Caption = reportPart.Caption;
            Parent = parent;
            ReportPart = reportPart;
            ReportId = reportPart.ReportId;
            ReportPartIndex = reportPart.SheetNumber;
            ReportPartKey = reportPart.KeyTemplate;
        }

        /// <summary>
        /// Builds the descriptor from raw values without a part object, so ReportPart stays null
        /// and callers must not rely on it.
        /// </summary>
        public B2ReportPartInfo(IB2Control parent, string caption, string reportId, string reportPartGroupId, 
            int reportPartIdx, string reportPartKey)
        {
            IsNew = true;
            IsVisible = true;
            Caption = caption;
            Parent = parent;
            ReportId = reportId;
            ReportPartGroupId = reportPartGroupId;
            ReportPartIndex = reportPartIdx;
            ReportPartKey = reportPartKey;            
        }
    }


    /// <summary>
    /// Plain control for a wizard step; only Note is specific to it, and nothing is initialized, so
    /// Controls starts null.
    /// </summary>
    public class B2WizardStep : IB2Control
    {
        #region Свойства
        // общие свойства
        public string Id { get; set; }
        public bool IsVisible { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsNew { get; set; }
        public string Caption { get; set; }
        public List<IB2Control> Controls { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsCalculate { get; set; }
        public ControlTypeEnum Type { get; private set; }
        public string Tooltip { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public IB2Control Parent { get; set; }

        // личные свойства
        public string Note { get; set; }

        #endregion
    }
}
