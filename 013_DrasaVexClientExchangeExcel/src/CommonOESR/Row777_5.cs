/*
 * Builds output rows like Row777_4 but with a longer layout that reads additional cell keys,
 * formats several values through crsRow.AsDate, and adds three columns listing Name, Inn and Kpp
 * taken from an audit list. That list is parsed once from the record's cells that share one key
 * prefix and is cached in _auditor for the lifetime of the object. initYurL and initFizL agree on
 * their first 29 positions, and setOversStringArray writes control-person values in its own order
 * with the whole Id in one column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Client.Exchange.Excel.Common;
using Excel = DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Domain.CrsDocument;
using DocumentFormat.OpenXml;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.CrsDocument.Edit;


namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    public class Row777_5 : Row777
	{

		/// <summary>
		/// Null until the auditor property first reads it; it is never reset afterwards.
		/// </summary>
		CrsAuditEditList _auditor = null;

		public Row777_5(int SheetNo, List<CrsCell> crsCells) : base(SheetNo, crsCells) { }

		/// <summary>
		/// Fills 65 positions, so rowFactory must return an array at least that long; writing past
		/// its end throws IndexOutOfRangeException.
		/// </summary>
		public override IList<string> initYurL(int rowNo, Func<string[]> rowFactory)
		{
			int i = 0;
			var str = rowFactory();
			
			
			str[i++] = rowNo.ToString();
			
			str[i++] = crsExtractValue("1:3:3");
			str[i++] = crsRow.banIBAN(crsExtractValue("1:4:3"));
			str[i++] = crsExtractValue("1:5:2");
			// Dates from key 1:6:2 go through crsRow.AsDate here, where Row777_4 uses
			// extractFirst10.
			str[i++] = crsRow.AsDate(crsExtractValue("1:6:2"));
			str[i++] = crsExtractValue("1:505:3");  
			str[i++] = crsExtractValue("1:60:3");
			str[i++] = crsExtractValue("1:7:3"); 
			str[i++] = crsExtractValue("1:507:3");
			str[i++] = crsRow.jointAccount(crsExtractValue("1:510:3"));  
			str[i++] = crsExtractValue("1:12:2");
			str[i++] = crsExtractValue("1:12:3");
			str[i++] = crsExtractValue("1:15:2");
			str[i++] = crsExtractValue("1:15:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:15:4")); 
			str[i++] = crsExtractValue("1:16:2");
			str[i++] = crsExtractValue("1:16:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:16:4"));
			str[i++] = crsExtractValue("1:17:2");
			str[i++] = crsExtractValue("1:17:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:17:4"));
			str[i++] = crsExtractValue("1:8:2");
			str[i++] = crsExtractValue("1:8:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:8:4"));
			str[i++] = crsExtractValue("1:535:3");

            // Positions 25 to 27 each join one field from every auditor entry; the first access to
            // auditor builds the list, and the other two calls reuse it.
            str[i++] = shNameRusTrusted();
            str[i++] = innTrusted();
            str[i++] = kppTrusted();

			str[i++] = crsExtractValue("1:35:3");
			str[i++] = crsExtractValue("1:572:3");
			str[i++] = getResidency();
			str[i++] = getOrgID();
			str[i++] = getNotReasonCode();
			str[i++] = getNotReasonDesc();
            str[i++] = getTypeID();
            str[i++] = getRequwestResult();

			str[i++] = crsExtractValue("1:65:2");
			str[i++] = crsExtractValue("1:76:3"); 
			str[i++] = crsExtractValue("1:64:2");
			str[i++] = crsExtractValue("1:32:3");
			str[i++] = crsExtractValue("1:33:3");
            str[i++] = crsExtractValue("1:534:3");
            str[i++] = crsExtractValue("1:34:2");
            str[i++] = crsExtractValue("1:540:2");
			str[i++] = crsExtractValue("1:77:2"); 
			str[i++] = getAddrType();    
			str[i++] = getContryCode();
			str[i++] = getAddrFix(); 
			str[i++] = getAddrFreeDop();  
			str[i++] = getAddrFree();
			// Only presence is written for this key: any non-empty value becomes "1", while null
			// or empty stays empty. initFizL copies the same key unchanged.
			str[i++] = String.IsNullOrEmpty(crsExtractValue("1:47:3")) ? String.Empty : "1";
			str[i++] = crsExtractValue("1:80:0");
			str[i++] = crsExtractValue("1:81:0");
			str[i++] = crsExtractValue("1:82:0");
			str[i++] = crsExtractValue("1:83:0");
            // Only the exact text "1" passes through; "0", "true" or any other value gives an
            // empty cell.
            str[i++] = ("1" == crsExtractValue("1:84:2")) ? "1" : string.Empty;
			str[i++] = crsExtractValue("1:96:0");
            str[i++] = crsExtractValue(string.Empty);
			str[i++] = crsExtractValue("1:98:0");
			str[i++] = crsExtractValue("1:100:0");
			str[i++] = crsExtractValue("1:99:0");
			str[i++] = crsRow.getCorrSign(crsExtractValue("1:99:2")); 
			str[i++] = crsExtractValue("1:18:2");
			str[i++] = crsExtractValue("1:19:2");
			return str;
		}

		/// <summary>
		/// Fills 66 positions. It drops key 1:572:3 and adds getDetectionCode and rqOffshoreResult,
		/// so its columns agree with initYurL only up to position 28.
		/// </summary>
		public override IList<string> initFizL(int rowNo, Func<string[]> rowFactory) 
		{
			int i = 0;
			var str = rowFactory();
			
			str[i++] = rowNo.ToString();
			
			str[i++] = crsExtractValue("1:3:3");
			str[i++] = crsRow.banIBAN(crsExtractValue("1:4:3"));
			str[i++] = crsExtractValue("1:5:2");
			str[i++] = crsRow.AsDate(crsExtractValue("1:6:2"));
			str[i++] = crsExtractValue("1:505:3");  
			str[i++] = crsExtractValue("1:60:3");
			str[i++] = crsExtractValue("1:7:3"); 
			str[i++] = crsExtractValue("1:507:3");
			str[i++] = crsRow.jointAccount(crsExtractValue("1:510:3"));  
            str[i++] = crsExtractValue("1:12:2");
			str[i++] = crsExtractValue("1:12:3");
			str[i++] = crsExtractValue("1:15:2");
			str[i++] = crsExtractValue("1:15:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:15:4")); 
			str[i++] = crsExtractValue("1:16:2");
			str[i++] = crsExtractValue("1:16:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:16:4"));
			str[i++] = crsExtractValue("1:17:2");
			str[i++] = crsExtractValue("1:17:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:17:4"));
			str[i++] = crsExtractValue("1:8:2");
			str[i++] = crsExtractValue("1:8:3");
			str[i++] = crsRow.AsDate(crsExtractValue("1:8:4"));
			str[i++] = crsExtractValue("1:535:3");

			str[i++] = shNameRusTrusted();
			str[i++] = innTrusted();
			str[i++] = kppTrusted();

			str[i++] = crsExtractValue("1:35:3");
			str[i++] = getResidency();
			str[i++] = getOrgID();
			str[i++] = getNotReasonCode();
			str[i++] = getNotReasonDesc();
			str[i++] = getTypeID();
			str[i++] = getDetectionCode();
			str[i++] = getRequwestResult();
			str[i++] = rqOffshoreResult();

			str[i++] = crsExtractValue("1:65:2");
			str[i++] = crsExtractValue("1:66:3"); 
			str[i++] = crsExtractValue("1:566:2");
			str[i++] = crsExtractValue("1:26:3","1:26:2");   
			str[i++] = crsExtractValue("1:526:3");
			str[i++] = crsExtractValue("1:27:2");
			str[i++] = crsExtractValue("1:67:2"); 
			str[i++] = crsExtractValue("1:28:2");
			str[i++] = crsExtractValue("1:68:3");  
			str[i++] = getAddrType();    
			str[i++] = getContryCode();
			str[i++] = getAddrFix(); 
			str[i++] = getAddrFreeDop();  
			str[i++] = getAddrFree();
			str[i++] = crsExtractValue("1:47:3");
			str[i++] = crsExtractValue("1:90:0");
			str[i++] = crsExtractValue("1:91:0");
			str[i++] = crsExtractValue("1:92:0");
			str[i++] = crsExtractValue("1:93:0");
			str[i++] = crsExtractValue("1:94:0");
			// Same rule as the matching flag column in initYurL: only the exact text "1" is kept.
			str[i++] = ("1" == crsExtractValue("1:95:2")) ? "1" : string.Empty;
			str[i++] = crsExtractValue("1:96:0");
            str[i++] = crsExtractValue(string.Empty);
			str[i++] = crsExtractValue("1:98:0");
			str[i++] = crsExtractValue("1:100:0");
			str[i++] = crsExtractValue("1:99:0");
			str[i++] = crsRow.getCorrSign(crsExtractValue("1:99:2")); 
			str[i++] = crsExtractValue("1:18:2");
			str[i++] = crsExtractValue("1:19:2");
			return str;

		}

		/// <summary>
		/// Each of the three helpers projects one property from every auditor entry and passes the
		/// sequence to crsRow.exceJoin to form a single cell.
		/// </summary>
		protected string shNameRusTrusted()
		{
			return crsRow.exceJoin(auditor.Select(a => a.Name));
		}

		protected string innTrusted()
		{
			return crsRow.exceJoin(auditor.Select(a => a.Inn));
		}

		protected string kppTrusted()
		{
			return crsRow.exceJoin(auditor.Select(a => a.Kpp));
		}

		/// <summary>
		/// Built on first read from the cells whose CellKey starts with the prefix in nme, keyed by
		/// CellKey. Two cells with the same key make ToDictionary throw ArgumentException, and
		/// cells added to Cells after the first read are not seen.
		/// </summary>
		public CrsAuditEditList auditor{
			get{
				if (null == _auditor)
				{
					var nme = "0100538";
					_auditor = CrsAuditEditList.ToEntity(nme, SheetNum, Cells.Where(w => w.CellKey.StartsWith(nme)).ToDictionary(k => k.CellKey, v => v.CellValue));
				}
				return _auditor;
			}
		}

        /// <summary>
        /// Writes 28 values into the caller's str in an order different from Row777_4. The whole
        /// e.Id goes into position 3 instead of being split, and firstNotEmpty still chooses
        /// between code and text for three fields.
        /// </summary>
        protected override void setOversStringArray(int rowNo, string[] str, CrsControlPersonEdit e)
        {
            int i = 0;
            str[i++] = rowNo.ToString();
            str[i++] = crsRow.firstNotEmpty(() => e.VidCl, () => e.VidClText);
            str[i++] = e.CitizenShip;
            str[i++] = e.Id;
            str[i++] = e.ReasonNoId;
            str[i++] = e.ReasonNoIdDesc;
            str[i++] = e.IdType;
            str[i++] = e.DetectionCode;
            str[i++] = e.ResultCode;
            str[i++] = e.ResultOffshorCode; //Код значения признака лица, в отношении которого Получатель сведений не выполняет процедуру получения сведений от страны его налогового резидентства
            str[i++] = e.Inn;
            str[i++] = e.ReasonNoInnCode;
            str[i++] = e.Dul;
            str[i++] = crsRow.firstNotEmpty(() => e.ClNameType, () => e.ClNameTypeText);
			str[i++] = e.TranslitType;   //Код признака совпадения полного имени физического лица при транслитерации с данными из сообщения страны его налогового резидентства
            str[i++] = e.ClNameLat;
            str[i++] = e.NameClCyr;
            str[i++] = e.BirthData;
			str[i++] = e.ReasonNoBirthDataCode; //Код признака отсутствия данных о дате и месте рождения
            str[i++] = crsRow.firstNotEmpty(() => e.AddressType, () => e.AddressTypeText);
			str[i++] = e.AddressCountryCode;
            str[i++] = e.AddressFix;
            str[i++] = e.AddressFixAdd;
            str[i++] = e.AddressFree;
			str[i++] = e.ConfirmDiffCountry;
            str[i++] = e.ForeignPhone;
            str[i++] = e.ForeignAddress;
            // getAbsID_Overs comes last here, at position 27, where Row777_4 places it at 21.
            str[i++] = getAbsID_Overs();
        }

        private String crsExtractValue2(string txt)
        {
            return txt;
        }

    }
}
