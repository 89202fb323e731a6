using System;
using Csla;

namespace DrasaVex.Domain.Warrant.Info
{
    /// <summary>
    /// Информация о полномочиях (Power) по доверенности (Warrant).
    /// </summary>
    [Serializable]
    public class WarrantPowerTypeInfo : ReadOnlyBase<WarrantPowerTypeInfo>
    {
        /// <summary>
        /// Регистрация свойства Id информации о полномочиях по доверенности.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty(c => c.Id);

        /// <summary>
        /// Регистрация свойства кода информации о полномочиях по доверенности.
        /// </summary>
        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty(c => c.Code);

        /// <summary>
        /// Регистрация свойства наименования информации о полномочиях по доверенности.
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty(c => c.Name);

        /// <summary>
        /// Id информации о полномочиях по доверенности.
        /// </summary>
        public int Id
        {
            // This object has no ObjectFactory attribute of its own, so it is created and filled
            // only by the factory of the list that holds it.
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Код информации о полномочиях по доверенности.
        /// </summary>
        public string Code
        {
            // The code is exposed read-only, and neither uniqueness nor a non-empty value is
            // checked here.
            get { return GetProperty(CodeProperty); }
        }

        /// <summary>
        /// Наименование информации о полномочиях по доверенности.
        /// </summary>
        public string Name
        {
            // The name is exposed read-only exactly as loaded, and no check is made here on what
            // it holds.
            get { return GetProperty(NameProperty); }
        }
    }
}
