using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DrasaVex.Tests
{
    /// <summary>Runs a program of the build (bin/ at the checkout's top) under mono, as the README starts it.</summary>
    public static class Programs
    {
        public static readonly string Bin = FindBin();

        static string FindBin()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "DrasaVex.slnx")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "bin");
        }

        public static (int Code, string Output) Run(string exe, string workDir, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                WorkingDirectory = workDir ?? Bin,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(info))
            {
                var err = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(120000)) { p.Kill(); throw new TimeoutException(exe); }
                return (p.ExitCode, output + err.Result);
            }
        }

        /// <summary>Runs the program and fails the test with its output unless it exits 0.</summary>
        public static void Succeeds(string exe, string workDir, params string[] args)
        {
            var (code, output) = Run(exe, workDir, args);
            Xunit.Assert.True(code == 0, $"{exe} exited {code}:\n{output}");
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "drasavex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The program's templates (026's and 040's exchange files, in bin) where the running program reads them: beside it.</summary>
        public static void CopyTemplates()
        {
            foreach (var t in new[] { "Templates", "Xml" }.SelectMany(d => Directory.GetFiles(Path.Combine(Bin, d), "*.x*", SearchOption.AllDirectories)))
            {
                var to = Path.Combine(System.Windows.Forms.Application.StartupPath, t.Substring(Bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(t, to, true);
            }
        }

        /// <summary>The PostgreSQL that .ci/run starts: the role and password come from the environment, else .ci/run's.</summary>
        public static string PgConnectionString(string database = "postgres") =>
            $"Server=127.0.0.1;Port=5432;Database={database};User Id={Env("DRASAVEX_PGUSER", "drasavex")};Password={Env("DRASAVEX_PGPASSWORD", "drasavex")};";

        static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;
    }
}
