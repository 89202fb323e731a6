/*
 * Two serializable classes with the same shape: a cell key, its value and an Int16 IsEdited
 * marker, all publicly settable.
 */
using System;

namespace DrasaVex.Domain.Document.Edit.Cell
{
    [Serializable]
    public class CellEdit
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public Int16 IsEdited { get; set; }

    }

    [Serializable]
    public class CellRec
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public Int16 IsEdited { get; set; }

    }
}
