using DrasaVex.Client.Exchange.DataManager.DocManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
	/// <summary>
	/// Row layout for the general form: legal-entity, private-person and authorised-owner rows,
	/// with a second owner table merged into the owner rows.
	/// </summary>
	public class Row716_7 : Row716
	{
		/// <summary>
		/// Index of the current row in the second owner table (row key 0100085000); -1 means no row
		/// is left, and getOversData2 then returns empty strings.
		/// </summary>
		int overs_2_Idx;

		/// <summary>Конструктор строки для правой стороны, где общая форма</summary>
		public Row716_7 (int SheetNum, DocMan docMan) : base (SheetNum, docMan) {}

		/// <summary>Заполняет строку из юр списка</summary>
		public override IList <string> initYurL (int rowNo, Func <string []> rowFactory)
		{
			// Position 0 holds the row number and every later position is a fixed column, so
			// inserting or dropping a line shifts every column after it; rowFactory must supply at
			// least 79 slots.
			int i = 0; string [] str = rowFactory ();
			str[i++] = rowNo.ToString ();
			str[i++] = crsExtractValue ("010060400003"); // M
			// The account number goes through banIBAN rather than being copied raw.
			str[i++] = crsRow.banIBAN (crsExtractValue ("010000400003")); // N
			str[i++] = crsExtractValue ("010000500002"); // O
			str[i++] = crsRow.AsDate (crsExtractValue ("010000600002")); // P
			str[i++] = crsExtractValue ("010050500003"); // Q
			str[i++] = crsExtractValue ("010006000003"); // R
			str[i++] = crsExtractValue ("010000700003"); // S
			str[i++] = crsExtractValue ("010050700003"); // T
			// The joint-account flag is converted by jointAccount before it is written.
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
			// These three columns join the values of cells 01, 02 and 03 across every row of the
			// dynamic table read by getYurExpData, so one cell can hold several values.
			str[i++] = getYurExpData(1) ; // AK ?
			str[i++] = getYurExpData(2) ; // AL ?
			str[i++] = getYurExpData(3) ; // AM ?
			str[i++] = crsExtractValue ("010003500003"); // AN
			str[i++] = crsExtractValue ("010057200003"); // AO
			// The numbers passed to getOrgData and getAddrData are cell numbers and are not in
			// ascending order; the order follows the target columns, not the source.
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
			str[i++] = crsExtractValue ("010004700003"); // BJ
			str[i++] = crsExtractValue ("010008100002"); // BK
			str[i++] = crsExtractValue ("010008200002"); // BL
			str[i++] = crsExtractValue ("010008300002"); // BM
			str[i++] = crsExtractValue ("010008900002"); // BN
			// getNonZeroOrEmpty formats this value instead of passing it through unchanged.
			str[i++] = crsRow.getNonZeroOrEmpty (crsExtractValue ("010008800002")); // BO
			str[i++] = crsExtractValue ("010009400002"); // BP
			str[i++] = getAbsID_Owner(); // BQ
			str[i++] = crsExtractValue ("010009800002"); // BR
			str[i++] = crsExtractValue ("010010000002"); // BS
			str[i++] = crsExtractValue ("010009700002"); // BT
			// The correction sign goes through getCorrSign before it is written.
			str[i++] = crsRow.getCorrSign (crsExtractValue ("010009900002")); // BU
			str[i++] = crsExtractValue ("010001800002"); // BV
			str[i++] = crsExtractValue ("010001900002"); // BW
			str[i++] = crsExtractValue ("010050800002"); // BX
			str[i++] = crsExtractValue ("010010400002"); // BY
			str[i++] = crsExtractValue ("010010500002"); // BZ
			str[i++] = crsExtractValue ("010010600002"); // CA
			// Итого 79
			return str;
		}

		/// <summary>Заполняет строку из физ списка</summary>
		public override IList <string> initFizL (int rowNo, Func <string []> rowFactory)
		{
			// The private-person row has 83 positions: it has no AO column, but it adds extra
			// organisation, identity-document and address cells, so column letters differ from the
			// legal-entity row after AN.
			int i = 0; string [] str = rowFactory ();
			str[i++] = rowNo.ToString ();
			str[i++] = crsExtractValue ("010060400003"); // M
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
			str[i++] = getOrgData(3); // AP
			str[i++] = getOrgData(4); // AQ
			str[i++] = getOrgData(7); // AR
			str[i++] = getOrgData(6); // AS
			str[i++] = getOrgData(8); // AT;
			str[i++] = getOrgData(14); // AU;
			str[i++] = getOrgData(10); // AV;
			str[i++] = getOrgData(12); // AW;
			str[i++] = crsExtractValue ("010006500002"); // AX
			str[i++] = crsExtractValue ("010006600003"); // AY
			// Unlike the other cells, this one is gathered from every dynamic row of its table and
			// joined.
			str[i++] = crsExtractDULS ("010056600002"); // AZ
			str[i++] = crsExtractValue ("010002600003"); // BA
			str[i++] = crsExtractValue ("010052600003"); // BB
			str[i++] = crsExtractValue ("010002700002"); // BC
			str[i++] = crsExtractValue ("010006700002"); // BD
			str[i++] = crsExtractValue ("010002800002"); // BE
			str[i++] = crsExtractValue ("010006800003"); // BF
			str[i++] = getAddrData(7); // BG
			str[i++] = getAddrData(3); // BH
			str[i++] = getAddrData(4); // BI
			str[i++] = getAddrData(5); // BJ
			str[i++] = getAddrData(6); // BK
			str[i++] = crsExtractValue ("010004700003"); // BL
			str[i++] = crsExtractValue ("010009100002"); // BM
			str[i++] = crsExtractValue ("010009200002"); // BN
			str[i++] = crsExtractValue ("010009300002"); // BO
			str[i++] = crsExtractValue ("010010100002"); // BP
			str[i++] = crsExtractValue ("010008900002"); // BQ
			str[i++] = crsRow.getNonZeroOrEmpty (crsExtractValue ("010008800002")); // BR
			str[i++] = crsExtractValue ("010009400002"); // BS
			str[i++] = getAbsID_Owner(); // BT
			str[i++] = crsExtractValue ("010009800002"); // BU
			str[i++] = crsExtractValue ("010010000002"); // BV
			str[i++] = crsExtractValue ("010009700002"); // BW
			str[i++] = crsRow.getCorrSign (crsExtractValue ("010009900002")); // BX
			str[i++] = crsExtractValue ("010001800002"); // BY
			str[i++] = crsExtractValue ("010001900002"); // BZ
			str[i++] = crsExtractValue ("010008600002"); // CA
			str[i++] = crsExtractValue ("010008700002"); // CB
			str[i++] = crsExtractValue ("010050800002"); // CC
			str[i++] = crsExtractValue ("010010400002"); // CD
			str[i++] = crsExtractValue ("010010500002"); // CE
			str[i++] = crsExtractValue ("010010600002"); // CF
			// Итого 83
			return str;
		}


		/// <summary>Двухкомпонентный ИД (СМС-банкинг)</summary>
		string crsExtractDULS (string cellKey)
		{			
			// The table's row key comes from the cell key, so the cell is read from every dynamic
			// row of that table; if there are no rows, the result is whatever exceJoin gives for
			// an empty sequence.
			var rowKey = DocMan.cellKeyTorowKey (cellKey);
			return crsRow.exceJoin
					(docMan.getDynamicRowsIndexes (rowKey, SheetNum).Select
						(num => docMan.getDynaRowCellValue (cellKey, num, SheetNum)));
		}

		/// <summary>Возвращая данные из таблицы ЮриД (ExpDate)</summary>
		protected string getYurExpData (int cellNo)
		{
			// The cell key is the row key plus a two-digit cell number, e.g. cellNo 3 gives
			// "010053800003".
			var rowKey = "0100538000";
			var cellKey = rowKey + cellNo.ToString ("00");
			return crsRow.exceJoin
					(docMan.getDynamicRowsIndexes (rowKey, SheetNum).Select
						(num => docMan.getDynaRowCellValue (cellKey, num, SheetNum)));
		}

		/// <summary>Возвращая данные из таблицы Владельцев Авторизованных Решениями</summary>
		protected override void setOversStringArray (string [] str)
		{
			// Owner columns start at index 1 and fill 24 positions (1..24); setOversStringArray2
			// continues from 25, so the two layouts must not overlap.
			int i = 1; // Т.к. первый элемент под номер
			str[i++] = getOversData (14) ; // DX Вид документ
			str[i++] = getOversData (03) ; // DY Фамилия
			str[i++] = getOversData (04) ; // DZ Имя
			str[i++] = getOversData (26) ; // EA Отчество
			str[i++] = getOversData (06) ; // EB ?ПС НУДЛ
			str[i++] = getOversData (27) ; // EC Серия
			str[i++] = getOversData (28) ; // ED Номер 
			str[i++] = getOversData (29) ; // EE Дата выдачи 
			str[i++] = getOversData (34) ; // EF Кем выдан 
			str[i++] = getOversData (20) ; // EG Код подразделения 
			str[i++] = getOversData (22) ; // EH Государство заполшения 
			str[i++] = getOversData (31) ; // EI Дата рождения 
			str[i++] = getOversData (15) ; // EJ Страна местожительства 
			str[i++] = getOversData (32) ; // EK Место рождения 
			str[i++] = getOversData (08) ; // EL ИНН 
			str[i++] = getOversData (23) ; // EM ОГРНИП 
			str[i++] = getOversData (17) ; // EN Серия номер 
			str[i++] = getOversData (19) ; // EO Кем выдан 
			str[i++] = getOversData (16) ; // EP Дата выдачи 
			str[i++] = getOversData (10) ; // EQ Наименование Эмитента 
			str[i++] = getOversData (11) ; // ER Вид ценной бумаги 
			str[i++] = getOversData (12) ; // ES Номер гос. регист. 
			str[i++] = getOversData (13) ; // ET Дата гос. регист. 
			str[i++] = getOversData (25) ; // EU Наименование регист. органа 
		}

		/// <summary>Возвращая данные из таблицы Владельцев Авторизованных Решениями</summary>
		void setOversStringArray2 (string [] str)
		{
			// Starts at 25, right after the 24 owner columns written from index 1, and writes 7
			// positions (25..31), so rowFactory must supply at least 32 slots.
			var i = 25; // Т.к. первый элемент под номер
			str[i++] = getAbsID_Overs ();
			str[i++] = getOversData2 (1);
			str[i++] = getOversData2 (2);
			str[i++] = getOversData2 (3);
			str[i++] = getOversData2 (4);
			str[i++] = getOversData2 (5);
			str[i++] = getOversData2 (6);
			// Итого 7
		}

		/// <summary>Возвращая данные из таблицы Владельцев Авторизованных Решениями</summary>
		string getOversData2 (int cellNo)
		{
			// Once the second table has fewer rows than the first, the remaining owner rows get
			// empty cells here.
			if (overs_2_Idx < 0)
				return string.Empty;
			// e.g. cellNo 4 gives "010008500004".
			var cellKey = "0100085000" + cellNo.ToString ("00");
			return docMan.getDynaRowCellValue (cellKey, overs_2_Idx, SheetNum);

		}

		/// <summary>
		/// Returns one row per dynamic row of the owner table (row key 010005300000); each row
		/// carries the same rowNo, and an empty table gives an empty list.
		/// </summary>
		public override IList <IList <string>> initOvers (int rowNo, Func <string []> rowFactory)
		{
			// Reset before every call so values left from an earlier holder never leak into this
			// one.
			overs_2_Idx = -1;
			IList <IList <string>> ret = new List <IList <string>> ();
			// The second table's row indexes are taken once, up front, so the loop can pair them
			// by position with the owner rows.
			int [] overs2Idxs = docMan.getDynamicRowsIndexes ("0100085000", SheetNum).ToArray ();
			int overs2Idxs_cnt = 0;
			// каждый элемент этого таблица - это данные по строке документа
			foreach (var i in docMan.getDynamicRowsIndexes ("010005300000", SheetNum))
			{
				// The owner getters read from this index, so it must be set before
				// setOversStringArray runs.
				this.oversIdx = i;
				string [] str = rowFactory ();
				ret.Add (str);
				// общие данные, у которой 0 - номер по порядку, а остальные элементы массива заполняются элементами соответсв. таблицы
				str [0] = rowNo.ToString ();
				// Данные по владельцу
				this.setOversStringArray (str);
				// Rows are paired by position, first with first; extra rows in the second table
				// are never output, and if it is shorter, the later owner rows skip this step.
				if (overs2Idxs.Length > overs2Idxs_cnt)
				{
					// When this block is skipped, overs_2_Idx keeps the value from the previous
					// pairing rather than -1.
					overs_2_Idx = overs2Idxs [overs2Idxs_cnt++];
					// Данные из другой таблицы
					setOversStringArray2 (str);
				}
			}
			return ret;
		}

	}
}
