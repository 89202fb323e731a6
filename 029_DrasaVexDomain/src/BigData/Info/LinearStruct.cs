/*
 * Defines read-only CSLA business objects that carry a big-data part as rows, cells, row ids and
 * VAT sums. Each property is registered statically and its getter only reads the stored value. The
 * values are therefore loaded through the data portal by the factory type named in the
 * ObjectFactory attribute. The portal finds that factory from its assembly-qualified name. The
 * item classes name no factory of their own. Every class is Serializable so the data portal can
 * move it between server and client.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Domain.BigData.Info
{
    /// <summary>
    /// Cells of a big-data part in flat form: as a list (export) or as a table (Srows).
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.LinearStructFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LinearStruct : ReadOnlyBase<LinearStruct>
    {
        /// <summary>
        /// Registered statically so that CSLA knows the property before any instance exists. The
        /// lambda identifies which property it is.
        /// </summary>
        public static readonly PropertyInfo<List<B2BGLinearStruct>> RowsProperty = RegisterProperty<List<B2BGLinearStruct>>(c => c.Rows);
        public List<B2BGLinearStruct> Rows
        {
            // Returns the stored value, which is null until the factory loads it, so readers must
            // allow for a null list.
            get { return ReadProperty(RowsProperty); }
        }

        public static readonly PropertyInfo<OiDataTable> SrowsProperty = RegisterProperty<OiDataTable>(c => c.Srows);
        public OiDataTable Srows
        {
            // Like Rows, this is null until a factory loads it.
            get { return ReadProperty(SrowsProperty); }
        }
    }

    /// <summary>Ids of the rows of a big-data part.</summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.ListRowIdInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ListRowIdInfo : ReadOnlyBase<ListRowIdInfo>
    {
        public static readonly PropertyInfo<List<int>> RowIdsProperty = RegisterProperty<List<int>>(c => c.RowIds);
        /// <summary>
        /// Plain integer ids in the order the factory loaded them.
        /// </summary>
        public List<int> RowIds
        {
            get { return ReadProperty(RowIdsProperty); }
        }
    }

    /// <summary>A child row: its id and, per cell, the cell id, column number and value.</summary>
    [Serializable]
    public class ChildRowInfo : ReadOnlyBase<ChildRowInfo>
    {
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id { get { return ReadProperty(IdProperty); } }

        public static readonly PropertyInfo<List<int>> IdCellProperty = RegisterProperty<List<int>>(c => c.IdCell);
        /// <summary>
        /// IdCell, ColNum and Value are read by the same index for one cell. For example,
        /// IdCell[2], ColNum[2] and Value[2] are the third cell's id, column number and value.
        /// </summary>
        public List<int> IdCell { get { return ReadProperty(IdCellProperty); } }

        public static readonly PropertyInfo<List<int>> ColNumProperty = RegisterProperty<List<int>>(c => c.ColNum);
        public List<int> ColNum { get { return ReadProperty(ColNumProperty); } }

        public static readonly PropertyInfo<List<string>> ValueProperty = RegisterProperty<List<string>>(c => c.Value);
        /// <summary>
        /// Values are held as strings whatever the column type, so readers must convert them.
        /// </summary>
        public List<string> Value { get { return ReadProperty(ValueProperty); } }
    }

    /// <summary>
    /// Read-only list of ChildRowInfo fetched by its own factory. ReadOnlyListBase supplies the
    /// whole collection, so no members are needed.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.ChildRowInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ChildRowInfoList : ReadOnlyListBase<ChildRowInfoList, ChildRowInfo>
    {
    }

    /// <summary>A computed sum of the VAT calculation under its key.</summary>
    [Serializable]
    public class NDSCalculateInfo : ReadOnlyBase<NDSCalculateInfo>
    {
        public static readonly PropertyInfo<string> KeyProperty = RegisterProperty<string>(c => c.Key);
        public string Key { get { return ReadProperty(KeyProperty); } }

        /// <summary>
        /// A double, so summed amounts carry binary floating-point rounding.
        /// </summary>
        public static readonly PropertyInfo<double> SummaProperty = RegisterProperty<double>(c => c.Summa);
        public double Summa { get { return ReadProperty(SummaProperty); } }
    }

    /// <summary>
    /// Read-only list of NDSCalculateInfo fetched by its own factory.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.NDSCalculateInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NDSCalculateInfoList : ReadOnlyListBase<NDSCalculateInfoList, NDSCalculateInfo>
    {
    }

    /// <summary>A row of a big-data part with its cells; child rows carry the parent cell id.</summary>
    [Serializable]
    public class RowInfo : ReadOnlyBase<RowInfo>
    {
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id { get { return ReadProperty(IdProperty); } }

        public static readonly PropertyInfo<long?> ParentCellIdProperty = RegisterProperty<long?>(c => c.ParentCellId);
        /// <summary>
        /// Nullable, so a row without a parent cell holds null. It is a long although row ids are
        /// int.
        /// </summary>
        public long? ParentCellId { get { return ReadProperty(ParentCellIdProperty); } }

        public static readonly PropertyInfo<List<B2BgCell>> CellsProperty = RegisterProperty<List<B2BgCell>>(c => c.Cells);
        public List<B2BgCell> Cells { get { return ReadProperty(CellsProperty); } }
    }

    /// <summary>
    /// Read-only list of RowInfo fetched by its own factory.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Info.RowInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RowInfoList : ReadOnlyListBase<RowInfoList, RowInfo>
    {
    }
}
