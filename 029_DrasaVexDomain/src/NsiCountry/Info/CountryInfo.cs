/*
 * Read-only country record exposing an int key, name strings, three code strings, a comment and an
 * int OrderNum. Every property has only a getter, so values come only from the factory named in
 * the ObjectFactory attribute when the data portal calls it. CountryInfoList holds these records
 * as items, and Serializable lets them move between client and server.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.NsiCountry.Info
{
    /// <summary>
    /// One country record.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCountry.Info.CountryInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CountryInfo : ReadOnlyBase<CountryInfo>
    {
        public static readonly PropertyInfo<int> IdProperty =
            RegisterProperty<int>(c => c.Id);

        public static readonly PropertyInfo<string> ShortNameProperty =
            RegisterProperty<string>(c => c.ShortName);

        public static readonly PropertyInfo<string> FullNameProperty =
            RegisterProperty<string>(c => c.FullName);

        /// <summary>
        /// NumberCode, Alpha2 and Alpha3 are strings, so the codes keep whatever text the factory
        /// loads, including any leading zeros.
        /// </summary>
        public static readonly PropertyInfo<string> NumberCodeProperty =
            RegisterProperty<string>(c => c.NumberCode);

        public static readonly PropertyInfo<string> Alpha2Property =
            RegisterProperty<string>(c => c.Alpha2);

        public static readonly PropertyInfo<string> Alpha3Property =
            RegisterProperty<string>(c => c.Alpha3);

        public static readonly PropertyInfo<string> CommentProperty =
            RegisterProperty<string>(c => c.Comment);

        /// <summary>
        /// OrderNum is only carried here; neither this class nor CountryInfoList sorts by it.
        /// </summary>
        public static readonly PropertyInfo<int> OrderNumProperty =
            RegisterProperty<int>(c => c.OrderNum);

        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
        }

        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        public string NumberCode
        {
            get { return GetProperty(NumberCodeProperty); }
        }

        public string Alpha2
        {
            get { return GetProperty(Alpha2Property); }
        }

        public string Alpha3
        {
            get { return GetProperty(Alpha3Property); }
        }

        public string Comment
        {
            get { return GetProperty(CommentProperty); }
        }

        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
        }
    }
}
