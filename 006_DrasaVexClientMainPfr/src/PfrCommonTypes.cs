/*
 * Shared types of the PFR client: the interface of controls showing a volume, a single
 * sub-document or HTML text, flag and state enums, a per-key cache of sub-document editor boxes,
 * and the column set of a volume's sub-document grid. SDBoxesCache builds each box once through a
 * caller-supplied factory and releases them in DisposeControls. SubDocColumns.Duplicate gives an
 * independent list by cloning each SubDocColumn.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr
{
    public enum PfrControlType { Volume, SingleSubdoc, HtmlText }

    internal interface IPfrControl
    {
        PfrControlType ControlType { get; }
        void CommitEditing();
        void ErrorsChanged();
        void VolumeChanged(String aVolumeCode, Boolean aFullReload);
        Boolean HasSubDoc(Int64 aSubDocID);
        void SelectSubDoc(Int64 aSubDocID);
    }

    /// <summary>Which person fields a sub-document carries for linking to the person directory.</summary>
    [Flags]
    internal enum PersonLinkFieldSet
    {
        /// <summary>
        /// Values are distinct bits and may be combined, e.g. HasInn | HasSnils = 3.
        /// </summary>
        None = 0, HasInn = 1, HasSnils = 2, HasBirthDate = 4, HasCitizenship = 8, HasGender = 16,
        PassportCombinedSerAndNum = 32, PassportSeparateSerAndNum = 64, HasResidentStatus = 128
    }

    public enum EnPaymentIndicator { Taken = 1, NonTaken = 2, ReorgTaken = 3, ReorgNonTaken = 4 }
    public enum EnWjEventKind { None, Recruit, Transfer, Assign, Rename, Ban, Suspend, Resume, Dismiss, GpcStart, GpcEnd }
    internal enum EnWjDismBaseType { None, WorkCodex, Other, Unknown, NotUsed }
    internal enum EnTdAppState { None, Applied, Cancelled }
    internal enum EnEfsTdRecType { None, Event, Cancel }
    // the category numbers NdflDicts gives the year deduct codes (GetYearDeductCategoryName)
    internal enum EnNdflYDeductCategory { Standard = 1, Social = 2, Property = 3, Invest = 4 }

    /// <summary>Boxes (editor controls) of sub-documents, one per key, made on first demand.</summary>
    internal class SDBoxesCache
    {
        private readonly Dictionary<string, ISDRootBox> fBoxes = new Dictionary<string, ISDRootBox>();

        public ISDRootBox GetOrCreateBox(string aKey, Func<ISDRootBox> aCreate)
        {
            ISDRootBox box;
            // The factory runs only when the key is absent; whatever it returns, even null, is
            // stored and handed back on later calls.
            if (!fBoxes.TryGetValue(aKey, out box)) fBoxes[aKey] = box = aCreate();
            return box;
        }

        public void DisposeControls()
        {
            // Boxes that are not IDisposable are simply dropped; clearing afterwards makes the
            // next GetOrCreateBox call build a fresh box.
            foreach (var box in fBoxes.Values) (box as IDisposable)?.Dispose();
            fBoxes.Clear();
        }
    }

    internal class SubDocColumn
    {
        public SubDocColumn(string aID) { ID = aID; }
        public string ID { get; private set; }
        public string FieldName { get; set; }
        public Func<ISubDocExItem, string> Expr { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public HorzAlignment ColumnAlignment { get; set; }
        public HorzAlignment HeaderAlignment { get; set; }
        public bool IsSortSource { get; set; }
        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same Expr delegate and keeps ID despite
        /// its private setter.
        /// </summary>
        public SubDocColumn Duplicate() { return (SubDocColumn)MemberwiseClone(); }
    }

    /// <summary>Columns of the upper grid of a volume's sub-document list.</summary>
    internal class SubDocColumns
    {
        public readonly List<SubDocColumn> List = new List<SubDocColumn>();
        public int Width { get; set; }

        public void Add(SubDocColumn aColumn) { List.Add(aColumn); }

        /// <summary>The standard caption column (person's name), sorted by the items' own order.</summary>
        public void AddStdCaption(int aWidth = 0)
        {
            // Width 0 is the default when no width is passed.
            Add(new SubDocColumn("Caption") { FieldName = "Caption", Caption = "Ф.И.О.", Width = aWidth, IsSortSource = true });
        }

        public SubDocColumns Duplicate()
        {
            // Each column is cloned, so changing a column in the copy leaves the original's
            // columns untouched.
            var res = new SubDocColumns { Width = Width };
            foreach (var c in List) res.Add(c.Duplicate());
            return res;
        }
    }
}
