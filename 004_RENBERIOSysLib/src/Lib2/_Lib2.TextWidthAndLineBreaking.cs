/*
 * Measures text width and wraps text into lines, using a PDF library object that GetPDFLibrary
 * returns for the caller's params. LineBreaking turns all line endings into "\n", splits the text
 * into pieces, passes each piece to LineBreakingA with its own aRedLine value, and joins the
 * results again.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
  public partial class _Lib2
  {
    public static int GetTextWidth(string aText, params object[] aParams)
    {
      int width = 0;

      // Null or empty text returns 0 without asking for the library.
      if (!string.IsNullOrEmpty(aText))
      {
        DebenuPDFLibraryDLL1811.PDFLibrary pdfLib = ((DebenuPDFLibraryDLL1811.PDFLibrary)(_Lib2.GetPDFLibrary(aParams)));
        if ((pdfLib == null))
        {
          width = 0;
        }
        else
        {
          // Rounds a fractional width up, so 12.1 becomes 13.
          width = (int)Math.Ceiling(pdfLib.GetTextWidth(aText));
          pdfLib = null;
        }
      }

      return width;
    }
    public static string LineBreaking(object aText, object aWidth, object aRedLineFirst, object aRedLineNext, object aMode, object aDelimiter, params object[] aParams)
    {
      // A null aText passes through and is returned unchanged.
      string result = (string)aText;

      if (!string.IsNullOrEmpty(result))
      {
        DebenuPDFLibraryDLL1811.PDFLibrary pdfLib = ((DebenuPDFLibraryDLL1811.PDFLibrary)(_Lib2.GetPDFLibrary(aParams)));
        // Without a library, the text is returned untouched, original line endings included.
        if ((pdfLib != null))
        {
          // "\r\n" must be replaced before lone "\r", or "a\r\nb" would become "a\n\nb" and gain
          // an empty line.
          while (0 < Strings.InStr(result, "\r\n", Microsoft.VisualBasic.CompareMethod.Binary))
          {
            result = Strings.Replace(result, "\r\n", "\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
          }

          while (0 < Strings.InStr(result, "\r", Microsoft.VisualBasic.CompareMethod.Binary))
          {
            result = Strings.Replace(result, "\r", "\n", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
          }

          string[] local_array = result.Split('\n');

          int local_width = new int();
          for (int i = 0; i < local_array.Length; i++)
          {
            // Only the first piece gets aRedLineFirst; every later piece gets aRedLineNext.
            if (i == 0)
            {
              local_width = Convert.ToInt32(aRedLineFirst);
            }
            else
            {
              local_width = Convert.ToInt32(aRedLineNext);
            }

            local_array[i] = _Lib2.LineBreakingA(local_array[i], aWidth, local_width, aMode, aDelimiter, pdfLib);
          }

          // The result always uses "\n" line endings, never "\r\n".
          result = string.Join("\n", local_array);

          pdfLib = null;
        }
      }

      return result;
    }
  }
}
