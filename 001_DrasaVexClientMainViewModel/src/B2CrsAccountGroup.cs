/*
 * Plain data holder for a group of account controls, with its child Controls, size, Code and the
 * report and report part it belongs to. It has no constructor, so a new instance starts with
 * IsVisible false, Controls null and Type at the enum default until a caller sets them.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel
{
    [Serializable]
    public class B2CrsAccountGroup : IB2Control
    {
        public string Id { get; set; }

        public bool IsVisible { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsNew { get; set; }

        public string Caption { get; set; }

        /// <summary>
        /// Контролы, связанные с этим списком контролов
        /// </summary>
        public List<IB2Control> Controls { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public bool IsReadOnly { get; set; }

        public ControlTypeEnum Type { get; set; }

        public String Code { get; set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        public bool IsEditForm { get; set; }
    }
}
