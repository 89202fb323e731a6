/*
 * Describes one row or cell operation on a document's big-data storage as a serializable CSLA
 * criteria object. The document ID, operation code and part ID are always supplied, while the
 * database and table names, the row, cell and column coordinates, a value, child rows and two
 * flags are optional. The constructor loads every field through LoadProperty and the get-only
 * properties read them back, so the criteria is fixed after construction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Csla;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BigData.Criteria
{ 
	[Serializable]
	public class RowCellBigDataCriteria : CriteriaBase<RowCellBigDataCriteria>
	{
	  public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
	  public Guid DocId
	  {
	   get { return ReadProperty(DocIdProperty); }
	  }
	  public static readonly PropertyInfo<BigDataOperaionTypeEnum> OperationCodeProperty = RegisterProperty<BigDataOperaionTypeEnum>(c => c.OperationCode);
	  public BigDataOperaionTypeEnum OperationCode
	  {
	   get { return ReadProperty(OperationCodeProperty); }
	  }
	  public static readonly PropertyInfo<Int32> PartIdProperty = RegisterProperty<Int32>(c => c.PartId);
	  public Int32 PartId
	  {
	   get { return ReadProperty(PartIdProperty); }
	  }
	  public static readonly PropertyInfo<String> DbNameProperty = RegisterProperty<String>(c => c.DbName);
	  public String DbName
	  {
	   get { return ReadProperty(DbNameProperty); }
	  }
	  public static readonly PropertyInfo<String> TbNameProperty = RegisterProperty<String>(c => c.TbName);
	  public String TbName
	  {
	   get { return ReadProperty(TbNameProperty); }
	  }
	  /// <summary>
	  /// RowId, CellId and ColNo are nullable, so an omitted coordinate stays null and is
	  /// distinguishable from an explicit 0.
	  /// </summary>
	  public static readonly PropertyInfo<Int32?> RowIdProperty = RegisterProperty<Int32?>(c => c.RowId);
	  public Int32? RowId
	  {
	   get { return ReadProperty(RowIdProperty); }
	  }
	  public static readonly PropertyInfo<Int64?> CellIdProperty = RegisterProperty<Int64?>(c => c.CellId);
	  public Int64? CellId
	  {
	   get { return ReadProperty(CellIdProperty); }
	  }
	  public static readonly PropertyInfo<Int32?> ColNoProperty = RegisterProperty<Int32?>(c => c.ColNo);
	  public Int32? ColNo
	  {
	   get { return ReadProperty(ColNoProperty); }
	  }
	  public static readonly PropertyInfo<String> ValueProperty = RegisterProperty<String>(c => c.Value);
	  public String Value
	  {
	   get { return ReadProperty(ValueProperty); }
	  }
	  /// <summary>
	  /// Null unless a list is passed to the constructor.
	  /// </summary>
	  public static readonly PropertyInfo<List<B2BgRow>> ChildRowsProperty = RegisterProperty<List<B2BgRow>>(c => c.ChildRows);
	  public List<B2BgRow> ChildRows
	  {
	   get { return ReadProperty(ChildRowsProperty); }
	  }
	  /// <summary>
	  /// IsNullCreate and IsEdited both default to false when not supplied.
	  /// </summary>
	  public static readonly PropertyInfo<Boolean> IsNullCreateProperty = RegisterProperty<Boolean>(c => c.IsNullCreate);
	  public Boolean IsNullCreate
	  {
	   get { return ReadProperty(IsNullCreateProperty); }
	  }
	  public static readonly PropertyInfo<Boolean> IsEditedProperty = RegisterProperty<Boolean>(c => c.IsEdited);
	  public Boolean IsEdited
	  {
	   get { return ReadProperty(IsEditedProperty); }
	  }


		/// <summary>
		/// Only docId, operationCode and partId are required; the other nine parameters default to
		/// null or false. The loads below run in a different order from the parameters, which does
		/// no harm because each LoadProperty writes its own independent field.
		/// </summary>
		public RowCellBigDataCriteria(Guid docId, BigDataOperaionTypeEnum operationCode, int partId, string dbName = null, string tbName = null, int? rowId = null, long? cellId = null, int? colNo = null, string value = null, List<B2BgRow> list = null, Boolean isNullCreate = false, Boolean isEdited = false)
		{
		LoadProperty(DocIdProperty, docId);
		LoadProperty(OperationCodeProperty, operationCode);
		LoadProperty(RowIdProperty, rowId);
		LoadProperty(CellIdProperty, cellId);
		LoadProperty(ColNoProperty, colNo);
		LoadProperty(ValueProperty, value);
		LoadProperty(ChildRowsProperty, list);
		LoadProperty(DbNameProperty, dbName);
		LoadProperty(PartIdProperty, partId);
		LoadProperty(TbNameProperty, tbName);
		LoadProperty(IsNullCreateProperty, isNullCreate);
		LoadProperty(IsEditedProperty, isEdited);
		}
	}
}
