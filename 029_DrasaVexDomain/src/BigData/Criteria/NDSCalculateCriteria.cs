/*
 * Holds three read-only values, a document ID string, a form number string and a flag for
 * computing the sum, packaged as a serializable CSLA criteria object that the constructor fills
 * entirely.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace DrasaVex.Domain.BigData.Criteria
{ 
	[Serializable]
	public class NDSCalculateCriteria : CriteriaBase<NDSCalculateCriteria>
	{
	  public static readonly PropertyInfo<String> DocIdProperty = RegisterProperty<String>(c => c.DocId);
	  public String DocId
	  {
	   get { return ReadProperty(DocIdProperty); }
	  }
	  public static readonly PropertyInfo<String> DocFormNumProperty = RegisterProperty<String>(c => c.DocFormNum);
	  public String DocFormNum
	  {
	   get { return ReadProperty(DocFormNumProperty); }
	  }
	  public static readonly PropertyInfo<Boolean> CalculateSumProperty = RegisterProperty<Boolean>(c => c.CalculateSum);
	  public Boolean CalculateSum
	  {
	   get { return ReadProperty(CalculateSumProperty); }
	  }


		/// <summary>
		/// All three arguments are required and stored as given, so a null docId or docFormNum
		/// stays null.
		/// </summary>
		public NDSCalculateCriteria(string docId, string docFormNum, bool calculateSum)
		{
		LoadProperty(DocIdProperty, docId);
		LoadProperty(DocFormNumProperty, docFormNum);
		LoadProperty(CalculateSumProperty, calculateSum);
		}
	}
}
