/*
 * Identifies a file's type from its first bytes: image signatures, a PDF header, a byte order mark
 * and an XML declaration. The result is a TResult carrying the class, sub-format, encoding or
 * error text. DetectFileFormat creates a new instance for each call because the steps share
 * per-file state in fields: ReadFirstBuffer fills fBuffer and fBufferSize, DetectBom sets fIsBom
 * and fBomLength, and DetectXml then starts reading after the BOM. Pictures are tried before PDF
 * and XML, and the first match wins. ReadFileToString is separate and reads the whole file as
 * Windows-1251 text without running detection.
 */
using System;
using System.Text;

using System.IO;

namespace DrasaVex.Client.Main.Export.Recognizing
{
  public class FileEncodingDetector
  {
    public enum EnFormatClass
    {
      Unknown = 0,
      Error,
      Xml,
      Format30,
      Text,
      Picture,
      Pdf,
    }

    public enum EnSubFormat
    {
      None = 0,
      Jpeg,
      Png,
      Gif,
      Tiff,
      Bmp,
    }

    /// <summary>
    /// As built by the factory methods, Encoding is set only for Xml, SubFormat only for Picture
    /// and ErrorMessage only for Error.
    /// </summary>
    public struct TResult
    {
      public EnFormatClass Format;
      public Encoding Encoding;
      public EnSubFormat SubFormat;
      public string ErrorMessage;

      static internal TResult CreateError(string aErrorMessage)
      {
        return new TResult() { Format = EnFormatClass.Error, Encoding = null, SubFormat = EnSubFormat.None, ErrorMessage = aErrorMessage };
      }

      static internal TResult CreateUnknown()
      {
        return new TResult() { Format = EnFormatClass.Unknown, Encoding = null, SubFormat = EnSubFormat.None, ErrorMessage = null };
      }

      static internal TResult CreatePicture(EnSubFormat aPictureFormat)
      {
        return new TResult() { Format = EnFormatClass.Picture, Encoding = null, SubFormat = aPictureFormat, ErrorMessage = null };
      }

      static internal TResult CreateSimpleFormat(EnFormatClass aFormat)
      {
        return new TResult() { Format = aFormat, Encoding = null, SubFormat = EnSubFormat.None, ErrorMessage = null };
      }

      static internal TResult CreateXml(Encoding aEncoding)
      {
        return new TResult() { Format = EnFormatClass.Xml, Encoding = aEncoding, SubFormat = EnSubFormat.None, ErrorMessage = null };
      }

      public TResult(EnFormatClass aFormat, Encoding aEncoding = null)
      {
        Format = aFormat;
        Encoding = aEncoding;
        SubFormat = EnSubFormat.None;
        ErrorMessage = null;
      }

      public override string ToString()
      {
        return CoreLib.Stuff.Combine(Format.ToString(), ", ", Encoding != null ? Encoding.WebName : null, SubFormat != EnSubFormat.None ? SubFormat.ToString() : null, ErrorMessage);
      }
    }


    private const int cBufferSize = 4096;

    string fFileName;
    string fExt;

    int fBufferSize;
    /// <summary>
    /// Holds up to the first 4096 bytes of the file; bytes at and beyond fBufferSize keep the zero
    /// they were allocated with.
    /// </summary>
    byte[] fBuffer;
    int fStartIndex;

    bool fIsBom;
    Encoding fBomEncoding;
    int fBomLength;


    /// <summary>
    /// Cached UTF-16 encodings, shared by all instances, that decode invalid input to "?" instead
    /// of raising.
    /// </summary>
    static private Encoding gUtf16LESafe = null;
    static private Encoding gUtf16BESafe = null;

    static readonly byte[] c_PdfMagic = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E };  // %PDF-1.

    static readonly byte[] c_PngMagic = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
    static readonly byte[] c_TiffMagicI1 = new byte[] { 0x49, 0x49, 0x2A, 0x00 };  // II*.
    static readonly byte[] c_TiffMagicI2 = new byte[] { 0x49, 0x49, 0x42, 0x00 };  // II.B
    static readonly byte[] c_TiffMagicM1 = new byte[] { 0x4D, 0x4D, 0x00, 0x2A };  // MM.*
    static readonly byte[] c_BmpMagic = new byte[] { 0x42, 0x4D };
    static readonly byte[] c_JpegTypicalMagic = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0x49, 0x46 };
    static readonly byte[] c_JpegMagic1 = new byte[] { 0xFF, 0xD8, 0xFF };  // Начало всех JFIF файлов

    static readonly byte[] c_BomUtf8 = new byte[] { 0xEF, 0xBB, 0xBF };
    static readonly byte[] c_BomUtf16BE = new byte[] { 0xFE, 0xFF };
    static readonly byte[] c_BomUtf16LE = new byte[] { 0xFF, 0xFE };

    static readonly byte[] c_Xml8ByteMagic = new byte[] { 0x3C, 0x3F, 0x78, 0x6D, 0x6C };  // <?xml
    static readonly byte[] c_XmlUtf16LEMagic = new byte[] { 0x3C, 0x00, 0x3F, 0x00, 0x78, 0x00, 0x6D, 0x00, 0x6C, 0x00 };
    static readonly byte[] c_XmlUtf16BEMagic = new byte[] { 0x00, 0x3C, 0x00, 0x3F, 0x00, 0x78, 0x00, 0x6D, 0x00, 0x6C };


    static public string ReadFileToString(string aFileName)
    {
      EnFormatClass aFormat = EnFormatClass.Unknown;
      return ReadFileToString(aFileName, out aFormat);
    }

    /// <summary>
    /// The whole file is decoded as Windows-1251, and rFormat is assigned without inspecting the
    /// bytes.
    /// </summary>
    static public string ReadFileToString(string aFileName, out EnFormatClass rFormat)
    {
      rFormat = EnFormatClass.Xml;
      return File.ReadAllText(aFileName, CoreLib.Stuff.Windows1251);
    }

    static public TResult DetectFileFormat(string aFileName)
    {
      var aObject = new FileEncodingDetector();
      return aObject.DoDetectFileFormat(aFileName);
    }

    TResult DoDetectFileFormat(string aFileName)
    {
      fFileName = aFileName;

      if (!File.Exists(fFileName))
      {
        return TResult.CreateError("Файл не найден.");
      }

      string errorMessage = null;
      // When SafeIO reports that the read failed, its message is returned as an Error result.
      bool ok = CoreLib.Stuff.SafeIO(() => ReadFirstBuffer(fFileName), out errorMessage);
      if (!ok)
      {
        return TResult.CreateError(errorMessage);
      }

      // The JPEG branch reads the fourth byte directly, so files shorter than four bytes are
      // reported as Unknown before any signature is tried.
      if (fBufferSize < 4)
      {
        return TResult.CreateUnknown();
      }

      // The extension is lower-cased because the BMP check compares it with "bmp"; a file named
      // X.BMP still qualifies.
      fExt = CoreLib.Stuff.XToLowerInvariant(CoreLib.Stuff.SplitFileName(fFileName, CoreLib.EnSplitFilePart.Ext));

      EnSubFormat aPictureFormat = DetectPicture();
      if (aPictureFormat != EnSubFormat.None)
      {
        return TResult.CreatePicture(aPictureFormat);
      }

      if (IsMatchingSequence(c_PdfMagic))
      {
        return TResult.CreateSimpleFormat(EnFormatClass.Pdf);
      }

      // DetectBom must run before DetectXml, which reads fIsBom and starts its matching at
      // fBomLength.
      fIsBom = DetectBom(out fBomEncoding, out fBomLength);

      Encoding aXmlEncoding = DetectXml();
      if (aXmlEncoding != null)
      {
        return TResult.CreateXml(aXmlEncoding);
      }

      return TResult.CreateUnknown();
    }

    void ReadFirstBuffer(string aFileName)
    {
      // The extra 1024 bytes keep reads such as fBuffer[fBomLength + magic length + 1] inside the
      // array even when they fall just past the data that was read.
      fBuffer = new byte[cBufferSize + 1024];

      fBufferSize = 0;
      using (FileStream aFile = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
      {
        // A single Read may return fewer bytes than requested; fBufferSize records the count
        // actually read, and IsMatchingSequence bounds every match by it.
        fBufferSize = aFile.Read(fBuffer, 0, cBufferSize);
        aFile.Close();
      }
    }

    /// <summary>
    /// Пытается определить формат картинки по сигнатуре в начале файла.
    /// </summary>
    /// <returns>
    /// Формат картинки, либо EnSubFormat.None, если файл не является известной картинкой.
    /// </returns>
    EnSubFormat DetectPicture()
    {
      if (IsMatchingSequence(c_PngMagic)) return EnSubFormat.Png;
      if (IsMatchingSequence(c_TiffMagicI1)) return EnSubFormat.Tiff;
      if (IsMatchingSequence(c_TiffMagicI2)) return EnSubFormat.Tiff;
      if (IsMatchingSequence(c_TiffMagicM1)) return EnSubFormat.Tiff;

      // The two-byte BMP signature alone is weak, so it counts only for files with the bmp
      // extension.
      if (fExt == "bmp" && IsMatchingSequence(c_BmpMagic)) return EnSubFormat.Bmp;
      if (IsMatchingSequence(c_JpegTypicalMagic)) return EnSubFormat.Jpeg;
      // If the longer JPEG signature fails, the three-byte prefix still marks a JPEG when the
      // fourth byte is one of the values listed below; any other byte falls through to None.
      if (IsMatchingSequence(c_JpegMagic1))
      {
        byte a = fBuffer[3];
        switch (a)
        {
          case 0xC0: case 0xC2: case 0xC4:
          case 0xD0: case 0xD1: case 0xD2: case 0xD3:
          case 0xD4: case 0xD5: case 0xD6: case 0xD7:
          case 0xDA: case 0xDB: case 0xDD:
          case 0xE0: case 0xE1: case 0xE2: case 0xE3: case 0xE4: case 0xE5: case 0xE6: case 0xE7: 
          case 0xE8: case 0xE9: case 0xEA: case 0xEB: case 0xEC: case 0xED: 
          case 0xEE: case 0xEF:  
          case 0xFE: return EnSubFormat.Jpeg;
        }
      }

      return EnSubFormat.None;
    }

    /// <summary>
    /// Compares aSequence with fBuffer from aIndex, one byte per step, and fails as soon as it
    /// would read past fBufferSize, so a 4-byte file never matches an 8-byte signature. With
    /// aIgnoreCase, ASCII a–z on both sides is shifted to upper case first, so 0x78 matches 0x58.
    /// </summary>
    bool IsMatchingSequence(byte[] aSequence, int aIndex = 0, bool aIgnoreCase = false)
    {
      int aSeqOffset = 0;
      for (int aSeqLength = aSequence.Length; aSeqLength > 0; aSeqLength--)
      {
        if (aIndex >= fBufferSize)
        {
          return false;
        }

        if (aIgnoreCase)
        {
          var aSeqByte = aSequence[aSeqOffset];
          var aBufByte = fBuffer[aIndex];

          if (aSeqByte >= 'a' && aSeqByte <= 'z') aSeqByte = (byte)(aSeqByte - 32);
          if (aBufByte >= 'a' && aBufByte <= 'z') aBufByte = (byte)(aBufByte - 32);

          if (aSeqByte != aBufByte)
          {
            return false;
          }
        }
        else
        if (aSequence[aSeqOffset] != fBuffer[aIndex])
        {
          return false;
        }

        aIndex++;
        aSeqOffset++;
      }

      return true;
    }

    /// <summary>
    /// The first matching mark wins; fBomLength becomes 3 for UTF-8 and 2 for either UTF-16 order,
    /// and stays 0 when there is no mark.
    /// </summary>
    bool DetectBom(out Encoding rBomEncoding, out int rBomLength)
    {
      rBomLength = 0;
      rBomEncoding = null;

      if (IsMatchingSequence(c_BomUtf8))
      {
        rBomEncoding = CoreLib.Stuff.UTF8WithBom;
        rBomLength = 3;
        return true;
      }

      if (IsMatchingSequence(c_BomUtf16BE))
      {
        rBomEncoding = Encoding.BigEndianUnicode;
        rBomLength = 2;
        return true;
      }

      if (IsMatchingSequence(c_BomUtf16LE))
      {
        rBomEncoding = Encoding.Unicode;
        rBomLength = 2;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Walks the pseudo-attributes after "&lt;?xml": each pass skips spaces, then expects encoding,
    /// version, standalone or "?&gt;", and anything else gives null. For &lt;?xml version="1.0"
    /// encoding="UTF-8"?&gt;, the version is parsed and discarded, and "UTF-8" is lower-cased to
    /// utf-8, giving UTF-8 with or without BOM according to fIsBom. Without an encoding attribute,
    /// reaching "?&gt;" returns the fallback encoding chosen by ConvertBufferToDraftString.
    /// </summary>
    Encoding DetectXml()
    {
      string aText = null;
      Encoding aEncoding = null;
      int aPos = 0;
      int aSize = 0;

      if (!ConvertBufferToDraftString(out aText, out aEncoding))
      {
        return null;
      }

      if (CoreLib.Stuff.IsNullOrEmpty(aText))
      {
        return null;
      }

      if (!aText.StartsWith("<?xml"))
      {
        return null;
      }

      aSize = aText.Length;
      aPos = 5;

      while (aPos < aSize)
      {
        if (!SkipXmlSpaces(aText, ref aPos))
        {
          return null;
        }

        string aValue = null;

        if (CoreLib.Stuff.XSubstring(aText, aPos, 8) == "encoding")
        {
          aPos += 8;

          if (!ParseXmlAttributeValue(aText, ref aPos, out aValue))
          {
            return null;
          }

          // An empty encoding value, such as encoding="", falls back to the encoding implied by
          // the byte layout.
          if (CoreLib.Stuff.IsNullOrEmpty(aValue))
          {
            return aEncoding;
          }

          switch (aValue.ToLowerInvariant())
          {
            case "utf-8": return fIsBom ? CoreLib.Stuff.UTF8WithBom : CoreLib.Stuff.UTF8WithoutBom;
            case "windows-1251": return CoreLib.Stuff.Windows1251;
            // The "utf-16" name keeps the byte order in which the declaration itself was read:
            // big-endian only in that case, otherwise little-endian.
            case "utf-16": return aEncoding == Encoding.BigEndianUnicode ? Encoding.BigEndianUnicode : Encoding.Unicode;
            case "utf-16le": return Encoding.Unicode;
            case "utf-16be": return Encoding.BigEndianUnicode;
            case "koi-8r": return Encoding.GetEncoding(20866);
            // Other names go to the platform lookup, which throws ArgumentException for an unknown
            // name; that case is reported as null.
            default:
              try
              {
                return Encoding.GetEncoding(aValue);
              }
              catch (ArgumentException)
              {
                return null;
              }
          }
        }
        else
        if (CoreLib.Stuff.XSubstring(aText, aPos, 7) == "version")
        {
          aPos += 7;

          string aVersion = null;

          if (!ParseXmlAttributeValue(aText, ref aPos, out aVersion))
          {
            return null;
          }
        }
        else
        if (CoreLib.Stuff.XSubstring(aText, aPos, 10) == "standalone")
        {
          aPos += 10;

          string aStandalone = null;

          if (!ParseXmlAttributeValue(aText, ref aPos, out aStandalone))
          {
            return null;
          }
        }
        else
        if (CoreLib.Stuff.XSubstring(aText, aPos, 2) == "?>")
        {
          aPos += 2;
          return aEncoding;
        }
        else
        {
          return null;
        }
      }

      // Text that runs out before "?>" is closed, for example a declaration longer than the
      // buffer, gives null.
      return null;
    }

    /// <summary>
    /// Reads = "value" from rPos, allowing spaces around '=' and either quote kind, and leaves rPos
    /// just past the closing quote. For " = 'utf-8' ?&gt;" the value is utf-8. A missing '=', no
    /// opening quote or an unterminated value returns false.
    /// </summary>
    bool ParseXmlAttributeValue(string aText, ref int rPos, out string rValue)
    {
      rValue = null;

      if (!SkipXmlSpaces(aText, ref rPos))
      {
        return false;
      }

      if (aText[rPos] != '=')
      {
        return false;
      }
      rPos++;

      if (!SkipXmlSpaces(aText, ref rPos))
      {
        return false;
      }

      char aQuote = aText[rPos];
      switch (aQuote)
      {
        case '\'':
        case '\"':
          break;

        default:
          return false;
      }
      rPos++;

      int aStart = rPos;
      int aSize = aText.Length;

      while (rPos < aSize)
      {
        if (aText[rPos] == aQuote)
        {
          break;
        }
        rPos++;
      }
      if (rPos >= aSize)
      {
        return false;
      }

      rValue = CoreLib.Stuff.XSubstring(aText, aStart, rPos - aStart);
      rPos++;

      return true;
    }

    /// <summary>
    /// Decodes the bytes after any BOM just far enough to read the declaration, choosing the layout
    /// by where zero bytes sit around "&lt;?xml" and the whitespace after it. In the 8-bit case,
    /// Windows-1251 decoding is enough for the ASCII declaration text, and UTF-8 is offered as the
    /// fallback. The UTF-16 cases require 0x00 before each ASCII byte (big-endian) or after it
    /// (little-endian), including the whitespace character.
    /// </summary>
    bool ConvertBufferToDraftString(out string rString, out Encoding rFallbackEncoding)
    {
      rString = null;
      rFallbackEncoding = null;

      if (IsMatchingSequence(c_Xml8ByteMagic, fBomLength) && IsXmlSpaceChar(fBuffer[fBomLength + c_Xml8ByteMagic.Length]))
      {
        rString = CoreLib.Stuff.Windows1251.GetString(fBuffer, fBomLength, fBufferSize - fBomLength);
        rFallbackEncoding = fIsBom ? CoreLib.Stuff.UTF8WithBom : CoreLib.Stuff.UTF8WithoutBom;
        return true;
      }

      if (IsMatchingSequence(c_XmlUtf16BEMagic, fBomLength) && fBuffer[fBomLength + c_XmlUtf16BEMagic.Length] == 0x00
        && IsXmlSpaceChar(fBuffer[fBomLength + c_XmlUtf16BEMagic.Length + 1]))
      {
        Encoding aEncoding = GetUtf16BESafe();
        rString = aEncoding.GetString(fBuffer, fBomLength, fBufferSize - fBomLength);
        rFallbackEncoding = Encoding.BigEndianUnicode;
        return true;
      }

      if (IsMatchingSequence(c_XmlUtf16LEMagic, fBomLength) && IsXmlSpaceChar(fBuffer[fBomLength + c_XmlUtf16LEMagic.Length])
        && fBuffer[fBomLength + c_XmlUtf16LEMagic.Length + 1] == 0x00)
      {
        Encoding aEncoding = GetUtf16LESafe();
        rString = aEncoding.GetString(fBuffer, fBomLength, fBufferSize - fBomLength);
        rFallbackEncoding = Encoding.Unicode;
        return true;
      }

      return false;
    }

    bool IsXmlSpaceChar(byte aChar)
    {
      switch (aChar)
      {
        case 0x09: case 0x0A: case 0x0D: case 0x20:
          return true;

        default:
          return false;
      }
    }

    bool IsXmlSpaceChar(char aChar)
    {
      switch (aChar)
      {
        case '\t': case '\n': case '\r': case ' ':
          return true;

        default:
          return false;
      }
    }

    /// <summary>
    /// Returns true when it stops on a non-space character, possibly without moving. It returns
    /// false when the text runs out, which callers treat as a malformed declaration and which also
    /// keeps them from indexing past the end.
    /// </summary>
    bool SkipXmlSpaces(string aText, ref int rPos)
    {
      int aSize = CoreLib.Stuff.XLength(aText);

      while (rPos < aSize)
      {
        if (!IsXmlSpaceChar(aText[rPos]))
        {
          return true;
        }
        rPos++;
      }
      
      return false;
    }

    /// <summary>
    /// The null check before storing means the first encoding assigned stays cached for all later
    /// calls.
    /// </summary>
    static Encoding GetUtf16LESafe()
    {
      if (gUtf16LESafe == null)
      {
        var aEncoding = Encoding.GetEncoding(Encoding.Unicode.WindowsCodePage,
          new EncoderReplacementFallback("?"), new DecoderReplacementFallback("?"));

        if (gUtf16LESafe == null)
        {
          gUtf16LESafe = aEncoding;
        }
      }

      return gUtf16LESafe;
    }

    static Encoding GetUtf16BESafe()
    {
      if (gUtf16BESafe == null)
      {
        var aEncoding = Encoding.GetEncoding(Encoding.BigEndianUnicode.CodePage,
          new EncoderReplacementFallback("?"), new DecoderReplacementFallback("?"));

        if (gUtf16BESafe == null)
        {
          gUtf16BESafe = aEncoding;
        }
      }

      return gUtf16BESafe;
    }

  }
}
