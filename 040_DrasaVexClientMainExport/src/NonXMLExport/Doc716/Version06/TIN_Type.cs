/*
 * Builds a TIN element from one strTIN_Type record plus the export data, both supplied through the
 * constructor. fillAttribs writes the record's fields as attributes, with TIN and ResIndiciaInd
 * carrying the true flag. Its children are zero or more RequestOffshoreResult elements followed by
 * one ResCountryCodeRepeat element.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
	public class TIN_Type : NoXMLStringer716
	{
		private Common.xmlString _issuedby;
		private Common.xmlString _typeidn;
		private Common.xmlString _reasoncodeind;
		private Common.xmlString _reasondescription;
		private Common.xmlString _resIndiciaInd;
		private Common.xmlString _requestResult;
		private Common.xmlString _tin;
		private ExportData716.strTIN_Type tt;

		public Common.xmlString issuedBy { get { return strProp(ref _issuedby, tt.issuedBy); } }
		public Common.xmlString TypeIdn { get { return strProp(ref _typeidn, tt.TypeIdn); } }
		public Common.xmlString ReasonCodeInd { get { return strProp(ref _reasoncodeind, tt.ReasonCodeInd); } }
		public Common.xmlString ReasonDescription { get { return strProp(ref _reasondescription, tt.ReasonDescription); } }
		public Common.xmlString ResIndiciaInd { get { return strProp(ref _resIndiciaInd, tt.ResIndiciaInd); } }
		public Common.xmlString RequestResult { get { return strProp(ref _requestResult, tt.RequestResult); } }
		/// <summary>
		/// Reads the record's tinType field, which fillAttribs writes under the attribute name TIN.
		/// </summary>
		public Common.xmlString fTIN { get { return strProp(ref _tin, tt.tinType); } }
		protected override void fillAttribs()
		{
			AddAttrib("TIN", fTIN, true);
			AddAttrib("TypeIdn", TypeIdn, false);
			AddAttrib("issuedBy", issuedBy, false);
			AddAttrib("ReasonCodeInd", ReasonCodeInd, false);
			AddAttrib("ReasonDescription", ReasonDescription, false);
			AddAttrib("ResIndiciaInd", ResIndiciaInd, true);
			AddAttrib("RequestResult", RequestResult, false);
		}
		/// <summary>
		/// Sets the export data and record before adding children, since the child getters read tt
		/// and, for offshore results, Data.
		/// </summary>
		public TIN_Type(ExportData716.strTIN_Type t, ExportData716 data)
		{
			_exportData = data;
			tt = t;
			addSubElements(RequestOffshoreResults);
			addSubElement(ResCountryCodeRepeat);
		}
		public IEnumerable<RequestOffshoreResult> RequestOffshoreResults
		{
			get
			{
				// Null or empty text yields no elements. Otherwise the text is split on '|' and
				// each piece becomes one element when the dictionary lookup for ResCountryCode
				// returns "1". The country is the same for every piece, so "A|B" gives either two
				// elements or none.
				if (!String.IsNullOrEmpty(tt.RequestOffshoreResult))
				{
					string[] rors = tt.RequestOffshoreResult.Split('|');
					foreach (string ror in rors)
					{
						string country = tt.ResCountryCode;
						if ("1" == Data.getFromDict(country, "JurisProp", 1, 5))
						{
							RequestOffshoreResult result = null;
							yield return factory<RequestOffshoreResult>(ref result, ror);
						}
					}
				}
			}
		}

		public ResCountryCodeRepeat ResCountryCodeRepeat
		{
			get
			{
				// A new local on each read, so every access creates a fresh element.
				ResCountryCodeRepeat repeat = null;
				return factory<ResCountryCodeRepeat>(ref repeat, tt.ResCountryCodeRepeat);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElements(RequestOffshoreResults);
			addSubElement(ResCountryCodeRepeat);
		}
	}
	public class ResCountryCodeRepeat : TextOnlyStringer { }
	public class RequestOffshoreResult : TextOnlyStringer { }
}
