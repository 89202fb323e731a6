/*
 * A read-only CSLA business object that carries a snapshot of the application server's
 * environment: operating system, memory, drives, installed components, database and SQL settings,
 * and raw log and configuration bytes. The public static PropertyInfo fields register each value
 * with CSLA. The matching get-only properties read the stored values back through GetProperty. The
 * static Get method is the only way shown to obtain an instance. It calls the data portal, which
 * the ObjectFactory attribute routes to a separate server-side factory class named by an
 * assembly-qualified string, and that factory supplies the values.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.App.AppReport.Server.Info
{
    /// <summary>
    /// Информация об отчете сервера приложения
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.App.AppReportServer.Info.AppReportServerInfoObjectFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AppReportServerInfo : Csla.ReadOnlyBase<AppReportServerInfo>
    {
        #region Fields

        /// <summary>
        /// Registration captures the property name from the lambda, so the field and its property
        /// stay paired by name. It must run once per type, which static readonly initialization
        /// guarantees. No display name is passed here, unlike most of the other fields.
        /// </summary>
        public static readonly Csla.PropertyInfo<byte[]> LogProperty =
            RegisterProperty<byte[]>(c => c.Log);

        /// <summary>
        /// The second argument is the display name that CSLA exposes for the property, for example
        /// in rule and authorization messages. It has no effect on the stored value.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> OsProperty =
            RegisterProperty<string>(c => c.Os, "Операционная система");

        public static readonly Csla.PropertyInfo<string> WindowsDirectoryProperty =
            RegisterProperty<string>(c => c.WindowsDirectory, "Папка Windows");

        /// <summary>
        /// Each bool field defaults to false until the factory loads a value, so false on an
        /// unfilled object cannot be told apart from a real false.
        /// </summary>
        public static readonly Csla.PropertyInfo<bool> Is64BitProperty =
            RegisterProperty<bool>(c => c.Is64Bit, "64-битная ОС");

        public static readonly Csla.PropertyInfo<string> MachineNameProperty =
            RegisterProperty<string>(c => c.MachineName, "Имя компьютера");

        /// <summary>
        /// Registered as Int32, which is the same type as the int the property returns, so the
        /// generic GetProperty call needs no conversion.
        /// </summary>
        public static readonly Csla.PropertyInfo<Int32> ProcessorCountProperty =
            RegisterProperty<Int32>(c => c.ProcessorCount, "Количество процессоров");

        public static readonly Csla.PropertyInfo<string> UserNameProperty =
            RegisterProperty<string>(c => c.UserName, "Имя пользователя");

        /// <summary>
        /// The four system memory figures use UInt64. Every property type must match its
        /// PropertyInfo type exactly, or the GetProperty calls below will not compile.
        /// </summary>
        public static readonly Csla.PropertyInfo<UInt64> FreePhysicalMemoryProperty =
            RegisterProperty<UInt64>(c => c.FreePhysicalMemory, "Свободная оперативная память");

        public static readonly Csla.PropertyInfo<UInt64> FreeVirtualMemoryProperty =
            RegisterProperty<UInt64>(c => c.FreeVirtualMemory, "Свободная виртуальная память");

        public static readonly Csla.PropertyInfo<UInt64> TotalVisibleMemorySizeProperty =
            RegisterProperty<UInt64>(c => c.TotalVisibleMemorySize, "Оперативная память");

        public static readonly Csla.PropertyInfo<UInt64> TotalVirtualMemorySizeProperty =
            RegisterProperty<UInt64>(c => c.TotalVirtualMemorySize, "Виртуальная память");

        /// <summary>
        /// This memory figure is registered as signed Int64, unlike the four UInt64 system memory
        /// values above. Code that compares or sums it with those values must convert between the
        /// types.
        /// </summary>
        public static readonly Csla.PropertyInfo<Int64> ProcessMemorySizeProperty =
            RegisterProperty<Int64>(c => c.ProcessMemorySize, "Память, занимаемая процессом");

        /// <summary>
        /// Drive details are held as one string rather than a collection. Any structure inside it
        /// is defined by whoever fills it.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> DrivesProperty =
            RegisterProperty<string>(c => c.Drives, "Информация о дисках");

        public static readonly Csla.PropertyInfo<bool> Is64BitAppProperty =
            RegisterProperty<bool>(c => c.Is64BitApp, "64-битное приложение");

        /// <summary>
        /// Version, component and setup values are plain strings. Nothing in this class parses or
        /// validates them.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> VersionProperty =
            RegisterProperty<string>(c => c.Version, "Номер версии Баланс-2Н");

        public static readonly Csla.PropertyInfo<string> ComponentsProperty =
            RegisterProperty<string>(c => c.Components, "Установленные компоненты Баланс-2Н");

        public static readonly Csla.PropertyInfo<string> SetupTypeProperty =
            RegisterProperty<string>(c => c.SetupType, "Тип установки");

        public static readonly Csla.PropertyInfo<string> InstallLocationProperty =
            RegisterProperty<string>(c => c.InstallLocation, "Директория установки");

        public static readonly Csla.PropertyInfo<string> DbVersionProperty =
            RegisterProperty<string>(c => c.DbVersion, "Версия БД");

        /// <summary>
        /// Like Log, Config holds raw bytes with no display name, so any decoding of these bytes
        /// happens outside this class.
        /// </summary>
        public static readonly Csla.PropertyInfo<byte[]> ConfigProperty =
            RegisterProperty<byte[]>(c => c.Config);

        public static readonly Csla.PropertyInfo<string> DbInstanceNameProperty =
            RegisterProperty<string>(c => c.DbInstanceName, "Имя экземпляра СУБД");

        public static readonly Csla.PropertyInfo<string> DbNameProperty =
            RegisterProperty<string>(c => c.DbName, "Имя БД");

        public static readonly Csla.PropertyInfo<string> DbUserNameProperty =
            RegisterProperty<string>(c => c.DbUserName, "Имя пользователя БД");

        public static readonly Csla.PropertyInfo<string> SqlEditionProperty =
            RegisterProperty<string>(c => c.SqlEdition, "Редакция СУБД");

        public static readonly Csla.PropertyInfo<string> SqlVersionProperty =
            RegisterProperty<string>(c => c.SqlVersion, "Версия СУБД");

        public static readonly Csla.PropertyInfo<string> SqlCollationProperty =
            RegisterProperty<string>(c => c.SqlCollation, "Режим сравнения (Collation)");

        public static readonly Csla.PropertyInfo<string> NetFrameworkFriendlyProperty =
            RegisterProperty<string>(c => c.NetFrameworkFriendly, "Версия .NET Framework");

        public static readonly Csla.PropertyInfo<string> RussianLangPackVersionProperty =
            RegisterProperty<string>(c => c.RussianLangPackVersion, "Версия русского языкового пакета .NET Framework");

        /// <summary>
        /// The two List&lt;string&gt; properties are the only collection-typed values. Because the
        /// class is [Serializable], the data portal can carry these lists across its boundary along
        /// with the rest of the object.
        /// </summary>
        public static readonly Csla.PropertyInfo<List<string>> DbSizesProperty =
            RegisterProperty<List<string>>(c => c.DbSizes, "Информация о размерах БД");

        public static readonly Csla.PropertyInfo<List<string>> DbFileGroupSizesProperty =
            RegisterProperty<List<string>>(c => c.DbFileGroupSizes, "Информация о размерах файловых групп БД");

        public static readonly Csla.PropertyInfo<string> SearchPathProperty =
            RegisterProperty<string>(c => c.SearchPath, "Путь поиска схемы");

        /// <summary>
        /// The Shemas spelling is part of the public property name. Renaming it changes the
        /// registered name as well, because the lambda derives the name.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> DbShemasProperty =
            RegisterProperty<string>(c => c.DbShemas, "Схемы в БД");

        public static readonly Csla.PropertyInfo<string> DateFormatProperty =
            RegisterProperty<string>(c => c.DateFormat, "Формат даты");

        #endregion

        #region Properties

        /// <summary>
        /// Логи.
        /// </summary>
        public byte[] Log
        {
            // Every getter goes through CSLA's GetProperty rather than a backing field. This lets
            // the framework apply its property read handling and keeps values in the managed field
            // store that is serialized with the object.
            get { return GetProperty(LogProperty); }
        }

        /// <summary>
        /// ОС
        /// </summary>
        public string Os
        {
            get { return GetProperty(OsProperty); }
        }

        /// <summary>
        /// Папка Windows
        /// </summary>
        public string WindowsDirectory
        {
            get { return GetProperty(WindowsDirectoryProperty); }
        }

        /// <summary>
        /// 64-битная ОС
        /// </summary>
        public bool Is64Bit
        {
            // There are no setters. ReadOnlyBase objects are filled by the fetch path, and callers
            // can only read the values.
            get { return GetProperty(Is64BitProperty); }
        }

        /// <summary>
        /// Имя компьютера
        /// </summary>
        public string MachineName
        {
            get { return GetProperty(MachineNameProperty); }
        }

        /// <summary>
        /// Количество процессоров
        /// </summary>
        public int ProcessorCount
        {
            get { return GetProperty(ProcessorCountProperty); }
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string UserName
        {
            get { return GetProperty(UserNameProperty); }
        }

        /// <summary>
        /// Свободная оперативная память
        /// </summary>
        public ulong FreePhysicalMemory
        {
            get { return GetProperty(FreePhysicalMemoryProperty); }
        }

        /// <summary>
        /// Свободная виртуальная память
        /// </summary>
        public ulong FreeVirtualMemory
        {
            get { return GetProperty(FreeVirtualMemoryProperty); }
        }

        /// <summary>
        ///  Оперативная память
        /// </summary>
        public ulong TotalVisibleMemorySize
        {
            get { return GetProperty(TotalVisibleMemorySizeProperty); }
        }

        /// <summary>
        /// Виртуальная память
        /// </summary>
        public ulong TotalVirtualMemorySize
        {
            get { return GetProperty(TotalVirtualMemorySizeProperty); }
        }

        /// <summary>
        /// Память, занимаемая процессом
        /// </summary>
        public long ProcessMemorySize
        {
            // This value is a signed long, while the system-wide memory getters above return
            // ulong.
            get { return GetProperty(ProcessMemorySizeProperty); }
        }

        /// <summary>
        /// Информация о дисках
        /// </summary>
        public string Drives
        {
            get { return GetProperty(DrivesProperty); }
        }

        /// <summary>
        /// 64-битное приложение
        /// </summary>
        public bool Is64BitApp
        {
            get { return GetProperty(Is64BitAppProperty); }
        }

        /// <summary>
        /// Номер версии Баланс-2Н 
        /// </summary>
        public string Version
        {
            get { return GetProperty(VersionProperty); }
        }

        /// <summary>
        /// Установленные компоненты Баланс-2Н
        /// </summary>
        public string Components
        {
            get { return GetProperty(ComponentsProperty); }
        }

        /// <summary>
        /// Тип установки
        /// </summary>
        public string SetupType
        {
            get { return GetProperty(SetupTypeProperty); }
        }

        /// <summary>
        /// Директория установки
        /// </summary>
        public string InstallLocation
        {
            get { return GetProperty(InstallLocationProperty); }
        }

        /// <summary>
        /// Версия БД
        /// </summary>
        public string DbVersion
        {
            get { return GetProperty(DbVersionProperty); }
        }

        /// <summary>
        /// Конфигурация
        /// </summary>
        public byte[] Config
        {
            // Returns the byte array reference that the object holds, or null if the factory never
            // set it. Callers should check for null before reading it.
            get { return GetProperty(ConfigProperty); }
        }

        /// <summary>
        /// Имя экземпляра СУБД
        /// </summary>
        public string DbInstanceName
        {
            get { return GetProperty(DbInstanceNameProperty); }
        }

        /// <summary>
        /// Имя БД
        /// </summary>
        public string DbName
        {
            get { return GetProperty(DbNameProperty); }
        }

        /// <summary>
        /// Имя пользователя БД
        /// </summary>
        public string DbUserName
        {
            get { return GetProperty(DbUserNameProperty); }
        }

        /// <summary>
        /// Редакция СУБД
        /// </summary>
        public string SqlEdition
        {
            get { return GetProperty(SqlEditionProperty); }
        }

        /// <summary>
        /// Версия СУБД
        /// </summary>
        public string SqlVersion
        {
            get { return GetProperty(SqlVersionProperty); }
        }

        /// <summary>
        /// Режим сравнения (Collation)
        /// </summary>
        public string SqlCollation
        {
            get { return GetProperty(SqlCollationProperty); }
        }

        /// <summary>
        /// Версия .NET Framework
        /// </summary>
        public string NetFrameworkFriendly
        {
            get { return GetProperty(NetFrameworkFriendlyProperty); }
        }

        /// <summary>
        /// Версия русского языкового пакета .NET Framework
        /// </summary>
        public string RussianLangPackVersion
        {
            get { return GetProperty(RussianLangPackVersionProperty); }
        }

        /// <summary>
        /// Информция о размерах БД.
        /// </summary>
        public List<string> DbSizes
        {
            // Returns the held List<string>. This may be null if the factory did not load it, so
            // iterate only after a null check.
            get { return GetProperty(DbSizesProperty); }
        }

        /// <summary>
        /// Информация о размерах файловых групп БД.
        /// </summary>
        public List<string> DbFileGroupSizes
        {
            get { return GetProperty(DbFileGroupSizesProperty); }
        }

        /// <summary>
        /// Путь поиска схемы.
        /// </summary>
        public string SearchPath
        {
            get { return GetProperty(SearchPathProperty); }
        }

        /// <summary>
        /// Схемы в БД.
        /// </summary>
        public string DbShemas
        {
            get { return GetProperty(DbShemasProperty); }
        }

        /// <summary>
        /// Формат даты.
        /// </summary>
        public string DateFormat
        {
            // DateFormat is the last registered value. Adding a new value means adding both a
            // PropertyInfo field and a getter in the same pattern.
            get { return GetProperty(DateFormatProperty); }
        }

        #endregion

        /// <summary>
        /// Получить экземпляр класса.
        /// </summary>
        public static AppReportServerInfo Get()
        {
            // Fetch is called with no criteria, so the factory's parameterless fetch is used.
            // Because of the ObjectFactory attribute, the data portal resolves the factory type
            // from its string name at run time. A wrong type or assembly name therefore fails only
            // when Get is called, not at compile time. Depending on data portal configuration, the
            // fetch may run in another process, and the object is returned by serialization.
            return Csla.DataPortal.Fetch<AppReportServerInfo>();
        }

    }
}
