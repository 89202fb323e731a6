/*
 * Inspects and administers an installed Windows service from the folder it is run in. Main runs
 * every recognised report or action flag in a fixed order, whatever order the flags were typed in:
 * version, service state, config listing, database test, log, stop, start. The set-config and
 * set-registry flags instead edit the service's XML .exe.config or a single registry value, and
 * then end the run. The report methods reload that config file by name from the current directory
 * on each call, so they share no state and depend on the working directory being the service's
 * folder. ShowLog resolves the NLog file target against three candidate AppData roots and prints
 * every log file it finds.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Xml.Linq;
using Npgsql;

namespace DrasaVex.Server.Cli
{
    /// <summary>
    /// Holds the whole tool as static methods; no fields are kept, so every operation reads the
    /// config file or queries the service controller anew.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Report and action flags act as independent switches, and each prints a trailing blank
        /// line; the two setter flags end the run once they have been processed.
        /// </summary>
        static void Main(string[] args)
        {
            // With no arguments only the usage text is printed, and nothing is read or changed.
            if (args.Length == 0)
            {
                ShowHelp();
                return;
            }

            // The set drops duplicates and ignores case, so "-V -v" shows the version once. It
            // also holds value tokens such as "key=value", which is why the setter branches must
            // return before the unknown-option scan below.
            var parsedArgs = new HashSet<string>(args, StringComparer.OrdinalIgnoreCase);

            if (parsedArgs.Contains("--version") || parsedArgs.Contains("-v"))
            {
                ShowVersion();
                Console.WriteLine();
            }
            if (parsedArgs.Contains("--service") || parsedArgs.Contains("-s"))
            {
                ShowServiceState();
                Console.WriteLine();
            }

            if (parsedArgs.Contains("--config") || parsedArgs.Contains("-c"))
            {
                ShowConfiguration();
                Console.WriteLine();
            }

            if (parsedArgs.Contains("--testdb") || parsedArgs.Contains("-t"))
            {
                TestDbConnection();
                Console.WriteLine();
            }
            
            if (parsedArgs.Contains("--log") || parsedArgs.Contains("-l"))
            {
                ShowLog();
                Console.WriteLine();
            }

            // Stop is checked before start, so "-k -r" stops and then starts the service, which
            // amounts to a restart.
            if (parsedArgs.Contains("--kill") || parsedArgs.Contains("-k"))
            {
                StopService();
                Console.WriteLine();
            }

            if (parsedArgs.Contains("--run") || parsedArgs.Contains("-r"))
            {
                StartService();
                Console.WriteLine();
            }

            // If both setter flags are given, only --set-cfg runs, because its branch returns
            // first. Returning also keeps its value token away from the unknown-option loop.
            if (parsedArgs.Contains("--set-cfg") || parsedArgs.Contains("-sc"))
            {
                ProcessSetConfigArguments(args);
                return;
            }

            // Reached only without --set-cfg; the same early return shields the registry argument
            // from the unknown-option check.
            if (parsedArgs.Contains("--set-reg") || parsedArgs.Contains("-sr"))
            {
                ProcessSetRegistryArguments(args);
                return;
            }

            // Known options have already run by now. Each unknown token prints its own message
            // followed by the full help, so two unknown tokens print the help twice.
            foreach (var parsedArg in parsedArgs)
            {
                if (!IsKnownOption(parsedArg))
                {
                    Console.WriteLine($"Unknown option: {parsedArg}");
                    ShowHelp();
                }
            }
        }

        /// <summary>
        /// Walks the raw argument array rather than the set, so each -sc stays paired with the
        /// token after it, and repeated pairs are applied in order. Each pair loads and saves the
        /// config file on its own.
        /// </summary>
        static void ProcessSetConfigArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.Equals("-sc", StringComparison.OrdinalIgnoreCase) || arg.Equals("--set-cfg", StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 < args.Length)
                    {
                        // A token that still carries its surrounding quotes, for example "\"a=b\""
                        // after shell processing, is reduced to a=b here.
                        string keyValueArg = args[i + 1]; // "key=value"
                        // убираем кавычки, если есть
                        if (keyValueArg.StartsWith("\"") && keyValueArg.EndsWith("\""))
                        {
                            keyValueArg = keyValueArg.Substring(1, keyValueArg.Length - 2);
                        }

                        if (keyValueArg.Contains("="))
                        {
                            // The count of 2 splits only at the first '=', so values may contain
                            // '='. For example, connectionStrings.Main=Server=h;Port=5432 gives
                            // the key connectionStrings.Main and the value Server=h;Port=5432. An
                            // input of "k=" gives an empty value.
                            var parts = keyValueArg.Split(new[] { '=' }, 2);
                            string key = parts[0];
                            string value = parts[1];

                            SetAppConfigValue(key, value);
                        }
                        else
                        {
                            Console.WriteLine($"Invalid format after -sc. Use: \"key=value\"");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Missing value after -sc argument.");
                    }
                    // Пропускаем следующий аргумент, так как он уже был использован как параметр
                    i++;
                }
            }
        }

        /// <summary>
        /// Pairs each -sr/--set-reg with the next raw argument, such as
        /// "HKCU\Software\App\Port:dword=8080". Only the first '=' separates the path and type from
        /// the value.
        /// </summary>
        static void ProcessSetRegistryArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.Equals("-sr", StringComparison.OrdinalIgnoreCase) || arg.Equals("--set-reg", StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 < args.Length)
                    {
                        string regArg = args[i + 1]; // "[HKEY\Path]:type=value"
                        var mainParts = regArg.Split(new[] { '=' }, 2);
                        // Without any '=' nothing is written, and only the usage message is
                        // printed.
                        if (mainParts.Length != 2)
                        {
                            Console.WriteLine("Invalid registry format. Use: \"[HKEY\\Path\\Param]:type=value\"");
                            continue;
                        }
                        string registryPathWithType = mainParts[0]; // [HKEY\Path\Param]:type
                        string valueStr = mainParts[1];            // value

                        // Passes on the part before '=', which still carries the optional ":type"
                        // suffix; SetRegistryValue separates it.
                        SetRegistryValue(registryPathWithType, valueStr);

                        i++; // пропускаем следующий, т.к. уже использован
                    }
                }
            }
        }
        
        /// <summary>
        /// Splits "hive\subkey\...\valueName[:type]" into its parts, opens or creates the subkey,
        /// and writes one value as either String or DWord. Every failure prints a message and
        /// returns, and no exception leaves this method.
        /// </summary>
        public static void SetRegistryValue(string registryPathWithType, string valueStr)
        {
            try
            {
                // Splits at the first ':' only. For example, "HKLM\SOFTWARE\App\DB\DbName:string"
                // gives the path "HKLM\SOFTWARE\App\DB\DbName" and the type "string". Without a
                // ':', the type defaults to string.
                var typeParts = registryPathWithType.Split(new[] { ':' }, 2);

                string registryPath = typeParts[0].Trim();
                // Lower-casing the type lets "DWORD" and "String" match the comparisons below.
                string expectedType = typeParts.Length > 1 ? typeParts[1].Trim().ToLower() : "string";

                // Only the current-user and local-machine hives are accepted, under their long or
                // short names and in any case; any other hive is rejected further down.
                var baseKeyMap = new Dictionary<string, RegistryKey>(StringComparer.OrdinalIgnoreCase)
                {
                    { "HKEY_CURRENT_USER", Registry.CurrentUser },
                    { "HKCU", Registry.CurrentUser },
                    { "HKEY_LOCAL_MACHINE", Registry.LocalMachine },
                    { "HKLM", Registry.LocalMachine }
                };

                // The first segment is the hive, the last is the value name, and everything
                // between is the subkey. For "HKCU\Software\App\Port" that gives hive HKCU, subkey
                // "Software\App" and value name "Port".
                string[] parts = registryPath.Split('\\');

                // A path with no backslash cannot provide both a hive and a value name, so it is
                // rejected before any registry access.
                if (parts.Length < 2)
                {
                    Console.WriteLine("Invalid registry path: " + registryPath);
                    return;
                }

                string hiveString = parts[0];
                string valueName = parts[parts.Length - 1];

                // Собираем путь к ключу из оставшихся элементов
                var keyPathBuilder = new StringBuilder();
                // Rejoins the middle segments with backslashes. With exactly two segments, such as
                // "HKCU\Port", the loop does not run and the subkey path is empty.
                for (int i = 1; i < parts.Length - 1; i++)
                {
                    if (i > 1) keyPathBuilder.Append("\\");
                    keyPathBuilder.Append(parts[i]);
                }
                string subKeyPath = keyPathBuilder.ToString();

                // Поиск соответствующего RegistryKey
                RegistryKey baseKey = null;
                // A case-insensitive scan that gives the same result a lookup on the dictionary's
                // comparer would.
                foreach (var kvp in baseKeyMap)
                {
                    if (string.Equals(kvp.Key, hiveString, StringComparison.OrdinalIgnoreCase))
                    {
                        baseKey = kvp.Value;
                        break;
                    }
                }

                if (baseKey == null)
                {
                    Console.WriteLine("Unsupported registry hive: " + hiveString);
                    return;
                }

                // Открытие или создание ключа для записи
                RegistryKey regKey = baseKey.CreateSubKey(subKeyPath);

                // CreateSubKey opens the key when it exists and creates it otherwise, so a missing
                // key path is not an error. Writing under HKLM without administrator rights throws
                // instead, and the catch at the bottom reports that.
                if (regKey == null)
                {
                    Console.WriteLine("Failed to open or create registry key: " + subKeyPath);
                    return;
                }

                // Определяем тип реестра по заданному пользователем типу
                if (expectedType == "string")
                {
                    regKey.SetValue(valueName, valueStr, RegistryValueKind.String);
                }
                else if (expectedType == "dword")
                {
                    // Accepts only a signed 32-bit decimal. "-1" parses, but "4294967295" and
                    // "0x10" are rejected with a message.
                    if (int.TryParse(valueStr, out int intValue))
                    {
                        regKey.SetValue(valueName, intValue, RegistryValueKind.DWord);
                    }
                    else
                    {
                        // Each early exit after the key has been opened closes it first.
                        Console.WriteLine("Invalid DWORD value: " + valueStr);
                        regKey.Close();
                        return;
                    }
                }
                else
                {
                    Console.WriteLine("Unsupported registry type: " + expectedType);
                    regKey.Close();
                    return;
                }

                // The confirmation shows the subkey path and value name but not the hive.
                Console.WriteLine("[OK] Set registry value: {0}\\{1} = {2}", subKeyPath, valueName, valueStr);

                regKey.Close();
            }
            catch (Exception ex)
            {
                // Access-denied and other registry errors end up here as a single message; the
                // process still exits normally.
                Console.WriteLine("Error setting registry value: " + ex.Message);
            }
        }


        /// <summary>
        /// Routes by key prefix. Keys starting with "connectionStrings." edit a connection string,
        /// keys starting with "service." edit a service endpoint address, and any other key goes to
        /// appSettings. The document is saved once at the end, so every error return leaves the
        /// file untouched.
        /// </summary>
        public static void SetAppConfigValue(string key, string value)
        {
            try
            {
                // The file is resolved against the current directory, so the tool must be started
                // from the service's folder.
                string configPath = Path.Combine(Directory.GetCurrentDirectory(), "B2NWindowsService.exe.config");
                if (!File.Exists(configPath))
                {
                    Console.WriteLine("Error: config file not found.");
                    return;
                }

                // Loads the whole file into memory; the edits below change only this in-memory
                // tree until the final Save.
                XDocument xmlDoc = XDocument.Load(configPath);

                // Обработка записи в <appSettings>
                if (!key.StartsWith("service.", StringComparison.OrdinalIgnoreCase) && 
                    !key.StartsWith("connectionStrings.", StringComparison.OrdinalIgnoreCase))
                {
                    XElement appSettings = null;

                    // Matching on LocalName finds the section whether or not it carries a
                    // namespace. The first match in document order wins.
                    foreach (var element in xmlDoc.Descendants())
                    {
                        if (element.Name.LocalName == "appSettings")
                        {
                            appSettings = element;
                            break;
                        }
                    }

                    if (appSettings == null)
                    {
                        Console.WriteLine("Section <appSettings> not found in config.");
                        return;
                    }

                    bool found = false;

                    // The key is matched case-insensitively, and only the first matching entry is
                    // updated. A key that is not present is appended as a new add element.
                    foreach (var addElement in appSettings.Elements("add"))
                    {
                        var attrKey = addElement.Attribute("key");
                        if (attrKey != null && string.Compare(attrKey.Value, key, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            addElement.SetAttributeValue("value", value);
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        appSettings.Add(new XElement("add",
                            new XAttribute("key", key),
                            new XAttribute("value", value)
                        ));
                    }

                    Console.WriteLine("[OK] Updated app.config: {0} = {1}", key, value);
                }
                // Обработка connectionStrings
                else if (key.StartsWith("connectionStrings.", StringComparison.OrdinalIgnoreCase))
                {
                    // Takes everything after the prefix as the entry name:
                    // "connectionStrings.Main" gives "Main".
                    string connStringName = key.Substring("connectionStrings.".Length);

                    XElement connectionStrings = null;

                    foreach (var element in xmlDoc.Descendants())
                    {
                        if (element.Name.LocalName == "connectionStrings")
                        {
                            connectionStrings = element;
                            break;
                        }
                    }

                    if (connectionStrings == null)
                    {
                        Console.WriteLine("Section <connectionStrings> not found in config.");
                        return;
                    }

                    bool found = false;

                    // Entries are matched by their name attribute, ignoring case; the first match
                    // gets the new connectionString value.
                    foreach (XElement addElement in connectionStrings.Elements("add"))
                    {
                        var attrName = addElement.Attribute("name");
                        if (attrName != null && string.Compare(attrName.Value, connStringName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            addElement.SetAttributeValue("connectionString", value);
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // New entries always get the SqlClient provider name. TestDbConnection
                        // chooses its driver by the entry name rather than by providerName.
                        connectionStrings.Add(new XElement("add",
                            new XAttribute("name", connStringName),
                            new XAttribute("connectionString", value),
                            new XAttribute("providerName", "System.Data.SqlClient")));
                        Console.WriteLine("[OK] Added new connection string: {0} = {1}", connStringName, value);
                    }
                    else
                    {
                        Console.WriteLine("[OK] Updated connection string: {0} = {1}", connStringName, value);
                    }
                }
                else
                {
                    // Обновление endpoint адреса указанного сервиса
                    // Парсим строку, чтобы узнать лишь имя сервиса (service name):
                    // service.<service_name>.address=<endpoint_address>
                    if (!key.Contains(".address"))
                    {
                        Console.WriteLine("Invalid format. Use: service.<service_name>.address=value");
                        return;
                    }

                    // Удаляем префикс "service." и суффикс ".address"
                    string serviceName = key.Substring("service.".Length, key.Length - "service.".Length - ".address".Length);

                    // Находим элемент <services>
                    XElement servicesElement = null;
                    // By this point serviceName has had the 8-character prefix and suffix cut off.
                    // For example, "service.Csla.Server.Hosts.WcfPortal.address" gives
                    // "Csla.Server.Hosts.WcfPortal", so dots inside the name are kept.
                    foreach (var element in xmlDoc.Descendants())
                    {
                        if (element.Name.LocalName == "services")
                        {
                            servicesElement = element;
                            break;
                        }
                    }

                    // Without a services section, the method returns before any save.
                    if (servicesElement == null)
                    {
                        Console.WriteLine("Error: <services> section not found in config.");
                        return;
                    }

                    // Ищем нужный <service name="..."> по имени 
                    XElement targetService = null;
                    // Finds the first service element whose name attribute matches the extracted
                    // name, ignoring case.
                    foreach (var serviceEl in servicesElement.Elements("service"))
                    {
                        var nameAttr = serviceEl.Attribute("name");
                        if (nameAttr != null && string.Compare(nameAttr.Value, serviceName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            targetService = serviceEl;
                            break;
                        }
                    }

                    if (targetService == null)
                    {
                        Console.WriteLine("Error: Service '{0}' not found in <services>", serviceName);
                        return;
                    }

                    // Заменяем <endpoint> у найденного сервиса
                    XElement endpointElement = null;
                    // Any further endpoints of the same service keep their addresses.
                    foreach (var epEl in targetService.Elements("endpoint"))
                    {
                        // берём только первый endpoint сервиса
                        endpointElement = epEl;
                        break;
                    }
                    // A service without an endpoint is reported, and the file is not saved.
                    if (endpointElement == null)
                    {
                        Console.WriteLine("Error: No <endpoint> found for service '{0}'", serviceName);
                        return;
                    }

                    // Меняем только атрибут address (например, <endpoint address="net.tcp://...:" />)
                    endpointElement.SetAttributeValue("address", value);
                    Console.WriteLine("[OK] Updated endpoint address for service '{0}': {1}", serviceName, value);
                }

                // All three branches reach this line only on success, so any not-found case leaves
                // the file on disk unchanged.
                xmlDoc.Save(configPath);
            }

            catch (Exception ex)
            {
                // Load and save failures, such as malformed XML or a read-only file, are reported
                // here and not rethrown.
                Console.WriteLine("Error updating app.config: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Must list the same flags that Main checks. A flag handled in Main but missing here would
        /// run and then also be reported as unknown.
        /// </summary>
        static bool IsKnownOption(string arg)
        {
            return arg.Equals("--version", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-v", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--config", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-c", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--log", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-l", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--testdb", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-t", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--service", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-s", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--set-cfg", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-sc", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--set-reg", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-sr", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--kill", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-k", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--run", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-r", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reports both the plain service name and its Pg-suffixed variant, so either installation
        /// can be seen.
        /// </summary>
        static void ShowServiceState()
        {
            Console.WriteLine("[ Windows service state ]");
            ShowOneServiceState("B2NWindowsService");
            ShowOneServiceState("B2NWindowsServicePg");
        }

        /// <summary>
        /// Prints one service's status, and reports a service that is not installed as a warning
        /// rather than failing.
        /// </summary>
        static void ShowOneServiceState(string serviceName)
        {
            try
            {
                // Constructing the controller does not contact the service; reading Status does,
                // and it throws InvalidOperationException when no service has that name, which the
                // first catch turns into the warning.
                ServiceController sc = new ServiceController(serviceName);
                Console.WriteLine($"State of service {serviceName}: {sc.Status}");
            }
            catch (InvalidOperationException)
            {
                Console.WriteLine($"Warning: Service with name {serviceName} not found.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the first complete connection string from the config in the current directory,
        /// prints it, and opens and closes one connection to prove it works.
        /// </summary>
        static void TestDbConnection()
        {
            // Путь к конфигу, чтобы взять строку подключения
            string configPath = "B2NWindowsService.exe.config";

            // Загрузка XDocument из файла конфигурации
            XDocument config;
            try
            {
                config = XDocument.Load(configPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("FAILED");
                Console.WriteLine(ex.Message);
                return;
            }

            // Takes the first add element that has both a name and a connectionString. Unlike
            // SetAppConfigValue, these Descendants calls match only elements without a namespace.
            var connectionStringInfo = config.Descendants("connectionStrings")
                .Descendants("add")
                .Where(x => x.Attribute("name") != null && x.Attribute("connectionString") != null)
                .Select(x => new
                {
                    Name = x.Attribute("name").Value,
                    ConnectionString = x.Attribute("connectionString").Value
                })
                .FirstOrDefault();

            Console.WriteLine("[ Connection string ]");
            // When no usable entry exists, the test stops after printing the heading.
            if (connectionStringInfo != null)
            {
                Console.WriteLine($"  {connectionStringInfo.Name,-15}: {connectionStringInfo.ConnectionString}");
            }
            else
            {
                Console.WriteLine("Connection string not found.");
                return;
            }

            string connectionString = connectionStringInfo.ConnectionString;
            // Проверка подключения к базе
            try
            {
                Console.WriteLine("\n[ Test database connection ]");

                // The driver is chosen by an exact, case-sensitive name match: only an entry named
                // exactly "B2PgDbContext" uses Npgsql, and every other name, including
                // "b2pgdbcontext", uses SqlClient.
                if (connectionStringInfo.Name == "B2PgDbContext")
                {
                    // NpgSql Connection:
                    var connection = new NpgsqlConnection(connectionString);
                    // If Open throws, the finally block finds the connection not open, and the
                    // exception moves on to the outer catch, which prints FAILED.
                    try
                    {
                        connection.Open();
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            Console.WriteLine("SUCCESS");
                        }
                    }
                    finally
                    {
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            connection.Close();
                        }
                    }
                }
                else
                {
                    // SqlServer connection:
                    var connection = new SqlConnection(connectionString);
                    // Same open-and-close check as the PostgreSQL branch, but through SqlClient.
                    try
                    {
                        connection.Open();
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            Console.WriteLine("SUCCESS");
                        }
                    }
                    finally
                    {
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            connection.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("FAILED");
                Console.WriteLine(ex.Message);
                // Only one level of inner exception is printed, below the outer message.
                if (ex.InnerException != null)
                    Console.WriteLine(ex.InnerException.Message);
            }
        }

        /// <summary>
        /// The -sc formats listed here match the three key prefixes that SetAppConfigValue
        /// recognises.
        /// </summary>
        static void ShowHelp()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("  -v, --version              Show the version of the B2N server");
            Console.WriteLine("  -s, --service              Show the state of windows service");
            Console.WriteLine("  -c, --config               Show configuration");
            Console.WriteLine("  -t, --testdb               Test the database connection");
            Console.WriteLine("  -l, --log                  Show the log content");
            Console.WriteLine("");
            Console.WriteLine("  -sr, --set-reg             Set a registry value");
            Console.WriteLine("                             Format: -sr \"[HKEY\\Path]:type=value\"");
            Console.WriteLine("                                Example: -sr \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Wellaren Inform\\Balance2N pg\\DB\\DbName:string=balance2n\"");
            Console.WriteLine("");
            Console.WriteLine("  -sc, --set-cfg             Update a key-value pair in appSettings or connectionStrings");
            Console.WriteLine("                             Format for appSettings: -sc \"key=value\"");
            Console.WriteLine("                             Format for endpoints:   -sc \"service.ServiceName.address=value\"");
            Console.WriteLine("                                Example #1: -sc \"service.Csla.Server.Hosts.WcfPortal.address=net.tcp://app-host.example:9910/server/WcfPortal\"");
            Console.WriteLine("                                Example #2: -sc \"service.DrasaVex.InternalServices.B2WcfQueries.address=net.tcp://app-host.example:9911/server/WcfQueries\"");
            Console.WriteLine("                             Format for connectionStrings: -sc \"connectionStrings.ConnectionStringName=value\"");
            Console.WriteLine("                                Example: -sc \"connectionStrings.B2PgDbContext=Server=app-host.example;Port=5432;Database=balance2n;User Id=balance2n;Password=<password>;SSL Mode=Prefer;Trust Server Certificate=true;\"");
            Console.WriteLine("");
            Console.WriteLine("  -k, --kill                 Stop the B2N windows service");
            Console.WriteLine("  -r, --run                  Start the B2N windows service");
        }

        /// <summary>
        /// Reads the version resource of the service executable in the current directory. It prints
        /// a "not found" line instead of failing when the file is absent.
        /// </summary>
        static void ShowVersion()
        {
            Console.WriteLine("[ Version of app server B2N ]");

            // Путь к исполняемому файлу
            string binPath = Directory.GetCurrentDirectory();
            // Имя файла, для которого получаем информацию
            string targetFile = Path.Combine(binPath, "B2NWindowsService.exe");

            // Проверка существования файла
            if (File.Exists(targetFile))
            {
                try
                {
                    // Получение информации о версии файла
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(targetFile);

                    // Вывод версии файла
                    Console.WriteLine($"  {Path.GetFileName(targetFile),-15}: {info.FileVersion}");
                }
                catch (Exception ex)
                {
                    // Обработка ошибок при извлечении версии 
                    Console.WriteLine("Error extracting version: " + ex.Message);
                }
            }
            else
            {
                // Вывод сообщения о том, что файл не найден в указанной директории
                Console.WriteLine("File B2NWindowsService.exe not found in the directory.");
            }
        }

        /// <summary>
        /// Lists the config file's appSettings, service endpoints and first connection string. A
        /// load failure prints the error and skips all three sections.
        /// </summary>
        static void ShowConfiguration()
        {
            // Путь к конфигу
            string configPath = "B2NWindowsService.exe.config";

            // Загрузка XDocument из файла конфигурации
            XDocument config;
            try
            {
                config = XDocument.Load(configPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:");
                Console.WriteLine(ex.Message);
                return;
            }

            // Entries without a key or a value attribute are skipped silently. The query is lazy
            // and runs in the foreach below.
            var appSettings = config.Descendants("appSettings")
                .Descendants("add")
                .Where(x => x.Attribute("key") != null && x.Attribute("value") != null)
                .Select(x => new KeyValuePair<string, string>(x.Attribute("key").Value, x.Attribute("value").Value));

            Console.WriteLine("[ App settings ]");
            
            foreach (var setting in appSettings)
            {
                // The -15 alignment pads names to a 15-character column; longer names are not cut
                // but push the value to the right.
                Console.WriteLine($"  {setting.Key,-15}: {setting.Value}");
            }

            // Matches any element named service anywhere in the document, provided it has a name
            // attribute and at least one endpoint. The address comes from the first endpoint and
            // prints as empty when that endpoint has no address.
            var serviceContracts = config.Descendants("service")
                .Where(x => x.Attribute("name") != null && x.Descendants("endpoint").Any())
                .Select(
                    x => new
                    {
                        Name = x.Attribute("name").Value,
                        Address = x.Descendants("endpoint").FirstOrDefault()?.Attribute("address") != null
                            ? x.Descendants("endpoint").FirstOrDefault().Attribute("address").Value
                            : null
                    });
    
            Console.WriteLine("\n[ Service endpoints ]");
            
            foreach (var contract in serviceContracts)
            {
                Console.WriteLine($"  {contract.Name,-15}: {contract.Address}");
            }
            
            // Uses the same first-entry rule as TestDbConnection, so the string shown here is the
            // one that test would use.
            var connectionStringInfo = config.Descendants("connectionStrings")
                .Descendants("add")
                .Where(x => x.Attribute("name") != null && x.Attribute("connectionString") != null)
                .Select(x => new
                {
                    Name = x.Attribute("name").Value,
                    ConnectionString = x.Attribute("connectionString").Value
                })
                .FirstOrDefault();

            Console.WriteLine("\n[ Connection string ]");
            // When no entry exists, only the heading is printed; no message follows.
            if (connectionStringInfo != null)
            {
                Console.WriteLine($"  {connectionStringInfo.Name,-15}: {connectionStringInfo.ConnectionString}");
            }
        }
        
        /// <summary>
        /// Finds the NLog target named "logfile", prints its fileName pattern, and then tries that
        /// pattern under three AppData roots in turn: the Wine user profile, System32's
        /// systemprofile and SysWOW64's systemprofile. All three are attempted even when an earlier
        /// one finds the file.
        /// </summary>
        static void ShowLog()
        {
            try
            {
                // The program keeps its logging settings (section nlog) in its exe config in this folder.
                string configFilePath = "B2NWindowsService.exe.config";
                if (!File.Exists(configFilePath))
                {
                    Console.WriteLine("File B2NWindowsService.exe.config not found.");
                    return;
                }

                XDocument nlogConfig = XDocument.Load(configFilePath);
                // The target lookup is namespace-qualified, so the target elements must sit in the
                // NLog schema namespace; targets without it are not found.
                XNamespace ns = "http://www.nlog-project.org/schemas/NLog.xsd";

                // The comparison uses the string cast of the attribute, so a target without a name
                // attribute compares as null and does not match.
                XElement logFileTarget = nlogConfig.Descendants(ns + "target")
                    .FirstOrDefault(e => (string)e.Attribute("name") == "logfile");

                if (logFileTarget == null)
                {
                    Console.WriteLine("Element <target> с name=\"logfile\" not found.");
                    return;
                }

                XAttribute fileNameAttr = logFileTarget.Attribute("fileName");
                if (fileNameAttr == null)
                {
                    Console.WriteLine("Attribute fileName not found.");
                    return;
                }

                string fileNamePattern = fileNameAttr.Value;

                Console.WriteLine("[ Path to log from config ]");
                Console.WriteLine(fileNamePattern);
                Console.WriteLine();

                // Outside Wine this root is an empty string, so the first attempt uses the pattern
                // with the placeholder simply removed.
                var appDataPath = GetSystemAccountAppDataPathWine();
                // Only the ApplicationData placeholder is substituted, and any other ${...} token
                // stays literal in the path. For example,
                // "${specialfolder:folder=ApplicationData}/App/log.txt" with the System32 root
                // becomes "C:\Windows\System32\config\systemprofile\AppData\Roaming\App\log.txt".
                var resolvedPath = fileNamePattern.Replace("${specialfolder:folder=ApplicationData}", appDataPath).Replace('/', Path.DirectorySeparatorChar);

                PrintLogs(resolvedPath);

                // The roaming folder of the LocalSystem profile, where a service running as
                // LocalSystem gets its ApplicationData.
                appDataPath = GetSystemAccountAppDataPath();
                resolvedPath = fileNamePattern.Replace("${specialfolder:folder=ApplicationData}", appDataPath).Replace('/', Path.DirectorySeparatorChar);

                PrintLogs(resolvedPath);

                // On 64-bit Windows a 32-bit process running as LocalSystem resolves its profile
                // through file system redirection into SysWOW64, so that copy is checked as well.
                appDataPath = GetSystemAccountAppDataPath32();
                resolvedPath = fileNamePattern.Replace("${specialfolder:folder=ApplicationData}", appDataPath).Replace('/', Path.DirectorySeparatorChar);

                // The boolean results of all three calls are ignored, and each attempt prints its
                // own path and outcome.
                PrintLogs(resolvedPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Prints the path it tried, and then either the whole file or a not-found line. It returns
        /// whether the file existed.
        /// </summary>
        private static bool PrintLogs(string resolvedPath)
        {
            Console.WriteLine("[ Real path to log file ]");
            Console.WriteLine(resolvedPath);
            Console.WriteLine();

            if (File.Exists(resolvedPath))
            {
                // The log is read in the system's default encoding, in which NLog writes it (Windows-1251 on a Russian
                // Windows), and the whole file is loaded into memory before
                // it is printed.
                using (var reader = new StreamReader(resolvedPath, Encoding.Default))
                {
                    string content = reader.ReadToEnd();
                    Console.WriteLine("[ Log file content ]");
                    Console.WriteLine(content);
                    Console.WriteLine();
                }
            }
            else
            {
                Console.WriteLine("Log file not found.");
                Console.WriteLine();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recognises a Wine launch by the shell-set "_" variable holding the path of the command
        /// that was run, here /usr/bin/wine. It then builds the roaming AppData path under
        /// USERPROFILE; in every other case it returns an empty string.
        /// </summary>
        private static string GetSystemAccountAppDataPathWine()
        {
            var currentExec = Environment.GetEnvironmentVariable("_");
            var userProfile = Environment.GetEnvironmentVariable("USERPROFILE");

            if (!string.IsNullOrEmpty(currentExec) && currentExec.Equals("/usr/bin/wine", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrEmpty(userProfile))
            {
                return Path.Combine(userProfile, "AppData", "Roaming");
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the path from the Windows folder rather than from the current user's profile, so
        /// the result is the same whichever account runs the tool.
        /// </summary>
        private static string GetSystemAccountAppDataPath()
        {
            // Получаем путь к папке Windows
            string windowsPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows);

            // Формируем путь к AppData\Roaming для учетной записи System
            string systemProfileAppDataPath = Path.Combine(windowsPath, "System32", "config", "systemprofile", "AppData", "Roaming");

            return systemProfileAppDataPath;
        }

        /// <summary>
        /// Same as GetSystemAccountAppDataPath, but under SysWOW64 instead of System32.
        /// </summary>
        private static string GetSystemAccountAppDataPath32()
        {
            // Получаем путь к папке Windows
            string windowsPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows);

            // Формируем путь к AppData\Roaming для Учетной записи системы
            string systemProfileAppDataPath = Path.Combine(windowsPath, "SysWOW64", "config", "systemprofile", "AppData", "Roaming");

            return systemProfileAppDataPath;
        }

        /// <summary>
        /// Acts on the Pg-suffixed service only, although ShowServiceState reports two services.
        /// </summary>
        private static void StopService()
        {
            Console.WriteLine("[ Stopping B2NWindowsService ]");
            StopOneService("B2NWindowsServicePg");
        }

        /// <summary>
        /// Starts only the Pg-suffixed service, the same one that StopService stops.
        /// </summary>
        private static void StartService()
        {
            Console.WriteLine("[ Starting B2NWindowsService ]");
            StartOneService("B2NWindowsServicePg");
        }

        /// <summary>
        /// Sends a stop request only when the service is Running; paused or pending services get
        /// the "not running" message.
        /// </summary>
        static void StopOneService(string serviceName)
        {
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    Console.WriteLine($"Stopping {serviceName}...");
                    sc.Stop();
                    // Blocks for up to 30 seconds. If that passes, a
                    // System.ServiceProcess.TimeoutException reaches the general catch and is
                    // printed as an error, while the stop request itself has already been sent.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    Console.WriteLine($"{serviceName} stopped.");
                }
                else
                {
                    Console.WriteLine($"{serviceName} is not running.");
                }
            }
            catch (InvalidOperationException)
            {
                Console.WriteLine($"Service with name {serviceName} not found.");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error stopping {serviceName}: {ex.Message}");
            }
        }

        /// <summary>
        /// Sends a start request only when the service is Stopped; every other state, including
        /// paused and pending, prints "already running".
        /// </summary>
        static void StartOneService(string serviceName)
        {
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine($"Starting {serviceName}...");
                    sc.Start();
                    // As with stopping, a start that takes longer than 30 seconds surfaces as a
                    // timeout error, even though the start request was already issued.
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    Console.WriteLine($"{serviceName} started.");
                }
                else
                {
                    Console.WriteLine($"{serviceName} is already running.");
                }
            }
            catch (InvalidOperationException)
            {
                Console.WriteLine($"Service with name {serviceName} not found.");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error starting {serviceName}: {ex.Message}");
            }
        }
    }
}
