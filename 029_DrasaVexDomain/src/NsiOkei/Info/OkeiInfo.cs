/*
 * Read-only measurement-unit record with an int key, a name, a code and an int category, loaded
 * only through the data portal by the factory named in its attribute. OkeiInfoList carries these
 * records as items.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.NsiOkei.Info
{
    /// <summary>
    /// One measurement unit.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkei.Info.OkeiInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class OkeiInfo : ReadOnlyBase<OkeiInfo>
    {
        public static readonly PropertyInfo<int> IdProperty =
            RegisterProperty<int>(c => c.Id);

        public static readonly PropertyInfo<string> NameProperty =
            RegisterProperty<string>(c => c.Name);

        public static readonly PropertyInfo<string> CodeProperty =
            RegisterProperty<string>(c => c.Code);

        /// <summary>
        /// Category is an int, so a record whose category is never loaded reads as 0.
        /// </summary>
        public static readonly PropertyInfo<int> CategoryProperty =
            RegisterProperty<int>(c => c.Category);

        /// <summary>
        /// Getters go through GetProperty, which applies the per-property read authorization before
        /// returning the value.
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public int Category
        {
            get { return GetProperty(CategoryProperty); }
        }
    }
}
