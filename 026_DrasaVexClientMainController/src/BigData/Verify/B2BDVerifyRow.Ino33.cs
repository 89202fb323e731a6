using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        /// <summary>
        /// Validates one row of section 3.3 and returns formatted messages. An empty list means the
        /// row passed or was blank. rowId selects the data row, and rowNum is the visible number
        /// used in messages.
        /// </summary>
        public List<string> Verify_Ino_33(int rowId, int rowNum)
        {
            var lstErrors = new List<string>();
            // _listOneRow is a shared field, not a local. GetColValue below presumably reads from
            // it, so it must be assigned before the dictionary is filled.
            _listOneRow = GetRow(rowId); //Строка приложения

            // A row with no cells, or with every cell blank, yields no messages at all. Rows left
            // empty in the grid are therefore not reported as missing required fields.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => String.IsNullOrWhiteSpace(l.cellValue)))
                return lstErrors;

            // This is the display name of the row, used in every log entry, not a file path.
            var fileName = GetRowName(rowNum);
            var errorCode = "";
            string d, e, f;

            //Читаем данные столбцов одного ряда в словарь
            var dictVal = new Dictionary<int, string>();
            // ListConformity_33_990 maps a logical field key to a grid column. Every key indexed
            // below (1 to 27 and 38 to 40) must exist in that map, or the indexer throws
            // KeyNotFoundException. A null cell is stored as "", so the later IsNullOrWhiteSpace
            // and Length checks never see null.
            foreach (var index in B2BaseFunctions.ListConformity_33_990)
                dictVal[index.Key] = GetColValue(index.Value) ?? "";

            //В Разделе 3.3 в стр.020 "Код признака лица" выбрано одно из значений 1/3/5. В таком случае, в этом разделе сведения о физическом лице не заполняются.
            if (new List<string>{"1","3","5"}.Contains(dictVal[3]))
            {
                // Person codes 1, 3 and 5 forbid every individual field: keys 16 to 27 plus the
                // residence address, country and phone (keys 38 to 40). Any one of them filled
                // yields a single warning, not one per field.
                if (!String.IsNullOrWhiteSpace(dictVal[16]) ||
                    !String.IsNullOrWhiteSpace(dictVal[17]) ||
                    !String.IsNullOrWhiteSpace(dictVal[18]) ||
                    !String.IsNullOrWhiteSpace(dictVal[19]) ||
                    !String.IsNullOrWhiteSpace(dictVal[20]) ||
                    !String.IsNullOrWhiteSpace(dictVal[21]) ||
                    !String.IsNullOrWhiteSpace(dictVal[22]) ||
                    !String.IsNullOrWhiteSpace(dictVal[23]) ||
                    !String.IsNullOrWhiteSpace(dictVal[24]) ||
                    !String.IsNullOrWhiteSpace(dictVal[25]) ||
                    !String.IsNullOrWhiteSpace(dictVal[26]) ||
                    !String.IsNullOrWhiteSpace(dictVal[27]) ||
                    !String.IsNullOrWhiteSpace(dictVal[38]) ||
                    !String.IsNullOrWhiteSpace(dictVal[39]) ||
                    !String.IsNullOrWhiteSpace(dictVal[40]))
                {
                    // The message is attached to the first individual field (key 16), whichever
                    // field actually triggered it, so the grid highlights one cell per row.
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[16], "<31> - Если в Р.3.3 стр.020 имеет значение 1 либо 3 либо 5, то Сведения о физическом лице стр. со 150 по 290 не заполняются",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }
            //В Разделе 3.3 в стр.020 "Код признака лица'' выбрано одно из значений 2/4. В таком случае, в этом разделе - сведения о юридическом лице или иностранной структуре без образования юридического лица - не заполняются.
            if (new List<string>{"2","4"}.Contains(dictVal[3]))
            {
                // Codes 2 and 4 are the mirror case: the organisation fields (keys 9 to 15) must
                // be empty. Code 3 appears in both this set and the next, so the two rules apply
                // to disjoint code sets only for 1, 2, 4 and 5.
                if (!String.IsNullOrWhiteSpace(dictVal[9]) ||
                    !String.IsNullOrWhiteSpace(dictVal[10]) ||
                    !String.IsNullOrWhiteSpace(dictVal[11]) ||
                    !String.IsNullOrWhiteSpace(dictVal[12]) ||
                    !String.IsNullOrWhiteSpace(dictVal[13]) ||
                    !String.IsNullOrWhiteSpace(dictVal[14]) ||
                    !String.IsNullOrWhiteSpace(dictVal[15]))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[9], "<32> - Если в Р.3.3 стр.020 имеет значение 2 либо 4, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр. с 080 по 140 не заполняются",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }
            //Если в Разделе 3.3 в стр.020 "Код признака лица" выбрано одно из значений 1/3/5 и в стр.030 «Регистрационный номер в стране регистрации (инкорпорации) (при наличии)» и стр.040 «Номер сообщения (при наличии)» ничего нет, то обязательно заполняются данные в Сведениях о юридическом лице или иностранной структуре без образования юридического лица  по стр.080 «Полное наименование на русском языке с указанием ОПФ (при наличии)» и стр.090 «Сокращенное наименование на русском языке (при наличии)
            if (new List<string>{"1","3","5"}.Contains(dictVal[3]) &&
                String.IsNullOrWhiteSpace(dictVal[4]) && 
                String.IsNullOrWhiteSpace(dictVal[5]))
            {
                // The organisation names become mandatory only when both the registration number
                // (key 4) and the message number (key 5) are blank. If either is present, the
                // names may be omitted. Either name missing is enough for the error.
                if (String.IsNullOrWhiteSpace(dictVal[9]) ||
                    String.IsNullOrWhiteSpace(dictVal[10]))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[9], "<33> - Если в Р.3.3 стр.020 имеет значение 1 либо 3 либо 5 и стр.030, 040 не заполнены, то Сведения о юридическом лице или иностранной структуре без образования юридического лица стр.080, 090 обязательны к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            //Если в Разделе 3.3 в стр.020 "Код признака лица" выбрано одно из значений 2/4 и в стр.030 «Регистрационный номер в стране регистрации (инкорпорации) (при наличии)» и стр.040 «Номер сообщения (при наличии)» ничего нет, то обязательно заполняются данные в Сведениях о физическом лице по стр.150 «Фамилия», стр.160 «Имя», стр.180 «Дата рождения», стр.190 «Страна рождения», стр.200 «Код страны гражданства (подданства)», стр.210 «Место рождения», стр.240 «Вид документа», стр.250 «Серия и номер документа», стр.260 «Дата выдачи документа».
            if (new List<string>{"2","4"}.Contains(dictVal[3]) &&
                String.IsNullOrWhiteSpace(dictVal[4]) && 
                String.IsNullOrWhiteSpace(dictVal[5]))
            {
                // The individual's mandatory fields are checked only when keys 4 and 5 are both
                // blank. Keys 18, 23 and 24 are not in this list and stay optional here.
                if (String.IsNullOrWhiteSpace(dictVal[16]) ||
                    String.IsNullOrWhiteSpace(dictVal[17]) ||
                    String.IsNullOrWhiteSpace(dictVal[19]) ||
                    String.IsNullOrWhiteSpace(dictVal[20]) ||
                    String.IsNullOrWhiteSpace(dictVal[21]) ||
                    String.IsNullOrWhiteSpace(dictVal[22]) ||
                    String.IsNullOrWhiteSpace(dictVal[25]) ||
                    String.IsNullOrWhiteSpace(dictVal[26]) ||
                    String.IsNullOrWhiteSpace(dictVal[27]))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[16], "<34> - Если в Р.3.3 стр.020 имеет значение 2 либо 4 и стр.030, 040 не заполнены, то Сведения о физическом лице стр.150, 160, 180, 190, 200, 210, 240, 250, 260 обязательны к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            //В Разделе 3.3 стр.001 «Уникальный номер» должен быть заполнен.
            if (String.IsNullOrWhiteSpace(dictVal[1]))
            {
                // Required-field checks run whatever the person code is, and each missing value
                // adds its own message.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[1], "<36> - В Р.3.3 в стр.001 \"Уникальный номер\" обязателен к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 гр.010 «Порядковый номер дохода» должен быть заполнен.
            if (String.IsNullOrWhiteSpace(dictVal[2]))
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[2], "<37> - В гр.010 \"Порядковый номер дохода\" обязателен к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.020 «Код признака лица» должен быть заполнен.
            if (String.IsNullOrWhiteSpace(dictVal[3]))
            {
                // A blank code skips every code-dependent rule above, so this is the only message
                // a blank code produces from them.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[3], "<38> - В Р.3.3 в стр.020 \"Код признака лица\" обязателен к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //если заполнены все показатели стр.050 «Наименование страны (территории), выдавшей документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве (территории)» , стр.060 «Номер документа», стр.070 «Код страны (заполняется из Справочника «Общероссийский классификатор стран мира»)» , 
            if (!String.IsNullOrWhiteSpace(dictVal[6]) &&
                !String.IsNullOrWhiteSpace(dictVal[7]) &&
                !String.IsNullOrWhiteSpace(dictVal[8]))
            {
                //а стр.020 «Код признака лица» заполняется значением из набора 3/4/5, то сведения формируются в СубФайл02 «Сведения о юридическом лице или иностранной структуре без образования юридического лица, в отношении которого получаются доходы, включенная в состав Раздела 3.3 Приложения к форме Документа».
                if (!new List<string>{"3","4","5"}.Contains(dictVal[3]))
                {
                    // The residence document fields (keys 6, 7 and 8) are judged as a group. Only
                    // when all three are filled must the code be 3, 4 or 5. If any one is blank,
                    // nothing is checked. A blank code also fails this test, on top of error <38>.
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[3], "<140> - В Р.3.3 если заполнены стр.050, 060, 070, то стр.020 = 3 или 4 или 5",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }
            // Both key 4 and key 5 must be filled for the code to be limited to 1 or 2. Filling
            // just one of them skips this warning.
            if (!String.IsNullOrWhiteSpace(dictVal[4]) &&
                !String.IsNullOrWhiteSpace(dictVal[5]))
            {
                // The code is compared as exact text, so " 1" or "01" does not match "1" here or
                // in the sets above.
                if (!new List<string> { "1", "2" }.Contains(dictVal[3]))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[3], "<141> - В Р.3.3 если заполнены стр.030, 040 то стр.020 = 1 или 2",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }
            //В Разделе 3.3 стр.080 «Полное наименование на русском языке с указанием ОПФ (при наличии)» не должно содержать более 1000 символов.  
            if (!String.IsNullOrWhiteSpace(dictVal[9]) && dictVal[9].Length > 1000)
            {
                // Length limits are checked only on non-blank values and count UTF-16 characters
                // of the raw text, including surrounding spaces. For example, a 1001-character
                // name fails, and a 1000-character name passes.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[9], "<39> - В Р.3.3 в стр.080 значение \"Наименование\" не должно превышать 1000 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.100 «ИНН организации в Российской Федерации» должны быть 10 символов 
            if (!String.IsNullOrWhiteSpace(dictVal[11]) && dictVal[11].Length != 10)
            {
                // This is an exact length, not a maximum: both 9 and 11 characters fail. Content
                // is not checked for digits.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[11], "<40> - В Р.3.3 в стр.100 значение \"ИНН организации в Российской Федерации\" должно содержать 10 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.110 «КПП организации в Российской Федерации» должны быть 9 символов 
            if (!String.IsNullOrWhiteSpace(dictVal[12]) && dictVal[12].Length != 9)
            {
                // The exact length is 9. This message is anchored on key 12.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[12], "<41> - В Р.3.3 в стр.100 значение \"КПП организации в Российской Федерации\" должно содержать 9 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.120 «Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код» не должно содержать более 80 символов. 
            if (!String.IsNullOrWhiteSpace(dictVal[13]) && dictVal[13].Length > 80)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[13], "<42> - В Р.3.3 в стр.120 значение \"Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код\" не должно превышать 80 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.130 «Адрес за пределами Российской Федерации» не должно содержать более 255 символов.
            if (!String.IsNullOrWhiteSpace(dictVal[14]) && dictVal[14].Length > 255)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[14], "<43> - В Р.3.3 в стр.130 значение \"Адрес за пределами Российской Федерации\" не должно превышать 255 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.140 «Номер контактного телефона (при наличии)» не должен содержать более 20 символов. 
            if (!String.IsNullOrWhiteSpace(dictVal[15]) && dictVal[15].Length > 20)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[15], "<44> - В Р.3.3 в стр.140 значение \"Номер контактного телефона\" не должно превышать 20 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }

            //Если в Разделе 3.3 указан в стр.001 «Уникальный номер» и в стр.010 «Порядковый номер дохода», то эти значения должны быть отражены в Разделе 3.2.
            d = "";
            // The e and f expressions are formula text handed to BigDataCheckup unchanged. Keep
            // their spelling, separators and placeholders exactly as written, because the
            // evaluator parses them as they stand.
            e = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8;9);1;0300001xxx01;2;0300001xxx02))";
            f = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ4;1;2);1;0300001xxx01;2;0300001xxx02))";
            errorCode = "<45> - Если в Р.3.3 указан в стр.001 \"Уникальный номер\" и в стр.010 \"Порядковый номер дохода\", то эти значения должны быть отражены в Р.3.2";
            // The row passes only when BigDataCheckup reports that the comparison between the e
            // and f expressions holds under Signs.MoreOrEqually, given this row's values and the
            // "0300001XXX" prefix. Any other result adds error <45>, anchored on the "Уникальный
            // номер" cell (key 1). d is passed empty on purpose, so only e and f take part.
            if (!BigDataCheckup(d, e, f, Signs.MoreOrEqually, dictVal, "0300001XXX"))
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[1], errorCode,
                    rowNum, 0, 0, ErrorLevelEnum.Error));
            }

            //В Разделе 3.3 стр.040 «Номер сообщения (при наличии)» не должен содержать более 15 символов.
            if (!String.IsNullOrWhiteSpace(dictVal[5]) && dictVal[5].Length > 15)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[5], "<46> - В Р.3.3 в стр.040 значение \"Номер сообщения\" не должно превышать 15 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.060 «Номер документа» не должен содержать более 20 символов 
            if (!String.IsNullOrWhiteSpace(dictVal[7]) && dictVal[7].Length > 20)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[7], "<47> - В Р.3.3 в стр.060 значение \"Номер документа\" не должно превышать 20 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.150 «Фамилия» не должен содержать более 60 символов. 
            if (!String.IsNullOrWhiteSpace(dictVal[16]) && dictVal[16].Length > 60)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[16], "<48> - В Р.3.3 в стр.150 значение \"Фамилия\" не должно превышать 60 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.160 «Имя» не должен содержать более 60 символов.  
            if (!String.IsNullOrWhiteSpace(dictVal[17]) && dictVal[17].Length > 60)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[17], "<49> - В Р.3.3 в стр.150 значение \"Имя\" не должно превышать 60 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.170 «Отчество (при наличии)» не должен содержать более 60 символов 
            if (!String.IsNullOrWhiteSpace(dictVal[18]) && dictVal[18].Length > 60)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[18], "<50> - В Р.3.3 в стр.150 значение \"Отчество\" не должно превышать 60 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.210 «Место рождения (при наличии)» не должно содержать более 255 символов
            if (!String.IsNullOrWhiteSpace(dictVal[22]) && dictVal[22].Length > 255)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[22], "<51> - В Р.3.3 в стр.210 значение \"Место рождения\" не должно превышать 255 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.220 «Код налогоплательщика в иностранном государстве (при наличии)» не должен содержать более 80 символов. 
            if (!String.IsNullOrWhiteSpace(dictVal[23]) && dictVal[23].Length > 80)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[23], "<52> - В Р.3.3 в стр.220 значение \"Код налогоплательщика в иностранном государстве\" не должно превышать 80 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.230 «ИНН (при наличии)» должны быть 12 символов
            if (!String.IsNullOrWhiteSpace(dictVal[24]) && dictVal[24].Length != 12)
            {
                // The exact length is 12 for an individual's number, unlike the 10 for an
                // organisation in key 11.
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[24], "<53> - В Р.3.3 в стр.230 значение \"ИНН\" должно сожержать 12 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.250 «Серия и номер документа» не должно содержать более  25 символов.
            if (!String.IsNullOrWhiteSpace(dictVal[26]) && dictVal[26].Length > 25)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[26], "<54> - В Р.3.3 в стр.250 значение \"Серия и номер документа\" не должно превышать 25 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.280 «Адрес места жительства (места пребывания) за пределами Российской Федерации» не должен содержать более 255 символов.
            if (!String.IsNullOrWhiteSpace(dictVal[38]) && dictVal[38].Length > 255)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[38], "<55> - В Р.3.3 в стр.280 значение \"Адрес места жительства (места пребывания) за пределами Российской Федерации\" не должно превышать 255 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.300 «Номер контактного телефона» не должен содержать более 20 символов.
            if (!String.IsNullOrWhiteSpace(dictVal[40]) && dictVal[40].Length > 20)
            {
                lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[40], "<56> - В Р.3.3 в стр.300 значение \"Номер контактного телефона\" не должно превышать 20 символов",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
            }
            //В Разделе 3.3 стр.070 «Код страны» документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве должен содержать 3 символа и заполняться из Справочника «Общероссийский классификатор стран мира»
            if (!String.IsNullOrWhiteSpace(dictVal[8]))
            {
                // A country code is valid only if the reference dictionary dict04_990 returns a
                // non-blank value for it. Both the length rule and membership are enforced solely
                // through this lookup, with no separate length test.
                if (String.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, dictVal[8], 0, 0)))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[8], "<61> - В Р.3.3 в стр.070 \"Код страны\" документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве должен содержать 3 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            //В Разделе 3.3 стр.120 «Код страны» регистрации (инкорпорации) должен содержать 3 символа и заполняться из Справочника «Общероссийский классификатор стран мира»
            if (!String.IsNullOrWhiteSpace(dictVal[10]))
            {
                // Key 10 is checked against the same dictionary as the other country fields.
                if (String.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, dictVal[10], 0, 0)))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[10], "<62> - В Р.3.3 в стр.070 \"Код страны\" регистрации (инкорпорации) должен содержать 3 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            //В Разделе 3.3 стр.200 «Код страны гражданства (подданства)» из Сведений о физическом лице должен содержать 3 символа и заполняться из Справочника «Общероссийский классификатор стран мира»
            if (!String.IsNullOrWhiteSpace(dictVal[21]))
            {
                // The individual's citizenship country, key 21, is checked against the same
                // dictionary.
                if (String.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, dictVal[21], 0, 0)))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[21], "<63> - В Р.3.3 в стр.070 \"Гражданство (код страны)\" из Сведений о ФЛ должен содержать 3 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            //В Разделе 3.3 стр.280 «Код страны» из Адреса места жительства ... должен содержать 3 символа и заполняться из Справочника «Общероссийский классификатор стран мира»
            if (!String.IsNullOrWhiteSpace(dictVal[39]))
            {
                // The residence country, key 39, is validated the same way, and only when it is
                // filled.
                if (String.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict04_990, dictVal[39], 0, 0)))
                {
                    lstErrors.Add(CreateRowLog(fileName, _grid, B2BaseFunctions.ListConformity_33_990[39], "<64> - В Р.3.3 в стр.070 \"Код страны\" из Адреса места жительства... должен содержать 3 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));
                }
            }
            // Messages come in the order of the checks above, with warnings and errors mixed. The
            // level is carried inside each formatted string built by CreateRowLog.
            return lstErrors;
        }
    }
}
