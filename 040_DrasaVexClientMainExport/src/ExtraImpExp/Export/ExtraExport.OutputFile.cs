/*
 * Prints the header of the export file as "Label:value" lines and maps the reporting period to its
 * indicator and number codes. PrintHeader writes the service section, a "@@@" marker, then the
 * information, organisation, leaders and form-description blocks, and each of these blocks ends in
 * "###". Every printed value comes from fields that internalInitHeaderValues fills, so that call
 * must come first. Most sections are virtual so a form-specific subclass can replace one block
 * without changing the order.
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    partial class ExtraExport {
        //========================================================================
        protected virtual string getPrizPeriodOtch(string lvlType,string lvlAlias) {
            // Month gives "1", Quarter "3", FirstSemester "6", SecondSemester and Year "0"; any
            // other level type, or a semester with another alias, gives "2".
            switch(lvlType) {
                case "Month": return "1";
                case "Quarter": return "3";
                case "Semester": {
                    switch(lvlAlias) {
                        case "FirstSemester": return "6";
                        case "SecondSemester": return "0";
                    }
                // An unmatched semester alias breaks out of the switch and reaches the final
                // return of "2".
                ; } break;
                case "Year": return "0";
            }
            return "2";        
        }
        protected virtual string getNomerPeriodOtch(string lvlType, System.DateTime fromDate) {
            // Month yields the two-digit month of the begin date; any other level yields its
            // quarter: August gives (8 - 1) / 3 + 1 = 3, printed "03".
            if (lvlType.Equals("Month")) return fromDate.ToString("MM");
            return (1 + ( fromDate.Month - 1) / 3).ToString("00");
        }
        //---------------------------------
        #region печать файла выгрузки
        protected virtual void prnSect_CommonService(StreamWriter sw) {
            sw.WriteLine("ИдФайл:" + idFile);
            sw.WriteLine("ТипИнф:" + typeInf);
            sw.WriteLine("ВерсФорм:" + VersForm);
            sw.WriteLine("ИдПол:" + IdPol);
            sw.WriteLine("ВерсПрог:" + VersProg);
            sw.WriteLine("КолДок:" + KolDoc);
            // The value is the same in both branches; only the label changes with whether the
            // chosen sender person is a private person.
            if (!senderIsIndividual) sw.WriteLine("НаимОтпрЮл:" + NaimOtpr);
            else sw.WriteLine("ФИООтпрФЛ:" + NaimOtpr);
            sw.WriteLine("ТелОтпр:" + TelOtpr);
        }
        protected void prnSect_CommonInformation(StreamWriter sw) {
            sw.WriteLine("ИдДок:" + IdDoc);
            sw.WriteLine("ДатаДок:" + DataDoc);
            sw.WriteLine("###");
        }

        protected virtual void prnSect_OrgInfo(StreamWriter sw) {
            // Only forms 223 and 163 print the ОГРН/ОГРНИП line.
            System.Boolean bool223 = this is Export223;
            System.Boolean bool163 = this is Export163;
            // An individual taxpayer prints name and ИНН with no КПП line; an organisation also
            // prints КПП.
            if (taxPayerIsIndividual) {
                sw.WriteLine("ФИО:" + NaimYLPol);
                sw.WriteLine("ИННФЛ:" + INNYL);
                if(bool223 || bool163) sw.WriteLine("ОГРНИП:" + OGRNYL);
            } else {
                sw.WriteLine("НаимЮЛПол:" + NaimYLPol);
                sw.WriteLine("ИННЮЛ:" + INNYL);
                sw.WriteLine("КППЮЛ:" + KPPYL);
                if(bool223 || bool163) sw.WriteLine("ОГРН:" + OGRNYL);
        }
            sw.WriteLine("###");
        }
        protected virtual void prnSect_Leaders(StreamWriter sw) {
            sw.WriteLine("ФИОРук:" + Boss.FIO);
            sw.WriteLine("ФИОУпПред:" + Envoy.FIO);
            sw.WriteLine("###");
        }
        protected virtual void prnSect_ReportFormDescription(StreamWriter sw) {
            sw.WriteLine("ПризФОтч:" + PrizFOtch);
            sw.WriteLine("КНД:" + KND);
            sw.WriteLine("НаимФОтч:" + NaimOtch);
            sw.WriteLine("ВерФОтч:" + VerFOtch);
            sw.WriteLine("ПериодВерОтч:" + PeriodVerOtch);
            sw.WriteLine("ПризВидДок:" + PrizVidDoc);
            // The correction number is printed only for PrizVidDoc "3", which header
            // initialisation sets when the slot's correction number is non-zero.
            if (PrizVidDoc.Equals("3")) sw.WriteLine("НомерКорр:" + NomerCorr);
            sw.WriteLine("ПризПериодОтч:" + PrizPeriodOtch);
            sw.WriteLine("НомерПериодОтч:" + NomerPeriodOtch);
            sw.WriteLine("ГодПериодОтч:" + GodPeriodOtch);
            sw.WriteLine("ДокПредст:" + DocPredst);
            sw.WriteLine("ОКЕИ:" + OKEI);
            // Number of value lines returned by generateStrings, not counting separators.
            sw.WriteLine("КолПокФОтч:" + KolPokFOtch);
            sw.WriteLine("###");
        }

        private void PrintHeader(StreamWriter sw) {
            prnSect_CommonService(sw);  // точка контроля
            // Separates the service section from the document; ExecExport writes a second "@@@"
            // after the data lines.
            sw.WriteLine("@@@");
            prnSect_CommonInformation(sw);
            prnSect_OrgInfo(sw);
            prnSect_Leaders(sw);
            prnSect_ReportFormDescription(sw); 
        }
        #endregion
        //========================================================================
    }
}
