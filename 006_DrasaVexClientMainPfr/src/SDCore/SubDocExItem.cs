/*
 * Represents one subdocument row of a list, holding its identifying fields and taking caption,
 * implementer and static data from its SubDocType through ImplementersProvider lookups. Ten
 * computed columns, Expr0 to Expr9, are read through a shared SDListExpressionsHolder whose slot
 * indices map to those property names. UpdateExFields copies express fields from a source object
 * onto the row. CanBeLinked and CanBeUnlinked gate linking to a person. CompareItems orders
 * weighted rows by weight alone and unweighted rows by person data and reporting period.
 */
using System;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.SDCore {
    //==========================================================================    
    // SubDocExItem
    //==========================================================================    
    internal class SubDocExItem: ISubDocExItem, ISubDocBaseItem {
        public int Index;
        /// <summary>
        /// Holder shared by the rows of a list; when it is null every ExprN property returns null.
        /// </summary>
        public SDListExpressionsHolder ExprHolder;
        /// <summary>
        /// Read by CompareItems: zero means the row is ordered by its field values, and any other
        /// value orders it by weight alone.
        /// </summary>
        public int SortWeight;
        
        #region ISubDocExItem members
        //----------------------------------------------------------------------
        public long ID { get; set; }
        public Guid PersonID { get; set; }
        public PfrSubDocType SubDocType { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public short RepYear { get; set; }
        public sbyte RepMonth { get; set; }
        public PfrCorrType CorrType { get; set; }
        public int? Num { get; set; }        
        public string ExData1 { get; set; }
        public string ExData2 { get; set; }
        public string ExData3 { get; set; }
        public string Snils { get; set; }
        public string Inn { get; set; }
        public DateTime? BirthDate { get; set; }
        public int? PaspType { get; set; }
        public string PaspSeries { get; set; }
        public string PaspNumber { get; set; }
        public bool IsAdjusted { get; set; }

        //----------------------------------------------------------------------
        public string Expr0 {
            // Each ExprN reads slot N of the holder, and slots never registered give null, so with
            // three registered columns Expr3 to Expr9 are null.
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(0, this); }
        }

        //----------------------------------------------------------------------
        public string Expr1 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(1, this); }
        }

        //----------------------------------------------------------------------
        public string Expr2 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(2, this); }
        }

        //----------------------------------------------------------------------
        public string Expr3 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(3, this); }
        }

        //----------------------------------------------------------------------
        public string Expr4 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(4, this); }
        }

        //----------------------------------------------------------------------
        public string Expr5 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(5, this); }
        }

        //----------------------------------------------------------------------
        public string Expr6 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(6, this); }
        }

        //----------------------------------------------------------------------
        public string Expr7 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(7, this); }
        }

        //----------------------------------------------------------------------
        public string Expr8 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(8, this); }
        }

        //----------------------------------------------------------------------
        public string Expr9 {
            get { return ExprHolder == null ? null : ExprHolder.Evaluate(9, this); }
        }

        #endregion

        //----------------------------------------------------------------------
        public static string GetExprFieldName(int aExprIndex) {
            // Builds the property name for a slot, so 4 gives "Expr4"; only 0 to 9 have a matching
            // property on this class.
            return "Expr" + aExprIndex.ToString();
        }

        //----------------------------------------------------------------------
        public string Caption {
            get {
                // Static data for the type decides how the caption is built: from the three name
                // parts, as a fixed caption, or by the type's implementer from this row.
                var lStatic = ImplementersProvider.GetSubDocStaticData(this.SubDocType);
                
                switch (lStatic.CaptionRule) {
                    case SubDocCaptionRule.Fio:
                        return Stuff.Fio(Surname, Name, Patronymic);

                    case SubDocCaptionRule.Static:
                        return lStatic.Caption;

                    case SubDocCaptionRule.Dynamic:
                        return ImplementersProvider.GetSubDocImplementer(SubDocType).GetCaption(this);

                    default:
                        // A caption rule not handled above shows a placeholder instead of
                        // throwing.
                        return "???";
                }
            }
        }
        
        //----------------------------------------------------------------------
        public bool Checked { get; set; }

        //----------------------------------------------------------------------
        public IPfrSubDocImplementer Implementer {
            // Looked up on every read, so a change of SubDocType changes the implementer and
            // static data at once.
            get { return ImplementersProvider.GetSubDocImplementer(SubDocType); }
        }

        //----------------------------------------------------------------------
        public SubDocStaticData StaticData {
            get { return ImplementersProvider.GetSubDocStaticData(SubDocType); }
        }

        //----------------------------------------------------------------------
        public bool IsSpecial {
            get { return ImplementersProvider.GetSubDocStaticData(this.SubDocType).IsSpecial; }
        }

        //----------------------------------------------------------------------
        public void UpdateExFields(IPfrSubDocExpressFields aFields) {
            // Copies every express field except ID, PersonID, SubDocType and IsAdjusted; year,
            // month and correction type are narrowed by casts to this row's smaller types.
            Surname = aFields.Surname;
            Name = aFields.Name;
            Patronymic = aFields.Patronymic;
            RepYear = (short) aFields.RepYear;
            RepMonth = (sbyte) aFields.RepMonth;
            CorrType = (PfrCorrType) aFields.CorrType;
            Num = aFields.Num;            
            ExData1 = aFields.ExData1;
            ExData2 = aFields.ExData2;
            ExData3 = aFields.ExData3;
            Snils = aFields.Snils;
            Inn = aFields.Inn;
            BirthDate = aFields.BirthDate;
            PaspType = aFields.PaspType;
            PaspSeries = aFields.PaspSeries;
            PaspNumber = aFields.PaspNumber;
        }

        //----------------------------------------------------------------------
        public bool CanBeLinked() {
            // Special subdocuments can never be linked or unlinked; otherwise linking needs
            // PersonID unset and unlinking needs it set.
            if (IsSpecial) {
                return false;
            }

            if (Stuff.NotEmpty(PersonID)) {
                return false;
            }

            return true;
        }

        //----------------------------------------------------------------------
        public bool CanBeUnlinked() {
            if (IsSpecial) {
                return false;
            }

            if (Stuff.IsEmpty(PersonID)) {
                return false;
            }

            return true;
        }

        //----------------------------------------------------------------------
        public static int CompareItems(SubDocExItem aItem1, SubDocExItem aItem2) {
            // Null ordering: a non-null item sorts after a null one (1 or -1 below), and two nulls
            // compare as 0.
            if (aItem1 != null && aItem2 != null) {
                // Field ordering applies only when both weights are zero. It compares Surname,
                // Name, Patronymic, Snils and Inn with a culture-aware case-insensitive comparer,
                // then birth date, report year, month and correction type, returning the first
                // non-zero result.
                if (aItem1.SortWeight == 0 && aItem2.SortWeight == 0) {
                    int lResult = 0;

                    lResult = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Surname, aItem2.Surname);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Name, aItem2.Name);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Patronymic, aItem2.Patronymic);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Snils, aItem2.Snils);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.Inn, aItem2.Inn);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = SortUtils.Compare(aItem1.BirthDate, aItem2.BirthDate, false, false);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = SortUtils.Compare(aItem1.RepYear, aItem2.RepYear, false);
                    if (lResult != 0) {
                        return lResult;
                    }

                    lResult = SortUtils.Compare(aItem1.RepMonth, aItem2.RepMonth, false);
                    if (lResult != 0) {
                        return lResult;
                    }

                    // Correction type is compared by its underlying integer value.
                    lResult = SortUtils.Compare((int) aItem1.CorrType, (int) aItem2.CorrType, false);
                    if (lResult != 0) {
                        return lResult;
                    }

                    return 0;
                }

                // If either weight is non-zero, weights alone decide: weights 0 and 2 give -1, and
                // two rows both weighted 3 compare as 0 whatever their fields.
                if (aItem1.SortWeight < aItem2.SortWeight) {
                    return -1;
                }

                if (aItem1.SortWeight > aItem2.SortWeight) {
                    return 1;
                }

                return 0;
            }

            if (aItem1 != null) {
                return 1;
            }

            if (aItem2 != null) {
                return -1;
            }

            return 0;
        }
    }
}
