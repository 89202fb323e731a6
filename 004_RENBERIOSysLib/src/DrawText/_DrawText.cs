/*
 * Draws a string into a device context with an indented first line or a hanging indent. SmDrawText
 * splits the text into at most two lines, and SmDrawParagraph fully word-wraps it and follows the
 * current font's escapement. Both public methods measure text through WinAPI._WinAPI.CalcText with
 * DT_CALCRECT, choose break points at spaces, give each piece its own rectangle and pass it to
 * WinAPI._WinAPI.DrawText. SmDrawParagraph gets its lines from LineToArrLines. That method calls
 * EndSubString, which in turn calls LenFitInWidth, to find the longest whole-word prefix that fits
 * the current width. No state is shared between calls: everything passes through parameters and
 * the caller's lpRect, which both public methods can rewrite.
 */
using System;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib.DrawText
{
   /// <summary>
   /// Holds only static helpers, so no instance is needed and calls do not depend on each other.
   /// </summary>
   public class _DrawText
    {
      #region Константы

      private const string cMessageBoxTitle = "ПРИМЕР СОФТ: RENBERIO.SysLib.DrawText: ";
      #endregion


//Специальная функция вывода текста
   public static int SmDrawText(IntPtr hDC1, string lpString, int nCount, ref WinAPI._WinAPI.TRect lpRect, uint uFormat, int RedLine)
      {
        // With RedLine 0 the text is drawn in one DrawText call. A positive RedLine moves the
        // first line right by that many pixels. A negative RedLine moves the second line right
        // instead. The text is broken at most once, so whatever follows the first line is drawn as
        // one piece in the second rectangle.
        int fCountBreak;
        int fWidthRect;
        int fCorrectionY = 0;
        int fInd;
        bool fIsDT_Vcenter_Or_DT_Bottom;
        WinAPI._WinAPI.TRect fWorkRect;
        WinAPI._WinAPI.TRect fPreviousWorkRect;
        string fFirstLine;
        string fSecondLine;
        int fHeightSecondLine;
        int fRetResult = 0;

        // Empty or negative counts return 0 before any drawing, and lpRect is left untouched.
        if ( nCount <= 0 )
          {
          return fRetResult;
          }

        // Vertical centring and bottom alignment are applied by moving the rectangle's top through
        // MoveTopRect once the text height is known, rather than being left to the flags alone.
        fIsDT_Vcenter_Or_DT_Bottom = ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER || ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) == WinAPI._WinAPI.DT_BOTTOM;

        // No indent: the whole text goes through a single DrawText call in a copy of lpRect.
        if ( RedLine == 0 )
          {
          fWorkRect = lpRect;
          // When the caller only asks for measurement, the rectangle is not shifted, so the
          // measured rectangle keeps the caller's top.
          if ( ( uFormat & WinAPI._WinAPI.DT_CALCRECT ) != WinAPI._WinAPI.DT_CALCRECT )
            {
            if ( fIsDT_Vcenter_Or_DT_Bottom )
              {
              // Расчет координат верхнего левого угла fWorkRect по высоте
              fCorrectionY = WinAPI._WinAPI.CalcText( hDC1, lpString, nCount, ref fWorkRect, ( uFormat | WinAPI._WinAPI.DT_CALCRECT ) );
              fWorkRect = MoveTopRect( lpRect, uFormat, fCorrectionY );
              }
            }

          // The DrawText result is returned as is, and the possibly moved rectangle is written
          // back into lpRect.
          fRetResult = WinAPI._WinAPI.DrawText( hDC1, lpString, nCount, ref fWorkRect, uFormat );
          lpRect = fWorkRect;
          return fRetResult;
          }

        // Because && binds tighter than ||, this reads as |RedLine| >= width. An indent of 100 in
        // a rectangle 100 wide would leave no room on the indented line, so it is rejected with
        // every input in the message.
        if ( RedLine > 0 && RedLine >= lpRect.Right - lpRect.Left || RedLine < 0 && -RedLine >= lpRect.Right - lpRect.Left )
          {
          throw new ArgumentException( "Не правильно заданы параметры вывода текста\r\n" + "|RedLine| >= ( Right - Left )\r\n" + "|" + RedLine + "| >= " + ( lpRect.Right - lpRect.Left) + "\r\n" + "RedLine = " + RedLine + "\r\n" + "Left = " + lpRect.Left + "\r\n" + "Top = " + lpRect.Top + "\r\n" + "Right = " + lpRect.Right + "\r\n" + "Bottom = " + lpRect.Bottom + "\r\n" + "Text = \"" + lpString + "\"" );
          }

        // Расчет с RedLine
        fWorkRect = lpRect;
        // fWorkRect is the first line's rectangle and fPreviousWorkRect is the second line's. Only
        // the indented one gets its Left moved, so their widths differ by |RedLine|.
        fPreviousWorkRect = lpRect;
        // For example, with Left 10 and RedLine 20 the first line starts at 30. With RedLine -20
        // the second line starts at 30 and the first stays at 10.
        if ( RedLine > 0 )
          {
          fWorkRect.Left = fWorkRect.Left + RedLine;
          }
        else
          {
          fPreviousWorkRect.Left = fPreviousWorkRect.Left - RedLine;
          }

        // Размер fWorkRect
        fInd = fWorkRect.Right - fWorkRect.Left;

        // Размер текста
        WinAPI._WinAPI.TSize CalcSize;
        WinAPI._WinAPI.TRect CalcRect;
        CalcSize.cX = 0;
        CalcSize.cY = 0;
        CalcRect.Left = 0;
        CalcRect.Top = 0;
        CalcRect.Right = 0;
        CalcRect.Bottom = 0;

        // The whole string is measured as one line from the origin, so Right gives its width and
        // Bottom its height. Bit 2048 of uFormat is copied into the measuring flags so that the
        // measurement matches the later drawing.
        uint RealFormat = WinAPI._WinAPI.DT_CALCRECT;
        if ( ( uFormat & 2048u ) == 2048u )
          {
          RealFormat |= 2048u;
          }

        WinAPI._WinAPI.CalcText( hDC1, lpString, nCount, ref CalcRect, RealFormat );
        CalcSize.cX = CalcRect.Right;
        CalcSize.cY = CalcRect.Bottom;

        // This is the measured height of the whole string on one line. It serves as the first
        // line's height and as the offset of the second line below it.
        fHeightSecondLine = CalcSize.cY;

        // The first-line width is enough for the whole text, so it is drawn in one call, aligned
        // vertically by that single height.
        if ( fInd >= CalcSize.cX )
          {
          // первая строка поместилась целиком
          fCorrectionY = fHeightSecondLine;

          if ( fIsDT_Vcenter_Or_DT_Bottom )
            {
            fWorkRect = MoveTopRect( fWorkRect, uFormat, fCorrectionY );
            }

          fRetResult = WinAPI._WinAPI.DrawText( hDC1, lpString, nCount, ref fWorkRect, uFormat );
          lpRect = fWorkRect;

          return fRetResult;
          }


        // The first break guess is proportional to the widths. For example, 100 pixels available,
        // 50 characters and 200 pixels of text give trunc(100*50/200 + 1) = 26.
        fCountBreak = ( int )System.Math.Truncate( ( ( double )fInd ) * ( ( double )nCount ) / CalcSize.cX + 1.0 );
        // Capping at nCount-1 keeps lpString[fCountBreak] inside the counted characters while
        // searching backwards for a space.
        fCountBreak = System.Math.Min( fCountBreak, nCount - 1 );
        bool fContinueFind = true;

        // Each pass steps back to a space and measures the text before it. If that prefix is not
        // strictly narrower than the first line, the index drops by one and the search continues
        // from the previous space.
        while ( fContinueFind )
          {
          // Stops on a space or at index 0. The space itself is not counted in the measured
          // prefix.
          while ( fCountBreak > 0 && lpString[fCountBreak] != ' ' )
            {
            fCountBreak--;
            }

          CalcRect.Left = 0;
          CalcRect.Top = 0;
          CalcRect.Right = 0;
          CalcRect.Bottom = 0;
          RealFormat = WinAPI._WinAPI.DT_CALCRECT;
          if ( ( uFormat & 2048u ) == 2048u )
            {
            RealFormat |= 2048u;
            }

          WinAPI._WinAPI.CalcText( hDC1, lpString, fCountBreak, ref CalcRect, RealFormat );
          CalcSize.cX = CalcRect.Right;
          CalcSize.cY = CalcRect.Bottom;

          // Uses strict comparison, so a prefix exactly as wide as the line is still rejected.
          if ( fInd > CalcSize.cX )
            {
            fContinueFind = false;
            }
          else
            {
            fCountBreak--;
            }
          }

        // No word fitted, and the first line is not the indented one, so the second line would be
        // no wider. The first word is therefore forced onto the first line up to its following
        // space, or to nCount if there is none.
        if ( fCountBreak == 0 && fWorkRect.Left <= fPreviousWorkRect.Left )
          {
          while ( fCountBreak < nCount && lpString[fCountBreak] != ' ' )
            {
            fCountBreak++;
            }
          }

        // A break of 0 leaves the first line empty and moves the entire text to the second line.
        // This happens when a positive indent makes the first line narrower than the second.
        if ( fCountBreak == 0 )
          {
          fFirstLine = "";
          fWidthRect = nCount;
          fSecondLine = lpString;
          }
        else
          {
          // The space at the break is dropped. For "abc def" with a break at 3, the first line is
          // "abc" and the second starts at 4 with 7-3-1 = 3 characters, giving "def".
          fFirstLine = lpString.Substring( 0, fCountBreak );
          // Max and Min keep the second piece empty, not out of range, when the forced break
          // reached nCount.
          fWidthRect = System.Math.Max( 0, nCount - fCountBreak - 1 );
          fSecondLine = lpString.Substring( System.Math.Min( fCountBreak + 1, nCount ), fWidthRect );
          }

        // Расчет высоты второй строки
        CalcRect = fPreviousWorkRect;
        // The second piece is measured in its own rectangle with the caller's flags plus
        // DT_CALCRECT. The result is added to the first line's height to give the total height
        // that is returned.
        fRetResult = fHeightSecondLine + WinAPI._WinAPI.CalcText( hDC1, fSecondLine, fWidthRect, ref CalcRect, uFormat | WinAPI._WinAPI.DT_CALCRECT );
        if ( fIsDT_Vcenter_Or_DT_Bottom )
          {
          // The first line is moved by the combined height, so both lines centre or sit at the
          // bottom as one block.
          fWorkRect = MoveTopRect( fWorkRect, uFormat, fRetResult );
          }

        // The second line starts one first-line height below where the first line now is. This
        // must be computed after MoveTopRect and before DrawText.
        fPreviousWorkRect.Top = fWorkRect.Top + fHeightSecondLine;
        // Each piece is drawn with its own character count: fCountBreak for the first and
        // fWidthRect for the second.
        WinAPI._WinAPI.DrawText( hDC1, fFirstLine, fCountBreak, ref fWorkRect, uFormat );
        WinAPI._WinAPI.DrawText( hDC1, fSecondLine, fWidthRect, ref fPreviousWorkRect, uFormat );

        // lpRect takes the outer horizontal span of both lines. Its top and bottom come from the
        // first line's rectangle as DrawText left it.
        lpRect.Left = System.Math.Min( fWorkRect.Left, fPreviousWorkRect.Left );
        lpRect.Top = fWorkRect.Top;
        lpRect.Right = System.Math.Max( fWorkRect.Right, fPreviousWorkRect.Right );
        lpRect.Bottom = fWorkRect.Bottom;

        // Returns the combined height computed above, not a DrawText result.
        return fRetResult;
        }

   /// <summary>
   /// Returns a copy of lpRect with only Top moved so that a block of height H is centred or
   /// bottom-aligned. For Top 0, Bottom 100 and H 20, centring gives Top 40 and bottom alignment
   /// gives Top 80. DT_VCENTER is checked first, so it wins when both flags are set. A block as
   /// tall as the rectangle or taller leaves it unchanged.
   /// </summary>
   private static WinAPI._WinAPI.TRect MoveTopRect( WinAPI._WinAPI.TRect lpRect, uint uFormat, int H )
        {
        //Пересчет координат верхнего левого угла fWorkRect по высоте
        WinAPI._WinAPI.TRect fWorkRect = lpRect;
        if ( ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER )
          {
          if ( H < fWorkRect.Bottom - fWorkRect.Top )
            {
            fWorkRect.Top = ( int )System.Math.Truncate( ( fWorkRect.Bottom + fWorkRect.Top - H ) / 2.0 );
            }
          }
        else if ( ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) == WinAPI._WinAPI.DT_BOTTOM )
          {
          if ( H < fWorkRect.Bottom - fWorkRect.Top )
            {
            fWorkRect.Top = fWorkRect.Bottom - H;
            }
          }
        return fWorkRect;
        }

   /// <summary>
   /// Returns how many leading characters of lpString fit within WidthRect when cut at a word
   /// boundary, without trailing spaces. It returns nCount when everything fits, and 0 when not
   /// even the first word fits.
   /// </summary>
   private static int LenFitInWidth( IntPtr hDC1, string lpString, int nCount, int WidthRect )
        {
        int fRetResult = 0;
        WinAPI._WinAPI.TRect CalcRect;
        int LenText;
        int ByteCount = 0;

        CalcRect.Left = 0;
        CalcRect.Top = 0;
        CalcRect.Right = 0;
        CalcRect.Bottom = 0;
        // Measurement always includes bit 2048 here, whatever flags the caller drew with.
        WinAPI._WinAPI.CalcText( hDC1, lpString, nCount, ref CalcRect, WinAPI._WinAPI.DT_CALCRECT | 2048u );

        LenText = CalcRect.Right;
        if ( LenText <= WidthRect )
          {
          fRetResult = nCount;
          }
        else
          {
          // Proportional guess as in SmDrawText. It is decremented so that the loop below starts
          // by testing the guess itself.
          ByteCount = System.Math.Min( nCount, ( int )System.Math.Truncate( WidthRect * ( double )nCount / LenText + 1.0 ) );
          ByteCount--;
          // Grows the prefix until it is wider than WidthRect. This loop ends at the latest at
          // nCount, because the whole string was already found to be too wide.
          do
            {
            ByteCount++;
            // A prefix ending in a space is not measured, so the loop goes on to the next
            // character without testing it.
            if ( lpString[ByteCount - 1] != ' ' || ByteCount >= nCount )
              {
              WinAPI._WinAPI.CalcText( hDC1, lpString, ByteCount, ref CalcRect, WinAPI._WinAPI.DT_CALCRECT | 2048u );
              if ( CalcRect.Right > WidthRect )
                {
                break;
                };
              }
            }
          while ( true );

          // From the first prefix that is too wide, steps back over the partial word and then over
          // the spaces before it, and measures again. This repeats until the prefix fits or
          // nothing is left. For "aa bb cc", where "aa bb c" is too wide, the count goes from 7 to
          // 6 to 5 and "aa bb" is kept.
          do
            {
            while ( ByteCount > 0 && lpString[ByteCount - 1] != ' ' )
              {
              ByteCount--;
              }

            while ( ByteCount > 0 && lpString[ByteCount - 1] == ' ' )
              {
              ByteCount--;
              }

            WinAPI._WinAPI.CalcText( hDC1, lpString, ByteCount, ref CalcRect, WinAPI._WinAPI.DT_CALCRECT | 2048u );
            }
          while ( CalcRect.Right > WidthRect && ByteCount != 0 );

          fRetResult = ByteCount;
          }

        return fRetResult;
        }

   /// <summary>
   /// When the first width cannot hold a single word, the choice depends on which width is larger.
   /// </summary>
   private static int EndSubString( IntPtr hDC1, string lpString, int nCount, int WidthFirstRect, int WidthNextRect )
        {
        // Возвращает длину начальной подстроки,
        // помещающейся по ширине первой области,
        // либо по ширине следующей области

        int fRetResult;

        fRetResult = LenFitInWidth( hDC1, lpString, nCount, WidthFirstRect );
        
        if ( fRetResult == 0 )
          {
          // The next lines are no wider, so waiting would not help. The first word is taken whole
          // up to its space and overflows the line.
          if ( WidthFirstRect >= WidthNextRect )
            {
            while ( fRetResult < nCount && lpString[fRetResult] != ' ' )
              {
              fRetResult++;
              }
            }
          else
            {
            // The next width is wider, so the prefix is measured against that width instead. A
            // result of 0 here leaves the first line empty, and the text moves to the next line.
            fRetResult = LenFitInWidth( hDC1, lpString, nCount, WidthNextRect );
            }
          }

        return fRetResult;
        }

   /// <summary>
   /// Splits lpString into display lines. The first line uses WidthFirstRect and every later line
   /// uses WidthNextRect. It consumes the string from the front until nothing is left.
   /// </summary>
   private static string[] LineToArrLines( IntPtr hDC1, string lpString, int nCount, int WidthFirstRect, int WidthNextRect )
      {
      // выходит одномерный массив с подстроками
        string[] fRetResult = new string[0];

        string fExamStr = lpString;
        int fExamLen = fExamStr.Length;
        int nNum = 0;
        // Holds the width used for the current line. It switches to WidthNextRect after the first
        // pass.
        int fIsWidthNextRect = WidthFirstRect;

        while ( fExamLen > 0 )
          {
          int I = EndSubString( hDC1, fExamStr, fExamLen, fIsWidthNextRect, WidthNextRect );
          nNum++;
          System.Array.Resize( ref fRetResult, nNum );
          fRetResult[nNum - 1] = fExamStr.Substring( 0, I );

          while ( I < fExamLen && fExamStr[I] == ' ' )
            I += 1;

          fExamLen = fExamLen - I;
          // The remaining text becomes the new input. On the next pass both widths equal
          // WidthNextRect, so a word that is too wide is taken whole and the loop always advances.
          fExamStr = fExamStr.Substring( I, fExamLen );

          fIsWidthNextRect = WidthNextRect;
          }
        return fRetResult;
        }

    // Структура для функции SmDrawParagraph
    private struct TOneLine
      {
      /// <summary>
      /// Describes one wrapped line: its text, its measured pixel width, and its place inside the
      /// output area. Coordinates are relative to the area's origin and use the text's own
      /// unrotated axes.
      /// </summary>
      public string Text;
      public int Width;
      /// <summary>
      /// Left is the position along the line and Top is the offset across lines. The rotated cases
      /// map these axes onto the device axes only when drawing.
      /// </summary>
      public WinAPI._WinAPI.TRect Rect;
      }

//Специальная функция вывода текста
   public static int SmDrawParagraph( IntPtr hDC1, string lpString, int nCount, ref WinAPI._WinAPI.TRect lpRect, uint uFormat, int RedLine )
        {
        // Wraps the whole text into as many lines as needed, aligns them according to uFormat and
        // the font's escapement, and returns the total height, which is the single-line height
        // times the number of lines.
        WinAPI._WinAPI.TRect CalcRect;
        int H, PixWidth, PixHeight;
        int DeltaVert, OneLine;
        int fIndFirst = 0, fIndH = 0, fRetResult = 0;
        int SecondWidthPixel;
        string [] ArrLines;
        string fLine;

        // With no characters nothing is drawn, the result is 0 and lpRect keeps its values.
        if ( nCount <= 0 )
          {
          ArrLines = new string[0];
          }
        else
          {
          // Each line is drawn with DT_NOCLIP, optionally bit 2048, and DT_CALCRECT if the caller
          // asked for it. The alignment flags are left out because the positions are computed
          // here.
          uint RealFormat = WinAPI._WinAPI.DT_NOCLIP;
          if ( ( uFormat & 2048u ) == 2048u )
            {
            RealFormat |= 2048u;
            }
          if ( ( uFormat & WinAPI._WinAPI.DT_CALCRECT ) == WinAPI._WinAPI.DT_CALCRECT )
            {
            RealFormat |= WinAPI._WinAPI.DT_CALCRECT;
            }

          ///////////////////////////////////////////////////////////////////
          ///                                                             ///
          /// Определение параметров вывода                               ///
          ///                                                             ///
          ///////////////////////////////////////////////////////////////////
          int Angle = 0;
          // The font currently selected into hDC1 supplies the escapement that determines the
          // drawing direction.
          IntPtr hFontCurrent = WinAPI._WinAPI.GetCurrentObject( hDC1, WinAPI._WinAPI.OBJ_FONT );

          // Высота выходной области
          PixHeight = lpRect.Bottom - lpRect.Top;

          // Ширина выходной области
          PixWidth = lpRect.Right - lpRect.Left;

          ///Get logical font data for a font object
            WinAPI._WinAPI.LOGFONT logFont = default(WinAPI._WinAPI.LOGFONT);
          if ( hFontCurrent == IntPtr.Zero )
            {
            throw new InvalidOperationException( "Не получилось определить шрифт устройства." );
            }
          
          if ( WinAPI._WinAPI.GetObject( hFontCurrent, Marshal.SizeOf( logFont ), ref logFont ) == 0 )
            {
            throw new InvalidOperationException( "Не получилось считать параметры шрифта устройства." );
            }
          
          // lfEscapement is in tenths of a degree, so 900 means 90 degrees.
          Angle = logFont.lfEscapement;
          


          // Ширина области вывода в зависимости от угла
          int WidthOutRect, HeightOutRect;
          // For 90 and 270 degrees, lines run along the device's vertical axis, so the available
          // line length is the rectangle's height and the stacking room is its width.
          if ( Angle == 900 || Angle == 2700 )
            {
            WidthOutRect = PixHeight;
            HeightOutRect = PixWidth;
            }
          else
            {
            WidthOutRect = PixWidth;
            HeightOutRect = PixHeight;
            }

          // Определяем высоту одной строки
          CalcRect.Left = 0;
          CalcRect.Top = 0;
          CalcRect.Right = 0;
          CalcRect.Bottom = 0;

          uint OneLineFormat = WinAPI._WinAPI.DT_CALCRECT;
          if ( ( uFormat & 2048u ) == 2048u )
            {
            OneLineFormat |= 2048u;
            }

          // The whole string is measured on one line. Its height becomes the fixed step between
          // lines and the height of every line.
          WinAPI._WinAPI.CalcText( hDC1, lpString, nCount, ref CalcRect, OneLineFormat );
          OneLine = CalcRect.Bottom;




          // Величина красной строки
          if ( RedLine > 0 )
            {
            fIndFirst = RedLine;
            }
          else
            {
            fIndH = -RedLine;
            }
          // A positive RedLine shortens only the first line and a negative one shortens only the
          // following lines. For a width of 300 and RedLine -40, the widths are 300 and 260.
          int FirstWitdth = WidthOutRect - fIndFirst;
          // Ширина области вывода второй и последующих строк
          int SecondWitdth = WidthOutRect - fIndH;



          // A width of zero or less would leave no room for any text, so it is rejected before
          // wrapping.
          if ( FirstWitdth <= 0 )
            {
            throw new ArgumentException( "Не правильно заданы параметры вывода текста\r\n" + "FirstWidth <= 0\r\n" + FirstWitdth + " <= 0\r\n" + "RedLine = " + RedLine + "\r\n" + "Left = " + lpRect.Left + "\r\n" + "Top = " + lpRect.Top + "\r\n" + "Right = " + lpRect.Right + "\r\n" + "Bottom = " + lpRect.Bottom + "\r\n" + "Angle = " + Angle + "\r\n" + "Text = \"" + lpString + "\"" );
            }

          if ( SecondWitdth <= 0 )
            {
            throw new ArgumentException( "Не правильно заданы параметры вывода текста \r\n" + "SecondsWitdth <= 0\r\n" + SecondWitdth + " <= 0\r\n" + "RedLine = " + RedLine + "\r\n" + "Left = " + lpRect.Left + "\r\n" + "Top = " + lpRect.Top + "\r\n" + "Right = " + lpRect.Right + "\r\n" + "Bottom = " + lpRect.Bottom + "\r\n" + "Angle = " + Angle + "\r\n" + "Text = \"" + lpString + "\"" );
            }

          // Разбиение текста на массив строк
          ArrLines = LineToArrLines( hDC1, lpString, nCount, FirstWitdth, SecondWitdth );

          // Each line's width and position are computed before drawing, because the alignment
          // steps need the widest line.
          int LengthLines = ArrLines.Length;
          // выходит одномерный массив структур
          TOneLine [] StructLine = new TOneLine[LengthLines];

          ///////////////////////////////////////////////////////////////////
          ///                                                             ///
          /// Создание информации для вывода каждой строки                ///
          ///                                                             ///
          ///////////////////////////////////////////////////////////////////

          // Ширина текста выводимого текста 
          SecondWidthPixel = 0;

          // Проход по строкам
          for ( int fI = 0; fI < LengthLines ; fI++ )
            {

            // Позиция по горизонтали и вертикали 
            CalcRect.Left = 0;
            CalcRect.Top = 0;
            CalcRect.Right = 0;
            CalcRect.Bottom = 0;

            fLine = ArrLines[fI];
            // Each line is measured separately. Its width drives right and centre alignment and
            // the widest-line value.
            WinAPI._WinAPI.CalcText( hDC1, fLine, fLine.Length, ref CalcRect, OneLineFormat );
            StructLine[fI].Text = fLine;
            StructLine[fI].Width = CalcRect.Right;


            // Координата по горизонтали  
            if ( fI == 0 )
              {
              // The indent is built into Left: the first line gets the RedLine indent and the rest
              // get the hanging indent.
              StructLine[fI].Rect.Left = fIndFirst;
              }
            else
              {
              StructLine[fI].Rect.Left = fIndH;
              }

            StructLine[fI].Rect.Top = fI * OneLine;
            StructLine[fI].Rect.Right = StructLine[fI].Rect.Left + CalcRect.Right;
            StructLine[fI].Rect.Bottom = StructLine[fI].Rect.Top + OneLine;


            // SecondWidthPixel ends up as the furthest right edge over all lines, indent included.
            // It aligns the block as a whole and sizes lpRect under DT_CALCRECT.
            SecondWidthPixel = System.Math.Max( SecondWidthPixel, StructLine[fI].Rect.Right );
            }

          // Высота текста выводимого текста 
          H = OneLine * LengthLines;

          // Коррекция позиции вывода текста
          int fAddVerTop = 0;
          int fAddHorLeft = 0;
          // This switch handles every escapement except 900, 1800 and 2700 as ordinary horizontal
          // text. The second switch below handles those three.
          switch ( Angle )
            {

            case 900:
            case 1800:
            case 2700:
              break;

            default:
              DeltaVert = HeightOutRect - H;
              // DT_BOTTOM is checked before DT_VCENTER. Both shift the block only when it is
              // shorter than the area. For an area 100 high and a block 48 high, the offsets are
              // 52 and 26.
              if ( ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) == WinAPI._WinAPI.DT_BOTTOM )
                {
                if ( DeltaVert > 0 )
                  {
                  fAddVerTop = HeightOutRect - H;
                  }
                }
              else if ( ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER )
                {
                if ( DeltaVert > 0 )
                  {
                  fAddVerTop = ( int )System.Math.Truncate( ( HeightOutRect - H ) / 2.0 );
                  }
                }

              // With bit 1048576 set, the block moves as a unit by the widest line and keeps the
              // indents. Without it, each line is placed on its own.
              if ( ( uFormat & WinAPI._WinAPI.DT_RIGHT ) == WinAPI._WinAPI.DT_RIGHT )
                {
                if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = WidthOutRect - SecondWidthPixel;
                    }
                  }
                else
                  {
                  for ( int fI = 0; fI < LengthLines; fI++ )
                    {
                    // Per-line right alignment replaces Left outright, so the indent is lost, and
                    // lines wider than the area get a negative Left.
                    StructLine[fI].Rect.Left = WidthOutRect - StructLine[fI].Width;
                    }
                  }
                }
              else if ( ( uFormat & WinAPI._WinAPI.DT_CENTER ) == WinAPI._WinAPI.DT_CENTER )
                {
                if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = ( int )System.Math.Truncate( ( WidthOutRect - SecondWidthPixel ) / 2.0 );
                    }
                  }
                else
                  {
                  for ( int fI = 0; fI < LengthLines; fI++ )
                    {
                    if ( WidthOutRect > StructLine[fI].Width )
                      {
                      StructLine[fI].Rect.Left = ( int )System.Math.Truncate( ( WidthOutRect - StructLine[fI].Width ) / 2.0 );
                      }
                    }
                  }
                }
              // Applies the block offsets. Lines aligned individually have offsets of 0 here, so
              // only their own Left counts.
              for ( int fI = 0; fI < LengthLines; fI++ )
                {
                StructLine[fI].Rect.Left = StructLine[fI].Rect.Left + fAddHorLeft;
                StructLine[fI].Rect.Top = StructLine[fI].Rect.Top + fAddVerTop;
                StructLine[fI].Rect.Right = StructLine[fI].Rect.Right + fAddHorLeft;
                StructLine[fI].Rect.Bottom = StructLine[fI].Rect.Bottom + fAddVerTop;
                }
              for ( int fI = 0; fI < LengthLines; fI++ )
                {
                fLine = StructLine[fI].Text;
                // The line's offset is added to the caller's rectangle corner. Its right and
                // bottom stay those of the whole area.
                CalcRect.Left = lpRect.Left + StructLine[fI].Rect.Left;
                CalcRect.Top = lpRect.Top + StructLine[fI].Rect.Top;
                CalcRect.Right = lpRect.Right;
                CalcRect.Bottom = lpRect.Bottom;
                WinAPI._WinAPI.DrawText( hDC1, fLine, fLine.Length, ref CalcRect, RealFormat );
                }
              break;
            }

          switch ( Angle )
            {
            // At 90 degrees, text runs upwards and lines stack to the right. DT_RIGHT and
            // DT_CENTER therefore move the stack of lines, and the vertical flags move text along
            // the lines.
            case 900:

              if ( ( uFormat & WinAPI._WinAPI.DT_RIGHT ) == WinAPI._WinAPI.DT_RIGHT )
                {
                if ( HeightOutRect > H )
                  {
                  fAddVerTop = HeightOutRect - H;
                  }
                }
              else if ( ( uFormat & WinAPI._WinAPI.DT_CENTER ) == WinAPI._WinAPI.DT_CENTER )
                {
                if ( HeightOutRect > H )
                  {
                  fAddVerTop = ( int )System.Math.Truncate( ( HeightOutRect - H ) / 2.0 );
                  }
                }

              // Without DT_BOTTOM, DT_VCENTER centres along the line and the default top alignment
              // pushes each line's end to the device top. DT_BOTTOM needs no shift because lines
              // already start at the bottom edge.
              if ( ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) != WinAPI._WinAPI.DT_BOTTOM )
                {
                if ( ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER )
                  {
                  if ( ( uFormat & 1048576u ) == 1048576u )
                    {
                    if ( WidthOutRect > SecondWidthPixel )
                      {
                      fAddHorLeft = ( int )System.Math.Truncate( ( WidthOutRect - SecondWidthPixel ) / 2.0 );
                      }
                    }
                  else
                    {
                    for ( int fI = 0; fI < LengthLines; fI++ )
                      {
                      if ( WidthOutRect > StructLine[fI].Width )
                        {
                        StructLine[fI].Rect.Left = ( int )System.Math.Truncate( ( WidthOutRect - StructLine[fI].Width ) / 2.0 );
                        }
                      }
                    }
                  }
                else if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = WidthOutRect - SecondWidthPixel;
                    }
                  }
                else
                  {
                  for ( int fI = 0; fI < LengthLines; fI++ )
                    {
                    StructLine[fI].Rect.Left = WidthOutRect - StructLine[fI].Width;
                    }
                  }
                }
              for ( int fI = 0; fI < LengthLines; fI++ )
                {
                StructLine[fI].Rect.Left = StructLine[fI].Rect.Left + fAddHorLeft;
                StructLine[fI].Rect.Top = StructLine[fI].Rect.Top + fAddVerTop;
                StructLine[fI].Rect.Right = StructLine[fI].Rect.Right + fAddHorLeft;
                StructLine[fI].Rect.Bottom = StructLine[fI].Rect.Bottom + fAddVerTop;
                }
              for ( int fI = 0; fI < LengthLines; fI++ )
                {
                fLine = StructLine[fI].Text;
                // Maps text axes to device axes: the offset across lines grows device x from
                // lpRect.Left, and the position along the line moves upwards from lpRect.Bottom.
                // Bottom is set to lpRect.Top, so this rectangle's Top is the larger value.
                CalcRect.Left = lpRect.Left + StructLine[fI].Rect.Top;
                CalcRect.Right = CalcRect.Left + OneLine;
                CalcRect.Top = lpRect.Bottom - StructLine[fI].Rect.Left;
                CalcRect.Bottom = lpRect.Top;
                WinAPI._WinAPI.DrawText( hDC1, fLine, fLine.Length, ref CalcRect, RealFormat );
                }


              break;


            // At 180 degrees, text runs right to left and lines stack upwards. Both axes are
            // measured from the bottom-right corner, so the default top and left alignments need
            // the full offsets and the bottom and right alignments need none.
            case 1800:

              if ( ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) != WinAPI._WinAPI.DT_BOTTOM )
                {
                if ( ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER )
                  {
                  if ( HeightOutRect > H )
                    {
                    fAddVerTop = ( int )System.Math.Truncate( ( HeightOutRect - H ) / 2.0 );
                    }
                  }
                else if ( HeightOutRect > H )
                  {
                  fAddVerTop = HeightOutRect - H;
                  }
                }

              if ( ( uFormat & WinAPI._WinAPI.DT_RIGHT ) != WinAPI._WinAPI.DT_RIGHT )
                {
                if ( ( uFormat & WinAPI._WinAPI.DT_CENTER ) == WinAPI._WinAPI.DT_CENTER )
                  {
                  if ( ( uFormat & 1048576u ) == 1048576u )
                    {
                    if ( WidthOutRect > SecondWidthPixel )
                      {
                      fAddHorLeft = ( int )System.Math.Truncate( ( WidthOutRect - SecondWidthPixel ) / 2.0 );
                      }
                    }
                  else
                    {
                    for ( int i = 0; i < LengthLines; i++ )
                      {
                      if ( WidthOutRect > StructLine[i].Width )
                        {
                        StructLine[i].Rect.Left = ( int )System.Math.Truncate( ( WidthOutRect - StructLine[i].Width ) / 2.0 );
                        }
                      }
                    }
                  }
                else if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = WidthOutRect - SecondWidthPixel;
                    }
                  }
                else
                  {
                  for ( int i = 0; i < LengthLines; i++ )
                    {
                    StructLine[i].Rect.Left = WidthOutRect - StructLine[i].Width;
                    }
                  }
                }

              for ( int i = 0; i < LengthLines; i++ )
                {
                StructLine[i].Rect.Left = StructLine[i].Rect.Left + fAddHorLeft;
                StructLine[i].Rect.Top = StructLine[i].Rect.Top + fAddVerTop;
                StructLine[i].Rect.Right = StructLine[i].Rect.Right + fAddHorLeft;
                StructLine[i].Rect.Bottom = StructLine[i].Rect.Bottom + fAddVerTop;
                }

              for ( int i = 0; i < LengthLines; i++ )
                {
                fLine = StructLine[i].Text;
                // Along the line runs leftwards from lpRect.Right and across lines runs upwards
                // from lpRect.Bottom. The opposite corner is set to lpRect.Left and lpRect.Top.
                CalcRect.Left = lpRect.Right - StructLine[i].Rect.Left;
                CalcRect.Top = lpRect.Bottom - StructLine[i].Rect.Top;
                CalcRect.Right = lpRect.Left;
                CalcRect.Bottom = lpRect.Top;
                WinAPI._WinAPI.DrawText( hDC1, fLine, fLine.Length, ref CalcRect, RealFormat );
                }

              break;


            // At 270 degrees, text runs downwards and lines stack to the left from lpRect.Right.
            // Moving the stack to the device left needs the full offset when DT_RIGHT is absent,
            // and DT_BOTTOM or DT_VCENTER shift text along the line.
            case 2700:

              if ( ( uFormat & WinAPI._WinAPI.DT_RIGHT ) != WinAPI._WinAPI.DT_RIGHT )
                {
                if ( ( uFormat & WinAPI._WinAPI.DT_CENTER ) == WinAPI._WinAPI.DT_CENTER )
                  {
                  if ( HeightOutRect > H )
                    {
                    fAddVerTop = ( int )System.Math.Truncate( ( HeightOutRect - H ) / 2.0 );
                    }
                  }
                else if ( HeightOutRect > H )
                  {
                  fAddVerTop = HeightOutRect - H;
                  }
                }

              if ( ( uFormat & WinAPI._WinAPI.DT_BOTTOM ) == WinAPI._WinAPI.DT_BOTTOM )
                {
                if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = WidthOutRect - SecondWidthPixel;
                    }
                  }
                else
                  {
                  for ( int i = 0; i < LengthLines; i++ )
                    {
                    StructLine[i].Rect.Left = WidthOutRect - StructLine[i].Width;
                    }
                  }
                }
              else if ( ( uFormat & WinAPI._WinAPI.DT_VCENTER ) == WinAPI._WinAPI.DT_VCENTER )
                {
                if ( ( uFormat & 1048576u ) == 1048576u )
                  {
                  if ( WidthOutRect > SecondWidthPixel )
                    {
                    fAddHorLeft = ( int )System.Math.Truncate( ( WidthOutRect - SecondWidthPixel ) / 2.0 );
                    }
                  }
                else
                  {
                  for ( int i = 0; i < LengthLines; i++ )
                    {
                    if ( WidthOutRect > StructLine[i].Width )
                      {
                      StructLine[i].Rect.Left = ( int )System.Math.Truncate( ( WidthOutRect - StructLine[i].Width ) / 2.0 );
                      }
                    }
                  }
                }

              for ( int i = 0; i < LengthLines; i++ )
                {
                StructLine[i].Rect.Left = StructLine[i].Rect.Left + fAddHorLeft;
                StructLine[i].Rect.Top = StructLine[i].Rect.Top + fAddVerTop;
                StructLine[i].Rect.Right = StructLine[i].Rect.Right + fAddHorLeft;
                StructLine[i].Rect.Bottom = StructLine[i].Rect.Bottom + fAddVerTop;
                }

              for ( int i = 0; i < LengthLines; i++ )
                {
                fLine = StructLine[i].Text;
                // Each line occupies a strip OneLine wide that ends at its offset from the right
                // edge. Its start moves down from lpRect.Top by the position along the line.
                CalcRect.Left = lpRect.Right - StructLine[i].Rect.Top;
                CalcRect.Right = CalcRect.Left - OneLine;
                CalcRect.Top = lpRect.Top + StructLine[i].Rect.Left;
                CalcRect.Bottom = lpRect.Bottom;
                WinAPI._WinAPI.DrawText( hDC1, fLine, fLine.Length, ref CalcRect, RealFormat );
                }
              break;
            }

          // The returned height is always lines times single-line height, whatever the angle or
          // alignment.
          fRetResult = H;

          // Under DT_CALCRECT, lpRect is resized from its top-left by the widest line and the
          // total height. Both values are in the text's unrotated axes, even for 90 and 270
          // degrees.
          if ( ( uFormat & WinAPI._WinAPI.DT_CALCRECT ) == WinAPI._WinAPI.DT_CALCRECT )
            {
            lpRect.Right = lpRect.Left + SecondWidthPixel;
            lpRect.Bottom = lpRect.Top + H;
            }
          }
        return fRetResult;
        }
      }
    }
