/*
 * Ring-buffer bookkeeping shared by windowed filters. SetWindowSize resets the count and position,
 * then lets the subclass reallocate its storage.
 */
namespace DrasaVex.CoreLib.Internal
{
    public abstract class WindowedSequenceFilterBase
    {
        protected int fWindowSize;
        protected int fCount;
        protected int fPos = -1;
        protected abstract void WindowSizeChanged(int aNewSize);
        public void SetWindowSize(int aSize)
        {
            fWindowSize = aSize;
            fCount = 0;
            fPos = -1;
            WindowSizeChanged(aSize);
        }
        /// <summary>
        /// Advances fPos around the ring. With a window of 3, the first three calls return false,
        /// and the fourth reuses slot 0 and returns true.
        /// </summary>
        protected bool PrepareNextValue()
        {
            var result = false;
            if (fCount >= fWindowSize)
                result = true;
            else
                fCount++;
            fPos++;
            if (fPos >= fWindowSize)
            {
                result = true;
                fPos = 0;
            }
            return result;
        }
    }
}
