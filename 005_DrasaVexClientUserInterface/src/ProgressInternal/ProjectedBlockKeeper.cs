/*
 * Two IProgressBlock adapters let a sub-task drive a slice RangeStart..RangeEnd of a parent block
 * as if it owned the whole 0..1 scale. Position writes are rescaled into the parent's slice.
 * Caption writes go to the parent's Caption or SubCaption according to the ProjectedCaption mode,
 * and stop, threading and sub-action calls pass through to the parent. ProjectedBlockKeeper only
 * forwards. ProjectedBlockKeeper2 also saves the parent's captions and StopEnabled, disables stop
 * and moves the parent to the slice start; on Dispose it moves the parent to the slice end and
 * restores what it saved. Both drop the parent reference on Dispose.
 */
using DrasaVex.CoreLib;
using System;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
    public class ProjectedBlockKeeper : IProgressBlock, IDisposable
    {
        private IProgressBlock fParent;
        private double fRangeStart;
        private double fRangeEnd = 1;
        private ProjectedCaption fCaptionProjectingType;

        /// <summary>
        /// Local copies of the child's texts. The getters return these values, not the parent's
        /// current texts.
        /// </summary>
        private string fCaption;
        private string fSubCaption;

        /// <summary>
        /// Stored on the child's own 0..1 scale, not on the parent's scale.
        /// </summary>
        private double fPosition;

        private bool fIsDisposed;


        public ProjectedBlockKeeper(IProgressBlock aParent, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
        {
            fParent = aParent;
            fRangeStart = aRangeStart;
            fRangeEnd = aRangeEnd;
            fCaptionProjectingType = aCaptionProjectionType;

            // Only the one-to-one mode starts from the parent's texts. In the other modes both
            // local captions start null.
            if (fParent != null)
            {
                switch (fCaptionProjectingType)
                {
                case ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption:
                    fCaption = fParent.Caption;
                    fSubCaption = fParent.SubCaption;
                    break;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops the parent reference, and the guard makes any further call do nothing. The
        /// parent's captions and position are left as they are.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if ((aDisposing) && (! fIsDisposed))
            {
                fIsDisposed = true;
                fParent = null;
            }
        }

        /// <summary>
        /// The row counts are ignored. Only the bar flag is forwarded, through the property below.
        /// </summary>
        void IProgressBlock.SetAppearance(bool aIsProgressBar, int aCaptionRowsCount, int aSubCaptionRowsCount)
        {
            ((IProgressBlock)this).IsProgressBarVisible = aIsProgressBar;
        }

        bool IProgressBlock.IsProgressBarVisible
        {
            get
            {
                if (fParent == null)
                {
                    return false;
                }
                return fParent.IsProgressBarVisible;
            }
            // Only true is forwarded, so a child can show the parent's bar but never hide it.
            set
            {
                if (fParent != null)
                {
                    if (value)
                    {
                        fParent.IsProgressBarVisible = value;
                    }
                }
            }
        }

        string IProgressBlock.Caption
        {
            get
            {
                return fCaption;
            }
            set
            {
                fCaption = value;
                RefreshCaption();
            }
        }

        string IProgressBlock.SubCaption
        {
            get
            {
                return fSubCaption;
            }
            set
            {
                fSubCaption = value;
                RefreshCaption();
            }
        }

        double IProgressBlock.Position
        {
            get
            {
                return fPosition;
            }
            set
            {
                // Example: slice 0.2..0.6 with the child Position set to 0.5 gives the parent 0.2
                // + 0.5 * 0.4 = 0.4. The value is first passed through Stuff.LimitToRange with
                // bounds 0 and 1.
                fPosition = Stuff.LimitToRange(value, 0.0d, 1.0d);
                fParent.Position = fRangeStart + fPosition * (fRangeEnd - fRangeStart);
            }
        }

        bool IProgressBlock.IsStub
        {
            get { return false; }
        }

        /// <summary>
        /// Writes both local texts out whenever either one changes. Any mode not listed here leaves
        /// the parent's captions untouched.
        /// </summary>
        private void RefreshCaption()
        {
            switch (fCaptionProjectingType)
            {
            default:
                break;
            case ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption:
                fParent.Caption = fCaption;
                fParent.SubCaption = fSubCaption;
                break;
            // In this mode the child's SubCaption is stored locally but never shown.
            case ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption:
                fParent.SubCaption = fCaption;
                break;
            case ProjectedCaption.CaptionPlusSubCaptionToSubCaption:
                fParent.SubCaption = ConcatCaptions(fCaption, fSubCaption);
                break;
            }
        }

        /// <summary>
        /// Example: "Loading ..." and "a.txt" give "Loading - a.txt". One trailing " ...", "..." or
        /// "." is removed before the separator is added. If either part is empty, the other part is
        /// returned unchanged.
        /// </summary>
        private static string ConcatCaptions(string aCaption, string aSubCaption)
        {
            if (Stuff.IsNullOrEmpty(aSubCaption))
            {
                return aCaption;
            }

            if (Stuff.IsNullOrEmpty(aCaption))
            {
                return aSubCaption;
            }

            string newCaption = aCaption;
            if (newCaption.EndsWith(" ..."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 4);
            }
            else if (newCaption.EndsWith("..."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 3);
            }
            else if (newCaption.EndsWith("."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 1);
            }

            return newCaption + " - " + aSubCaption;
        }

        bool IProgressBlock.StopVisible
        {
            get { return fParent.StopVisible; }
        }

        bool IProgressBlock.StopEnabled
        {
            get
            {
                return fParent.StopEnabled;
            }
            set
            {
                fParent.StopEnabled = value;
            }
        }

        bool IProgressBlock.IsStopPressed(bool aDoEvents)
        {
            return fParent.IsStopPressed(aDoEvents);
        }

        /// <summary>
        /// Goes straight to the parent, so the sub-action does not see this block's range mapping.
        /// </summary>
        void IProgressBlock.ExecuteSubAction(Action<IProgressBlock> aSubAction, string aInitialCaption)
        {
            fParent.ExecuteSubAction(aSubAction, aInitialCaption);
        }

        /// <summary>
        /// Passes this block, not the parent, so the nested range is taken relative to this block's
        /// slice.
        /// </summary>
        void IProgressBlock.ExecuteProjected(Action<IProgressBlock> aSubAction, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
        {
            ProgressManager.ExecuteProjected(aSubAction, this, aRangeStart, aRangeEnd, aCaptionProjectionType);
        }

        void IProgressBlock.InvokeInMainThread(Action aAction)
        {
            fParent.InvokeInMainThread(aAction);
        }
    }

    public class ProjectedBlockKeeper2 : IProgressBlock, IDisposable
    {
        private IProgressBlock fParent;
        private double fRangeStart;
        private double fRangeEnd = 1;
        private ProjectedCaption fCaptionProjectingType;

        private string fCaption;
        private string fSubCaption;

        private double fPosition;

        /// <summary>
        /// Parent state saved at construction and written back by DoEpilogue.
        /// </summary>
        private string fOldCaption;
        private string fOldSubCaption;
        private bool fOldStopEnabled;

        private bool fIsDisposed;


        public ProjectedBlockKeeper2(IProgressBlock aParent, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
        {
            fParent = aParent;
            fRangeStart = aRangeStart;
            fRangeEnd = aRangeEnd;
            fCaptionProjectingType = aCaptionProjectionType;

            if (fParent != null)
            {
                // With a null parent nothing is saved or changed, and DoEpilogue later does
                // nothing.
                fOldCaption = fParent.Caption;
                fOldSubCaption = fParent.SubCaption;
                fOldStopEnabled = fParent.StopEnabled;

                switch (fCaptionProjectingType)
                {
                case ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption:
                    fCaption = fParent.Caption; // if parent.Caption changes inside child action, it won't return to parent.Caption, unless we ask explicitly here
                    fSubCaption = fParent.SubCaption;
                    break;
                }

                // Stop is disabled on the parent while the child runs. The child can turn it back
                // on through StopEnabled, which writes to the parent.
                fParent.StopEnabled = false;
                // The parent jumps to the slice start at once, while the child's own fPosition
                // stays 0.
                fParent.Position = fRangeStart;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// DoEpilogue runs once, before the parent reference is dropped. A second Dispose is a
        /// no-op.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if ((aDisposing) && (!fIsDisposed))
            {
                fIsDisposed = true;

                DoEpilogue();

                fParent = null;
            }
        }

        private void DoEpilogue()
        {
            if (fParent != null)
            {
                // The parent jumps to the slice end unless stop was enabled before and is now
                // pressed, so a stopped run keeps its partial position. Example: if
                // fOldStopEnabled is false, the end is always written.
                if ((!fOldStopEnabled) || (!fParent.IsStopPressed(false)))
                {
                    fParent.Position = fRangeEnd;
                }

                // StopEnabled is restored first, and then both saved captions are written back.
                // This undoes whatever the child wrote through RefreshCaption.
                fParent.StopEnabled = fOldStopEnabled;
                fParent.Caption = fOldCaption;
                fParent.SubCaption = fOldSubCaption;
            }
        }

        void IProgressBlock.SetAppearance(bool aIsProgressBar, int aCaptionRowsCount, int aSubCaptionRowsCount)
        {
            ((IProgressBlock)this).IsProgressBarVisible = aIsProgressBar;
        }

        bool IProgressBlock.IsProgressBarVisible
        {
            get
            {
                if (fParent == null)
                {
                    return false;
                }
                return fParent.IsProgressBarVisible;
            }
            set
            {
                if (fParent != null)
                {
                    if (value)
                    {
                        fParent.IsProgressBarVisible = value;
                    }
                }
            }
        }

        string IProgressBlock.Caption
        {
            get
            {
                return fCaption;
            }
            set
            {
                fCaption = value;
                RefreshCaption();
            }
        }

        string IProgressBlock.SubCaption
        {
            get
            {
                return fSubCaption;
            }
            set
            {
                fSubCaption = value;
                RefreshCaption();
            }
        }

        double IProgressBlock.Position
        {
            get
            {
                return fPosition;
            }
            set
            {
                fPosition = Stuff.LimitToRange(value, 0.0d, 1.0d);
                fParent.Position = fRangeStart + fPosition * (fRangeEnd - fRangeStart);
            }
        }

        bool IProgressBlock.IsStub
        {
            get { return false; }
        }

        /// <summary>
        /// Same routing as in ProjectedBlockKeeper. Anything written here is overwritten by the
        /// saved captions when DoEpilogue runs.
        /// </summary>
        private void RefreshCaption()
        {
            switch (fCaptionProjectingType)
            {
            default:
                break;
            case ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption:
                fParent.Caption = fCaption;
                fParent.SubCaption = fSubCaption;
                break;
            case ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption:
                fParent.SubCaption = fCaption;
                break;
            case ProjectedCaption.CaptionPlusSubCaptionToSubCaption:
                fParent.SubCaption = ConcatCaptions(fCaption, fSubCaption);
                break;
            }
        }

        private static string ConcatCaptions(string aCaption, string aSubCaption)
        {
            if (Stuff.IsNullOrEmpty(aSubCaption))
            {
                return aCaption;
            }

            if (Stuff.IsNullOrEmpty(aCaption))
            {
                return aSubCaption;
            }

            string newCaption = aCaption;
            if (newCaption.EndsWith(" ..."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 4);
            }
            else if (newCaption.EndsWith("..."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 3);
            }
            else if (newCaption.EndsWith("."))
            {
                newCaption = Stuff.Left(newCaption, newCaption.Length - 1);
            }

            return newCaption + " - " + aSubCaption;
        }

        bool IProgressBlock.StopVisible
        {
            get { return fParent.StopVisible; }
        }

        bool IProgressBlock.StopEnabled
        {
            get
            {
                return fParent.StopEnabled;
            }
            set
            {
                fParent.StopEnabled = value;
            }
        }

        bool IProgressBlock.IsStopPressed(bool aDoEvents)
        {
            return fParent.IsStopPressed(aDoEvents);
        }

        /// <summary>
        /// Bypasses this block's slice and goes to the parent directly.
        /// </summary>
        void IProgressBlock.ExecuteSubAction(Action<IProgressBlock> aSubAction, string aInitialCaption)
        {
            fParent.ExecuteSubAction(aSubAction, aInitialCaption);
        }

        /// <summary>
        /// Nesting through this block keeps the nested range inside this block's slice.
        /// </summary>
        void IProgressBlock.ExecuteProjected(Action<IProgressBlock> aSubAction, double aRangeStart, double aRangeEnd, ProjectedCaption aCaptionProjectionType)
        {
            ProgressManager.ExecuteProjected(aSubAction, this, aRangeStart, aRangeEnd, aCaptionProjectionType);
        }

        void IProgressBlock.InvokeInMainThread(Action aAction)
        {
            fParent.InvokeInMainThread(aAction);
        }
    }
}
