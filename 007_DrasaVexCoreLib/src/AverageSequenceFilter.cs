/*
 * Keeps the mean of the most recent values. AddValue writes each value into a ring slot chosen by
 * the base class and updates a running sum, so it never rescans the window.
 */
using DrasaVex.CoreLib.Internal;
namespace DrasaVex.CoreLib
{
    public class AverageSequenceFilter : WindowedSequenceFilterBase
    {
        double[] fWindow;
        double fSum;
        double fLastFilteredValue;
        public AverageSequenceFilter() { }
        public AverageSequenceFilter(int aWindowSize)
        {
            if (aWindowSize > 0)
                SetWindowSize(aWindowSize);
        }
        protected override void WindowSizeChanged(int aNewSize)
        {
            fWindow = new double[aNewSize];
            fSum = 0.0;
            fLastFilteredValue = 0.0;
        }
        public double AddValue(double aValue)
        {
            // Once the window is full, the slot being reused holds the oldest value, so that value
            // leaves the sum before the new one enters.
            if (PrepareNextValue())
                fSum -= fWindow[fPos];
            fWindow[fPos] = aValue;
            fSum += aValue;
            fLastFilteredValue = fSum / fCount;
            return fLastFilteredValue;
        }
    }
}
