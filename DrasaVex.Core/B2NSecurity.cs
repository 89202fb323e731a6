using System;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;

namespace DrasaVex.Core
{
    public static class B2NSecurity
    {
        /// <summary>The stored form of a user's password: SHA-256 of the user id (salt) and the password, in hex.</summary>
        public static string GetPasswordHash(string userId, string password)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes((userId ?? "").ToLowerInvariant() + ":" + (password ?? "")));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }
    }

    public static class NetworkHelper
    {
        /// <summary>The first IPv4 address of this machine, or loopback when it has none.</summary>
        public static string GetLocalIpAddress()
        {
            try
            {
                var ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                if (ip != null) return ip.ToString();
            }
            catch (SocketException) { }
            return IPAddress.Loopback.ToString();
        }
    }

    /// <summary>User account control state, for the program's report about the machine; null where it cannot be read.</summary>
    public static class B2Uac
    {
        public static bool? CheckUserInAdminGroup => Try(() =>
        {
            using (var id = WindowsIdentity.GetCurrent())
                return id.Groups != null && id.Groups.Any(g => g.Value == "S-1-5-32-544");
        });

        public static bool? CheckIsRunAsAdmin => Try(() =>
        {
            using (var id = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(id).IsInRole(WindowsBuiltInRole.Administrator);
        });

        /// <summary>With UAC on, a process of an administrator is elevated only when it runs as one.</summary>
        public static bool? CheckIsProcessElevated => CheckIsUacEnabled == false ? CheckUserInAdminGroup : CheckIsRunAsAdmin;

        public static bool? CheckIsUacEnabled => Try(() =>
            Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "EnableLUA", null) is int i && i != 0);

        private static bool? Try(Func<bool> f)
        {
            try { return f(); }
            catch (Exception) { return null; }
        }
    }

    /// <summary>An error to show the user, returned by the outside-service clients.</summary>
    public class B2Error
    {
        public B2Error() { }
        public B2Error(string message) { Message = message; }
        public string Message { get; set; }
        public override string ToString() => Message;
    }
}
