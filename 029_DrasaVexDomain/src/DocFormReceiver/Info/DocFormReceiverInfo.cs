/*
 * Read-only CSLA record linking a document form id to the receiving agency's name and office text.
 * DocFormReceiverInfoDict keys these records by form id and falls back to stream-type defaults
 * when Agency or Office is blank.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocFormReceiver.Info
{
    [Serializable]
    public class DocFormReceiverInfo : ReadOnlyBase<DocFormReceiverInfo>
    {

        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
          get { return GetProperty(DocFormIdProperty); }
        }

        public static readonly PropertyInfo<string> AgencyProperty = RegisterProperty<string>(c => c.Agency);
        public string Agency
        {
          get { return GetProperty(AgencyProperty); }
        }
        
        public static readonly PropertyInfo<string> OfficeProperty = RegisterProperty<string>(c => c.Office);
        public string Office
        {
          get { return GetProperty(OfficeProperty); }
        }
    }
}
