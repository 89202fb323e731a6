/*
 * Bundles the parameters for fetching rows of one document part, starting from a given row ID, as
 * a serializable CSLA criteria object. Each value is written once in the constructor with
 * LoadProperty and read back through get-only properties, so an instance stays fixed once built.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace DrasaVex.Domain.BigData.Criteria
{ 
	[Serializable]
	public class ListRowsInfoCriteria : CriteriaBase<ListRowsInfoCriteria>
	{
	  public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
	  public Guid DocId
	  {
	   get { return ReadProperty(DocIdProperty); }
	  }
	  public static readonly PropertyInfo<String> DataBaseNumProperty = RegisterProperty<String>(c => c.DataBaseNum);
	  public String DataBaseNum
	  {
	   get { return ReadProperty(DataBaseNumProperty); }
	  }
	  public static readonly PropertyInfo<String> TableNumProperty = RegisterProperty<String>(c => c.TableNum);
	  public String TableNum
	  {
	   get { return ReadProperty(TableNumProperty); }
	  }
	  public static readonly PropertyInfo<String> PartCodeProperty = RegisterProperty<String>(c => c.PartCode);
	  public String PartCode
	  {
	   get { return ReadProperty(PartCodeProperty); }
	  }
	  /// <summary>
	  /// Required by the constructor, unlike RowCount, which falls back to 0 when omitted.
	  /// </summary>
	  public static readonly PropertyInfo<Int32> RowIdProperty = RegisterProperty<Int32>(c => c.RowId);
	  public Int32 RowId
	  {
	   get { return ReadProperty(RowIdProperty); }
	  }
	  public static readonly PropertyInfo<Int32> RowCountProperty = RegisterProperty<Int32>(c => c.RowCount);
	  public Int32 RowCount
	  {
	   get { return ReadProperty(RowCountProperty); }
	  }
	  /// <summary>
	  /// Stays false unless the caller explicitly passes true.
	  /// </summary>
	  public static readonly PropertyInfo<Boolean> IncludeChildRecordsProperty = RegisterProperty<Boolean>(c => c.IncludeChildRecords);
	  public Boolean IncludeChildRecords
	  {
	   get { return ReadProperty(IncludeChildRecordsProperty); }
	  }


		/// <summary>
		/// Defaults are rowCount 0, dataBaseNum and tableNum null, and includeChildRecords false;
		/// no argument is checked, so a negative rowId or rowCount is stored as given.
		/// </summary>
		public ListRowsInfoCriteria(Guid docId, string partCode, int rowId, int rowCount = 0, string dataBaseNum = null, bool includeChildRecords = false, string tableNum = null)
		{
		LoadProperty(DocIdProperty, docId);
		LoadProperty(PartCodeProperty, partCode);
		LoadProperty(RowIdProperty, rowId);
		LoadProperty(RowCountProperty, rowCount);
		LoadProperty(DataBaseNumProperty, dataBaseNum);
		LoadProperty(IncludeChildRecordsProperty, includeChildRecords);
		LoadProperty(TableNumProperty, tableNum);
		}
	}
}
