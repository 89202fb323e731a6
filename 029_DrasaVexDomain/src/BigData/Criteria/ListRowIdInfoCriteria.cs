/*
 * Carries the inputs for a query over a document's row IDs as one serializable CSLA criteria
 * object. The document ID and part code are required, while the database number, table number,
 * empty-row flag and filter are optional. Every property is registered with CSLA, set once through
 * LoadProperty in the constructor and exposed read-only through ReadProperty, so the values cannot
 * change after construction.
 */
using System;
using System.Data.SqlClient;
using Csla;
using DrasaVex.Domain.Filter;

namespace DrasaVex.Domain.BigData.Criteria
{ 
	[Serializable]
	public class ListRowIdInfoCriteria : CriteriaBase<ListRowIdInfoCriteria>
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
	  public static readonly PropertyInfo<Boolean> IgnoreEmptyRowProperty = RegisterProperty<Boolean>(c => c.IgnoreEmptyRow);
	  public Boolean IgnoreEmptyRow
	  {
	   get { return ReadProperty(IgnoreEmptyRowProperty); }
	  }
	  public static readonly PropertyInfo<Filter.Filter> FilterProperty = RegisterProperty<Filter.Filter>(c => c.Filter);
	  public Filter.Filter Filter
	  {
	   get { return ReadProperty(FilterProperty); }
	  }


		/// <summary>
		/// Optional arguments default to null or false and are stored unchanged, with no
		/// validation; note that the table number arrives as the parameter tabNum.
		/// </summary>
		public ListRowIdInfoCriteria(Guid docId, string partCode, string dataBaseNum = null, bool ignoreEmptyRow = false, string tabNum = null, Filter.Filter filter = null)
		{
		LoadProperty(DocIdProperty, docId);
		LoadProperty(PartCodeProperty, partCode);
		LoadProperty(DataBaseNumProperty, dataBaseNum);
		LoadProperty(IgnoreEmptyRowProperty, ignoreEmptyRow);
		LoadProperty(TableNumProperty, tabNum);
		LoadProperty(FilterProperty, filter);
		}
	}
}
