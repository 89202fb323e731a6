/*
 * Holds a read-only row of an int Id, a document Guid and a string Code. It is the element type of
 * PfrVolumeInfoList, whose ObjectFactory attribute sends fetches to a SqlServer factory.
 */
using System;
using Csla;
using DrasaVex.Core.Properties;

namespace DrasaVex.Domain.Pfr.PfrVolume.Info
{
	//class declaration
	[Serializable]
    public class PfrVolumeInfo : Csla.ReadOnlyBase<PfrVolumeInfo> 
	{
        #region Business Properties and Methods

        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id
        {
            // GetProperty enforces read authorization; there is no setter, so values come only
            // from CSLA loading.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        #endregion
	}// class definition end
}
