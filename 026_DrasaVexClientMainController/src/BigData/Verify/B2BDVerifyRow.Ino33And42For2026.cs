using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        #region █████ НОВЫЕ ПРОВЕРКИ (ЗАПОЛНЕНИЕ 3.3) ███████
        public List<string> Verify_Ino_33_2026(int rowId, int rowNum)
        {
            var result = new List<string>();

            _listOneRow = GetRow(rowId);
            // A row with no cells, or with only blank cells, returns an empty list so that
            // untouched grid rows raise no messages. _listOneRow is assigned just above, before
            // any GetColValue call below.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))// 11.06.2021
                return result;// Строка вообще пустая, все её ячейки пусты!

            var rowName = GetRowName(rowNum);
            string msg = "";// пустая строка для реализации неоднотипных проверок!

            // ==================================== 500 === Заполенение сырых данных из строк таблицы
            var cellsData = new Dictionary<int, string>();
            // Every mapped key gets an entry, and a null column value becomes "". This lets the
            // checks below call IsNullOrWhiteSpace and Length without null tests. The indexers
            // below assume keys 1–40 exist in ListConformity_33_990, so a key missing from that
            // mapping throws KeyNotFoundException instead of producing a message.
            foreach (var pare in B2BaseFunctions.ListConformity_33_990)
                cellsData[pare.Key] = GetColValue(pare.Value) ?? "";

            // ==================================== 600 === создаем структуру отвечающую проверкам

            // <31> Если в Р.3.3:3.3 стр.020 имеет значение 1 либо 3 либо 5, то Сведения о физическом лице стр. с 150 по 290 не заполняются!
            if (new List<string> { "1", "3", "5" }.Contains(cellsData[3]))
            {
                // Fields 16–27 and 38–40 are the individual-person block. Any one of them filled
                // raises a single warning, reported against column 16, no matter how many are
                // filled.
                if (!string.IsNullOrWhiteSpace(cellsData[16]) ||
                    !string.IsNullOrWhiteSpace(cellsData[17]) ||
                    !string.IsNullOrWhiteSpace(cellsData[18]) ||
                    !string.IsNullOrWhiteSpace(cellsData[19]) ||
                    !string.IsNullOrWhiteSpace(cellsData[20]) ||
                    !string.IsNullOrWhiteSpace(cellsData[21]) ||
                    !string.IsNullOrWhiteSpace(cellsData[22]) ||
                    !string.IsNullOrWhiteSpace(cellsData[23]) ||
                    !string.IsNullOrWhiteSpace(cellsData[24]) ||
                    !string.IsNullOrWhiteSpace(cellsData[25]) ||
                    !string.IsNullOrWhiteSpace(cellsData[26]) ||
                    !string.IsNullOrWhiteSpace(cellsData[27]) ||
                    !string.IsNullOrWhiteSpace(cellsData[38]) ||
                    !string.IsNullOrWhiteSpace(cellsData[39]) ||
                    !string.IsNullOrWhiteSpace(cellsData[40]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[16],
                        "<31> - Если в Р.3.3 стр.020 имеет значение 1 либо 3 либо 5, то Сведения о физическом лице стр. со 150 по 290 не заполняются",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }// <31> проверен 8.12
            
            // <32> Если в Р.3.3:3.3 стр.020 имеет значение 2 либо 4, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр. с 080 по 140 не заполняются
            if (new List<string> { "2", "4" }.Contains(cellsData[3]))
            {
                // Fields 9–15 are the organisation block. Any one of them filled gives one
                // warning, reported against column 9.
                if (!string.IsNullOrWhiteSpace(cellsData[9]) ||
                !string.IsNullOrWhiteSpace(cellsData[10]) ||
                !string.IsNullOrWhiteSpace(cellsData[11]) ||
                !string.IsNullOrWhiteSpace(cellsData[12]) ||
                !string.IsNullOrWhiteSpace(cellsData[13]) ||
                !string.IsNullOrWhiteSpace(cellsData[14]) ||
                !string.IsNullOrWhiteSpace(cellsData[15]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[9],
                        "<32> - Если в Р.3.3 стр.020 имеет значение 2 либо 4, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр. с 080 по 140 не заполняются",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }// <32> проверен 12.08

            // <33> Если в Р.3.3 стр.020 имеет значение 1 либо 3 либо 5 и стр.030, 040 не заполнены, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр.080, 090 обязательны к заполнению
            if (new List<string> { "1", "3", "5" }.Contains(cellsData[3]) &&
                string.IsNullOrWhiteSpace(cellsData[4]) &&
                string.IsNullOrWhiteSpace(cellsData[5]))
            {
                // This rule applies only when both message fields 4 and 5 are blank. If either of
                // them is filled, the organisation name and country are not required.
                if (string.IsNullOrWhiteSpace(cellsData[9]) ||
                string.IsNullOrWhiteSpace(cellsData[10]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[9],
                        "<33> - Если в Р.3.3 стр.020 имеет значение 1 либо 3 либо 5 и стр.030, 040 не заполнены, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр.080, 090 обязательны к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }// <33> проверен 12.08

            // <34> Если в Р.3.3 стр.020 имеет значение 2 либо 4 и стр.030, 040 не заполнены, то Сведения о физическом лице стр.150, 160, 180, 190, 200, 210, 240, 250, 260 обязательны к заполнению
            if (new List<string> { "2", "4" }.Contains(cellsData[3]) &&
                string.IsNullOrWhiteSpace(cellsData[4]) &&
                string.IsNullOrWhiteSpace(cellsData[5]))
            {
                // Columns 18, 23 and 24 are left out on purpose: they are not in the mandatory
                // list given in the message. Any single blank among the listed columns gives one
                // error on column 16.
                if (string.IsNullOrWhiteSpace(cellsData[16]) ||
                string.IsNullOrWhiteSpace(cellsData[17]) ||
                string.IsNullOrWhiteSpace(cellsData[19]) ||
                string.IsNullOrWhiteSpace(cellsData[20]) ||
                string.IsNullOrWhiteSpace(cellsData[21]) ||
                string.IsNullOrWhiteSpace(cellsData[22]) ||
                string.IsNullOrWhiteSpace(cellsData[25]) ||
                string.IsNullOrWhiteSpace(cellsData[26]) ||
                string.IsNullOrWhiteSpace(cellsData[27]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[16],
                        "<34> - Если в Р.3.3 стр.020 имеет значение 2 либо 4 и стр.030, 040 не заполнены, то Сведения о физическом лице стр.150, 160, 180, 190, 200, 210, 240, 250, 260 обязательны к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }// <34> проверен 12.08

            // <36> Форма заполняется нарастающим итогом с начала налогового периода. Первичный экземпляр (номер корректировки 0)
            // стр.001 - Уникальный номер (для формы 3.3) / Регистрационный номер (для формы 3.4) обязательно к заполнению
            if (string.IsNullOrWhiteSpace(cellsData[1]))
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[1],
                    "<36> - В Р.3.3 в стр.001 \"Уникальный номер\" обязателен к заполнению",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <36> проверен 12.08

            // <37> Форма заполняется нарастающим итогом с начала налогового периода. Первичный экземпляр (номер корректировки 0)
            // стр.010 - Порядковый номер дохода - обязательна к заполнению
            if (string.IsNullOrWhiteSpace(cellsData[2]))
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[2],
                    "<37> - В гр.010 \"Порядковый номер дохода\" обязателен к заполнению",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <37> проверен 12.08

            // <38> Форма заполняется нарастающим итогом с начала налогового периода.	Первичный экземпляр (номер корректировки 0)
            // стр.020 - Код признака лица - обязательна к заполнению
            if (string.IsNullOrWhiteSpace(cellsData[3]))
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[3],
                    "<38> - В Р.3.3 в стр.020 \"Код признака лица\" обязателен к заполнению",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <38> проверен 12.08

            // <140> В Р.3.3 если заполнены стр.050, 060, 070, то стр.020 = 3 или 4 или 5
            // стр.050 «Код вида документа физ лица»		                       3		012 КСД
            // стр.060 «Серия и номер документа физ лица»		                 25		Текст
            // стр.070 «Код государства выдачи документа физ лица»		         3		009 ОКСМ
            if (!string.IsNullOrWhiteSpace(cellsData[6]) &&
                !string.IsNullOrWhiteSpace(cellsData[7]) &&
                !string.IsNullOrWhiteSpace(cellsData[8]))
            {
                // A blank code in field 3 also fails this test, so a row with a document and no
                // person code gets both this warning and error <38>.
                if (!new List<string> { "3", "4", "5" }.Contains(cellsData[3]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[3],
                        "<140> - В Р.3.3 если заполнены стр.050, 060, 070, то стр.020 = 3 или 4 или 5",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));// <140> проверен 13.08
            }

            // <141> В Р.3.3 если заполнены стр.030, 040 то стр.020 = 1 или 2
            // стр.030	«Номер сообщения»
            // стр.040	«Дата сообщения»
            if (!string.IsNullOrWhiteSpace(cellsData[4]) && !string.IsNullOrWhiteSpace(cellsData[5]))
            {
                // This rule fires only when both message fields are filled. With just one of them
                // filled, nothing is checked here.
                if (!new List<string> { "1", "2" }.Contains(cellsData[3]))
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[3],
                        "<141> - В Р.3.3 если заполнены стр.030, 040 то стр.020 = 1 или 2",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));// <141> проверен 13.08
            }

            // <39> В Р.3.3 в стр. 080 значение "Наименование" не должно превышать 1000 символов

            if (!string.IsNullOrWhiteSpace(cellsData[9]) && cellsData[9].Length > 1000)
            {
                // Each length check skips blank values, so emptiness is reported only by the
                // separate mandatory rules, never twice.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[9],
                    "<39> - В Р.3.3 в стр.080 значение \"Наименование\" не должно превышать 1000 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <39> проверен 12.08
            }

            // <40> В Р.3.3 в стр. 100 значение "ИНН организации в Российской Федерации" должно содержать 10 символов

            if (!string.IsNullOrWhiteSpace(cellsData[11]) && cellsData[11].Length != 10)
            {
                // Length must be exactly 10, so both shorter and longer values fail. Content is
                // not checked, so ten letters would pass.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[11],
                    "<40> - В Р.3.3 в стр.100 значение \"ИНН организации в Российской Федерации\" должно содержать 10 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <40> проверен 12.08
            }

            // <41> В Р.3.3 в стр. 100 значение "КПП организации в Российской Федерации" должно содержать 9 символов

            if (!string.IsNullOrWhiteSpace(cellsData[12]) && cellsData[12].Length != 9)
            {
                // The same exact-length pattern applies, with 9 characters.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[12],
                    "<41> - В Р.3.3 в стр.100 значение \"КПП организации в Российской Федерации\" должно содержать 9 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <41> проверен 12.08
            }

            // <42> В Р.3.3 в стр. 120 значение "Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код" не должно превышать 80 символов

            if (!string.IsNullOrWhiteSpace(cellsData[13]) && cellsData[13].Length > 80)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[13],
                    "<42> - В Р.3.3 в стр.120 значение \"Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код\" не должно превышать 80 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <42> проверен 12.08
            }

            // <43> В Р.3.3 в стр. 130 значение "Адрес за пределами Российской Федерации" не должно превышать 255 символов

            if (!string.IsNullOrWhiteSpace(cellsData[14]) && cellsData[14].Length > 255)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[14],
                    "<43> - В Р.3.3 в стр.130 значение \"Адрес за пределами Российской Федерации\" не должно превышать 255 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <43> проверен 12.08
            }

            // <44> В Р.3.3 в стр. 140 значение "Номер контактного телефона" не должно превышать 20 символов

            if (!string.IsNullOrWhiteSpace(cellsData[15]) && cellsData[15].Length > 20)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[15],
                    "<44> - В Р.3.3 в стр.140 значение \"Номер контактного телефона\" не должно превышать 20 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <44> проверен 12.08
            }

            // <45> В 3.2.стр.001 = 3.3.стр.001 и в 3.2.стр.010 = 3.3.стр.010

            // Так как не проверяется количество строк, то количество не должно быть меньше 1 (Options выбираем >=)
            var sheet = "";
            // Both expressions are passed unchanged to BigDataCheckup together with the row data
            // and the key pattern "0300001XXX". Their result is compared with Signs.MoreOrEqually,
            // so the check passes when the first count is at least the second.
            var start = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8;9);1;0300001xxx01;2;0300001xxx02))";
            var end = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ4;1;2);1;0300001xxx01;2;0300001xxx02))";
            msg = "<45> - Если в Р.3.3 указан в стр.001 \"Уникальный номер\" и в стр.010 \"Порядковый номер дохода\", то эти значения должны быть отражены в Р.3.2";

            // If this returns false, one error is logged on column 1 with the message text
            // prepared above.
            var isExistCond = BigDataCheckup(sheet, start, end, Signs.MoreOrEqually, cellsData, "0300001XXX");
            if (!isExistCond)
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[1],
                    msg,
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <45> проверен 13.08

            // <46> «Номер сообщения» в Р.3.3
            // длина - не более 15 символов

            if (!string.IsNullOrWhiteSpace(cellsData[5]) && cellsData[5].Length > 15)
            {
                // Column 5 is checked here against 15 characters. The key numbering follows
                // ListConformity_33_990, not the line codes in the text.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[5],
                    "<46> - В Р.3.3 в стр.040 значение \"Номер сообщения\" не должно превышать 15 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));
            }

            // <47> «Номер документа» в Р.3.3
            // длина - не более 20 символов

            if (!string.IsNullOrWhiteSpace(cellsData[7]) && cellsData[7].Length > 20)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[7],
                    "<47> - В Р.3.3 в стр.060 значение \"Номер документа\" не должно превышать 20 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));
            }

            // <48> «Фамилия» в Р.3.3
            // <49> «Имя» в Р.3.3
            // <50> «Отчество» в Р.3.3
            // длина - 60 символов

            if (!string.IsNullOrWhiteSpace(cellsData[16]) && cellsData[16].Length > 60)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[16],
                    "<48> - В Р.3.3 в стр.150 значение \"Фамилия\" не должно превышать 60 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <48> проверен 13.08
            }

            // Name, surname and patronymic each get their own 60-character check, so one row can
            // raise up to three messages.
            if (!string.IsNullOrWhiteSpace(cellsData[17]) && cellsData[17].Length > 60)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[17],
                    "<49> - В Р.3.3 в стр.150 значение \"Имя\" не должно превышать 60 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <49> проверен 13.08
            }

            if (!string.IsNullOrWhiteSpace(cellsData[18]) && cellsData[18].Length > 60)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[18],
                    "<50> - В Р.3.3 в стр.150 значение \"Отчество\" не должно превышать 60 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <50> проверен 13.08
            }

            // Column 22 is limited to 255 characters and column 23 to 80. Both are skipped when
            // blank.
            if (!string.IsNullOrWhiteSpace(cellsData[22]) && cellsData[22].Length > 255)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[22],
                    "<51> - В Р.3.3 в стр.210 значение \"Место рождения\" не должно превышать 255 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <51> проверен 13.08
            }

            if (!string.IsNullOrWhiteSpace(cellsData[23]) && cellsData[23].Length > 80)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[23],
                    "<52> - В Р.3.3 в стр.220 значение \"Код налогоплательщика в иностранном государстве\" не должно превышать 80 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <52> проверен 13.08
            }

            // <53> В Р.3.3 в стр. 230 значение "ИНН" должно сожержать 12 символов

            if (!string.IsNullOrWhiteSpace(cellsData[24]) && cellsData[24].Length != 12)
            {
                // An individual's INN must be exactly 12 characters, unlike the 10-character
                // organisation INN in column 11.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[24],
                    "<53> - В Р.3.3 в стр.230 значение \"ИНН\" должно сожержать 12 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <53> проверен 13.08
            }

            // <54> В Р.3.3 в стр. 250 значение "Серия и номер документа" не должно превышать 25 символов

            if (!string.IsNullOrWhiteSpace(cellsData[26]) && cellsData[26].Length > 25)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[26],
                    "<54> - В Р.3.3 в стр.250 значение \"Серия и номер документа\" не должно превышать 25 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <54> проверен 13.08
            }

            // <55> В Р.3.3 в стр. 280 значение "Адрес места жительства (места пребывания) за пределами Российской Федерации" не должно превышать 255 символов

            if (!string.IsNullOrWhiteSpace(cellsData[38]) && cellsData[38].Length > 255)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[38],
                    "<55> - В Р.3.3 в стр.280 значение \"Адрес места жительства (места пребывания) за пределами Российской Федерации\" не должно превышать 255 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <55> проверен 13.08
            }

            // <56> В Р.3.3 в стр. 300 значение "Номер контактного телефона" не должно превышать 20 символов

            if (!string.IsNullOrWhiteSpace(cellsData[40]) && cellsData[40].Length > 20)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[40],
                    "<56> - В Р.3.3 в стр.300 значение \"Номер контактного телефона\" не должно превышать 20 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <56> проверен 13.08
            }

            // <61> В Р.3.3 в стр. 070 "Код страны" документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве должен содержать 3 символа и заполняться из Справочника
            // стр. 070	«Код страны»	003	009 ОКСМ

            if (!string.IsNullOrWhiteSpace(cellsData[8]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, cellsData[8], 0, 0)))
            {
                // A country code counts as valid when dict04_990 returns a non-blank value for it.
                // An unknown code gives an empty lookup result and an error. The three-character
                // length is not tested separately.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[8],
                    "<61> - В Р.3.3 в стр.070 \"Код страны\" документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве должен содержать 3 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <61> проверен 15.08

            }

            // <62> В Р.3.3 в стр. 090 "Код страны" регистрации (инкорпорации) должен содержать 3 символа и заполняться из Справочника
            // стр. 090	«Код страны регистрации (инкорпорации) (КИО)»	003	009 ОКСМ

            if (!string.IsNullOrWhiteSpace(cellsData[10]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, cellsData[10], 0, 0)))
            {
                // This uses the same dictionary lookup as above, on column 10.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[10],
                    "<62> - В Р.3.3 в стр.070 \"Код страны\" регистрации (инкорпорации) должен содержать 3 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <62> проверен 15.08

            }

            // <63> В Р.3.3 в стр. 210 "Гражданство (код страны)" из Сведений о ФЛ должен содержать 3 символа и заполняться из Справочника
            // стр. 210	«Гражданство (код страны)»	003	009 ОКСМ

            if (!string.IsNullOrWhiteSpace(cellsData[21]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, cellsData[21], 0, 0)))
            {
                // This uses the same dictionary lookup, on column 21.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[21],
                    "<63> - В Р.3.3 в стр.070 \"Гражданство (код страны)\" из Сведений о ФЛ должен содержать 3 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <63> проверен 15.08

            }

            // <64> В Р.3.3 в стр. 280 "Код страны" из Адреса места жительства... должен содержать 3 символа и заполняться из Справочника
            // стр. 280	«Код страны»	003	009 ОКСМ

            if (!string.IsNullOrWhiteSpace(cellsData[39]) &&
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, cellsData[39], 0, 0)))
            {
                // This uses the same dictionary lookup, on column 39.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_33_990[39],
                    "<64> - В Р.3.3 в стр.070 \"Код страны\" из Адреса места жительства... должен содержать 3 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <64> проверен 15.08
            }

            // Messages come out in the order the rules run, not sorted by column or severity.
            return result;
        }
        #endregion
        #region █████ НОВЫЕ ПРОВЕРКИ (ЗАПОЛНЕНИЕ 4.2) ███████
        public List<string> Verify_Ino_42_2026(int rowId, int rowNum)
        {
            var result = new List<string>();

            _listOneRow = GetRow(rowId);
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))// 11.06.2021
                return result;// Строка вообще пустая, все её ячейки пусты!

            // These are shared scratch values for the amount rules. Rule <142> sets all four to
            // zero before using them.
            decimal first, second, first1, first2;

            var rowName = GetRowName(rowNum);

            // ==================================== 500 === Заполенение сырых данных из строк таблицы
            var cellsData = new Dictionary<int, string>();
            // As in section 3.3, null column values become "", so the Length checks below cannot
            // hit null. Keys come from ListConformity_42_990.
            foreach (var pare in B2BaseFunctions.ListConformity_42_990)
                cellsData[pare.Key] = GetColValue(pare.Value) ?? "";

            // ==================================== 600 === создаем структуру отвечающую проверкам

            // <120> В Р.4.2 "Порядковый номер дохода" стр.010 обязателен к заполнению
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && string.IsNullOrWhiteSpace(cellsData[1]))
            {
                // This fires only when an income code (column 2) is present and the sequence
                // number (column 1) is blank.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[1],
                    "<120> - В Р.4.2  в стр.010 \"Порядковый номер дохода\" обязателен к заполнению",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <120> проверен 11.08
            }

            // <121> Если в Р.4.2 значение в стр.014 равно 1, то значение «Номер ведомости банковского контроля» стр.016 обязательно к заполнению и должно содержать 22 символа.
            if (_calc.Bp.Bf.IsExist42 && cellsData[29] == "1" && cellsData[30].Length != 22)
            {
                // A blank column 30 has length 0, so it fails the 22-character test. That makes a
                // single condition cover both "required" and "exact length".
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[30],
                    "<121> - Если в Р.4.2 значение в стр.014 равно 1, то значение гр.016 \"Номер ведомости банковского контроля\" обязательно к заполнению и должно содержать 22 символа.",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <121> проверен 11.08
            }
            // <122> В Р.4.2 "Код дохода" стр.030 должно заполняться из Справочника и принимать значения: 
            //          10, 14-17, 19, 20, 22, 25, 27, 30, 34-38, 40
            // длина - 3  --  001 НО_11
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict_kvdox_4, cellsData[2], 0, 0)))
            {
                // Valid income codes are whatever dict_kvdox_4 resolves to a non-blank value. The
                // list in the message text is not checked here.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[2],
                    "<122> - В Р.4.2 значение стр.030 \"Код дохода\" должно заполняться из Справочника и принимать значения: 10, 14-17, 19, 20, 22, 25, 27, 30, 34-38, 40",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));// <122> проверен 14.08
            }

            // <123> В Р.4.2 "Символ дохода" стр.040 - длина - 5 символа
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && !string.IsNullOrWhiteSpace(cellsData[3]) && cellsData[3].Length != 5)
            {
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[3],
                    "<123> - В Р.4.2 в стр.040 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <123> проверен 14.08
            }

            // <124> В Р.4.2 "Код валюты выплаты дохода" стр.060 - длина - 3  --  011 НО_94 (параметр ВАЛ, ОК014)
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && cellsData[5].Length != 3)
            {
                // A blank currency code has length 0 and fails, so an empty column 5 is reported
                // as an error whenever an income code is present.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[5],
                    "<124> - В Р.4.2 в стр.060 \"Код валюты выплаты дохода\" должен содержать 3 символа и заполняться из Справочника",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <124> проверен 14.08
            }

            // <125> В Р.4.2 "Дата выплаты дохода" стр.070 обязательна к заполнению
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && string.IsNullOrWhiteSpace(cellsData[6]))
            {
                // Only presence is checked here. Whether the date parses and falls in the period
                // is checked in <126> and <127>.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[6],
                    "<125> - В Р.4.2 в стр.060 значение \"Дата выплаты дохода\" обязательно к заполнению",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <125> проверен 14.08
            }

            // <126> В Р.4.2 "Дата выплаты дохода" стр.070 должна быть меньше либо равна значению атрибута END_PERIOD элемента НаимПок  -- даты конца периода в headerull
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && !string.IsNullOrWhiteSpace(cellsData[6]))
            {
                // DateTime.TryParse uses the current culture. A value that does not parse fails
                // both <126> and <127>, so it gives two warnings. Example: if PeriodEnd is 31
                // March, a payment on 1 April gives a warning and one on 31 March does not.
                if (!DateTime.TryParse(cellsData[6], out DateTime dateColValue) || dateColValue > _rp.PeriodEnd)
                {
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[6],
                        "<126> - В Р.4.2 в стр.070 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));// <126> проверен 14.08
                }
            }

            // <127> В Р.4.2 дата выплаты стр.070: не должно быть раньше даты из атрибута START_PERIOD элемнта НаимПок  -- даты начала периода в headerull
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && !string.IsNullOrWhiteSpace(cellsData[6]))
            {
                // The lower bound is inclusive: a date equal to PeriodStart passes.
                if (!DateTime.TryParse(cellsData[6], out DateTime dateColValue) || dateColValue < _rp.PeriodStart)
                {
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[6],
                        "<127> - В Р.4.2 в стр.070 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));// <127> проверен 14.08
                }
            }

            // <133> В Р.4.2 "Сумма дохода" стр.050 должна быть целое при переводе рубля
            if (_calc.Bp.Bf.IsExist42 && _masRubList.Contains(cellsData[5]) &&
                decimal.TryParse(cellsData[4], out first) && decimal.TryParse(cellsData[4], out second) && first != Math.Round(second))

            {
                // A match against _masRubList marks the payment as made in roubles. A non-integer
                // amount such as 1500.50 gives a warning, and 1500 does not.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[4],
                    "<133> - Если доход выплачивается в валюте РФ, то сумма дохода Р.4.2 в стр.050 указывается в полных рублях.",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));// <133> проверен 14.08
            }

            // <135> В Р.4.2 "Официальный курс рубля на дату выплаты дохода" стр.080 должен отсутствовать при переводе рубля
            if (_calc.Bp.Bf.IsExist42 && _masRubList.Contains(cellsData[5]) &&
                cellsData[12] != "0.00000000" && !string.IsNullOrWhiteSpace(cellsData[12]))
            {
                // The exact text "0.00000000" and a blank value both count as not filled. Any
                // other text, including "0" or "0.0", counts as filled.
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[12],
                    "<135> - Если доход выплачивается в валюте РФ, то стр.80 \"Официальный курс рубля на дату выплаты дохода\" не заполняется.",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));// <135> проверен 14.08
            }

            // <142> В Р.4.2 "Налоговая база" стр.090
            // Если доход в РУБ..ЛЯХ, то стр.090 = стр.050    
            // Если не в рублях, то стр.090 = стр.050 * стр.080
            {
                // Unlike the rules above, <142> runs without checking IsExist42 or an income code.
                // The expected base is rebuilt here from scratch on every row.
                first = 0;
                first1 = 0;
                first2 = 0;
                second = 0;
                // For a rouble payment the base equals the amount as it stands: amount 1500 gives
                // an expected 1500. An unparsable amount leaves the expected value at 0.
                if (_masRubList.Contains(cellsData[5]))
                {
                    decimal.TryParse(cellsData[4], out first);
                }
                else if (decimal.TryParse(cellsData[4], out first1) && decimal.TryParse(cellsData[12], out first2))
                {
                    // For other currencies the base is amount × rate, passed through RoundRuss.
                    // Example: 100 × 92.5 gives 9250. If either value does not parse, the expected
                    // value stays 0.
                    first = B2BaseFunctions.RoundRuss(first1 * first2);
                }

                // A base in column 31 that does not parse raises no message. Only a parsed value
                // that differs from the expected one warns, so an empty base with a non-zero
                // expected value stays silent.
                if (decimal.TryParse(cellsData[31], out second) && first != second)
                {
                    result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[31],
                        "<142> - в Р.4.2 стр.090 = стр.050 * стр.080.^Если доход в валюте РФ, то стр.090 = стр.050, округленной до целого значения",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));// <142> проверен 14.08
                }
            }

            if (_calc.Bp.Bf.IsExist42 && (string.IsNullOrWhiteSpace(cellsData[15]) ||
                string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict_knun_990, cellsData[15], 0, 0))))
            {// а это - <128> В Р.4.2 значение "Основание освобождения от исчисления и удержания налога" стр. 100 
                // должно содержать 1 символ и заполняться из Справочника
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[6],
                   "<128> - В Р.4.2 значение стр.100 \"Основание освобождения от исчисления и удержания налога\" должно содержать 1 символ и заполняться из Справочника",
                   rowNum, 0, 0, ErrorLevelEnum.Error));// <128> проверен 14.08
            }
            // Free-text exemption grounds are limited to 1000 characters. The check is skipped
            // when there is no income code or the text is blank.
            if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(cellsData[2]) && !string.IsNullOrWhiteSpace(cellsData[16]) && cellsData[16].Length > 1000)
            {// а это - <129> В Р.4.2 Если заполняется объект тега ОснСвобод и значение "Иное основание освобождения от исчисления и удержания налога"
                // стр.100 должно содержать не более 1000 символов
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[16],
                    "<129> - В Р.4.2 значение стр.100 значение \"Иное основание освобождения от исчисления и удержания налога\" не должно превышать 1000 символов",
                    rowNum, 0, 0, ErrorLevelEnum.Error));// <129> проверен 14.08
            }

            // An empty list means the row passed every rule that applied to it.
            return result;
        }
        #endregion
    }
}
