/*
 * Builds a controlling-person element for one position, given by index and rowIndex, from an
 * individual part and a person-type code read from Data. Both getters clear their field and
 * rebuild the child from Data on every read. initThis calls base.initThis first, then adds the
 * individual, and adds the type code only when the raw type string is "CRS101".
 */
#region

using DrasaVex.CoreLib;

#endregion

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class ControllingPerson_Type : NoXMLStringer716Indexed
    {
        private ControllingPerson_Individual _individual;
        private CtrlgPersonType _ctrlgpersontype;

        public int rowIndex { get; set; }

        public ControllingPerson_Individual Individual
        {

            get
            {
                // Cleared first so the factory gets a null reference on every read; the getter
                // returns null when the built child has no value.
                _individual = null;
                NoXMLStringer.factory<ControllingPerson_Individual>(ref _individual, Data,
               () =>
               {
                   _individual.index = index;
                   _individual.rowIndex = rowIndex;
               });
                if (!_individual.hasValue) return null;
                return _individual;
            }
        }

        public CtrlgPersonType CtrlgPersonType
        {
            get
            {
                _ctrlgpersontype = null;
                return TextOnlyStringer.thenFactory<CtrlgPersonType>(ref _ctrlgpersontype, Data.getCtrlgPersonType(index, rowIndex));
            }
        }


        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            addSubElement(Individual);
            addSubElement(showCtrlgPersonType(), CtrlgPersonType);
        }

        bool showCtrlgPersonType()
        {
            string v = Data.strAcc_CtrlgPersonType(index, rowIndex);
            // Exact, case-sensitive match: null or any other code leaves the type element out,
            // even if it has a value.
            return "CRS101" == v;
        }

        public override bool hasValue
        {
            get
            {
                // Either part having a value is enough. Each getter call rebuilds its child, so
                // this can read Data up to four times.
                return (CtrlgPersonType != null && CtrlgPersonType.hasValue) || Individual != null && Individual.hasValue;
            }
        }
    }
}
