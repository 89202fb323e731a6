/*
 * Reads and writes two print settings, the PDF417 printing choice and the document-not-completed
 * warning. Each getter and setter sends the value either to SettingsStorage under a fixed group
 * name or to the registry under a fixed base path. The choice between the two stores follows one
 * static mode field. Setters read the current value through the matching getter first and return
 * it, so callers get the previous value. The warning setting is also mirrored in
 * LocalSettings.Instance, and its getter returns that copy.
 */
using System;

using RENBERIO.Report;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public class Options
    {
        private const string cTdpPrinting = "TdpPrinting";

        /// <summary>
        /// The values are used as exclusive choices: ask is 0 and shares its value with the lower
        /// bound, always is 1, and never is 2 and is the upper bound.
        /// </summary>
        [Flags]
        public enum EnB2Pdf417Printing : int
        { 
            pprZzzMin           = 0,
            pprAskToUser417     = pprZzzMin, 
            pprAlwaysPrint417   = 1,
            pprNeverPrint417    = 2, 
            pprZzzMax           = pprNeverPrint417
        }

        private const string cPrintWarning_DocumentNotCompleted = "PrintWarning_DocumentNotCompleted";

        /// <summary>
        /// Group name under which both settings are kept in SettingsStorage.
        /// </summary>
        private const string cStoreSubName = "DrasaVex.Client.PrintDoc.Visual";
        /// <summary> Открывает модальную форму настроек </summary>
        public static void ShowOptionsForm( bool aTemporarilyDisable = false)
        {
            var op = new OptionsForm();
            op.Execute(aTemporarilyDisable);
        }

        /// <summary>
        /// Chooses between SettingsStorage and the registry for every getter and setter here; it
        /// starts at local settings and nothing in this class reassigns it.
        /// </summary>
        private static mOIOptions.EnSettingsStorageMode fSettingsStorageMode = mOIOptions.EnSettingsStorageMode.ssmLocalSettings;
        /// <summary> Базовый путь настроек </summary>
        private static string BasePathForRegistry()
        {
            return @"Software\Wellaren Inform\Balance2N\Options\";
        }

        /// <summary> Значение по умолчанию </summary>
        public static EnB2Pdf417Printing GetDefault_TdpPrinting()
        {
            // The default is 0, the same value as asking the user.
            return EnB2Pdf417Printing.pprZzzMin;
        }

        public static EnB2Pdf417Printing Get_TdpPrinting()
        {
            EnB2Pdf417Printing RetVal;

            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings)
            {
                // Storage is opened per call and disposed by the using block, with the default
                // passed as the fallback value.
                using (SettingsStorage storage = SettingsStorage.Settings(cStoreSubName))
                {
                    RetVal = (EnB2Pdf417Printing) storage.GetInt(cTdpPrinting, (int) GetDefault_TdpPrinting());
                }
            }
            else
            {
                // The registry branch reads an integer from the fixed base path, with the same
                // default as the local store.
                RetVal = (EnB2Pdf417Printing) _Lib2.GetRegInt(BasePathForRegistry(), 
                                                              cTdpPrinting,
                                                              GetDefault_TdpPrinting());
            }

            return RetVal;
        }

        public static EnB2Pdf417Printing Set_TdpPrinting(EnB2Pdf417Printing aValue)
        {
            // The previous value is read first so the caller gets it back, whichever store is
            // active.
            EnB2Pdf417Printing RetVal = Get_TdpPrinting();

            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings) 
            { 
                using (SettingsStorage storage = SettingsStorage.Settings(cStoreSubName))
                {
                    storage.SetValue(cTdpPrinting, (int) aValue);
                }
            }
            else                                                                                                                                       
            {
                // "D" writes the number, e.g. "2" for never-print, rather than the member name, in
                // the integer form that GetRegInt reads back.
                _Lib2.      WriteRegParm(BasePathForRegistry(), 
                                         cTdpPrinting,              
                                         aValue.ToString("D"))
            ;
            }

            return RetVal;
        }
        public static int GetDefault_PrintWarning_DocumentNotCompleted()
        {
            return 1;
        }

        public static int Get_PrintWarning_DocumentNotCompleted()
        {
            int RetVal;

            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage storage = SettingsStorage.Settings(cStoreSubName))
                {
                    RetVal = storage.GetInt(cPrintWarning_DocumentNotCompleted, GetDefault_PrintWarning_DocumentNotCompleted());
                }
            }
            else
            {
                RetVal = _Lib2.GetRegInt(BasePathForRegistry(), 
                                         cPrintWarning_DocumentNotCompleted,
                                         GetDefault_PrintWarning_DocumentNotCompleted());
            }

            // The value read from storage is replaced here, so the result is always whatever
            // LocalSettings.Instance holds; the storage read above does not reach the caller.
            RetVal = LocalSettings.Instance.PrintWarningDocumentNotCompleted;
            return RetVal;
        }

        public static int Set_PrintWarning_DocumentNotCompleted(int aValue)
        {
            // The returned previous value is the LocalSettings copy, since that is what the getter
            // yields.
            int RetVal = Get_PrintWarning_DocumentNotCompleted();

            // The value is persisted to the active store first; the in-memory copy set below is
            // what later getter calls return.
            if (fSettingsStorageMode == mOIOptions.EnSettingsStorageMode.ssmLocalSettings)
            {
                using (SettingsStorage storage = SettingsStorage.Settings(cStoreSubName))
                {
                    storage.SetValue(cPrintWarning_DocumentNotCompleted, aValue);
                }
            }
            else
            {
                _Lib2.WriteRegParm  (BasePathForRegistry   (),
                                     cPrintWarning_DocumentNotCompleted,
                                     aValue.ToString()
                                    )
            ;
            }

            LocalSettings.Instance.PrintWarningDocumentNotCompleted = aValue; // Устанавливаем сразу, чтоб GridView-ы могли взять правильные настройки
            return RetVal;
        }
    };
}
