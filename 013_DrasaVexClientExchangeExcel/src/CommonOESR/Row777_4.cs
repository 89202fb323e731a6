/*
 * Builds the text cells of one output row from a record's CrsCell values, with one layout for
 * initYurL, one for initFizL and one for control persons in setOversStringArray. Each method
 * writes into an array, advancing an index by one per value, so the position of a line in the code
 * is its column number and inserting a line shifts every later column. Most values come from
 * crsExtractValue with a key string, some pass through crsRow helpers, and others come from getter
 * methods of the Row777 base.
 */
using System;
using System.Collections.Generic;

using DrasaVex.Client.Exchange.Excel.Common;
using Excel = DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Domain.CrsDocument;
using DocumentFormat.OpenXml;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.CrsDocument.Edit;


namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
	public class Row777_4 : Row777
	{

        public Row777_4(int SheetNo, List<CrsCell> crsCells) : base(SheetNo, crsCells) { }
		
		/// <summary>
		/// Fills 50 positions: the row number, then values in a fixed sequence. rowFactory must
		/// return an array of at least that length or the next write throws
		/// IndexOutOfRangeException. Positions beyond 50 keep whatever rowFactory put there, since
		/// the whole array is returned.
		/// </summary>
		public override IList<string> initYurL(int rowNo, Func<string[]> rowFactory)
		{
			int i = 0;
			var str = rowFactory();
			
			
			// Position 0 is always the caller's row number as text, not a cell value.
			str[i++] = rowNo.ToString();
			
			str[i++] = crsExtractValue("1:3:3"); // DocRefId
			str[i++] = crsRow.banIBAN(crsExtractValue("1:4:3")); // AcctNumber
			str[i++] = crsExtractValue("1:5:2"); // AccountClosed
			str[i++] = crsRow.extractFirst10(crsExtractValue("1:6:2")); // AcctClsDt
			str[i++] = crsExtractValue("1:60:3"); // DocRefIdOrg
			str[i++] = crsExtractValue("1:7:3"); //  NameClCyrOrg
			str[i++] = crsExtractValue("1:12:2"); // IdType
			str[i++] = crsExtractValue("1:12:3"); // Id1
			str[i++] = crsExtractValue("1:15:2"); // IdType2
			str[i++] = crsExtractValue("1:15:3"); // Id2
			str[i++] = crsExtractValue("1:16:2"); // IdType3
			str[i++] = crsExtractValue("1:16:3"); // Id3
			str[i++] = crsExtractValue("1:17:2"); // IdType4
			str[i++] = crsExtractValue("1:17:3"); // Id4
			str[i++] = crsExtractValue("1:8:2"); // DateDocFoundation
			str[i++] = crsExtractValue("1:8:3"); // NameDocFoundation
			str[i++] = crsExtractValue("1:35:3"); // NameOrgEng
			// The next five columns come from base-class getters rather than direct cell keys, so
			// their content is decided in Row777.
			str[i++] = getResidency();
			str[i++] = getOrgID();
			str[i++] = getTypeID();
			str[i++] = getNotReasonCode();
			str[i++] = getNotReasonDesc();
			
			str[i++] = crsExtractValue("1:65:2"); // ResultION
			str[i++] = crsExtractValue("1:76:3"); // IONAbs
			str[i++] = crsExtractValue("1:64:2"); // IdTypeLeader
			str[i++] = crsExtractValue("1:32:3"); // IdLeader
			str[i++] = crsExtractValue("1:33:3"); // NameOrgIdLeader			
			str[i++] = crsExtractValue("1:34:2"); // OrgAdrType
			str[i++] = crsExtractValue("1:77:2"); // Address

			// The same five address getters fill positions 30 to 34 in both initYurL and initFizL,
			// keeping the address block aligned across the two layouts.
			str[i++] = getAddrType();    // CodeCountry, OrgAdrType                 
			str[i++] = getContryCode();
			str[i++] = getAddrFix(); 
			str[i++] = getAddrFreeDop();  
			str[i++] = getAddrFree();
			
			str[i++] = crsExtractValue("1:47:3"); // NumOrgITIN
			str[i++] = crsExtractValue("1:96:0"); // ReasonNoOrgTIN
			str[i++] = crsExtractValue("1:98:0"); // ReasonNoOrgBirthDate
			str[i++] = crsExtractValue("1:18:2"); // AcctFSphere
			str[i++] = crsExtractValue("1:19:2"); // AcctFNum
			str[i++] = crsExtractValue("1:99:2"); // IndOwnerControl
			str[i++] = getResIndiciaEnt();
			str[i++] = getRequwestResult();
            str[i++] = crsExtractValue("1:80:0"); // DocRefIdORG_I
            str[i++] = crsExtractValue("1:81:0"); // CorrDocRefIdOrg_I
            str[i++] = crsExtractValue("1:82:0"); // CorrDocRefId_I
            str[i++] = crsExtractValue("1:83:0"); // DocRefId_I
            str[i++] = crsExtractValue("1:84:2"); // IsNotLegalEntityOwner
            str[i++] = crsExtractValue("1:99:0"); // DocRefIdOwnerOrg_I
			str[i++] = crsExtractValue("1:100:0"); // DocRefIdOwner_I
			return str;
		}

		/// <summary>
		/// Fills 51 positions. The first 23 match initYurL, positions 23 to 29 read a different set
		/// of keys, and the trailing block shares positions 35 to 40 and 42 with initYurL but reads
		/// other keys after that and has one extra entry.
		/// </summary>
		public override IList<string> initFizL(int rowNo, Func<string[]> rowFactory)
		{
			int i = 0;
			var str = rowFactory();
			
			
			str[i++] = rowNo.ToString();
			
			str[i++] = crsExtractValue("1:3:3"); // DocRefId
			str[i++] = crsRow.banIBAN(crsExtractValue("1:4:3")); // AcctNumber
			str[i++] = crsExtractValue("1:5:2"); // AccountClosed
			str[i++] = crsRow.extractFirst10(crsExtractValue("1:6:2")); // AcctClsDt
			str[i++] = crsExtractValue("1:60:3"); // DocRefIdOrg
			str[i++] = crsExtractValue("1:7:3"); //  NameClCyrOrg
			str[i++] = crsExtractValue("1:12:2"); // IdType
			str[i++] = crsExtractValue("1:12:3"); // Id1
			str[i++] = crsExtractValue("1:15:2"); // IdType2
			str[i++] = crsExtractValue("1:15:3"); // Id2
			str[i++] = crsExtractValue("1:16:2"); // IdType3
			str[i++] = crsExtractValue("1:16:3"); // Id3
			str[i++] = crsExtractValue("1:17:2"); // IdType4
			str[i++] = crsExtractValue("1:17:3"); // Id4
			str[i++] = crsExtractValue("1:8:2"); // DateDocFoundation
			str[i++] = crsExtractValue("1:8:3"); // NameDocFoundation
			str[i++] = crsExtractValue("1:35:3"); // NameOrgEng
			str[i++] = getResidency();
			str[i++] = getOrgID();
			str[i++] = getTypeID();
			str[i++] = getNotReasonCode();
			str[i++] = getNotReasonDesc();
			
			str[i++] = crsExtractValue("1:65:2"); // ResultION
			str[i++] = crsExtractValue("1:66:3"); // IONAbs
			str[i++] = crsExtractValue("1:26:3","1:26:2"); // ResidientCountry2AR;
			str[i++] = crsExtractValue("1:27:2"); // AdrResidientCountry2
			str[i++] = crsExtractValue("1:67:2"); // NonResidientCountry2
			str[i++] = crsExtractValue("1:28:2"); // AdrResidientCountry3
			str[i++] = crsExtractValue("1:68:3"); // ResidientCountryNameAR
			
			str[i++] = getAddrType();    // CodeCountry, OrgAdrType                 
			str[i++] = getContryCode();
			str[i++] = getAddrFix(); 
			str[i++] = getAddrFreeDop();  
			str[i++] = getAddrFree();
			
			str[i++] = crsExtractValue("1:47:3"); // NumOrgITIN
			str[i++] =  crsExtractValue("1:96:0"); // ReasonNoOrgTIN
			str[i++] =  crsExtractValue("1:98:0"); // ReasonNoOrgBirthDate
			str[i++] = crsExtractValue("1:18:2"); // AcctFSphere
			str[i++] = crsExtractValue("1:19:2"); // AcctFNum
			str[i++] = crsExtractValue("1:99:2"); // IndOwnerControl
			// This layout uses getResIndiciaInd where initYurL uses getResIndiciaEnt at the same
			// position 41.
			str[i++] = getResIndiciaInd();
			str[i++] = getRequwestResult();
            str[i++] = crsExtractValue("1:90:0"); // DocRefIdORG_I
            str[i++] = crsExtractValue("1:91:0"); // CorrDocRefIdOrg_I
            str[i++] = crsExtractValue("1:92:0"); // CorrDocRefId_I
            str[i++] = crsExtractValue("1:93:0"); // DocRefId_I
            str[i++] = crsExtractValue("1:94:0"); // DocRefIdORGCor_I
            str[i++] = crsExtractValue("1:95:2"); // IsNotLegalEntityOwner
            str[i++] = crsExtractValue("1:99:0"); // DocRefIdOwnerOrg_I
			str[i++] =  crsExtractValue("1:100:0"); // DocRefIdOwner_I
			return str;
		}

        /// <summary>
        /// Writes 26 values for one control person from e into str, which the caller supplies;
        /// unlike the row methods it returns nothing and does not create or size the array.
        /// </summary>
        protected override void setOversStringArray(int rowNo, string[] str, CrsControlPersonEdit e)
        {
            int i = 0;
            str[i++] = rowNo.ToString();
            // firstNotEmpty gets the code property first and the text property second, passed as
            // delegates, so each is read only when the helper invokes it.
            str[i++] = crsRow.firstNotEmpty(() => e.VidCl, () => e.VidClText);
            str[i++] = e.CitizenShip;
            // e.Id is split on '/' and its pieces are placed around IdType: index 2 at position 3
            // and index 1 at position 5.
            str[i++] = crsRow.spliterator(e.Id, 2, '/');
            str[i++] = e.IdType;
            str[i++] = crsRow.spliterator(e.Id, 1, '/');
            str[i++] = e.ReasonNoId;
            str[i++] = crsRow.firstNotEmpty(() => e.ClNameType, () => e.ClNameTypeText);
            str[i++] = e.ClNameLat;
            str[i++] = crsRow.firstNotEmpty(() => e.AddressType, () => e.AddressTypeText);
            str[i++] = e.AddressCountryCode;
            str[i++] = e.AddressFix;
            str[i++] = e.AddressFixAdd;
            str[i++] = e.AddressFree;
            str[i++] = e.BirthData;
            str[i++] = e.ReasonNoBirthDataCode;
            str[i++] = e.Inn;
            str[i++] = e.ReasonNoInnCode;
            str[i++] = e.NameClCyr;
			str[i++] = e.ConfirmDiffCountry;
            str[i++] = e.ReasonNoIdDesc;
            // Position 21 comes from the base getter getAbsID_Overs, not from e.
            str[i++] = getAbsID_Overs();
            str[i++] = e.DetectionCode;
            str[i++] = e.ResultCode;
            str[i++] = e.ForeignPhone;
            str[i++] = e.ForeignAddress;
        }

    }
}
