/*
 * Builds an indexed text element for one account number, with its type, one status flag, opening
 * date and class as attributes. initThis fetches the account at this instance's index from
 * ExportData716, fills the attribute fields and sets the element text. fillAttribs hands those
 * fields to AddAttrib.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class FIAccountNumber_Type : TextOnlyStringerIndexed
	{
		xmlString _acctnumbertype;
		public xmlString AcctNumberType
		{
			get { return _acctnumbertype; }
		}

		xmlBoolean _undocumentedaccount;
		public xmlBoolean UndocumentedAccount
		{
			get { return _undocumentedaccount; }
		}

		xmlBoolean _closedaccount;
		public xmlBoolean ClosedAccount
		{
			get { return _closedaccount; }
		}

		xmlBoolean _dormantaccount;
		public xmlBoolean DormantAccount
		{
			get { return _dormantaccount; }
		}

		xmlDate _dateopen;
		public xmlDate DateOpen
		{
			get { return _dateopen; }
		}

		xmlString _acctnumberclass;
		public xmlString AcctNumberClass
		{
			get { return _acctnumberclass; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("AcctNumberType", AcctNumberType, false);
			AddAttrib("UndocumentedAccount", UndocumentedAccount, false);
			AddAttrib("ClosedAccount", ClosedAccount, false);
			AddAttrib("DormantAccount", DormantAccount, false);
            AddAttrib("DateOpen", DateOpen, true);
            AddAttrib("AcctNumberClass", AcctNumberClass, true);
    }

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			var accountNumber = ((ExportData716)exportData).getAccountNumber(index);
			// A null or empty type leaves the field unset, while DateOpen and AcctNumberClass are
			// passed to their setters unconditionally.
			if (!string.IsNullOrEmpty(accountNumber.AcctNumberType))
				xmlString.strProp(ref _acctnumbertype, accountNumber.AcctNumberType);
			// accState sets at most one of the three flags; any other state, null included, falls
			// to default and sets none.
			switch (accountNumber.accState)
			{
				case "UndocumentedAccount":
					xmlBoolean.boolProp(ref _undocumentedaccount, true);
					break;
				case "ClosedAccount":
                    xmlBoolean.boolProp(ref _closedaccount, true);
					break;
				case "DormantAccount":
					xmlBoolean.boolProp(ref _dormantaccount, true);
					break;
				default:
					break;
			}

			xmlDate.dateProp(ref _dateopen, accountNumber.DateOpen);
			xmlString.strProp(ref _acctnumberclass, accountNumber.AcctNumberClass);
			// The account number itself becomes the element text, not an attribute.
			text = accountNumber.AccountNumber;
		}
	}
}
