using System.Configuration;

namespace DrasaVex.Client.Desktop.Module.Interface.LocalSettings
{
    /// <summary>
    /// Избранное.
    /// </summary>
    public class FavoriteSection : ConfigurationSection
    {
        /// <summary>
        /// Значения избранного.
        /// </summary>
        [ConfigurationProperty("FavoriteSection")]
        public FavoriteCollection FavoriteItems { get { return (FavoriteCollection)this["FavoriteSection"]; } }
    }

    /// <summary>
    /// Значение избранного.
    /// </summary>
    public class FavoriteValue : ConfigurationElement
    {
        /// <summary>
        /// Наименование элемента избранного.
        /// </summary>
        [ConfigurationProperty("ValueName", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string ValueName
        {
            // Returns the empty default when the attribute is absent, never null.
            get { return (string)this["ValueName"]; }
            set { this["ValueName"] = value; }
        }

        /// <summary>
        /// Значение избранного.
        /// </summary>
        [ConfigurationProperty("Value", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string Value
        {
            get { return (string)this["Value"]; }
            set { this["Value"] = value; }
        }
    }

    /// <summary>
    /// Коллекция значений избранного.
    /// </summary>
    [ConfigurationCollection(typeof(FavoriteValue))]
    public class FavoriteCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Создать новый элемент настроек.
        /// </summary>
        /// <returns>Элемент настроек</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // Called by the configuration system for each element read from the file, so every
            // item is a FavoriteValue.
            return new FavoriteValue();
        }

        /// <summary>
        /// Получить ключ элемента настроек.
        /// </summary>
        /// <param name="element">Элемент настроек</param>
        /// <returns>Ключ элемента</returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // ValueName is the collection key, so two entries with the same name cannot coexist;
            // BaseAdd on an existing key replaces that entry.
            return ((FavoriteValue)(element)).ValueName;
        }

        /// <summary>
        /// Получить элемент настроек по индексу.
        /// </summary>
        /// <param name="idx">Индекс элемента</param>
        /// <returns>Элемент настроек</returns>
        public FavoriteValue this[int idx]
        {
            // Throws for an index outside zero to Count minus one.
            get { return (FavoriteValue)BaseGet(idx); }
        }

        /// <summary>
        /// Добавить элемент настроек в коллекцию.
        /// </summary>
        /// <param name="fvValue">Элемент настроек</param>
        public void Add(FavoriteValue fvValue)
        {
            // Adds a new entry or overwrites one whose ValueName already exists, per the key from
            // GetElementKey.
            BaseAdd(fvValue);
        }

        /// <summary>
        /// Получить элемент настроек по имени.
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <returns>Элемент настроек</returns>
        public new FavoriteValue this[string name]
        {
            // Returns null when no entry has this name; "new" hides the base string indexer so
            // lookups return FavoriteValue.
            get { return (FavoriteValue)BaseGet(name); }
        }
    }
}
