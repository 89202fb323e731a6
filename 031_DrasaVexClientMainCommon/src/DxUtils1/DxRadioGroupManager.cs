/*
 * Pairs DevExpress CheckEdit controls with typed values so that they act as one radio group.
 * Reading returns the value of the first checked control. Writing checks the control whose value
 * matches and unchecks all the others. The generic class keeps its pairs in Items with the default
 * pair first, and keeps the default pair again in Default; its constructors take two to nine
 * pairs. The static class does the same for a two-control yes/no choice, including a nullable form
 * where no checked control means null. Nothing is wired to control events, so callers read and
 * write on demand.
 */
using System;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Layout;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common.DxUtils1
    {
    public class DxRadioGroupManager<TValue>
        {
        public readonly Item Default;
        public readonly List<Item> Items;

        /// <summary>
        /// Values are not checked for duplicates. If two pairs share a value, SetValue checks both
        /// controls, and GetValue returns whichever of them comes first in Items.
        /// </summary>
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            // Default and the first element of Items are separate Item objects that hold the same
            // value and the same control. Checking Default.Control therefore also checks
            // Items[0].Control.
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4), new Item(aValue5, aControl5) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4), new Item(aValue5, aControl5), new Item(aValue6, aControl6) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4), new Item(aValue5, aControl5), new Item(aValue6, aControl6), new Item(aValue7, aControl7) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7, TValue aValue8, CheckEdit aControl8)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4), new Item(aValue5, aControl5), new Item(aValue6, aControl6), new Item(aValue7, aControl7), new Item(aValue8, aControl8) };
            }
        public DxRadioGroupManager(TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7, TValue aValue8, CheckEdit aControl8, TValue aValue9, CheckEdit aControl9)
            {
            Default = new Item(aDefaultValue, aDefaultControl);
            Items = new List<Item>() { new Item(aDefaultValue, aDefaultControl), new Item(aValue2, aControl2), new Item(aValue3, aControl3), new Item(aValue4, aControl4), new Item(aValue5, aControl5), new Item(aValue6, aControl6), new Item(aValue7, aControl7), new Item(aValue8, aControl8), new Item(aValue9, aControl9) };
            }

        /// <summary>
        /// When no control is checked, this falls back to the value of the default pair.
        /// </summary>
        public TValue GetValue()
            {
            return GetValue(Default.Value);
            }
        /// <summary>
        /// Items is scanned in order. CheckEdit controls do not exclude each other by themselves,
        /// so if several are checked the earliest pair wins, and the default pair is first.
        /// </summary>
        public TValue GetValue(TValue aDefault)
            {
            foreach (Item item in Items)
                {
                if (item.Control.Checked)
                    return item.Value;
                }
            return aDefault;
            }

        /// <summary>
        /// Example with pairs A (default), B and C: SetValue(B) checks B and unchecks A and C. With
        /// aEvadeDisabled set and B disabled, nothing matches, so the first enabled pair is checked
        /// instead. Without aEvadeDisabled, a value found in no pair leaves only A checked.
        /// </summary>
        public void SetValue(TValue aValue, bool aEvadeDisabled = false)
            {
            //Settings radio group to use by default value if destination value is not found
            bool fitting = false;
            bool set     = false;
            foreach (Item item in Items)
                {
                // The flag is reset on every pass so that each control is written explicitly, and
                // every non-matching control is unchecked.
                set = false;   //No default
                if (ValuesEqual(aValue, item.Value))
                    if (!aEvadeDisabled || item.Control.Enabled)
                        set = true;

                item.Control.Checked = set;
                fitting = fitting || set;
                }

            // The fallback runs only when no control was checked in the loop.
            if (!fitting)
                {
                // If every control is disabled, this loop finds nothing and the group is left with
                // no control checked.
                if (aEvadeDisabled)
                    {
                    //Find and set first enabled
                    foreach (Item item in Items)
                        if (item.Control.Enabled)
                            {
                            item.Control.Checked = true;
                            break;
                            }
                    }
                else
                    {
                    // The default control is checked here even if it is disabled, because the
                    // enabled state is only consulted when aEvadeDisabled is set.
                    Default.Control.Checked = true;
                    }
                }
            }

        /// <summary>
        /// GetValue hides an empty selection behind a default, so this is the way to tell "nothing
        /// chosen" apart from a chosen default.
        /// </summary>
        public bool AnyChecked()
            {
            foreach (Item item in Items)
                {
                if (item.Control.Checked)
                    return true;
                }
            return false;
            }

        /// <summary>
        /// Two nulls count as equal, and null never equals a non-null value. For value-type TValue
        /// the null tests are always false. Equality is decided by Equals, so a reference type that
        /// does not override it compares by identity.
        /// </summary>
        bool ValuesEqual(TValue aValue1, TValue aValue2)
            {
            if (aValue1 == null || aValue2 == null)
                return (aValue1 == null && aValue2 == null);
            return (aValue1.Equals(aValue2));
            }

        /// <summary>
        /// An immutable pair of one value and the control that stands for it.
        /// </summary>
        public class Item
            {
            public readonly TValue       Value;
            public readonly CheckEdit    Control;
            public Item(TValue aValue, CheckEdit aControl)
                {
                Value   = aValue;
                Control = aControl;
                }
            }
        }

    /// <summary>
    /// Methods for working with «radio» groups, as simple as is possible
    /// </summary>
    public static class DxRadioGroupManager
        {
        /// <summary>
        /// Only the on control is read. If both controls are unchecked, the result is false.
        /// </summary>
        public static bool GetBool  (CheckEdit aOnControl, CheckEdit aOffControl) { return aOnControl.Checked; }
        public static void SetBool  (bool aValue,          CheckEdit aOnControl, CheckEdit aOffControl)
            {
            // Both controls are written every time, so the two can never be left checked together
            // by this method.
            if (aValue) { aOnControl.Checked = true; aOffControl.Checked = false; return; }
            aOffControl.Checked = true; aOnControl.Checked = false; return;
            }
        /// <summary>
        /// The on control is tested first, so it wins if both are checked. Null is returned only
        /// when neither control is checked.
        /// </summary>
        public static bool? GetNuBool (CheckEdit aOnControl, CheckEdit aOffControl) { if (aOnControl.Checked) return true; if (aOffControl.Checked) return false; return null; }
        public static void  SetNuBool (bool? aValue,         CheckEdit aOnControl, CheckEdit aOffControl)
            {
            // A null value clears both controls, which is the state GetNuBool reads back as null.
            if (!aValue.HasValue) { aOnControl.Checked = false; aOffControl.Checked = false; return; }
            if (aValue.Value)     { aOnControl.Checked = true;  aOffControl.Checked = false; return; }
            aOffControl.Checked = true; aOnControl.Checked = false; return;
            }
        }
    }
