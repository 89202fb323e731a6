/*
 * Holds one editable document circle record: a server file identifier, a send date, a server
 * address, and three file-id/date pairs for the document text, the last HTML and the ticket files.
 * Each value is a CSLA managed property, made of a static PropertyInfo registered once per type
 * and a public accessor that reads and writes through the base class field manager. Loading and
 * saving are not done here. The CSLA data portal passes them to the factory type named in the
 * ObjectFactory attribute, which it finds at runtime by that assembly-qualified string.
 */
namespace DrasaVex.Domain.FssDocCircle.Edit
{
    using System;
    using Csla;
    using Csla.Serialization;
    using Csla.Server;


    /// <summary>
    /// Serializable lets the data portal carry the object, with its field values and edit state,
    /// between client and server.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FssDocCircle.Edit.FssDocCircleObjectFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FssDocCircleEdit : BusinessBase<FssDocCircleEdit>
    {
        #region properties

        /// <summary>
        /// RegisterProperty takes the name "Id" from the lambda. The field must stay static
        /// readonly so that registration runs once per type, before any instance reads it.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            // SetProperty runs any business rules for the property and marks the object dirty when
            // the value changes, and that dirty flag is what makes a later save pick the change
            // up.
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> SrvFileIdProperty = RegisterProperty<string>(c => c.SrvFileId);
        public string SrvFileId
        {
            get { return GetProperty(SrvFileIdProperty); }
            set { SetProperty(SrvFileIdProperty, value); }
        }

        public static readonly PropertyInfo<System.DateTime> SendDateProperty = RegisterProperty<System.DateTime>(c => c.SendDate);
        public System.DateTime SendDate
        {
            get { return GetProperty(SendDateProperty); }
            set { SetProperty(SendDateProperty, value); }
        }

        public static readonly PropertyInfo<string> ServerAddressProperty = RegisterProperty<string>(c => c.ServerAddress);
        public string ServerAddress
        {
            get { return GetProperty(ServerAddressProperty); }
            set { SetProperty(ServerAddressProperty, value); }
        }

        public static readonly PropertyInfo<System.Guid> DocTextFileIdProperty = RegisterProperty<System.Guid>(c => c.DocTextFileId);
        public System.Guid DocTextFileId
        {
            get { return GetProperty(DocTextFileIdProperty); }
            set { SetProperty(DocTextFileIdProperty, value); }
        }

        public static readonly PropertyInfo<System.Guid> LastHtmlFileIdProperty = RegisterProperty<System.Guid>(c => c.LastHtmlFileId);
        public System.Guid LastHtmlFileId
        {
            get { return GetProperty(LastHtmlFileIdProperty); }
            set { SetProperty(LastHtmlFileIdProperty, value); }
        }

        public static readonly PropertyInfo<System.DateTime> LastHtmlDateProperty = RegisterProperty<System.DateTime>(c => c.LastHtmlDate);
        public System.DateTime LastHtmlDate
        {
            get { return GetProperty(LastHtmlDateProperty); }
            set { SetProperty(LastHtmlDateProperty, value); }
        }

        public static readonly PropertyInfo<System.Guid> TicketFileIdProperty = RegisterProperty<System.Guid>(c => c.TicketFileId);
        public System.Guid TicketFileId
        {
            get { return GetProperty(TicketFileIdProperty); }
            set { SetProperty(TicketFileIdProperty, value); }
        }

        public static readonly PropertyInfo<System.DateTime> TicketDateProperty = RegisterProperty<System.DateTime>(c => c.TicketDate);
        public System.DateTime TicketDate
        {
            get { return GetProperty(TicketDateProperty); }
            set { SetProperty(TicketDateProperty, value); }
        }

        #endregion

        #region conctructors
        /// <summary>
        /// The public parameterless constructor lets the data portal and serializer build an
        /// instance before its fields are filled.
        /// </summary>
        public FssDocCircleEdit() { }

        #endregion
    }
}
