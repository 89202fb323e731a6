using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel
{
    /// <summary>
    /// Serializable so that the group and its children are copied and stored together.
    /// </summary>
    [Serializable]
    public class B2LayoutGroup : IB2Control
    {
        /// <summary>
        /// Groups are visible and show the expand button unless something sets otherwise. Controls
        /// stays null until it is assigned.
        /// </summary>
        public B2LayoutGroup()
        {
            Type = ControlTypeEnum.LayoutGroup;
            ExpandButtonVisible = true;
            IsVisible = true;
        }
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

        public bool IsCalculate { get; set; }

        public ControlTypeEnum Type { get; private set; }

        public string Tooltip { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public IB2Control Parent { get; set; }

        public bool CaptionVisible { get; set; }

        public bool SplitterBefore { get; set; }

        /// <summary>
        /// Признак таблицы: в таблице строки и столбцы, для нетаблицы элементы в строку
        /// </summary>
        public bool IsTabbed { get; set; }

        /// <summary>
        /// Порядок элементов в талбице внутри группы привяза-табл-елейаут
        /// </summary>
        public int[] LayoutOrder { get; set; }

        /// <summary>
        /// Порядок элементов в группе (строке) привяза-елейаут-дтгруп-елейаут
        /// </summary>
        public int LayoutNumber { get; set; }

        /// <summary>
        /// Порядок элементов в группе (строке) привяза-елейаут-табл[]
        /// </summary>
        public int LayoutGroup { get; set; }

        public bool IsTableMode { get; set; }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public Boolean ExpandButtonVisible { get; set; }
    }
}
