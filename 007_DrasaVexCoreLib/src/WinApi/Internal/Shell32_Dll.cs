using System;
using System.Runtime.InteropServices;

namespace DrasaVex.CoreLib.WinApi.Internal
{
  // http://msdn.microsoft.com/en-us/library/windows/desktop/bb762164%28v=vs.85%29.aspx
  public static class Shell32_Dll
  {
    /// <summary>
    /// CharSet.Auto selects the wide form of the call and its strings on current Windows; the
    /// struct and the import must agree on it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEOPSTRUCT
    {
      public IntPtr hwnd;
      /// <summary>
      /// The native field is a 32-bit value, so the enum is marshalled as U4.
      /// </summary>
      [MarshalAs(UnmanagedType.U4)]
      public FileOperationType wFunc;
      /// <summary>
      /// The shell reads this as a list of paths separated by single nulls and closed by a double
      /// null.
      /// </summary>
      public string pFrom;
      public string pTo;
      public FileOperationFlags fFlags;
      [MarshalAs(UnmanagedType.Bool)]
      public bool fAnyOperationsAborted;
      /// <summary>
      /// Only filled when FOF_WANTMAPPINGHANDLE is requested and must then be freed with
      /// SHFreeNameMappings.
      /// </summary>
      public IntPtr hNameMappings;
      public string lpszProgressTitle;
    }

    [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
    public static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

    
    //----------------
    public enum FileOperationType : uint
    {
      FO_MOVE = 0x001,
      FO_COPY = 0x002,
      FO_DELETE = 0x003,
      FO_RENAME = 0x004,
    }

    /// <summary>
    /// Flags combine with bitwise OR; the values are the ones the shell defines for fFlags.
    /// </summary>
    [Flags]
    public enum FileOperationFlags : ushort
    {
      FOF_MULTIDESTFILES = 0x0001,
      FOF_CONFIRMMOUSE = 0x0002,
      FOF_SILENT = 0x0004, // don't create progress/report
      FOF_RENAMEONCOLLISION = 0x0008,
      FOF_NOCONFIRMATION = 0x0010, // Don't prompt the user.
      FOF_WANTMAPPINGHANDLE = 0x0020, // Fill in SHFILEOPSTRUCT.hNameMappings Must be freed using SHFreeNameMappings
      FOF_ALLOWUNDO = 0x0040,
      FOF_FILESONLY = 0x0080, // on *.*, do only files
      FOF_SIMPLEPROGRESS = 0x0100, // means don't show names of files
      FOF_NOCONFIRMMKDIR = 0x0200, // don't confirm making any needed dirs
      FOF_NOERRORUI = 0x0400, // don't put up error UI
      FOF_NOCOPYSECURITYATTRIBS = 0x0800, // dont copy NT file Security Attributes
      FOF_NORECURSION = 0x1000, // don't recurse into directories.
      FOF_NO_CONNECTED_ELEMENTS = 0x2000, // don't operate on connected file elements.
      FOF_WANTNUKEWARNING = 0x4000, // during delete operation, warn if object is being permanently destroyed instead of recycling (partially overrides FOF_NOCONFIRMATION)
      FOF_NORECURSEREPARSE = 0x8000,  // treat reparse points as objects, not containers
    }

    //------------------
    public static string GetSHFileOperationErrorText(int aErrorCode)
    {
      // These codes are specific to SHFileOperation and do not mean the same as the usual Win32
      // error codes.
      switch (aErrorCode)
      {
        case 0x71: return "The source and destination files are the same file."; //0x71 The source and destination files are the same file. 
        case 0x72: return "Multiple file paths were specified in the source buffer, but only one destination file path."; // 0x72 Multiple file paths were specified in the source buffer, but only one destination file path.
        case 0x73: return "ename operation was specified but the destination path is a different directory. Use the move operation instead.";// 0x73 Rename operation was specified but the destination path is a different directory. Use the move operation instead.
        case 0x74: return "The source is a root directory, which cannot be moved or renamed."; //0x74 The source is a root directory, which cannot be moved or renamed.
        case 0x75: return "The operation was canceled by the user, or silently canceled if the appropriate flags were supplied to SHFileOperation."; //0x75 The operation was canceled by the user, or silently canceled if the appropriate flags were supplied to SHFileOperation.
        case 0x76: return "The destination is a subtree of the source."; //0x76 The destination is a subtree of the source.
        case 0x78: return "Security settings denied access to the source."; //0x78 Security settings denied access to the source.
        case 0x79: return "The source or destination path exceeded or would exceed MAX_PATH."; // 0x79 The source or destination path exceeded or would exceed MAX_PATH.
        case 0x7A: return "The operation involved multiple destination paths, which can fail in the case of a move operation."; // 0x7A The operation involved multiple destination paths, which can fail in the case of a move operation.
        case 0x7C: return "The path in the source or destination or both was invalid."; //0x7C The path in the source or destination or both was invalid.
        case 0x7D: return "The source and destination have the same parent folder."; //0x7D The source and destination have the same parent folder.
        case 0x7E: return "The destination path is an existing file.";//0x7E The destination path is an existing file.
        case 0x80: return "The destination path is an existing folder."; //0x80 The destination path is an existing folder.
        case 0x81: return "The name of the file exceeds MAX_PATH."; //0x81 The name of the file exceeds MAX_PATH.
        case 0x82: return "The destination is a read-only CD-ROM, possibly unformatted.";//0x82 The destination is a read-only CD-ROM, possibly unformatted.
        case 0x83: return "The destination is a read-only DVD, possibly unformatted."; //0x83 The destination is a read-only DVD, possibly unformatted.
        case 0x84: return "The destination is a writable CD-ROM, possibly unformatted."; //0x84 The destination is a writable CD-ROM, possibly unformatted.
        case 0x85: return "The file involved in the operation is too large for the destination media or file system.";//0x85 The file involved in the operation is too large for the destination media or file system.
        case 0x86: return "The source is a read-only CD-ROM, possibly unformatted."; //0x86 The source is a read-only CD-ROM, possibly unformatted.
        case 0x87: return "The source is a read-only DVD, possibly unformatted."; //0x87 The source is a read-only DVD, possibly unformatted.
        case 0x88: return "The source is a writable CD-ROM, possibly unformatted."; //0x88 The source is a writable CD-ROM, possibly unformatted.
        case 0xB7: return "MAX_PATH was exceeded during the operation."; //0xB7 MAX_PATH was exceeded during the operation.
        // This code is often returned for a bad source path, such as one lacking its closing
        // double null.
        case 0x402: return "An unknown error occurred. This is typically due to an invalid path in the source or destination."; //0x402 An unknown error occurred. This is typically due to an invalid path in the source or destination.
        case 0x10000: return "An unspecified error occurred on the destination." ; //0x10000 An unspecified error occurred on the destination.
        case 0x10074: return "Destination is a root directory and cannot be renamed."; //0x10074 Destination is a root directory and cannot be renamed.
        // Any code not listed, including plain Win32 errors, falls back to a generic text holding
        // the number.
        default: return "Unknown error code: " + Stable.StableToString(aErrorCode);
      }
    }
  }
}
