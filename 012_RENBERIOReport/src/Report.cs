/*
 * Holds a printable report as 1-based pages plus a font set, and sends it to a preview window, a
 * printer or a PDF painter through one shared drawing loop. When swapping is active, fPages keeps
 * only a window of at most fMaxCountPageInSwapFile pages. AddPage and Pages write full windows to
 * XML files under the swap folder and load the window that holds a requested page, keeping
 * fOffsetPageNumber, fCountPageInPages and fSwapped in step. ActivateSwapping must be called
 * before pages are added, because AddPage only swaps when the in-memory count equals the limit
 * exactly. Finish writes the last window plus a Root.oip summary, which InitReportFromSwapFolder
 * reads back. Text height and width are measured with GDI, either on the screen DC or on a 600 dpi
 * memory canvas, depending on FontMetricsMode.
 */
using  System;
using  System.Windows.Forms;
using  System.Collections.ObjectModel;
using  System.Xml;
using  System.Xml.Linq;

using  Microsoft.VisualBasic;
using  Microsoft.VisualBasic.CompilerServices;

using  RENBERIO.SysLib;
using  RENBERIO.DQP;


namespace RENBERIO.Report
{   // Namespace "RENBERIO.Report" 

    /// <summary>
    /// One class serves two roles: the report being built, and inside ReadPagesFromSwapFile a
    /// throwaway instance that OiXMLDoc fills from a single swap file, whose fonts and pages the
    /// owning instance then takes over.
    /// </summary>
    public class Report
    {   // Class "Report" 

        // Переменные уровня модуля
        private const       string  cMessageBoxTitle   = "ДЕМО СОФТ: Формирование документа для печати. ";
        private const       string  cMessageBoxTitleEx = "ДЕМО СОФТ: RENBERIO.Report.Report: ";

        /// <summary>
        /// Written into every swap file and into Root.oip, and returned by FileNameForExport when
        /// no export name is set; PreView overwrites it only when given a non-empty argument.
        /// </summary>
        public              string  DocName            = null;
        /// <summary>
        /// Backing field of FileNameForExport; while it is null or empty the getter falls back to
        /// DocName.
        /// </summary>
        private             string  fFileNameForExport = null;
        /// <summary>
        /// In-memory window of pages, where fPages[k] is report page fOffsetPageNumber + k + 1.
        /// Without swapping it holds every page; with swapping it holds at most one swap file's
        /// worth.
        /// </summary>
        private             Page[]  fPages             = null;
        /// <summary>
        /// Equals fPages.Length after every AddPage and every swap read, because both resize the
        /// array to exactly this count.
        /// </summary>
        private             uint    fCountPageInPages         = 0;                                  // Количество страниц в части отчета, находящейся в памяти
        /// <summary>
        /// Highest page number added, read from a file, or restored from Root.oip. Unlike
        /// fCountPageInPages it does not drop when the window moves, and it bounds the page loops
        /// in PrintReportEx and ExportToPdfByDQP.
        /// </summary>
        private             uint    fCountPageInReport      = 0;                                  // Количество страниц в отчете (или в текущей его части, окрашенной в swapping-режиме)
        /// <summary>
        /// Stays zero until ActivateSwapping or ActivateSwappingForce reads the option. It is both
        /// the window size checked in AddPage and the divisor ReadPagesFromSwapFile uses to map a
        /// page to its file, so Finish stores it in Root.oip for reopening a folder.
        /// </summary>
        private             uint    fMaxCountPageInSwapFile   = 0;                                  // Максимальное кол-во страниц, которое складывается в "постраничный" файл
        /// <summary>
        /// Example: with a limit of 50 and pages 51 to 100 in memory, the offset is 50 and page 73
        /// sits in fPages[22].
        /// </summary>
        private             uint    fOffsetPageNumber         = 0;                                  // Смещение: номер страницы, предшествующей первой странице, загруженной в память
        /// <summary>
        /// Parent folder under the configured swap root, named from the executable name with .oip
        /// appended; it can be deleted whole before a new temp folder is made in it.
        /// </summary>
        private             string  fPathForSwapFiles  = null;                                      // Путь для файлов, в которых храняться страницы отчета (имя папки формируется из имени исходника)
        /// <summary>
        /// Set by ActivateSwapping, ActivateSwappingForce or InitReportFromSwapFolder. File names
        /// are appended to it directly, so it must end with a path separator. A non-empty value
        /// makes ActivateSwapping do nothing.
        /// </summary>
        private             string  fPathFolderSwap = null;                                         // Полный путь к временной папке, в которой храняться страницы отчета
        /// <summary>
        /// Only carried through Root.oip: Finish writes it and InitReportFromSwapFolder reads it,
        /// and no other method here changes it.
        /// </summary>
        private             uint    fCountFileInFolder      = 0;                                    // Количество файлов в папке
        /// <summary>
        /// While false, AddPage keeps every page in memory and Finish writes nothing.
        /// </summary>
        private             bool    fAllowSwapping = false;
        /// <summary>
        /// Read once in the constructor; ActivateSwapping combines it with its argument.
        /// </summary>
        private             mOIOptions.EnAllowSwappingOption  fAllowSwappingOption;
        /// <summary>
        /// True when the current window already matches a file on disk, either just written by
        /// SwapPages or just loaded by ReadPagesFromSwapFile. SwapPages writes only while it is
        /// false, and AddPage clears it when it starts a new window.
        /// </summary>
        private             bool    fSwapped = false;                                               // "Страницы сохранены на диск"
        /// <summary>
        /// Stamped in the constructor and in Finish; both are stored in Root.oip as dd.MM.yyyy
        /// HH:mm:ss.
        /// </summary>
        private             DateTime fTimeStart;
        private             DateTime fTimeFinish;
        /// <summary>
        /// Drawing font set passed to the painter by IntPrintReport; ReadPagesFromSwapFile replaces
        /// the whole set with the one from the loaded file.
        /// </summary>
        private             DeviceFontSet  fFonts;

        /// <summary>
        /// Outcome of the last IntPrintReport run: prfrCompletedOK, prfrPrintError when StartDoc
        /// fails, or prfrCancelByUser when the cancel event returns true.
        /// </summary>
        public              OtherShared.EnB2PrintFailureReason LastResult;
        /// <summary>
        /// Holds the device's message when StartDoc fails, or the stop text after a user cancel; it
        /// is reset to empty at the start of each run.
        /// </summary>
        public              string  LastErrorMessage;

        /// <summary>
        /// Signatures of the progress events raised by IntPrintReport; aStepsCount is the number of
        /// pages in the output list.
        /// </summary>
        public delegate     void OnPrintingStartHandler(OtherShared.EnPaintDeviceType aDeviceType, int aStepsCount);
        public delegate     void OnPrintingProgressStepHandler(int aStep);
        /// <summary>
        /// A handler sets rCancel to true to stop output after the page just drawn; IntPrintReport
        /// resets the flag to false before each call.
        /// </summary>
        public delegate     void OnPrintingIsCancelPressedHandler(ref bool rCancel);
        public delegate     void OnPrintingCompletedHandler();
        public delegate     void OnPrintingAbortedHandler(string aMessage);

        /// <summary>
        /// All five events are optional and are checked for null before raising. OnPrintingStart
        /// comes first. On a successful StartDoc, OnPrintingProgressStep follows with 0 and after
        /// each page, and OnPrintingIsCancelPressed after each page. The run then ends with either
        /// OnPrintingCompleted or OnPrintingAborted.
        /// </summary>
        public event        OnPrintingStartHandler        OnPrintingStart        = null;
        public event        OnPrintingProgressStepHandler OnPrintingProgressStep = null;
        public event        OnPrintingIsCancelPressedHandler OnPrintingIsCancelPressed = null;
        public event        OnPrintingCompletedHandler    OnPrintingCompleted    = null;
        public event        OnPrintingAbortedHandler      OnPrintingAborted      = null;

        /// <summary>
        /// Selects how CalcParagraphHeight and CalcTextWidth measure text. In fmmTrue the result is
        /// scaled back by fMetricsScaleFactor, so both modes return values in the units of aWidth.
        /// </summary>
        private     EnFontMetricsMode  fFontMetricsMode                            = EnFontMetricsMode.fmmCompatible;

        [Flags] 
        public enum EnFontMetricsMode
        {
            /// <summary>
            /// Measured on the screen DC with metrics fonts built for 96, without scaling.
            /// </summary>
            fmmCompatible                                                          = 0,
            /// <summary>
            /// Measured on the memory canvas with metrics fonts built for 600, then divided by
            /// 6.25.
            /// </summary>
            fmmTrue                                                                = 1
        }

        /// <summary>
        /// Created lazily by EnsureMetricsCanvasCreated with the dpi of the mode active at that
        /// first call. It is not rebuilt afterwards, even if FontMetricsMode changes.
        /// </summary>
        private                DeviceFontSet  fMetricsFonts = null;
        /// <summary>
        /// Created only in fmmTrue mode; fmmCompatible borrows the screen DC for each call instead.
        /// </summary>
        private                RENBERIO.SysLib.MemoryCanvas fMetricsCanvas = null;
        /// <summary>
        /// Set to 6.25 in fmmTrue and 1.0 in fmmCompatible on every measuring call, so it always
        /// matches the current mode.
        /// </summary>
        private                double         fMetricsScaleFactor;


        // ************************************************************** **** ***
        public Report()
        {   // Constructor [to build the Report]

            // Taken at construction, so the span written by Finish covers the whole build of the
            // report.
            fTimeStart             = DateTime.Now;
            fFonts                 = new DeviceFontSet();
            // Array.Resize on a null array creates a new empty one, so fPages is never null after
            // construction.
            Array.Resize(ref fPages, 0);
            fCountPageInPages           = 0;
            fMaxCountPageInSwapFile     = 0;                                                              // Максимальное кол-во страниц, которое складывается в "постраничный" файл
            fOffsetPageNumber           = 0;
            fCountPageInReport        = 0;
            fSwapped                    = false;                                                    // "Страницы сохранены на диск"
            fAllowSwapping              = false;
            // Only the option is read here; swapping stays off until ActivateSwapping or
            // ActivateSwappingForce turns it on.
            fAllowSwappingOption        = mOIOptions.Get_AllowSwappingOption();
        }   // Constructor [to build the Report]


        // ************************************************************** **** ***
        internal bool ActivateSwapping(bool aValue)
        {   // ActivateSwapping
            // Returns false only when the page-file subfolder cannot be created; a call that
            // leaves swapping off because of the option still returns true.
            bool e                  = true;

            // Runs only while no swap folder is set, so calls made after a folder exists change
            // nothing and return true.
            if ((fPathFolderSwap == null) || (fPathFolderSwap == ""))
            {
                // oasAllowForTuned enables swapping only when the caller passes true,
                // oasAllowForAll enables it whatever aValue is, and any other option value
                // disables it.
                fAllowSwapping       = ((fAllowSwappingOption == mOIOptions.EnAllowSwappingOption.oasAllowForTuned) && (aValue != false)) ||
                                        (fAllowSwappingOption == mOIOptions.EnAllowSwappingOption.oasAllowForAll);
                if (fAllowSwapping)
                {
                    fMaxCountPageInSwapFile = mOIOptions.Get_MaxCountPageInSwapFile();
                    fPathForSwapFiles  = mFoldersFiles.ConcatFileName( mOIOptions.Get_PathSwapFolderRoot(),mOIOptions.Get_CurrentNameExeFile(true)+".oip");
                    // With the ocsfBeforeUsing option the whole parent folder, including any
                    // earlier swap folders inside it, is removed before the new temp folder is
                    // created.
                    if (mOIOptions.Get_ClearSwapFolderOption() == mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing)
                    {
                        mFoldersFiles.DeleteFolder(fPathForSwapFiles, true, true);
                    }
                    // All page files go into the 0\ subfolder of this temp folder; SwapPages and
                    // ReadPagesFromSwapFile hard-code the same subfolder name.
                    fPathFolderSwap  = mFoldersFiles.CreateTempFolder(fPathForSwapFiles,"","sw");
                    // If the subfolder cannot be made, the user is warned and swapping is switched
                    // off, so AddPage keeps every page in memory. If fPathFolderSwap came back
                    // non-empty, later calls will not retry.
                    if (! mFoldersFiles.CreateFolderWithAnyDeep(fPathFolderSwap + @"0\"))
                    {
                        MessageBox.Show( 
                            "Не удалось создать папку для временных файлов\r\n" +
                                        "\"" + fPathFolderSwap + "0\"." +
                                "\r\n\r\nСоздание временных файлов в указанной папке производиться не будет." 
                            , cMessageBoxTitleEx + "ActivateSwapping()" 
                            , MessageBoxButtons.OK 
                            , MessageBoxIcon.Exclamation );
                        e                                = false;
                        fAllowSwapping                   = false;
                    }
                }
            }
            return e;
        }   // ActivateSwapping


        // ************************************************************** **** ***
        internal void ActivateSwappingForce(string aPathFolderSwap)
        {   // ActivateSwappingForce
            // Turns swapping on with a caller-supplied folder and the configured page limit. It
            // skips the option check, folder creation and clearing, and the path must end with a
            // separator.
            fAllowSwapping       = true;
            fMaxCountPageInSwapFile = mOIOptions.Get_MaxCountPageInSwapFile();
            fPathFolderSwap      = aPathFolderSwap;
        }   // ActivateSwappingForce


        // ************************************************************** **** ***
        internal void Finish()
        {   // Finish

            // Must run after the last AddPage when swapping is on; within this class it is the
            // only place Root.oip is written.
            if (fAllowSwapping)
            {
                // First writes the current window if it is not yet on disk, then reloads the
                // window holding page 1, so after Finish the report reads from its start.
                SwapPages(1);
                fTimeFinish  = DateTime.Now;

                XmlDocument vDoc           = null;
                XmlNode     nNode          = null;
                vDoc                       = new XmlDocument();
                // In this document ChildNodes[0] is the XML declaration and ChildNodes[1] the OIP
                // root element; InitReportFromSwapFolder reads the same index.
                vDoc.LoadXml("<?xml version=\"1.0\" encoding=\"windows-1251\"?><OIP/>");
                nNode                      = (XmlNode)vDoc.ChildNodes[1];

                SetElementAttribute((XmlElement)nNode, "Name", DocName);
                SetElementAttribute((XmlElement)nNode, "FileNameForExport", fFileNameForExport);
                SetElementAttribute((XmlElement)nNode, "НачалоФормирования", fTimeStart.ToString("dd.MM.yyyy HH:mm:ss"));
                SetElementAttribute((XmlElement)nNode, "КонецФормирования", fTimeFinish.ToString("dd.MM.yyyy HH:mm:ss"));
                // These counts let InitReportFromSwapFolder restore the page total and the window
                // size needed to map page numbers to files.
                SetElementAttribute((XmlElement)nNode, "CountPageInReport", fCountPageInReport.ToString());
                SetElementAttribute((XmlElement)nNode, "MaxCountPageInSwapFile", fMaxCountPageInSwapFile.ToString());
                SetElementAttribute((XmlElement)nNode, "CountFileInFolder", fCountFileInFolder.ToString());
                SetElementAttribute((XmlElement)nNode, "PathForSwapFiles", fPathForSwapFiles);
                SetElementAttribute((XmlElement)nNode, "PathFolderSwap", fPathFolderSwap);

                // Written next to the 0\ subfolder; InitReportFromSwapFolder looks for exactly
                // this file name in the folder it is given.
                vDoc.Save(fPathFolderSwap + @"Root.oip");

                nNode                      = null;
                vDoc                       = null;
            }
        }   // Finish


        // ************************************************************** **** ***
        internal int FontsCount()
        {   // FontsCount
            // ExtentReportToXDocument uses this count as the highest font id it probes.
            return fFonts.Count();
        }   // FontsCount


        // ************************************************************** **** ***
        internal DeviceFontSet FontSet()
        {   // FontSet
            return fFonts;
        }   // FontSet


        // ************************************************************** **** ***
        internal DeviceFont Fonts(int aId, bool aRaiseErrorIfAbsent = false)
        {   // Fonts
            // Looks a font up by id rather than by position; ExtentReportToXDocument skips a null
            // result.
            return fFonts.Fonts(aId, aRaiseErrorIfAbsent);
        }   // Fonts



        // ************************************************************** **** ***
        internal void AddFont(int aId, string aName, int aSize, int aWeight, bool aItalic, int aCharSet,
                                int aOrientation, bool aUnderline, bool aStrikeOut)
        {   // AddFont
            // Only fFonts receives the font here; fMetricsFonts is not touched by this call.
            fFonts.AddFont(aId, aName, aSize, aWeight, aItalic, aCharSet, aOrientation, aUnderline, aStrikeOut, 96.0/72.0, 96.0/72.0);
        }   // AddFont


        // ************************************************************** **** ***
        public  EnFontMetricsMode FontMetricsMode
        {   // FontMetricsMode [Property]
                get                                                                                 { return fFontMetricsMode; }
                set                                                                                 { fFontMetricsMode = value; }
        }   // FontMetricsMode [Property]


        // ************************************************************** **** ***
        public string PathFolderSwap
        {   // PathFolderSwap
            // Read-only; null or empty until swapping is activated or a swap folder is loaded.
            get                                          {   return fPathFolderSwap;   }
        }   // PathFolderSwap


        // ************************************************************** **** ***
        public uint PagesCount()
        {   // PagesCount
            // Size of the in-memory window, not of the report. Example: 120 pages with a limit of
            // 50 and the window on pages 101 to 120 gives 20; CountPageInReport gives 120.
            return fCountPageInPages;
        }   // PagesCount


        // ************************************************************** **** ***
        public uint CountPageInReport()
        {   // CountPageInReport
            return fCountPageInReport;
        }   // CountPageInReport


        // ************************************************************** **** ***
        public Page Pages(uint aIndex)
        {   // Pages
            // Stays null when the requested page is still outside the window after any swap.
            Page e = null;

            // A number outside offset+1 to offset+count triggers SwapPages, which saves the
            // current window if it is not on disk and loads the file containing aIndex.
            if (aIndex <= fOffsetPageNumber || aIndex > fOffsetPageNumber + fCountPageInPages)
            {
                SwapPages(aIndex);
            }
            // Checked again because the load may not cover aIndex, for example 0 or a number past
            // the last page; null is then returned.
            if (aIndex > fOffsetPageNumber && aIndex <= fOffsetPageNumber + fCountPageInPages)
            {
                e = fPages[aIndex - 1 - fOffsetPageNumber];
            }
            return e;
        }   // Pages


        // ************************************************************** **** ***
        public Page AddPage(int aPaperSize, int aOrientation, int aHeight, int aWidth, int aLeftMargin, int aTopMargin, int aRightMargin, int aBottomMargin, string aPageName="", int aDocumentPageNumber=0)
        {   // AddPage
            Page e = null;

            // Example with a limit of 50: the 51st call writes pages 1 to 50 to P.1.oip, sets the
            // offset to 50 and stores the new page in fPages[0].
            if (fAllowSwapping)
            {
                if (fCountPageInPages == fMaxCountPageInSwapFile)
                {
                    SwapPages();

                    // Size 1 is only temporary; the Resize after the counter update sets the real
                    // length.
                    Array.Resize(ref fPages, 1);
                    fOffsetPageNumber += fCountPageInPages;
                    fCountPageInPages    = 0;
                    // The new window has no file yet, so the next SwapPages must write it.
                    fSwapped             = false;
                }
            }
            // Max keeps the total from dropping when offset + count + 1 is below a total already
            // reached.
            fCountPageInReport             = Math.Max(fCountPageInReport, (uint)(fOffsetPageNumber + fCountPageInPages + 1));
            fCountPageInPages++;
            Array.Resize(ref fPages, (int)fCountPageInPages);

            // InitPage fills the page geometry and names; the page is returned so the caller can
            // add items to it.
            e                                       = new Page();
            e.InitPage(aPaperSize, aOrientation, aHeight, aWidth, aLeftMargin, aTopMargin, aRightMargin, aBottomMargin, aPageName, aDocumentPageNumber);
            fPages[fCountPageInPages - 1]           = e;
            return e;
        }   // AddPage


        // ************************************************************** **** ***
        public void PreView(string aDocName = "")
        {   // PreView
            // An empty report shows a message box instead of opening the preview window.
            if (CountPageInReport() > 0)
            {   // В отчете есть страницы
                if (aDocName != "")
                {   // Задано название документа
                    DocName                     = aDocName;
                }

                PreViewXtra      vPreView       = null;
                Cursor           vCursor        = null;
                // The current cursor is saved and reset to the default while the preview runs,
                // then restored after Execute returns.
                vCursor                         = Cursor.Current;
                Cursor.Current                  = Cursors.Default;
                vPreView                        = new PreViewXtra();
                (vPreView).Execute(this);
                Cursor.Current                  = vCursor;
            }
            else
            {   // В отчете нет страниц
                MessageBox.Show("В отчете 0 страниц. Просматривать и печатать нечего.", cMessageBoxTitle, MessageBoxButtons.OK);
            }   // В отчете есть страницы
        }   // PreView


        // ************************************************************** **** ***
        internal bool PrintReport(PrinterOptions aOptions)
        {   // PrintReport
            // Only the pages chosen in the options are output, in the order returned. Each Pages()
            // call may load a swap file, so an out-of-order selection can reload files.
            Collection<uint> vPagesToPrint                  = aOptions.GetSelectedPages();
            PdPrinter        vPrinter                       = new PdPrinter();
            vPrinter.Initialize(aOptions);

            return IntPrintReport(vPrinter, vPagesToPrint);
        }   // PrintReport


        // ************************************************************** **** ***
        public bool PrintReportEx(PrinterOptions aOptions)
        {   // Печать всего отчета одним махом. "Печатает без мудежа"
            // Lists every page from 1 to CountPageInReport in ascending order, so with swapping
            // each swap file is loaded at most once.
            Collection<uint> vPagesToPrint                  = new Collection<uint>();
            for (uint l = 1; l <= CountPageInReport(); l++)
            {
                vPagesToPrint.Add(l);
            }
            PdPrinter           vPrinter                    = new PdPrinter();
            vPrinter.Initialize(aOptions);

            return IntPrintReport(vPrinter, vPagesToPrint);
        }   // PrintReportEx


        // ************************************************************** **** ***
        public bool ExportToPdfEx(ref string rFileName)
        {   // ExportToPdfEx
            return ExportToPdfByDQP(ref rFileName);
        }   // ExportToPdfEx


        // ************************************************************** **** ***
        internal bool ExportToPdfByDQP(ref string rFileName)
        {   // ExportToPdfByDQP
            // Exports every page in ascending order through the PDF painter, with the same list
            // PrintReportEx builds.
            Collection<uint> vPagesToReport                 = new Collection<uint>();
            for (uint l = 1; l <= CountPageInReport(); l++)
            {
                vPagesToReport.Add(l);
            }
            PdDebenuPdfByAPI vPainter                       = new PdDebenuPdfByAPI();
            vPainter.Initialize(rFileName, 600, 600);

            bool aRes                                       = IntPrintReport(vPainter, vPagesToReport);
            // The caller's file name is replaced by the painter's full name after the run, whether
            // or not the run succeeded.
            rFileName                                       = vPainter.FullFileName();
            return aRes;
        }   // ExportToPdfByDQP


        // ************************************************************** **** ***
        private bool IntPrintReport(IPaintDevice aPainter, Collection<uint> aPageNumsToPrint)
        {   // IntPrintReport
            // e stays true unless StartDoc fails or the user cancels, and it decides between
            // EndDoc with OnPrintingCompleted and OnPrintingAborted.
            bool        e           = true;
            Page        vPage       = null;
            int         i           = 0;
            int         vStepsCount = 0;
            bool        vCancel     = false;
            string      vMessage    = "";

            // Reset at every run so the result of an earlier run does not carry over.
            LastResult          = OtherShared.EnB2PrintFailureReason.prfrCompletedOK;
            LastErrorMessage    = "";
            vStepsCount         = aPageNumsToPrint.Count;
            if (OnPrintingStart != null)
            {
                OnPrintingStart(aPainter.DeviceType(), vStepsCount);
            }
            // On failure the device's own message goes to LastErrorMessage, while vMessage is
            // replaced by a generic text per device type and passed to OnPrintingAborted. No page
            // is drawn and EndDoc is not called.
            if (! aPainter.StartDoc(FontSet(), out vMessage))
            {
                LastResult      = OtherShared.EnB2PrintFailureReason.prfrPrintError;
                LastErrorMessage= vMessage;
                e               = false;
                switch (aPainter.DeviceType())
                {
                    case OtherShared.EnPaintDeviceType.pdtScreen:
                        vMessage  = "Ошибка отрисовки.";
                        break;
                    case OtherShared.EnPaintDeviceType.pdtPrinter:
                        vMessage  = "Ошибка принтера.";
                        break;
                        
                    case  OtherShared.EnPaintDeviceType.pdtTiff:
                        vMessage  = "Ошибка экспорта в tiff-файл.";
                        break;

                    default:
                        vMessage  = "Ошибка вывода документа.";
                        break;
                }
            }
            else
            {
                if (OnPrintingProgressStep != null)
                {
                    OnPrintingProgressStep(0);
                }
                i               = 0;
                // Pages are drawn in list order; each one is wrapped in StartPage and EndPage and
                // draws itself onto the painter.
                foreach (uint l in aPageNumsToPrint)
                {
                    vPage       = Pages(l);
                    aPainter.StartPage(vPage);
                    vPage.DrawPage(aPainter);
                    aPainter.EndPage();
                    vPage       = null;
                    // Min keeps the step within the count sent to OnPrintingStart; with 3 pages
                    // the steps are 1, 2 and 3.
                    i           = Math.Min(i+1, vStepsCount);
                    if (OnPrintingProgressStep != null)
                    {
                        OnPrintingProgressStep(i);
                    }

                    // Cancel is polled after every page, so the page just drawn is finished first;
                    // a cancel after the last page still aborts the document.
                    vCancel                 = false;
                    if (OnPrintingIsCancelPressed != null)
                    {
                        OnPrintingIsCancelPressed(ref vCancel);
                    }
                    if (vCancel)
                    {   // Печать остановлена
                        // AbortDoc takes the place of EndDoc; since e becomes false, EndDoc is
                        // skipped after the loop.
                        aPainter.AbortDoc();
                        switch (aPainter.DeviceType())
                        {
                            case OtherShared.EnPaintDeviceType.pdtScreen:
                                vMessage  = "Отрисовка остановлена.";
                                break;
                            case OtherShared.EnPaintDeviceType.pdtPrinter:
                                vMessage  = "Печать остановлена.";
                                break;
                        
                            case  OtherShared.EnPaintDeviceType.pdtTiff:
                                vMessage  = "Выгрузка остановлена.";
                                break;

                            default:
                                vMessage  = "Вывод документа остановлен.";
                                break;
                        }
                        LastResult      = OtherShared.EnB2PrintFailureReason.prfrCancelByUser;
                        LastErrorMessage= vMessage;
                        e               = false;
                        break;
                    }
                }
            }
            if (e)
            {
                aPainter.EndDoc();
                if (OnPrintingCompleted != null)
                {
                    OnPrintingCompleted();
                }
            }
            else if (OnPrintingAborted != null)
            {
                    OnPrintingAborted(vMessage);
            }
            return e;
        }   // IntPrintReport


        // ************************************************************** **** ***
        internal int CalcParagraphHeight(int aWidth, int aFontID, string aText, int aRedLine)
        {   // CalcParagraphHeight
            var        vRect        = default(RENBERIO.SysLib.WinAPI._WinAPI.TRect);
            int              vRedLine     = 0;
            IntPtr           vHFont       = new IntPtr();
            nint             vHDC         = global::System.IntPtr.Zero;
            nint             vDC          = global::System.IntPtr.Zero;
            nint             vOldFont     = global::System.IntPtr.Zero;
            double           eResult      = 0.0;

            // Creates the canvas and metrics fonts on first use and sets fMetricsScaleFactor for
            // the current mode.
            EnsureMetricsCanvasCreated();
            switch (fFontMetricsMode)
            {
                // Width and first-line indent are scaled up to canvas pixels, measured, and the
                // height is scaled back down.
                case EnFontMetricsMode.fmmTrue:
                    // ---------------------------------------------
                    // просчет высоты в экранных точках
                    vRect                           = RENBERIO.SysLib.Lib2._Lib2.ToRect(0, 0, Convert.ToInt32(aWidth*fMetricsScaleFactor), 2);
                    vRedLine                        = Convert.ToInt32(aRedLine*fMetricsScaleFactor);

                    // The font comes from fMetricsFonts, so aFontID must be an id that set can
                    // resolve.
                    vHDC                            = fMetricsCanvas.HDC();
                    vHFont                          = fMetricsFonts.Fonts(aFontID).Handle();
                    // The previously selected font is kept so it can be selected back after
                    // measuring.
                    vOldFont                        = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vHDC, vHFont),"Report.CalcParagraphHeight() | case EnFontMetricsMode.fmmTrue: SelectObject(dHDC, dHFont)");
                    // Throws if the requested font did not become the DC's current font, since a
                    // measurement with another font would be wrong.
                    if (RENBERIO.SysLib.WinAPI._WinAPI.GetCurrentObject(vHDC, RENBERIO.SysLib.WinAPI._WinAPI.OBJ_FONT) != vHFont)
                    {
                        throw new InvalidOperationException("CalcParagraphHeight() | case EnFontMetricsMode.fmmTrue:\r\n"
                                                          + "После установки шрифта оказалось, что он не установлен (для вычисления высоты). GetLastError: " );
                    }
                    // Uses the Win32 DrawText flags: DT_CALCRECT measures without drawing and
                    // DT_WORDBREAK wraps at the rectangle width. The value SmDrawText returns is
                    // taken as the text height; the starting height of 2 is only a seed.
                    eResult                         = RENBERIO.SysLib.DrawText._DrawText.SmDrawText(vHDC,aText,aText.Length,ref vRect,RENBERIO.SysLib.WinAPI._WinAPI.DT_CALCRECT + RENBERIO.SysLib.WinAPI._WinAPI.DT_WORDBREAK + RENBERIO.SysLib.WinAPI._WinAPI.DT_EDITCONTROL,vRedLine);
                    RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vHDC, vOldFont),"Report.CalcParagraphHeight() | case EnFontMetricsMode.fmmTrue: SelectObject(dHDC, dOldFont)");

                    // Example: 627 canvas pixels give 627 / 6.25 + 0.5 = 100.82, which
                    // Convert.ToInt32 turns into 101.
                    eResult                         = eResult/fMetricsScaleFactor + 0.5;
                    break;
                    // ---------------------------------------------

                case EnFontMetricsMode.fmmCompatible:
                    // ---------------------------------------------
                    // просчет высоты в печатных точках
                    vRect                           = RENBERIO.SysLib.Lib2._Lib2.ToRect(0, 0, aWidth, 2);
                    // No scaling in this mode; width and indent are used as given.
                    vRedLine                        = aRedLine;

                    // GetDC(IntPtr.Zero) borrows the screen DC, which is released with ReleaseDC
                    // after the old font is selected back.
                    vDC                             = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.GetDC(IntPtr.Zero), "Report.CalcParagraphHeight() | case EnFontMetricsMode.fmmCompatible: GetDC(IntPtr.Zero)");
                    vHFont                          = fMetricsFonts.Fonts(aFontID).Handle();
                    vOldFont                        = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vDC, vHFont), "Report.CalcParagraphHeight() | case EnFontMetricsMode.fmmCompatible: SelectObject(dHDC, dHFont)");
                    if (RENBERIO.SysLib.WinAPI._WinAPI.GetCurrentObject(vDC, RENBERIO.SysLib.WinAPI._WinAPI.OBJ_FONT) != vHFont)
                    {
                        throw new InvalidOperationException("CalcParagraphHeight() | case EnFontMetricsMode.fmmCompatible:\r\n"
                                                            + "После установки шрифта оказалось, что он не установлен (для вычисления высоты). GetLastError: ");
                    }
                    eResult                         = RENBERIO.SysLib.DrawText._DrawText.SmDrawText(vDC, aText, aText.Length, ref vRect, RENBERIO.SysLib.WinAPI._WinAPI.DT_CALCRECT + RENBERIO.SysLib.WinAPI._WinAPI.DT_WORDBREAK + RENBERIO.SysLib.WinAPI._WinAPI.DT_EDITCONTROL, vRedLine);
                    RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vDC, vOldFont), "Report.CalcParagraphHeight() | case EnFontMetricsMode.fmmCompatible: SelectObject(dHDC, dOldFont)");
                    RENBERIO.SysLib.WinAPI._WinAPI.ReleaseDC(global::System.IntPtr.Zero, vDC);
                    vDC                             = global::System.IntPtr.Zero;
                    break;
                    // ---------------------------------------------

            }

            // Convert.ToInt32 rounds to the nearest integer, with ties going to the even value.
            return Convert.ToInt32(eResult);
        }   // CalcParagraphHeight


        // ************************************************************** **** ***
        internal int CalcTextWidth(int aFontID, string aText, int aRedLine)
        {   // CalcTextWidth
            var        vRect        = default(RENBERIO.SysLib.WinAPI._WinAPI.TRect);
            int              vRedLine     = 0;
            IntPtr           vHFont       = new IntPtr();
            nint             vHDC         = global::System.IntPtr.Zero;    // HDC
            nint             vDC          = global::System.IntPtr.Zero;
            nint             vOldFont     = global::System.IntPtr.Zero;
            double           eResult      = 0.0;

            EnsureMetricsCanvasCreated();
            switch (fFontMetricsMode)
            {
                case EnFontMetricsMode.fmmTrue:
                    // ---------------------------------------------
                    // просчет длины строки в экранных точках
                    vRect                    = RENBERIO.SysLib.Lib2._Lib2.ToRect(0, 0, 2, 2);   // точки
                    // Only the indent is scaled; the 2x2 rectangle is a seed that DT_CALCRECT
                    // widens to the text.
                    vRedLine                 = Convert.ToInt32(aRedLine*fMetricsScaleFactor);

                    vHDC                     = fMetricsCanvas.HDC();
                    vHFont                   = fMetricsFonts.Fonts(aFontID).Handle();
                    vOldFont                 = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vHDC, vHFont),"Report.CalcTextWidth() | case EnFontMetricsMode.fmmTrue: SelectObject(dHDC, dHFont)");
                    if (RENBERIO.SysLib.WinAPI._WinAPI.GetCurrentObject(vHDC, RENBERIO.SysLib.WinAPI._WinAPI.OBJ_FONT) != vHFont)
                    {
                        throw new InvalidOperationException("CalcTextWidth() | case EnFontMetricsMode.fmmTrue:\r\n"
                                                          + "После установки шрифта оказалось, что он не установлен (для вычисления высоты). GetLastError: " );
                    }
                    // Measures a single line: without DT_WORDBREAK the rectangle grows to the text
                    // width, DT_NOPREFIX keeps ampersands literal and DT_TABSTOP expands tabs. The
                    // return value is ignored and only Right - Left is used.
                    RENBERIO.SysLib.DrawText._DrawText.SmDrawText(vHDC,aText,aText.Length,ref vRect,RENBERIO.SysLib.WinAPI._WinAPI.DT_CALCRECT + RENBERIO.SysLib.WinAPI._WinAPI.DT_NOPREFIX + RENBERIO.SysLib.WinAPI._WinAPI.DT_TABSTOP,vRedLine);
                    RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vHDC, vOldFont),"Report.CalcTextWidth() | case EnFontMetricsMode.fmmTrue: SelectObject(dHDC, dOldFont)");

                    // Example: a 312-pixel line on the canvas gives 312 / 6.25 + 0.5 = 50.42,
                    // which rounds to 50.
                    eResult                  = (vRect.Right - vRect.Left)/fMetricsScaleFactor + 0.5;
                    break;
                // ---------------------------------------------

                case EnFontMetricsMode.fmmCompatible:
                    // ---------------------------------------------
                    // просчет длины строки в печатных точках
                    vRect                    = RENBERIO.SysLib.Lib2._Lib2.ToRect(0, 0, 2, 2);   // точки
                    vRedLine                 = aRedLine;

                    // The screen DC is borrowed and released around the measurement, as in
                    // CalcParagraphHeight.
                    vDC                      = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.GetDC(IntPtr.Zero), "Report.CalcTextWidth() | EnFontMetricsMode.fmmCompatible: GetDC(IntPtr.Zero)");
                    vHFont                   = fMetricsFonts.Fonts(aFontID).Handle();
                    vOldFont                 = RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vDC, vHFont),"Report.CalcTextWidth() | EnFontMetricsMode.fmmCompatible: SelectObject(dHDC, dHFont)");
                    if (RENBERIO.SysLib.WinAPI._WinAPI.GetCurrentObject(vDC, RENBERIO.SysLib.WinAPI._WinAPI.OBJ_FONT) != vHFont)
                    {
                        throw new InvalidOperationException("CalcTextWidth() | case EnFontMetricsMode.fmmCompatible:\r\n"
                                                          + "После установки шрифта оказалось, что он не установлен (для вычисления высоты). GetLastError: " );
                    }
                    RENBERIO.SysLib.DrawText._DrawText.SmDrawText(vDC,aText,aText.Length,ref vRect,RENBERIO.SysLib.WinAPI._WinAPI.DT_CALCRECT + RENBERIO.SysLib.WinAPI._WinAPI.DT_NOPREFIX + RENBERIO.SysLib.WinAPI._WinAPI.DT_TABSTOP,vRedLine);
                    RENBERIO.SysLib.WinAPI._WinAPI.CallApi(RENBERIO.SysLib.WinAPI._WinAPI.SelectObject(vDC, vOldFont),"Report.CalcTextWidth() | case EnFontMetricsMode.fmmCompatible: SelectObject(dHDC, dOldFont)");
                    RENBERIO.SysLib.WinAPI._WinAPI.ReleaseDC(IntPtr.Zero, vDC);
                    vDC                      = global::System.IntPtr.Zero;
                    // The rectangle width is taken as is, with no scaling or added 0.5.
                    eResult                  = (vRect.Right - vRect.Left);
                    break;
                    // ---------------------------------------------

            }

            return System.Convert.ToInt32(eResult);
        }   // CalcTextWidth


        // ************************************************************** **** ***
        private void EnsureMetricsCanvasCreated()
        {   // EnsureMetricsCanvasCreated
            // The canvas and font set are created once and reused, while the scale factor is
            // reassigned on every call.
            switch (fFontMetricsMode)
            {
                case EnFontMetricsMode.fmmTrue:     // расчеты по экранным точкам (нативным)
                    if (fMetricsCanvas == null)
                    {
                        fMetricsCanvas          = new MemoryCanvas();
                        // The canvas is only used with DT_CALCRECT in this class, so its small
                        // bitmap is never painted.
                        fMetricsCanvas.CreateMonochrome(64,64, 600, 600);
                    }
                    fMetricsScaleFactor         = 6.25; //600/96;
                    if (fMetricsFonts == null)
                    {
                        fMetricsFonts           = new DeviceFontSet();
                        // The measuring methods look fonts up in this set with the same ids used
                        // for fFonts.
                        fMetricsFonts.AssignFromFontSetAndDpi(fFonts, 600, 600);
                    }
                    break;

                case EnFontMetricsMode.fmmCompatible:       // расчеты по печатным точкам (как при принтере)
                    if (fMetricsFonts == null)
                    {
                        fMetricsFonts           = new DeviceFontSet();
                        fMetricsFonts.AssignFromFontSetAndDpi(fFonts, 96, 96); // 'расчеты по печатным точкам (принтер)
                    }
                    fMetricsScaleFactor         = 1.0;
                    break;

            }
        }   // EnsureMetricsCanvasCreated


        // ************************************************************** **** ***
        private void SwapPages(uint aPageNumber = 0)
        {   // SwapPages

            // Writes the current window only if it has not already been saved or loaded from disk.
            // The file is named after the window's first page number, so pages 51 to 100 go to
            // 0\P.51.oip.
            if (!fSwapped)
            {
                string vFileName                            = @"P." + (fOffsetPageNumber + 1).ToString() + ".oip";
                string vSubFolder                           = @"0\";
                WritePagesToSwapFile(fPathFolderSwap + vSubFolder + vFileName, fOffsetPageNumber + 1, fOffsetPageNumber + fCountPageInPages);
                fSwapped                                    = true;
            }
            // A page number of 0 means save only, which is how AddPage calls it before starting a
            // new window.
            if (aPageNumber > 0)
            {
                ReadPagesFromSwapFile(aPageNumber);
            }
        }   // SwapPages


        // ************************************************************** **** ***
        private void ReadPagesFromSwapFile(uint aPageNumber)
        {   // ReadPagesFromSwapFile
            string          vFileName                           = null;
            string          vSubFolder                          = @"0\";
            // Finds the offset of the window holding the page by truncating (page - 1) / limit and
            // multiplying by the limit. Example with a limit of 50: page 73 gives trunc(72 / 50) *
            // 50 = 50, so the file is P.51.oip.
            uint            reqOffset                           = (uint)(Math.Truncate((double)(aPageNumber - 1) / fMaxCountPageInSwapFile) * fMaxCountPageInSwapFile); // Целочисленное деление
            vFileName                                           = @"P." + (reqOffset + 1).ToString() + ".oip";
            vFileName                                           = fPathFolderSwap + vSubFolder + vFileName;

            uint           i                                    = 0;

            OiXMLDoc       vOiXMLDoc                            = new OiXMLDoc();
            // The file is parsed into a temporary Report, whose fonts and pages this instance then
            // adopts.
            Report         vReport                              = vOiXMLDoc.CreateReportFromFile(vFileName, "");

            // The font set is replaced wholesale, since every swap file stores the report's font
            // list.
            fFonts                                              = vReport.FontSet();
            // Page count comes from the loaded file, so the last file may hold fewer pages than
            // the limit.
            fCountPageInPages                                   = vReport.CountPageInReport();
            Array.Resize(ref fPages, (int)fCountPageInPages);
            for (i = 1; i <= fCountPageInPages; i++)
            {
                fPages[i - 1]                                   = vReport.Pages(i);
            }
            fOffsetPageNumber                                   = reqOffset;
            // Marked as on disk, so moving away from this window does not rewrite its file.
            fSwapped                                            = true;
            vReport                                             = null;
            vOiXMLDoc                                           = null;
        }   // ReadPagesFromSwapFile


        // ************************************************************** **** ***
        private object WritePagesToSwapFile(string aFileName, uint nFromPageNumber, uint nToPageNumber)
        {   // WritePagesToSwapFile
            // Serialises pages nFromPageNumber to nToPageNumber with DisableFormatting, so no
            // indentation whitespace is added; the returned document is ignored by SwapPages.
            XDocument      vDoc                                 = (XDocument)ExtentReportToXDocument(this, nFromPageNumber, nToPageNumber);
            vDoc.Save(aFileName, global::System.Xml.Linq.SaveOptions.DisableFormatting);
            return vDoc;
        }   // WritePagesToSwapFile


        // ************************************************************** **** ***
        private object ExtentReportToXDocument(Report aReport, uint nFromPageNumber, uint nToPageNumber)
        {   // ExtentReportToXDocument
            // Переменные метода
            var     wDoc                    = default(XDocument);
            XNode   nDoc                    = null;

            XElement    eFonts              = null;
            XElement    eFont               = null;

            XElement    ePage               = null;
            XElement    eBody               = null;
            XElement    eBand               = null;
            XElement    eItem               = null;
            
            DeviceFont  vFont               = null;

            uint        l                   = 0;
            Page        vPage               = null;
            string      ASCII               = null;
            string      attrText            = "";
            int         i                   = 0;
            bool        attrTextEmpty       = false;
            int         j                   = 0;

            // The root is TemplateDoc, and ReadPagesFromSwapFile passes these files to OiXMLDoc to
            // read back; ProtectSwapping="1" is set on every swap file.
            wDoc                            = XDocument.Load(new System.IO.StringReader("<?xml version=\"1.0\" encoding=\"windows-1251\"?><TemplateDoc/>"));
            nDoc                            = wDoc.FirstNode;

            ((XElement)nDoc).SetAttributeValue("ProtectSwapping", "1"); 
            ((XElement)nDoc).SetAttributeValue("Name", aReport.DocName + " (страницы с "+ nFromPageNumber.ToString() + " по " + nToPageNumber.ToString() + ")");
            ((XElement)nDoc).SetAttributeValue("FileNameForExport", aReport.FileNameForExport);
            // Fonts is appended first but filled after the pages, so in the file it comes before
            // every Part.
            eFonts                          = new XElement("Fonts");
            ((XElement)nDoc).Add(eFonts);

            // Each page becomes a Part holding one Body with one Band and an Item per page
            // element; Id is the report page number, not the position within the file.
            for (l = nFromPageNumber; l <= nToPageNumber; l++)
            {   // Страницы
                // The range passed in is always the current window, so Pages() finds each page in
                // memory without swapping.
                vPage                       = aReport.Pages(l);
                ePage                       = new XElement("Part");
                ((XElement)nDoc).Add(ePage);

                // Only orientation value 2 is written, as Landscape; any other value leaves the
                // attribute out.
                if (vPage.Orientation == 2)
                {   // Альбомная
                    ((XElement)ePage).SetAttributeValue("Orientation", "Landscape");
                }
                if (vPage.PaperSize == 9)
                {
                    ASCII                   =  "A4"; 
                }
                else
                {
                    ASCII                   =  "A4";
                }
                ((XElement)ePage).SetAttributeValue("Paper", ASCII);
                ((XElement)ePage).SetAttributeValue("Margins"
                                                    , Math.Round(Lib.PixelsXToMM(vPage.LeftMargin)).ToString()
                                                        + "," + Math.Round(Lib.PixelsYToMM(vPage.TopMargin)).ToString()
                                                        + "," + Math.Round(Lib.PixelsXToMM(vPage.RightMargin)).ToString()
                                                        + "," + Math.Round(Lib.PixelsYToMM(vPage.BottomMargin)).ToString()
                                                              );
                ((XElement)ePage).SetAttributeValue("NamePage", vPage.PageName);

                ((XElement)ePage).SetAttributeValue("Id", l.ToString());

                ((XElement)ePage).SetAttributeValue("DocumentPageNumber", vPage.DocumentPageNumber.ToString());

                // Page margins above are converted from pixels to rounded millimetres by Lib,
                // while item rectangles and margins below are written without conversion.
                eBody                       = new XElement("Body");
                ((XElement)ePage).Add(eBody);

                eBand                       = new XElement("Band");
                ((XElement)eBody).Add(eBand);

                // Items are indexed from 0 to Count - 1 on the page.
                for (i = 0; i <= vPage.Count - 1; i++)
                {   // Текст на странице
                    eItem                   = new XElement("Item");
                    ((XElement)eBand).Add(eItem);

                    // Text counts as empty when null, empty or spaces only, except that space-only
                    // text in a font whose face name starts with OIB2Box is kept as text.
                    attrText                = vPage[i].Text;
                    attrTextEmpty           = string.IsNullOrEmpty(attrText);
                    if (!attrTextEmpty)
                    {
                        attrTextEmpty       = attrText.Trim(' ') == "";
                        if (attrTextEmpty)
                        {
                            attrTextEmpty   = (Strings.Left(aReport.Fonts(vPage[i].NFont).FaceName, 7) != "OIB2Box");
                        }
                    }
                    // The Font attribute is written for non-empty text and for items whose Cages
                    // is still non-empty after CharRem with the digit set; font 0 is always left
                    // out.
                    if ((!attrTextEmpty) || (RENBERIO.SysLib.Lib2._Lib2.CharRem("0123456789", vPage[i].Cages) != ""))
                    {
                        if (vPage[i].NFont != 0)
                        {   // Не используем шрифт "по умолчанию" - он всегда есть
                            ((XElement)eItem).SetAttributeValue("Font", vPage[i].NFont.ToString());
                        }
                    }
                    ((XElement)eItem).SetAttributeValue("Rect", vPage[i].Left.ToString()
                                                             + "," + vPage[i].Top.ToString()
                                                             + "," + vPage[i].Width.ToString()
                                                             + "," + vPage[i].Height.ToString()
                                                                );
                    // Margins, Text, RedLine and Align are written only for non-empty text, and
                    // margins and alignment only when the item has no Cages.
                    if (!attrTextEmpty)
                    {
                        if (vPage[i].Cages == "")
                        {
                            ASCII           = vPage[i].LeftMargin.ToString() + "," + vPage[i].TopMargin.ToString() + "," + vPage[i].RightMargin.ToString() + "," + vPage[i].BottomMargin.ToString();
                            // All-zero margins are left out.
                            if (ASCII != "0,0,0,0")
                            {
                                ((XElement)eItem).SetAttributeValue("Margins", ASCII);
                            }
                        }
                        ((XElement)eItem).SetAttributeValue("Text", vPage[i].Text);
                        if (vPage[i].Cages == "")
                        {   // Без клеточек - позиционируем текст (т.к. для клеточек это не имеет смысла) 
                            if (vPage[i].RedLine != 0)
                            {
                                ((XElement)eItem).SetAttributeValue("RedLine", vPage[i].RedLine.ToString());
                            }
                            // Alignment is packed into two letters, horizontal then vertical. R or
                            // C come from bits 16 or 64 (16 wins), else L; B or C come from bits 4
                            // or 32, else T; all are lowercased when bit 128 is set. Example: 20
                            // gives "RB", 148 gives "rb", and 0 gives "LT", which is then left
                            // out.
                            var     dAligns = vPage[i].Aligns;
                           
                            if ((dAligns & 16) != 0)
                            {   // 'Правый край
                                if ((dAligns & 128) != 0)
                                {
                                    ASCII   = "r";
                                }
                                else
                                {
                                    ASCII   = "R";
                                }
                            }
                            else if ((dAligns & 64) != 0)
                            {   // 'По центру
                                if ((dAligns & 128) != 0)
                                {
                                    ASCII   = "c";
                                }
                                else
                                {
                                    ASCII   = "C";
                                }
                            }
                            else if ((dAligns & 128) != 0)
                            {   // 'По левому краю
                                ASCII       = "l";
                            }
                            else
                            {   // Не задано
                                ASCII       = "L";
                            }
                            if ((dAligns & 4) != 0)
                            {   // 'Нижний край
                                if ((dAligns & 128) != 0)
                                {
                                    ASCII   = ASCII + "b";
                                }
                                else
                                {
                                    ASCII   = ASCII + "B";
                                }
                            }
                            else if ((dAligns & 32) != 0)
                            {   // 'По середине
                                if ((dAligns & 128) != 0)
                                {
                                    ASCII   = ASCII + "c";
                                }
                                else
                                {
                                    ASCII   = ASCII + "C";
                                }
                            }
                            else if ((dAligns & 128) != 0)
                            {   // 'По верхнему краю
                                ASCII       = ASCII + "t";
                            }
                            else
                            {   // Не задано
                                ASCII       = ASCII + "T"; 
                            }
                            if (ASCII != "LT")
                            {   // 'стиль выравнивания по умолчанию, чтобы сократить размер файла
                                ((XElement)eItem).SetAttributeValue("Align", ASCII);
                            }
                        }
                    }
                    // Frame becomes four 0 or 1 digits taken from bits 4, 1, 64 and 16 in that
                    // order; example: Frame = 5 gives "1100".
                    if (vPage[i].Frame != 0)
                    {   // 'frameLeft, frameTop, frameRight, frameBottom
                        ASCII               = ((vPage[i].Frame & 4) != 0 ? "1" : "0") 
                                            + ((vPage[i].Frame & 1) != 0 ? "1" : "0") 
                                            + ((vPage[i].Frame & 64) != 0 ? "1" : "0") 
                                            + ((vPage[i].Frame & 16) != 0 ? "1" : "0");
                        ((XElement)eItem).SetAttributeValue("Frame", ASCII);
                    }
                    // A zero fill style and an empty Cages are left out.
                    if (vPage[i].FillStyle != 0)
                    {   
                        ((XElement)eItem).SetAttributeValue("FillStyle", vPage[i].FillStyle.ToString());
                    }
                    if (vPage[i].Cages != "")
                    {
                        ((XElement)eItem).SetAttributeValue("Cages", vPage[i].Cages);
                    }
                }                
            }

            // Font 0 is stored as Size, Name and Id attributes on the Fonts element itself, not as
            // a child element.
            vFont                           = aReport.Fonts(0);
            ((XElement)eFonts).SetAttributeValue("Size", vFont.Height.ToString());
            ((XElement)eFonts).SetAttributeValue("Name", vFont.FaceName);
            ((XElement)eFonts).SetAttributeValue("Id", (0).ToString());
            // Ids 1 through FontsCount() are probed and ids with no font are skipped, so each Font
            // element carries its id explicitly.
            for (j = 1; j <= aReport.FontsCount() ; j++)
            {
                vFont = aReport.Fonts(j);
                if (vFont != null)
                {
                    eFont = new XElement("Font");
                    ((XElement)eFonts).Add(eFont);
                    // CharSet is written only when it differs from 204, Bold="1" only for a weight
                    // of exactly 700, and Orientation only when above 0.
                    if (vFont.CharSet != 204)
                    {
                        ((XElement)eFont).SetAttributeValue("CharSet", vFont.CharSet.ToString());
                    }
                    ((XElement)eFont).SetAttributeValue("Size", vFont.Height.ToString());
                    if (vFont.Weight == 700)
                    {
                        ((XElement)eFont).SetAttributeValue("Bold", "1");
                    }
                    if (vFont.Italic == true)
                    {
                        ((XElement)eFont).SetAttributeValue("Italic", "1");
                    }
                    if (vFont.Underline == true)
                    {
                        ((XElement)eFont).SetAttributeValue("Underline", "1");
                    }
                    if (vFont.StrikeOut == true)
                    {
                        ((XElement)eFont).SetAttributeValue("StrikeOut", "1");
                    }
                    if (vFont.Orientation > 0)
                    {
                        ((XElement)eFont).SetAttributeValue("Orientation", vFont.Orientation.ToString());
                    }
                    ((XElement)eFont).SetAttributeValue("Name", vFont.FaceName);
                    ((XElement)eFont).SetAttributeValue("Id", j.ToString());
                }
            }
            return wDoc;
        }   // ExtentReportToXDocument


        // ************************************************************** **** ***
        private string SetElementAttribute(XmlElement Element, string attrName, string attrValue)
        {   // SetElementAttribute
            // Returns the attribute's previous value, or an empty string when it was absent,
            // before SetAttribute creates or overwrites it; Finish ignores the returned value.
            XmlNode     attrNode            = Element.GetAttributeNode(attrName);
            string      rFormerAttrValue    = "";

            if (attrNode == null)
            {
                attrNode                    = Element.OwnerDocument.CreateAttribute(attrName);
                rFormerAttrValue            = "";
            }
            else
            {
                rFormerAttrValue            = attrNode.Value;
            }
            Element.SetAttribute(attrName, attrValue);
            return rFormerAttrValue;
        }   // SetElementAttribute


        // ************************************************************** **** ***
        public void InitReportFromSwapFolder(string aSwapFolder)
        {   // InitReportFromSwapFolder
            XmlDocument     vXMLDoc                             = new XmlDocument();
            XmlElement      DocElement                          = null;

            // With no resolver, loading Root.oip does not fetch any external resources the file
            // refers to.
            vXMLDoc.XmlResolver                                 = null;
            // aSwapFolder must end with a separator because Root.oip is appended directly; a
            // missing file only shows a message and leaves the report unchanged.
            if (RENBERIO.SysLib.Lib2._Lib2.IsFile(aSwapFolder + @"Root.oip"))
            {
                vXMLDoc.Load(aSwapFolder + @"Root.oip");

                if (vXMLDoc != null)
                {   // Get settings section configuration
                    // Adopting the folder makes SwapPages and ReadPagesFromSwapFile use it, and
                    // attributes missing from the file keep the current field values.
                    fPathFolderSwap                         = aSwapFolder;
                    DocElement                              = (XmlElement)vXMLDoc.ChildNodes[1];
                    if (DocElement.HasAttribute("Name"))
                    {
                        DocName                             = DocElement.GetAttribute("Name");
                    }
                    if (DocElement.HasAttribute("FileNameForExport"))
                    {
                        FileNameForExport                   = DocElement.GetAttribute("FileNameForExport");
                    }

                    if (DocElement.HasAttribute("CountPageInReport"))
                    {
                        fCountPageInReport                = Convert.ToUInt32(DocElement.GetAttribute("CountPageInReport"));
                    }
                    if (DocElement.HasAttribute("MaxCountPageInSwapFile"))
                    {
                        // The limit must be restored before ReadPagesFromSwapFile runs, since it
                        // divides by it to find the file for a page.
                        fMaxCountPageInSwapFile           = Convert.ToUInt32(DocElement.GetAttribute("MaxCountPageInSwapFile"));
                    }
                    if (DocElement.HasAttribute("CountFileInFolder"))
                    {
                        fCountFileInFolder                = Convert.ToUInt32(DocElement.GetAttribute("CountFileInFolder"));
                    }

                    // Loads the first window so Pages(1) is served from memory; fAllowSwapping
                    // keeps its current value.
                    ReadPagesFromSwapFile(1);
                }
                else
                {
                    MessageBox.Show("Не удалось считать файл " + aSwapFolder + @"Root.oip", cMessageBoxTitleEx + "InitReportFromSwapFolder()", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Не найден файл " + aSwapFolder + @"Root.oip", cMessageBoxTitleEx + "InitReportFromSwapFolder()", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }   // InitReportFromSwapFolder


        // ************************************************************** **** ***
        public string FileNameForExport 
        {   // Get FileNameForExport [property]
            // Can return null when neither an export name nor DocName is set.
            get
            {
                string          result;

                result                                                  = fFileNameForExport;
                if (string.IsNullOrEmpty(result))
                {
                    result                                              = DocName;
                }
                return result;
            }


            // Setting null or empty brings back the DocName fallback in the getter.
            set                                                         // Установить
            {
                fFileNameForExport        = value;
            }
        }   // Get FileNameForExport [property]

    }   // Class "Report" 

}   // Namespace "RENBERIO.Report"
