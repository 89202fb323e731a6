/*
 * Stores named values in a lazily created list used as a stack. AddVariable appends even when the
 * name already exists. Lookups scan from the newest entry backwards, so a later entry hides
 * earlier ones with the same name. A missing name raises InvalidOperationException, except in
 * GetVariable with WithError false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


using DrasaVex.Client.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public class TVariables
    {
        const string cMessageBoxTitleEx = "ПРИМЕР СОФТ" + ": "
            + "RENBERIO.B2N.Client.PrintDoc.Eval.TVariables: ";

        private Collection<TVariable> mStack;
        /// <summary>
        /// Creates the list on first access, so callers never see null.
        /// </summary>
        private Collection<TVariable> Stack
        {
            get
            {
                if (mStack == null)
                {
                    mStack = new Collection<TVariable>();
                }
                return mStack;
            }
        }

        public int Count
        {
            get
            {
                return Stack.Count();
            }
        }

        /// <summary>
        /// Returns the index of the newest entry whose name matches exactly and case-sensitively.
        /// If no entry matches, the loop ends at -1; with three entries and no match, i goes 2, 1,
        /// 0, then -1.
        /// </summary>
        private int IndexByName(string Name)   
        {
            int i;
            for (i = Stack.Count() - 1; i >= 0; i--)
            {
                if (Stack[i].Name == Name)
                {
                    break;
                }
            }
            return i;
        }

        public void AddVariable(string aName, object aValue)   
        {
            Stack.Add(new TVariable(aName, aValue));
        }

        public void DelVariable(string aName)
        {
            int i = IndexByName(aName);
            if (i < 0)
            {
                throw new InvalidOperationException(cMessageBoxTitleEx + "DelVariable()" + "\r\n"
                    + @"Для удаления не найдена переменная " + aName);
            }
            Stack.Remove(Stack[i]);
        }

        public void SetVariable(string aName, object aValue)
        {
            int i = IndexByName(aName);
            if (i >= 0)
            {
                // Only the newest duplicate is replaced, and the new value moves to the end.
                Stack.Remove(Stack[i]);
            }
            AddVariable(aName, aValue);
        }

        public object GetVariable(string aName, bool WithError = true)
        {
            object Result;
            int i = IndexByName(aName);
            if (i < 0)
            {
                // With WithError false, a missing name and a stored null both return null.
                if (WithError)
                {
                    throw new InvalidOperationException(cMessageBoxTitleEx + "GetVariable()" 
                        + @"Не найдена переменная " + aName + ".");
                }
                Result = null;
            }
            else
            {
                Result = Stack[i].Value;
            }
            return Result;
        }
    }
}
