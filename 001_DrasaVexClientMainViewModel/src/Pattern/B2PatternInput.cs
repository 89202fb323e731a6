/*
 * Composite input whose child controls hold the pieces of one delimited value. ToString joins the
 * values of the IB2Value children with Delimeter, normalizing dates and replacing embedded
 * delimiters with Change. FromString spreads a string back over the same children in order, or,
 * when OnlyOne is 1, writes it whole into the checked button edits. Both depend on Controls being
 * set and ordered as the pieces appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.ViewModel.Pattern
{
    public class B2PatternInput : IB2Control
    {
        public string                      Id          { get; set; }
        public bool                        IsVisible   { get; set; }
        public bool                        IsDeleted   { get; set; }
        public bool                        IsNew       { get; set; }
        public string                      Caption     { get; set; }
        public List<IB2Control>            Controls    { get; set; }
        public int                         Height      { get; set; }
        public int                         Width       { get; set; }
        public bool                        IsReadOnly  { get; set; }
        public bool                        IsCalculate { get; set; }
        public ControlTypeEnum             Type        { get; private set; }
        public string                      Tooltip     { get; set; }
        public string                      ReportId    { get; set; }
        public string                      ReportPartId{ get; set; }
        public IB2Control                  Parent      { get; set; }
        public string                      Key         { get; set; }
        public string                      Delimeter   { get; set; }
        public string                      Note        { get; set; }
        public double                      WidthScale  { get; set; }
        public string                      Change      { get; set; }
        public int                         OnlyOne     { get; set; }
        public bool                        NotEmptytItem {get;set;}
        public bool                        Dynamic { get; set; }
        public bool                        IsTable { get; set; }
        public short?                      RowLimit { get; set; }

        /// <summary>
        /// Returns "" when no IB2Value child has a non-blank value, including when there are none.
        /// The method also writes back to the children, because date cuts and delimiter replacement
        /// are assigned to their Value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb       = new StringBuilder();
            string        resValue = "";
            bool          isFirst  = true;

            if (Controls.Where(c => c is IB2Value).All(cc => string.IsNullOrWhiteSpace(((IB2Value)cc).Value))) return "";

            foreach (var c in Controls)
            {
                var cv = c as IB2Value;
                if (cv != null)
                {
                    if (c is B2ButtonEdit)
                    {
                        B2ButtonEdit cb = (B2ButtonEdit)c;
                        // Date-typed button edits keep only the first ten characters, the length
                        // of a dd.MM.yyyy date, which drops any time part.
                        if (cb.CellType == "D")
                            if (!string.IsNullOrWhiteSpace(cv.Value) && cv.Value.Length > 10)
                                cv.Value = cv.Value.Substring(0, 10);
                    }
                    else if (c is B2DateEdit)
                    {
                        B2DateEdit cd = (B2DateEdit) c;
                        DateTime d;
                        if (!string.IsNullOrWhiteSpace(cv.Value) && cv.Value.Length > 10)
                            cv.Value = cv.Value.Substring(0, 10);

                        // After the same cut, a value that parses as DateTime.MinValue
                        // (01.01.0001) is treated as no date and blanked.
                        if (DateTime.TryParseExact(cv.Value, "dd.MM.yyyy", B2Culture.ClientCulture,
                            DateTimeStyles.None, out d) && d == DateTime.MinValue)
                            cv.Value = "";
                    }

                    // Any Delimeter inside a value is replaced with Change, so the joined string
                    // has one delimiter per boundary; e.g. with ";" and "," the value "a;b"
                    // becomes "a,b".
                    if (!String.IsNullOrWhiteSpace(Change) && !string.IsNullOrWhiteSpace(cv.Value)) 
                    {
                        cv.Value = cv.Value.Replace(this.Delimeter, Change);
                    }

                    if (isFirst)
                    {
                        sb.Append(cv.Value);
                        isFirst = false;
                    }
                    else
                        sb.Append(Delimeter).Append(cv.Value);
                }
            }
            resValue = sb.ToString();
            // Drops trailing copies of the delimiter's first character, so empty trailing pieces
            // vanish: with ";" the values "A", "", "" give "A;;" and then "A".
            if (NotEmptytItem)
                resValue = resValue.TrimEnd(Delimeter[0]);
            return resValue;
        }

        public void FromString(string mValue)
        {
            // In OnlyOne mode, the whole string goes to every checked button edit, and unchecked
            // ones are set to null. Other child controls are left unchanged.
            if (OnlyOne == 1)
            {
                foreach (var but in Controls.OfType<B2ButtonEdit>())
                {
                    if (but.CheckBool)
                    {
                        but.Value = mValue;
                    }
                    else
                        but.Value=null;
                }
            }
            else
            {
                // Null or empty input clears every value child to null, not to "".
                if (string.IsNullOrEmpty(mValue))
                {
                    foreach (var c in Controls)
                    {
                        var cv = c as IB2Value;
                        if (cv != null)
                        {
                            cv.Value = null;
                        }
                    }
                }
                else
                {
                    int      i     = 0;
                    // Splits on the first character of Delimeter only and trims each piece; e.g.
                    // "a; b" with ";" gives "a" and "b", and a third value child gets "". Pieces
                    // beyond the number of children are ignored.
                    var      items = mValue.Split(Delimeter.ToCharArray(0, 1)).Select(s => s.Trim()).ToList();
                    foreach (var c in Controls)
                    {
                        var cv = c as IB2Value;
                        if (cv != null)
                        {

                            cv.Value = i < items.Count() ? items[i] : "";
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsTable starts false; Controls, Delimeter and the remaining members are left for the
        /// caller to set.
        /// </summary>
        public B2PatternInput()
        {
            Type = ControlTypeEnum.PatternInput;
            IsTable = false;
        }
    }
}
