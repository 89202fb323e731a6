using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Info
{
    /// <summary>
    /// Warrant info in application.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info.WarrantInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantInfo : ReadOnlyBase<WarrantInfo>
    {
        /// <summary>
        /// Identifier property info.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(c => c.Id);

        /// <summary>
        /// Is active property info.
        /// </summary>
        public static readonly PropertyInfo<bool> IsActiveProperty = RegisterProperty(c => c.IsActive);

        /// <summary>
        /// Title name property info.
        /// </summary>
        public static readonly PropertyInfo<string> TitNameProperty = RegisterProperty(c => c.TitName);

        /// <summary>
        /// Number property info.
        /// </summary>
        public static readonly PropertyInfo<string> NumberProperty = RegisterProperty(c => c.Number);

        /// <summary>
        /// Begin date property info.
        /// </summary>
        public static readonly PropertyInfo<string> BeginDateProperty = RegisterProperty(c => c.BeginDate);

        /// <summary>
        /// End date property info.
        /// </summary>
        public static readonly PropertyInfo<string> EndDateProperty = RegisterProperty(c => c.EndDate);

        /// <summary>
        /// Principal property info.
        /// </summary>
        public static readonly PropertyInfo<string> PrincipalProperty = RegisterProperty(c => c.Principal);

        /// <summary>
        /// Agent property info.
        /// </summary>
        public static readonly PropertyInfo<string> AgentProperty = RegisterProperty(c => c.Agent);

        /// <summary>
        /// Witness property info.
        /// </summary>
        public static readonly PropertyInfo<string> WitnessProperty = RegisterProperty(c => c.Witness);

        /// <summary>
        /// Warrant type property info.
        /// </summary>
        public static readonly PropertyInfo<int> WarrantTypeProperty = RegisterProperty(c => c.WarrantType);

        /// <summary>
        /// Original subject type property info.
        /// </summary>
        public static readonly PropertyInfo<int> OriginalSubjectTypeProperty = RegisterProperty(c => c.OriginalSubjectType);

        /// <summary>
        /// Warrant GUID property info.
        /// </summary>
        public static readonly PropertyInfo<string> WarrantGuidProperty = RegisterProperty(c => c.WarrantGuid);

        /// <summary>
        /// Identifier.
        /// </summary>
        public Guid Id
        {
            // Read-only CSLA property: there is no setter, so the value is only set when the
            // object factory loads the record on the server.
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Is active.
        /// </summary>
        public bool IsActive
        {
            get { return GetProperty(IsActiveProperty); }
        }

        /// <summary>
        /// Title name.
        /// </summary>
        public string TitName
        {
            get { return GetProperty(TitNameProperty); }
        }

        /// <summary>
        /// Number.
        /// </summary>
        public string Number
        {
            get { return GetProperty(NumberProperty); }
        }

        /// <summary>
        /// Begin date.
        /// </summary>
        public string BeginDate
        {
            // The begin date is kept as a string, not a DateTime, so callers that compare or sort
            // validity dates must parse it themselves, and string order does not give date order.
            get { return GetProperty(BeginDateProperty); }
        }

        /// <summary>
        /// End date.
        /// </summary>
        public string EndDate
        {
            // Like the begin date, the end date is a string, so its format depends on what the
            // factory loads and no date check is made here.
            get { return GetProperty(EndDateProperty); }
        }

        /// <summary>
        /// Principal.
        /// </summary>
        public string Principal
        {
            get { return GetProperty(PrincipalProperty); }
        }

        /// <summary>
        /// Agent.
        /// </summary>
        public string Agent
        {
            get { return GetProperty(AgentProperty); }
        }

        /// <summary>
        /// Witness.
        /// </summary>
        public string Witness
        {
            get { return GetProperty(WitnessProperty); }
        }

        /// <summary>
        /// Warrant type.
        /// </summary>
        public int WarrantType
        {
            // The warrant type is a bare integer with no range check in this class, so any value
            // the factory loads is passed through unchanged.
            get { return GetProperty(WarrantTypeProperty); }
        }

        /// <summary>
        /// Original subject type.
        /// </summary>
        public int OriginalSubjectType
        {
            // The original subject type is a bare integer like the warrant type, and its meaning
            // is fixed only by the data the factory loads.
            get { return GetProperty(OriginalSubjectTypeProperty); }
        }

        /// <summary>
        /// Warrant GUID.
        /// </summary>
        public string WarrantGuid
        {
            // The warrant GUID is held as a string alongside the Guid Id, so the two are separate
            // values and nothing here keeps them in step.
            get { return GetProperty(WarrantGuidProperty); }
            // The private setter uses LoadProperty, so assigning a value skips authorization and
            // change notification, which suits a read-only object that is only filled on the
            // server.
            private set { LoadProperty(WarrantGuidProperty, value); }
        }
    }
}
