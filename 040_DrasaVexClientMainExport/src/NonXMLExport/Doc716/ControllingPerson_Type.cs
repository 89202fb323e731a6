/*
 * Builds one controlling-person element for an index and row from the export data. During
 * initialization it adds an individual part and a controlling-person type part, and it reports a
 * value when either part has one.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
#region ControllingPerson_Type

	public class ControllingPerson_Type : NoXMLStringer716Indexed
	{
		#region Privates 
			private ControllingPerson_Individual _individual;
			private CtrlgPersonType _ctrlgpersontype;
		#endregion Privates 

		public int rowIndex 
		{ 
			get; 
			set; 
		}

		public ControllingPerson_Individual Individual
		{
			get
			{
				// The field is set back to null before each factory call, and the callback copies
				// both index and rowIndex, so every read uses the current position.
				_individual = null;
				factory<ControllingPerson_Individual>(ref _individual, Data, () => 
													{
														_individual.index = index;
														_individual.rowIndex = rowIndex;
													});
				// An individual without content is returned as null, so the hasValue check below
				// can test for null first.
				if (!_individual.hasValue) return null;
				return _individual;
			}
		}

		public CtrlgPersonType CtrlgPersonType
		{
			get
			{
				_ctrlgpersontype = null;
				return thenFactory(ref _ctrlgpersontype, Data.getCtrlgPersonType(index, rowIndex));
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			addSubElement(Individual);
			addSubElement(CtrlgPersonType);
		}

		public override bool hasValue
		{
			get
			{
				return CtrlgPersonType != null && CtrlgPersonType.hasValue
				    || Individual != null && Individual.hasValue; 
			}
		}
	}
#endregion ControllingPerson_Type
}
