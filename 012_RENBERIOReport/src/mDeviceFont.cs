using System;
using WinApi = RENBERIO.SysLib.WinAPI._WinAPI;

namespace RENBERIO.Report
{
    /// <summary>Класс DeviceFont
    /// Содержит информацию о шрифтах, которые можно применить
    /// при печати непосредственно на том принтере, для которого
    /// предназначен этот класс.
    /// <seealso cref="RENBERIO.Report.DeviceFontSet"/>
    /// <remarks>Позволяет использовать как внутренние, так и векторные шрифты TrueType.</remarks>
    /// </summary>
    public class DeviceFont
    {
        /// <summary>
        /// Field order from here to FaceName mirrors LOGFONT; Handle() copies each field by name,
        /// so keep the two in step.
        /// </summary>
        public int  Height;
        public int  Width;
        public int  Escapement;
        public int  Orientation;
        public int  Weight;
        public bool Italic;
        public bool Underline;
        public bool StrikeOut;
        public int  CharSet;
        public int  OutPrecision;
        public int  ClipPrecision;
        public int  Quality;
        public int  PitchAndFamily;
        public string FaceName;
        //  До этой линии структура строго соответствует структуре LOGFONT
        public double ScaleX;
        public double ScaleY;

        /// <summary>
        /// Zero means no handle yet; Handle() creates one lazily and ReleaseHandle() deletes it and
        /// resets it to zero.
        /// </summary>
        public IntPtr fHandle;          //  Дескриптор шрифта в GDI

        /// <summary>
        /// Frees the GDI font if the owner never called ReleaseHandle.
        /// </summary>
        ~DeviceFont()
        {
            ReleaseHandle();
        }

        /// <summary>
        /// Copies only the LOGFONT part; ScaleX, ScaleY and the handle stay as they are, so a copy
        /// gets its own scale and its own GDI object.
        /// </summary>
        internal void AssignFontDataFrom(DeviceFont aSrcFont)
        {
            Height   = aSrcFont.Height;   
            Width    = aSrcFont.Width;    
            Escapement = aSrcFont.Escapement;
            Orientation = aSrcFont.Orientation;
            Weight   = aSrcFont.Weight;   
            Italic   = aSrcFont.Italic;   
            Underline = aSrcFont.Underline;
            StrikeOut = aSrcFont.StrikeOut;
            CharSet  = aSrcFont.CharSet;   
            OutPrecision = aSrcFont.OutPrecision;
            ClipPrecision = aSrcFont.ClipPrecision;
            Quality  = aSrcFont.Quality;  
            PitchAndFamily = aSrcFont.PitchAndFamily;
            FaceName = aSrcFont.FaceName; 
        }

        internal void ReleaseHandle()
        {
            // The zero check makes a second call a no-op and keeps DeleteObject from getting an
            // empty handle.
            if (fHandle != System.IntPtr.Zero)
            {
                RENBERIO.SysLib.WinAPI._WinAPI.DeleteObject(fHandle);
                fHandle = System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Resets every LOGFONT field except the scales: normal weight 400, no width so GDI picks
        /// the aspect, TrueType outlines only.
        /// </summary>
        internal void SimpleInit(string aFaceName, int aHeight)
        {
            FaceName = aFaceName;
            Height   = aHeight;
            Width    = 0;
            Escapement = 0;
            Orientation = 0;
            Weight   = 400;
            Italic   = false;
            Underline = false;
            StrikeOut = false;
            CharSet  = (int)WinApi.CharSets.RUSSIAN_CHARSET;
            Quality  = 0;
            OutPrecision = (int)WinApi.OutPrecisions.OUT_TT_ONLY_PRECIS;
            ClipPrecision = 0;
            PitchAndFamily = 0;
        }

        /// <summary>
        /// Creates the GDI font on first call and caches it; later changes to the fields or scales
        /// take effect only after ReleaseHandle().
        /// </summary>
        public IntPtr Handle()
        {
            if (fHandle == System.IntPtr.Zero)
            {
                WinApi.LOGFONT dLogFont = new WinApi.LOGFONT();
                dLogFont.Init();

                dLogFont.lfEscapement = Escapement;
                dLogFont.lfOrientation = Orientation;
                dLogFont.lfWeight = Weight;
                dLogFont.lfItalic = System.Convert.ToByte(Italic ? 1 : 0);
                dLogFont.lfUnderline = System.Convert.ToByte(Underline ? 1 : 0);
                dLogFont.lfStrikeOut = System.Convert.ToByte(StrikeOut ? 1 : 0);
                // LOGFONT holds these as bytes, so only the low 8 bits of each int survive.
                dLogFont.lfCharSet = (byte)(CharSet & 0xFF);
                dLogFont.lfOutPrecision = (byte)(OutPrecision & 0xFF);
                dLogFont.lfClipPrecision = (byte)(ClipPrecision & 0xFF);
                dLogFont.lfQuality = (byte)(Quality & 0xFF);
                dLogFont.lfPitchAndFamily = (byte)(PitchAndFamily & 0xFF);
                // The face name is cut to LF_FACESIZE characters; a null FaceName throws here.
                WinApi.CopyMemory(dLogFont.lfFaceName, FaceName, Math.Min(WinApi.LF_FACESIZE, FaceName.Length));
                // A negative lfHeight asks GDI to match character height, not cell height.
                // Example: Height 10 at ScaleY 600/72 gives -83.
                dLogFont.lfHeight = -System.Convert.ToInt32(Height * ScaleY);
                // Width 0 is passed through unscaled so GDI keeps choosing the width from the
                // height.
                if (Width != 0)
                {
                    dLogFont.lfWidth = System.Convert.ToInt32(Width * ScaleX);
                }
                else
                {
                    dLogFont.lfWidth = 0;
                }
                this.fHandle = WinApi.CallApi(WinApi.CreateFontIndirect(ref dLogFont), 
                    "DeviceFont.Handle() | CreateFontIndirect(ref dLogFont)");
            }
            return this.fHandle;
        }

        public DeviceFont()
        {
            ScaleX = 1.0;
            ScaleY = 1.0;
            this.fHandle = new IntPtr();
        }
    }

    /// <summary>Класс DeviceFontSet
    /// Содержит описания шрифтов, которые пользователь указал при описании
    /// макета печатного документа (<see cref="RENBERIO.Report"/>).
    /// Этот класс моет быть использован в очередях печати, которые не могут
    /// реализовать таблицу символов, описанную в моделе печатного документа.
    /// <seealso cref="RENBERIO.Report.DeviceFont"/>
    /// <seealso cref="RENBERIO.Report.PrintTemplate"/>
    /// </summary>
    public class DeviceFontSet
    {
        /// <summary>
        /// Масштаб размера шрифтов по-умолчанию: 96 / 72
        /// </summary>
        private const double  cTcsScale = 96.0 / 72;

        /// <summary>Таблица описаний шрифтов</summary>
        private DeviceFont[] fFonts;

        /// <summary>Количество описаний шрифтов</summary>
        private int fCount;

        /// <summary>Пустой конструктор</summary>
        public DeviceFontSet()
        {
            // Slot 0 always holds a default font; AddFont takes its size and face from there when
            // given 0 or "".
            Array.Resize<DeviceFont>(ref fFonts, 1);
            fFonts[0] = new DeviceFont();
        }

        /// <summary>
        /// Only drops references; each DeviceFont releases its own handle in its finalizer.
        /// </summary>
        ~DeviceFontSet()
        {
            for (int i = 0; i < fFonts.Length; i++)
            {
                fFonts[i] = null;
            }
            fFonts = null;
        }

        /// <summary>Возвращает количество описаний шрифтов для быстрого
        /// перебора описаний в цикле.
        /// <remarks><para>Перебирать описания шрифтов необходимо
        /// по номерам, указанным при использовании метода
        /// <see cref="RENBERIO.Report.DeviceFontSet.Fonts"/>.</para>
        /// Если <see cref="RENBERIO.Report.DeviceFontSet.Count"/>=n, то 
        /// верными значениями номера будут значения от 0 до n включительно.
        /// </remarks>
        /// </summary>
        /// <returns>Возвращает количество описаний шрифтов.</returns>
        public int Count()
        {
            return this.fCount;
        }

        /// <summary>Возвращает экземпляр класса <see cref="RENBERIO.Report.DeviceFont"/>,
        /// соответствующий номеру, указанному в параметре aId</summary>
        /// <param name="aId">Номер шрифта</param>
        /// <returns>Возвращает экземпляр класса <see cref="RENBERIO.Report.DeviceFont"/></returns>
        public DeviceFont Fonts(int aId, bool aRaiseErrorIfAbsent = true)
        {
            DeviceFont vFont = null;
            // Valid ids run from 0 to fCount inclusive, so the array is fCount + 1 long. Slots
            // never given by AddFont are null.
            if ((aId >= 0) & (aId <= fCount))
            {
                vFont = fFonts[aId];
            }
            // When the caller passes false, an unknown or out-of-range id returns null and does
            // not throw.
            if (aRaiseErrorIfAbsent)
            {
                if (vFont == null)
                {
                    throw new System.ArgumentException(
                        "Шрифт с Id = " + aId.ToString() + " не определен в шаблоне печатного документа.");
                }
            }
            return vFont;
        } //  Fonts


        //  Устанавливает описание шрифта по его номеру
        public void AddFont(int aId, string aName, int aSize, int aWeight, bool aItalic,
                        int aCharSet, int aOrientation, bool aUnderline,
                        bool aStrikeOut, double aScaleX = cTcsScale, double aScaleY = cTcsScale)
        {
            // Growing the array to aId + 1 keeps the inclusive bound; any ids skipped over stay
            // null.
            if (aId > fCount)
            {
                Array.Resize<DeviceFont>(ref fFonts, aId + 1);
                fCount = aId;
            }
            // A fresh instance replaces the old one, so an existing handle in that slot is dropped
            // without DeleteObject until its finalizer runs.
            fFonts[aId] = new DeviceFont();
            DeviceFont dDefFont = fFonts[0];
            fFonts[aId].Width = 0;
            fFonts[aId].Quality = (int)WinApi.FontQualityConstants.DEFAULT_QUALITY;
            fFonts[aId].OutPrecision = (int)WinApi.OutPrecisions.OUT_TT_ONLY_PRECIS;
            fFonts[aId].ClipPrecision = (int)WinApi.ClipPrecisions.CLIP_DEFAULT_PRECIS;
            fFonts[aId].PitchAndFamily = (int)WinApi.PitchAndFamilyFlags.FF_DONTCARE |
                                         (int)WinApi.PitchAndFamilyFlags.DEFAULT_PITCH;
            if (0 == aSize)
            {
                fFonts[aId].Height = dDefFont.Height;
            }
            else
            {
                fFonts[aId].Height = aSize;
            }
            if (aName == "")
            {
                fFonts[aId].FaceName = dDefFont.FaceName;
            }
            else
            {
                fFonts[aId].FaceName = aName;
            }
            fFonts[aId].Weight = aWeight;
            fFonts[aId].Italic = aItalic;
            fFonts[aId].CharSet = aCharSet;
            fFonts[aId].Orientation = aOrientation;
            // Escapement follows orientation, so the text baseline turns with the characters.
            fFonts[aId].Escapement = aOrientation;
            fFonts[aId].Underline = aUnderline;
            fFonts[aId].StrikeOut = aStrikeOut;

            fFonts[aId].ScaleX = aScaleX;
            fFonts[aId].ScaleY = aScaleY;
        }

        //  Коррекция масштаба
        /// <summary>
        /// Процедура создает новый набор описаний шрифтов, в котором указаны DeviceFont.ScaleX и
        /// DeviceFont.ScaleY, предназначенные для корректного представления шрифтов на выходном
        /// устройстве
        /// </summary>
        /// <param name="aFontSet" type="RENBERIO.Report.DeviceFontSet">
        /// Исходный набор описаний шрифтов
        /// </param>
        /// <param name="aScaleX" type="Double">
        /// Масштаб размера шрифтов по оси X
        /// </param>
        /// <param name="aScaleY" type="Double">
        /// Масштаб размера шрифтов по оси Y
        /// </param>
        public void AssignFromFontSetAndScale(DeviceFontSet aFontSet, double aScaleX, double aScaleY)
        {
            // This replaces the whole table; the new instances have no handles yet, and the old
            // ones are only freed by their finalizers.
            fCount = aFontSet.Count();
            Array.Resize<DeviceFont>(ref fFonts, fCount + 1);
            DeviceFont dFont = null;
            for (int i = 0; i <= fCount; i++)
            {
                dFont = aFontSet.Fonts(i, false);
                if (dFont != null)
                {
                    fFonts[i] = new DeviceFont();
                    fFonts[i].AssignFontDataFrom(dFont);
                    fFonts[i].ScaleX = aScaleX;
                    fFonts[i].ScaleY = aScaleY;
                }
            }
        }

        public void CreateHandles()
        {
            // The bound is i < fCount, so the font at index fCount gets no handle here; Handle()
            // creates it on first use.
            for (int i = 0; i < fCount; i++)
            {
                DeviceFont fFont = fFonts[i];
                if (fFont != null)
                {
                    fFont.Handle();
                }
            }
        }
        public void AssignFromFontSetAndDpi(DeviceFontSet aFontSet, int aXDpi, int aYDpi)
        {
            // Fonts are sized in points, 72 per inch. Example: 600 dpi gives 600/72 ≈ 8.33 device
            // units per point.
            AssignFromFontSetAndScale(aFontSet, aXDpi / 72.0, aYDpi / 72.0); 
        }

        public void AssignFromFontSetAndHDC(DeviceFontSet aFontSet, IntPtr aHDC, double aScaleFactor = 1.0)
        {
            int dLPixelsX = WinApi.GetDeviceCaps(aHDC, (int)WinApi.GetDeviceCapsConstants.LOGPIXELSX);
            int dLPixelsY = WinApi.GetDeviceCaps(aHDC, (int)WinApi.GetDeviceCapsConstants.LOGPIXELSY);

            // Uses the DC's logical pixels per inch, so fonts follow that device's resolution;
            // aScaleFactor multiplies on top.
            AssignFromFontSetAndScale(aFontSet, dLPixelsX * aScaleFactor / 72.0, dLPixelsY * aScaleFactor / 72.0); 
        }
    }
}
