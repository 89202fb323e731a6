/*
 * Holds the parsed command line as static properties that the rest of the setup helper reads;
 * ParsCmdLine fills them. The first argument selects the function, and positional arguments after
 * it carry that function's inputs. The /b2_rdbms, /b2_wcfsecmode and /verysilent switches are
 * found at any position by case-insensitive matching.
 */
using System;
using System.Linq;

namespace DrasaVex.BeforeSetup
{
    static class CmdLineArgs
    {
        public static string FuncName { get; set; }

        public static string ConnString { get; set; }

        public static string Rdbms { get; set; }

        public static bool VerySilent { get; set; }

        public static string ServerUrl { get; set; }

        public static string SetupVersion { get; set; }

        public static string WcfSecMode { get; set; }

        public static string PpoName { get; set; }

        public static void ParsCmdLine(string[] args)
        {                                  
            // An empty args array throws here, before any defaults are set.
            FuncName = args[0];
            
            Rdbms = "mssql";
            // Example: "/B2_RDBMS=PgSQL" gives "pgsql". A switch without '=' makes the index
            // throw, the catch swallows it, and "mssql" stays.
            var rdbmsArg = args.FirstOrDefault(a => a.ToLower().StartsWith("/b2_rdbms"));
            if (rdbmsArg != null)
            {
                try
                {
                    Rdbms = rdbmsArg.Split('=')[1].ToLower();
                }
                catch 
                {
                }
            }

            // Any value other than "mssql" gets the PostgreSQL product name, including a value
            // that GetActiveUsers later rejects.
            PpoName = Rdbms == "mssql" ? "Баланс-2Н" : "Баланс-2Н для PostgreSQL";

            VerySilent = args.Any(a => a.ToLower() == "/verysilent");


            switch (FuncName)
            {
                case "CheckActiveUsers":
                    {
                        // Too few arguments returns early, leaving ConnString null with no error.
                        if (args.Length < 2)
                        {
                            return;
                        }
                        // Read by position, so switches must come after the positional values.
                        ConnString = args[1];

                        break;
                    }
                case "CheckServerVersion":
                    {
                        if (args.Length < 3)
                        {
                            return;
                        }
                        ServerUrl = args[1];
                        SetupVersion = args[2];
                        WcfSecMode = string.Empty;

                        var secModeArg = args.FirstOrDefault(a => a.ToLower().StartsWith("/b2_wcfsecmode"));

                        if (secModeArg != null)
                        {
                            try
                            {
                                // Keeps the original case, and takes only the text between the
                                // first and second '='.
                                WcfSecMode = secModeArg.Split('=')[1];
                            }
                            catch { }
                        }
                        break;
                    }
                default:
                    {
                        // Thrown after Rdbms, PpoName and VerySilent have already been set.
                        throw new Exception("Неизвестная функция: " + FuncName + ".");
                    }
            }
        }
    }
}
