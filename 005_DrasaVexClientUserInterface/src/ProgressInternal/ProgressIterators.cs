/*
 * Wraps collections so that a plain foreach loop moves an IProgressBlock forward and checks the
 * stop button before each item. CollectionIterator sets the block's Position straight from the
 * item index, over 0..1 or over a given sub-range. FilesListIterator and WeightedListIterator
 * split 0..1 into one slice per item, sized by capped file length or capped weight. For each item
 * they also hand out a child block from ProgressManager.CreateProjected that covers that item's
 * slice. Each enumerator calls IsStopPressed(true) before it advances, so a stop request ends the
 * loop at the next item, either by returning false or by throwing a given break exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DrasaVex.Client.UserInterface.ProgressInternal
{
    public static class ProgressIterators
    {
        /// <summary>
        /// Every GetEnumerator call builds a new Enumerator, and that constructor already writes
        /// the start Position. Beginning a foreach therefore resets the shared progress block, and
        /// two live enumerations write to the same block.
        /// </summary>
        public class CollectionIterator<T> : IReadOnlyCollection<T>
        {
            public class Enumerator : IEnumerator<T>, IDisposable
            {
                /// <summary>
                /// Kept beside the enumerator so that Count can be read again when the source grows
                /// during enumeration or on Reset.
                /// </summary>
                private IReadOnlyCollection<T> fSrcCollection;
                private IEnumerator<T> fSrcEnumerator;

                private IProgressBlock fProgress;

                /// <summary>
                /// Divisor for the progress ratio, taken from the source Count at construction.
                /// </summary>
                private int fCount;
                private int fIndex;

                /// <summary>
                /// When null, a stop request ends enumeration quietly. Otherwise this same
                /// exception instance is thrown out of MoveNext.
                /// </summary>
                private Exception fUserBreakException;

                /// <summary>
                /// The range fields describe the slice that Position moves through. The plain
                /// constructor uses 0..1, so fRangeEnd is 1 there.
                /// </summary>
                private bool fIsRange;
                private double fRangeStart;
                private double fRangeEnd;
                private double fRangeLength;

                public Enumerator(IReadOnlyCollection<T> aSrcCollection, IProgressBlock aProgress, Exception aUserBreakException)
                {
                    fSrcCollection = aSrcCollection;
                    fSrcEnumerator = aSrcCollection.GetEnumerator();
                    fProgress = aProgress;
                    fCount = aSrcCollection.Count;
                    fIndex = -1;
                    fUserBreakException = aUserBreakException;

                    fIsRange = false;
                    fRangeStart = 0;
                    fRangeEnd = 1;
                    fRangeLength = 1;

                    // The block is reset when the enumerator is created, before the first MoveNext
                    // call.
                    fProgress.Position = 0;
                }

                public Enumerator(IReadOnlyCollection<T> aSrcCollection, IProgressBlock aProgress, Exception aUserBreakException,
                    double aRangeStart, double aRangeEnd)
                {
                    fSrcCollection = aSrcCollection;
                    fSrcEnumerator = aSrcCollection.GetEnumerator();
                    fProgress = aProgress;
                    fCount = aSrcCollection.Count;
                    fIndex = -1;
                    fUserBreakException = aUserBreakException;

                    fIsRange = true;
                    fRangeStart = aRangeStart;
                    fRangeEnd = aRangeEnd;

                    // Equal or reversed bounds, or bounds closer than 1e-07, raise
                    // ArgumentException. The check runs only here, so a bad range on
                    // CollectionIterator fails at GetEnumerator and not at construction.
                    fRangeLength = aRangeEnd - aRangeStart;
                    if (fRangeLength <= 1e-07)
                    {
                        throw new ArgumentException("RangeEnd must be greater than RangeStart.");
                    }

                    fProgress.Position = aRangeStart;
                }

                /// <summary>
                /// Disposes only the source enumerator. The progress block keeps its last Position.
                /// </summary>
                void IDisposable.Dispose()
                {
                    fSrcEnumerator.Dispose();
                }

                T IEnumerator<T>.Current
                {
                    get { return fSrcEnumerator.Current; }
                }

                object IEnumerator.Current
                {
                    get { return fSrcEnumerator.Current; }
                }

                bool IEnumerator.MoveNext()
                {
                    // Polled before the source is advanced, so no item is fetched after a stop
                    // request.
                    if (fProgress.IsStopPressed(true))
                    {
                        if (fUserBreakException != null)
                        {
                            throw fUserBreakException;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (fSrcEnumerator.MoveNext())
                    {
                        fIndex++;

                        // If the source has grown past the captured Count, Count is read again so
                        // that the ratio below stays under 1.
                        if (fIndex >= fCount)
                        {
                            if (fSrcCollection != null)
                            {
                                fCount = fSrcCollection.Count;
                            }
                        }

                        double pos;
                        if (fIsRange)
                        {
                            // Example: range 0.2..0.6 with 4 items. The third item (index 2)
                            // reports 0.2 + 2 * 0.4 / 4 = 0.4.
                            pos = fRangeStart + fIndex * fRangeLength / (fCount > 0 ? fCount : 1);
                        }
                        else
                        {
                            // Position is the fraction done before the current item is processed.
                            // With 4 items the reports are 0, 0.25, 0.5 and 0.75, and 1 is reached
                            // only when the source runs out.
                            pos = (double)fIndex / (fCount > 0 ? fCount : 1);
                        }

                        fProgress.Position = pos;

                        return true;
                    }
                    else
                    {
                        // Reached only when the source is exhausted. A stop request returns
                        // earlier and leaves the last index-based Position in place.
                        fProgress.Position = fRangeEnd;
                        return false;
                    }
                }

                /// <summary>
                /// Rewinds both the index and the progress block, and reads Count again in case the
                /// source changed.
                /// </summary>
                void IEnumerator.Reset()
                {
                    fSrcEnumerator.Reset();
                    fIndex = -1;
                    if (fSrcCollection != null)
                    {
                        fCount = fSrcCollection.Count;
                    }
                    fProgress.Position = fRangeStart;
                }
            }


            private IReadOnlyCollection<T> fSrcCollection;
            private IProgressBlock fProgress;
            private Exception fUserBreakException;

            private bool fIsRange;
            private double fRangeStart;
            private double fRangeEnd;

            public CollectionIterator(IReadOnlyCollection<T> aSrcCollection, IProgressBlock aProgress,
                Exception aUserBreakException)
            {
                fSrcCollection = aSrcCollection;
                fProgress = aProgress;
                fUserBreakException = aUserBreakException;

                fIsRange = false;
                fRangeStart = 0;
                fRangeEnd = 1;
            }

            /// <summary>
            /// The range is stored unchecked here and is validated only when an Enumerator is
            /// created.
            /// </summary>
            public CollectionIterator(IReadOnlyCollection<T> aSrcCollection, IProgressBlock aProgress,
                Exception aUserBreakException, double aRangeStart, double aRangeEnd)
            {
                fSrcCollection = aSrcCollection;
                fProgress = aProgress;
                fUserBreakException = aUserBreakException;

                fIsRange = true;
                fRangeStart = aRangeStart;
                fRangeEnd = aRangeEnd;
            }

            int IReadOnlyCollection<T>.Count
            {
                get { return fSrcCollection.Count; }
            }

            IEnumerator<T> IEnumerable<T>.GetEnumerator()
            {
                return IntGetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return IntGetEnumerator();
            }

            private IEnumerator<T> IntGetEnumerator()
            {
                if (fIsRange)
                {
                    return new CollectionIterator<T>.Enumerator(fSrcCollection, fProgress, fUserBreakException, fRangeStart, fRangeEnd);
                }
                else
                {
                    return new CollectionIterator<T>.Enumerator(fSrcCollection, fProgress, fUserBreakException);
                }
            }
        }


        /// <summary>
        /// Pairs a source item with the child block for its slice. Disposing the pair disposes that
        /// child block.
        /// </summary>
        public class TFileProgress<T> : IDisposable
        {
            public T Item;
            public IProgressBlock Progress;

            public void Dispose()
            {
                if (Progress != null)
                {
                    Progress.Dispose();
                }
            }
        }

        /// <summary>
        /// All file sizes are read once, in the constructor. Every enumeration then reuses the same
        /// slices, even if files change on disk later.
        /// </summary>
        public class FilesListIterator<T> : IEnumerable<TFileProgress<T>>
        {
            /// <summary>
            /// Per-item record: the size read from disk, the capped size used for weighting, and
            /// the resulting fraction slice of the parent.
            /// </summary>
            public class TFileItem
            {
                public T SourceItem;
                public string FileName;
                public long OriginalSize;
                public long AdjustedSize;
                public double RangeStart;
                public double RangeEnd;
            }

            public class Enumerator : IEnumerator<TFileProgress<T>>, IDisposable
            {
                private int fIndex = -1;

                private IProgressBlock fParentProgress;
                private List<TFileItem> fFileItems;

                private Exception fUserBreakException;

                /// <summary>
                /// The last pair handed out. Dispose and Reset dispose only this pair's block, so
                /// blocks from earlier items are left to the loop body to dispose.
                /// </summary>
                private TFileProgress<T> fCurrent;

                public Enumerator(IProgressBlock aParentProgress, List<TFileItem> aFileItems)
                {
                    fParentProgress = aParentProgress;
                    fFileItems = aFileItems;

                    fIndex = -1;
                    fCurrent = null;
                }

                void IDisposable.Dispose()
                {
                    if ((fCurrent != null) && (fCurrent.Progress != null))
                    {
                        fCurrent.Progress.Dispose();
                    }
                }

                TFileProgress<T> IEnumerator<TFileProgress<T>>.Current
                {
                    get { return fCurrent; }
                }

                object IEnumerator.Current
                {
                    get { return fCurrent; }
                }

                bool IEnumerator.MoveNext()
                {
                    // Checked on the parent before the next child block is created. A stop request
                    // ends the enumeration.
                    if (fParentProgress.IsStopPressed(true))
                    {
                        if (fUserBreakException != null)
                        {
                            throw fUserBreakException;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // A null source makes the list null, and the enumeration is then empty.
                    if (fFileItems == null)
                    {
                        return false;
                    }

                    if (fIndex + 1 >= fFileItems.Count)
                    {
                        return false;
                    }

                    fIndex++;

                    // A new pair is built on each step. The previous pair's block is not disposed
                    // here.
                    fCurrent = new TFileProgress<T>();
                    fCurrent.Item = fFileItems[fIndex].SourceItem;
                    // The child block maps its own 0..1 onto this item's RangeStart..RangeEnd of
                    // the parent, with Caption and SubCaption projected one to one.
                    fCurrent.Progress = ProgressManager.CreateProjected(fParentProgress, fFileItems[fIndex].RangeStart, fFileItems[fIndex].RangeEnd, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption);

                    return true;
                }

                void IEnumerator.Reset()
                {
                    if ((fCurrent != null) && (fCurrent.Progress != null))
                    {
                        fCurrent.Progress.Dispose();
                    }
                    fIndex = -1;
                    fCurrent = null;
                }
            }


            private List<TFileItem> fFileItems;
            private IProgressBlock fParentProgress;

            public FilesListIterator(IProgressBlock aParentProgress, IReadOnlyCollection<T> aSrcItems, Func<T, string> aGetFileName)
            {
                this.fParentProgress = aParentProgress;
                this.fFileItems = BuildFilesList(aSrcItems, aGetFileName);
            }

            /// <summary>
            /// Returns null for a null source and an empty list for an empty one. Otherwise it
            /// returns one TFileItem per source item, in enumeration order.
            /// </summary>
            private static List<TFileItem> BuildFilesList(IReadOnlyCollection<T> aSrcItems, Func<T, string> aGetFileName)
            {
                if (aSrcItems == null)
                {
                    return null;
                }

                int count = aSrcItems.Count;
                if (count == 0)
                {
                    return new List<TFileItem>();
                }

                List<TFileItem> result = new List<TFileItem>(count);
                int index = -1;

                foreach (T item in aSrcItems)
                {
                    index++;

                    TFileItem recItem = new TFileItem();
                    recItem.SourceItem = item;
                    // aGetFileName is called outside the try block, so exceptions from it
                    // propagate out of the constructor.
                    recItem.FileName = aGetFileName(item);
                    recItem.OriginalSize = 0;
                    // A missing file, or any exception while reading its length, leaves
                    // OriginalSize at 0. Such a file gets a zero-width slice.
                    try
                    {
                        if (File.Exists(recItem.FileName))
                        {
                            FileInfo fi = new FileInfo(recItem.FileName);
                            recItem.OriginalSize = fi.Length;
                        }
                    }
                    catch
                    {
                    }

                    result.Add(recItem);
                }

                long maxSize = result.Max(x => x.OriginalSize);
                // Cap = max(largest size / 500, 1024). Sizes at or above the cap all weigh the
                // same, and smaller files keep their true size.
                long safeSize = maxSize / 500;
                if (safeSize < 1024)
                {
                    safeSize = 1024;
                }
                foreach (TFileItem recItem in result)
                {
                    // Example: sizes 0, 500 and 3000. The cap is max(3000 / 500, 1024) = 1024, so
                    // the adjusted sizes are 0, 500 and 1024, with a total of 1524.
                    recItem.AdjustedSize = Math.Min(recItem.OriginalSize, safeSize);
                }
                long adjTotalSize = result.Sum(x => x.AdjustedSize);
                long cumSize = 0;
                double fadjTotalSize = adjTotalSize;
                foreach (TFileItem recItem in result)
                {
                    // Slices follow one another from 0. Continuing the example, the slices are
                    // 0..0, 0..0.328 and 0.328..1.
                    recItem.RangeStart = cumSize / fadjTotalSize;
                    cumSize += recItem.AdjustedSize;
                    recItem.RangeEnd = cumSize / fadjTotalSize;
                }

                return result;
            }

            public IEnumerator<TFileProgress<T>> GetEnumerator()
            {
                return IntGetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return IntGetEnumerator();
            }

            private IEnumerator<TFileProgress<T>> IntGetEnumerator()
            {
                return new FilesListIterator<T>.Enumerator(fParentProgress, fFileItems);
            }
        }


        /// <summary>
        /// Same pairing as TFileProgress, for weight-based slices.
        /// </summary>
        public class TWeightedProgress<T> : IDisposable
        {
            public T Item;
            public IProgressBlock Progress;

            public void Dispose()
            {
                if (Progress != null)
                {
                    Progress.Dispose();
                }
            }
        }

        /// <summary>
        /// Works like FilesListIterator, but each item's size comes from the caller's weight
        /// function. The function is called once per item, at construction.
        /// </summary>
        public class WeightedListIterator<T> : IEnumerable<TWeightedProgress<T>>
        {
            public class TItemData
            {
                public T SourceItem;
                public double OriginalWeight;
                public double AdjustedWeight;
                public double RangeStart;
                public double RangeEnd;
            }

            public class Enumerator : IEnumerator<TWeightedProgress<T>>, IDisposable
            {
                private int fIndex = -1;

                private IProgressBlock fParentProgress;
                private List<TItemData> fItems;

                private Exception fUserBreakException;

                private TWeightedProgress<T> fCurrent;

                public Enumerator(IProgressBlock aParentProgress, List<TItemData> aItems)
                {
                    fParentProgress = aParentProgress;
                    fItems = aItems;

                    fIndex = -1;
                    fCurrent = null;
                }

                void IDisposable.Dispose()
                {
                    if ((fCurrent != null) && (fCurrent.Progress != null))
                    {
                        fCurrent.Progress.Dispose();
                    }
                }

                TWeightedProgress<T> IEnumerator<TWeightedProgress<T>>.Current
                {
                    get { return fCurrent; }
                }

                object IEnumerator.Current
                {
                    get { return fCurrent; }
                }

                bool IEnumerator.MoveNext()
                {
                    if (fParentProgress.IsStopPressed(true))
                    {
                        if (fUserBreakException != null)
                        {
                            throw fUserBreakException;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // A null source gives a null list and an empty enumeration.
                    if (fItems == null)
                    {
                        return false;
                    }

                    if (fIndex + 1 >= fItems.Count)
                    {
                        return false;
                    }

                    fIndex++;

                    // A fresh pair is made for each item. Earlier pairs' blocks are left to the
                    // caller to dispose.
                    fCurrent = new TWeightedProgress<T>();
                    fCurrent.Item = fItems[fIndex].SourceItem;
                    fCurrent.Progress = ProgressManager.CreateProjected(fParentProgress, fItems[fIndex].RangeStart, fItems[fIndex].RangeEnd, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption);

                    return true;
                }

                void IEnumerator.Reset()
                {
                    if ((fCurrent != null) && (fCurrent.Progress != null))
                    {
                        fCurrent.Progress.Dispose();
                    }
                    fIndex = -1;
                    fCurrent = null;
                }
            }


            private List<TItemData> fItems;
            private IProgressBlock fParentProgress;

            public WeightedListIterator(IProgressBlock aParentProgress, IReadOnlyCollection<T> aSrcItems, Func<T, double> aGetItemWeight)
            {
                fParentProgress = aParentProgress;
                fItems = BuildItemsList(aSrcItems, aGetItemWeight);
            }

            private static List<TItemData> BuildItemsList(IReadOnlyCollection<T> aSrcItems, Func<T, double> aGetItemWeight)
            {
                if (aSrcItems == null)
                {
                    return null;
                }

                int count = aSrcItems.Count;
                if (count == 0)
                {
                    return new List<TItemData>();
                }

                List<TItemData> result = new List<TItemData>(count);
                int index = -1;

                foreach (T item in aSrcItems)
                {
                    index++;

                    TItemData recItem = new TItemData();
                    recItem.SourceItem = item;
                    recItem.OriginalWeight = aGetItemWeight(item);

                    result.Add(recItem);
                }

                double maxWeight = result.Max(x => x.OriginalWeight);
                // Cap = largest weight / 500. If the largest weight is 0 or negative, the cap
                // becomes 1.
                double safeWeight = maxWeight / 500;
                if (safeWeight <= 0)
                {
                    safeWeight = 1;
                }
                foreach (TItemData recItem in result)
                {
                    // Example: weights 10, 1000 and 0.5. The cap is 1000 / 500 = 2, so the
                    // adjusted weights are 2, 2 and 0.5, with a total of 4.5.
                    recItem.AdjustedWeight = Math.Min(recItem.OriginalWeight, safeWeight);
                }
                double adjTotalWeight = result.Sum(x => x.AdjustedWeight);
                double cumWeight = 0;
                foreach (TItemData recItem in result)
                {
                    // Continuing the example, the slices are 0..0.444, 0.444..0.889 and 0.889..1.
                    recItem.RangeStart = cumWeight / adjTotalWeight;
                    cumWeight += recItem.AdjustedWeight;
                    recItem.RangeEnd = cumWeight / adjTotalWeight;
                }

                return result;
            }

            public IEnumerator<TWeightedProgress<T>> GetEnumerator()
            {
                return IntGetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return IntGetEnumerator();
            }

            private IEnumerator<TWeightedProgress<T>> IntGetEnumerator()
            {
                return new WeightedListIterator<T>.Enumerator(fParentProgress, fItems);
            }
        }
    }
}
