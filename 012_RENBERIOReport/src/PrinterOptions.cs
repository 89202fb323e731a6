/*
 * Wraps the Win32 PrintDlgEx common dialog so the user can choose a printer, its device settings
 * and the pages to print, and keeps those choices between calls. ExecutePrintOptionsDialogEx is
 * the entry point. On its first call it initializes the dialog structure and the page-range
 * buffer. It then adjusts flags and page limits for the document, pushes any saved device mode
 * into a movable global block, and runs the dialog with the pinned range array. After a Print or
 * Apply result, it copies the device mode and the printer and port names out of the returned
 * handles and expands the chosen option into a flat list of page numbers, which callers read
 * through the internal getters and CopyDevModeTo.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENBERIO.SysLib.WinAPI;
using Lib2 = RENBERIO.SysLib.Lib2._Lib2;
using WinAPI = RENBERIO.SysLib.WinAPI._WinAPI;

namespace RENBERIO.Report
{
    //! Класс параметров печати.
    public class PrinterOptions
    {
        /// <summary>
        /// Size of fPageRanges. It is also passed as nMaxPageRanges so the dialog cannot return
        /// more ranges than the array holds, and CollectSelectedPages clamps nPageRanges to it.
        /// </summary>
        private const uint cMaxPageRanges = 32;
        //! Флаги PrintDlgEx().
        private const uint PD_SELECTION = 0x00000001;
        private const uint PD_PAGENUMS = 0x00000002;
        private const uint PD_NOSELECTION = 0x00000004;
        private const uint PD_NOPAGENUMS = 0x00000008;
        private const uint PD_PRINTTOFILE = 0x00000020;
        private const uint PD_USEDEVMODECOPIESANDCOLLATE = 0x00040000;
        private const uint PD_HIDEPRINTTOFILE = 0x00100000;
        /// <summary>
        /// On output the dialog sets PD_CURRENTPAGE when the user picked the current page; on input
        /// PD_NOCURRENTPAGE disables that option.
        /// </summary>
        private const uint PD_CURRENTPAGE = 0x00400000;
        private const uint PD_NOCURRENTPAGE = 0x00800000;
        //! Параметры PrintDlgEx().
        private WinAPI.TPrintDlgEx fDialogData = new WinAPI.TPrintDlgEx();
        //! Строки {имя принтера, имя порта, имя файла}.
        private string fPrinterName;
        private string fPortName;
        /// <summary>
        /// Empty string unless output goes to a file, in which case it holds the name returned by
        /// AskFileName.
        /// </summary>
        private string fFileName;
        //! Если == false, то переменные fDialogData, fPageRanges 
        // нуждаются в инициализации.
        private bool fIsInitialized;
        //! Если == true, то переменная fDevMode содержит допустимые 
        // данные.
        private bool fIsDevModeFilled;
        //! Последний aMaxPages из ExecutePrintOptionsDialogEx().
        private uint fOldMaxPages;
        //! Диапазоны выбранных страниц.
        private WinAPI.TPrintPageRange[] fPageRanges = new WinAPI.TPrintPageRange[cMaxPageRanges];
        //! Параметры принтера.
        private WinAPI.ExDEVMODE fDevMode = new WinAPI.ExDEVMODE();
        //! Выбранные страницы.
        private Collection<uint> fSelectedPages;
        //
        public PrinterOptions()
            : base()
        {
            // Nothing touches the native structures until the first ExecutePrintOptionsDialogEx
            // call performs the deferred initialization.
            this.fIsInitialized = false;
            this.fIsDevModeFilled = false;
        }
        //
        ~PrinterOptions()
        {
        }
        //! Возвращает выбранные страницы.
        internal Collection<uint> GetSelectedPages()
        {
            // Before any dialog, callers get an empty list rather than null. CollectSelectedPages
            // assigns a new instance, so a reference obtained earlier will not see later
            // selections.
            if (this.fSelectedPages == null)
                this.fSelectedPages = new Collection<uint>();
            return this.fSelectedPages;
        }
        //! Возвращает имя принтера по данным из fDialogData.
        internal string GetPrinterName()
        {
            // Null until a Print or Apply result has been read from a non-zero hDevNames.
            return this.fPrinterName;
        }
        //! Возвращает имя порта по данным из fDialogData.
        internal string GetPortName()
        {
            return this.fPortName;
        }
        //! Возвращает имя файла по данным из fDialogData.
        internal string GetFileName()
        {
            return this.fFileName;
        }
        //! Копирует поля fDevMode в destDevMode.
        internal void CopyDevModeTo(ref WinAPI.ExDEVMODE rDestDevMode)
        {
            // Copies fDevMode.Length() bytes, so the destination must be at least that large;
            // before the first Print or Apply this is the freshly constructed structure.
            WinAPI.CopyMemoryAA(ref rDestDevMode, ref this.fDevMode, this.fDevMode.Length());
        }
        //! Инициализирует структуры, если ещё не сделано.
        private void InitializeData()
        {
            unsafe
            {
                // Clears all cMaxPageRanges entries byte-wise; sizeof on the struct is why an
                // unsafe block is needed.
                WinAPI.ZeroMemory(
                        ref this.fPageRanges[0],
                        sizeof(WinAPI.TPrintPageRange) * (int)cMaxPageRanges
                    );
            }
            this.fDialogData.Init();
            // PrintDlgEx checks lStructSize against the structure it expects.
            this.fDialogData.lStructSize = this.fDialogData.Length();
            this.fDialogData.Flags = PD_NOSELECTION | PD_USEDEVMODECOPIESANDCOLLATE;
            // Starts at the full capacity; the first call with a positive page count resets it to
            // one range, because fOldMaxPages is still 0.
            this.fDialogData.nPageRanges = (uint)cMaxPageRanges;
            this.fDialogData.nMaxPageRanges = (uint)cMaxPageRanges;
            this.fDialogData.nMinPage = 1;
            this.fDialogData.nMaxPage = 1;
            this.fDialogData.nCopies = 1;
            this.fDialogData.nStartPage = WinAPI.START_PAGE_GENERAL;
            this.fDialogData.lpPrintTemplateName = null;
        }
        //! Помещает данные из fDevMode в структуру fDialogData
        private void StoreDevModeToDialogData()
        {
            unsafe
            {
                // Releases the block left in hDevMode by the previous call before a new one
                // replaces it.
                if (this.fDialogData.hDevMode != IntPtr.Zero)
                {
                    WinAPI.GlobalFree(this.fDialogData.hDevMode);
                    this.fDialogData.hDevMode = IntPtr.Zero;
                }
                IntPtr hGlobal = WinAPI.CallApi(new Func<IntPtr>(delegate
                {
                    // Allocates a movable block, as PrintDlgEx takes a handle rather than a
                    // pointer, and zero-fills it before the copy.
                    return WinAPI.GlobalAlloc((WinAPI.GMEM.GMEM_MOVEABLE | WinAPI.GMEM.GMEM_ZEROINIT), this.fDevMode.Length());
                }), "PrinterOptions.StoreDevModeToDialogData() | GlobalAlloc()");
                IntPtr pMem = WinAPI.CallApi(new Func<IntPtr>(delegate
                {
                    return WinAPI.GlobalLock(hGlobal); ;
                }), "PrinterOptions.StoreDevModeToDialogData() | GlobalLock(dHGlobal)");
                // The copy happens while the block is locked; after unlocking, the handle is
                // handed to fDialogData.
                WinAPI.CopyMemoryAA(pMem, ref this.fDevMode, this.fDevMode.Length());
                WinAPI.GlobalUnlock(hGlobal);
                this.fDialogData.hDevMode = hGlobal;
            }
        }
        //! Загружает поля fDevMode данными из fDialogData.
        private void LoadDevModeFromDialogData()
        {
            unsafe
            {
                if (this.fDialogData.hDevMode != IntPtr.Zero)
                {
                    Int32 num1 = WinAPI.CallApi<Int32>(new Func<Int32>(delegate
                    {
                        return WinAPI.GlobalSize(this.fDialogData.hDevMode);
                    }), "PrinterOptions.LoadDevModeFromDialogData() | GlobalSize(fDialogData.hDevMode)", 0);
                    if (num1 < 0)
                    {
                        MessageBox.Show(
                                "PrinterOptions.LoadDevModeFromDialogData() | "
                                + "GlobalSize(fDialogData.hDevMode) вернула "
                                + num1.ToString()
                                + ". \r\n"
                                + "Вообще-то GlobalSize() не должна возвращать отрицательное значение",
                                Application.ProductName
                            );
                    }
                    // Clamps the copy so it cannot overrun fDevMode. For example, a 1500-byte
                    // block with a 1000-byte fDevMode copies 1000 bytes.
                    if (num1 > this.fDevMode.Length())
                        num1 = this.fDevMode.Length();
                    IntPtr pMem = WinAPI.CallApi(new Func<IntPtr>(delegate
                    {
                        return WinAPI.GlobalLock(this.fDialogData.hDevMode);
                    }), "PrinterOptions.LoadDevModeFromDialogData() | GlobalLock(fDialogData.hDevMode)");
                    // Zeroing first means that when the driver's block is shorter than fDevMode,
                    // the remaining fields read as zero instead of old values.
                    WinAPI.ZeroMemory(ref this.fDevMode, this.fDevMode.Length());
                    WinAPI.CopyMemoryAA(ref this.fDevMode, pMem, num1);
                    WinAPI.GlobalUnlock(this.fDialogData.hDevMode);
                }
            }
        }
        //! Загружает поля fPrinterName и fPortName данными из fDialogData.
        private void LoadDevNamesFromDialogData()
        {
            WinAPI.DEVNAMES devNames = new WinAPI.DEVNAMES();
            // With no hDevNames, the names from an earlier call are kept.
            if (this.fDialogData.hDevNames != IntPtr.Zero)
            {
                IntPtr pMem = WinAPI.CallApi(new Func<IntPtr>(delegate
                {
                    return WinAPI.GlobalLock(this.fDialogData.hDevNames);
                }), "PrinterOptions.LoadDevNamesFromDialogData() | GlobalLock(fDialogData.hDevNames)");
                WinAPI.CopyMemoryAA(ref devNames, pMem, devNames.Length());
                // DEVNAMES stores offsets from the start of the block, so each name is read at the
                // base pointer plus its offset as a null-terminated ANSI string, matching the ANSI
                // PrintDlgExA.
                this.fPrinterName = Marshal.PtrToStringAnsi(pMem + (int)devNames.wDeviceOffset);
                this.fPortName = Marshal.PtrToStringAnsi(pMem + (int)devNames.wOutputOffset);
                WinAPI.GlobalUnlock(this.fDialogData.hDevNames);
            }
        }
        //! Спрашивает имя файла.
        private String AskFileName(IntPtr aOwnerHwnd)
        {
            MessageBox.Show(
                    "Запрос имени файла надо ещё допереписать.",
                    Application.ProductName
                );
            // An empty name makes ExecutePrintOptionsDialogEx return false for file output.
            return "";
        }
        //! Помещает выбранные страницы в fSelectedPages.
        // aMaxPages - всего страниц.
        // aCurrPage - текущая страница.
        private void CollectSelectedPages(uint aMaxPages, uint aCurrPage)
        {
            // Rebuilt on every call; the first matching flag decides which single rule fills it.
            this.fSelectedPages = new Collection<uint>();
            //
            if (Lib2.IsFlagInFlags(PD_CURRENTPAGE, this.fDialogData.Flags))
            {
                this.fSelectedPages.Add(aCurrPage);
                return;
            }
            if (Lib2.IsFlagInFlags(PD_SELECTION, this.fDialogData.Flags))
            {
                // A selection is treated like the current page and yields only aCurrPage.
                this.fSelectedPages.Add(aCurrPage);
                return;
            }
            if (Lib2.IsFlagInFlags(PD_PAGENUMS, this.fDialogData.Flags))
            {
                uint cRangeMax = this.fDialogData.nPageRanges;
                // Guards the loop against a count larger than the array.
                if (cRangeMax > cMaxPageRanges)
                    cRangeMax = cMaxPageRanges;
                for (uint cIdxRange = 0; cIdxRange < cRangeMax; cIdxRange++)
                {
                    // Ranges are inclusive and are added in order without sorting or removing
                    // duplicates. For example, {1–3} and {5–5} give 1, 2, 3, 5. A range whose
                    // start exceeds its end adds nothing.
                    for (
                                uint cPageIdx = this.fPageRanges[cIdxRange].nFromPage;
                                cPageIdx <= this.fPageRanges[cIdxRange].nToPage;
                                cPageIdx++
                            )
                    {
                        this.fSelectedPages.Add(cPageIdx);
                    }
                }
                return;
            }
            // All pages: 1 through aMaxPages. With aMaxPages of 0 the list stays empty.
            for (uint cPageIdx = 1; cPageIdx <= aMaxPages; cPageIdx++)
            {
                this.fSelectedPages.Add(cPageIdx);
            }
            return;
        }
        //! Показывает диалоговое окно с параметрами печати.
        public unsafe bool ExecutePrintOptionsDialogEx(uint aMaxPages, uint aCurrPage, IntPtr aOwnerHwnd, IWin32Window aOwner)
        {
            Int32 num1;
            bool rValue = false;
            // Initialization runs once, so ranges and flags chosen in one dialog carry over to the
            // next.
            if (!this.fIsInitialized)
            {
                this.InitializeData();
                this.fIsInitialized = true;
            }
            if (aMaxPages > 0)
            {
                this.fDialogData.nMinPage = 1;
                this.fDialogData.nMaxPage = aMaxPages;
                this.fDialogData.hwndOwner = aOwnerHwnd;
                this.fDialogData.dwResultAction = WinAPI.PD_RESULT.PD_RESULT_CANCEL;
                // Keeps the user's earlier ranges while the page count is unchanged. Otherwise it
                // resets to one full range; going from 10 to 12 pages gives range 1–12.
                if (this.fOldMaxPages != aMaxPages)
                {
                    this.fDialogData.nPageRanges = 1;
                    this.fPageRanges[0].nFromPage = 1;
                    this.fPageRanges[0].nToPage = aMaxPages;
                }
                if (aCurrPage > 0)
                {
                    // Re-enables the current-page option and clears a returned PD_CURRENTPAGE, so
                    // the dialog does not open with that choice preselected.
                    this.fDialogData.Flags = this.fDialogData.Flags & ~PD_NOCURRENTPAGE;
                    if (Lib2.IsFlagInFlags(PD_CURRENTPAGE, this.fDialogData.Flags))
                        this.fDialogData.Flags = this.fDialogData.Flags & ~PD_CURRENTPAGE;
                }
                else
                {
                    this.fDialogData.Flags = this.fDialogData.Flags | PD_NOCURRENTPAGE;
                }
                // Hides the print-to-file checkbox; file output can still arise from a port named
                // "FILE:".
                this.fDialogData.Flags = this.fDialogData.Flags | PD_HIDEPRINTTOFILE;
            }
            else
            {
                // With no known page count, page limits are zero and both the page-number and
                // current-page options are disabled.
                this.fDialogData.nMinPage = 0;
                this.fDialogData.nMaxPage = 0;
                this.fDialogData.hwndOwner = aOwnerHwnd;
                this.fDialogData.dwResultAction = WinAPI.PD_RESULT.PD_RESULT_CANCEL;
                this.fDialogData.Flags = this.fDialogData.Flags
                        | PD_NOCURRENTPAGE
                        | PD_NOPAGENUMS
                        | PD_HIDEPRINTTOFILE
                    ;
            }
            // Passes the last accepted device mode back in, so printer settings persist between
            // dialogs.
            if (this.fIsDevModeFilled)
                this.StoreDevModeToDialogData();
            // Pinning keeps the range array from moving while the dialog writes through the raw
            // pointer; the pointer is cleared once the array is unpinned.
            fixed (WinAPI.TPrintPageRange* rangesPointer = &this.fPageRanges[0])
            {
                this.fDialogData.lpPageRanges = (IntPtr)rangesPointer;
                num1 = WinAPI.PrintDlgExA(ref this.fDialogData);
                this.fDialogData.lpPageRanges = IntPtr.Zero;
            }
            // PrintDlgExA returns an HRESULT, where zero is success; any other value is reported
            // and the method returns false.
            if (num1 != 0)
            {
                MessageBox.Show(
                        "PrinterOptions.ExecutePrintOptionsDialogEx() | "
                        + "PrintDlgExA(ref fDialogData) вернула "
                        + num1.ToString()
                        + ".",
                        Application.ProductName
                    );
            }
            else
            {
                // dwResultAction was preset to cancel, so a cancelled dialog matches neither case,
                // changes nothing and returns false.
                switch (this.fDialogData.dwResultAction)
                {
                    case WinAPI.PD_RESULT.PD_RESULT_PRINT:
                        this.LoadDevModeFromDialogData();
                        this.fIsDevModeFilled = true;
                        this.LoadDevNamesFromDialogData();
                        this.CollectSelectedPages(aMaxPages, aCurrPage);
                        // Output is to a file when the dialog returns PD_PRINTTOFILE or the port
                        // name is exactly "FILE:". The length check followed by the prefix
                        // comparison amounts to a case-sensitive equality test.
                        if (Lib2.IsFlagInFlags(PD_PRINTTOFILE, this.fDialogData.Flags)
                                || (
                                    this.fPortName.Length == "FILE:".Length
                                    && this.fPortName.Substring(0, "FILE:".Length) == "FILE:"
                                )
                            )
                        {
                            this.fFileName = AskFileName(aOwner.Handle);
                            // An empty file name leaves rValue false and fOldMaxPages unchanged,
                            // so the next call resets the page ranges again if the page count
                            // differs.
                            if (this.fFileName == "")
                                break;
                        }
                        else
                        {
                            this.fFileName = "";
                        }
                        // Remembers the page count so the next call with the same count keeps the
                        // chosen ranges.
                        this.fOldMaxPages = aMaxPages;
                        rValue = true;
                        break;
                    case WinAPI.PD_RESULT.PD_RESULT_APPLY:
                        //! NOTE: Эти вещи следует делать перед возвратом ответа из PrintDlgExA()
                        // (после того, как пользователь выбрал кнопку "Применить"). Но код
                        // выполняется здесь, т.к. возвращается false.
                        this.LoadDevModeFromDialogData();
                        this.fIsDevModeFilled = true;
                        this.LoadDevNamesFromDialogData();
                        this.CollectSelectedPages(aMaxPages, aCurrPage);
                        // Apply keeps the device mode, names and pages for later use but still
                        // returns false, and never asks for a file name.
                        this.fFileName = "";
                        this.fOldMaxPages = aMaxPages;
                        break;
                }
            }
            return rValue;
        }
    }
}
