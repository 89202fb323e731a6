/*
 * Keeps an ordered registry of per-column string expressions over ISubDocExItem rows.
 * RegisterExpression gives each distinct column ID a slot index, and Evaluate runs the expression
 * in one slot against one item. The list and the dictionary are filled and cleared together, so a
 * slot index is both the list position and the registration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.SDCore {
    //==========================================================================    
    // SDListExpressionsHolder
    //==========================================================================    
    internal class SDListExpressionsHolder {
        
        //----------------------------------------------------------------------
        private class TItem {
            public int Index;
            public string ColumnID;
            public Func<ISubDocExItem, string> Expr;
        }

        //----------------------------------------------------------------------        
        private readonly List<TItem> fItems = new List<TItem>();
        private readonly Dictionary<string, TItem> fItemsByColumnID = new Dictionary<string, TItem>();

        //----------------------------------------------------------------------        
        public void Clear() {
            fItems.Clear();
            fItemsByColumnID.Clear();
        }

        //----------------------------------------------------------------------        
        public int RegisterExpression(string aColumnID, Func<ISubDocExItem, string> aExpr) {
            // A column ID that is already registered returns its existing index, and the new
            // expression is ignored, so the first expression for an ID wins.
            TItem lPrev = Stuff.GetValueDef(fItemsByColumnID, aColumnID);

            if (lPrev == null) {
                // Index is the count before adding, so registrations get 0, 1, 2 and so on,
                // matching the position in fItems; a third new column gets 2.
                lPrev = new TItem() {
                    Index = fItemsByColumnID.Count,
                    ColumnID = aColumnID,
                    Expr = aExpr
                };
                fItemsByColumnID.Add(aColumnID, lPrev);
                fItems.Add(lPrev);
            }

            return lPrev.Index;
        }

        //----------------------------------------------------------------------
        public string Evaluate(int aExprIndex, ISubDocExItem aItem) {
            // An index never registered, or any index after Clear, yields null instead of
            // throwing.
            if (aExprIndex < 0 || aExprIndex >= fItems.Count) {
                return null;
            }

            TItem lItem = fItems[aExprIndex];
            
            return lItem.Expr(aItem);
        }

    }
}
