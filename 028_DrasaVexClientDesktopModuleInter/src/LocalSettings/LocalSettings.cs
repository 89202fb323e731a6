/*
 * Keeps per-user client settings in one XML configuration file under the current Windows user's
 * roaming application-data folder, and exposes each setting as a typed property on a single shared
 * instance. A static constructor opens the file once into a static Configuration object. Every
 * getter reads its key's text through GetValue, parses it and falls back to a fixed default when
 * the key is missing, empty or unparsable. Every setter formats the value as text and hands it to
 * SetValue, which updates the in-memory settings and saves the whole file at once. A separate
 * custom section holds "favorite" name/value pairs, read and written through GetFavoriteValue and
 * SetFavoriteValue.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NLog;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.Enum;
using System.Drawing;

namespace DrasaVex.Client.Desktop.Module.Interface.LocalSettings
{
    /// <summary>
    /// Holds no setting values of its own. Every property maps to one appSettings key and goes to
    /// the shared static Configuration on each access, so two callers always see the same values.
    /// Getters never cache, so a value written through one property is visible at once to any other
    /// reader of that key.
    /// </summary>
    public class LocalSettings
    {
        /// <summary>
        /// Instance logger used by some getters. Others call LogManager.GetCurrentClassLogger
        /// inline, which resolves to the same class logger, so all messages from this class share
        /// one logger name.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Key name for the extended-search flag, shared by that property's getter and setter so
        /// they cannot drift apart.
        /// </summary>
        private const string modeES = "modeExtraSearch";
        /// <summary>
        /// Key name for the default Excel import path, used by both accessors of
        /// DefaultImportExcelPath.
        /// </summary>
        private const string cDefImportExcelPath = "DefaultImportExcelPath";

        /// <summary>
        /// The single in-memory view of the settings file. It is loaded once by the static
        /// constructor and mutated by SetValue and SetFavoriteValue, each of which saves it back to
        /// disk. Reads do not reload the file.
        /// </summary>
        private static readonly Configuration Configuration;

        /// <summary>
        /// Runs once, before the first use of Instance or of any static helper. Because every
        /// property depends on Configuration, nothing in this class works until this constructor
        /// has completed.
        /// </summary>
        static LocalSettings()
        {
            // ApplicationData is the roaming per-user profile folder, so each Windows user gets a
            // separate settings file. Path.Combine appends the fixed relative subpath and file
            // name to it.
            var fileName = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"WELLAREN INFORM\Balance2npg\Client\B2n.config"
                );

            // Mapping ExeConfigFilename makes ConfigurationManager treat the custom file as an
            // executable's configuration. ConfigurationUserLevel.None means no user-level files
            // are merged in, so only this one file is read and saved. If the file does not exist
            // yet, the settings start out empty and every getter returns its default until a
            // setter saves.
            var configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = fileName };
            Configuration = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// A private constructor forces all callers through Instance.
        /// </summary>
        private LocalSettings()
        { }

        /// <summary>
        /// Backing field for the lazily created shared instance.
        /// </summary>
        private static LocalSettings _instance;
        public static LocalSettings Instance
        {
            get
            {
                // The instance is created on the first read and returned unchanged on every later
                // read.
                return _instance ?? (_instance = new LocalSettings());
            }
        }

        public LoginMode LoginModeValue
        {
            get
            {
                // The enum is stored as its numeric value in decimal text. Non-numeric text makes
                // Convert.ToInt32 throw; that exception is logged and the getter falls through to
                // Classic. A number with no matching enum member is cast as is, without a check.
                try
                {
                    var val = GetValue("LoginMode");
                    if (!string.IsNullOrEmpty(val)) return (LoginMode)Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя LoginMode.");
                }
                return LoginMode.Classic;
            }
            // Writes the enum's underlying integer, which the getter casts back, so a value
            // round-trips.
            set { SetValue("LoginMode", Convert.ToString((int)value)); }
        }
        public string UserName
        {
            get
            {
                // A missing key (GetValue returns null) and an empty entry both give string.Empty.
                try
                {
                    var val = GetValue("UserName");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя UserName.");
                }
                return string.Empty;
            }
            set { SetValue("UserName", value); }
        }

        public string NavigatorFilter
        {
            get
            {
                // The filter is a string of flag characters, read by position; see ShowLast4Years.
                try
                {
                    var val = GetValue("NavigatorFilter");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке получить фильтр для навигатора.");
                }
                // The default applies when the key is missing, empty or unreadable.
                return "100001";
            }
            set { SetValue("NavigatorFilter", value); }
        }

        //Признак выбора фильтра для отображения последних 4 лет для навигатора
        public bool ShowLast4Years
        {
            // Reads NavigatorFilter afresh on each call and tests the fourth character, at index
            // 3. With the default "100001" the characters are '1','0','0','0','0','1', so index 3
            // is '0' and the result is false.
            get { return NavigatorFilter[3] == '1'; }
        }

        public string SetupDirectory
        {
            get
            {
                try
                {
                    // An empty result means no setup directory has been configured.
                    var val = GetValue("SetupDirectory");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке получить директорию для поиска обновлений.");
                }
                return "";
            }
            set { SetValue("SetupDirectory", value); }
        }

        //Добавлен признак:использования расширенного поиска по опр. логическим условиям
        public bool modeExtraSearch
        {
            get
            {
                try
                {
                    // Only the exact text "1" counts as true. "0", "true", a missing key and an
                    // empty entry all give false.
                    var val = GetValue(modeES);
                    return !string.IsNullOrEmpty(val) && "1".Equals(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, string.Format("Ошибка при попытке получить значение конфигурационного параметра \"{0}\" ", modeExtraSearch));
                }
                return false;
            }
            set
            {
                // Stores "1" or "0", the only forms the getter tests against, so the value
                // round-trips.
                if (value)
                {
                    SetValue(modeES, "1");
                }
                else
                {
                    SetValue(modeES, "0");
                }
            }
        }

        public UpdateMode UpdateModeVal
        {
            get
            {
                try
                {
                    // Stored as the enum's integer. Missing, empty or unparsable text falls back
                    // to WebUpd.
                    var val = GetValue("UpdateMode");
                    if (!string.IsNullOrEmpty(val)) return (UpdateMode)Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке получить директорию для поиска обновлений.");
                }
                return UpdateMode.WebUpd;
            }
            set { SetValue("UpdateMode", Convert.ToString((int)value)); }
        }

        public List<string> SelectNdsPart
        {
            get
            {
                try
                {
                    // The list is kept as one ';'-separated string: "1;3;7" reads back as
                    // ["1","3","7"]. Items must not contain ';', or they come back split into
                    // several entries.
                    var val = GetValue("SelectNdsPart");
                    if (!string.IsNullOrEmpty(val)) return val.Split(';').ToList();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при попытке получить список выбранных разделов BD для проверки по НДС");
                }
                return new List<string>();
            }
            // String.Join of an empty list stores "", which the getter turns back into a new empty
            // list, so an empty selection round-trips.
            set { SetValue("SelectNdsPart", String.Join(";", value)); }
        }

        public List<string> SelectInoPart
        {
            get
            {
                try
                {
                    // Same ';'-separated format as SelectNdsPart, stored under its own key.
                    var val = GetValue("SelectInoPart");
                    if (!string.IsNullOrEmpty(val)) return val.Split(';').ToList();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при попытке получить список выбранных разделов BD для проверки по расчётам с иностранцами");
                }
                return new List<string>();
            }
            set { SetValue("SelectInoPart", String.Join(";", value)); }
        }

        public List<string> SelectProfitPart
        {
            get
            {
                try
                {
                    // Same ';'-separated format as SelectNdsPart, stored under its own key.
                    var val = GetValue("SelectProfitPart");
                    if (!string.IsNullOrEmpty(val)) return val.Split(';').ToList();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при попытке получить список выбранных разделов BD для проверки по прибыли");
                }
                return new List<string>();
            }
            set { SetValue("SelectProfitPart", String.Join(";", value)); }
        }

        public List<string> SelectPartPfr
        {
            get
            {
                try
                {
                    // The key spelling "SelectPartPFR" differs from the property name, and the
                    // getter and setter must keep using that exact key.
                    var val = GetValue("SelectPartPFR");
                    if (!string.IsNullOrEmpty(val)) return val.Split(';').ToList();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при попытке получить список выбранных разделов для проверки ПФР");
                }
                return new List<string>();
            }
            set { SetValue("SelectPartPFR", String.Join(";", value)); }
        }

        public bool IsCheckkUniqueVerBd
        {
            get
            {
                try
                {
                    // Only the exact text "1" is true. A missing key gives GetValue null, which is
                    // not equal to "1", so the result is false.
                    return GetValue("isCheckkUniqueVerBD") == "1";
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Ошибка при попытке получить признак выбора проверки уникальности номера в больших данных");
                }
                return false;
            }
            set
            {
                // Writes "1" or "0", matching the getter's test.
                SetValue("isCheckkUniqueVerBD", value ? "1" : "0");
            }
        }

        public int NavigatorTreeWidth
        {
            get
            {
                try
                {
                    var val = GetValue("NavigatorTreeWidth");
                    // The width is in whole numbers. Text such as "abc" makes Convert.ToInt32
                    // throw; that is logged and 350 is returned.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке применить настройку пользователя NavigatorTreeWidth ");
                }
                return 350;
            }
            set { SetValue("NavigatorTreeWidth", value.ToString()); }
        }

        public FormWindowState NavigatorWindowState
        {
            get
            {
                try
                {
                    var val = GetValue("NavigatorWindowState");
                    // Stored as the FormWindowState integer: Normal is 0, Minimized is 1,
                    // Maximized is 2. For example, a saved "2" restores Maximized.
                    if (!string.IsNullOrEmpty(val)) return (FormWindowState)Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке применить настройку пользователя NavigatorWindowState ");
                }
                return FormWindowState.Normal;
            }
            set { SetValue("NavigatorWindowState", ((int)value).ToString()); }
        }

        public int NavigatorReportSlotNameWidth
        {
            get
            {
                try
                {
                    var val = GetValue("NavigatorReportSlotNameWidth");
                    // Unlike most getters here, this one treats whitespace-only text as missing. "
                    // " therefore returns 400 without an exception being logged.
                    if (!string.IsNullOrWhiteSpace(val)) return int.Parse(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке применить настройку пользователя NavigatorReportSlotNameWidth.");
                }
                return 400;
            }
            set { SetValue("NavigatorReportSlotNameWidth", value.ToString()); }
        }

        public FormWindowState MainFormWindowState
        {
            get
            {
                try
                {
                    var val = GetValue("MainFormWindowState");
                    // Same integer encoding as NavigatorWindowState, but under its own key for the
                    // main form.
                    if (!string.IsNullOrEmpty(val)) return (FormWindowState)Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при попытке применить настройку пользователя MainFormWindowState ");
                }
                return FormWindowState.Normal;
            }
            set { SetValue("MainFormWindowState", ((int)value).ToString()); }
        }


        public string FatcaContainerDir
        {
            get
            {
                try
                {
                    // A plain directory path stored verbatim; string.Empty means not set.
                    var val = GetValue("FatcaContainerDir");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при чтении настройки FatcaContainerDir ");
                }
                return string.Empty;
            }
            set { SetValue("FatcaContainerDir", value); }
        }

        public string FatcaNotifyOutputDir
        {
            get
            {
                try
                {
                    // A plain directory path stored verbatim; string.Empty means not set.
                    var val = GetValue("FatcaNotifyOutputDir");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при чтении настройки FatcaNotifyOutputDir ");
                }
                return string.Empty;
            }
            set { SetValue("FatcaNotifyOutputDir", value); }
        }

        public string FatcaSenderCertSerial
        {
            get
            {
                try
                {
                    // The certificate serial is kept as opaque text and never parsed.
                    var val = GetValue("FatcaSenderCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при чтении настройки FatcaSenderCertSerial");
                }
                return string.Empty;
            }
            set { SetValue("FatcaSenderCertSerial", value); }
        }

        public string FatcaReceiverCertSerial
        {
            get
            {
                try
                {
                    // The certificate serial is kept as opaque text and never parsed.
                    var val = GetValue("FatcaReceiverCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, @"Ошибка при чтении настройки FatcaReceiverCertSerial");
                }
                return string.Empty;
            }
            set { SetValue("FatcaReceiverCertSerial", value); }
        }

        public int DocumentDataTurnMode
        {
            get
            {
                try
                {
                    var val = GetValue("DocumentDataTurnMode");
                    // A missing or empty entry gives 0, as does unparsable text after it is
                    // logged.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя DocumentDataTurnMode.");
                }
                return 0;
            }
            set { SetValue("DocumentDataTurnMode", value.ToString()); }
        }

        public bool ShowThousandsSeparator
        {
            get
            {
                try
                {
                    var val = GetValue("ShowThousandsSeparator");
                    // Setters write bool.ToString(), giving "True" or "False". Convert.ToBoolean
                    // parses either spelling regardless of case, and any other text throws and is
                    // logged. The default is true.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ShowThousandsSeparator.");
                }
                return true;
            }
            set { SetValue("ShowThousandsSeparator", value.ToString()); }
        }

        public bool TabMultiLine
        {
            get
            {
                try
                {
                    var val = GetValue("TabMultiLine");
                    // Same boolean encoding as ShowThousandsSeparator, with a default of false.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя TabMultiLine.");
                }
                return false;
            }
            set { SetValue("TabMultiLine", value.ToString()); }
        }

        public string ApplicationSkinName
        {
            get
            {
                try
                {
                    var val = GetValue("ApplicationSkinName");
                    // The fixed skin name returned here applies whenever no skin has been saved.
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ApplicationSkinName.");
                }
                return "B2Next";
            }
            set { SetValue("ApplicationSkinName", value); }
        }

        public bool ShowWarningDoublingSameFormDoc
        {
            get
            {
                try
                {
                    // A getter with a side effect: when the key is missing or empty, the first
                    // read writes "True" to the file (which saves it) and returns true. Later
                    // reads then find the stored value. Text that is not a boolean ends up in the
                    // catch and returns false, not the default true.
                    var val = GetValue("ShowWarningDoublingSameFormDoc");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ShowWarningDoublingSameFormDoc", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ShowWarningDoublingSameFormDoc.");
                }
                return false;
            }
            set { SetValue("ShowWarningDoublingSameFormDoc", value.ToString()); }
        }

        public int PrintWarningDocumentNotCompleted
        {
            get
            {
                try
                {
                    var val = GetValue("PrintWarningDocumentNotCompleted");
                    if (string.IsNullOrEmpty(val))
                    {
                        // Same write-back-on-first-read pattern, seeding "0". Non-numeric text is
                        // logged and yields 0.
                        SetValue("PrintWarningDocumentNotCompleted", 0.ToString());
                        return 0;
                    }
                    return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя PrintWarningDocumentNotCompleted.");
                }
                return 0;
            }
            set { SetValue("PrintWarningDocumentNotCompleted", value.ToString()); }
        }

        public bool AddressStrongKladr
        {
            get
            {
                try
                {
                    // Seeds "True" into the file on the first read when the key is missing or
                    // empty. Unparsable text returns false.
                    var val = GetValue("AddressStrongKladr");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("AddressStrongKladr", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя AddressStrongKladr.");
                }
                return false;
            }
            set { SetValue("AddressStrongKladr", value.ToString()); }
        }

        public bool AddressAutoZip
        {
            get
            {
                try
                {
                    // Seeds "True" into the file on the first read when the key is missing or
                    // empty. Unparsable text returns false.
                    var val = GetValue("AddressAutoZip");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("AddressAutoZip", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя AddressAutoZip.");
                }
                return false;
            }
            set { SetValue("AddressAutoZip", value.ToString()); }
        }

        public bool ShowFullValidateLogs
        {
            get
            {
                try
                {
                    // Seeds "True" into the file on the first read when the key is missing or
                    // empty. Unparsable text returns false.
                    var val = GetValue("ShowFullValidateLogs");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ShowFullValidateLogs", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ShowFullValidateLogs.");
                }
                return false;
            }
            set { SetValue("ShowFullValidateLogs", value.ToString()); }
        }

        public bool FillDataHorizontal
        {
            get
            {
                try
                {
                    // Seeds "True" into the file on the first read when the key is missing or
                    // empty. Unparsable text returns false.
                    var val = GetValue("FillDataHorizontal");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("FillDataHorizontal", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя FillDataHorizontal.");
                }
                return false;
            }
            set { SetValue("FillDataHorizontal", value.ToString()); }
        }

        public bool FillDataIncludeCalculate
        {
            get
            {
                try
                {
                    // Seeds "True" into the file on the first read when the key is missing or
                    // empty. Unparsable text returns false.
                    var val = GetValue("FillDataIncludeCalculate");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("FillDataIncludeCalculate", true.ToString());
                        return true;
                    }
                    return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя FillDataIncludeCalculate.");
                }
                return false;
            }
            set { SetValue("FillDataIncludeCalculate", value.ToString()); }
        }

        #region Поля для конвертера XML в таблицы Excel

        public string CurrentCodeLic
        {
            get
            {
                try
                {
                    // When the key is missing, GetValue gives null; the getter writes an empty
                    // entry and returns that null. Every later read finds "" and returns it.
                    // Exceptions are swallowed without logging and give "".
                    var val = GetValue("CurrentCodeLic");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("CurrentCodeLic", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("CurrentCodeLic", value); }
        }

        public string ConverterExcelXmlFileIn
        {
            get
            {
                try
                {
                    // Same pattern as CurrentCodeLic: the first read of a missing key stores ""
                    // and returns null, and later reads return "".
                    var val = GetValue("ConverterExcelXmlFileIn");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterExcelXmlFileIn", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterExcelXmlFileIn", value); }
        }

        public bool ConverterExcelXmlClearFolder
        {
            get
            {
                try
                {
                    // Convert.ToBoolean on a null string returns false, so a missing key reads as
                    // false. Only text that is not a boolean reaches the catch, which writes
                    // "true" and returns true.
                    return Convert.ToBoolean(GetValue("ConverterExcelXmlClearFolder"));
                }
                catch (Exception)
                {
                    SetValue("ConverterExcelXmlClearFolder", "true");
                    return true;
                }
            }
            set { SetValue("ConverterExcelXmlClearFolder", value.ToString()); }
        }

        public string ConverterExcelXmlDirIn
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern as CurrentCodeLic.
                    var val = GetValue("ConverterExcelXmlDirIn");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterExcelXmlDirIn", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterExcelXmlDirIn", value); }
        }

        public string ConverterExcelXmlDirOut
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern as CurrentCodeLic.
                    var val = GetValue("ConverterExcelXmlDirOut");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterExcelXmlDirOut", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterExcelXmlDirOut", value); }
        }

        public string ConverterExcelXmlDirOutProt
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern as CurrentCodeLic.
                    var val = GetValue("ConverterExcelXmlDirOutProt");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterExcelXmlDirOutProt", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterExcelXmlDirOutProt", value); }
        }

        public string ConverterXmlFirstTwoSheetDirIn
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern as CurrentCodeLic.
                    var val = GetValue("ConverterXmlFirstTwoSheetDirIn");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterXmlFirstTwoSheetDirIn", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterXmlFirstTwoSheetDirIn", value); }
        }

        public string ConverterLastMakeExcel
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern as CurrentCodeLic.
                    var val = GetValue("ConverterLastMakeExcel");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("ConverterLastMakeExcel", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("ConverterLastMakeExcel", value); }
        }

        #endregion

        #region Поля для генератора документов

        public string GroupCreateFolder
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern: the first read of a missing key stores ""
                    // and returns null, and later reads return "".
                    var val = GetValue("GroupCreateFolder");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("GroupCreateFolder", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("GroupCreateFolder", value); }
        }

        public string GroupCreateXMLFiles
        {
            get
            {
                try
                {
                    // Same first-read seeding pattern; the value is kept as one opaque string.
                    var val = GetValue("GroupCreateXMLFiles");
                    if (string.IsNullOrEmpty(val))
                    {
                        SetValue("GroupCreateXMLFiles", "");
                        return val;
                    }
                    return val;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { SetValue("GroupCreateXMLFiles", value); }
        }

        public bool GroupCreateXMLFilesCheck
        {
            get
            {
                try
                {
                    // A missing key reads as false through Convert.ToBoolean(null). Unparsable
                    // text also gives false, silently and without rewriting the entry.
                    return Convert.ToBoolean(GetValue("GroupCreateXMLFilesCheck"));
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set { SetValue("GroupCreateXMLFilesCheck", value.ToString()); }
        }
        #endregion

        public string ElnInsurerCertSerial
        {
            get
            {
                try
                {
                    // GetValue already catches its own errors, so this empty catch only covers
                    // unexpected failures, which are dropped without logging.
                    var val = GetValue("ElnInsurerCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("ElnInsurerCertSerial", value); }
        }

        public string ElnHeadCertSerial
        {
            get
            {
                try
                {
                    // The certificate serial is opaque text; string.Empty means not set.
                    var val = GetValue("ElnHeadCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("ElnHeadCertSerial", value); }
        }

        public string ElnChiefAccountantCertSerial
        {
            get
            {
                try
                {
                    // The certificate serial is opaque text; string.Empty means not set.
                    var val = GetValue("ElnChiefAccountantCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("ElnChiefAccountantCertSerial", value); }
        }

        public string ElnReceiverCertSerial
        {
            get
            {
                try
                {
                    // The certificate serial is opaque text; string.Empty means not set.
                    var val = GetValue("ElnReceiverCertSerial");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("ElnReceiverCertSerial", value); }
        }

        public string FssSenderCert
        {
            get
            {
                try
                {
                    // The stored key "Fss_Sender_Cert" uses underscores and differs from the
                    // property name.
                    var val = GetValue("Fss_Sender_Cert");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("Fss_Sender_Cert", value); }
        }

        public string FssReceiverCert
        {
            get
            {
                try
                {
                    // The stored key "Fss_Receiver_Cert" uses underscores and differs from the
                    // property name.
                    var val = GetValue("Fss_Receiver_Cert");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("Fss_Receiver_Cert", value); }
        }

        public string OkvedSenderCert
        {
            get
            {
                try
                {
                    // The stored key "Okved_Sender_Cert" uses underscores and differs from the
                    // property name.
                    var val = GetValue("Okved_Sender_Cert");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("Okved_Sender_Cert", value); }
        }

        public string OkvedReceiverCert
        {
            get
            {
                try
                {
                    // The stored key "Okved_Receiver_Cert" uses underscores and differs from the
                    // property name.
                    var val = GetValue("Okved_Receiver_Cert");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("Okved_Receiver_Cert", value); }
        }

        /// <summary>
        /// путь до последнего шаблона для экспорта звырки в excel
        /// </summary>
        public string ExportExcelTemplatePath
        {
            get
            {
                try
                {
                    // The path is returned as stored; it is not checked for existence.
                    var val = GetValue("ExportExcelTemplatePath");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("ExportExcelTemplatePath", value); }
        }

        /// <summary>Folder of the 2-NDFL files loaded into the agent database.</summary>
        public string DatLoadFromDirPath
        {
            // There is no try block here because GetValue already traps its own exceptions and
            // returns null; the ?? turns that null into string.Empty.
            get { return GetValue("DatLoadFromDirPath") ?? string.Empty; }
            set { SetValue("DatLoadFromDirPath", value); }
        }

        /// <summary>
        /// дата последнего предупреждения об ошибке в разрешениях
        /// </summary>
        public string LastPermWarningDate
        {
            get
            {
                try
                {
                    // The date is kept and returned as raw text. Any parsing or formatting is left
                    // to the caller.
                    var val = GetValue("LastPermWarningDate");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("LastPermWarningDate", value); }
        }

        public bool PossibleChangeDocStateFromSendToWork
        {
            get
            {
                try
                {
                    // A missing key gives false through Convert.ToBoolean(null). Unparsable text
                    // is caught and also gives false, without logging.
                    return Convert.ToBoolean(GetValue("PossibleChangeDocStateFromSendToWork"));
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set { SetValue("PossibleChangeDocStateFromSendToWork", value.ToString()); }
        }

        /// <summary>
        /// Последний путь для использования в рабочем пространстве
        /// </summary>
        public string LastWorkflowPath
        {
            get
            {
                try
                {
                    // Kept verbatim; string.Empty means no previous path.
                    var val = GetValue("LastWorkflowPath");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("LastWorkflowPath", value); }
        }

        /// <summary>
        /// Последний файл для использования в рабочем пространстве
        /// </summary>
        public string LastWorkflowFiles
        {
            get
            {
                try
                {
                    // Kept as one opaque string, with no splitting into separate files.
                    var val = GetValue("LastWorkflowFiles");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("LastWorkflowFiles", value); }
        }

        /// <summary>
        /// Последний путь для импорта из шаблона B2W.csv
        /// </summary>
        public string LastB2WDocImport
        {
            get
            {
                try
                {
                    // Kept verbatim; string.Empty means no previous import path.
                    var val = GetValue("LastB2WDocImport");
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch { /* Пусто */ }
                return string.Empty;
            }
            set { SetValue("LastB2WDocImport", value); }
        }

        public bool MinRowHeight
        {
            get
            {
                try
                {
                    // "True" or "False" as written by the setter; missing, empty or bad text gives
                    // false.
                    var val = GetValue("MinRowHeight");
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя MinRowHeight.");
                }
                return false;
            }
            set { SetValue("MinRowHeight", value.ToString()); }
        }

        public bool ShowClosedBranches
        {
            get
            {
                try
                {
                    // "True" or "False" as written by the setter; missing, empty or bad text gives
                    // false.
                    var val = GetValue("ShowClosedBranches");
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ShowClosedBranches.");
                }
                return false;
            }
            set { SetValue("ShowClosedBranches", value.ToString()); }
        }

        /// <summary>
        /// Последний год расчетного периода занесенный в поток отчета
        /// </summary>
        public int ReportStreamLastYear
        {
            get
            {
                try
                {
                    // Year and month are stored under separate keys and written independently; a
                    // caller that needs both must set both.
                    var val = GetValue("ReportStreamLastYear");
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ReportStreamLastYear.");
                }
                return 0;
            }
            set { SetValue("ReportStreamLastYear", value.ToString()); }
        }

        /// <summary>
        /// Последний месяц расчетного периода занесенный в поток отчета
        /// </summary>
        public int ReportStreamLastMonth
        {
            get
            {
                try
                {
                    // Missing, empty or unparsable text gives 0.
                    var val = GetValue("ReportStreamLastMonth");
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ReportStreamLastMonth.");
                }
                return 0;
            }
            set { SetValue("ReportStreamLastMonth", value.ToString()); }
        }

        /// <summary>
        /// Максимальный кол-во НП на основную вкладку CRS АРМ BigData
        /// </summary>
        public int MaxSizeCrsBigData
        {
            get
            {
                try
                {
                    var val = GetValue("MaxSizeCrsBigData");
                    // The two fallbacks differ: a missing or empty entry gives 50, while
                    // non-numeric text throws, is logged and gives 0.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                    else return 50;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя MaxSizeCrsBigData.");
                }
                return 0;
            }
            set { SetValue("MaxSizeCrsBigData", value.ToString()); }
        }

        /// <summary>
        /// Считать свойства филиала при создании файлов обмена
        /// </summary>
        public bool ImpBranchPropCalculate
        {
            get
            {
                try
                {
                    // Missing, empty or unparsable text gives false.
                    var val = GetValue("ImpBranchPropCalculate");
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ImpBranchPropCalculate.");
                }
                return false;
            }
            set { SetValue("ImpBranchPropCalculate", value.ToString()); }
        }

        #region Оповещение по FATCA документам
        public List<string> GroupNoticeFatcaDoc
        {
            get
            {
                try
                {
                    // Items are joined with '·': "a·b" reads back as ["a","b"]. A missing or empty
                    // entry returns null rather than an empty list, so callers must check for
                    // null.
                    var val = GetValue("GroupNoticeFatcaDoc");
                    if (!string.IsNullOrEmpty(val)) return val.Split('·').ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeFatcaDoc.");
                }
                return null;
            }
            set
            {
                // Both null and an empty list store "", and both read back as null.
                if (value == null) SetValue("GroupNoticeFatcaDoc", "");
                else SetValue("GroupNoticeFatcaDoc", string.Join("·", value));
            }
        }

        public List<string[]> GroupNoticeFatcaDocLics
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeFatcaDocLics");
                    // A two-level list: '`' separates the rows and '·' separates the fields within
                    // a row. For example, [["a","b"],["c"]] is stored as "a·b`c" and read back
                    // into the same shape. Fields must contain neither separator.
                    if (!string.IsNullOrEmpty(val)) return val.Split('`').ToList().Select(s => s.Split('·')).ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeFatcaDocList.");
                }
                return null;
            }
            set
            {
                // Mirrors the getter: each row is joined with '·', then the rows are joined with
                // '`'. Null stores "".
                if (value == null) SetValue("GroupNoticeFatcaDocLics", "");
                else SetValue("GroupNoticeFatcaDocLics", String.Join("`", value.Select(v => String.Join("·", v))));
            }
        }
        public List<string[]> GroupNoticeFatcaDocContacts
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeFatcaDocContacts");
                    // Same two-level '`' and '·' encoding as GroupNoticeFatcaDocLics.
                    if (!string.IsNullOrEmpty(val)) return val.Split('`').ToList().Select(s => s.Split('·')).ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeFatcaDocContacts.");
                }
                return null;
            }
            set
            {
                if (value == null) SetValue("GroupNoticeFatcaDocContacts", "");
                else SetValue("GroupNoticeFatcaDocContacts", String.Join("`", value.Select(v => String.Join("·", v))));
            }
        }

        #endregion

        #region Оповещение по новым плательщикам

        public short OnlyExistsAnalog
        {
            get
            {
                try
                {
                    var val = GetValue("OnlyExistsAnalog");
                    // Stored as a short. A value outside its range, such as "40000", makes
                    // Convert.ToInt16 throw; that is logged and 0 is returned.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt16(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя OnlyExistsAnalog.");
                }
                return 0;
            }
            set { SetValue("OnlyExistsAnalog", value.ToString()); }
        }

        public short AnalogType
        {
            get
            {
                try
                {
                    var val = GetValue("AnalogType");
                    // Same short encoding and fallback to 0 as OnlyExistsAnalog.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt16(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя AnalogType.");
                }
                return 0;
            }
            set { SetValue("AnalogType", value.ToString()); }
        }

        public string SortTp
        {
            get
            {
                try
                {
                    // Holds two comma-separated names, returned raw for the caller to split. A
                    // missing or empty entry is replaced by the default pair, and the same pair is
                    // returned on an exception.
                    var val = GetValue("SortTp");
                    if (string.IsNullOrEmpty(val))
                        val = "biSortByNameTp,biSortByAscTp";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя SortTp.");
                }
                return "biSortByNameTp,biSortByAscTp";
            }
            set { SetValue("SortTp", value.ToString()); }
        }

        public string SortOp
        {
            get
            {
                try
                {
                    // Same comma-separated pair format as SortTp, with its own default pair.
                    var val = GetValue("SortOp");
                    if (string.IsNullOrEmpty(val))
                        val = "biSortByNameBr,biSortByAscBr";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя SortOp.");
                }
                return "biSortByNameBr,biSortByAscBr";
            }
            set { SetValue("SortOp", value.ToString()); }
        }

        public string SortRs
        {
            get
            {
                try
                {
                    // Same comma-separated pair format as SortTp, with its own default pair.
                    var val = GetValue("SortRs");
                    if (string.IsNullOrEmpty(val))
                        val = "biSortByNameRs,biSortByAscRs";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя SortRs.");
                }
                return "biSortByNameRs,biSortByAscRs";
            }
            set { SetValue("SortRs", value.ToString()); }
        }


        public bool SourceMasterB2W
        {
            get
            {
                try
                {
                    // Missing, empty or unparsable text gives true.
                    var val = GetValue("SourceMasterB2W");
                    if (!string.IsNullOrEmpty(val))
                        return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя SourceMasterB2W.");
                }
                return true;
            }
            set { SetValue("SourceMasterB2W", value.ToString()); }
        }

        public string PathMasterB2W
        {
            get
            {
                try
                {
                    // A missing entry is normalised to "", so the result is never null.
                    var val = GetValue("PathMasterB2W");
                    if (string.IsNullOrEmpty(val))
                        val = "";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя PathMasterB2W.");
                }
                return "";
            }
            set { SetValue("PathMasterB2W", value.ToString()); }
        }

        public List<string> GroupNoticeNewPayer
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeNewPayer");
                    // '·'-separated items, with null (not an empty list) when unset, as in
                    // GroupNoticeFatcaDoc.
                    if (!string.IsNullOrEmpty(val)) return val.Split('·').ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeNewPayer.");
                }
                return null;
            }
            set
            {
                if (value == null) SetValue("GroupNoticeNewPayer", "");
                else SetValue("GroupNoticeNewPayer", string.Join("·", value));
            }
        }

        public List<string> GroupNoticeNewPayerSomeBody
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeNewPayerSomeBody");
                    // '·'-separated items; null when unset.
                    if (!string.IsNullOrEmpty(val))
                        return val.Split('·').ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeNewPayerSomeBody.");
                }
                return null;
            }
            set
            {
                // Null and an empty list both store "", which reads back as null.
                if (value == null)
                    SetValue("GroupNoticeNewPayerSomeBody", "");
                else
                    SetValue("GroupNoticeNewPayerSomeBody", string.Join("·", value));
            }
        }

        public List<string[]> GroupNoticeNewPayerLics
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeNewPayerLics");
                    // Same '`' row and '·' field encoding as GroupNoticeFatcaDocLics.
                    if (!string.IsNullOrEmpty(val)) return val.Split('`').ToList().Select(s => s.Split('·')).ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeNewPayerLics.");
                }
                return null;
            }
            set
            {
                if (value == null) SetValue("GroupNoticeNewPayerLics", "");
                else SetValue("GroupNoticeNewPayerLics", String.Join("`", value.Select(v => String.Join("·", v))));
            }
        }


        public List<string[]> GroupNoticeNewPayerContacts
        {
            get
            {
                try
                {
                    var val = GetValue("GroupNoticeNewPayerContacts");
                    // Same '`' row and '·' field encoding as GroupNoticeFatcaDocLics.
                    if (!string.IsNullOrEmpty(val)) return val.Split('`').ToList().Select(s => s.Split('·')).ToList();
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeNewPayerContacts.");
                }
                return null;
            }
            set
            {
                if (value == null) SetValue("GroupNoticeNewPayerContacts", "");
                else SetValue("GroupNoticeNewPayerContacts", String.Join("`", value.Select(v => String.Join("·", v))));
            }
        }

        public string GroupNoticeNewPayerFile
        {
            get
            {
                try
                {
                    // A missing entry is normalised to "", so the result is never null.
                    var val = GetValue("GroupNoticeNewPayerFile");
                    if (string.IsNullOrEmpty(val))
                        val = "";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя GroupNoticeNewPayerFile.");
                }
                return "";
            }
            set { SetValue("GroupNoticeNewPayerFile", value.ToString()); }
        }
        #endregion
        /// <summary>
        /// Смелость для вкладки "Предварительный просмотр"
        /// </summary>
        /// <remarks>
        /// 0 - "всегда"
        /// 1 - "не заполнен"
        /// 2 - "никогда"
        /// </remarks>
        public int DocPrevBold
        {
            get
            {
                try
                {
                    // Entries written as booleans are mapped onto the numeric scheme: "True"
                    // becomes 0 and "False" becomes 2. Other numeric text is parsed directly, so
                    // "1" returns 1. A missing or empty entry, or non-numeric text, returns 2.
                    var val = GetValue("DocPrevBold");
                    if (val == "True")
                        val = "0"; //"всегда"
                    else if (val == "False")
                        val = "2"; //"никогда"

                    if (!string.IsNullOrEmpty(val)) return Convert.ToInt32(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя DocPrevBold.");
                }
                return 2;
            }
            // The setter always writes the integer form, so after the first save the boolean
            // mapping in the getter no longer applies.
            set { SetValue("DocPrevBold", value.ToString()); }
        }

        public Color ColorMark
        {
            get
            {
                try
                {
                    var val = GetValue("ColorMark");
                    // Only a missing key (null) gives DarkMagenta here. Any stored text goes to
                    // ColorTranslator.FromHtml, which reads colour names and "#RRGGBB" forms, and
                    // text it cannot read throws and falls back to DarkMagenta.
                    return val == null ? Color.DarkMagenta : ColorTranslator.FromHtml(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ColorMark.");
                }
                return Color.DarkMagenta; //по умолчанию
            }
            // ColorTranslator.ToHtml writes a known colour by name and others as "#RRGGBB", so the
            // alpha channel is not kept.
            set { SetValue("ColorMark", ColorTranslator.ToHtml(value)); }
        }

        /// <summary>
        /// Id прочитанных новостей
        /// </summary>
        public List<int> ReadNews
        {
            get
            {
                try
                {
                    // Ids are ';'-separated: "5;12" reads back as [5, 12]. A single non-numeric
                    // item makes Convert.ToInt32 throw, so the whole list is lost and an empty
                    // list is returned after logging.
                    var val = GetValue("ReadNews");
                    if (!string.IsNullOrEmpty(val))
                    {
                        var idArray = val.Split(';');
                        return idArray.Select(s => Convert.ToInt32(s)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить список прочтанных новостей");
                }
                return new List<int>();
            }
            // Joining an empty list stores "", which reads back as an empty list.
            set { SetValue("ReadNews", string.Join(";", value)); }
        }

        //Свойства относят к некоторым BD а не к клиенту в целом 

        public string DbName
        {
            get
            {
                try
                {
                    // A missing entry is normalised to "", so the result is never null.
                    var val = GetValue("DbName");
                    if (string.IsNullOrEmpty(val))
                        val = "";
                    return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя DbName.");
                }
                return "";
            }
            set { SetValue("DbName", value.ToString()); }
        }

        public bool ConstMessageRefId
        {
            get
            {
                try
                {
                    // Missing, empty or unparsable text gives false.
                    var val = GetValue("ConstMessageRefId");
                    if (!string.IsNullOrEmpty(val))
                        return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя ConstMessageRefId.");
                }
                return false;
            }
            set { SetValue("ConstMessageRefId", value.ToString()); }
        }

        public string DefaultImportExcelPath
        {
            get
            {
                try
                {
                    // Reads the key named by the shared constant, which the setter also uses.
                    var val = GetValue(cDefImportExcelPath);
                    if (!string.IsNullOrEmpty(val)) return val;
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя DefaultImportExcelPath");
                }
                return string.Empty;
            }
            set
            {
                SetValue(cDefImportExcelPath, value.ToString());
            }
        }

        //Признак видимости вкладки с МЦД
        public bool VisibleMcd
        {
            get
            {
                try
                {
                    var val = GetValue("VisibleMcd");
                    // Missing, empty or unparsable text gives true, so the tab is shown by
                    // default.
                    if (!string.IsNullOrEmpty(val)) return Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    logger.Error(ex, @"Ошибка при попытке получить настройку пользователя VisibleMcd.");
                }
                return true;
            }
            set { SetValue("VisibleMcd", value.ToString()); }
        }

        #region Ключи поиска в файле конфигурации

        /// <summary>
        /// The single read path for appSettings. It returns the stored text, or null when the
        /// configuration is null, the key is absent or reading throws. The property getters treat
        /// null and "" alike through string.IsNullOrEmpty.
        /// </summary>
        public static string GetValue(string key)
        {
            string keyValue = null;

            if (Configuration != null)
            {
                try
                {
                    // AllKeys is a string array, so this is LINQ's Contains with default string
                    // equality, which is ordinal and case-sensitive. Checking first avoids
                    // dereferencing the indexer's null result for a missing key.
                    if (Configuration.AppSettings.Settings.AllKeys.Contains(key))
                    {
                        keyValue = Configuration.AppSettings.Settings[key].Value;
                    }
                    else
                    {
                        keyValue = null;
                    }
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetCurrentClassLogger();
                    var msg = $"Ошибка при получении значения настройки клиента {key}";

                    logger.Error(ex, msg);

                    keyValue = null;
                }
            }

            return keyValue;
        }

        /// <summary>
        /// The single write path for appSettings. It adds the key if it is absent, otherwise
        /// overwrites its value, and then saves the whole file. Failures are logged and swallowed,
        /// so a setter never learns that a save failed.
        /// </summary>
        public static void SetValue(string key, string value)
        {
            try
            {
                if (Configuration != null)
                {
                    // The settings indexer returns null for an unknown key, which selects Add over
                    // updating the value in place.
                    if (Configuration.AppSettings.Settings[key] == null)
                        Configuration.AppSettings.Settings.Add(key, value);
                    else Configuration.AppSettings.Settings[key].Value = value;

                    // Every call rewrites the file, so setting many properties in a row saves once
                    // per property. ConfigurationSaveMode.Full writes all properties, not only the
                    // changed ones.
                    Configuration.Save(ConfigurationSaveMode.Full);
                }
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetCurrentClassLogger();
                var msg = $"Ошибка при записи настройки {key}";

                logger.Error(ex, msg);
            }
        }

        /// <summary>
        /// Stores a name/value pair in the custom "FavoriteSection" rather than in appSettings. The
        /// section is created if absent, the first item whose ValueName matches is updated, or else
        /// a new item is appended, and then the file is saved. Errors are logged and not rethrown.
        /// </summary>
        public static void SetFavoriteValue(string key, string value)
        {
            try
            {
                // The "as" cast yields null both when the section is absent and when it exists
                // under a different type. In either case a new section is added.
                var section = Configuration.Sections["FavoriteSection"] as FavoriteSection;
                if (section == null)
                {
                    Configuration.Sections.Add("FavoriteSection", new FavoriteSection());
                    // Fetching by name again yields the section object now held by the collection,
                    // which the code below modifies.
                    section = Configuration.Sections["FavoriteSection"] as FavoriteSection;
                }
                bool isFind = false;
                // A linear scan with exact string comparison that stops at the first match, so
                // only one item per name is ever updated.
                for (var i = 0; i < section.FavoriteItems.Count; i++)
                {
                    if (section.FavoriteItems[i].ValueName == key)
                    {
                        section.FavoriteItems[i].Value = value;
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    var item = new FavoriteValue { ValueName = key, Value = value };
                    section.FavoriteItems.Add(item);
                }
                // The parameterless Save writes only modified parts, unlike the Full mode used by
                // SetValue.
                Configuration.Save();
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetCurrentClassLogger();
                var msg = $"Ошибка при записи настройки {key}";

                logger.Error(ex, msg);
            }
        }

        /// <summary>
        /// Returns the value of the first item whose ValueName matches. The result is string.Empty
        /// when the section or the name is absent or reading fails, never null, unlike GetValue.
        /// </summary>
        public static string GetFavoriteValue(string key)
        {
            string keyValue = string.Empty;
            try
            {
                var section = Configuration.Sections["FavoriteSection"] as FavoriteSection;
                if (section == null) return keyValue;
                for (var i = 0; i < section.FavoriteItems.Count; i++)
                {
                    if (section.FavoriteItems[i].ValueName == key)
                    {
                        keyValue = section.FavoriteItems[i].Value;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                var logger = LogManager.GetCurrentClassLogger();
                var msg = "Ошибка при получении настроек секции FavoriteSection";

                logger.Error(ex, msg);
            }

            return keyValue;
        }

        public static string GetSettingsFilePath()
        {
            // Gives the full path of the file that the static constructor mapped, which is where
            // SetValue and SetFavoriteValue save.
            return Configuration.FilePath;
        }
        #endregion
    }
}
