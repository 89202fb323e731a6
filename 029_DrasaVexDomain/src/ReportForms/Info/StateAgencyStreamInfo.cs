/*
 * Represents one receiving state agency as a read-only CSLA row filled through its constructor. It
 * carries a mutable Dummy flag that reports changes to a single onChangeDummy handler, and its
 * SortingName gives the agency's short name as the text to order by.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportForms.Info
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ReportSlotInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class StateAgencyStreamInfo : ReadOnlyBase<StateAgencyStreamInfo>, IDummable
    {
        /// <summary>
        /// A single assignable delegate rather than an event, so each new assignment replaces the
        /// earlier handler.
        /// </summary>
        public onChangeField onChangeDummy;
        bool _dummy;
	
        #region  Registred Properties

        public static readonly PropertyInfo<int> propType = RegisterProperty<int>(p => p.Type, "Тип контролирующего органа");
        public Int32 Type
        {
            get { return GetProperty<int>(propType); }
        }

        public static readonly PropertyInfo<Guid> propReceiverID = RegisterProperty<Guid>(p => p.ReceiverID, "ID получателя");
        public Guid ReceiverID
        {
            get { return GetProperty<Guid>(propReceiverID); }
        }

        public static readonly PropertyInfo<Guid> propStateAgencyID = RegisterProperty<Guid>(p=>p.StateAgencyID, "ID вида  контролирующего органа ");
        public Guid StateAgencyID
        {
            get { return GetProperty<Guid>(propStateAgencyID); }
        }

        public static readonly PropertyInfo<string> propStateAgencyCode = RegisterProperty<string>(p=>p.StateAgencyCode, "Код госОргана");
        public string StateAgencyCode
        {
            get { return GetProperty<string>(propStateAgencyCode); }
        }

        public static readonly PropertyInfo<string> propShortName = RegisterProperty<string>(p => p.ShortName, "Наименование госОргана");
        public string ShortName
        {
            get { return GetProperty<string>(propShortName); }
        }

        public static readonly PropertyInfo<Guid> propID = RegisterProperty<Guid>(p => p.Id, "ID ");
        public Guid Id
        {
            get { return GetProperty<Guid>(propID); }
        }
        #endregion

        /// <summary>
        /// The parameter names match the property names, so inside this constructor ID, ReceiverID,
        /// StateAgencyCode and ShortName refer to the arguments, not the properties.
        /// </summary>
        public StateAgencyStreamInfo(Guid ID, Guid ReceiverID, string StateAgencyCode, string ShortName, int aType)
		  {
              // LoadProperty puts values directly into the field manager, bypassing the
              // authorization and rules that public setters would need.
              LoadProperty(propID, ID);
              LoadProperty(propReceiverID, ReceiverID);
              LoadProperty(propStateAgencyCode, StateAgencyCode);
              LoadProperty(propShortName, ShortName);
              LoadProperty(propType, aType);
        }

        public bool Dummy
        {
            get { return _dummy; }
            set
            {
                // The flag is stored and the handler notified only on an actual change, and the
                // row is passed so a shared handler can tell which agency was toggled.
                if (_dummy != value)
                {
                    _dummy = value;
                    if (onChangeDummy != null)
                        onChangeDummy(this);
                }
            }
        }

        public string SortingName
        {
            get { return ShortName; }
        }
    }
}
