/*
 * Holds tabular data column by column: each column is a BaseColumn made by BaseColumn.CreateColumn
 * from an OiDataType, kept in a position-ordered array and in a case-insensitive name dictionary,
 * and each OiDataRow is built from the table and a row index. All columns must be added before the
 * first row; adding a row grows every column by one cell and appends a matching OiDataRow.
 * Serialization saves both counts and lets each column write its cells under its own key prefix,
 * and loading rebuilds columns, then rows, in that order. ToDataTable, ColumnToList and
 * ColumnToArray copy contents out through OiDataRow.GetValue.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Security.Permissions;

using DrasaVex.CoreLib.Data.Columns;

namespace DrasaVex.CoreLib.Data
{
	/// <summary>
	/// With ISerializable the formatter calls GetObjectData to save and the protected
	/// (SerializationInfo, StreamingContext) constructor to load, instead of copying fields.
	/// </summary>
	[Serializable]
	public class OiDataTable : ISerializable, System.Collections.IEnumerable
	{
		#region ColumnX
		/// <summary>
		/// Pairs a type code with a typed List&lt;T&gt; kept as object in Data; the constructor
		/// picks T from the code, using T? for each Nu code, and throws for any code not listed,
		/// such as None. String and ByteArray have no Nu case; their lists can already hold null.
		/// </summary>
		internal class ColumnX
		{
			public ColumnX( OiDataType aType )
			{
				this.Type = aType;
				switch( aType )
				{
					case OiDataType.Int8: Data = new List<SByte>(); break;
					case OiDataType.Int16: Data = new List<Int16>(); break;
					case OiDataType.Int32: Data = new List<Int32>(); break;
					case OiDataType.Int64: Data = new List<Int64>(); break;
					case OiDataType.UInt8: Data = new List<Byte>(); break;
					case OiDataType.UInt16: Data = new List<UInt16>(); break;
					case OiDataType.UInt32: Data = new List<UInt32>(); break;
					case OiDataType.UInt64: Data = new List<UInt64>(); break;
					case OiDataType.Float: Data = new List<Single>(); break;
					case OiDataType.Double: Data = new List<Double>(); break;
					case OiDataType.Decimal: Data = new List<Decimal>(); break;
					case OiDataType.DateTime: Data = new List<DateTime>(); break;
					case OiDataType.Guid: Data = new List<Guid>(); break;
					case OiDataType.Bool: Data = new List<Boolean>(); break;
					case OiDataType.Char: Data = new List<Char>(); break;
					case OiDataType.String: Data = new List<String>(); break;
					case OiDataType.ByteArray: Data = new List<Byte[]>(); break;
					//
					case OiDataType.NuInt8: Data = new List<SByte?>(); break;
					case OiDataType.NuInt16: Data = new List<Int16?>(); break;
					case OiDataType.NuInt32: Data = new List<Int32?>(); break;
					case OiDataType.NuInt64: Data = new List<Int64?>(); break;
					case OiDataType.NuUInt8: Data = new List<Byte?>(); break;
					case OiDataType.NuUInt16: Data = new List<UInt16?>(); break;
					case OiDataType.NuUInt32: Data = new List<UInt32?>(); break;
					case OiDataType.NuUInt64: Data = new List<UInt64?>(); break;
					case OiDataType.NuFloat: Data = new List<Single?>(); break;
					case OiDataType.NuDouble: Data = new List<Double?>(); break;
					case OiDataType.NuDecimal: Data = new List<Decimal?>(); break;
					case OiDataType.NuDateTime: Data = new List<DateTime?>(); break;
					case OiDataType.NuGuid: Data = new List<Guid?>(); break;
					case OiDataType.NuBool: Data = new List<Boolean?>(); break;
					case OiDataType.NuChar: Data = new List<Char?>(); break;

					default:
						throw new ArgumentException( "Тип " + ( (Int32)aType ).ToString() + " не поддерживается." );
				}
			}
			//
			public Int32 Index;
			public String Name;
			public OiDataType Type;
			public object Data;
		}
		#endregion

		#region private
		/// <summary>
		/// fColsCount equals fColumns.Length, and fRowsCount equals fRows.Count and the cell count
		/// of each column.
		/// </summary>
		private Int32 fColsCount = 0;
		private Int32 fRowsCount = 0;

		private BaseColumn[] fColumns = new BaseColumn[0];
		/// <summary>
		/// Ordinal, case-insensitive keys: "Id" and "ID" collide, and registering the second throws
		/// from Dictionary.Add.
		/// </summary>
		private readonly Dictionary<String, BaseColumn> fColumnsByName = new Dictionary<String, BaseColumn>( StringComparer.OrdinalIgnoreCase );
		private readonly List<OiDataRow> fRows = new List<OiDataRow>();
		#endregion

		#region Constructor
		public OiDataTable() {}
		//
		/// <summary>
		/// Пример: var dt = new OiDataTable( "ИмяКолонки2", typeof(int?), "ИмяКолонки", typeof(String) );
		/// </summary>
		public OiDataTable( params Object[] aColumns )
		{
			// Arguments are name/type pairs: new OiDataTable("A", typeof(int?), "B",
			// OiDataType.String) gives column 0 "A", typed by OiDataTypeUtils.GetDataType, and
			// column 1 "B" of type String. An odd count, a null or non-string name, a null type or
			// OiDataType.None throws.
			Int32 colsCount = aColumns.Length;
			if( colsCount % 2 != 0 ) throw InvalidColumnsList();
			for( int i = 0; i < colsCount; i += 2 )
			{
				String colName = null;
				var colType = OiDataType.None;
				if( aColumns[i] == null ) throw InvalidColumnsList();
				//
				if( aColumns[i].GetType() != typeof( String ) ) throw InvalidColumnsList();
				colName = aColumns[i] as String;
				//
				if( aColumns[i + 1] == null ) throw InvalidColumnsList();
				else if( aColumns[i + 1].GetType() == typeof( OiDataType ) )
				{
					colType = (OiDataType)aColumns[i + 1];
					if( colType == OiDataType.None ) throw InvalidColumnsList();
				}
				else if( aColumns[i + 1] is Type )
				{
					// A type mapped to None gets a message naming the type instead of the generic
					// pair error.
					var srcType = aColumns[i + 1] as Type;
					colType = OiDataTypeUtils.GetDataType( srcType );
					if( colType == OiDataType.None ) throw new ArgumentException( "Тип " + srcType.ToString() + " не поддерживается." );
				}
				else throw InvalidColumnsList();
				//
				this.AddColumn( colName, colType );
			}
		}
		#endregion

		#region Columns
		public OiDataColumn AddColumn( string aName, OiDataType aType )
		{
			// Columns are frozen once a row exists, because IntAddEmptyRow grows only the columns
			// present at that time, so a later column would hold fewer cells than there are rows.
			if( this.fRowsCount > 0 ) throw new InvalidOperationException( "Все колонки должны быть определены до начала заполнения данными." );
			//
			var col = BaseColumn.CreateColumn( aType );
			col.Name = aName;
			//
			IntAddColumn( col );
			return col;
		}
		// Column list as a collection initializer: new OiDataTable { {"ID", typeof(Guid)}, ... }.
		public void Add( string aName, Type aSysType ) { AddColumn( aName, aSysType ); }
		/// <summary>
		/// IEnumerable is what lets C# accept the collection-initializer form that calls Add;
		/// enumeration yields the BaseColumn objects in index order.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return fColumns.GetEnumerator(); }
		public OiDataColumn AddColumn( string aName, Type aSysType )
		{
			if( this.fRowsCount > 0 ) throw new InvalidOperationException( "Все колонки должны быть определены до начала заполнения данными." );
			var dataType = OiDataTypeUtils.GetDataType( aSysType );
			if( dataType == OiDataType.None ) throw new ArgumentException( "Тип " + aSysType.ToString() + " не поддерживается." );
			//
			var col = BaseColumn.CreateColumn( dataType );
			col.Name = aName;
			//
			IntAddColumn( col );
			return col;
		}
		//
		private void IntAddColumn( BaseColumn aColumn )
		{
			// Resizing to exactly fColsCount + 1 leaves no spare null slots, so Columns and the
			// enumerator can expose the array directly; each column gets its position and owning
			// table before it is registered by name.
			Array.Resize( ref this.fColumns, fColsCount + 1 );
			fColumns[fColsCount] = aColumn;
			aColumn.Index = fColsCount;
			aColumn.Table = this;
			fColsCount++;
			//
			this.fColumnsByName.Add( aColumn.Name, aColumn );
		}
		//
		public OiDataColumn FindColumn( String aName )
		{
			BaseColumn result = null;
			// Throws for an unknown name; TryFindColumn returns null instead, and
			// GetColumn(String) behaves like this but returns BaseColumn.
			if( this.fColumnsByName.TryGetValue( aName, out result ) ) return result;
			else
			{
				throw new ArgumentException( "Колонка " + aName + " не найдена." );
			}
		}
		//
		public OiDataColumn TryFindColumn( String aName )
		{
			BaseColumn result = null;
			if( this.fColumnsByName.TryGetValue( aName, out result ) ) return result;
			else
				return null;
		}
		#endregion

		#region Rows
		/// <summary>
		/// The underlying list itself is returned, not a copy, so it reflects rows added later.
		/// </summary>
		public IReadOnlyList<OiDataRow> Rows { get { return fRows; } }
		/// <summary>
		/// Выдать количество записей ОБЩЕЕ (без учета наличия фильтра во View - в отличие OiDataView.RowCount)
		/// </summary>
		public Int32 RowCount { get { return fRowsCount;} }
		//
		/// <summary>
		/// Для перебора колонок OiDataColumn используем IReadOnlyList
		/// </summary>
		public IReadOnlyList<OiDataColumn> Columns { get { return fColumns; } }
		public Int32 ColCount { get { return fColsCount; } }
		#endregion

		#region AddRow
		/// <summary>
		/// Добавить новую запись
		/// </summary>
		public OiDataRow AddRow() { return this.IntAddEmptyRow(); }
		//
		/// <summary>
		/// Добавить новую запись и заполнить её значениями из параметров.
		/// Количество параметров не должно превышать количество колонок
		/// </summary>
		public OiDataRow AddRow( params Object[] aValues ) { return AddRowWithValuesArray( aValues ); }
		#endregion

		#region AddRowWithValuesArray
		/// <summary>
		/// Добавить новую запись и заполнить её значениями из массива.
		/// Порядок полей должен совпадать с порядком колонок
		/// </summary>
		internal OiDataRow AddRowWithValuesArray( object[] aValues )
		{
			// A null array gives an empty row. Values fill columns from index 0 on; with fewer
			// values than columns the rest keep what Grow gave them, so three columns and { "x", 5
			// } set only columns 0 and 1.
			if( aValues == null ) return this.IntAddEmptyRow();
			if( this.fColsCount == 0 ) throw new InvalidOperationException( "Необходимо определить колонки перед добавлением записей." );
			if( this.fColsCount < aValues.Length ) throw new InvalidOperationException( "Количество значений больше количества колонок таблицы." );
			OiDataRow row = this.IntAddEmptyRow();
			//
			var rowIndex = row.RowIndex;
			var i = -1;
			foreach( var value in aValues )
			{
				i++;
				this.fColumns[i].SetObjectValue( rowIndex, value );
			}
			return row;
		}
		#endregion

		#region AddRow
		/// <summary>
		/// Добавить новую запись и заполнить её из DataRow.
		/// Порядок полей в записе-источнике и в таблице-приемнике должен совпадать
		/// </summary>
		public OiDataRow AddRow( System.Data.IDataRecord aDataRecord ) { return AddRow( aDataRecord, 0, aDataRecord.FieldCount ); }
		//
		/// <summary>
		/// Добавить новую запись и заполнить её из DataRow.
		/// Колонки сквозным образом заполняются полями записи-источника (aStartFieldNum...aFieldsCount)
		/// </summary>
		public OiDataRow AddRow( System.Data.IDataRecord aDataRecord, int aStartFieldNum, int aFieldsCount )
		{
			// Field aStartFieldNum + i goes to column i: start 2 with count 3 copies fields 2, 3
			// and 4 into columns 0, 1 and 2. The one-argument overload passes 0 and the record's
			// FieldCount.
			if( this.fColsCount == 0 ) throw new InvalidOperationException( "Необходимо определить колонки перед добавлением записей." );
			if( this.fColsCount < aFieldsCount ) throw new InvalidOperationException( "Количество значений больше количества колонок таблицы." );
			OiDataRow row = this.IntAddEmptyRow();
			//
			var rowIndex = row.RowIndex;
			for( int i = 0; i < aFieldsCount; i++ )
				this.fColumns[i].SetObjectValue( rowIndex, aDataRecord[aStartFieldNum + i] );

			return row;
		}
		#endregion

		#region IntAddEmptyRow
		internal OiDataRow IntAddEmptyRow()
		{
			if( this.fColsCount == 0 ) throw new InvalidOperationException( "Необходимо определить колонки перед добавлением записей." );
			// Every column gains a cell before the count rises, so the new row's index is the old
			// count: the first row gets 0.
			for( int i = 0; i < fColsCount; i++ )
				this.fColumns[i].Grow();
			fRowsCount++;
			var result = new OiDataRow( this, this.fRowsCount - 1 );
			fRows.Add( result );
			return result;
		}
		#endregion

		#region IntGetColumn
		internal BaseColumn GetColumn( Int32 aIndex ) { return this.fColumns[aIndex]; }
		internal BaseColumn GetColumn( String aName )
		{
			BaseColumn result = null;
			if( this.fColumnsByName.TryGetValue( aName, out result ) ) return result;
			else
			{
				throw new ArgumentException( "Колонка " + aName + " не найдена." );
			}
		}
		#endregion

		#region Serialization
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo aInfo, StreamingContext aContext )
		{
			// These keys must match what the protected constructor reads: "ColsCount",
			// "RowsCount", and per-column prefixes c0_, c1_ and so on.
			if( aInfo == null ) throw new ArgumentNullException( "aInfo" );
			//
			aInfo.AddValue( "ColsCount", this.fColsCount );
			aInfo.AddValue( "RowsCount", this.fRowsCount );
			//
			if( fColsCount > 0 )
			{
				for( int i = 0; i < fColsCount; i++ )
					this.fColumns[i].Serialize( aInfo, aContext, "c" + i.ToString() + "_" );
			}
		}
		//
		protected OiDataTable( SerializationInfo aInfo, StreamingContext aContext )
		{
			// проверяем правильность входных параметров
			if( aInfo == null ) throw new ArgumentNullException( "aInfo" );
			// десериализуем
			var tmpColsCount = (Int32)aInfo.GetValue( "ColsCount", typeof( Int32 ) );
			var tmpRowsCount = (Int32)aInfo.GetValue( "RowsCount", typeof( Int32 ) );
			//
			if( tmpColsCount > 0 )
			{
				for( int i = 0; i < tmpColsCount; i++ )
				{
					// Columns are rebuilt in saved order through IntAddColumn, which restores
					// index, table link and name lookup; a column whose cell count differs from
					// RowsCount aborts loading. Rows are recreated afterwards, indexed 0 to
					// RowsCount - 1.
					var col = BaseColumn.CreateDeserialized( aInfo, aContext, "c" + i.ToString() + "_" );
					if( col.Count != tmpRowsCount ) throw new InvalidOperationException( "Ошибка десериализации (несоответствие количества строк)." );
					this.IntAddColumn( col );
				}
			}
			if( tmpRowsCount > 0 )
			{
				for( int i = 0; i < tmpRowsCount; i++ ) this.fRows.Add( new OiDataRow( this, i ) );
			}
			fRowsCount = tmpRowsCount;
		}
		#endregion

		#region ToDataTable
		public System.Data.DataTable ToDataTable()
		{
			System.Data.DataTable result = new System.Data.DataTable();
			foreach( var col in this.fColumns )
			{
				// DataColumn.DataType does not accept Nullable types, so decimal? is unwrapped to
				// decimal; non-nullable types pass through the ??.
				System.Data.DataColumn col1 = new System.Data.DataColumn
				{
					ColumnName = col.Name,
					DataType = Nullable.GetUnderlyingType( col.DataTypeInfo ) ?? col.DataTypeInfo,
					Caption = col.Name
				};
				//
				result.Columns.Add( col1 );
			}
			//
			foreach( var row in this.Rows )
			{
				// Cells are copied by position, which lines up because both tables received their
				// columns in the same order.
				System.Data.DataRow row1 = result.NewRow();

				for( int i = 0; i < this.fColsCount; i++ )
				{
					var val = row.GetValue( i );
					// DataTable holds no Nullable types: a null cell goes in as DBNull.
					row1[i] = val ?? DBNull.Value;
				}
				//
				result.Rows.Add( row1 );
			}
			//
			return result;
		}
		#endregion

		#region ColumnToList
		public List<T> ColumnToList<T>( String aColumnName )
		{
			var list = new List<T>();
			// The (T) cast unboxes, so T must be the exact type GetValue boxes or its Nullable
			// form; another numeric type throws InvalidCastException, and a null value cast to a
			// non-nullable value type throws too.
			var col = this.FindColumn( aColumnName );
			//
			foreach( var row in this.Rows ) list.Add( (T)row.GetValue( col ) );
			return list;
		}
		#endregion

		#region ColumnToArray<T>
		public T[] ColumnToArray<T>( String aColumnName )
		{
			var count = this.RowCount;
			// An empty table returns before the column lookup, so an unknown name throws only when
			// rows exist.
			if( count <= 0 ) return new T[0];
			//
			var result = new T[count];
			var col = this.FindColumn( aColumnName );
			//
			var i = -1;
			foreach( var row in this.Rows )
			{
				i++;
				if( i >= count ) break; // защитный предохранитель от выхода за границы массива
				//
				result[i] = (T)row.GetValue( col );
			}
			//
			return result;
		}
		#endregion

		#region Misc
		/// <summary>
		/// Returns rather than throws, so each check in the constructor reads throw
		/// InvalidColumnsList().
		/// </summary>
		private static ArgumentException InvalidColumnsList()
		{
			return new ArgumentException( "Ожидается список из чередующихся пар с именем и типом колонок." );
		}
		#endregion

		#region NewMock
		/// <summary>
		/// Builds a table with columns Name (String) and Value (from typeof(Int32?)) and no rows.
		/// </summary>
		public static OiDataTable NewMock()
		{
			return new OiDataTable(
				"Name", typeof( String ),
				"Value", typeof( Int32? ) );
		}
		#endregion
	}
}
