/*
 * Declares three cell types. PfrCellInfo is a read-only CSLA object with the same fields as
 * PfrCell. PfrCellInfoList is a read-only CSLA list of those objects, loaded through the server
 * factory named in its ObjectFactory attribute. PfrCellList is a plain generic list of PfrCell,
 * and it is the type that SelectPfrCellCommand returns.
 */
using System;
using System.Collections.Generic;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Rules;
using System.Security.Permissions;
using System.ComponentModel.DataAnnotations;
using Csla.Rules.CommonRules;

namespace DrasaVex.Domain.Pfr.PfrCell.Info
{
    [Serializable()]
    public class PfrCellInfo : ReadOnlyBase<PfrCellInfo>
    {
        #region Свойства и поля

        public static readonly PropertyInfo<Int64> SubdocIdProperty =
            RegisterProperty<Int64>(c => c.SubdocId);
        public Int64 SubdocId
        {
            // GetProperty checks CSLA read authorization for the property, unlike the ReadProperty
            // calls in the criteria classes, so a denied read gives the default value instead of
            // the stored one.
            get { return GetProperty(SubdocIdProperty); }
        }

        public static readonly PropertyInfo<Int32> KeyProperty =
            RegisterProperty<Int32>(c => c.Key);
        public Int32 Key
        {
            get { return GetProperty(KeyProperty); }
        }
                
        public static readonly PropertyInfo<Int32> TableNumProperty =
            RegisterProperty<Int32>(c => c.TableNum);
        public Int32 TableNum
        {
            get { return GetProperty(TableNumProperty); }
        }

        public static readonly PropertyInfo<Int32> LineNumProperty =
            RegisterProperty<Int32>(c => c.LineNum);
        public Int32 LineNum
        {
            get { return GetProperty(LineNumProperty); }
        }

        public static readonly PropertyInfo<Int32> MiniNumProperty =
            RegisterProperty<Int32>(c => c.MiniNum);
        public Int32 MiniNum
        {
            get { return GetProperty(MiniNumProperty); }
        }

        public static readonly PropertyInfo<Int32> MicroNumProperty =
            RegisterProperty<Int32>(c => c.MicroNum);
        public Int32 MicroNum
        {
            get { return GetProperty(MicroNumProperty); }
        }

        public static readonly PropertyInfo<Int32> NanoNumProperty =
            RegisterProperty<Int32>(c => c.NanoNum);
        public Int32 NanoNum
        {
            get { return GetProperty(NanoNumProperty); }
        }

        public static readonly PropertyInfo<String> ValueProperty =
            RegisterProperty<string>(c => c.Value);
        public string Value
        {
            get { return GetProperty(ValueProperty); }
        }


        #endregion

        /// <summary>
        /// There are no setters, so values can only come in through LoadProperty; this public
        /// parameterless constructor lets the factory and CSLA serialization create an empty
        /// instance first.
        /// </summary>
        public PfrCellInfo()
        {
        }
    }


    /// <summary>
    /// As a ReadOnlyListBase, callers cannot add or remove items; only the factory fills it while
    /// loading.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrCell.Info.PfrCellInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrCellInfoList : ReadOnlyListBase<PfrCellInfoList, PfrCellInfo>
    {
        public PfrCellInfoList()
        {
        }
    }



    /// <summary>
    /// This derives from List&lt;PfrCell&gt;, not from a CSLA list, so it has no read-only guard or
    /// change tracking and callers can freely modify the result.
    /// </summary>
    [Serializable()]
    public class PfrCellList : List<PfrCell>
    {
        public PfrCellList()
        {
        }
    }



}
