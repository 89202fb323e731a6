/*
 * Gives typed access to the cells of one row of an OiDataTable while holding no cell data itself.
 * A row is only a table reference plus a row index, and each read or write is forwarded to a
 * column together with that index. A column is found by name or by position through
 * Table.GetColumn, or it is taken from the caller and first checked by OriginColumn against this
 * row's table. Each value type gets plain and nullable getters and setters, and the reference
 * types get plain ones only. All of them come in those three lookup flavours and map onto the
 * column's GetAs_/SetFrom_ methods. Enum access is built on the Int32 methods through
 * NumericCastTo.
 */
using DrasaVex.CoreLib.Meta;

namespace DrasaVex.CoreLib.Data
{
  /// <summary>
  /// Строка таблицы данных.
  /// </summary>
  public class OiDataRow
  {
    /// <summary>
    /// Получает или устанвливает индекс строки в таблице <see cref="Table"/>.
    /// </summary>
    public int RowIndex { get; internal set; }

    /// <summary>
    /// Получает или устанвливает таблицу данных.
    /// </summary>
    public OiDataTable Table { get; internal set; }

    /// <summary>
    /// Создает новый экземпляр класса.
    /// </summary>
    /// <param name="aTable">Таблица данных.</param>
    /// <param name="aRowIndex">Индекс строки.</param>
    internal OiDataRow(OiDataTable aTable, int aRowIndex)
    {
      // Neither argument is checked here, and every accessor below uses Table and RowIndex exactly
      // as stored, so the internal caller must pass the owning table and this row's position in
      // it. Both properties are read again on each call. If internal code later reassigns them
      // through their internal setters, the same OiDataRow object starts addressing the new table
      // or index without any other change.
      Table = aTable;
      RowIndex = aRowIndex;
    }

    /// <summary>
    /// Получает значение указанного столбца, возвращаемое так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aName">Имя столбца.</param>
    /// <returns><see cref="OiDataColumn.AsObjectReturnType"/></returns>
    /// <exception cref="System.NullReferenceException">Если в указанном столбце нет значения для строки (см. <see cref="HasValue"/>).</exception>
    /// <seealso cref="OiDataTable.GetColumn(string)"/>
    public object GetValue(string aName)
    {
      // Name lookup goes through this row's own table, so no ownership check is needed, and
      // Table.GetColumn decides what happens for an unknown name. The column, not the row, holds
      // the value, and RowIndex selects which of its entries is returned.
      return Table.GetColumn(aName).GetObjectValue(RowIndex);
    }

    /// <summary>
    /// Получает значение указанного столбца, возвращаемое так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aColumn">Колонка данных.</param>
    /// <returns><see cref="OiDataColumn.AsObjectReturnType"/></returns>
    /// <exception cref="System.ArgumentException">Если у любого аргумента указано недопустимое (<c>null</c>) значение или переданная колонка не имеет отношения к таблице данных.</exception>
    public object GetValue(OiDataColumn aColumn)
    {
      // A column supplied by the caller is validated before any data is touched. Without
      // OriginColumn, a column taken from table B and used on row 3 of table A would read B's
      // entry at index 3 instead of failing.
      var lBaseColumn = OriginColumn(aColumn);
      return lBaseColumn.GetObjectValue(RowIndex);
    }

    /// <summary>
    /// Получает значение указанного столбца, возвращаемое так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aColIndex">Индекс столбца.</param>
    /// <returns><see cref="OiDataColumn.AsObjectReturnType"/></returns>
    /// <exception cref="System.ArgumentException">Если у переданного аргумента указано недопустимое значение или указанный столбец данных не является поддерживаемых (см. <see cref="OiDataColumn.IsUnsupported"/>).</exception>
    /// <exception cref="System.NullReferenceException">Если в указанном столбце нет значения для строки (см. <see cref="HasValue"/>).</exception>
    /// <exception cref="System.ArgumentOutOfRangeException">Индекс колонки, а также индекс строки меньше нуля или не меньше размера таблицы данных, возвращаемого в определенном измерении.</exception>
    /// <seealso cref="OiDataTable.GetColumn(int)"/>
    public object GetValue(int aColIndex)
    {
      // Positional lookup also uses this row's own table. The index goes to Table.GetColumn
      // unchanged, so column order is whatever that table defines.
      return Table.GetColumn(aColIndex).GetObjectValue(RowIndex);
    }

    /// <summary>
    /// Устанавливает значение указанного столбца так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aName">Имя столбца.</param>
    /// <param name="aValue">Значение <see cref="OiDataColumn.AsObjectReturnType"/>.</param>
    /// <seealso cref="OiDataTable.GetColumn(string)"/>
    public void SetValue(string aName, object aValue)
    {
      // The write goes straight to the column found by name, at RowIndex. The row keeps no copy of
      // the value, so a later GetValue on this row asks the column again.
      Table.GetColumn(aName).SetObjectValue(RowIndex, aValue);
    }

    /// <summary>
    /// Устанавливает значение указанного столбца так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aColumn">Колонка данных.</param>
    /// <param name="aValue">Значение <see cref="OiDataColumn.AsObjectReturnType"/>.</param>
    /// <exception cref="System.ArgumentException">Если у любого аргумента указано недопустимое (<c>null</c>) значение или переданная колонка не имеет отношения к таблице данных.</exception>
    public void SetValue(OiDataColumn aColumn, object aValue)
    {
      // This runs the same ownership check as the column-object getter, so a column from another
      // table cannot write into that table's entry at this row's index.
      var lBaseColumn = OriginColumn(aColumn);
      lBaseColumn.SetObjectValue(RowIndex, aValue);
    }

    /// <summary>
    /// Устанавливает значение указанного столбца так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aColIndex">Индекс столбца.</param>
    /// <param name="aValue">Значение <see cref="OiDataColumn.AsObjectReturnType"/>.</param>
    /// <seealso cref="OiDataTable.GetColumn(int)"/>
    public void SetValue(int aColIndex, object aValue)
    {
      // This positional setter mirrors GetValue(int) and does no checking of its own before it
      // delegates to the column.
      Table.GetColumn(aColIndex).SetObjectValue(RowIndex, aValue);
    }

    /// <summary>
    /// Получает или устанавливает значение указанного столбца так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aName">Имя столбца.</param>
    /// <returns><see cref="OiDataColumn.AsObjectReturnType"/></returns>
    /// <exception cref="System.NullReferenceException">Если в указанном столбце нет значения для строки (см. <see cref="HasValue"/>).</exception>
    /// <seealso cref="OiDataTable.GetColumn(string)"/>
    public object this[string aName]
    {
      // The getter and the setter each do their own name lookup, so reading a cell and then
      // writing it back through this indexer resolves the column twice.
      get { return Table.GetColumn(aName).GetObjectValue(RowIndex); }
      set { Table.GetColumn(aName).SetObjectValue(RowIndex, value); }
    }

    /// <summary>
    /// Получает или устанавливает значение указанного столбца так, как оно было задано в <see cref="OiDataColumn.SetObjectValue"/>.
    /// </summary>
    /// <param name="aColumn">Колонка данных.</param>
    /// <returns><see cref="OiDataColumn.AsObjectReturnType"/></returns>
    /// <exception cref="System.ArgumentException">Если у любого аргумента указано недопустимое (<c>null</c>) значение или переданная колонка не имеет отношения к таблице данных.</exception>
    public object this[OiDataColumn aColumn]
    {
      get
      {
        // The ownership check runs on every get, so an invalid column fails here with
        // ArgumentException before any read happens.
        var lBaseColumn = OriginColumn(aColumn);
        return lBaseColumn.GetObjectValue(RowIndex);
      }
      set
      {
        // The setter repeats the check on its own, so a read-modify-write through this indexer
        // validates the column twice.
        var lBaseColumn = OriginColumn(aColumn);
        lBaseColumn.SetObjectValue(RowIndex, value);
      }
    }

    /// <summary>
    /// Turns a caller-supplied column into the concrete Columns.BaseColumn that all column-object
    /// overloads need, and throws ArgumentException for each of three failures. The checks run in a
    /// fixed order so that each failure reports its own message: first a missing column, then a
    /// column of another kind, then a column belonging to a different table.
    /// </summary>
    private Columns.BaseColumn OriginColumn(OiDataColumn aColumn)
    {
      // Null is tested first because the 'as' cast below also yields null for a null argument.
      // Without this check, a missing column would be reported as one that was not obtained from
      // the table.
      if (aColumn == null)
        throw new System.ArgumentException(@"Необходимо указать колонку.");
      // Only a BaseColumn exposes the Table link and the GetAs_/SetFrom_ members that the typed
      // accessors call, so any other OiDataColumn object is rejected here.
      var lBaseColumn = aColumn as Columns.BaseColumn;
      if (lBaseColumn == null)
        throw new System.ArgumentException(@"Необходимо указать колонку, полученную из запрашиваемой таблицы.");
      // ReferenceEquals tests object identity and ignores any equality overload. A column from a
      // second table with the same name and layout is therefore still refused. To reach the
      // same-named column of this row's table, use the by-name overload instead.
      if (!ReferenceEquals(lBaseColumn.Table, Table))
        throw new System.ArgumentException(@"Колонка не принадлежит запрашиваемой таблице.");
      return lBaseColumn;
    }

    /// <summary>
    /// Asks the column whether it has a value at RowIndex. This check is kept apart from IsNull,
    /// and this class does not relate the two answers to each other.
    /// </summary>
    public bool HasValue(string aName)
    {
      return Table.GetColumn(aName).HasValue(RowIndex);
    }

    /// <summary>
    /// OriginColumn runs first, so asking about a column from another table throws
    /// ArgumentException instead of returning false.
    /// </summary>
    public bool HasValue(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.HasValue(RowIndex);
    }

    /// <summary>
    /// Positional form of the same query, which skips OriginColumn because the column comes from
    /// Table itself.
    /// </summary>
    public bool HasValue(int aColIndex)
    {
      return Table.GetColumn(aColIndex).HasValue(RowIndex);
    }

    /// <summary>
    /// The null check on the cell is left entirely to the column, and the row adds no logic of its
    /// own.
    /// </summary>
    public bool IsNull(string aName)
    {
      return Table.GetColumn(aName).IsNull(RowIndex);
    }

    /// <summary>
    /// A column object from another table throws ArgumentException here rather than reporting on
    /// that table's entry.
    /// </summary>
    public bool IsNull(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.IsNull(RowIndex);
    }

    /// <summary>
    /// Positional variant. Like every int-index overload, it needs no ownership check because Table
    /// supplies the column.
    /// </summary>
    public bool IsNull(int aColIndex)
    {
      return Table.GetColumn(aColIndex).IsNull(RowIndex);
    }

    /// <summary>
    /// From here on every type follows one pattern. There are getters by name, by column object and
    /// by index, then the three matching setters, each mapping to GetAs_&lt;Type&gt; or
    /// SetFrom_&lt;Type&gt; on the column. Int8 is the signed byte, -128 to 127. Any conversion
    /// from the column's stored type happens inside GetAs_Int8, not in this class.
    /// </summary>
    public sbyte GetInt8(string aName)
    {
      return Table.GetColumn(aName).GetAs_Int8(RowIndex);
    }

    /// <summary>
    /// The column-object getter validates through OriginColumn first. The ArgumentException cases
    /// of that method therefore apply to this overload and to every typed overload that takes an
    /// OiDataColumn.
    /// </summary>
    public sbyte GetInt8(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Int8(RowIndex);
    }

    /// <summary>
    /// The index getter has no ownership check, and the meaning of the index follows the column
    /// order of Table.
    /// </summary>
    public sbyte GetInt8(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Int8(RowIndex);
    }

    /// <summary>
    /// SetFrom_Int8 receives the value as an sbyte. How it is stored in a column of some other type
    /// is decided by the column.
    /// </summary>
    public void SetInt8(string aName, sbyte aValue)
    {
      Table.GetColumn(aName).SetFrom_Int8(RowIndex, aValue);
    }

    public void SetInt8(OiDataColumn aCol, sbyte aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Int8(RowIndex, aValue);
    }

    public void SetInt8(int aColIndex, sbyte aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Int8(RowIndex, aValue);
    }

    /// <summary>
    /// The nullable forms use sbyte?, which lets the column return null where the plain form must
    /// return a number. What an empty or null cell yields here is decided by GetAs_NuInt8.
    /// </summary>
    public sbyte? GetNuInt8(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuInt8(RowIndex);
    }

    public sbyte? GetNuInt8(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuInt8(RowIndex);
    }

    public sbyte? GetNuInt8(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuInt8(RowIndex);
    }

    /// <summary>
    /// Passing null forwards null to SetFrom_NuInt8, and the column decides how that is recorded
    /// for RowIndex.
    /// </summary>
    public void SetNuInt8(string aName, sbyte? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuInt8(RowIndex, aValue);
    }

    public void SetNuInt8(OiDataColumn aCol, sbyte? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuInt8(RowIndex, aValue);
    }

    public void SetNuInt8(int aColIndex, sbyte? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuInt8(RowIndex, aValue);
    }

    /// <summary>
    /// Int16 group for short, covering -32768 to 32767, with the same three lookups and the same
    /// validation rules as Int8.
    /// </summary>
    public short GetInt16(string aName)
    {
      return Table.GetColumn(aName).GetAs_Int16(RowIndex);
    }

    public short GetInt16(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Int16(RowIndex);
    }

    public short GetInt16(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Int16(RowIndex);
    }

    public void SetInt16(string aName, short aValue)
    {
      Table.GetColumn(aName).SetFrom_Int16(RowIndex, aValue);
    }

    public void SetInt16(OiDataColumn aCol, short aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Int16(RowIndex, aValue);
    }

    public void SetInt16(int aColIndex, short aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Int16(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable Int16 group for short?, which passes null through both ways.
    /// </summary>
    public short? GetNuInt16(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuInt16(RowIndex);
    }

    public short? GetNuInt16(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuInt16(RowIndex);
    }

    public short? GetNuInt16(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuInt16(RowIndex);
    }

    public void SetNuInt16(string aName, short? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuInt16(RowIndex, aValue);
    }

    public void SetNuInt16(OiDataColumn aCol, short? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuInt16(RowIndex, aValue);
    }

    public void SetNuInt16(int aColIndex, short? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuInt16(RowIndex, aValue);
    }

    /// <summary>
    /// Int32 group for int. The enum accessors further down are built on GetAs_Int32 and
    /// SetFrom_Int32, so any conversion rule these column calls apply also governs enum access.
    /// </summary>
    public int GetInt32(string aName)
    {
      return Table.GetColumn(aName).GetAs_Int32(RowIndex);
    }

    public int GetInt32(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Int32(RowIndex);
    }

    public int GetInt32(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Int32(RowIndex);
    }

    public void SetInt32(string aName, int aValue)
    {
      Table.GetColumn(aName).SetFrom_Int32(RowIndex, aValue);
    }

    public void SetInt32(OiDataColumn aCol, int aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Int32(RowIndex, aValue);
    }

    public void SetInt32(int aColIndex, int aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Int32(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable Int32 group. GetNuEnum32 reads through GetAs_NuInt32, so enum nullability follows
    /// whatever this column call returns.
    /// </summary>
    public int? GetNuInt32(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuInt32(RowIndex);
    }

    public int? GetNuInt32(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuInt32(RowIndex);
    }

    public int? GetNuInt32(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuInt32(RowIndex);
    }

    /// <summary>
    /// These are the non-generic int? setters. The generic SetNuInt32&lt;TEnum&gt; overloads near
    /// the end share this name but take an enum-typed nullable.
    /// </summary>
    public void SetNuInt32(string aName, int? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuInt32(RowIndex, aValue);
    }

    public void SetNuInt32(OiDataColumn aCol, int? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuInt32(RowIndex, aValue);
    }

    public void SetNuInt32(int aColIndex, int? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuInt32(RowIndex, aValue);
    }

    /// <summary>
    /// Int64 group for long, covering -9223372036854775808 to 9223372036854775807.
    /// </summary>
    public long GetInt64(string aName)
    {
      return Table.GetColumn(aName).GetAs_Int64(RowIndex);
    }

    public long GetInt64(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Int64(RowIndex);
    }

    public long GetInt64(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Int64(RowIndex);
    }

    public void SetInt64(string aName, long aValue)
    {
      Table.GetColumn(aName).SetFrom_Int64(RowIndex, aValue);
    }

    public void SetInt64(OiDataColumn aCol, long aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Int64(RowIndex, aValue);
    }

    public void SetInt64(int aColIndex, long aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Int64(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable Int64 group for long?.
    /// </summary>
    public long? GetNuInt64(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuInt64(RowIndex);
    }

    public long? GetNuInt64(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuInt64(RowIndex);
    }

    public long? GetNuInt64(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuInt64(RowIndex);
    }

    public void SetNuInt64(string aName, long? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuInt64(RowIndex, aValue);
    }

    public void SetNuInt64(OiDataColumn aCol, long? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuInt64(RowIndex, aValue);
    }

    public void SetNuInt64(int aColIndex, long? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuInt64(RowIndex, aValue);
    }

    /// <summary>
    /// UInt8 group for byte, 0 to 255. UInt8 maps to byte, while Int8 above maps to sbyte.
    /// </summary>
    public byte GetUInt8(string aName)
    {
      return Table.GetColumn(aName).GetAs_UInt8(RowIndex);
    }

    public byte GetUInt8(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_UInt8(RowIndex);
    }

    public byte GetUInt8(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_UInt8(RowIndex);
    }

    public void SetUInt8(string aName, byte aValue)
    {
      Table.GetColumn(aName).SetFrom_UInt8(RowIndex, aValue);
    }

    public void SetUInt8(OiDataColumn aCol, byte aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_UInt8(RowIndex, aValue);
    }

    public void SetUInt8(int aColIndex, byte aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_UInt8(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable UInt8 group for byte?.
    /// </summary>
    public byte? GetNuUInt8(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuUInt8(RowIndex);
    }

    public byte? GetNuUInt8(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuUInt8(RowIndex);
    }

    public byte? GetNuUInt8(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuUInt8(RowIndex);
    }

    public void SetNuUInt8(string aName, byte? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuUInt8(RowIndex, aValue);
    }

    public void SetNuUInt8(OiDataColumn aCol, byte? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuUInt8(RowIndex, aValue);
    }

    public void SetNuUInt8(int aColIndex, byte? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuUInt8(RowIndex, aValue);
    }

    /// <summary>
    /// UInt16 group for ushort, 0 to 65535.
    /// </summary>
    public ushort GetUInt16(string aName)
    {
      return Table.GetColumn(aName).GetAs_UInt16(RowIndex);
    }

    public ushort GetUInt16(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_UInt16(RowIndex);
    }

    public ushort GetUInt16(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_UInt16(RowIndex);
    }

    public void SetUInt16(string aName, ushort aValue)
    {
      Table.GetColumn(aName).SetFrom_UInt16(RowIndex, aValue);
    }

    public void SetUInt16(OiDataColumn aCol, ushort aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_UInt16(RowIndex, aValue);
    }

    public void SetUInt16(int aColIndex, ushort aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_UInt16(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable UInt16 group for ushort?.
    /// </summary>
    public ushort? GetNuUInt16(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuUInt16(RowIndex);
    }

    public ushort? GetNuUInt16(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuUInt16(RowIndex);
    }

    public ushort? GetNuUInt16(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuUInt16(RowIndex);
    }

    public void SetNuUInt16(string aName, ushort? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuUInt16(RowIndex, aValue);
    }

    public void SetNuUInt16(OiDataColumn aCol, ushort? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuUInt16(RowIndex, aValue);
    }

    public void SetNuUInt16(int aColIndex, ushort? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuUInt16(RowIndex, aValue);
    }

    /// <summary>
    /// UInt32 group for uint, 0 to 4294967295.
    /// </summary>
    public uint GetUInt32(string aName)
    {
      return Table.GetColumn(aName).GetAs_UInt32(RowIndex);
    }

    public uint GetUInt32(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_UInt32(RowIndex);
    }

    public uint GetUInt32(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_UInt32(RowIndex);
    }

    public void SetUInt32(string aName, uint aValue)
    {
      Table.GetColumn(aName).SetFrom_UInt32(RowIndex, aValue);
    }

    public void SetUInt32(OiDataColumn aCol, uint aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_UInt32(RowIndex, aValue);
    }

    public void SetUInt32(int aColIndex, uint aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_UInt32(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable UInt32 group for uint?.
    /// </summary>
    public uint? GetNuUInt32(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuUInt32(RowIndex);
    }

    public uint? GetNuUInt32(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuUInt32(RowIndex);
    }

    public uint? GetNuUInt32(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuUInt32(RowIndex);
    }

    public void SetNuUInt32(string aName, uint? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuUInt32(RowIndex, aValue);
    }

    public void SetNuUInt32(OiDataColumn aCol, uint? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuUInt32(RowIndex, aValue);
    }

    public void SetNuUInt32(int aColIndex, uint? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuUInt32(RowIndex, aValue);
    }

    /// <summary>
    /// UInt64 group for ulong, up to 18446744073709551615. SetFrom_UInt64 decides whether a column
    /// of a signed or narrower type accepts such a value.
    /// </summary>
    public ulong GetUInt64(string aName)
    {
      return Table.GetColumn(aName).GetAs_UInt64(RowIndex);
    }

    public ulong GetUInt64(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_UInt64(RowIndex);
    }

    public ulong GetUInt64(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_UInt64(RowIndex);
    }

    public void SetUInt64(string aName, ulong aValue)
    {
      Table.GetColumn(aName).SetFrom_UInt64(RowIndex, aValue);
    }

    public void SetUInt64(OiDataColumn aCol, ulong aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_UInt64(RowIndex, aValue);
    }

    public void SetUInt64(int aColIndex, ulong aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_UInt64(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable UInt64 group for ulong?.
    /// </summary>
    public ulong? GetNuUInt64(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuUInt64(RowIndex);
    }

    public ulong? GetNuUInt64(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuUInt64(RowIndex);
    }

    public ulong? GetNuUInt64(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuUInt64(RowIndex);
    }

    public void SetNuUInt64(string aName, ulong? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuUInt64(RowIndex, aValue);
    }

    public void SetNuUInt64(OiDataColumn aCol, ulong? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuUInt64(RowIndex, aValue);
    }

    public void SetNuUInt64(int aColIndex, ulong? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuUInt64(RowIndex, aValue);
    }

    /// <summary>
    /// Float group for single-precision float. Rounding or conversion against the column's stored
    /// type lies with GetAs_Float and SetFrom_Float.
    /// </summary>
    public float GetFloat(string aName)
    {
      return Table.GetColumn(aName).GetAs_Float(RowIndex);
    }

    public float GetFloat(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Float(RowIndex);
    }

    public float GetFloat(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Float(RowIndex);
    }

    public void SetFloat(string aName, float aValue)
    {
      Table.GetColumn(aName).SetFrom_Float(RowIndex, aValue);
    }

    public void SetFloat(OiDataColumn aCol, float aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Float(RowIndex, aValue);
    }

    public void SetFloat(int aColIndex, float aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Float(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable float group for float?.
    /// </summary>
    public float? GetNuFloat(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuFloat(RowIndex);
    }

    public float? GetNuFloat(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuFloat(RowIndex);
    }

    public float? GetNuFloat(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuFloat(RowIndex);
    }

    public void SetNuFloat(string aName, float? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuFloat(RowIndex, aValue);
    }

    public void SetNuFloat(OiDataColumn aCol, float? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuFloat(RowIndex, aValue);
    }

    public void SetNuFloat(int aColIndex, float? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuFloat(RowIndex, aValue);
    }

    /// <summary>
    /// Double group for double precision. Like the other groups, it does no conversion in the row
    /// itself.
    /// </summary>
    public double GetDouble(string aName)
    {
      return Table.GetColumn(aName).GetAs_Double(RowIndex);
    }

    public double GetDouble(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Double(RowIndex);
    }

    public double GetDouble(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Double(RowIndex);
    }

    public void SetDouble(string aName, double aValue)
    {
      Table.GetColumn(aName).SetFrom_Double(RowIndex, aValue);
    }

    public void SetDouble(OiDataColumn aCol, double aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Double(RowIndex, aValue);
    }

    public void SetDouble(int aColIndex, double aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Double(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable double group for double?.
    /// </summary>
    public double? GetNuDouble(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuDouble(RowIndex);
    }

    public double? GetNuDouble(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuDouble(RowIndex);
    }

    public double? GetNuDouble(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuDouble(RowIndex);
    }

    public void SetNuDouble(string aName, double? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuDouble(RowIndex, aValue);
    }

    public void SetNuDouble(OiDataColumn aCol, double? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuDouble(RowIndex, aValue);
    }

    public void SetNuDouble(int aColIndex, double? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuDouble(RowIndex, aValue);
    }

    /// <summary>
    /// Decimal group for System.Decimal.
    /// </summary>
    public decimal GetDecimal(string aName)
    {
      return Table.GetColumn(aName).GetAs_Decimal(RowIndex);
    }

    public decimal GetDecimal(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Decimal(RowIndex);
    }

    public decimal GetDecimal(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Decimal(RowIndex);
    }

    public void SetDecimal(string aName, decimal aValue)
    {
      Table.GetColumn(aName).SetFrom_Decimal(RowIndex, aValue);
    }

    public void SetDecimal(OiDataColumn aCol, decimal aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Decimal(RowIndex, aValue);
    }

    public void SetDecimal(int aColIndex, decimal aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Decimal(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable decimal group for decimal?.
    /// </summary>
    public decimal? GetNuDecimal(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuDecimal(RowIndex);
    }

    public decimal? GetNuDecimal(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuDecimal(RowIndex);
    }

    public decimal? GetNuDecimal(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuDecimal(RowIndex);
    }

    public void SetNuDecimal(string aName, decimal? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuDecimal(RowIndex, aValue);
    }

    public void SetNuDecimal(OiDataColumn aCol, decimal? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuDecimal(RowIndex, aValue);
    }

    public void SetNuDecimal(int aColIndex, decimal? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuDecimal(RowIndex, aValue);
    }

    /// <summary>
    /// Char group for a single UTF-16 code unit.
    /// </summary>
    public char GetChar(string aName)
    {
      return Table.GetColumn(aName).GetAs_Char(RowIndex);
    }

    public char GetChar(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Char(RowIndex);
    }

    public char GetChar(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Char(RowIndex);
    }

    public void SetChar(string aName, char aValue)
    {
      Table.GetColumn(aName).SetFrom_Char(RowIndex, aValue);
    }

    public void SetChar(OiDataColumn aCol, char aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Char(RowIndex, aValue);
    }

    public void SetChar(int aColIndex, char aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Char(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable char group for char?.
    /// </summary>
    public char? GetNuChar(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuChar(RowIndex);
    }

    public char? GetNuChar(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuChar(RowIndex);
    }

    public char? GetNuChar(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuChar(RowIndex);
    }

    public void SetNuChar(string aName, char? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuChar(RowIndex, aValue);
    }

    public void SetNuChar(OiDataColumn aCol, char? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuChar(RowIndex, aValue);
    }

    public void SetNuChar(int aColIndex, char? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuChar(RowIndex, aValue);
    }

    /// <summary>
    /// DateTime group. The DateTime struct, including its Kind, is handed to and from the column
    /// without any conversion in this class.
    /// </summary>
    public System.DateTime GetDateTime(string aName)
    {
      return Table.GetColumn(aName).GetAs_DateTime(RowIndex);
    }

    public System.DateTime GetDateTime(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_DateTime(RowIndex);
    }

    public System.DateTime GetDateTime(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_DateTime(RowIndex);
    }

    public void SetDateTime(string aName, System.DateTime aValue)
    {
      Table.GetColumn(aName).SetFrom_DateTime(RowIndex, aValue);
    }

    public void SetDateTime(OiDataColumn aCol, System.DateTime aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_DateTime(RowIndex, aValue);
    }

    public void SetDateTime(int aColIndex, System.DateTime aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_DateTime(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable DateTime group for DateTime?.
    /// </summary>
    public System.DateTime? GetNuDateTime(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuDateTime(RowIndex);
    }

    public System.DateTime? GetNuDateTime(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuDateTime(RowIndex);
    }

    public System.DateTime? GetNuDateTime(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuDateTime(RowIndex);
    }

    public void SetNuDateTime(string aName, System.DateTime? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuDateTime(RowIndex, aValue);
    }

    public void SetNuDateTime(OiDataColumn aCol, System.DateTime? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuDateTime(RowIndex, aValue);
    }

    public void SetNuDateTime(int aColIndex, System.DateTime? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuDateTime(RowIndex, aValue);
    }

    /// <summary>
    /// Guid group for System.Guid.
    /// </summary>
    public System.Guid GetGuid(string aName)
    {
      return Table.GetColumn(aName).GetAs_Guid(RowIndex);
    }

    public System.Guid GetGuid(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Guid(RowIndex);
    }

    public System.Guid GetGuid(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Guid(RowIndex);
    }

    public void SetGuid(string aName, System.Guid aValue)
    {
      Table.GetColumn(aName).SetFrom_Guid(RowIndex, aValue);
    }

    public void SetGuid(OiDataColumn aCol, System.Guid aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Guid(RowIndex, aValue);
    }

    public void SetGuid(int aColIndex, System.Guid aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Guid(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable Guid group for Guid?.
    /// </summary>
    public System.Guid? GetNuGuid(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuGuid(RowIndex);
    }

    public System.Guid? GetNuGuid(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuGuid(RowIndex);
    }

    public System.Guid? GetNuGuid(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuGuid(RowIndex);
    }

    public void SetNuGuid(string aName, System.Guid? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuGuid(RowIndex, aValue);
    }

    public void SetNuGuid(OiDataColumn aCol, System.Guid? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuGuid(RowIndex, aValue);
    }

    public void SetNuGuid(int aColIndex, System.Guid? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuGuid(RowIndex, aValue);
    }

    /// <summary>
    /// Bool group for bool.
    /// </summary>
    public bool GetBool(string aName)
    {
      return Table.GetColumn(aName).GetAs_Bool(RowIndex);
    }

    public bool GetBool(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_Bool(RowIndex);
    }

    public bool GetBool(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_Bool(RowIndex);
    }

    public void SetBool(string aName, bool aValue)
    {
      Table.GetColumn(aName).SetFrom_Bool(RowIndex, aValue);
    }

    public void SetBool(OiDataColumn aCol, bool aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Bool(RowIndex, aValue);
    }

    public void SetBool(int aColIndex, bool aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_Bool(RowIndex, aValue);
    }

    /// <summary>
    /// Nullable bool group, where bool? allows true, false or null.
    /// </summary>
    public bool? GetNuBool(string aName)
    {
      return Table.GetColumn(aName).GetAs_NuBool(RowIndex);
    }

    public bool? GetNuBool(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_NuBool(RowIndex);
    }

    public bool? GetNuBool(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_NuBool(RowIndex);
    }

    public void SetNuBool(string aName, bool? aValue)
    {
      Table.GetColumn(aName).SetFrom_NuBool(RowIndex, aValue);
    }

    public void SetNuBool(OiDataColumn aCol, bool? aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuBool(RowIndex, aValue);
    }

    public void SetNuBool(int aColIndex, bool? aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_NuBool(RowIndex, aValue);
    }

    /// <summary>
    /// String group. String is a reference type, so there is no separate Nu variant, and a null
    /// string goes straight through to SetFrom_String.
    /// </summary>
    public string GetString(string aName)
    {
      return Table.GetColumn(aName).GetAs_String(RowIndex);
    }

    public string GetString(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_String(RowIndex);
    }

    public string GetString(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_String(RowIndex);
    }

    public void SetString(string aName, string aValue)
    {
      Table.GetColumn(aName).SetFrom_String(RowIndex, aValue);
    }

    public void SetString(OiDataColumn aCol, string aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_String(RowIndex, aValue);
    }

    public void SetString(int aColIndex, string aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_String(RowIndex, aValue);
    }

    /// <summary>
    /// The enum getters read the cell as Int32 and convert it with
    /// NumericCastTo&lt;TEnum&gt;.From&lt;int&gt;. For example, with enum Color { Red = 2 }, a cell
    /// holding 2 returns Color.Red. The constraint is only 'struct', so the compiler does not limit
    /// TEnum to enums, and NumericCastTo decides what other structs it accepts.
    /// </summary>
    public TEnum GetEnum32<TEnum>(string aName) where TEnum: struct
    {
      return NumericCastTo<TEnum>.From<int>(Table.GetColumn(aName).GetAs_Int32(RowIndex));
    }

    public TEnum GetEnum32<TEnum>(OiDataColumn aCol) where TEnum : struct
    {
      var lBaseColumn = OriginColumn(aCol);
      return NumericCastTo<TEnum>.From<int>(lBaseColumn.GetAs_Int32(RowIndex));
    }

    public TEnum GetEnum32<TEnum>(int aColIndex) where TEnum : struct
    {
      return NumericCastTo<TEnum>.From<int>(Table.GetColumn(aColIndex).GetAs_Int32(RowIndex));
    }

    /// <summary>
    /// This is the reverse direction. NumericCastTo&lt;int&gt;.From infers TEnum from aValue, and
    /// the resulting int is written through SetFrom_Int32, so Color.Red is stored as 2.
    /// </summary>
    public void SetEnum32<TEnum>(string aName, TEnum aValue) where TEnum : struct
    {
      Table.GetColumn(aName).SetFrom_Int32(RowIndex, NumericCastTo<int>.From(aValue));
    }

    public void SetEnum32<TEnum>(OiDataColumn aCol, TEnum aValue) where TEnum : struct
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_Int32(RowIndex, NumericCastTo<int>.From(aValue));
    }

    public void SetEnum32<TEnum>(int aColIndex, TEnum aValue) where TEnum : struct
    {
      Table.GetColumn(aColIndex).SetFrom_Int32(RowIndex, NumericCastTo<int>.From(aValue));
    }

    /// <summary>
    /// The nullable enum getters read GetAs_NuInt32 and convert with NumericCastTo&lt;TEnum?&gt;,
    /// so a null from the column goes to the nullable conversion rather than to the plain one.
    /// </summary>
    public TEnum? GetNuEnum32<TEnum>(string aName) where TEnum : struct
    {
      return NumericCastTo<TEnum?>.From<int>(Table.GetColumn(aName).GetAs_NuInt32(RowIndex));
    }

    public TEnum? GetNuEnum32<TEnum>(OiDataColumn aCol) where TEnum : struct
    {
      var lBaseColumn = OriginColumn(aCol);
      return NumericCastTo<TEnum?>.From<int>(lBaseColumn.GetAs_NuInt32(RowIndex));
    }

    public TEnum? GetNuEnum32<TEnum>(int aColIndex) where TEnum : struct
    {
      return NumericCastTo<TEnum?>.From<int>(Table.GetColumn(aColIndex).GetAs_NuInt32(RowIndex));
    }

    /// <summary>
    /// These nullable enum setters share the name SetNuInt32 with the int? setters above. When a
    /// plain int? is passed, C# overload resolution prefers the non-generic overload, so these are
    /// reached with an enum-typed nullable such as Color?. The value becomes int? through
    /// NumericCastTo&lt;int?&gt; and is stored by SetFrom_NuInt32.
    /// </summary>
    public void SetNuInt32<TEnum>(string aName, TEnum? aValue) where TEnum : struct
    {
      Table.GetColumn(aName).SetFrom_NuInt32(RowIndex, NumericCastTo<int?>.From(aValue));
    }

    /// <summary>
    /// The column-object variant validates ownership before the enum value is converted and
    /// written.
    /// </summary>
    public void SetNuInt32<TEnum>(OiDataColumn aCol, TEnum? aValue) where TEnum : struct
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_NuInt32(RowIndex, NumericCastTo<int?>.From(aValue));
    }

    public void SetNuInt32<TEnum>(int aColIndex, TEnum? aValue) where TEnum : struct
    {
      Table.GetColumn(aColIndex).SetFrom_NuInt32(RowIndex, NumericCastTo<int?>.From(aValue));
    }

    /// <summary>
    /// Byte array group. Because byte[] is a reference type there is no Nu variant, and this class
    /// itself neither copies nor checks the array the column returns.
    /// </summary>
    public byte[] GetByteArray(string aName)
    {
      return Table.GetColumn(aName).GetAs_ByteArray(RowIndex);
    }

    public byte[] GetByteArray(OiDataColumn aCol)
    {
      var lBaseColumn = OriginColumn(aCol);
      return lBaseColumn.GetAs_ByteArray(RowIndex);
    }

    public byte[] GetByteArray(int aColIndex)
    {
      return Table.GetColumn(aColIndex).GetAs_ByteArray(RowIndex);
    }

    /// <summary>
    /// The setter hands the caller's array reference to SetFrom_ByteArray unchanged, and the column
    /// decides what it keeps.
    /// </summary>
    public void SetByteArray(string aName, byte[] aValue)
    {
      Table.GetColumn(aName).SetFrom_ByteArray(RowIndex, aValue);
    }

    public void SetByteArray(OiDataColumn aCol, byte[] aValue)
    {
      var lBaseColumn = OriginColumn(aCol);
      lBaseColumn.SetFrom_ByteArray(RowIndex, aValue);
    }

    public void SetByteArray(int aColIndex, byte[] aValue)
    {
      Table.GetColumn(aColIndex).SetFrom_ByteArray(RowIndex, aValue);
    }
  }
}
