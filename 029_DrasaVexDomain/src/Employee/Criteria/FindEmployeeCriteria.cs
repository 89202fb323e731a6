/*
 * Carries three optional GUID filters for an employee lookup as a CSLA criteria object. Each
 * property is registered once as a static PropertyInfo and accessed through ReadProperty and
 * LoadProperty, which skip CSLA's authorization checks. A new instance starts with all three
 * filters null, so a caller sets only the filters it needs.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Employee.Criteria
{
  /// <summary>
  /// Критерий для поиска сотрудника
  /// </summary>
  [Serializable]
  public class FindEmployeeCriteria : CriteriaBase<FindEmployeeCriteria>
  {
    #region  Properties

    public static readonly PropertyInfo<Guid?> propID = RegisterProperty<Guid?>(c => c.ID);
    public Guid? ID
    {
      get { return ReadProperty(propID); }
      set { LoadProperty(propID, value); }
    }

    public static readonly PropertyInfo<Guid?> propSubjectID = RegisterProperty<Guid?>(c => c.SubjectID);
    public Guid? SubjectID
    {
      get { return ReadProperty(propSubjectID); }
      set { LoadProperty(propSubjectID, value); }
    }

    public static readonly PropertyInfo<Guid?> propEmployerID = RegisterProperty<Guid?>(c => c.EmployerID);
    /// <summary>
    /// Focus company
    /// </summary>
    public Guid? EmployerID
    {
      get { return ReadProperty(propEmployerID); }
      set { LoadProperty(propEmployerID, value); }
    }
 
    #endregion
  
    #region  Constructors

    public FindEmployeeCriteria()
    {
      ID = default(Guid?);
      SubjectID = default(Guid?);
      EmployerID = default(Guid?);
    }
    #endregion
  }
}
