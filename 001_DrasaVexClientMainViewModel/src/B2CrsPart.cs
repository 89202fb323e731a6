/*
 * Describes one report part built on the Crs engine that also sits in the control tree as a
 * control. The constructor marks a new part as visible and new, and PartType always reports Crs.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2CrsPart : IB2Control, IB2ReportPart
    {
        /// <summary>
        /// Ключ части отчета
        /// </summary>
        public string Id { get; set; }

        public string Caption { get; set; }

        /// <summary>
        /// Computed on every read from the current Caption by B2ReportPart.origCaption, so it
        /// follows later Caption changes and is never stored.
        /// </summary>
        public string OriginCaption { get { return B2ReportPart.origCaption(Caption); } }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string KeyTemplate { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays at the ControlTypeEnum default until
        /// assigned.
        /// </summary>
        public ControlTypeEnum Type { get; set; }

        public PartEngineType PartType
        {
            get { return PartEngineType.Crs; }
        }

        public bool IsEditForm { get; set; }

        public B2CrsPart()
        {
            IsVisible = true;
            IsNew = true;
            IsDeleted = false;
        }
    }
}
