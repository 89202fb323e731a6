/*
 * Groups the sub-documents taken into a merge and runs the 2015 variant of that merge. A
 * MergingGroup owns an ordered list of sub-documents, stamps itself onto each one it receives, and
 * tracks which member is main. SetDefaultMain and EnsureMainIsSet choose the first member whose
 * action is Merge. NdflMerger_2015 binds the generic merger to the 2015 root record and supplies
 * that record's sub-document type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
    #region class MergingGroup
    class MergingGroup
    {
        //---------------------------------------------
        static int fLastGroupNum = 0;
        public int GroupNum { get; set; }

        public IReadOnlyList<MergingSubDoc_Base> SubDocs => fSubDocs;
        //---------------------------------------------

        public IEnumerable<MergingSubDocOf<TRootRec>> SubDocsOf<TRootRec>()
            where TRootRec : SDRootRecord<TRootRec>, ISDPersonLinkSource, INdflRootRec, IFieldsHasheable, new()
        {
            foreach (var subDoc in fSubDocs)
            {
                // The cast goes through object because the list holds the base type. Every member
                // must really be a MergingSubDocOf<TRootRec>, or enumeration throws
                // InvalidCastException at that item.
                yield return (MergingSubDocOf<TRootRec>)(object)subDoc;
            }
        }

        readonly List<MergingSubDoc_Base> fSubDocs = new List<MergingSubDoc_Base>();

        //---------------------------------------------
        public MergingGroup()
        {
            fLastGroupNum++;
            GroupNum = fLastGroupNum;
        }
        // ----------------------------------------------------------
        public void Add(MergingSubDoc_Base aItem)
        {
            aItem.Group = this;
            fSubDocs.Add(aItem);
        }
        // ----------------------------------------------------------
        public void InsertAt(int aIndex, MergingSubDoc_Base aItem)
        {
            aItem.Group = this;
            fSubDocs.Insert(aIndex, aItem);
        }
        // ----------------------------------------------------------
        public MergingSubDoc_Base GetMain()
        {
            return fSubDocs.FirstOrDefault(x => x.IsMain);
        }
        // ----------------------------------------------------------
        public void SetMain(MergingSubDoc_Base aItem)
        {
            foreach (var item in fSubDocs)
            {
                // Only the reference match is marked main, and every other member is cleared.
                // Passing null, or an item that is not in the group, leaves the group with no
                // main.
                if (aItem != null && ReferenceEquals(item, aItem))
                {
                    item.IsMain = true;
                }
                else
                {
                    item.IsMain = false;
                }
            }
        }
        // ----------------------------------------------------------
        public void SetDefaultMain()
        {
            bool done = false;
            foreach (var item in fSubDocs)
            {
                // Only the first member with action Merge becomes main. With actions [Skip, Merge,
                // Merge], the second item is main and the others are cleared; with no Merge
                // members, none is main.
                if (item.Action == EnMergeAction.Merge)
                {
                    if (done)
                        item.IsMain = false;
                    else
                    {
                        item.IsMain = true;
                        done = true;
                    }
                }
                else 
                    item.IsMain = false;
            }
        }
        // ----------------------------------------------------------
        public void EnsureMainIsSet()
        {
            bool hasMain = fSubDocs.Any(x => x.IsMain);
            if (hasMain)
                return;
            // Nothing changes if a main already exists or no member reports CanSetToMain.
            // Otherwise the choice falls to SetDefaultMain, which goes by action, not by
            // CanSetToMain.
            bool canBeMain = fSubDocs.Any(x => x.CanSetToMain());
            if (!canBeMain)
                return;
            SetDefaultMain();
        }
        // ----------------------------------------------------------
    }
    #endregion class MergingGroup
    
    #region MergingWizard2015
    //----------------------------------------------------------------------
    class NdflMerger_2015 : NdflMergerOf<Ndfl_2015.RootRec>
    {
        public static void AskAndMerge(DocSlot aDoc, PfrDocContext aDocContext)
        {
            NdflMerger_2015 wiz = new NdflMerger_2015()
            {
                fDoc = aDoc,
                fDocContext = aDocContext
            };

            // UserBreakException is swallowed, so a break out of the merge flow ends the call
            // quietly; any other exception propagates to the caller.
            try
            {
                wiz.DoAskAndMerge();
            }
            catch (NdflMergerOf<Ndfl_2015.RootRec>.UserBreakException)
            {
            }
        }
        // ----------------------------------------------------------
        override protected PfrSubDocType GetSubDocTypeForRecords()
        {
            return PfrSubDocType.Ndfl2Data2015;
        }
        //---------------------------------------------------------
        override protected bool SheetHasKbk()
        {
            return false;
        }
    }
    #endregion MergingWizard2015
}
