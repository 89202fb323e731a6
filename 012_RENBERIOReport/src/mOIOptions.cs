/*
 * Reads and writes the report engine's swap-file options (swap folder root, pages per swap file,
 * clearing mode, swapping permission) and two debug drawing switches. Each option has a
 * GetDefault_, Get_ and Set_ method. Get_ and Set_ pick the store from the shared static
 * fSettingsStorageMode: the local settings store opened under cStoreSubName when it equals
 * ssmLocalSettings, and the registry key cPathKeySwap otherwise. Each Get_ passes its GetDefault_
 * value as the default argument. Every Set_ reads the current value first and returns it after
 * writing the new one. The debug switches read a machine-wide registry value once and then keep it
 * in a static nullable cache.
 */
using System;
using System.Text;

namespace RENBERIO.Report
{
    using Microsoft.Win32;

    using Lib2 = RENBERIO.SysLib.Lib2._Lib2;
    using FoldersFiles = RENBERIO.SysLib.mFoldersFiles;
    using SettingsStorage = SysLib.SettingsStorage;

    public class mOIOptions
    {
        /// <summary>Разрешение печати по-умолчанию 600 dpi</summary>
        public const int cStandardDpi = 600;

        /// <summary>
        /// Nullable caches for IsDebug_Switch: null means the registry has not been read yet, and
        /// after the first read each holds the current switch state.
        /// </summary>
        private static bool? fDrawPrintItemsBounds = null;
        private static bool? fDrawPrintRuler = null;

        private const string cPathKeySwap = @"Software\Wellaren Inform\RENBERIO.Report";
        private const string cStoreSubName = "RENBERIO.Report";
        private const string cProductDevelopmentRegistryKey = @"SOFTWARE\Wellaren Inform Development\RENBERIO.Report";

        /// <summary>
        /// Chooses the store for every Get_/Set_ pair. It starts as ssmLocalSettings and is not
        /// assigned anywhere else in this class, so the settings-store branches are the ones taken
        /// unless something outside changes it.
        /// </summary>
        private static EnSettingsStorageMode fSettingsStorageMode = EnSettingsStorageMode.ssmLocalSettings;

        // Переопределяемые опции. Не должны быть доступными извне, так как при их изменении должны вызываться другие опции
        public static PrinterOptions gPrinterOptions;

        #region PathSwapFolderRoot

        private const string cPathSwapFolderRoot = "PathSwapFolderRoot";
        
        /// <summary>
        /// The default swap root is the system temp path joined with the application's company name
        /// through FoldersFiles.ConcatFileName.
        /// </summary>
        public static string GetDefault_PathSwapFolderRoot()
        {
            return FoldersFiles.ConcatFileName(System.IO.Path.GetTempPath(), System.Windows.Forms.Application.CompanyName);
        }
        public static string Get_PathSwapFolderRoot()
        {
            string dResult;
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    dResult = dSettings.GetString(cPathSwapFolderRoot, GetDefault_PathSwapFolderRoot());
                }
            }
            else
            {
                dResult = Lib2.GetRegString(cPathKeySwap, cPathSwapFolderRoot, GetDefault_PathSwapFolderRoot());
            }
            return dResult;
        }

        /// <summary>
        /// The value returned is the one in force before the write, read through
        /// Get_PathSwapFolderRoot, not aValue.
        /// </summary>
        public static string Set_PathSwapFolderRoot(string aValue)
        {
            string dResult = Get_PathSwapFolderRoot();
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    dSettings.SetValue(cPathSwapFolderRoot, aValue);
                }
            }
            else
            {
                Lib2.WriteRegParm(cPathKeySwap, cPathSwapFolderRoot, aValue);
            }
            return dResult;
        }
        #endregion PathSwapFolderRoot

        #region MaxCountPageInSwapFile

        private const string cMaxCountPageInSwapFile = "MaxCountPageInSwapFile";

        public static uint GetDefault_MaxCountPageInSwapFile()
        {
            return 100;
        }

        public static uint Get_MaxCountPageInSwapFile()
        {
            uint dResult;
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    // The stored int is cast to uint, so a negative stored value becomes a very
                    // large number that the range check below rejects.
                    dResult = (uint)dSettings.GetInt(cMaxCountPageInSwapFile, (int)GetDefault_MaxCountPageInSwapFile());
                }
            }
            else
            {
                dResult = (uint)Lib2.GetRegInt(cPathKeySwap, cMaxCountPageInSwapFile, GetDefault_MaxCountPageInSwapFile());
            }
            // Values outside 1..9999 fall back to the default. For example, a stored 0 gives 100,
            // and a stored -5 becomes 4294967291 after the cast and also gives 100.
            if (dResult < 1 || dResult > 9999)
            {
                dResult = GetDefault_MaxCountPageInSwapFile();
            }
            return dResult;
        }

        /// <summary>
        /// Returns the previous count, already passed through the 1..9999 range check in
        /// Get_MaxCountPageInSwapFile.
        /// </summary>
        public static uint Set_MaxCountPageInSwapFile(uint aValue)
        {
            uint dResult = Get_MaxCountPageInSwapFile();
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    dSettings.SetValue(cMaxCountPageInSwapFile, (double)aValue);
                }
            }
            else
            {
                Lib2.WriteRegParm(cPathKeySwap, cMaxCountPageInSwapFile, (aValue).ToString());
            }
            return dResult;
        }
        #endregion MaxCountPageInSwapFile

        #region ClearSwapFolderOption

        private const string cClearSwapFolderOption = "ClearSwapFolderOption";

        /// <summary>
        /// Flags enum, so the two clearing moments combine: ocsfBeforeUsing | ocsfAfterUsing has
        /// the value 3, and ocsfNoClear (0) sets neither.
        /// </summary>
        [Flags]
        public enum EnClearSwapFolderOption
        {
            ocsfNoClear = 0x0,
            ocsfBeforeUsing = 0x1,
            ocsfAfterUsing = 0x2
        }

        public static EnClearSwapFolderOption GetDefault_ClearSwapFolderOption()
        {
            return EnClearSwapFolderOption.ocsfAfterUsing;
        }

        public static EnClearSwapFolderOption Get_ClearSwapFolderOption()
        {
            EnClearSwapFolderOption dResult;
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    // The stored integer is cast straight to the enum without a range check, so an
                    // undefined value such as 4 is returned unchanged.
                    dResult = (EnClearSwapFolderOption) dSettings.GetInt(cClearSwapFolderOption,
                        (int) GetDefault_ClearSwapFolderOption());
                }
            }
            else
            {
                dResult =
                    (EnClearSwapFolderOption)
                        Lib2.GetRegInt(cPathKeySwap, cClearSwapFolderOption, GetDefault_ClearSwapFolderOption());
            }
            return dResult;
        }

        public static EnClearSwapFolderOption Set_ClearSwapFolderOption(EnClearSwapFolderOption aValue)
        {
            EnClearSwapFolderOption dResult = Get_ClearSwapFolderOption();
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    dSettings.SetValue(cClearSwapFolderOption, (int) aValue);
                }
            }
            else
            {
                // ToString("D") writes the numeric value, for example "3" when both flags are set,
                // rather than the member names.
                Lib2.WriteRegParm(cPathKeySwap, cClearSwapFolderOption, aValue.ToString("D"));
            }
            return dResult;
        }
        #endregion ClearSwapFolderOption

        #region AllowSwappingOption

        [Flags]
        public enum EnSettingsStorageMode
        {
            ssmRegister,
            ssmLocalSettings,
            ssmB2NLocalSetting
        }

        /// <summary>
        /// Flags enum read by Get_AllowSwappingOption. Its default is oasNotAllow (0).
        /// </summary>
        [Flags]
        public enum EnAllowSwappingOption
        {
            oasNotAllow = 0x0,
            oasAllowForTuned = 0x1,
            oasAllowForAll = 0x2
        }

        private const string cAllowSwappingOption = "AllowSwappingOption";

        public static EnAllowSwappingOption GetDefault_AllowSwappingOption()
        {
            return EnAllowSwappingOption.oasNotAllow;
        }

        public static EnAllowSwappingOption Get_AllowSwappingOption()
        {
            EnAllowSwappingOption dResult;
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    // As with the clearing option, whatever integer is stored is cast to the enum
                    // without validation.
                    dResult = (EnAllowSwappingOption) dSettings.GetInt(cAllowSwappingOption,
                        (int) GetDefault_AllowSwappingOption());
                }
            }
            else
            {
                dResult =
                    (EnAllowSwappingOption)
                        Lib2.GetRegInt(cPathKeySwap, cAllowSwappingOption, GetDefault_AllowSwappingOption());
            }
            return dResult;
        }

        public static EnAllowSwappingOption Set_AllowSwappingOption(EnAllowSwappingOption aValue)
        {
            EnAllowSwappingOption dResult = Get_AllowSwappingOption();
            if (fSettingsStorageMode == EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage dSettings = SettingsStorage.Settings(cStoreSubName))
                {
                    dSettings.SetValue(cAllowSwappingOption, (int) aValue);
                }
            }
            else
            {
                Lib2.WriteRegParm(cPathKeySwap, cAllowSwappingOption, aValue.ToString("D"));
            }
            return dResult;
        }
        #endregion AllowSwappingOption

        /// <summary>
        /// Returns the application's product name. The aNameOnly argument does not affect the
        /// result.
        /// </summary>
        public static string Get_CurrentNameExeFile(bool aNameOnly = false)
        {
            string dAnswer = "!Dont_Know.exe";
            dAnswer = System.Windows.Forms.Application.ProductName;
            return dAnswer;
        }

        #region Служебные опции, недоступные в интерфейсной программе

        /// <summary>
        /// Reads a boolean debug option from the machine-wide development registry key on the first
        /// call and stores it in aCache. A missing key or value gives false. Later calls return the
        /// cached value and skip the registry, so a registry change is not seen until the process
        /// restarts.
        /// </summary>
        private static bool IsDebug_Switch(ref bool? aCache, string aRegOption, bool aSwitch = false)
        {
            bool dAnswer = false;
            if (!aCache.HasValue)
            {
                object dRegValue;
                // The key is opened read-only (false), and a null key means the option is off.
                RegistryKey dKey = Registry.LocalMachine.OpenSubKey(cProductDevelopmentRegistryKey, false);
                if (dKey != null)
                {
                    dRegValue = dKey.GetValue(aRegOption);
                    if (dRegValue != null)
                    {
                        dAnswer = Lib2.ToBool(dRegValue.ToString());
                    }
                    dKey.Close();
                }
                aCache = dAnswer;
            }
            else
            {
                if (aSwitch)
                {
                    // Toggling happens only once the cache is filled. A first call with aSwitch =
                    // true just loads and returns the registry value.
                    aCache = !aCache;
                }
                dAnswer = aCache.Value;
            }
            return dAnswer;
        }

        /// <summary>
        /// Passing true flips the ruler switch for the rest of the process and returns the new
        /// state.
        /// </summary>
        public static bool IsDebug_DrawRuler(bool aSwitch = false)
        {
            return IsDebug_Switch(ref fDrawPrintRuler, "DrawPrintRuler", aSwitch);
        }

        /// <summary>
        /// Works like IsDebug_DrawRuler but uses its own cache and the registry value
        /// DrawPrintItemsBounds.
        /// </summary>
        public static bool IsDebug_DrawItemsBounds(bool aSwitch = false)
        {
            return IsDebug_Switch(ref fDrawPrintItemsBounds, "DrawPrintItemsBounds", aSwitch);
        }

        #endregion Служебные опции, недоступные в интерфейсной программе

    }

}
