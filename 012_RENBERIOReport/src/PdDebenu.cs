/*
 * Implements three report output devices behind IPaintDevice: a PDF writer that draws on a Quick
 * PDF library canvas DC, a GDI printer job, and an in-memory canvas for display. A caller
 * configures a device first (Initialize, InitializeMemMono or the public PdScreen fields), then
 * calls StartDoc with a font set. StartPage and EndPage wrap each page's GDI drawing on HDC(), and
 * EndDoc or AbortDoc finishes the document. Report coordinates arrive in screen pixels, treated as
 * 15 twips each, and the ScrToDev methods scale them to the device resolution. Each device builds
 * its own DeviceFontSet from the source fonts, and FontHandle and Fonts return zero or null while
 * no document or page is active.
 */
using System;
using RENBERIO.SysLib;
using RENBERIO.SysLib.WinAPI;
using RENBERIO.SysLib.Lib2;
using RENBERIO.DQP;
using DebenuPDFLibraryDLL1811;
using WinAPI = RENBERIO.SysLib.WinAPI;
using static RENBERIO.SysLib.WinAPI._WinAPI;
using static RENBERIO.SysLib.Lib2._Lib2;

namespace RENBERIO.Report {
//--------------------------------------------------------------------------
public class PdDebenuPdfByAPI : IPaintDevice { //+Z-2.263.167
  /// <summary>
  /// Resolution of the PDF canvas; both the constructor and Initialize default it to 600, and
  /// BindDeviceFont scales fonts from it.
  /// </summary>
  private int fXDpi;
  private int fYDpi;
  /// <summary>
  /// Device pixels per screen pixel: 15 twips per screen pixel over 1440 twips per inch, times the
  /// DPI, so 600 DPI gives 6.25.
  /// </summary>
  private double fScrToDevX;
  private double fScrToDevY;
  private string fFileName;
  /// <summary>
  /// Canvas DC that the PDF library hands out for the current page; drawing between StartPage and
  /// EndPage goes here through HDC().
  /// </summary>
  private nint fHDC;
  private DeviceFontSet fOriginalFontSet;
  private DeviceFontSet fFonts;
  //
  private bool fIsFirstPage;
  /// <summary>
  /// Library instance set by StartDoc and dropped by EndDoc, AbortDoc and the finalizer; StartPage
  /// and EndPage assume it is set.
  /// </summary>
  private PDFLibrary fQP;
  //
  private int fCXPhisical;
  private int fCYPhisical;
  /// <summary>
  /// Primary screen size as GetSystemMetrics reports it, which can be smaller than the physical
  /// mode when Windows scales the desktop.
  /// </summary>
  private int fFirstMonitorWidth;
  private int fFirstMonitorHeight;
  /// <summary>
  /// Page size in points (72 per inch), computed in StartPage and applied in EndPage only when
  /// scaling is detected.
  /// </summary>
  private double fQPageWidth100;
  private double fQPageHeight100;
//----------------------------------
public IPaintDevice Painter() {
  return this;
}
//----------------------------------
public string FullFileName() {
  return fFileName;
}
//----------------------------------
public PdDebenuPdfByAPI() {
fXDpi = 600;
fYDpi = 600;
fIsFirstPage = true;
}
//----------------------------------
OtherShared.EnPaintDeviceType IPaintDevice.DeviceType() {
  return OtherShared.EnPaintDeviceType.pdtDebenuPdfByAPI;
}
//----------------------------------
~PdDebenuPdfByAPI() {
  Release();
}
//Работа с классом.
//----------------------------------
private void Release() {
fQP = null;
}
//Публичные методы.
//----------------------------------
//Вызывать этот метод обязательно.
public void Initialize(string aFileName, int aXDpi = 600, int aYDpi = 600) {
// Must run before StartDoc, because it fixes the DPI, the conversion factors and the monitor
// measurements that StartPage and EndPage rely on.
_WinAPI.MONITORINFOEX dMonitorInfoEx;
IntPtr dHMonitor;
_WinAPI.DEVMODE dDevMode;
string dNameDevice;

fFileName = aFileName;
fXDpi = aXDpi;
fYDpi = aYDpi;
// Example: an aXDpi of 600 gives 15*600/1440 = 6.25; the integer multiplication happens first, and
// the division is done as a double.
fScrToDevX = 15 * aXDpi / 1440.0;
fScrToDevY = 15 * aYDpi / 1440.0;

// Indices 0 and 1 are the width and height metrics of the primary screen.
fFirstMonitorWidth = WinAPI._WinAPI.GetSystemMetrics(0);
fFirstMonitorHeight = WinAPI._WinAPI.GetSystemMetrics(1);

//http://stackoverflow.com/questions/7777717/c-sharp-system-forms-screen-primary-has-wrong-dimensions-in-multi-screen-enviro
//Determining actual width and height, including per-monitor DPI In Windows 8.1 and above
dHMonitor = WinAPI._WinAPI.MonitorFromWindow(new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero), _WinAPI.MONITOR_DEFAULTTOPRIMARY);
// The zero window handle together with MONITOR_DEFAULTTOPRIMARY selects the primary monitor, whose
// device name then feeds EnumDisplaySettings.
dMonitorInfoEx = new _WinAPI.MONITORINFOEX();
if (!WinAPI._WinAPI.GetMonitorInfo(new System.Runtime.InteropServices.HandleRef(null, dHMonitor), dMonitorInfoEx)) {
  WinAPI._WinAPI.CallApi(0, "PdDebenuPdfByAPI.Initialize() | GetMonitorInfoEX(hMonitor, dMonitorInfoEx)");
}

dDevMode = new WinAPI._WinAPI.DEVMODE();
dDevMode.dmDriverExtra = 0;
// szDevice is a fixed char buffer padded with NUL characters, which TrimEnd(new char[1]) strips
// before the name is used.
dNameDevice = (new string(dMonitorInfoEx.szDevice)).TrimEnd(new char[1]);
if (!WinAPI._WinAPI.EnumDisplaySettings(dNameDevice, _WinAPI.ENUM_CURRENT_SETTINGS, ref dDevMode)) {
WinAPI._WinAPI.CallApi(0, "PdDebenuPdfByAPI.Initialize() | EnumDisplaySettings(dNameDevice, ENUM_CURRENT_SETTINGS, ref dDevMode)");
}
// These values are the pixels of the current mode; when they equal the system metrics, StartPage
// and EndPage apply no compensation.
fCXPhisical = dDevMode.dmPelsWidth;
fCYPhisical = dDevMode.dmPelsHeight;

}
//------------------------------------------------------ 
bool IPaintDevice.StartDoc(DeviceFontSet aFontSet, out string rErrorMessage) {
var result = false;

rErrorMessage = "";
// GetDQP may return null, in which case the caller gets false and a message text instead of an
// exception.
fQP = OIDebenuQuickPDF.GetDQP();
if (fQP != null) {
// This is reset so that a reused object begins the new PDF through LoadFromCanvasDC rather than
// appending pages.
fIsFirstPage = true;
fOriginalFontSet = aFontSet;
fFonts = new DeviceFontSet();
// Fonts are derived from the DPI values because no canvas DC exists until StartPage.
fFonts.AssignFromFontSetAndDpi(aFontSet, fXDpi, fYDpi);
fFonts.CreateHandles();
result = true;
} else {
result = false;
rErrorMessage = "Не удалось создать DebenuPDFLibraryAX1811.PDFLibrary. "+
                    "Вероятно на компьютере не установлен Foxit Quick PDF Library.";
}
return result;
}
//------------------------------------------------------ 
void IPaintDevice.EndDoc() {
//Мы не используем методы SavePagesToFile и SaveAllPagesToFile,
//т.к. они сохраняют в один PDF файл только одну страницу (первую).
fFileName = fFileName+".pdf";
fQP.SaveToFile(fFileName);
//
fQP = null;
fFonts = null;
fOriginalFontSet = null;
}
//------------------------------------------------------ 
void IPaintDevice.StartPage(Page aPage) {
// Page sizes are in screen pixels; at 600 DPI a width of 794 becomes 794*6.25 = 4962.5, which
// Convert.ToInt32 rounds to the even 4962.
var intDpiWidth = Convert.ToInt32(aPage.Width*fScrToDevX);
var intDpiHeight = Convert.ToInt32(aPage.Height*fScrToDevY);
//
fHDC = fQP.GetCanvasDC(intDpiWidth, intDpiHeight);
// Under desktop scaling the viewport origin is moved down by the page height times the relative
// excess of physical over reported height. Example: 1080 physical against 864 reported, with a
// height of 7019, gives 7019*216/864 = 1754.75, truncated to 1754.
if ((fFirstMonitorWidth != fCXPhisical) || (fFirstMonitorHeight != fCYPhisical)) {
var dTopOffSet = (int)Math.Truncate(intDpiHeight*((double)fCYPhisical - (double)fFirstMonitorHeight)/(double)fFirstMonitorHeight);
CallApi(_WinAPI.OffsetViewportOrgEx(fHDC, 0, dTopOffSet, IntPtr.Zero), 
        "PdDebenuPdfByAPI.StartPage() | OffsetViewportOrgEx(fHDC, 0, dTopOffSet, 0)");
}
// Example: 4962 device pixels at 600 DPI give 4962*72/600 = 595.44 points.
fQPageWidth100 = intDpiWidth*72.0/fXDpi;
fQPageHeight100 = intDpiHeight*72.0/fYDpi;
//
var aBrush = CallApi(WinAPI._WinAPI.GetStockObject(_WinAPI.WHITE_BRUSH), 
        "PdDebenuPdfByAPI.StartPage() | GetStockObject(_WinAPI.WHITE_BRUSH)");
// The whole canvas is filled with the stock white brush before any report drawing, matching the
// value that DefaultBackColor returns.
var aRect = ToRect(0, 0, intDpiWidth, intDpiHeight);
WinAPI._WinAPI.FillRect(fHDC, ref aRect, aBrush);
//
CallApi(WinAPI._WinAPI.SetBkMode(fHDC, _WinAPI.BkMode.TRANSPARENT), 
        "PdDebenuPdfByAPI.StartPage() | SetBkMode(fHDC, _WinAPI.BkMode.TRANSPARENT)");
// Text and background colours are set to the same values that DefaultForeColor and
// DefaultBackColor return. Because the mode is transparent, the background colour is not painted
// behind text.
CallApi(WinAPI._WinAPI.SetTextColor(fHDC, 0), 
        "PdDebenuPdfByAPI.StartPage() | SetTextColor(fHDC, fDefaultForeColor)", 65535);
CallApi(WinAPI._WinAPI.SetBkColor(fHDC, 16777215), 
        "PdDebenuPdfByAPI.StartPage() | SetBkColor(fHDC, fDefaultBackColor)", 65535);
}
//------------------------------------------------------ 
void IPaintDevice.EndPage() {
int resDebenu;
// The first page goes through LoadFromCanvasDC and every later one through NewPageFromCanvasDC,
// which is why StartDoc sets fIsFirstPage to true again.
if (fIsFirstPage) {
  if (fFirstMonitorWidth == fCXPhisical && fFirstMonitorHeight == fCYPhisical) {
    resDebenu = fQP.LoadFromCanvasDC(fXDpi, 2);
  }
  else {
    // Under scaling, the DPI given to the library is reduced by the ratio of reported to physical
    // width, so 600*1536/1920 = 480. The page is then set to the point size from StartPage, but
    // only when the load returned 1.
    resDebenu = fQP.LoadFromCanvasDC(fXDpi * (double)fFirstMonitorWidth / (double)fCXPhisical, 2);
    if (resDebenu == 1) {
      resDebenu = fQP.SetPageDimensions(fQPageWidth100, fQPageHeight100);
    }
  }
  // The flag is cleared even when the load failed, so the next page takes the NewPageFromCanvasDC
  // path.
  fIsFirstPage = false;
} else {
  if (fFirstMonitorWidth == fCXPhisical && fFirstMonitorHeight == fCYPhisical) {
    resDebenu = fQP.NewPageFromCanvasDC(fXDpi, 2);
  }
  else {
    resDebenu = fQP.NewPageFromCanvasDC(fXDpi * (double)fFirstMonitorWidth / fCXPhisical, 2);
    if (resDebenu == 1) {
      resDebenu = fQP.SetPageDimensions(fQPageWidth100, fQPageHeight100);
    }
  }
}
}
//------------------------------------------------------ 
void IPaintDevice.AbortDoc() {
// The library and fonts are dropped without SaveToFile, so no file is written.
fFonts = null;
fOriginalFontSet = null;
fQP = null;
}
//------------------------------------------------------ 
IntPtr IPaintDevice.HDC() {
return fHDC;
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevX(int aScreenX) {
// Convert.ToInt32 rounds halves to even: 3 screen pixels give 18.75 and become 19, while 2 give
// 12.5 and become 12.
return Convert.ToInt32(aScreenX*fScrToDevX);
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevY(int aScreenY) {
return Convert.ToInt32(aScreenY*fScrToDevY);
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevSizeX(int aScreenXSize) {
return Convert.ToInt32(aScreenXSize*fScrToDevX);
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevSizeY(int aScreenYSize) {
return Convert.ToInt32(aScreenYSize*fScrToDevY);
}
//------------------------------------------------------ 
_WinAPI.TRect IPaintDevice.ScrToDevRect(int aScreenLeft, int aScreenTop, int aScreenRight, int aScreenBottom) {
// Each corner is rounded on its own, so the rectangle width can differ by one pixel from
// ScrToDevSizeX of the same screen width.
var l = Convert.ToInt32(aScreenLeft*fScrToDevX);
var t = Convert.ToInt32(aScreenTop*fScrToDevY);
var r = Convert.ToInt32(aScreenRight*fScrToDevX);
var b = Convert.ToInt32(aScreenBottom*fScrToDevY);
return ToRect(l, t, r, b);
}
//------------------------------------------------------ 
int IPaintDevice.WidthOfScrPixel() {
// At 600 DPI, 6.25 rounds to 6; factors below 0.5 would round to 0, so the result is kept at 1 or
// more.
var result = Convert.ToInt32(fScrToDevX);
if (result < 1) {
result = 1;
}
return result;
}
//------------------------------------------------------ 
int IPaintDevice.HeightOfScrPixel() {
var result = Convert.ToInt32(fScrToDevY);
if (result < 1) {
result = 1;
}
return result;
}
//------------------------------------------------------ 
int IPaintDevice.DefaultBackColor() {
return 16777215;
}
//------------------------------------------------------ 
int IPaintDevice.DefaultForeColor() {
return 0;
}
//------------------------------------------------------ 
IntPtr IPaintDevice.FontHandle(int aFontID) {
IntPtr result;
// Before StartDoc, or after EndDoc or AbortDoc, the font set is null and zero is returned instead
// of a handle.
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true).Handle();
}
else {
result = IntPtr.Zero;
}
return result;
}
//------------------------------------------------------ 
DeviceFont IPaintDevice.Fonts(int aFontID) {
DeviceFont result;
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true);
}
else {
result = null;
}
return result;
}
//------------------------------------------------------ 
void IPaintDevice.BindDeviceFont(DeviceFont aFont) {
//Для того чтобы можно было переопределить
//высоту символов шрифтов.
//
//Если нужно, то можно определить свойство
//в DeviceFont и менять тут значение этого свойства
//для каждого шрифта.
aFont.ScaleX = fXDpi/72.0;
aFont.ScaleY = fYDpi/72.0;
}
//------ 
}
//--------------------------------------------------------------------------
public class PdPrinter : IPaintDevice { //+Z-2.263.167
//Класс однократного вывода данных отчета Report на печать.
//Класс формирует данные для печати передачей нужных команд GDI.

//Константы.
//LongInt для _WinAPI.GetLastError.
private const int ERROR_CANCELLED = 1223;

//Переменные.
private WinAPI._WinAPI.ExDEVMODE fDevMode;
/// <summary>
/// The printer name, output file and DEVMODE come from Initialize, and StartDoc builds the device
/// context from them.
/// </summary>
private string fPrinterName;
private string fFileName;
/// <summary>
/// Offsets of the printable area from the paper edge, in device pixels; they are subtracted from
/// positions because the printer DC origin is the corner of the printable area.
/// </summary>
private int fPrinterLeftOffSet;
private int fPrinterTopOffSet;
/// <summary>
/// Twips per printer pixel, 1440 over the DPI, so a printer at 600 DPI gives 2.4.
/// </summary>
private double fPrinterTwipsPerPixelX;
private double fPrinterTwipsPerPixelY;
private int fXDpi;
private int fYDpi;
/// <summary>
/// Device size of one screen pixel, at least 1, computed once in StartDoc.
/// </summary>
private int fWidthOfPixel;
private int fHeightOfPixel;
private IntPtr fHDC;
/// <summary>
/// Value from SaveDC that is restored before DeleteDC; 0 means that nothing was saved.
/// </summary>
private int fSavedDCState;
private _WinAPI.DOCINFO fDocInfo;
private int fJobID;
private DeviceFontSet fFonts;
/// <summary>
/// Pages ended in the current job, counting inserted blank pages; StartPage uses its parity for
/// duplex padding.
/// </summary>
private int fCountPrintedPages;
//----------------------------------
public IPaintDevice Painter() {
return this;
}
//----------------------------------
OtherShared.EnPaintDeviceType IPaintDevice.DeviceType() {
return OtherShared.EnPaintDeviceType.pdtPrinter;
}
//----------------------------------
~PdPrinter() {
ReleaseHandles();
}
//Закрыть контекст устройства и сбросить состояние объекта.
//----------------------------------
private void ReleaseHandles() {
// Each handle is checked and then cleared, so repeated calls delete the DC only once.
if (fHDC != IntPtr.Zero) {
if (fSavedDCState != 0) {
WinAPI._WinAPI.RestoreDC(fHDC, fSavedDCState);
fSavedDCState = 0;
}
WinAPI._WinAPI.DeleteDC(fHDC);
fHDC = IntPtr.Zero;
}
fFonts = null;
}
//Инициализация.
//----------------------------------
public void Initialize(PrinterOptions aPrinterOptions) {
if (aPrinterOptions != null) {
// With null options, the DEVMODE, printer name and file name keep their previous values.
aPrinterOptions.CopyDevModeTo(ref fDevMode);
fPrinterName = aPrinterOptions.GetPrinterName();
fFileName = aPrinterOptions.GetFileName();
}
}
//----------------------------------
bool IPaintDevice.StartDoc(DeviceFontSet aFontSet, out string rErrorMessage) {
var result = true;
rErrorMessage = "";
//Сброс состояния объекта.
fCountPrintedPages = 0;
// Any DC left from an earlier document is closed before a new one is created.
ReleaseHandles();
//Создать контекст устройства.
int dSizeOfDevMode;
var dHGlobal = IntPtr.Zero;
var dPtrToDevMode = IntPtr.Zero;
// The DEVMODE is copied into movable global memory together with the driver-private bytes that
// follow the public fields, giving a total of dmSize + dmDriverExtra bytes.
dSizeOfDevMode = fDevMode.dmSize+fDevMode.dmDriverExtra;
dHGlobal = CallApi(WinAPI._WinAPI.GlobalAlloc(_WinAPI.GHND, dSizeOfDevMode), 
                                              "PdPrinter.StartDoc() | GlobalAlloc()");
dPtrToDevMode = CallApi(WinAPI._WinAPI.GlobalLock(new System.Runtime.InteropServices.HandleRef(this, dHGlobal)), 
                                              "PdPrinter.StartDoc() | GlobalLock(new HandleRef(this, dHGlobal))");
WinAPI._WinAPI.CopyMemoryAA(dPtrToDevMode, ref fDevMode, dSizeOfDevMode);
//
try {
// The finally block unlocks and frees the global copy whether or not CreateDC_Any succeeds.
fHDC = WinAPI._WinAPI.CreateDC_Any(null, fPrinterName, null, new System.Runtime.InteropServices.HandleRef(null, dPtrToDevMode));
}
finally {
dPtrToDevMode = IntPtr.Zero;
WinAPI._WinAPI.GlobalUnlock(dHGlobal);
WinAPI._WinAPI.GlobalFree(dHGlobal);
}
//
if (fHDC == IntPtr.Zero) {
// If no DC came back with the stored DEVMODE, a DC with the driver's default settings is tried.
fHDC = CallApi(WinAPI._WinAPI.CreateDC(null, fPrinterName, null, IntPtr.Zero), 
                              "PdPrinter.StartDoc() | CreateDC(null, \"" + fPrinterName + "\", null, IntPtr.Zero)");
}

//
if (fHDC != IntPtr.Zero) {
  //Настроить контекст устройства.
  fSavedDCState = CallApi(WinAPI._WinAPI.SaveDC(fHDC), 
                                              "PdPrinter.StartDoc() | SaveDC(fHDC)");
  // This flag marks dmOrientation as valid, so the ResetDC call in SetOrientation applies the page
  // orientation.
  fDevMode.dmFields |= _WinAPI.DM_ORIENTATION;

  fXDpi = WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.LOGPIXELSX);
  fYDpi = WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.LOGPIXELSX);
  fPrinterLeftOffSet = WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.PHYSICALOFFSETX);
  fPrinterTopOffSet = WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.PHYSICALOFFSETY);
  // Example: 600 pixels per inch gives 1440/600 = 2.4 twips per pixel, so ScrToPrnX(1) = 15/2.4 =
  // 6.25, which rounds to 6.
  fPrinterTwipsPerPixelX = 1440.0/WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.LOGPIXELSX);
  fPrinterTwipsPerPixelY = 1440.0/WinAPI._WinAPI.GetDeviceCaps(fHDC, _WinAPI.LOGPIXELSY);
  // The value is kept at 1 or more so that a one-pixel stroke still has a device width.
  fWidthOfPixel = ScrToPrnX(1);
  if(fWidthOfPixel < 1) {
  fWidthOfPixel = 1;
  }
  fHeightOfPixel = ScrToPrnY(1);
  if(fHeightOfPixel < 1) {
  fHeightOfPixel = 1;
  }
  fFonts = new DeviceFontSet();
  // Fonts here are derived from the printer DC itself, whereas the PDF device derives them from
  // the DPI.
  fFonts.AssignFromFontSetAndHDC(aFontSet, fHDC, 1);
  fFonts.CreateHandles();
  //Начать печать на PDC.
  fDocInfo = new _WinAPI.DOCINFO();
  fDocInfo.cbSize = fDocInfo.Length();
  fDocInfo.lpszDocName = "Balance-2N Document";
  // An empty file name sends the job to the device, and any other name is passed as the job's
  // output file.
  if (fFileName == "") {
    fDocInfo.lpszOutput = null;
  }
  else {
  fDocInfo.lpszOutput = fFileName;
  }
  // StartDoc returns a positive job id on success. A value of -1 releases the DC and returns false
  // with a message asking to check the printer setup.
  fJobID = WinAPI._WinAPI.StartDoc(fHDC, ref fDocInfo);
  //
  if((fJobID<=0)) {
  var dErrorNumber = 0;
  if((dErrorNumber!=0) || (fJobID<0)) {
  ReleaseHandles();
  if((dErrorNumber==0) && (fJobID==-1)) {
  rErrorMessage = "Печать невозможна: проверьте настройки подключения (выбора) принтера.";
  result = false;
  }
  else
  if(dErrorNumber==ERROR_CANCELLED) {
  rErrorMessage = "Печать остановлена пользователем.";
  result = false;
  }
  }
  }
}
else {
rErrorMessage = "Не удалось создать контекст устройства (драйвера принтера "+fPrinterName+").";
result = false;
}
return result;
}
//--------------------------------------------------------- 
void IPaintDevice.EndDoc() {

if (fHDC != IntPtr.Zero) {
// EndDoc finishes the job and the DC is then deleted, so another document needs a new StartDoc.
CallApi(WinAPI._WinAPI.EndDoc(fHDC), "PdPrinter.EndDoc() | EndDoc(fHDC)");
}
ReleaseHandles();
}
//--------------------------------------------------------- 
void IPaintDevice.StartPage(Page aPage) {
//
if (fHDC == IntPtr.Zero) {
  return;
}
// Orientation is applied through ResetDC before the GDI StartPage, because ResetDC is not allowed
// while a page is open.
SetOrientation(fHDC, aPage.Orientation);
int vResult;
// When a new document starts inside a duplex job and an odd number of pages is already printed,
// one empty page is emitted so the document begins on a new sheet. Example: after 3 pages the
// count becomes 4.
if (aPage.DocumentPageNumber == 1) { 
 if (fDevMode.dmDuplex != _WinAPI.DMDUP_SIMPLEX) { 
  if (fCountPrintedPages % 2 == 1) { 
    vResult = WinAPI._WinAPI.StartPage(fHDC);
    vResult = WinAPI._WinAPI.EndPage(fHDC);
    fCountPrintedPages++;
  }
 }
}

vResult = WinAPI._WinAPI.StartPage(fHDC);
}
//------------------------------------------------------ 
void SetOrientation(IntPtr aHDC, int aOrientation) {
IntPtr hglob, pdev; 
int dwSize;
// Only 1 and 2 change the orientation; any other value keeps the previous one, but the DC is still
// reset.
switch (aOrientation) {
case 1:
fDevMode.dmOrientation = _WinAPI.DMORIENT_PORTRAIT;
break;
case 2:
fDevMode.dmOrientation = _WinAPI.DMORIENT_LANDSCAPE;
break;
}
// This repeats the global-memory copy from StartDoc, because ResetDC also takes the DEVMODE by
// pointer.
dwSize = fDevMode.dmSize + fDevMode.dmDriverExtra;
hglob = CallApi(WinAPI._WinAPI.GlobalAlloc(_WinAPI.GHND,dwSize), "PdPrinter.SetOrientation() | GlobalAlloc()");
pdev = CallApi(WinAPI._WinAPI.GlobalLock(new System.Runtime.InteropServices.HandleRef(this, hglob)), "PdPrinter.SetOrientation() | GlobalLock(new HandleRef(this, dHGlobal))");
WinAPI._WinAPI.CopyMemoryAA(pdev, ref fDevMode, dwSize);
try {
CallApi(WinAPI._WinAPI.ResetDC(new System.Runtime.InteropServices.HandleRef(this, fHDC), new System.Runtime.InteropServices.HandleRef(null, pdev)), "PdPrinter.SetOrientation() | ResetDC(new HandleRef(this, fHDC), new HandleRef(null, dPtr))");
}
finally {
pdev = IntPtr.Zero;
WinAPI._WinAPI.GlobalUnlock(hglob);
WinAPI._WinAPI.GlobalFree(hglob);
}
// Transparent background mode is set again after every reset.
CallApi(WinAPI._WinAPI.SetBkMode(fHDC, _WinAPI.BkMode.TRANSPARENT),
                          "PdPrinter.SetOrientation() | SetBkMode(fHDC, _WinAPI.BkMode.TRANSPARENT)");
}
//------------------------------------------------------ 
void IPaintDevice.EndPage() {
//
if (fHDC == IntPtr.Zero) {
  return;
}
// Each ended page is counted so StartPage can decide on duplex padding.
var vResult = WinAPI._WinAPI.EndPage(fHDC);
fCountPrintedPages++;
}
//------------------------------------------------------ 
void IPaintDevice.AbortDoc() {
//
if (fHDC != IntPtr.Zero) {
// The job is cancelled before ReleaseHandles deletes the DC.
WinAPI._WinAPI.AbortDoc(fHDC);
}
ReleaseHandles();
}
//------------------------------------------------------ 
IntPtr IPaintDevice.HDC() {
return fHDC;
}
//------------------------------------------------------ 
private int ScrToPrnX(int aValue) {
// Each screen unit counts as 15 twips, so a screen value of 100 at 600 DPI gives 100*15/2.4 = 625.
return Convert.ToInt32(aValue*15.0/fPrinterTwipsPerPixelX);
}
//------------------------------------------------------ 
private int ScrToPrnY(int aValue) {
return Convert.ToInt32(aValue*15.0/fPrinterTwipsPerPixelY);
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevX(int aScreenX) {
// The printable-area offset is subtracted so positions measured from the paper edge map to the DC
// origin; 625 minus an offset of 100 gives 525.
return ScrToPrnX(aScreenX)-fPrinterLeftOffSet;
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevY(int aScreenY) {
return ScrToPrnY(aScreenY)-fPrinterTopOffSet;
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevSizeX(int aScreenXSize) {
// Sizes are only scaled, because an offset does not change a length.
return ScrToPrnX(aScreenXSize);
}
//------------------------------------------------------ 
int IPaintDevice.ScrToDevSizeY(int aScreenYSize) {
return ScrToPrnY(aScreenYSize);
}
//------------------------------------------------------ 
_WinAPI.TRect IPaintDevice.ScrToDevRect(int aScreenLeft, int aScreenTop, int aScreenRight, int aScreenBottom) {
var l = ScrToPrnX(aScreenLeft)-fPrinterLeftOffSet;
var t = ScrToPrnY(aScreenTop)-fPrinterTopOffSet;
var r = ScrToPrnX(aScreenRight)-fPrinterLeftOffSet;
var b = ScrToPrnY(aScreenBottom)-fPrinterTopOffSet;
return ToRect(l, t, r, b);
}
//------------------------------------------------------ 
int IPaintDevice.WidthOfScrPixel() {
// This value is precomputed in StartDoc and is at least 1 once a DC exists.
return fWidthOfPixel;
}
//------------------------------------------------------ 
int IPaintDevice.HeightOfScrPixel() {
return fHeightOfPixel;
}
//------------------------------------------------------ 
int IPaintDevice.DefaultBackColor() {
return 16777215;
}
//------------------------------------------------------ 
int IPaintDevice.DefaultForeColor() {
return 0;
}
//------------------------------------------------------ 
IntPtr IPaintDevice.FontHandle(int aFontID) {
IntPtr result;
// Before StartDoc, or after EndDoc or AbortDoc, the font set is null and zero is returned.
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true).Handle();
}
else {
result = IntPtr.Zero;
}
return result;
}
//------------------------------------------------------ 
DeviceFont IPaintDevice.Fonts(int aFontID) {
DeviceFont result;
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true);
}
else {
result = null;
}
return result;
}
//------------------------------------------------------ 
void IPaintDevice.BindDeviceFont(DeviceFont aFont) {
//Для того чтобы можно было переопределить
//высоту символов шрифтов.
//
//Если нужно, то можно определить свойство
//в DeviceFont и менять тут значение этого свойства
//для каждого шрифта.
aFont.ScaleX = fXDpi/72.0;
// Both scales come from fXDpi and fYDpi, which StartDoc reads from the printer DC.
aFont.ScaleY = fYDpi/72.0;
}
//---- 
}
//--------------------------------------------------------------------------
public class PdScreen : IPaintDevice { //+Z-2.263.167
//Класс для отображения отчета на экране.
[Flags]
private enum EnScreenPainterType {
  sptCompatible = 0,
  sptMemMono = 1,
}
//--------------------------------
//Переменные.
public double ScaleFactor;
/// <summary>
/// The DC that the compatible canvas is based on; InitializeMemMono sets it to zero.
/// </summary>
public IntPtr OriginalDC;
/// <summary>
/// The canvas is recreated in every StartPage and handed out by Canvas() and HDC().
/// </summary>
private MemoryCanvas fCanvas;
private EnScreenPainterType fType;
private int fDefaultBackColor;
private int fDefaultForeColor;
private int fDpi;
/// <summary>
/// Source fonts kept from StartDoc; the device fonts in fFonts are rebuilt from them at each
/// StartPage and cleared at EndPage.
/// </summary>
private DeviceFontSet fSrcFonts; 
private DeviceFontSet fFonts;
//
public IPaintDevice Painter() {
return this;
}
//----------------------------------
public MemoryCanvas Canvas() {
return fCanvas;
}
//----------------------------------
private void Init() {
ScaleFactor = 1.0;
fCanvas = new MemoryCanvas();
fType = EnScreenPainterType.sptCompatible;
}
//----------------------------------
//Перейти в режим монохромный, в отдельном DC.
public void InitializeMemMono(int aDpi) {
// Example: an aDpi of 300 gives a ScaleFactor of 15*300/1440 = 3.125 device pixels per screen
// pixel.
fType = EnScreenPainterType.sptMemMono; 
OriginalDC = IntPtr.Zero;
ScaleFactor = 15*aDpi/1440.0;
fDpi = aDpi;
}
//----------------------------------
OtherShared.EnPaintDeviceType IPaintDevice.DeviceType() {
return OtherShared.EnPaintDeviceType.pdtScreen;
}
//----------------------------------
bool IPaintDevice.StartDoc(DeviceFontSet aFontSet, out string rErrorMessage) {
//Шрифтовой набор содержит информацию о шрифтах. Через эту информацию в
//StartPage создаются новые объекты DeviceFontSet и DeviceFont, 
//в которые записывается информация о шрифтах, спроецированная через систему
//координат устройства отображения (часть атрибутов шрифта могут меняться, например масштаб по-вертикали).
fSrcFonts = aFontSet;
rErrorMessage = "";
return true;
}
//----------------------------------
void IPaintDevice.EndDoc() { }
//----------------------------------
void IPaintDevice.StartPage(Page aPage) {
//
fCanvas = new MemoryCanvas();
IntPtr aBrush;
_WinAPI.TRect aRect;
switch (fType) {
  case EnScreenPainterType.sptCompatible:
    // Compatible mode sizes the bitmap as the page size times ScaleFactor and takes the window
    // colours from the system.
    fCanvas.CreateCompatible(OriginalDC, Convert.ToInt32(aPage.Width*ScaleFactor), Convert.ToInt32(aPage.Height*ScaleFactor));
    //
    fDefaultBackColor = WinAPI._WinAPI.GetSysColor(_WinAPI.COLOR_WINDOW);
    fDefaultForeColor = WinAPI._WinAPI.GetSysColor(_WinAPI.COLOR_WINDOWTEXT);
    aBrush = CallApi(WinAPI._WinAPI.GetSysColorBrush(_WinAPI.COLOR_WINDOW), 
                              "PdScreen.StartPage() | GetSysColorBrush(_WinAPI.COLOR_WINDOW)");
    aRect = ToRect(0, 0, Convert.ToInt32(aPage.Width*ScaleFactor), Convert.ToInt32(aPage.Height*ScaleFactor));
    WinAPI._WinAPI.FillRect(fCanvas.HDC(), ref aRect, aBrush);
    fFonts = new DeviceFontSet();
    fFonts.AssignFromFontSetAndHDC(fSrcFonts, fCanvas.HDC(), 1);
    break;
  case EnScreenPainterType.sptMemMono:
    // Monochrome mode uses fDpi on both axes and fixed colours equal to the PDF and printer
    // defaults.
    fCanvas.CreateMonochrome(Convert.ToInt32(aPage.Width*ScaleFactor), Convert.ToInt32(aPage.Height*ScaleFactor), fDpi, fDpi);
    //
    fDefaultBackColor = 16777215;
    fDefaultForeColor = 0;
    aBrush = CallApi(WinAPI._WinAPI.GetStockObject(_WinAPI.WHITE_BRUSH), 
                              "PdScreen.StartPage() | GetStockObject(_WinAPI.WHITE_BRUSH)");
    aRect = ToRect(0, 0, Convert.ToInt32(aPage.Width*ScaleFactor), Convert.ToInt32(aPage.Height*ScaleFactor));
    WinAPI._WinAPI.FillRect(fCanvas.HDC(), ref aRect, aBrush);
    fFonts = new DeviceFontSet();
    // Fonts here come from the DPI, whereas compatible mode derives them from the canvas DC.
    fFonts.AssignFromFontSetAndDpi(fSrcFonts, fDpi, fDpi);
    break;    
}
// These settings apply to both modes and use the colours chosen in the switch above.
CallApi(WinAPI._WinAPI.SetBkMode(fCanvas.HDC(), _WinAPI.BkMode.TRANSPARENT), 
                        "PdScreen.StartPage() | SetBkMode(fCanvas.HDC(), _WinAPI.BkMode.TRANSPARENT)");
CallApi(WinAPI._WinAPI.SetTextColor(fCanvas.HDC(), fDefaultForeColor), 
                        "PdScreen.StartPage() | SetTextColor(fCanvas.HDC(), fDefaultForeColor)", 65535);
CallApi(WinAPI._WinAPI.SetBkColor(fCanvas.HDC(), fDefaultBackColor), 
                        "PdScreen.StartPage() | SetBkColor(fCanvas.HDC(), fDefaultBackColor)", 65535);
}
//----------------------------------
void IPaintDevice.EndPage() {
// Fonts are cleared after each page, so FontHandle called outside a page shows a message and
// returns zero.
if (fCanvas != null) {
  fCanvas.EndDrawing();
}
fFonts = null;


}
//----------------------------------
void IPaintDevice.AbortDoc() {
if (fCanvas != null) {
  fCanvas.EndDrawing();
}
fFonts = null;
}
//----------------------------------
IntPtr IPaintDevice.HDC() {
if (fCanvas == null) {
  return IntPtr.Zero;
}
else {
return fCanvas.HDC();
}
}
//----------------------------------
int IPaintDevice.ScrToDevX(int aScreenX) {
return Convert.ToInt32(aScreenX*ScaleFactor);
}
//----------------------------------
int IPaintDevice.ScrToDevY(int aScreenY) {
return Convert.ToInt32(aScreenY*ScaleFactor);
}
//----------------------------------
int IPaintDevice.ScrToDevSizeX(int aScreenXSize) {
return Convert.ToInt32(aScreenXSize*ScaleFactor);
}
//----------------------------------
int IPaintDevice.ScrToDevSizeY(int aScreenYSize) {
return Convert.ToInt32(aScreenYSize*ScaleFactor);
}
//----------------------------------
_WinAPI.TRect IPaintDevice.ScrToDevRect(int aScreenLeft, int aScreenTop, int aScreenRight, int aScreenBottom) {
var l = Convert.ToInt32(aScreenLeft*ScaleFactor);
var t = Convert.ToInt32(aScreenTop*ScaleFactor);
var r = Convert.ToInt32(aScreenRight*ScaleFactor);
var b = Convert.ToInt32(aScreenBottom*ScaleFactor);
return ToRect(l, t, r, b);
}
//----------------------------------
int IPaintDevice.WidthOfScrPixel() {
// A ScaleFactor of 3.125 rounds to 3; factors below 0.5 would give 0, so 1 is returned instead.
var result = Convert.ToInt32(ScaleFactor);
if (result < 1) {
result = 1;
}
return result;
}
//----------------------------------
int IPaintDevice.HeightOfScrPixel() {
var result = Convert.ToInt32(ScaleFactor);
if (result < 1) {
result = 1;
}
return result;
}
//----------------------------------
int IPaintDevice.DefaultBackColor() {
return fDefaultBackColor;
}
//----------------------------------
int IPaintDevice.DefaultForeColor() {
return fDefaultForeColor;
}
//----------------------------------
IntPtr IPaintDevice.FontHandle(int aFontID) {
IntPtr result;
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true).Handle();
}
else {
// Unlike the printer and PDF devices, this case also shows a message box besides returning zero.
result = IntPtr.Zero;
System.Windows.Forms.MessageBox.Show("Шрифтовой набор не был задан.");
}
return result;
}
//----------------------------------
DeviceFont IPaintDevice.Fonts(int aFontID) {
DeviceFont result;
if (fFonts != null) {
result = fFonts.Fonts(aFontID, true);
}
else {
result = null;
}
return result;
}
//----------------------------------
void IPaintDevice.BindDeviceFont(DeviceFont aFont) {
//Для того чтобы можно было переопределить
//высоту символов шрифтов.
//
//Если нужно, то можно определить свойство
//в DeviceFont и менять тут значение этого свойства
//для каждого шрифта.
aFont.ScaleX = fDpi/72.0;
// Both axes use the single fDpi value set by InitializeMemMono.
aFont.ScaleY = fDpi/72.0;
}
}
//--------------------------------------------------------------------------
}
