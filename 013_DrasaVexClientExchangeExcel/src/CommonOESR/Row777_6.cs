using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    /// <summary>
    /// Builds one spreadsheet row for an account in the column layout of report version 6. Compared
    /// with Row777_7, the company and person layouts end earlier and lack the final credit and
    /// account columns.
    /// </summary>
    public class Row777_6 : Row777
    {
        private CrsAuditEditList  _auditor;
        public Row777_6(int SheetNo, List<CrsCell> crsCells) : base(SheetNo, crsCells) {
        }
        #region base

        /// <summary>
        /// Company layout for version 6. Each line fills the next column through i++, so line order
        /// is column order. rowFactory must supply an array at least as long as the number of
        /// assignments.
        /// </summary>
        override public IList<string> initYurL(int rowNo, Func<string[]> rowFactory)
        {
            var i = 0;
            string[] row = rowFactory();
            // The sequence number comes from the caller, so numbering follows the caller's row
            // order.
            row[i++] = rowNo.ToString();//! 0	#	Порядковый номер сведения в списке - 9	
            row[i++] = crsExtractValue("1:604:3");//! да;1	INTLINKID	Идентификатор предоставляемой информации по счёту - 10	
            row[i++] = crsRow.banIBAN(crsExtractValue("1:4:3"));//!  нет;6	ACCNUM	Номер счета - 11	
            row[i++] = crsExtractValue("1:5:2");//!  да;1	PRACTTYPE	Тип счета - 12	
            row[i++] = crsRow.AsDate(crsExtractValue("1:6:2"));// да;5	ACCOPENDAT	Дата открытия счета - 13	
            row[i++] = crsExtractValue("1:505:3");//!  да;1	ACCBALTYP	Тип совокупной суммы остатков на счетах, представляемой в рамках группы счетов (LCA) - 14	
            row[i++] = crsExtractValue("1:60:3");//! да;26	ACCBAL	Совокупная сумма остатков на счетах - 15	
            row[i++] = crsExtractValue("1:7:3");//!  нет;3	ACCCUR	Код валюты - 16	
            row[i++] = crsExtractValue("1:507:3");//! нет;5	ACCINTRATE	Значение процентной ставки на конец календарного года или другого соответствующего периода отчетности - 17	
            // The raw value of this cell passes through jointAccount before it is written.
            row[i++] = crsRow.jointAccount(crsExtractValue("1:510:3"));//  да;1	CREDITACCTYPE	Признак кредитного счета - 18	
            row[i++] = crsExtractValue("1:12:2");//  да;20	ACCTHOLID	Идентификатор владельца счёта - 19	
            row[i++] = crsExtractValue("1:12:3");// нет;15	ACCTHOLINAME	Имя владельца счета - 20	
            row[i++] = crsExtractValue("1:15:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 21	
            row[i++] = crsExtractValue("1:15:3");// нет;900	ACCTHOLDOCID	Код документа - 22	
            row[i++] = crsRow.AsDate(crsExtractValue("1:15:4"));// нет;10	ACCTHOLDOCDATE	Дата документа - 23	
            row[i++] = crsExtractValue("1:16:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 24	
            row[i++] = crsExtractValue("1:16:3");// да;900	ACCTHOLDOCID	Код документа - 25	
            row[i++] = crsRow.AsDate(crsExtractValue("1:16:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 26	
            row[i++] = crsExtractValue("1:17:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 27	
            row[i++] = crsExtractValue("1:17:3");// да;900	ACCTHOLDOCID	Код документа - 28	
            row[i++] = crsRow.AsDate(crsExtractValue("1:17:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 29	
            row[i++] = crsExtractValue("1:8:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 30	
            row[i++] = crsExtractValue("1:8:3");// да;900	ACCTHOLDOCID	Код документа - 31	
            row[i++] = crsRow.AsDate(crsExtractValue("1:8:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 32	
            row[i++] = crsExtractValue("1:535:3");//  нет;10	ACCTHOLIDDPVKEY	DPV ключ - 33	
            // Name, INN and KPP of trusted auditors come from one cached list, enumerated in the
            // same order, so the joined entries line up across the three columns.
            row[i++] = shNameRusTrusted();// нет;				
            row[i++] = innTrusted();// нет;				
            row[i++] = kppTrusted();// нет;				
            row[i++] = crsExtractValue("1:35:3");// нет;				
            // Company rows read this extra cell, which person rows skip. This is where the two
            // layouts start to diverge.
            row[i++] = crsExtractValue("1:572:3");// нет;				
            row[i++] = getResidency();// нет;54	STAT	Статус сведений - 37
            row[i++] = getOrgID();// нет;70	UNP	Идентификационный номер добавления - 38	
            row[i++] = getNotReasonCode();// нет;2	REJCODE	Код причины отклонения - 39	
            row[i++] = getNotReasonDesc();// нет;				
            row[i++] = getTypeID();// да;				
            row[i++] = getRequwestResult();// да;				
            row[i++] = crsExtractValue("1:65:2");// нет;40	X_COMM_71E4ED82DB4841DEB79555C3103350A3_Наименование причины	Наименование причины -44	
            row[i++] = crsExtractValue("1:76:3");// да;70	UNPMODIF	№ исходного сообщения - 45	
            row[i++] = crsExtractValue("1:64:2");// да;40	X_COMM_16DB995292C7409C8C846209E44879F3	Характер исправления, изменения - 46	
            row[i++] = crsExtractValue("1:32:3");// да;900	Код причины возврата сообщения	Код причины возврата сообщения - 47	
            row[i++] = crsExtractValue("1:33:3");//		Признак Ошибка гарантом проверки 	Признак Ошибка гарантом проверки  - 48	
            row[i++] = crsExtractValue("1:534:3");// да;3	PFISTAT	Статус клиента на конец года - 49	
            row[i++] = crsExtractValue("1:34:2");// да;				
            row[i++] = crsExtractValue("1:540:2");// да;40	Код причины возврата сообщения	Код причины заведения (возможно удаления) клиента - 51	
            row[i++] = crsExtractValue("1:77:2");// нет;10	PFIBANK	Признак уникального существования счета - 52	
            row[i++] = getAddrType();// нет;2	CONTRYCOD1	Код страны в адресе юридического лица/физического лица - 53	
            row[i++] = getContryCode();//! да;2	TYPE1	Тип адреса - 54	
            row[i++] = getAddrFix();// да;40	CITY1	Наименование города проживания (регистрации)/населённого пункта - 55	
            row[i++] = getAddrFreeDop();// да;900	Неструктурированный ввод адреса, доп поля	Неструктурированное поле адреса (доп. поля) - 56	
            row[i++] = getAddrFree();// нет;900	ADDRESS1	Местонахождения (юридический адрес)/адрес проживания(регистрации)/ – Неструктурированный адрес (для иностранной юрисдикции) - 57	
            // Any non-empty text in the cell becomes "1". A missing or empty value becomes an
            // empty cell.
            row[i++] = string.IsNullOrEmpty(crsExtractValue("1:47:3"))? string.Empty:"1";// да;1	PFIADDRADD	Наличие дополнительного адреса - 58	
            // Company rows read the additional address from cells 80 to 83, whereas person rows
            // use 90 to 93.
            row[i++] = crsExtractValue("1:80:0");// да;2	CONTRYCOD2	Код страны в дополнинетльном адресе - 59	
            row[i++] = crsExtractValue("1:81:0");// да;2	TYPE2	Тип дополнительного адреса  - 60
            row[i++] = crsExtractValue("1:82:0");// да;40	CITY2	Наименование города в дополнительном адресе - 61	
            row[i++] = crsExtractValue("1:83:0");// да;900	ADDRESS2	Неструктурированный (для иностранной юрисдикции) дополнительный адрес - 62	
            // Only the exact value "1" is kept. Every other value is written as empty.
            row[i++] = "1" == crsExtractValue("1:84:2")? "1" : string.Empty;// да;1	PFINOINTERIN	Отсутствие в анкете учета клиента сведений об адресе(и) места, от имени или в пользу которых счет(а) клиента ведется или открыт никогда не проживания в РФ - 63	
            row[i++] = crsExtractValue("1:96:0");// да;1	PFIUSABOOK	Признак текущей деятельности в США - 64	
            // The call with an empty key still fills a column, which keeps the later columns at
            // their positions.
            row[i++] = crsExtractValue(""); //! К каким полям относиться отсутствует - 65	
            row[i++] = crsExtractValue("1:98:0");// да;1	PFILIC380	Признак удаления клиента - 66	
            row[i++] = crsExtractValue("1:100:0");// да;10	PFISUBNO	Реквизит «Дополнительный номер» в справочнике «Клиенты» - 67	
            row[i++] = crsExtractValue("1:99:0");// да;25	PFISUBID	Реквизит «Код» в справочнике «Клиенты» - 68	
            // getCorrSign converts the raw value of this cell before it is written.
            row[i++] = crsRow.getCorrSign(crsExtractValue("1:99:2"));// да;1	PFISUB	Реквизит «Признак» в справочнике «Клиенты» - 69	
            row[i++] = crsExtractValue("1:18:2");// да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 70	
            // This is the last column of the version 6 company layout. Version 7 appends credit
            // and account columns after it.
            row[i++] = crsExtractValue("1:19:2");// да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 71	
            return row;
        }

        /// <summary>
        /// Person layout for version 6. It matches Row777_7.initFizL up to the second holder-data
        /// column, without the rejection and account columns that follow there.
        /// </summary>
        override public IList<string> initFizL(int rowNo, Func<string[]> rowFactory)
        {
            var i = 0;
            string[] row = rowFactory();
            row[i++] = rowNo.ToString();//! 0	#	Порядковый номер сведения в списке - 9	
            row[i++] = crsExtractValue("1:604:3");//! да;1	INTLINKID	Идентификатор предоставляемой информации по счёту - 10	
            row[i++] = crsRow.banIBAN(crsExtractValue("1:4:3"));//!  нет;6	ACCNUM	Номер счета - 11	
            row[i++] = crsExtractValue("1:5:2");//!  да;1	PRACTTYPE	Тип счета - 12	
            row[i++] = crsRow.AsDate(crsExtractValue("1:6:2"));// да;5	ACCOPENDAT	Дата открытия счета - 13	
            row[i++] = crsExtractValue("1:505:3");//!  да;1	ACCBALTYP	Тип совокупной суммы остатков на счетах, представляемой в рамках группы счетов (LCA) - 14	
            row[i++] = crsExtractValue("1:60:3");//! да;26	ACCBAL	Совокупная сумма остатков на счетах - 15	
            row[i++] = crsExtractValue("1:7:3");//!  нет;3	ACCCUR	Код валюты - 16	
            row[i++] = crsExtractValue("1:507:3");//! нет;5	ACCINTRATE	Значение процентной ставки на конец календарного года или другого соответствующего периода отчетности - 17	
            row[i++] = crsRow.jointAccount(crsExtractValue("1:510:3"));//  да;1	CREDITACCTYPE	Признак кредитного счета - 18	
            row[i++] = crsExtractValue("1:12:2");//  да;20	ACCTHOLID	Идентификатор владельца счёта - 19	
            row[i++] = crsExtractValue("1:12:3");// нет;15	ACCTHOLINAME	Имя владельца счета - 20	
            row[i++] = crsExtractValue("1:15:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 21	
            row[i++] = crsExtractValue("1:15:3");// нет;900	ACCTHOLDOCID	Код документа - 22	
            row[i++] = crsRow.AsDate(crsExtractValue("1:15:4"));// нет;10	ACCTHOLDOCDATE	Дата документа - 23	
            row[i++] = crsExtractValue("1:16:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 24	
            row[i++] = crsExtractValue("1:16:3");// да;900	ACCTHOLDOCID	Код документа - 25	
            row[i++] = crsRow.AsDate(crsExtractValue("1:16:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 26	
            row[i++] = crsExtractValue("1:17:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 27	
            row[i++] = crsExtractValue("1:17:3");// да;900	ACCTHOLDOCID	Код документа - 28	
            row[i++] = crsRow.AsDate(crsExtractValue("1:17:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 29	
            row[i++] = crsExtractValue("1:8:2");//  да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 30	
            row[i++] = crsExtractValue("1:8:3");// да;900	ACCTHOLDOCID	Код документа - 31	
            row[i++] = crsRow.AsDate(crsExtractValue("1:8:4"));// да;10	ACCTHOLDOCDATE	Дата документа - 32	
            row[i++] = crsExtractValue("1:535:3");//  нет;10	ACCTHOLIDDPVKEY	DPV ключ - 33	
            row[i++] = shNameRusTrusted();// нет;				
            row[i++] = innTrusted();// нет;				
            row[i++] = kppTrusted();// нет;				
            row[i++] = crsExtractValue("1:35:3");// нет;				
            row[i++] = getResidency();// нет;54	STAT	Статус сведений - 37
            row[i++] = getOrgID();// нет;70	UNP	Идентификационный номер добавления - 38	
            row[i++] = getNotReasonCode();// нет;2	REJCODE	Код причины отклонения - 39	
            row[i++] = getNotReasonDesc();// нет;				
            row[i++] = getTypeID();// да;				
            // Person rows carry a detection code and an offshore result here, two columns absent
            // from the company layout.
            row[i++] = getDetectionCode();// да;				
            row[i++] = getRequwestResult();// да;				
            row[i++] = rqOffshoreResult();// нет;				
            row[i++] = crsExtractValue("1:65:2");// нет;40	X_COMM_71E4ED82DB4841DEB79555C3103350A3_Наименование причины	Наименование причины - 45	
			row[i++] = crsExtractValue("1:66:3");// да;70	UNPMODIF	№ исходного сообщения - 46	
            // All identity documents are joined into this single cell, in the order of ylDuls. The
            // header comment sizes the field as 900 + 700 = 1600 characters.
            row[i++] = crsExtractDULS();// да;900 + 700 = 1600				
            // Two keys for one column, passed with the 3 variant of cell 26 first.
            row[i++] = crsExtractValue(new string[] { "1:26:3", "1:26:2" });// да;4	COUNTRY	Страна гражданства клиента - 48	
            row[i++] = crsExtractValue("1:526:3");// да;900	PREVIOUSREGNUM	Предыдущий номер регистрации клиента в качестве налогоплательщика - 49	
            row[i++] = crsExtractValue("1:27:2");// да;				
            row[i++] = crsExtractValue("1:67:2");// да;40	X_COMM_16DB995292C7409C8C846209E44879F3	Характер исправления, изменения - 51	
            row[i++] = crsExtractValue("1:28:2");// да;900	Код причины возврата сообщения	Код причины возврата сообщения - 52	
            row[i++] = crsExtractValue("1:68:3");// да;20	WRONG	Сбой переноса информации о клиентах при их консолидации - 53	
            row[i++] = getAddrType();// нет;2	CONTRYCOD1	Код страны в адресе юридического лица/физического лица - 54	
            row[i++] = getContryCode();//! да;2	TYPE1	Тип адреса - 55	
            row[i++] = getAddrFix();// да;40	CITY1	Наименование города проживания (регистрации)/населённого пункта - 56	
            row[i++] = getAddrFreeDop();// да;900	Неструктурированный ввод адреса, доп поля	Неструктурированное поле адреса (доп. поля) - 57	
            row[i++] = getAddrFree();// нет;900	ADDRESS1	Местонахождения (юридический адрес)/адрес проживания(регистрации)/ – Неструктурированный адрес (для иностранной юрисдикции) 58	
            // The raw cell value is written, not the "1"/empty flag used for company rows.
            row[i++] = crsExtractValue("1:47:3");// да;1	PFIADDRADD	Наличие дополнительного адреса - 59	
			row[i++] = crsExtractValue("1:90:0");// да;2	CONTRYCOD2	Код страны в дополнинетльном адресе - 60	
            row[i++] = crsExtractValue("1:91:0");// да;2	TYPE2	Тип дополнительного адреса  - 61
            row[i++] = crsExtractValue("1:92:0");// да;40	CITY2	Наименование города в дополнительном адресе - 62	
            row[i++] = crsExtractValue("1:93:0");// да;900	ADDRESS2	Неструктурированный (для иностранной юрисдикции) дополнительный адрес - 63	
            row[i++] = crsExtractValue("1:94:0");// да;1	PFINOINTERIN	Отсутствие в анкете учета клиента сведений об адресе(и) места, от имени или в пользу которых счет(а) клиента ведется или открыт никогда не проживания в РФ - 64	
            // Only the exact value "1" survives. Other content is written as empty.
            row[i++] = "1" == crsExtractValue("1:95:2")? "1" : string.Empty;// да;1	PFINOINTERIN	Отсутствие в анкете учета клиента сведений об адресе(и) места, от имени или в пользу которых счет(а) клиента ведется или открыт никогда не проживания в РФ - 65	
            row[i++] = crsExtractValue("1:96:0");// да;1	PFIUSABOOK	Признак текущей деятельности в США - 66	
            // The empty-key call holds a column so the later columns stay aligned with the header.
            row[i++] = crsExtractValue("");//! К каким полям относиться отсутствует - 67	
            row[i++] = crsExtractValue("1:98:0");// да;1	PFILIC380	Признак удаления клиента - 68	
            row[i++] = crsExtractValue("1:100:0");// да;10	PFISUBNO	Реквизит «Дополнительный номер» в справочнике «Клиенты» - 69	
            row[i++] = crsExtractValue("1:99:0");// да;25	PFISUBID	Реквизит «Код» в справочнике «Клиенты» - 70	
            row[i++] = crsRow.getCorrSign(crsExtractValue("1:99:2"));// да;1	PFISUB	Реквизит «Признак» в справочнике «Клиенты» - 71	
            row[i++] = crsExtractValue("1:18:2");// да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 72	
            // This is the last column of the version 6 person layout.
            row[i++] = crsExtractValue("1:19:2");// да;20	ACTHOLDATAID	Идентификационные данные (реквизиты) владельца счёта - 73	

            return row;
        }

        /// <summary>
        /// Joins the Dul value of every ylDuls entry into one cell, preserving the list order.
        /// </summary>
        private string crsExtractDULS(){
            return crsRow.exceJoin(ylDuls.Select(dul => dul.Dul));
        }

        /// <summary>
        /// Auditor names, joined in list order. The order matches the INN and KPP columns because
        /// all three read the same cached list.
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
        #region auditors

        /// <summary>
        /// Created on first access from the cells whose key starts with the prefix, then reused.
        /// Later changes to Cells are not reflected. A duplicate CellKey makes ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public CrsAuditEditList auditor { get {
                if (_auditor == null) {
                    var nme = "0100538";
                    _auditor = CrsAuditEditList.ToEntity(nme, SheetNum, Cells.Where(w => w.CellKey.StartsWith(nme)).ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _auditor; }
        }

        #endregion


        #endregion
        #region overs

        /// <summary>
        /// One controlling person per call, 28 columns in a fixed order, so str needs at least 28
        /// elements. This is the same layout as in Row777_7.
        /// </summary>
        override protected void setOversStringArray(int rowNo, string[] str, CrsControlPersonEdit e) {
            var i = 0;
            str[i++] =  rowNo.ToString();
			// For each code/text pair, the code wins and the text is used only when the code is
			// empty.
			str[i++] =  crsRow.firstNotEmpty(()=>e.VidCl, ()=>e.VidClText);
            str[i++] =  e.CitizenShip;
            str[i++] =  e.Id;
            str[i++] =  e.ReasonNoId;
            str[i++] =  e.ReasonNoIdDesc;
            str[i++] =  e.IdType;
            str[i++] =  e.DetectionCode;
            str[i++] =  e.ResultCode;
            str[i++] =  e.ResultOffshorCode;
            str[i++] =  e.Inn;
            str[i++] =  e.ReasonNoInnCode;
            str[i++] =  e.Dul;
            str[i++] =  crsRow.firstNotEmpty(()=> e.ClNameType, ()=>e.ClNameTypeText);
            str[i++] =  e.TranslitType;
            str[i++] =  e.ClNameLat;
            str[i++] =  e.NameClCyr;
            str[i++] =  e.BirthData;
            str[i++] =  e.ReasonNoBirthDataCode;
            str[i++] =  crsRow.firstNotEmpty(()=> e.AddressType, ()=> e.AddressTypeText);
            str[i++] =  e.AddressCountryCode;
            str[i++] =  e.AddressFix;
            str[i++] =  e.AddressFixAdd;
            str[i++] =  e.AddressFree;
            str[i++] =  e.ConfirmDiffCountry;
            str[i++] =  e.ForeignPhone;
            str[i++] =  e.ForeignAddress;
			// Taken from the row rather than from the person, so all controlling persons of one
			// account share this value.
			str[i++] =  getAbsID_Overs();
		}

        #endregion
        private String crsExtractValue2(string txt)
        {
            return txt == "" ? "" : txt;
        }
    }
}
