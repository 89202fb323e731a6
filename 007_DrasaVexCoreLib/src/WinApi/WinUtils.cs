/*
 * Thin wrappers over user32 and kernel32 calls for window handles, messages and class names. The
 * two enumeration methods pass a private collector's callback to EnumWindows or EnumThreadWindows,
 * which call it once per window during the native call. The callback always returns true, so
 * enumeration runs to the end, and the collected list is returned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DrasaVex.CoreLib.WinApi.Internal;

namespace DrasaVex.CoreLib.WinApi
{
  public static class WinUtils
  {
    public static List<IntPtr> GetAllWindows()
    {
      WindowsEnumerator lEnumerator = new WindowsEnumerator();
      
      User32_Dll.EnumWindowsProcDelegate lCallback = new User32_Dll.EnumWindowsProcDelegate(lEnumerator.EnumWindowsProc);

      User32_Dll.EnumWindows(lCallback, IntPtr.Zero);
      
      return lEnumerator.fHWNDs;
    }

    public static List<IntPtr> GetWindowsByThreadID(UInt32 aThreadID)
    {
      WindowsEnumerator lEnumerator = new WindowsEnumerator();

      User32_Dll.EnumThreadWindowsProcDelegate lCallback = new User32_Dll.EnumThreadWindowsProcDelegate(lEnumerator.EnumThreadWindowsProc);

      User32_Dll.EnumThreadWindows(aThreadID, lCallback, IntPtr.Zero);

      return lEnumerator.fHWNDs;
    }

    public static IntPtr GetWindowOwner(IntPtr aHWND)
    {
      return User32_Dll.GetWindow(aHWND, User32_Dll.GetWindowType.GW_OWNER);
    }

    public static bool PostMessage(IntPtr aHWND, UInt32 aMsg, IntPtr aWParam, IntPtr aLParam)
    {
      return User32_Dll.PostMessage(aHWND, aMsg, aWParam, aLParam);
    }
    
    public static IntPtr SendMessage(IntPtr aHWND, UInt32 aMsg, IntPtr aWParam, IntPtr aLParam)
    {
      return User32_Dll.SendMessage(aHWND, aMsg, aWParam, aLParam);
    }
    
    
    public static UInt32 GetCurrentThreadId()
    {
      return Kernel32_Dll.GetCurrentThreadId();
    }

    public static string GetWindowClassName(IntPtr aHWND)
    {
      int lResult;

      // Class names are read into a 256-character buffer. GetClassName returns 0 on failure, and
      // that case gives null rather than an empty string.
      StringBuilder lNameSb = new StringBuilder(256);
      lResult = User32_Dll.GetClassName(aHWND, lNameSb, lNameSb.Capacity);
      if (lResult != 0)
      {
        return lNameSb.ToString();
      }

      return null;
    }
    
    public static IntPtr GetDlgItem(IntPtr aDlgHWND, int aIDDlgItem)
    {
      return User32_Dll.GetDlgItem(aDlgHWND, aIDDlgItem);
    }
    
    class WindowsEnumerator
    {
      /// <summary>
      /// Both callbacks fill this list. Each public call creates its own collector, so results of
      /// separate enumerations never mix.
      /// </summary>
      public List<IntPtr> fHWNDs = new List<IntPtr>();

      public bool EnumThreadWindowsProc(IntPtr hWnd, IntPtr lParam)
      {
        fHWNDs.Add(hWnd);
        return true;
      }
      
      public bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam)
      {
        fHWNDs.Add(hWnd);
        return true;
      }
    }
  }
}
