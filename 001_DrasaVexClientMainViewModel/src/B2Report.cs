/*
 * Holds the model of a whole report: its id, caption and formatting flags, its parts grouped by
 * engine (standard, big-data, PFR and CRS lists plus a combined AllParts list), two XML templates,
 * reference texts and a table of column widths. It implements IB2Control so it can sit in the same
 * control tree as its parts, but most container-level members throw NotSupportedException, and
 * ReportPartId and Parent read as null. Column widths are stored under keys built by SetWidth and
 * read back by GetWidth, so callers of GetWidth must compose the same key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pfr;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2Report : IB2Control
    {
        #region fields
        private bool _showThousandsSep;

        public string                   Id              { get; set; }
        public string                   Caption         { get; set; }
        public string                   FormatMask      { get; set; }

        public bool ShowThousandsSep
        {
            get { return _showThousandsSep; }
            set
            {
                _showThousandsSep = value;
            }
        }

        public bool                     MinRowHeight    { get; set; }

        /// <summary>
        /// Members marked EditorBrowsable Never exist only to satisfy IB2Control; reading or
        /// writing any of them throws, so generic code walking a control tree must not touch them
        /// on a report.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<IB2Control>         Controls
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int                      Height
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int                      Width
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool                     IsReadOnly      { get; set; }
        public ControlTypeEnum          Type            { get; private set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string                   Tooltip
        {
            get { throw new NotSupportedException();}
            set { throw new NotSupportedException();}
        }

        public string                   DocId           { get; set; }
        public string                   ReportId        { get; set; }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ReportPartId
        {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public IB2Control Parent
        {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool                     IsVisible
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException();}
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool     IsDeleted
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException();}
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool                     IsNew
        {
            get { throw new NotSupportedException();}
            set { throw new NotSupportedException();}
        }

        public List<B2ReportPart>       Parts       { get; set; }
        public List<B2ReportBigPart>    BigParts    { get; set; }
        public List<B2ReportPfrPart>    PfrParts    { get; set; }
        public List<B2CrsPart>          CrsParts    { get; set; }

        public List<IB2ReportPart>      AllParts     { get; set; }

        public XElement                 TemplateB2W { get; set; }
        public XElement                 TemplateB2N { get; set; }

        public string                   NormativeDoc { get; set; }
        public string                   Instruction  { get; set; }
        public string                   Recommendation   { get; set; }

        /// <summary>
        /// True when at least one visible standard part has a Turn other than int.MinValue, which
        /// is the value the B2ReportPart constructor assigns; throws if Parts is null.
        /// </summary>
        public bool                     IsTurnable   { get { return Parts.Any(p => p.IsVisible && p.Turn != int.MinValue); } }

        public Dictionary<string, short> ColWidth { get; set; }

        /// <summary>
        /// Looks up a stored width by its full key, e.g. grid IdGrid "g1" and field "Sum" are
        /// stored by SetWidth as "g1_Sum"; an unknown key yields null rather than zero.
        /// </summary>
        public short?   GetWidth(string id)
        {
            short r;
            return ColWidth.TryGetValue(id, out r) ? new short?(r) : null;
        }

        public void SetWidth(B2Grid grid, string fieldName, short length)
        {
            // Indexer assignment adds or overwrites, so setting the same grid and field twice
            // keeps only the latest length.
            ColWidth[grid.IdGrid + "_" + fieldName] = length;
        }

        #endregion
        public B2Report()
        {
            // Created here so GetWidth and SetWidth work on a new report; assigning null through
            // the setter later makes both of them throw.
            ColWidth = new Dictionary<string, short>();
        }

        /// <summary>
        /// Null-safe, unlike IsTurnable: a missing or empty PfrParts list gives false.
        /// </summary>
        public bool IsPfrReport { get { return PfrParts != null && PfrParts.Any(); } }

        public bool TabMultiLine { get; set; }
        public int WorkMode { get; set; }
    }
}
