using System;
using Csla;

namespace DrasaVex.Domain.ReportProfile.Info
{
    /// <summary>
    /// Unlike the other info types here, this class carries no ObjectFactory attribute,
    /// yet the list that holds it is fetched through the data portal.
    /// </summary>
    [Serializable]
    public class ReportProfileInfo : ReadOnlyBase<ReportProfileInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get { return ReadProperty(DocTypeIdProperty); }
        }
       
        public static readonly PropertyInfo<Guid> ReportLevelIdProperty = RegisterProperty<Guid>(c => c.ReportLevelId);
        public Guid ReportLevelId
        {
            get { return ReadProperty(ReportLevelIdProperty); }
            
        }
        public static readonly PropertyInfo<Guid> ReportStreamTypeIdProperty = RegisterProperty<Guid>(c => c.ReportStreamTypeId);
        public Guid ReportStreamTypeId
        {
            get { return ReadProperty(ReportStreamTypeIdProperty); }
           
        }

        
    }
}
