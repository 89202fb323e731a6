/*
 * Command-line tool that reports on and edits the setup of a client whose executable and
 * .exe.config are expected in the current directory. Main reads the switches into a
 * case-insensitive set and runs the report actions (version, configuration, log, server test) in
 * that fixed order. It then runs one writer and stops: -sc edits the XML config and -sr writes the
 * registry. The server test first reads the endpoint address and security mode from the config and
 * stores them in the in-memory appSettings through LoadWcfConfig. Only then does it run the
 * version command, whose SmartProxy reads those settings back, and it finally compares client and
 * server versions part by part.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Xml;
using Csla.DataPortalClient;
using Csla.Server;
using DrasaVex.Domain.Version.Command;
using System.Linq;
using System.Configuration;
using System.Xml.Linq;
using Microsoft.Win32;

namespace DrasaVex.Client.Cli
{
    // Консольная утилита для диагностики и настройки клиентской части программы
    class Program
    {
        static void Main(string[] args)
        {

            // With no arguments only the help text is printed and nothing else runs.
            if (args.Length == 0)
            {
                ShowHelp();
                return;
            }

            // The set makes switch matching case-insensitive and collapses repeats, so "-v -V"
            // prints the version once; it also holds the values that follow -sc and -sr.
            var providedArgs = new HashSet<string>(args, StringComparer.OrdinalIgnoreCase);

            bool hasSetConfig = providedArgs.Contains("--set-cfg") || providedArgs.Contains("-sc");
            bool hasSetRegistry = providedArgs.Contains("--set-reg") || providedArgs.Contains("-sr");

            // Report actions run in this order whatever order they were typed in, and any number
            // of them can be combined in one call.
            if (providedArgs.Contains("--version") || providedArgs.Contains("-v"))
            {
                ShowVersion();
                Console.WriteLine();
            }

            if (providedArgs.Contains("--config") || providedArgs.Contains("-c"))
            {
                ShowConfiguration();
                Console.WriteLine();
            }

            if (providedArgs.Contains("--log") || providedArgs.Contains("-l"))
            {
                ShowLog();
                Console.WriteLine();
            }

            if (providedArgs.Contains("--test") || providedArgs.Contains("-t"))
            {
                TestAppServer();
                Console.WriteLine();
            }

            // -sc takes precedence over -sr: when both are present only config edits run. Either
            // branch returns before the unknown-option check, so the key=value arguments are never
            // reported as unknown.
            if (hasSetConfig)
            {
                ProcessSetConfigArguments(args);
                return;
            }
           
            if (hasSetRegistry)
            {
                ProcessSetRegistryArguments(args);
                return;
            }

            // Check for unknown/unsupported options
            foreach (var arg in providedArgs)
            {
                // Each unrecognised argument prints its own message followed by the full help; any
                // report actions requested alongside it have already run.
                if (!IsKnownOption(arg))
                {
                    Console.WriteLine($"Unknown option: {arg}");
                    ShowHelp();
                }
            }
        }

        /// <summary>
        /// Scans the raw argument array rather than the set, so every -sc/--set-cfg occurrence is
        /// applied in order, each with the argument right after it.
        /// </summary>
        private static void ProcessSetConfigArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.Equals("-sc", StringComparison.OrdinalIgnoreCase) ||
                    arg.Equals("--set-cfg", StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 < args.Length)
                    {
                        string param = args[i + 1];
                        // Strips one pair of surrounding quotes if they are still part of the
                        // argument text.
                        if (param.StartsWith("\"") && param.EndsWith("\""))
                        {
                            param = param.Substring(1, param.Length - 2);
                        }

                        if (param.Contains("="))
                        {
                            var parts = param.Split(new[] { '=' }, 2);
                            string key = parts[0];
                            string value = parts[1];

                            SetAppConfigValue(key, value);
                        }
                        else
                        {
                            Console.WriteLine("Invalid format after -sc. Use: \"key=value\"");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Missing value after -sc argument.");
                    }

                    // Skips the consumed value so it is not examined as a switch; this step also
                    // runs after the two error messages.
                    i++;
                }
            }
        }

        /// <summary>
        /// Same scan as the -sc variant but without quote stripping; text before the first '=' is
        /// the path with its type, and the rest is the value.
        /// </summary>
        private static void ProcessSetRegistryArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.Equals("-sr", StringComparison.OrdinalIgnoreCase) ||
                    arg.Equals("--set-reg", StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 < args.Length)
                    {
                        string param = args[i + 1];
                        var parts = param.Split(new[] { '=' }, 2);
                        if (parts.Length != 2)
                        {
                            Console.WriteLine("Invalid registry format. Use: \"[HKEY\\Path\\Param]:type=value\"");
                            // The index is not advanced here, so the next pass looks at the value
                            // argument as a possible switch.
                            continue;
                        }

                        string regKeyWithType = parts[0];
                        string valueStr = parts[1];

                        SetRegistryValue(regKeyWithType, valueStr);
                        i++;
                    }
                }
            }
        }

        // Установка значения в реестре (только HKCU и HKLM), формат строки:
        // [HKEY\Directory\DummyLeaf\Param]:type=value
        public static void SetRegistryValue(string registryPathWithType, string valueStr)
        {
            try
            {
                // Разделим путь и тип
                var pathTypeParts = registryPathWithType.Split(new[] { ':' }, 2);
                // Only the first ':' separates path from type, and with no ':' the type defaults
                // to string. Example: "HKCU\Software\App\Name:dword" gives path
                // "HKCU\Software\App\Name" and type "dword".
                string registryPath = pathTypeParts[0].Trim(); // например [FormNavigationLayout\Layout]
                string paramType = pathTypeParts.Length > 1 ? pathTypeParts[1].Trim().ToLower() : "string";

                // Маппинг строковых имён на реальные ключи
                var rootMap = new Dictionary<string, RegistryKey>(StringComparer.OrdinalIgnoreCase)
                {
                    {"HKEY_CURRENT_USER", Registry.CurrentUser},
                    {"HKCU", Registry.CurrentUser},
                    {"HKEY_LOCAL_MACHINE", Registry.LocalMachine},
                    {"HKLM", Registry.LocalMachine},
                };

                // For that example the segments are HKCU, Software, App and Name. The first picks
                // the hive, the last is the value name, and those between form the subkey path
                // "Software\App". Fewer than two segments leave no value name.
                var segments = registryPath.Split('\\');
                if (segments.Length < 2)
                {
                    Console.WriteLine("Invalid registry path: " + registryPath);
                    return;
                }

                string rootName = segments[0];       // HKEY или HKCU или HKLM
                string paramName = segments[segments.Length - 1];

                // Всё посередине - это будет путь до раздела
                var sb = new StringBuilder();
                for (int i = 1; i < segments.Length - 1; i++)
                {
                    if (i > 1) sb.Append("\\");
                    sb.Append(segments[i]);
                }
                string restOfPath = sb.ToString();


                RegistryKey baseKey = null;
                // Hive names match case-insensitively in both short and full form, and any other
                // hive name is rejected below.
                foreach (var kvp in rootMap)
                {
                    if (string.Equals(kvp.Key, rootName, StringComparison.OrdinalIgnoreCase))
                    {
                        baseKey = kvp.Value;
                        break;
                    }
                }

                if (baseKey == null)
                {
                    Console.WriteLine("Unsupported registry hive: " + rootName);
                    return;
                }

                // CreateSubKey opens the key if it exists and otherwise creates every missing
                // level, with write access; writing under HKLM normally needs elevated rights, and
                // a refusal surfaces as an exception caught below.
                using (RegistryKey subKey = baseKey.CreateSubKey(restOfPath))
                {
                    if (subKey == null)
                    {
                        Console.WriteLine("Failed to open or create registry key: " + restOfPath);
                        return;
                    }

                    // The type text was lower-cased, so "DWORD" and "dword" both work; only string
                    // and dword values are written.
                    if (paramType == "string")
                    {
                        subKey.SetValue(paramName, valueStr, RegistryValueKind.String);
                    }
                    else if (paramType == "dword")
                    {
                        // DWORD text must parse as a 32-bit signed decimal integer, such as "5" or
                        // "-1"; text like "0x10" is rejected.
                        if (int.TryParse(valueStr, out int intValue))
                        {
                            subKey.SetValue(paramName, intValue, RegistryValueKind.DWord);
                        }
                        else
                        {
                            Console.WriteLine("Invalid DWORD value: " + valueStr);
                            subKey.Close();
                            return;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Unsupported registry type: " + paramType);
                        subKey.Close();
                        return;
                    }

                    Console.WriteLine($"[OK] Set registry value: {restOfPath}\\{paramName} = {valueStr}");
                    subKey.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as access denied or a malformed path, is reported as text
                // only.
                Console.WriteLine("Error setting registry value: " + ex.Message);
            }
        }

        // Установка значений в файле конфигурации (appsettings).
        // Если ноду (endpoint) задать: endpoint.<NAME>.address=value, то параметр address
        // внутри ноды найден по её полному имени (attribute name).
        public static void SetAppConfigValue(string key, string value)
        {
            try
            {
                // The config is looked up in the current working directory, not beside this tool,
                // so the result depends on where the tool is started.
                string configPath = Path.Combine(Directory.GetCurrentDirectory(), "Balance-2N.exe.config");
                if (!File.Exists(configPath))
                {
                    Console.WriteLine("Error: config file not found.");
                    return;
                }

                XDocument doc = XDocument.Load(configPath);

                // Keys beginning with "endpoint." edit a WCF client endpoint; every other key goes
                // to appSettings.
                if (key.StartsWith("endpoint.", StringComparison.OrdinalIgnoreCase))
                {
                    // Splitting on every '.' means the endpoint name itself cannot contain dots:
                    // "endpoint.WcfDataPortal.address" gives three parts, while a dotted name
                    // gives more and is rejected.
                    string[] keyParts = key.Split('.');

                    if (keyParts.Length == 3 && keyParts[2].Equals("address", StringComparison.OrdinalIgnoreCase))
                    {
                        string endpointName = keyParts[1];

                        // Найдем секцию <client> ... </client>
                        var clientNode = doc.Descendants("client").FirstOrDefault();
                        // Only the first <client> element in the document is searched; the
                        // endpoint name matches case-insensitively and only the first match is
                        // updated.
                        if (clientNode != null)
                        {
                            bool found = false;
                            foreach (var endpoint in clientNode.Elements("endpoint"))
                            {
                                var nameAttr = endpoint.Attribute("name");
                                if (nameAttr != null && endpointName.Equals(nameAttr.Value, StringComparison.OrdinalIgnoreCase))
                                {
                                    endpoint.SetAttributeValue("address", value);
                                    Console.WriteLine($"[OK] Updated endpoint '{endpointName}' address to: {value}");
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                Console.WriteLine($"Error: endpoint '{endpointName}' not found in <client>");
                            }
                        }
                        else
                        {
                            Console.WriteLine("Error: <client> section not found in config.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Invalid endpoint format. Use: endpoint.<name>.address=value");
                    }
                }
                else
                {
                    // Работа с appSettings
                    XElement appSettings = null;
                    // Matching on LocalName finds appSettings whether or not it carries a
                    // namespace, and the first one found is used.
                    foreach (var element in doc.Descendants())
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

                    bool updated = false;
                    // The key compare is case-insensitive, so "serverurl" updates an existing
                    // "ServerUrl" entry; with no match a new add element is appended to the
                    // section.
                    foreach (var add in appSettings.Elements("add"))
                    {
                        var keyAttr = add.Attribute("key");
                        if (keyAttr != null && keyAttr.Value.Equals(key, StringComparison.OrdinalIgnoreCase))
                        {
                            add.SetAttributeValue("value", value);
                            updated = true;
                            break;
                        }
                    }

                    if (!updated)
                    {
                        appSettings.Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
                    }

                    Console.WriteLine($"[OK] Updated app.config: {key} = {value}");
                }

                // Every branch that does not return early reaches this save, so the file is
                // rewritten even when an endpoint was not found and nothing changed.
                doc.Save(configPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error updating app.config: {ex.Message}");
            }
        }


        static void TestAppServer()
        {
            // Both stay empty when the config lacks the values, and are still passed on to
            // LoadWcfConfig.
            string appServer = string.Empty;
            string wcfSecMode = string.Empty;

            Console.WriteLine("[ Test App Server ]");

            // Чтение значения из файла конфигурации
            try
            {
                
                // A relative name, so the file is resolved against the current directory.
                string configFileName = "Balance-2N.exe.config";
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;

                try
                {
                    // Загрузка XML файла конфигурации
                    xmlDoc.Load(configFileName);

                    // Извлечение значения параметра address для endpoint "WcfDataPortal"
                    XmlNode endpointNode = xmlDoc.SelectSingleNode("//configuration/system.serviceModel/client/endpoint[@name='WcfDataPortal']");
                    // The XPath walks element names without namespaces, starting at the
                    // configuration root.
                    if (endpointNode != null && endpointNode.Attributes != null)
                    {
                        XmlAttribute addressAttribute = endpointNode.Attributes["address"];
                        if (addressAttribute != null)
                        {
                            appServer = addressAttribute.Value;
                            Console.WriteLine("  {0,-15}: {1}", "App server address", appServer);
                        }
                        else
                        {
                            Console.WriteLine("Error: address attribute not found.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error: endpoint with name 'WcfDataPortal' not found.");
                    }

                    // Извлечение значения параметра mode для WcfSecMode из binding "WcfDataPortalBinding"
                    XmlNode bindingSecurityNode = xmlDoc.SelectSingleNode("//configuration/system.serviceModel/bindings/netTcpBinding/binding[@name='WcfDataPortalBinding']/security");
                    // Reads the security element of the netTcpBinding named WcfDataPortalBinding;
                    // its mode attribute later decides between Transport and None in WcfProxy.
                    if (bindingSecurityNode != null && bindingSecurityNode.Attributes != null)
                    {
                        XmlAttribute modeAttribute = bindingSecurityNode.Attributes["mode"];
                        if (modeAttribute != null)
                        {
                            wcfSecMode = modeAttribute.Value;
                            Console.WriteLine("  {0,-15}: {1}", "WCF channel security mode", wcfSecMode);
                        }
                        else
                        {
                            Console.WriteLine("Error: mode attribute not found.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("Error: security node for 'WcfDataPortalBinding' not found.");
                    }
                }
                catch (Exception ex)
                {
                    // A load or XPath failure only ends the reading; the test still continues
                    // below with whatever values were found.
                    Console.WriteLine($"Error: an error occurred: {ex.Message}");
                }

                // Загрузка конфигурации
                LoadWcfConfig(appServer, wcfSecMode);

                // Попытка получения версии сервера
                string clientVersion = GetClientVersion();

                // The settings must be stored before this call, because SmartProxy reads them back
                // from appSettings on each data portal operation.
                DoTestAppServer(clientVersion);
            }

            catch (Exception ex)
            {
                Console.WriteLine($"Error: {ex.Message}");
            }
        }

        // .NET keeps run-time appSettings writes in memory; Mono hands out a read-only copy, so there
        // the value goes into the cached appSettings section the copies are made from.
        static void SetAppSetting(string key, string value)
        {
            try { System.Configuration.ConfigurationManager.AppSettings[key] = value; }
            catch (NotSupportedException)
            {
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
                // Reaches the private configSystem field of ConfigurationManager and its
                // Configuration property through reflection to get at that section's settings
                // collection.
                var cs = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", flags).GetValue(null);
                var s = ((System.Configuration.Configuration)cs.GetType().GetProperty("Configuration", flags).GetValue(cs)).AppSettings.Settings;
                // Removing first turns the Add into a replacement of any earlier value for the
                // key.
                s.Remove(key);
                s.Add(key, value);
            }
        }

        /// <summary>
        /// Fills the appSettings that SmartProxy reads and hands on to WcfProxy as text.
        /// </summary>
        static void LoadWcfConfig(string appServer, string wcfSecMode)
        {
            // CslaDataPortalProxy names the type CSLA creates as its client proxy, here SmartProxy
            // in the assembly named b2n-clnt, so data portal calls use the settings below.
            SetAppSetting("CslaDataPortalProxy", "DrasaVex.Client.Cli.SmartProxy, b2n-clnt");
            SetAppSetting("ServerUrl", appServer);
            // Timeouts are TimeSpan text, and "00:30:00" parses to 30 minutes.
            SetAppSetting("CloseTimeout", "00:30:00");
            // 16777216 is 16 × 1024 × 1024 bytes; 2147483647 is Int32.MaxValue, the largest value
            // MaxBufferSize can take since that property is an int.
            SetAppSetting("MaxBufferPoolSize", "16777216");
            SetAppSetting("MaxBufferSize", "2147483647");
            SetAppSetting("MaxReceivedMessageSize", "2147483647");
            SetAppSetting("ReceiveTimeout", "00:30:00");
            SetAppSetting("SendTimeout", "00:30:00");
            SetAppSetting("WcfSecMode", wcfSecMode);
        }


        public static void DoTestAppServer(string clientVersion)
        {
            string appServerVersion = null;
            System.Console.WriteLine();

            DrasaVex.Domain.Version.Command.GetAppServerVersionCommand command;
            try
            {
                // Any exception from Execute, such as a failed connection, lands in the catch
                // below and skips the version comparison.
                command = GetAppServerVersionCommand.Execute();

                // An empty server version is shown as a failed connection, yet the host and
                // database fields are still printed; appServerVersion then stays null for the
                // comparison.
                if (string.IsNullOrEmpty(command.AppServerVersion))
                {
                    Console.WriteLine("  {0,-15}: {1}", "Connect to app server", "FAILED");
                    Console.WriteLine("Error: failed to get the version number of the application server.");
                }
                else
                {
                    Console.WriteLine("  {0,-15}: {1}", "Connect to app server", "SUCCESS");
                    Console.WriteLine("  {0,-15}: {1}", "App server version", command.AppServerVersion);
                    appServerVersion = command.AppServerVersion;
                }

                Console.WriteLine("  {0,-15}: {1}", "App server host", command.НоstAssemblyName);

                Console.WriteLine("  {0,-15}: {1}", "Database name", command.DbName);

                // An empty database version is reported separately from the server result, as a
                // likely missing database connection.
                if (string.IsNullOrEmpty(command.DbVersion))
                {
                    Console.WriteLine("Error: failed to get the database version number. There may be no connection to the database.");
                }
                else
                {
                    Console.WriteLine("  {0,-15}: {1}", "Database version", command.DbVersion);
                }

                CompareClientAndServerVersions(clientVersion, appServerVersion);
            }
            catch (Exception e)
            {
                Console.WriteLine("  {0,-15}: {1}", "Connect to app server", "FAILED");
                Console.WriteLine("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Prints nothing when the versions match; otherwise it prints a mismatch message, adding
        /// advice only when one side is clearly newer.
        /// </summary>
        private static void CompareClientAndServerVersions(string clientVersion, string appServerVersion)
        {
            int res;

            try
            {
                res = VersionComparer.Compare(clientVersion, appServerVersion);
            }
            catch (Exception ex)
            {
                // An exception, such as a null server version or a non-numeric part, is printed
                // and mapped to -2, the same code as a malformed format, which gets no advice.
                res = -2;

                System.Console.WriteLine(string.Format("Error: when trying to compare the version numbers of the distribution ({0}) and server ({1}) parts of Balance-2N", clientVersion, appServerVersion));
                System.Console.WriteLine(ex.Message);
            }

            if (res == 0)
            {
                return;
            }

            string message = null;
            string advice = string.Empty;

            message = string.Format("The versions of the distribution ({0}) and the server part ({1}) of Balance-2N do not match.", clientVersion, appServerVersion);

            switch (res)
            {
                // Версия клиента выше версии сервера, необходимо обновить серверные компоненты.
                case 1:
                    advice = string.Format("Update the Balance-2N server part to version {0}.",
                      clientVersion);
                    break;

                // Версия сервера выше версии клиента. Обновление клиентской программы.
                // По идее, этот вариант не должен отрабатывать, т.к. обновление клиента производится только в случае обновления сервера.
                case -1:
                    advice = string.Format("Install the client part of Balance-2N version {0} on this computer.",
                      appServerVersion);
                    break;
            }

            // With -2, advice stays empty and only the mismatch line is printed.
            if (!string.IsNullOrEmpty(advice))
            {
                advice = Environment.NewLine + advice;
            }

            Console.WriteLine(message + advice);
        }



        /// <summary>
        /// Must list the same switches Main tests for; a switch handled in Main but absent here
        /// would still run but also be reported as unknown.
        /// </summary>
        private static bool IsKnownOption(string arg)
        {
            return arg.Equals("--version", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-v", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--config", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-c", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--log", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-l", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--test", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-t", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--set-cfg", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-sc", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("--set-reg", StringComparison.OrdinalIgnoreCase) ||
                   arg.Equals("-sr", StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Also printed after each unknown option, so it can appear several times in one run.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("  -v, --version              Show the version of the B2N client");
            Console.WriteLine("  -c, --config               Show configuration");
            Console.WriteLine("  -l, --log                  Show the log content");
            Console.WriteLine("  -t, --test                 Test app server connection");
            Console.WriteLine("");
            Console.WriteLine("  -sr, --set-reg             Set a registry value");
            Console.WriteLine("                             Format: -sr \"[HKEY\\Path]:type=value\"");
            Console.WriteLine("                                Example: -sr \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Example Vendor\\Balance2N pg\\Client\\AppServerName:string=appserver.example\"");
            Console.WriteLine("");
            Console.WriteLine("  -sc, --set-cfg             Update a key-value pair in appSettings or endpoint addresses");
            Console.WriteLine("                             Format for appSettings: -sc \"key=value\"");
            Console.WriteLine("                             Format for endpoints:   -sc \"endpoint.EndpointName.address=value\"");
            Console.WriteLine("                                Example #1: -sc \"endpoint.WcfDataPortal.address=net.tcp://appserver.example:9910/server/WcfPortal\"");
            Console.WriteLine("                                Example #2: -sc \"endpoint.B2WcfQueries.address=net.tcp://appserver.example:9911/server/WcfPortal\"");
        }

        private static void ShowVersion()
        {
            Console.WriteLine("[ Version of client app B2N ]");

            string clientVersion = GetClientVersion();

            // Вывод результата
            Console.WriteLine("  {0,-15}: {1}", "Balance-2N.exe", clientVersion);
        }


        /// <summary>
        /// Reads FileVersion from the executable's version resource in the current directory and
        /// returns an empty string when the file is missing or unreadable. An empty string splits
        /// into one part, so VersionComparer then returns -2.
        /// </summary>
        private static string GetClientVersion()
        {
            string currentDirectory = Directory.GetCurrentDirectory();
            string filePath = Path.Combine(currentDirectory, "Balance-2N.exe");

            if (File.Exists(filePath))
            {
                try
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(filePath);
                    return versionInfo.FileVersion;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error extracting client version: " + ex.Message);
                }
            }
            else
            {
                Console.WriteLine("File Balance-2N.exe not found in the directory.");
            }

            return string.Empty;
        }

        private static void ShowConfiguration()
        {
            // Relative name, resolved against the current directory.
            string configPath = "Balance-2N.exe.config";
            XDocument doc;
            try
            {
                doc = XDocument.Load(configPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + ex.Message);
                return;
            }

            // Получаем настройки из <appSettings>
            var appSettings = doc.Descendants("appSettings")
                .Descendants("add")
                .Where(x => x.Attribute("key") != null && x.Attribute("value") != null)
                .Select(x => new KeyValuePair<string, string>(
                    x.Attribute("key").Value,
                    x.Attribute("value").Value));

            // Выводим настройки <appSettings>
            Console.WriteLine("[ App settings ]");
            // The query is lazy and runs here. Because both levels use Descendants, add elements
            // are collected from every appSettings section in the file, and entries lacking key or
            // value are skipped.
            foreach (var setting in appSettings)
            {
                Console.WriteLine($"  {setting.Key,-15}: {setting.Value}");
            }

            // Получаем настройки из <system.serviceModel> с атрибутами name и address
            var serviceModelSettings = doc.Descendants("endpoint")
                .Select(x => new
                {
                    Name = x.Attribute("name") != null ? x.Attribute("name").Value : "No name attribute",
                    Address = x.Attribute("address") != null ? x.Attribute("address").Value : "No address attribute"
                });

            // Выводим настройки из <system.serviceModel> с атрибутами name и address
            Console.WriteLine("\n[ Service endpoints ]");
            // Every endpoint element anywhere in the file is listed, client and service sections
            // alike, with placeholder text when name or address is absent.
            foreach (var setting in serviceModelSettings)
            {
                Console.WriteLine($"  {setting.Name,-15}: {setting.Address}");
            }
        }

        private static void ShowLog()
        {
            try
            {
                // The program keeps its logging settings (section nlog) in its exe config in this folder.
                string configPath = "Balance-2N.exe.config";
                if (!File.Exists(configPath))
                {
                    Console.WriteLine("File Balance-2N.exe.config not found.");
                    return;
                }

                XDocument doc = XDocument.Load(configPath);

                // Определим Namespace
                XNamespace nlogNs = "http://www.nlog-project.org/schemas/NLog.xsd";

                // Ищем нужный target
                var target = doc.Descendants(nlogNs + "target")
                    .FirstOrDefault(e => (string)e.Attribute("name") == "logfile");

                // Null when no element in the NLog schema namespace has a name of exactly
                // "logfile"; the match is case-sensitive and only the first such target counts.
                if (target == null)
                {
                    Console.WriteLine("Element <target> с name=\"logfile\" not found.");
                    return;
                }

                var fileNameAttr = target.Attribute("fileName");
                if (fileNameAttr == null)
                {
                    Console.WriteLine("Attribute fileName not found.");
                    return;
                }

                string logPathPattern = fileNameAttr.Value;
                Console.WriteLine("[ Path to log from config ]");
                Console.WriteLine(logPathPattern);
                Console.WriteLine();

                // Преобразуем путь так, как если бы вместо `${specialfolder:folder=ApplicationData}` стоял реальный путь.
                // Условно примем, что ApplicationData ~ "C:\Users\username\AppData\Roaming" или "C:\WINDOWS\system32\config\systemprofile\AppData\Roaming" если программа запущена как служба.
                string appData = GetAppDataPath();

                // Only this one layout token is replaced, and '/' becomes the platform separator.
                // "${specialfolder:folder=ApplicationData}/App/logs/client.log" becomes the
                // roaming AppData path plus \App\logs\client.log on Windows. Any other ${...}
                // renderer stays in the path literally, and the existence check below then fails.
                string realPath = logPathPattern
                    .Replace("${specialfolder:folder=ApplicationData}", appData)
                    .Replace('/', Path.DirectorySeparatorChar);

                Console.WriteLine("[ Real path to log file ]");
                Console.WriteLine(realPath);
                Console.WriteLine();

                if (File.Exists(realPath))
                {
                    // Открываем и читаем файл
                    // NLog writes the file in the system's default encoding (Windows-1251 on a Russian Windows).
                    using (var sr = new StreamReader(realPath, Encoding.Default))
                    {
                        // The whole file is read into memory and printed at once.
                        string logContent = sr.ReadToEnd();
                        Console.WriteLine("[ Log file content ]");
                        Console.WriteLine(logContent);
                    }
                }
                else
                {
                    Console.WriteLine("Log file not found.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + ex.Message);
            }
        }

        private static string GetAppDataPath()
        {
            // Returns the roaming AppData folder of the account running this tool.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        public class VersionComparer
        {
            // Сравнивает версии вида "a.b.c.d": 1 - первая выше, -1 - вторая выше, 0 - равны, -2 - неверный формат
            public static int Compare(string ver1, string ver2)
            {
                string[] parts1 = ver1.Split('.');
                string[] parts2 = ver2.Split('.');

                if (parts1.Length != 4 || parts2.Length != 4)
                {
                    return -2;
                }

                // int.Parse throws on an empty or non-numeric part, as in "5.2.0.rc", so callers
                // get an exception rather than -2.
                int[] numbers1 = parts1.Select(s => int.Parse(s)).ToArray();
                int[] numbers2 = parts2.Select(s => int.Parse(s)).ToArray();

                for (int i = 0; i < 4; i++)
                {
                    if (numbers1[i] > numbers2[i]) return 1;
                    if (numbers1[i] < numbers2[i]) return -1;
                }

                return 0;
            }
        }

    }
}
