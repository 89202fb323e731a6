/*
 * Answers a report engine's key-based requests for the forms named 2НДФЛ, 6НДФЛ, РСВ, ЕФС11/13 and
 * СЗВМ by reading a form part obtained from Provider6. Keys are colon-separated: the second part
 * is the form alias, optionally carrying a subdocument number in parentheses, and later parts
 * select a count kind, a named or numeric field, or a grid cell. GetDynamicCount and
 * GetVisualValueByKey both first make sure the form part matches the alias. When the alias differs
 * from the one last loaded, they select the subdocument and rebuild fDataArray, a grid of field
 * rows by page columns, through a generator such as GenerateArray6NDFL. The two methods share that
 * cache through fKeyPFR1, and the per-dimension 2НДФЛ1 counts are filled only by count requests,
 * so those must come before value requests for higher dimensions.
 */
using System;
using RENBERIO.Report;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using System.Linq;
using RENBERIO.SysLib.Lib2;
using Microsoft.VisualBasic;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Info;



namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Провайдер печати.
    /// </summary>
    public partial class B2PrnProviderPFR
    {
        /// <summary>
        /// Заголовок MessageBox
        /// </summary>
        private const string cMessageBoxTitle = "NORVITOR ИНФОРМ: DrasaVex.Client.PrintDoc.Visual.B2PrnProviderPFR: ";

        /// <summary>
        /// When true, both public methods return their default (0 or an empty string) before
        /// touching the provider.
        /// </summary>
        bool TestMode;

        public string TemplateInfo { get; set; }


        /// <summary>
        /// Must be set before the first public call, because InitPFRDocWrapper takes both the form
        /// part and the print parameters from it.
        /// </summary>
        public IPrnProvider Provider6 { get; set; }

        /// <summary>
        /// Form part in use, paired with the normalized alias key in fKeyPFRDocWrapper; a mismatch
        /// with KeyPFRDocWrapperBy of the requested alias triggers InitPFRDocWrapper again.
        /// </summary>
        IPfrPrintProvider fPFRDocWrapper;
        string fKeyPFRDocWrapper;
        /// <summary>
        /// Full alias with its parenthesized index (for example "6НДФЛ1(3)") of the subdocument
        /// whose layout is loaded; both public methods compare against it and set it, so they reuse
        /// each other's work.
        /// </summary>
        string fKeyPFR1;
        /// <summary>
        /// Subdocument number passed to every wrapper read; for 2НДФЛ1 with a dimension digit it is
        /// shifted by the counts of lower dimensions.
        /// </summary>
        int fHandleСправки;
        /// <summary>
        /// Certificate counts per 2НДФЛ1 dimension digit, slots 0 to 4, stored by two-part count
        /// requests and summed when a higher dimension's index is turned into a handle.
        /// </summary>
        uint[] fКоличествоСправокСПризнаком = new uint[5];
        /// <summary>
        /// Page count of the loaded subdocument, returned for Page, Page24 and Page21 requests
        /// until fKeyPFR1 changes; fCountBandInCurrentСправка below does the same for Band
        /// requests.
        /// </summary>
        uint fCountPageInCurrentСправка;
        uint fCountBandInCurrentСправка;
        double fVolumeID;
        ListRowIdInfo fSubDocs;
        int fSubDocsElementsCount;
        int fSubDocsCurrentElementIndex;
        double fSubDocID;
        /// <summary>
        /// Layout grid built by the generators: the first index is the field row (0 to 99), the
        /// second is the page column, starting at 1 with column 0 left empty; read by four-part
        /// keys in GetVisualValueByKey.
        /// </summary>
        object[,] fDataArray;
        object fParameters;
        /// <summary>
        /// Set only when the provider's parameters are exactly of type BigDataRowPrintParameters.
        /// </summary>
        BigDataRowPrintParameters fPFRDataParams;
        
        public B2PrnProviderPFR()
        {
            TestMode = false;
            
        }

        /// <summary>
        /// Returns the same key that InitPFRDocWrapper would store for this alias, so callers can
        /// tell whether a reload is needed; for example "2НДФЛ13" and "2НДФЛ12" both give "2НДФЛ1"
        /// and share one form part, while "6НДФЛ4" stays as it is.
        /// </summary>
        string KeyPFRDocWrapperBy(string aKeyPart)
        {
            string result;
            if (aKeyPart == "2НДФЛ5") {
                result = "2НДФЛ5";
            } else if (Strings.Left(aKeyPart, 6) == "2НДФЛ1") {
                result = "2НДФЛ1";
            } else {
                result = aKeyPart;
            }
            return result;
        }

        /// <summary>
        /// Chooses the part name and version to request: 2НДФЛ1 variants use "2НДФЛ" version 0,
        /// 2НДФЛ5 uses "2НДФЛ" version 1, РСВ20 uses "РСВ", and any other alias requests a part
        /// named by itself with version 1.
        /// </summary>
        void InitPFRDocWrapper(string aFormAlias)
        {
            string GetPfrDocName;
            int GetPfrDocVersion;
            if( aFormAlias == "2НДФЛ5" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = "2НДФЛ5";
            } else if( Strings.Left(aFormAlias, 6) == "2НДФЛ1" ) {
                //2НДФЛ1
                GetPfrDocVersion = 0;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = "2НДФЛ1";
            } else if( aFormAlias == "РСВ20" ) {
                //РСВ20
                GetPfrDocVersion = 1;
                GetPfrDocName = "РСВ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "6НДФЛ1" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "6НДФЛ2" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "6НДФЛ4" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "6НДФЛ5" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "6НДФЛ6" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "ЕФС11" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else if( aFormAlias == "ЕФС13" ) {
                GetPfrDocVersion = 1;
                GetPfrDocName = "2НДФЛ";
                fKeyPFRDocWrapper = aFormAlias;
            } else {
                GetPfrDocVersion = 1;
                GetPfrDocName = aFormAlias;
                fKeyPFRDocWrapper = aFormAlias;
            }
            // The explicit cast throws InvalidCastException if the returned part does not
            // implement IPfrPrintProvider.
            fPFRDocWrapper = (IPfrPrintProvider)Provider6.GetPfrPart(GetPfrDocName, GetPfrDocVersion);
            fParameters = Provider6.GetParameters();
            if ((object)fParameters != null) {
                // An exact type comparison, so a subclass of BigDataRowPrintParameters is not
                // taken and fPFRDataParams keeps its earlier value.
                if (fParameters.GetType() == typeof(BigDataRowPrintParameters)) {
                    fPFRDataParams = (BigDataRowPrintParameters)fParameters;
                }
            }
        }



        ~B2PrnProviderPFR()
        {
            fPFRDocWrapper = null;
            Provider6 = null;
        }

        /// <summary>
        /// Returns how many subdocuments, pages or bands the engine should repeat for a key,
        /// loading and laying out the subdocument first when the key names one not yet loaded.
        /// </summary>
        public uint GetDynamicCount(string aKey, EnDynamicCount aType)
        {
            uint result;
            result = 0;
            if(TestMode)
			    return result;
            // Example: "X:6НДФЛ1(2):Page" gives source[1] = "6НДФЛ1(2)" and source[2] = "Page";
            // source[0] is not read.
            string[] source = Strings.Split(aKey, ":");
            string[] array;
            // Alias without its index, taken as a token of source[1] with "(" as separator, used
            // to pick the form part.
            string siKey = _Lib2.Token(source[1], "(", 1);
            if ((object)fPFRDocWrapper == null || (fKeyPFRDocWrapper != KeyPFRDocWrapperBy(siKey)))
                InitPFRDocWrapper(siKey);
            // Two-part keys ask for the number of subdocuments in the form.
            if (source.GetUpperBound(0) <= 1) {
                if (Strings.Left(source[1], 6) == "2НДФЛ1") {
                    if (source[1].Length > 6) {
                        // The last character is the dimension digit: "2НДФЛ13" gives "3", and the
                        // count is stored at slot 3; a non-digit parses to 0 and is stored at slot
                        // 0.
                        siKey = Strings.Right(source[1], 1);
                        result = (uint)fPFRDocWrapper_GetCount(siKey);
                        int GetИзмерениеФормы;
                        int.TryParse(siKey, out GetИзмерениеФормы);
                        fКоличествоСправокСПризнаком[GetИзмерениеФормы] = result;
                    } else {
                        result = (uint)fPFRDocWrapper_GetCount();
                    }
                } else {
                    result = (uint)fPFRDocWrapper_GetCount();                    
                }
            } else {
                // Keys with a kind in source[2] other than Page, Band, Page24 or Page21 return 0.
                result = 0u;
                if (source[2] == "Page") {
                    string siKeyPFRDocWrapper = source[1];
                    if (siKeyPFRDocWrapper != fKeyPFR1) {
                        // Takes the number inside the last parentheses: "6НДФЛ1(4)" gives 4; an
                        // alias without parentheses fails to parse and gives 0.
                        array = Strings.Split(siKeyPFRDocWrapper, "(");
                        array = Strings.Split(array[array.GetUpperBound(0)], ")");
                        int GetНомерВШаблоне;
                        int.TryParse(array[0], out GetНомерВШаблоне);
                        fHandleСправки = GetНомерВШаблоне;
                        // As in GetVisualValueByKey, "2НДФЛ13(5)" counts within dimension 3, so the
                        // certificates of the lower dimensions are added first.
                        if (Strings.Left(source[1], 6) == "2НДФЛ1" && Strings.Mid(source[1], 7, 1) != "(") {
                            int GetИзмерениеФормы;
                            int.TryParse(Strings.Mid(source[1], 7, 1), out GetИзмерениеФормы);
                            for (int iTemp = 1; iTemp < GetИзмерениеФормы; iTemp++) {
                                fHandleСправки += (int)fКоличествоСправокСПризнаком[iTemp];
                            }
                        }
                        // The subdocument must be selected before the generator runs, since the
                        // generator reads through the wrapper using the same handle.
                        fPFRDocWrapper_SetSubdoc(fHandleСправки);
                        fKeyPFR1 = siKeyPFRDocWrapper;
                        if (Strings.Left(source[1], 6) == "2НДФЛ1") {
                            fCountPageInCurrentСправка = (uint)GenerateArray2NDFL(fHandleСправки);
                        } else if (Strings.Left(source[1], 6) == "6НДФЛ1") {
                            fCountPageInCurrentСправка = (uint)GenerateArray6NDFL(fHandleСправки);
                        } else if (Strings.Left(source[1], 6) == "6НДФЛ2") {
                            fCountPageInCurrentСправка = (uint)GenerateArray6NDFL2(fHandleСправки);
                        }
                    }
                    // When the key matches fKeyPFR1, the count cached by the earlier load is
                    // returned without reading the form again.
                    result = fCountPageInCurrentСправка;
                } else if (source[2] == "Band") {
                    // ЕФС11 bands follow section 1.1 of the form; every other alias gets the
                    // certificate band layout.
                    if (Strings.Left(source[1], 5) == "ЕФС11") {
                        string siKeyPFRDocWrapper = source[1];
                        if (siKeyPFRDocWrapper != fKeyPFR1) {
                            array = Strings.Split(siKeyPFRDocWrapper, "(");
                            array = Strings.Split(array[array.GetUpperBound(0)], ")");
                            int GetНомерВШаблоне;
                            int.TryParse(array[0], out GetНомерВШаблоне);
                            fHandleСправки = GetНомерВШаблоне;
                            fPFRDocWrapper_SetSubdoc(fHandleСправки);
                            fKeyPFR1 = siKeyPFRDocWrapper;
                            fCountBandInCurrentСправка = (uint)GenerateArrayПолосРаздела1_1ЕФС1(fHandleСправки);
                        }
                    } else {
                        string siKeyPFRDocWrapper = source[1];
                        if (siKeyPFRDocWrapper != fKeyPFR1) {
                            array = Strings.Split(siKeyPFRDocWrapper, "(");
                            array = Strings.Split(array[array.GetUpperBound(0)], ")");
                            int GetНомерВШаблоне;
                            int.TryParse(array[0], out GetНомерВШаблоне);
                            fHandleСправки = GetНомерВШаблоне;
                            fPFRDocWrapper_SetSubdoc(fHandleСправки);
                            fKeyPFR1 = siKeyPFRDocWrapper;
                            fCountBandInCurrentСправка = (uint)GenerateArrayПолосСправки(fHandleСправки);
                        }
                    }
                    result = fCountBandInCurrentСправка;
                } else if (source[2] == "Page24") {
                    string siKeyPFRDocWrapper = source[1];
                    if (siKeyPFRDocWrapper != fKeyPFR1) {
                        array = Strings.Split(siKeyPFRDocWrapper, "(");
                        array = Strings.Split(array[array.GetUpperBound(0)], ")");
                        int GetНомерВШаблоне;
                        int.TryParse(array[0], out GetНомерВШаблоне);
                        fHandleСправки = GetНомерВШаблоне;
                        fPFRDocWrapper_SetSubdoc(fHandleСправки);
                        fKeyPFR1 = siKeyPFRDocWrapper;
                        fCountPageInCurrentСправка = (uint)GenerateArrayСтраницРазделов3_2_РСВ(fHandleСправки);
                    }

                    result = fCountPageInCurrentСправка;
                } else if (source[2] == "Page21") {
                    string siKeyPFRDocWrapper = source[1];
                    if (siKeyPFRDocWrapper != fKeyPFR1) {
                        array = Strings.Split(siKeyPFRDocWrapper, "(");
                        array = Strings.Split(array[array.GetUpperBound(0)], ")");
                        int GetНомерВШаблоне;
                        int.TryParse(array[0], out GetНомерВШаблоне);
                        fHandleСправки = GetНомерВШаблоне;
                        fPFRDocWrapper_SetSubdoc(fHandleСправки);
                        fKeyPFR1 = siKeyPFRDocWrapper;
                        fCountPageInCurrentСправка = (uint)GenerateArrayСтраницРазделов3_РСВ(fHandleСправки);
                    }

                    result = fCountPageInCurrentСправка;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one printable value for a key: a person or form field when the key has three
        /// parts, or a cell of fDataArray when it has four, loading the subdocument first when the
        /// alias with its index differs from fKeyPFR1.
        /// </summary>
        public object GetVisualValueByKey(string aKey)
        {
            object result;
            result = "";
            if(TestMode)
			    return result;
            string[] source = Strings.Split(aKey, ":");
            string[] array;
            string siKeyPart = _Lib2.Token(source[1], "(", 1);
            if ((object)fPFRDocWrapper == null || (fKeyPFRDocWrapper != KeyPFRDocWrapperBy(siKeyPart)))
                InitPFRDocWrapper(siKeyPart);
            string text = source[1];
            array = Strings.Split(text, "(");
            // Reloading needs both a parenthesized index and a change of key, so plain aliases
            // such as "6НДФЛ1" read from whatever subdocument is already selected.
            if (array.GetUpperBound(0) > 0 && (text != fKeyPFR1)) {

                // Uses the number inside the first parentheses; for the usual single pair this
                // matches what GetDynamicCount parses.
                array = Strings.Split(array[1], ")");
                int digit;
                int.TryParse(array[0], out digit);
                fHandleСправки = digit;
                // РСВ20 is tested before the broader "РСВ" prefix, which would otherwise catch it.
                if (Strings.Left(text, 5) == "РСВ20") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountPageInCurrentСправка = (uint)GenerateArrayСтраницРазделов3_РСВ(fHandleСправки);
                } else if (Strings.Left(text, 3) == "РСВ") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountPageInCurrentСправка = (uint)GenerateArrayСтраницРазделов3_2_РСВ(fHandleСправки);
                } else if (Strings.Left(text, 6) == "2НДФЛ1") {
                    // Example: with counts 4 and 3 stored for dimensions 1 and 2, "2НДФЛ13(5)"
                    // selects handle 5 + 4 + 3 = 12.
                    if (Strings.Mid(text, 7, 1) != "(") {
                        //ДВУХНДФЛ1 с множественным КНД
                        int GetИзмерениеФормы;
                        int.TryParse(Strings.Mid(text, 7, 1), out GetИзмерениеФормы);
                        for (int iTemp = 1; iTemp < GetИзмерениеФормы; iTemp++) {
                            fHandleСправки += (int)fКоличествоСправокСПризнаком[iTemp];
                        }
                    }
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountPageInCurrentСправка = (uint)GenerateArray2NDFL(fHandleСправки);
                } else if (Strings.Left(text, 6) == "6НДФЛ1") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountPageInCurrentСправка = (uint)GenerateArray6NDFL(fHandleСправки);
                } else if (Strings.Left(text, 6) == "6НДФЛ2") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountPageInCurrentСправка = (uint)GenerateArray6NDFL2(fHandleСправки);
                } else if (Strings.Left(text, 6) == "2НДФЛ5") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосСправки(fHandleСправки);
                } else if (Strings.Left(text, 6) == "6НДФЛ4") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосСправки(fHandleСправки);
                } else if (Strings.Left(text, 6) == "6НДФЛ5") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосСправки5(fHandleСправки);
                } else if( Strings.Left(text, 6) == "6НДФЛ6") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосСправки5M();
                } else if (Strings.Left(text, 5) == "ЕФС11") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосРаздела1_1ЕФС1(fHandleСправки);
                } else if (Strings.Left(text, 5) == "ЕФС13") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                    fCountBandInCurrentСправка = (uint)GenerateArrayПолосРаздела1_3ЕФС1(fHandleСправки);
                } else if (Strings.Left(text, 4) == "СЗВМ") {
                    fPFRDocWrapper_SetSubdoc(fHandleСправки);
                } else {
                    // Reached only for an alias that has an index and is not one of the prefixes
                    // above.
                    throw new InvalidOperationException("Вроде сюда мы уже не должны попадать");
                }
                fSubDocs = null;
                fSubDocID = 0;
                if(fVolumeID != 0) {
                    // With row print parameters available, the subdocument id is the row number
                    // from those parameters.
                    if((object)fPFRDataParams != null) {
                        fSubDocsCurrentElementIndex = 0;
                        fSubDocID = fPFRDataParams.RowNumber;
                    } else {
                        fSubDocsElementsCount = fSubDocs.RowIds.Count;
                        fSubDocsCurrentElementIndex = 0;
                        if (fSubDocsCurrentElementIndex < fSubDocsElementsCount) {
                            fSubDocID = fSubDocs.RowIds[fSubDocsCurrentElementIndex];
                        }
                    }
                }
                // Recorded last, so the layout is rebuilt once per change of alias or index.
                fKeyPFR1 = text;
            }
            // Three-part keys name a single field in source[2].
            if(source.GetUpperBound(0) <= 2) {
                string siKeyPFR = source[2];
                if(siKeyPFR == "Фамилия" || siKeyPFR == "Имя" || siKeyPFR == "Отчество" ||
                   siKeyPFR == "ДатаРождения" || siKeyPFR == "СНИЛС" || siKeyPFR == "ИНН" ||
                   siKeyPFR == "НомерСведения" || siKeyPFR == "НомерКорректировки" || siKeyPFR == "ПризнакАннулирования" ||
                   siKeyPFR == "СуммаВыплат" || siKeyPFR == "ФамилияИзСправочника" || siKeyPFR == "ИмяИзСправочника" ||
                   siKeyPFR == "ОтчествоИзСправочника" || siKeyPFR == "КодТипаДокументаИзСправочника" || siKeyPFR == "СерияДокументаИзСправочника" ||
                   siKeyPFR == "НомерДокументаИзСправочника")
                {
                    // Person fields are read by name for the selected subdocument.
                    result = fPFRDocWrapper_GetValue(fHandleСправки, siKeyPFR); //данные физического лица

                } else if(siKeyPFR == "210.0") {
                    // The three "210" variants read the same key paired with a different second
                    // key each.
                    result = fPFRDocWrapper_GetValue(fHandleСправки, DrasaVex.Domain.Enums.PfrKey.ОстатокСуммСвязСпред, DrasaVex.Domain.Enums.PfrKey.ОбъемСведенийVolume_ID); //данные физического лица
                } else if(siKeyPFR == "210.1") {
                    result = fPFRDocWrapper_GetValue(fHandleСправки, DrasaVex.Domain.Enums.PfrKey.ОстатокСуммСвязСпред, DrasaVex.Domain.Enums.PfrKey.ОбъемСведенийSUBDOCS_ID); //данные физического лица
                } else if(siKeyPFR == "210.2") {
                    result = fPFRDocWrapper_GetValue(fHandleСправки, DrasaVex.Domain.Enums.PfrKey.ОстатокСуммСвязСпред, DrasaVex.Domain.Enums.PfrKey.ЭкземплярИдент); //данные физического лица
                } else if(siKeyPFR == "ТипФормы" || siKeyPFR == "Год" || siKeyPFR == "Месяц") {
                    // Form type, year and month are form-level values, read without a subdocument
                    // handle.
                    result = fPFRDocWrapper_GetValue(siKeyPFR);
                } else {
                    int iKeyPFR;
                    // Anything that is neither a known name nor an integer is rejected with the
                    // full key in the message.
                    if(!int.TryParse(siKeyPFR, out iKeyPFR))
                        throw new InvalidOperationException(cMessageBoxTitle + "\r\n" + "Неизвестный показатель" +
                                                           "\r\n" + "GetVisualValueByKey(\"" + aKey + "\")."
                            );
                    if(iKeyPFR >= 1000) {//показатели скалярные не из PFR
                        result = fPFRDocWrapper_GetValue((DrasaVex.Domain.Enums.PfrKey)iKeyPFR);
                    } else if (iKeyPFR == 400) { // ID_DOC  ИдентификаторФайла
                        result = fPFRDocWrapper_GetValue(fHandleСправки, (DrasaVex.Domain.Enums.PfrKey)iKeyPFR);
                    } else {
                        // Remaining numbers below 1000 are read as scalars of the selected
                        // subdocument.
                        result = fPFRDocWrapper_GetScalarValue(fHandleСправки, (DrasaVex.Domain.Enums.PfrKey)iKeyPFR);
                    }
                }
                return result;
            }

            // Four-part keys address a grid cell: "X:6НДФЛ1(2):Page(0):27" reads row 27 of page
            // column 1.
            array = Strings.Split(source[2], "(");
            array = Strings.Split(array[1], ")");
            int iIndexI2;
            int.TryParse(array[0], out iIndexI2);
            // Page indexes from the engine start at 0, while the generators fill columns from 1.
            iIndexI2++;
            string parameter_Expression = source[3];
            int iIndex1;
            if(!int.TryParse(parameter_Expression, out iIndex1))
                throw new InvalidOperationException(cMessageBoxTitle + "\r\n" + "Неизвестный показатель" +
                                                   "\r\n" + "GetVisualValueByKey(\"" + aKey + "\")."
                    );

            // Rows are checked against 0 and the grid's upper bound, columns against both bounds;
            // anything outside throws, naming both indexes.
            if (0 <= iIndex1 && iIndex1 <= fDataArray.GetUpperBound(0) && fDataArray.GetLowerBound(1) <= iIndexI2 && iIndexI2 <= fDataArray.GetUpperBound(1))
                result = _Lib2.ToString((dynamic)fDataArray[iIndex1, iIndexI2]);
            else {
                throw new InvalidOperationException(cMessageBoxTitle + "\r\n" + "Обращение к несуществующему элементу массива fDataArray[g, j]" +
                                                   "\r\n" + "g = " + iIndex1.ToString() +
                                                   "\r\n" + "j = " + iIndexI2.ToString() +
                                                   "\r\n" + "GetVisualValueByKey(\"" + aKey + "\")."
                    );
            }

            return result;
        }

        /// <summary>
        /// Lays out one 6НДФЛ subdocument over pages and returns the total page count, which
        /// GetDynamicCount caches; the first pass counts pages per requisites block, the second
        /// fills fDataArray column by column.
        /// </summary>
        private int GenerateArray6NDFL(int iСправки)
        {
            int result;
            int t;
            int s;
            int m;
            int[,] array;
            int i;
            int l;
            int u;
            int n;
            int p;
            int num16;
            int num17;
            int num18;
            int num19;
            int num20;
            int num21;
            int num22;
            int num23;
            result = 0;
            i = fPFRDocWrapper_GetCount(iСправки, DrasaVex.Domain.Enums.PfrKey.Реквизиты6НДФЛ);
            array = new int[(2 + 1), (i + 1)];
            for(s = 1; s <= i; s++) {
                n = 1;
                m = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.НалогРесурсы6НДФЛ);
                // Per-page capacities: 10 tax resource entries and 3 benefits share the block's
                // first-type pages, and at least one such page is kept even when both lists are
                // empty.
                u = _Lib2.Ceiling(m, 10);
                n = System.Math.Max(n, u);
                t = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.Пособия6НДФЛ);
                u = _Lib2.Ceiling(t, 3);
                n = System.Math.Max(n, u);
                p = 0;
                l = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ВыплатыРесурсы6НДФЛ);
                // Each payment takes one line per tax, and at least one line when it has no taxes.
                for(num16 = 1; num16 <= l; num16++) {
                    num17 = fPFRDocWrapper_GetCount(iСправки, s, num16, DrasaVex.Domain.Enums.PfrKey.НалогиРесурсы6НДФЛ);
                    p = p + System.Math.Max(1, num17);
                }
                num18 = _Lib2.Ceiling(p, 15);
                // Example: 12 tax entries (2 pages), 4 benefits (2 pages) and payments with 0, 2
                // and 1 taxes (4 lines, 1 page) give 2 + 1 = 3 pages for the block.
                result = result + (n + num18);
                array[1, s] = n;
                array[2, s] = num18;
            }
            // Rows 0 to 99 are field positions on the template; columns run from 1 to the total
            // page count.
            fDataArray = new object[100, (result + 1)];
            num18 = 0;
            // num18 now serves as the column offset of the block being written.
            i = fPFRDocWrapper_GetCount(iСправки, DrasaVex.Domain.Enums.PfrKey.Реквизиты6НДФЛ);
            for(s = 1; s <= i; s++) {
                for(num19 = 1; num19 <= array[1, s]; num19++) {
                    // These block-level fields are repeated on every first-type page of the block.
                    fDataArray[0, num18 + num19] = "2310-1043";//ДВУХНДФЛ1_6НДФЛ1/@ИдентификаторФормы
                    fDataArray[4, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, DrasaVex.Domain.Enums.PfrKey.ИдентификаторФайла);
                    fDataArray[6, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, DrasaVex.Domain.Enums.PfrKey.КодТерОргПолуч);//ДВУХНДФЛ1_6НДФЛ1/@КодТерОргПолуч
                    fDataArray[7, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, DrasaVex.Domain.Enums.PfrKey.НомерВКорпоративнойСети);//ДВУХНДФЛ1_6НДФЛ1/@НомерВКорпоративнойСети
                    fDataArray[26, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.НомерПП6НДФЛ6НДФЛ);
                    fDataArray[27, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ПризнакНалоговогоАгентафл6НДФЛ);
                    fDataArray[28, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ПризнакНалоговогоАгентаюл6НДФЛ);
                    fDataArray[29, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ОКТМОфл6НДФЛ);
                    fDataArray[30, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ОКТМОюл6НДФЛ);
                    fDataArray[31, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.КПП6НДФЛ);
                    fDataArray[32, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.КодСтраныюл6НДФЛ);
                    fDataArray[33, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.КодОКСМюл6НДФЛ);
                    fDataArray[67, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.СтавкаНалога6НДФЛ);
                    fDataArray[68, num18 + num19] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.МестоВыплаты6НДФЛ);
                    // Row 99 marks the first page of each group with "1" and later pages with "0".
                    if(num19 == 1) {
                        fDataArray[99, num18 + num19] = "1";
                    } else {
                        fDataArray[99, num18 + num19] = "0";
                    }
                }
                m = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.НалогРесурсы6НДФЛ);
                // Entry k goes to page Ceiling(k, 10) of the block, slot (k - 1) % 10: entry 12
                // lands on the second page in rows 37 and 38, and slots 0 to 9 use rows 35 to 54.
                for(num20 = 1; num20 <= m; num20++) {
                    u = _Lib2.Ceiling(num20, 10);
                    num21 = (num20 - 1) % 10;
                    fDataArray[35 + 2 * num21, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num20, DrasaVex.Domain.Enums.PfrKey.СуммаДату6НДФЛ);
                    fDataArray[36 + 2 * num21, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num20, DrasaVex.Domain.Enums.PfrKey.СуммаЕжегодная6НДФЛ);
                }
                t = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.Пособия6НДФЛ);
                // Benefits use four rows per slot, three slots per page, rows 55 to 66.
                for(num22 = 1; num22 <= t; num22++) {
                    u = _Lib2.Ceiling(num22, 3);
                    num23 = (num22 - 1) % 3;
                    fDataArray[55 + 4 * num23, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num22, DrasaVex.Domain.Enums.PfrKey.КодВида6НДФЛ);
                    fDataArray[56 + 4 * num23, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num22, DrasaVex.Domain.Enums.PfrKey.МесяцВозникновения6НДФЛ);
                    fDataArray[57 + 4 * num23, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num22, DrasaVex.Domain.Enums.PfrKey.ГодВозникновения6НДФЛ);
                    fDataArray[58 + 4 * num23, num18 + u] = fPFRDocWrapper_GetValue(iСправки, s, num22, DrasaVex.Domain.Enums.PfrKey.Сумма6НДФЛ);
                }

                // Skips past the first-type pages so the payment pages follow them in the same
                // block.
                num18 = num18 + array[1, s];
                for(num21 = 1; num21 <= array[2, s]; num21++) {
                    // On these pages row 6 holds the sequence number instead of the territorial
                    // office code used on first-type pages.
                    fDataArray[0, num18 + num21] = "2310-1050";//ДВУХНДФЛ1_6НДФЛ1/@ИдентификаторФормы
                    fDataArray[4, num18 + num21] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ИдентификаторФайла);
                    fDataArray[6, num18 + num21] = fPFRDocWrapper_GetValue(iСправки, s, DrasaVex.Domain.Enums.PfrKey.НомерПП6НДФЛ6НДФЛ);
                    if(num21 == 1) {
                        fDataArray[99, num18 + num21] = "1";
                    } else {
                        fDataArray[99, num18 + num21] = "0";
                    }
                }

                // num19 is the line slot on the current payment page (0 to 14) and num21 the page
                // offset within the block.
                num19 = 0;
                num21 = 0;
                m = fPFRDocWrapper_GetCount(iСправки, s, DrasaVex.Domain.Enums.PfrKey.ВыплатыРесурсы6НДФЛ);
                for(u = 1; u <= m; u++) {
                    num17 = fPFRDocWrapper_GetCount(iСправки, s, u, DrasaVex.Domain.Enums.PfrKey.НалогиРесурсы6НДФЛ);
                    num17 = System.Math.Max(1, num17);
                    for(num22 = 1; num22 <= num17; num22++) {
                        num23 = num18 + num21 + 1;
                        // Each line takes five rows starting at row 7: slot 0 uses rows 7 to 11
                        // and slot 14 rows 77 to 81.
                        num16 = num19 * 5 + 1;
                        // Dates are written only on the first tax line of a payment; its later tax
                        // lines leave the date rows empty.
                        if(num22 == 1) {
                            fDataArray[6 + num16, num23] = fPFRDocWrapper_GetValue(iСправки, s, u, DrasaVex.Domain.Enums.PfrKey.ДатаДоходаВыплаты6НДФЛ);
                            fDataArray[7 + num16, num23] = fPFRDocWrapper_GetValue(iСправки, s, u, DrasaVex.Domain.Enums.PfrKey.ДатаУдержанияНалога6НДФЛ);
                            fDataArray[8 + num16, num23] = fPFRDocWrapper_GetValue(iСправки, s, u, DrasaVex.Domain.Enums.PfrKey.ДатаПеречисленияНалога6НДФЛ);
                        }
                        if(num22 <= num17) {
                            fDataArray[9 + num16, num23] = fPFRDocWrapper_GetValue(iСправки, s, u, num22, DrasaVex.Domain.Enums.PfrKey.СуммаНалога6НДФЛ);
                            fDataArray[10 + num16, num23] = fPFRDocWrapper_GetValue(iСправки, s, u, num22, DrasaVex.Domain.Enums.PfrKey.СрокПеречисленияНалога6НДФЛ);
                        }
                        num19++;
                        // Moving to a new page after 15 lines mirrors the first-pass count, so
                        // num21 stays within the block's pages.
                        if(num19 == 15) {
                            num19 = 0;
                            num21++;
                        }
                    }
                }
                num18 = num18 + array[2, s];
            }

            // Sum of first-type and payment pages over all blocks, equal to the number of columns
            // filled.
            return result;
        }
    }
}
