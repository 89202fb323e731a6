/*
 * Extension checks that treat a missing editor, a null EditValue or a DBNull EditValue as empty,
 * with a negated counterpart for non-empty.
 */
using System;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.UserInterface.Dx
{
	public static class DxBaseEditUtils
	{
		public static bool IsEmptyEditValue( this BaseEdit aEdit )
		{
			if( aEdit == null ) return true;
			if( aEdit.EditValue == null ) return true;
			if( Convert.IsDBNull( aEdit.EditValue ) ) return true;
			return false;
		}

		public static bool IsNonEmptyEditValue( this BaseEdit aEdit )
		{
			return ! IsEmptyEditValue( aEdit );
		}
	}
}
