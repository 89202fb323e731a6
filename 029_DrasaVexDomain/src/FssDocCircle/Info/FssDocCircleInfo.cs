/*
 * Gives a read-only view of the same document circle values, exposed only as get-only managed
 * properties. The factory named in the ObjectFactory attribute fills the values through CSLA's
 * load path, not through setters, so callers cannot change them after a fetch. Instances serve as
 * the items of FssDocCircleInfoList.
 */
namespace DrasaVex.Domain.FssDocCircle.Info
{
    using System;
    using Csla;
    using Csla.Serialization;
    using Csla.Server;


    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FssDocCircle.Info.FssDocCircleInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FssDocCircleInfo : ReadOnlyBase<FssDocCircleInfo>
    {
        #region properties

        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            // GetProperty reads from the field manager. With no setter here, the value comes only
            // from what the factory loaded.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> SrvFileIdProperty = RegisterProperty<string>(c => c.SrvFileId);
        public string SrvFileId
        {
            get { return GetProperty(SrvFileIdProperty); }
        }

        /// <summary>
        /// This property is registered under the name SenDate, which differs from SendDate on the
        /// editable class. Code that maps one class to the other by property name has to handle
        /// both spellings.
        /// </summary>
        public static readonly PropertyInfo<System.DateTime> SenDateProperty = RegisterProperty<System.DateTime>(c => c.SenDate);
        public System.DateTime SenDate
        {
            get { return GetProperty(SenDateProperty); }
        }

        public static readonly PropertyInfo<string> ServerAddressProperty = RegisterProperty<string>(c => c.ServerAddress);
        public string ServerAddress
        {
            get { return GetProperty(ServerAddressProperty); }
        }

        public static readonly PropertyInfo<System.Guid> DocTextFileIdProperty = RegisterProperty<System.Guid>(c => c.DocTextFileId);
        public System.Guid DocTextFileId
        {
            get { return GetProperty(DocTextFileIdProperty); }
        }

        public static readonly PropertyInfo<System.Guid> LastHtmlFileIdProperty = RegisterProperty<System.Guid>(c => c.LastHtmlFileId);
        public System.Guid LastHtmlFileId
        {
            get { return GetProperty(LastHtmlFileIdProperty); }
        }

        public static readonly PropertyInfo<System.DateTime> LastHtmlDateProperty = RegisterProperty<System.DateTime>(c => c.LastHtmlDate);
        public System.DateTime LastHtmlDate
        {
            get { return GetProperty(LastHtmlDateProperty); }
        }

        public static readonly PropertyInfo<System.Guid> TicketFileIdProperty = RegisterProperty<System.Guid>(c => c.TicketFileId);
        public System.Guid TicketFileId
        {
            get { return GetProperty(TicketFileIdProperty); }
        }

        public static readonly PropertyInfo<System.DateTime> TicketDateProperty = RegisterProperty<System.DateTime>(c => c.TicketDate);
        public System.DateTime TicketDate
        {
            get { return GetProperty(TicketDateProperty); }
        }


        #endregion

        #region constructors

        /// <summary>
        /// The public parameterless constructor is used by the data portal and serializer to create
        /// each item before it is loaded.
        /// </summary>
        public FssDocCircleInfo() { }
 
        #endregion
    }
}
