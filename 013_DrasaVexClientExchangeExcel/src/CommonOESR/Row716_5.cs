using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager.DocManager;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
	/// <summary>
	/// Описание класса заполнения строки.
	/// </summary>
	public class Row716_5 : Row716
	{
		
		/// <summary>Конструктор строки для левой стороны, где только необходимо</summary>
		public Row716_5 (int SheetNum, DocMan docMan) : base (SheetNum, docMan) {}
		
		/// <summary>Заполняет строку из юр списка</summary>
		public override IList <string> initYurL (int rowNo, Func <string []> rowFactory)
		{
			int i = 0; string [] str = rowFactory ();
			str[i++] = rowNo.ToString ();
			// This version reads M from cell 010000300003, where versions 6 and 7 use
			// 010060400003.
			str[i++] = crsExtractValue ("010000300003"); // M
			str[i++] = crsRow.banIBAN (crsExtractValue ("010000400003")); // N
			str[i++] = crsExtractValue ("010000500002"); // O
			str[i++] = crsRow.AsDate (crsExtractValue ("010000600002")); // P
			str[i++] = crsExtractValue ("010050500003"); // Q
			str[i++] = crsExtractValue ("010006000003"); // R
			str[i++] = crsExtractValue ("010000700003"); // S
			str[i++] = crsExtractValue ("010050700003"); // T
			str[i++] = crsRow.jointAccount (crsExtractValue ("010051000003")); // U
			str[i++] = crsExtractValue ("010001200002"); // V
			str[i++] = crsExtractValue ("010001200003"); // W
			str[i++] = crsExtractValue ("010001500002"); // X
			str[i++] = crsExtractValue ("010001500003"); // Y
			str[i++] = crsRow.AsDate (crsExtractValue ("010001500004")); // Z
			str[i++] = crsExtractValue ("010001600002"); // AA
			str[i++] = crsExtractValue ("010001600003"); // AB
			str[i++] = crsRow.AsDate (crsExtractValue ("010001600004")); // AC
			str[i++] = crsExtractValue ("010001700002"); // AD
			str[i++] = crsExtractValue ("010001700003"); // AE
			str[i++] = crsRow.AsDate (crsExtractValue ("010001700004")); // AF
			str[i++] = crsExtractValue ("010000800002"); // AG
			str[i++] = crsExtractValue ("010000800003"); // AH
			str[i++] = crsRow.AsDate (crsExtractValue ("010000800004")); // AI
			str[i++] = crsExtractValue ("010053500003"); // AJ
			str[i++] = getYurExpData(1) ; // AK ?
			str[i++] = getYurExpData(2) ; // AL ?
			str[i++] = getYurExpData(3) ; // AM ?
			str[i++] = crsExtractValue ("010003500003"); // AN
			str[i++] = crsExtractValue ("010057200003"); // AO
			str[i++] = getOrgData(3); // AP
			str[i++] = getOrgData(4); // AQ
			str[i++] = getOrgData(7); // AR
			str[i++] = getOrgData(6); // AS
			str[i++] = getOrgData(8); // AT;
			str[i++] = getOrgData(10); // AU;
			str[i++] = crsExtractValue ("010006500002"); // AV
			str[i++] = crsExtractValue ("010007600003"); // AW
			str[i++] = crsExtractValue ("010006400002"); // AX
			str[i++] = crsExtractValue ("010003200003"); // AY
			str[i++] = crsExtractValue ("010003300003"); // AZ
			str[i++] = crsExtractValue ("010053400003"); // BA
			str[i++] = crsExtractValue ("010003400002"); // BB
			str[i++] = crsExtractValue ("010054000002"); // BC
			str[i++] = crsExtractValue ("010007700002"); // BD
			str[i++] = getAddrData(7); // BE
			str[i++] = getAddrData(3); // BF
			str[i++] = getAddrData(4); // BG
			str[i++] = getAddrData(5); // BH;
			str[i++] = getAddrData(6); // BI;
			// Placeholder columns BK..BO keep the later columns at their letters.
			str[i++] = crsExtractValue ("010004700003"); // BJ
			str[i++] = crsExtractValue (""); // BK
			str[i++] = crsExtractValue (""); // BL
			str[i++] = crsExtractValue (""); // BM
			str[i++] = crsExtractValue (""); // BN
			str[i++] = crsExtractValue (""); // BO
			str[i++] = getAbsID (); // BP
			str[i++] = getAbsID_Owner (); // BQ
			str[i++] = crsExtractValue ("010009800002"); // BR
			str[i++] = crsExtractValue ("010010000002"); // BS
			str[i++] = crsExtractValue ("010009700002"); // BT
			str[i++] = crsRow.getCorrSign (crsExtractValue ("010009900002")); // BU
			str[i++] = crsExtractValue ("010001800002"); // BV
			str[i++] = crsExtractValue ("010001900002"); // BW
			// Итого 69
			return str;
		}

		/// <summary>Заполняет строку из физ списка</summary>
		public override IList <string> initFizL (int rowNo, Func <string []> rowFactory)
		{
			int i = 0; string [] str = rowFactory ();
			str[i++] = rowNo.ToString ();
			// M comes from 010000300003 here, as in the legal-entity row of this version.
			str[i++] = crsExtractValue ("010000300003"); // M
			str[i++] = crsRow.banIBAN (crsExtractValue ("010000400003")); // N
			str[i++] = crsExtractValue ("010000500002"); // O
			str[i++] = crsRow.AsDate (crsExtractValue ("010000600002")); // P
			str[i++] = crsExtractValue ("010050500003"); // Q
			str[i++] = crsExtractValue ("010006000003"); // R
			str[i++] = crsExtractValue ("010000700003"); // S
			str[i++] = crsExtractValue ("010050700003"); // T
			str[i++] = crsRow.jointAccount (crsExtractValue ("010051000003")); // U
			str[i++] = crsExtractValue ("010001200002"); // V
			str[i++] = crsExtractValue ("010001200003"); // W
			str[i++] = crsExtractValue ("010001500002"); // X
			str[i++] = crsExtractValue ("010001500003"); // Y
			str[i++] = crsRow.AsDate (crsExtractValue ("010001500004")); // Z
			str[i++] = crsExtractValue ("010001600002"); // AA
			str[i++] = crsExtractValue ("010001600003"); // AB
			str[i++] = crsRow.AsDate (crsExtractValue ("010001600004")); // AC
			str[i++] = crsExtractValue ("010001700002"); // AD
			str[i++] = crsExtractValue ("010001700003"); // AE
			str[i++] = crsRow.AsDate (crsExtractValue ("010001700004")); // AF
			str[i++] = crsExtractValue ("010000800002"); // AG
			str[i++] = crsExtractValue ("010000800003"); // AH
			str[i++] = crsRow.AsDate (crsExtractValue ("010000800004")); // AI
			str[i++] = crsExtractValue ("010053500003"); // AJ
			str[i++] = getYurExpData (1) ; // AK ?
			str[i++] = getYurExpData (2) ; // AL ?
			str[i++] = getYurExpData (3) ; // AM ?
			str[i++] = crsExtractValue ("010003500003"); // AN
			str[i++] = getOrgData (3); // AP
			str[i++] = getOrgData (4); // AQ
			str[i++] = getOrgData (7); // AR
			str[i++] = getOrgData (6); // AS
			str[i++] = getOrgData (8); // AT;
			str[i++] = getOrgData (14); // AU;
			str[i++] = getOrgData (10); // AV;
			str[i++] = getOrgData (12); // AW;
			str[i++] = crsExtractValue ("010006500002"); // AX
			str[i++] = crsExtractValue ("010006600003"); // AY
			// This version reads AZ as a single cell value instead of joining the value across all
			// rows of its table, as versions 6 and 7 do.
			str[i++] = crsExtractValue ("010056600002"); // AZ
			str[i++] = crsExtractValue ("010002600003"); // BA
			str[i++] = crsExtractValue ("010052600003"); // BB
			str[i++] = crsExtractValue ("010002700002"); // BC
			str[i++] = crsExtractValue ("010006700002"); // BD
			str[i++] = crsExtractValue ("010002800002"); // BE
			str[i++] = crsExtractValue ("010006800003"); // BF
			str[i++] = getAddrData (7); // BG
			str[i++] = getAddrData (3); // BH
			str[i++] = getAddrData (4); // BI
			str[i++] = getAddrData (5); // BJ
			str[i++] = getAddrData (6); // BK
			str[i++] = crsExtractValue ("010004700003"); // BL
			// Six placeholder columns, BM..BR, keep the layout aligned with the general form.
			str[i++] = crsExtractValue (""); // BM
			str[i++] = crsExtractValue (""); // BN
			str[i++] = crsExtractValue (""); // BO
			str[i++] = crsExtractValue (""); // BP
			str[i++] = crsExtractValue (""); // BQ
			str[i++] = crsExtractValue (""); // BR
			str[i++] = getAbsID (); // BS
			str[i++] = getAbsID_Owner (); // BT
			str[i++] = crsExtractValue ("010009800002"); // BU
			str[i++] = crsExtractValue ("010010000002"); // BV
			str[i++] = crsExtractValue ("010009700002"); // BW
			str[i++] = crsRow.getCorrSign (crsExtractValue ("010009900002")); // BX
			str[i++] = crsExtractValue ("010001800002"); // BY
			str[i++] = crsExtractValue ("010001900002"); // BZ
			// Итого 76
			return str;
		}


		/// <summary>Возвращая данные из таблицы ЮриД (ExpDate)</summary>
		protected string getYurExpData(int cellNo)
		{
			var rowKey = "0100538000";
			// Two-digit cell suffix: cellNo 1 gives "010053800001".
			var cellKey = rowKey + cellNo.ToString ("00");
			return crsRow.exceJoin (docMan.getDynamicRowsIndexes (rowKey, SheetNum).Select (num => docMan.getDynaRowCellValue (cellKey, num, SheetNum)));
		}


		/// <summary>Возвращая данные из таблицы Владельцев Авторизованных Решениями</summary>
		protected override void setOversStringArray (string[] str)
		{
			// против 515 дополн. элементы: 5
			// Итого 25
			var i = 1; // Т.к. первый элемент под номер
			// Same layout as version 6: positions 1..27, ending with the foreign phone, the
			// foreign address and the owner ID.
			str[i++] = getOversData (14) ; // metub type = ДС
			str[i++] = getOversData (03) ; // ФИО - Фамилия
			str[i++] = getOversData (04) ; // ФИО - Имя
			str[i++] = getOversData (26) ; // ФИО - Отчество
			str[i++] = getOversData (06) ; // ПС НУДЛ
			str[i++] = getOversData (27) ; // doc_serial
			str[i++] = getOversData (28) ; // doc_number 
			str[i++] = getOversData (29) ; // doc_date 
			str[i++] = getOversData (34) ; // doc_authority 
			str[i++] = getOversData (20) ; // doc_sgn 
			str[i++] = getOversData (22) ; // doc_region 
			str[i++] = getOversData (31) ; // birthday 
			str[i++] = getOversData (15) ; // AdrNat 
			str[i++] = getOversData (32) ; // AdrBirth 
			str[i++] = getOversData (08) ; // INN 
			str[i++] = getOversData (23) ; // OGRNIP 
			str[i++] = getOversData (17) ; // Serial 
			str[i++] = getOversData (19) ; // InstitutionNameStr 
			str[i++] = getOversData (16) ; // InstitutionDate 
			str[i++] = getOversData (10) ; // NameEmitent 
			str[i++] = getOversData (11) ; // TypeCenterPassport 
			str[i++] = getOversData (12) ; // NumberGos 
			str[i++] = getOversData (13) ; // NumberDate 
			str[i++] = getOversData (25) ; // RegAbbrevName 
			str[i++] = ForeignPhone(); // fgn_phone
			str[i++] = ForeignAddress(); // fgn_address_log_id
			str[i++] = getAbsID_Overs (); // abs_id
		}

	}
}
