/*
 * Reports whether a Balance2 General key with a RootPath value exists in the 32-bit view of HKLM.
 */
using Microsoft.Win32;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    public class RegistryManager
    {
        public static bool IsExistB2WInstall()
        {
            // Registry32 reads the 32-bit view, which on 64-bit Windows is WOW6432Node, whatever
            // the process bitness.
            RegistryKey hklmRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            RegistryKey balance2RegistryKey = hklmRegistryKey.OpenSubKey(@"SOFTWARE\Wellaren Inform\Balance2\General");

            return (balance2RegistryKey != null && balance2RegistryKey.GetValue("RootPath") != null);
        }
    }
}
