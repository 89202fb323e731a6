/*
 * Read-only classifier record, the item type of OkopfInfoList, holding an identifier, a name and a
 * code that CSLA loads since no setters exist.
 */
using Csla;

namespace DrasaVex.Domain.NsiOkopf.Info
{
    /// <summary>
    /// Сведения о классификаторе ОКОПФ
    /// </summary>
    [System.Serializable]
    public class OkopfInfo : ReadOnlyBase<OkopfInfo>
    {
        /// <summary>
        /// Id is a long here, unlike the int identifiers of the other classifier records.
        /// </summary>
        public static readonly PropertyInfo<long> IdProperty = RegisterProperty<long>(c => c.Id);
        public long Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }
    }
}
