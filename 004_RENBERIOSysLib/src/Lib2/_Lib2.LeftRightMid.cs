/*
 * Provides Left, Right and Mid string helpers that cut text by count or by 1-based position,
 * clamping counts to the text length instead of failing. Left and Right return null for null text,
 * while both Mid overloads return an empty string.
 */
namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        public static string Left(string aText, int aCount)
        {
            // Stays null when aText is null, so callers get null back.
            string Result = null;
            if (aText != null)
            {
                // A count equal to or beyond the length returns the whole text unchanged.
                if (aCount < aText.Length)
                {
                    Result = aText.Substring(0, aCount);
                }
                else
                {
                    Result = aText;
                }
            }
            return Result;
        }

        public static string Right(string aText, int aCount)
        {
            string Result = null;
            if (aText != null)
            {
                if (aCount < aText.Length)
                {
                    // Takes the last aCount characters; for "abcde" and 2 the start index is 3,
                    // giving "de".
                    Result = aText.Substring(aText.Length - aCount);
                }
                else
                {
                    Result = aText;
                }
            }
            return Result;
        }

        public static string Mid(string aText, int aStart)
        {
            string Result = "";
            if (aText != null)
            {
                if (aStart < 1)
                {
                    throw new System.ArgumentException("Аргумент aStart (=" + aStart.ToString() + ") должен быть больше нуля.");
                }
                // Converts the 1-based start to a 0-based index; a start past the end leaves the
                // empty result.
                int zIndex0 = aStart - 1;
                if (zIndex0 < aText.Length)
                {
                    Result = aText.Substring(zIndex0);
                }
            }
            return Result;
        }

        public static string Mid(string aText, int aStart, int aCount)
        {
            string Result = "";
            if (aText != null)
            {
                if (aStart < 1)
                {
                    throw new System.ArgumentException("Аргумент aStart (=" + aStart.ToString() + ") должен быть больше нуля.");
                }
                if (aCount < 0)
                {
                    throw new System.ArgumentException("Аргумент aCount (=" + aCount.ToString() + ") должен быть больше или равен нулю.");
                }
                int zIndex0 = aStart - 1;
                if (zIndex0 < aText.Length)
                {
                    // Clamps the count to the characters left; Mid("abcde", 2, 10) gives index 1
                    // and limit 4, so "bcde".
                    int zMaxCount = aText.Length - zIndex0;
                    if (aCount < zMaxCount)
                    {
                        zMaxCount = aCount;
                    }
                    Result = aText.Substring(zIndex0, zMaxCount);
                }
            }
            return Result;
        }
    }
}
