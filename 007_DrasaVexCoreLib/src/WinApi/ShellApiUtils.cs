/*
 * Deletes one path through the Windows shell's SHFileOperation. It turns the caller's option flags
 * into shell operation flags, and reports failure either as false with the shell error text or,
 * for an aborted operation, as false with no message.
 */
using System;
using System.IO;

using DrasaVex.CoreLib.WinApi.Internal;

namespace DrasaVex.CoreLib.WinApi
{
  public static class ShellApiUtils
  {
    //http://msdn.microsoft.com/en-us/library/windows/desktop/bb762164%28v=vs.85%29.aspx
    //http://msdn.microsoft.com/en-us/library/windows/desktop/bb762208(v=vs.85).aspx
    // copy-move-rename --> use Micorosft.VisualBasic.FileIO.FileSystem ShellApi
    public static bool ShellDeleteFile(string aFileName, EnShellDeleteFileFlags aFlags, out string rErrorMessage)
    {
      rErrorMessage = null;
      Shell32_Dll.SHFILEOPSTRUCT lSHFOS = new Shell32_Dll.SHFILEOPSTRUCT();
      
      lSHFOS.wFunc = Shell32_Dll.FileOperationType.FO_DELETE;
      
      string lFullName = Path.GetFullPath(aFileName);
      // pFrom is a list of null-terminated paths closed by an extra null, so the two added
      // characters end the single path and the list.
      lSHFOS.pFrom = lFullName + '\0' + '\0';
      
      lSHFOS.fFlags = 0;
      
      // NoUIAtAll is 0x7F and so contains the three smaller flags; only a value carrying all of
      // its bits takes this branch. Passing 0x7 (all three separately) goes to the else branch and
      // yields the same four shell flags.
      if((aFlags & EnShellDeleteFileFlags.NoUIAtAll) == EnShellDeleteFileFlags.NoUIAtAll)
      {
        lSHFOS.fFlags = Shell32_Dll.FileOperationFlags.FOF_SILENT | 
                        Shell32_Dll.FileOperationFlags.FOF_NOCONFIRMATION |
                        Shell32_Dll.FileOperationFlags.FOF_NOCONFIRMMKDIR |
                        Shell32_Dll.FileOperationFlags.FOF_NOERRORUI;
      }
      else
      {
        if((aFlags & EnShellDeleteFileFlags.NoProgressDialog) != 0)
        {
          lSHFOS.fFlags |= Shell32_Dll.FileOperationFlags.FOF_SILENT ;
        }

        if((aFlags & EnShellDeleteFileFlags.NoConfirmation) != 0)
        {
          lSHFOS.fFlags |= Shell32_Dll.FileOperationFlags.FOF_NOCONFIRMATION | Shell32_Dll.FileOperationFlags.FOF_NOCONFIRMMKDIR ;
        }
       
        if((aFlags & EnShellDeleteFileFlags.NoErrorDialogs) != 0)
        {
          lSHFOS.fFlags |= Shell32_Dll.FileOperationFlags.FOF_NOERRORUI ;
        }
      }

      // UseRecycleBin (256) lies outside the 0x7F mask, so it combines with either branch.
      if((aFlags & EnShellDeleteFileFlags.UseRecycleBin) != 0)
      {
        lSHFOS.fFlags |= Shell32_Dll.FileOperationFlags.FOF_ALLOWUNDO;
      }

      
      int lErrorCode = Shell32_Dll.SHFileOperation(ref lSHFOS);
      
      if (lErrorCode != 0)
      {
        rErrorMessage = Shell32_Dll.GetSHFileOperationErrorText(lErrorCode);
        return false;
      }

      // A zero return can still come with aborted operations; that case is false with
      // rErrorMessage left null.
      if (lSHFOS.fAnyOperationsAborted)
      {
        return false;
      }

      return true;
    }

    [Flags]
    public enum EnShellDeleteFileFlags
    {
      None              = 0,
      NoProgressDialog  = 0x0001, // don't create progress/report
      NoConfirmation    = 0x0002,
      NoErrorDialogs    = 0x0004,
      NoUIAtAll         = 0x007F,
      UseRecycleBin     = 256,
    }
  }
}
