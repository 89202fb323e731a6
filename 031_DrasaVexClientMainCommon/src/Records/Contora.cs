/*
 * Represents one record keyed by Guid with a code, a name and a StateAgencyType, all exposed only
 * through getters. The static constructor first creates the three property descriptors and then
 * installs an instance of the class as Provider. That instance's Fetch reads a
 * StateAgencyOfficeInfo through the CSLA data portal and copies its fields into the supplied Data
 * object, which the getters read back.
 */
namespace DrasaVex.Client.Main.Common.Records
{
    using Core;

    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.StateAgencyOffice.Info;

    using Csla;

    public class Contora : RecordBase<Contora, System.Guid>, RecordBase<Contora, System.Guid>.IDataProvider
    {
        private static readonly PropertyInfo<string> PCode;
        private static readonly PropertyInfo<string> PName;
        private static readonly PropertyInfo<StateAgencyType> PType;

        static Contora()
        {
            PCode = SimpleProperty<string>();
            PName = SimpleProperty<string>();
            PType = SimpleProperty<StateAgencyType>();
            Provider = new Contora();
        }


        public Contora()
        {
        }

        public string Code
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PCode.Get(this); }
        }

        public string Name
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PName.Get(this); }
        }
        public StateAgencyType Type
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PType.Get(this); }
        }

        /// <summary>
        /// Each Set binds one descriptor to one info field. A new property needs a descriptor in
        /// the static constructor, a getter and a Set call here.
        /// </summary>
        public void Fetch(System.Guid aID, Data aData)
        {
            var info = DataPortal.Fetch<StateAgencyOfficeInfo>(aID);

            aData.Set(PCode, info.Code);
            aData.Set(PName, info.Name);
            aData.Set(PType, info.Type);
        }
    }
}
