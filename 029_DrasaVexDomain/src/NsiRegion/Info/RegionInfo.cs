/*
 * Read-only region record and the item type of RegionInfoList, with its own ObjectFactory
 * attribute naming a separate server factory. It carries an identifier, code, full and short
 * names, Abbrev and OrderNum, all read through GetProperty. Only CodeAndName has a setter, so
 * callers can set the combined string after the record is loaded.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NsiRegion.Info
{
    /// <summary>
    /// Сведения о регионе
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Info.RegionInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RegionInfo : ReadOnlyBase<RegionInfo>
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

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
        }

        public static readonly PropertyInfo<string> AbbrevProperty = RegisterProperty<string>(c => c.Abbrev);
        public string Abbrev
        {
            get { return GetProperty(AbbrevProperty); }
        }

        /// <summary>
        /// OrderNum is an int and reads as 0 when the loader leaves it unset.
        /// </summary>
        public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
        }

        public static readonly PropertyInfo<string> CodeAndNameProperty = RegisterProperty<string>(c => c.CodeAndName);
        /// <summary>
        /// Код и наименование
        /// </summary>
        public string CodeAndName
        {
            get { return GetProperty(CodeAndNameProperty); }
            // LoadProperty lets this setter work on a read-only object without rules or
            // authorization checks. Nothing here builds the value from Code and FullName, so it
            // stays null until it is set or loaded.
            set { LoadProperty(CodeAndNameProperty, value); }
        }
    }
}
