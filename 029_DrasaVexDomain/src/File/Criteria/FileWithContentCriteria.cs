/*
 * Wraps a single file id for fetching one file. FileEdit.GetFileById and FileEdit.GetBytes pass it
 * to DataPortal.Fetch<FileEdit>, and GetBytes returns the fetched FileData.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.File.Criteria
{
    [Serializable()]
    public class FileWithContentCriteria : CriteriaBase<FileWithContentCriteria>
    {
        #region Property.

        /// <summary>
        /// Guid Id
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(new PropertyInfo<Guid>("Id"));
        public Guid Id
        {
            get { return (ReadProperty(IdProperty)); }
        }

        #endregion


        public FileWithContentCriteria(Guid id)
        {
            LoadProperty(IdProperty, id);
        }
    }
}
