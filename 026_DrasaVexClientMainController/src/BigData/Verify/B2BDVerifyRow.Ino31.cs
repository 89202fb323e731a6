/*
 * Validates one row of a form-31 data grid and returns a list of alert messages, one for each
 * broken rule. The row is loaded into the shared field _listOneRow. Its cells are then copied into
 * a dictionary keyed by the column numbers of ListConformity_31_844. Rules run in a fixed order:
 * exclusions and requirements driven by the person code in key 3, mandatory columns, length
 * limits, a cross-section check through BigDataCheckup, and country-code lookups in dict04_844.
 * Every failure is formatted by CreateRowLog against the matching grid column, and no rule stops
 * the later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;


namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        #region Low

        /// <summary>
        /// Проверки граф формы 31 844
        /// </summary>
        public List<string> Verify_Ino_31(int rowId, int rowNum)
        {
            // Alerts build up here across every rule and are never cleared, so one row can return
            // several messages, including two about the same column.
            var retListAlert = new List<string>();

            // _listOneRow is a class field that this call overwrites. It holds the current row
            // only until the next GetRow call.
            _listOneRow = GetRow(rowId);

            // A row with no cells, or with only whitespace in every cell, returns an empty list at
            // once. Untouched rows therefore never trip the mandatory-column rules below.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
                return retListAlert;

            // pl is the row's display name and is passed to each CreateRowLog call so that every
            // message identifies this row.
            var pl = GetRowName(rowNum);
            var errMessage = "";

            #region оригинальная форма

            // d has the same keys as ListConformity_31_844, and null column values become "" so
            // that Length and Contains never see null. The rules index d directly, so the map must
            // contain keys 1 to 5, 7 to 27 and 38 to 40, or a KeyNotFoundException is thrown.
            Dictionary<int, string> d = new Dictionary<int, string>();

            foreach (var kv in B2BaseFunctions.ListConformity_31_844)
            {
                d[kv.Key] = GetColValue(kv.Value)??"";
            }


            // Codes are compared as exact strings with no trimming. "3" matches, but " 3" or "03"
            // does not, and then none of the code-driven rules apply.
            var lt_1_3_5 = new List<string> {"1", "3", "5"};
            if (lt_1_3_5.Contains(d[3]))
            {
                // For codes 1, 3 and 5 the whole person block (keys 16 to 27 and 38 to 40) must be
                // empty. For example, d[3]="5" with a value in d[24] gives a single alert,
                // anchored at the column for key 16, however many of these cells are filled.
                if (!string.IsNullOrWhiteSpace(d[16]) || !string.IsNullOrWhiteSpace(d[17]) ||
                    !string.IsNullOrWhiteSpace(d[18]) || !string.IsNullOrWhiteSpace(d[19]) ||
                    !string.IsNullOrWhiteSpace(d[20]) || !string.IsNullOrWhiteSpace(d[21]) ||
                    !string.IsNullOrWhiteSpace(d[22]) || !string.IsNullOrWhiteSpace(d[23]) ||
                    !string.IsNullOrWhiteSpace(d[24]) || !string.IsNullOrWhiteSpace(d[25]) ||
                    !string.IsNullOrWhiteSpace(d[26]) || !string.IsNullOrWhiteSpace(d[27]) ||
                    !string.IsNullOrWhiteSpace(d[38]) || !string.IsNullOrWhiteSpace(d[39]) ||
                    !string.IsNullOrWhiteSpace(d[40])
                )
                {
                    retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[16],
"Если в Р.3.3 гр.020 имеет значение 1 либо 3 либо 5, то Сведения о физическом лице гр. со 150 по 300 не заполняются", rowNum));
                }
            }

            var lt_2_4 = new List<string> { "2", "4" };
            if (lt_2_4.Contains(d[3]))
            {
                // For codes 2 and 4 the organisation block (keys 9 to 15) must be empty, and any
                // filled cell produces one alert anchored at key 9.
                if (!string.IsNullOrWhiteSpace(d[9]) ||
                    !string.IsNullOrWhiteSpace(d[10]) || !string.IsNullOrWhiteSpace(d[11]) ||
                    !string.IsNullOrWhiteSpace(d[12]) || !string.IsNullOrWhiteSpace(d[13]) ||
                    !string.IsNullOrWhiteSpace(d[14]) || !string.IsNullOrWhiteSpace(d[15])
                )
                { 
                    retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[9],
"Если в Р.3.3 гр.020 имеет значение 2 либо 4, то Сведения о юридическом лице или иностранной структуре без образования юридического лица гр. с 080 по 140 не заполняются", rowNum));
                }
            }

            // The organisation name and country (keys 9 and 10) are required only when keys 4 and
            // 5 are both blank. A value in either one waives the rule.
            if (lt_1_3_5.Contains(d[3]) && string.IsNullOrWhiteSpace(d[4]) && string.IsNullOrWhiteSpace(d[5]))
            {
                // One message covers both columns, whether one or both are missing.
                if (string.IsNullOrWhiteSpace(d[9]) || string.IsNullOrWhiteSpace(d[10]))
                {
                    retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[9],
"Если в Р.3.3 гр.020 имеет значение 1 либо 3 либо 5 и стр.030, 040 не заполнены, то Сведения о юридическом лице или иностранной структуре без образования юридического лица гр.080, 090 обязательны к заполнению", rowNum));
                }
            }

            if (lt_2_4.Contains(d[3]) && string.IsNullOrWhiteSpace(d[4]) && string.IsNullOrWhiteSpace(d[5]))
            {
                // With keys 4 and 5 blank, codes 2 and 4 require only this subset of the person
                // block. Keys 18, 23, 24 and 38 to 40 remain optional.
                if (string.IsNullOrWhiteSpace(d[16]) || string.IsNullOrWhiteSpace(d[17]) ||
                    string.IsNullOrWhiteSpace(d[19]) || string.IsNullOrWhiteSpace(d[20]) ||
                    string.IsNullOrWhiteSpace(d[21]) || string.IsNullOrWhiteSpace(d[22]) ||
                    string.IsNullOrWhiteSpace(d[25]) || string.IsNullOrWhiteSpace(d[26]) ||
                    string.IsNullOrWhiteSpace(d[27])
                )
                {
                    retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[16],
"Если в Р.3.3 гр.020 имеет значение 2 либо 4 и стр.030, 040 не заполнены, то Сведения о физическом лице гр.150, 160, 180, 190, 200, 210, 240, 250, 260 обязательны к заполнению", rowNum));
                }
            }

			// These mandatory checks run even when d[3] is blank. A blank code matches neither
			// code list, so in that case only the key 3 alert below reports it.
			if (string.IsNullOrWhiteSpace(d[1]))
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[1],
"В гр.001 \"Уникальный номер\" обязателен к заполнению", rowNum));
			}

			if (string.IsNullOrWhiteSpace(d[2]))
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[2],
"В гр.010 \"Порядковый номер дохода\" обязателен к заполнению", rowNum));
			}

			if (string.IsNullOrWhiteSpace(d[3]))
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[3],
"В гр.020 \"Код признака лица\" обязателен к заполнению", rowNum));
			}

			// Length rules skip blank or whitespace values. Otherwise they measure the raw string,
			// spaces included, so a 1001-character name fails here.
			if (!string.IsNullOrWhiteSpace(d[9]) && d[9].Length > 1000)
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[9],
"В гр.080 значение \"Наименование\" не должно превышать 1000 символов", rowNum));
			}

			// Keys 11, 12 and 24 need an exact length (10, 9 and 12) rather than a maximum. Only
			// the length is tested, not the characters: a 10-character INN with a trailing space
			// makes 11 and fails.
			if (!string.IsNullOrWhiteSpace(d[11]) && d[11].Length != 10)
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[11],
"В гр.100 значение \"ИНН организации в Российской Федерации\" должно содержать 10 символов", rowNum));
			}

			if (!string.IsNullOrWhiteSpace(d[12]) && d[12].Length != 9)
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[12],
"В гр.100 значение \"КПП организации в Российской Федерации\" должно содержать 9 символов", rowNum));
			}

			if (!string.IsNullOrWhiteSpace(d[13]) && d[13].Length > 80)
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[13],
"В гр.120 значение \"Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код\" не должно превышать 80 символов", rowNum));
			}

            if (!string.IsNullOrWhiteSpace(d[14]) && d[14].Length > 255)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[14],
"В гр.130 значение \"Адрес за пределами Российской Федерации\" не должно превышать 255 символов", rowNum));
            }

			if (!string.IsNullOrWhiteSpace(d[15]) && d[15].Length > 20)
			{
				retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[15],
"В гр.140 значение \"Номер контактного телефона\" не должно превышать 20 символов", rowNum));
			}

            //Р.3.2 //0300001xxx

            //проверка Р.3.3
            string filter = "";
            // countL and countG are expression strings handed unchanged to BigDataCheckup, along
            // with an empty filter, the row values d and the section code "0300001XXX".
            var countL = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8;9);1;0300001xxx01;2;0300001xxx02))";
            var countG = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ4;1;2);1;0300001xxx01;2;0300001xxx02))";
            errMessage =
                "Если в Р.3.3 указан в гр.001 \"Уникальный номер\" и в гр.010 \"Порядковый номер дохода\", то эти значения должны быть отражены в Р.3.2";
            // A false result from BigDataCheckup, given the MoreOrEqually sign, adds the
            // cross-section message anchored at the column for key 1.
            if (!BigDataCheckup(filter, countL,
                    countG, Signs.MoreOrEqually, d, "0300001XXX"))
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[1], errMessage, rowNum));
            }

            // Message order in the result follows code order. These length alerts therefore come
            // after the cross-section alert, even though they concern earlier columns.
            if (!string.IsNullOrWhiteSpace(d[5]) && d[5].Length > 15)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[5],
"В гр.040 значение \"Номер сообщения\" не должно превышать 15 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[7]) && d[7].Length > 20)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[7],
"В гр.060 значение \"Номер документа\" не должно превышать 20 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[16]) && d[16].Length > 60)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[16],
"В гр.150 значение \"Фамилия\" не должно превышать 60 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[17]) && d[17].Length > 60)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[17],
"В гр.150 значение \"Имя\" не должно превышать 60 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[18]) && d[18].Length > 60)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[18],
"В гр.150 значение \"Отчество\" не должно превышать 60 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[22]) && d[22].Length > 255)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[22],
"В в гр.210 значение \"Место рождения\" не должно превышать 255 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[23]) && d[23].Length > 80)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[23],
"В гр.220 значение \"Код налогоплательщика в иностранном государстве\" не должно превышать 80 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[24]) && d[24].Length != 12)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[24],
"В в гр.230 значение \"ИНН\" должно сожержать 12 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[26]) && d[26].Length > 25)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[26],
"В в гр.250 значение \"Серия и номер документа\" не должно превышать 25 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[38]) && d[38].Length > 255)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[38],
"В гр.280 значение \"Адрес места жительства (места пребывания) за пределами Российской Федерации\" не должно превышать 255 символов", rowNum));
            }

            if (!string.IsNullOrWhiteSpace(d[40]) && d[40].Length > 20)
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[40],
"В гр.300 значение \"Номер контактного телефона\" не должно превышать 20 символов", rowNum));
            }
            //Страны
            if (!string.IsNullOrWhiteSpace(d[8]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_844, d[8])))
            {
                // A country code is accepted only if GetRefVal finds a non-blank value for it in
                // dict04_844. No separate length test is made, and blank codes are not looked up.
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[8],
"В гр.070 \"Код страны\" документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве должен содержать 3 символа и заполняться из Справочника", rowNum));
            }
            // Keys 10, 21 and 39 use the same dictionary lookup. Each anchors its alert at its own
            // column, although all four messages name gr.070.
            if (!string.IsNullOrWhiteSpace(d[10]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_844, d[10])))
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[10],
"В гр.070 \"Код страны\" регистрации (инкорпорации) должен содержать 3 символа и заполняться из Справочника", rowNum));
            }
            if (!string.IsNullOrWhiteSpace(d[21]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_844, d[21])))
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[21],
"В гр.070 \"Гражданство (код страны)\" из Сведений о ФЛ должен содержать 3 символа и заполняться из Справочника", rowNum));
            }
            if (!string.IsNullOrWhiteSpace(d[39]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_844, d[39])))
            {
                retListAlert.Add(CreateRowLog(pl, _grid, B2BaseFunctions.ListConformity_31_844[39],
"В гр.070 \"Код страны\" из Адреса места жительства... должен содержать 3 символа и заполняться из Справочника", rowNum));
            }

            #endregion

            // The list is empty when every rule passes, and it is a new list on each call.
            return retListAlert;
        }

		#endregion
	}

}
