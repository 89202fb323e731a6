/*
 * Carries the name to check and an id for RoleInfoList.CheckExist. Both are fixed at construction
 * by private setters.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Security.User.Criteria
{
    [Serializable]
    public class CheckExistCriteria : CriteriaBase<CheckExistCriteria>
    {
        public string Name { get; private set; }
        public Guid Id { get; private set; }

        public CheckExistCriteria(string name, Guid id)
        {
            Name = name;
            Id = id;
        }
    }
}
