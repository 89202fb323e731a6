/*
 * Read-only classifier record, the item type of OkvedInfoList, carrying an identifier, code, name,
 * DivCode, SubDivCode and description. Every getter goes through GetProperty, so each read passes
 * CSLA's authorization check, and the values are loaded by CSLA rather than set by callers.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NsiOkved.Info
{
    /// <summary>
    /// Сведения о классификаторе ОКВЭД
    /// </summary>
    [Serializable]
    public class OkvedInfo : ReadOnlyBase<OkvedInfo>
    {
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

        /// <summary>
        /// DivCode and SubDivCode are kept as the strings that were loaded; nothing here links them
        /// to Code or checks their form.
        /// </summary>
        public static readonly PropertyInfo<string> DivCodeProperty = RegisterProperty<string>(c => c.DivCode);
        public string DivCode
        {
            get { return GetProperty(DivCodeProperty); }
        }

        public static readonly PropertyInfo<string> SubDivCodeProperty = RegisterProperty<string>(c => c.SubDivCode);
        public string SubDivCode
        {
            get { return GetProperty(SubDivCodeProperty); }
        }

        /// <summary>
        /// Description, like the other string fields, is null when the loader does not supply it.
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty = RegisterProperty<string>(c => c.Description);
        public string Description
        {
            get { return GetProperty(DescriptionProperty); }
        }
    }
}
