/*
 * Read-only classifier record fetched as an item of OkfsInfoList. It holds an identifier, a code
 * and a name, and has no setters, so CSLA fills the values during loading rather than callers.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NsiOkfs.Info
{
    /// <summary>
    /// Сведения о классификаторе ОКФС
    /// </summary>
    [Serializable]
    public class OkfsInfo : ReadOnlyBase<OkfsInfo>
    {
        /// <summary>
        /// Registering the property lets CSLA load and serialize Id; an unloaded int reads as 0.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }
    }
}
