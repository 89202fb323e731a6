using System;
using System.Diagnostics;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace DrasaVex.Core
{
    /// <summary>Facts about the machine and the process for error reports (client and server).</summary>
    public class B2SysInfo
    {
        public static B2SysInfo Instance { get; } = new B2SysInfo();

        public string Os => Environment.OSVersion.VersionString;
        public string WindowsDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        public bool Is64Bit => Environment.Is64BitOperatingSystem;
        public string MachineName => Environment.MachineName;
        public int ProcessorCount => Environment.ProcessorCount;
        public string UserName => Environment.UserDomainName + "\\" + Environment.UserName;
        public ulong FreePhysicalMemory { get; private set; }
        public ulong FreeVirtualMemory { get; private set; }
        public ulong TotalPhysicalMemory { get; private set; }
        public ulong TotalVirtualMemory { get; private set; }
        public long MemoryUsage { get; private set; }

        /// <summary>The framework release installed (the registry's Release number), or the runtime's version.</summary>
        public string NetFrameworkFriendly => ReadNdp("Release") ?? Environment.Version.ToString();

        /// <summary>Version of the Russian language pack of the framework, empty where it is not installed.</summary>
        public string RussianLangPackVersion => ReadNdp("Version", @"\1049") ?? "";

        public void RefreshMemoryInfo()
        {
            var info = new ComputerInfo();
            FreePhysicalMemory = info.AvailablePhysicalMemory;
            FreeVirtualMemory = info.AvailableVirtualMemory;
            TotalPhysicalMemory = info.TotalPhysicalMemory;
            TotalVirtualMemory = info.TotalVirtualMemory;
            MemoryUsage = Process.GetCurrentProcess().WorkingSet64;
        }

        static string ReadNdp(string name, string sub = "")
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full" + sub))
                return key?.GetValue(name)?.ToString();
        }
    }
}
