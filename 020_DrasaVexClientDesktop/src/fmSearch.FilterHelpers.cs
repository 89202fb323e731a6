/*
 * Nested helpers for the fmSearch form: a reflection-based generic helper that reads and sets a
 * boolean check property and an Id Guid on list items, small value structs and enums, and two ways
 * of filtering grid rows by find panel text. CustomFilter matches a row when one searched column
 * contains every word of the find text. FilterCriteriaHelper turns find panel text into a
 * DevExpress criteria and splices it into the view's existing filter criteria.
 * MyFindPanelFilterHelper hooks the grid's CustomRowFilter event and evaluates that combined
 * criteria against ReportFormsInfo items, reusing a cached evaluator while the criteria text stays
 * the same.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Core.EnumExtension;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Client.Desktop
{
    public partial class fmSearch : XtraForm
    {        
       #region helper structs & classes, public enums ----------------------------------------

        /// <summary>
        /// Every member works by property name through reflection, so TInfo must expose the named
        /// property (Id as Guid, the check flag as bool), or the lookup and cast throw.
        /// </summary>
        private static class Utils<TInfo>
        {
            /// <summary>
            /// Linear scan comparing each item's Id; returns default(TInfo), null for reference
            /// types, when no item matches.
            /// </summary>
            static TInfo findInListByID(Guid aID, IList<TInfo> list)
            {
                foreach (TInfo lInfo in list)
                    if (aID == getGuid(lInfo))
                        return lInfo;
                return default(TInfo);
            }

            static Guid getGuid(TInfo info, string propName="Id")
            {
                return (Guid)info.GetType().GetProperty(propName).GetValue(info);
            }

            static bool getChecked(TInfo info, string propName = "Dummy")
            {
                return (bool)info.GetType().GetProperty(propName).GetValue(info);
            }

            static void setChecked(bool aChecked, TInfo info, string propName = "Dummy")
            {
                info.GetType().GetProperty(propName).SetValue(info, aChecked);
            }

            internal static void checkAllList(bool aCheck, IList<TInfo> list, string propName = "Dummy")
            {
                if (list != null)
                    foreach (TInfo lInfo in list)
                    {
                        setChecked(aCheck, lInfo, propName);
                    } 
            }

            /// <summary>
            /// Reads only the default "Dummy" flag and collects clones of the checked items, so
            /// items must implement ICloneable; gives null, not an empty list, when nothing is
            /// checked or src is null.
            /// </summary>
            public static IList<TInfo> checkedItemsToList(IList<TInfo> src)
            {
                var list = new List<TInfo>();
                if (src != null)
                    foreach (TInfo info in src)
                    {
                        if (getChecked(info))
                            list.Add((TInfo)(info as ICloneable).Clone());
                    }
                if (!list.Any()) return null;
                return list;
            }

            /// <summary>
            /// Sets the flag on the item whose Id equals aGuid; the Guid is expected to be present
            /// in list.
            /// </summary>
            public static void check(bool aCheck, Guid aGuid, IList<TInfo> list, string propName = "Dummy")
            {
                var info = findInListByID(aGuid, list);
                setChecked(aCheck, info, propName);
            }

            /// <summary>
            /// Clears every flag in dst, then checks each dst item whose Id also appears in src;
            /// e.g. src holding ids A and C with dst holding A, B and C leaves A and C checked and
            /// B unchecked.
            /// </summary>
            public static void restoreSearchList(IList<TInfo> src, IList<TInfo> dst)
            {
                if (dst != null) checkAllList(false, dst);
                if (src != null)
                    foreach (TInfo info in src)
                    {
                        var lItem = findInListByID(getGuid(info), dst);
                        if (lItem != null)
                            setChecked(true, lItem);
                    }    
            }
        }

        private struct AgcInfo
        {
            public string code;
            public int type;
        }

        private struct TypesAndCodes
        {
            public Guid streamTypeID;
            public int agncyType;
        }

        private struct CBoxes
        {
            public ComboBoxEdit cbYearFrom;
            public ComboBoxEdit cbMonthFrom;
            public ComboBoxEdit cbYearTo;
            public ComboBoxEdit cbMonthTo;
            public ComboBoxEdit cbYear;
            public ComboBoxEdit cbPeriod;
        }

        private delegate void beforeSet();
        private delegate Guid extractGuid<T>(T t);

        /// <summary>
        /// Pairs a SearchDocumentStatus value with the description and position read from its enum
        /// attributes, so statuses can be shown by text and ordered by position.
        /// </summary>
        private struct SDS
        {
            public SearchDocumentStatus value;
            public string desc;
            public int order;
            public SDS(SearchDocumentStatus value)
            {
                this.value = value;
                EnumExtention.DescriptionPosition dp = EnumExtention.GetDescriptionPosition(value);
                this.desc = dp.description;
                this.order = dp.position;
            }
        }

        private struct LevelNameType 
        {
            public string ReportLevelName;
            public string ReportLevelTypeStr;
            public LevelNameType(string ReportLevelName, string ReportLevelTypeStr)
            {
                this.ReportLevelName = ReportLevelName;
                this.ReportLevelTypeStr = ReportLevelTypeStr;
            }
        }

        private enum SearchPeriod { spNone, spInYear, spRange, spAll };

        // ------------------- the custom filter class & its creator for Find Panel
        private class CustomFilter
        {
            /// <summary>
            /// Grid whose find settings, columns and row values drive the matching; field list and
            /// word list are both cached from it.
            /// </summary>
            GridView gv;

            public CustomFilter(GridView gv) { this.gv = gv; }

            IList<string> _fields;
            IList<string> fields
            {
                get
                {
                    if (_fields == null)
                    {
                        _fields = createFieldList();
                    }
                    return _fields;
                }
            }

            /// <summary>
            /// An empty or "*" FindFilterColumns means all visible columns that allow filtering;
            /// otherwise the setting is taken as semicolon-separated field names. Built once, so
            /// later column changes are not picked up.
            /// </summary>
            IList<string> createFieldList() 
            {
                string fflds = gv.OptionsFind.FindFilterColumns;
                if ((string.IsNullOrEmpty(fflds)) || ("*".Equals(fflds)))
                    return
                        gv.Columns.Where(c => c.Visible && c.OptionsFilter.AllowFilter).
                        Select(s => s.FieldName).ToList();
                else
                    return fflds.Split(';');
            }

            IList<string> w;

            /// <summary>
            /// Find text upper-cased and split on whitespace; kept until isFiltered resets it after
            /// the last row, so one filtering pass splits the text once.
            /// </summary>
            IList<string> words
            {
                get
                {
                    if (w == null)
                    {
                        w = gv.FindFilterText.ToUpperInvariant().Split();
                    }
                    return w;
                }
                set
                {
                    w = value;
                }
            }

            /// <summary>
            /// True means the row matches: some field's upper-cased text contains every word. With
            /// find text "ab cd" and a field "ABCD X", both words are contained, so the result is
            /// true.
            /// </summary>
            public bool isFiltered(int dataSourceIndex)
            {
                bool filtered = false;

                foreach (string fieldName in fields)
                {
                    string value = null;

                    object tmp = gv.GetListSourceRowCellValue(dataSourceIndex, fieldName);
                    if (tmp != null)
                                value = tmp.ToString();

                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.ToUpperInvariant();
                        filtered = words.All(a => value.Contains(a));
                        if (filtered)
                        {
                            break;
                        }
                    }
                }

                // After the last row of the data source the cached words are cleared so the next
                // pass reads the current find text; if DataSource is not an IList the cache is
                // cleared on every call.
                IList it = gv.DataSource as IList;
                if (it == null || 1 + dataSourceIndex == it.Count)
                {
                    words = null;
                }

                return filtered;
            }
        }
        // ------------------ the end of custom filter class & creator -------

     public static class FilterCriteriaHelper
	 {
		 /// <summary>
		 /// A source that is not a group is replaced outright by newOperand. Otherwise prevOperand
		 /// is removed from a clone; if the clone still equals source nothing was removed and
		 /// newOperand is returned alone, else newOperand is appended, so (A And F) with prev F
		 /// becomes (A And N).
		 /// </summary>
		 public static CriteriaOperator ReplaceFilterCriteria(CriteriaOperator source, CriteriaOperator prevOperand, CriteriaOperator newOperand) {

			 GroupOperator go = source as GroupOperator;

			 if (object.ReferenceEquals(go, null))
				 return newOperand;
            
			 GroupOperator result = (GroupOperator)go.Clone();
			 result.Operands.Remove(prevOperand);
			 if (result.Equals(source))
				 return newOperand;
			 result.Operands.Add(newOperand);
			 return result;
		 }
 
		 public static CriteriaOperator ReplaceFindPanelCriteria(CriteriaOperator source, GridView view, CriteriaOperator newOperand) {
			 // Rebuilds the criteria the find panel itself produces (with column prefixes) so it
			 // can be located and removed from the view's filter.
			 return FilterCriteriaHelper.ReplaceFilterCriteria(source, ConvertFindPanelTextToCriteriaOperator(view.FindFilterText, view, true), newOperand);
		 }

		 /// <summary>
		 /// Null for empty text; otherwise parses the text against the columns the find panel
		 /// searches and builds a Contains condition.
		 /// </summary>
		 public static CriteriaOperator ConvertFindPanelTextToCriteriaOperator(string findPanelText, GridView view, bool applyPrefixes) {
			 if(!string.IsNullOrEmpty(findPanelText)) {
				 FindSearchParserResults matchInfo = new FindSearchParser().Parse(findPanelText, GetFindToColumnsCollection(view));
				 if(applyPrefixes)
					 matchInfo.AppendColumnFieldPrefixes();
				 return DxFtsContainsHelperAlt.Create(matchInfo, FilterCondition.Contains, false);
			 }
			 return null;
		 }
  
     static ICollection GetFindToColumnsCollection(GridView view)
     {
          // ColumnView offers no public access to its find-column collection, so its non-public
          // method is called through reflection; this depends on that internal member existing.
          MethodInfo mi = typeof(ColumnView).GetMethod("GetFindToColumnsCollection", BindingFlags.Instance | BindingFlags.NonPublic);
          return mi.Invoke(view, null) as ICollection;
     }
         

         public static CriteriaOperator MyConvertFindPanelTextToCriteriaOperator(GridView view)
         {
             // Wraps the whole find text in double quotes and skips column prefixes, so the text
             // is passed to the parser as one quoted term.
             return ConvertFindPanelTextToCriteriaOperator(string.Format("\"{0}\"", view.FindFilterText), view, false);
         }


     }

     public class MyFindPanelFilterHelper
     {
         /// <summary>
         /// Initializes a new instance of the MyFindPanelFilterHelper class.
         /// </summary>
         public MyFindPanelFilterHelper(GridView view)
         {
             _View = view;
             view.CustomRowFilter += new RowFilterEventHandler(view_CustomRowFilter);
         }

         /// <summary>
         /// Acts only when the data source is an IList&lt;ReportFormsInfo&gt; and find text is
         /// present; otherwise the grid's normal filtering applies. Setting Handled makes the grid
         /// use e.Visible from the evaluator for this row.
         /// </summary>
         void view_CustomRowFilter(object sender, RowFilterEventArgs e) {
             IList<ReportFormsInfo> list = _View.DataSource as IList<ReportFormsInfo>;
             if (list == null || string.IsNullOrEmpty(_View.FindFilterText)) return;
             var allCriteria = FilterCriteriaHelper.ReplaceFindPanelCriteria(_View.DataController.FilterCriteria, _View, GetFindPanelCriteria());
             var evaluator = GetExpressionEvaluator(allCriteria);
             e.Handled = true;
             e.Visible = evaluator.Fit(list[e.ListSourceRow]);
         }

         GridView _View;

         string lastCriteria;
         ExpressionEvaluator lastEvaluator;

         /// <summary>
         /// The evaluator is rebuilt only when the criteria's string form changes, so the per-row
         /// calls during one pass reuse it.
         /// </summary>
         ExpressionEvaluator GetExpressionEvaluator(CriteriaOperator criteria) {
             if (criteria.ToString() == lastCriteria)
                 return lastEvaluator;
             lastCriteria = criteria.ToString();
             // Bound to ReportFormsInfo property descriptors, so the evaluated objects must be of
             // that type.
             var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(ReportFormsInfo));
             lastEvaluator = new ExpressionEvaluator(properties, criteria, false);
             return lastEvaluator;
         }

         #region Call Find
         CriteriaOperator GetFindPanelCriteria() {
             return FilterCriteriaHelper.MyConvertFindPanelTextToCriteriaOperator(_View);
         }
         #endregion
     }
       #endregion ---------------------------------------------------------------------

     static fmSearch()
     {
     }

   }
}
