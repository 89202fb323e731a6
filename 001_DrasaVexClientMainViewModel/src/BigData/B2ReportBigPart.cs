/*
 * Represents a report part handled by the big-data engine, plus BigDataParams, a field bag with
 * part number, database, table, document and cell identifiers. The part shares caption handling
 * with B2ReportPart through the static origCaption helper and reports PartEngineType.Big.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.BigData
{
    [Serializable]
    public class B2ReportBigPart : IB2Control, IB2ReportPart
    {
        #region Свойства
        public string                   Id { get; set; }
        public string                   Caption { get; set; }
        public string OriginCaption { get { return B2ReportPart.origCaption(Caption); } }
        public bool                     IsVisible { get; set; }
        public bool                     IsDeleted { get; set; }
        public bool                     IsNew { get; set; }
        public string                   Tooltip { get; set; }
        public string                   ReportId { get; set; }
        public string                   ReportPartId { get; set; }
        public IB2Control               Parent { get; set; }
        public string                   DocId { get; set; }

        public string                   DbName { get; set; }
        public string                   TbNo { get; set; }

        public List<IB2Control>         Controls { get; set; }
        public int                      PartId { get; set; }
        /// <summary>
        /// Derived from PartId on each read, e.g. PartId 7 gives "7", so it cannot be set
        /// separately.
        /// </summary>
        public string                   KeyTemplate { get { return PartId.ToString(); } }
        public int                      Height { get; set; }
        public int                      Width { get; set; }
        public bool                     IsReadOnly { get; set; }
        public ControlTypeEnum          Type { get; set; }
        public string Code { get; set; }
        public PartEngineType PartType { get { return PartEngineType.Big; } }

        #endregion

        /// <summary>
        /// Unlike B2ReportPart, a new big part starts with IsNew false; Type is fixed to
        /// ReportBigPart.
        /// </summary>
        public B2ReportBigPart()
        {
            IsVisible = true;
            IsNew = false;
            IsDeleted = false;
            Type = ControlTypeEnum.ReportBigPart;
        }
    }

    /// <summary>
    /// Public fields with no defaults; CellId is nullable, so an absent cell is represented by
    /// null.
    /// </summary>
    public class BigDataParams:IB2AdditionalPartParams
    {
        public string PartNo;
        public string DbName;
        public string TbNo;
        public string DocId;
        public long? CellId;
    }
}
