/*
 * Gathers everything the export header needs for one document session. internalInitHeaderValues
 * loads the first report slot for docID and its report stream, then builds the signer objects from
 * the slot's sign flags. It decides which person acts as sender and which as taxpayer, and fills
 * the identifiers, period codes, names and the output file name. Each run persists an incremented
 * delivery number, which is shared by IdDoc and FileName. The run ends with the InitHeader hook so
 * a subclass can refine the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Client.Main.Common.Records;
using Csla;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;

using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    partial class ExtraExport {
        //--------------------------------
        #region ID ids org align
        //------------------------------------
        private string formTaxPayerID(string inn,string kpp) {
            // A 10-digit INN is followed by "**" and the kpp, a 12-digit INN by nine asterisks
            // instead of the kpp; any other length is joined to the kpp directly. "1234567890"
            // with kpp "123456789" gives "1234567890**123456789", and a 12-digit INN gives INN +
            // "*********", both 21 characters.
            return inn + (inn.Length.Equals(10) ? "**" : "") + ((inn.Length.Equals(12)) ? emptyKPP : kpp);
        }
        /// <summary>
        /// Also compared with the sender KPP when building FileName, to leave the KPP part out.
        /// </summary>
        const string emptyKPP = "*********";
        #endregion
        //--------------------------------
        #region Work with params
        internal human Boss, GenAcc, Envoy, Executor;

        #region HEADER FILE
        private void internalInitHeaderValues() {
            #region Получить объекты для данной сессии ВВОДА-ВЫВОДА
            IList<VReportSlotInfo> vrs = VReportSlotInfoList.SelectList(new SelectFromVReportSlotCriteria() {
                DocID = docID
            });
            // Only the first slot row for the document feeds all header values.
            VReportSlotInfo vrsFst = vrs.FirstOrDefault();

            ReportStream rstr = RecordBase<ReportStream,Guid>.LoadRecord(vrsFst.REPORT_STREAM_ID);

            Person rsenderMO = null;
            // For a branch sender the parent organisation is kept, and it serves as the principal
            // organisation for warrant lookups and as taxpayer in main-organisation mode.
            if (rstr.Sender.IsBranch()) rsenderMO = rstr.Sender.ParentOrg;
            #endregion
            DataDoc = DateTime.Now.Date.ToString("dd.MM.yyyy");
            Person ZPerson = rstr.Sender;
            // Controls whether the organisation block prints personal or corporate fields and how
            // NaimYLPol is formatted.
            taxPayerIsIndividual = ZPerson.SubjType.Equals(SubjectType.PrivatePerson);


            // A signer whose id is missing or whose sign flag is off gets Guid.Empty, which gives
            // an empty human; Boss gets no organisation ids, so no warrant is looked up for it.
            Boss = new human(((null != vrsFst.DOC_HEAD_SIGN_SUBJECT_ID) && vrsFst.IS_HEAD_SIGN) ? vrsFst.DOC_HEAD_SIGN_SUBJECT_ID.Value : System.Guid.Empty );
            
            GenAcc = new human(((null != vrsFst.DOC_ACC_GENERAL_SIGN_SUBJECT_ID) && vrsFst.IS_ACC_GENERAL_SIGN) 
                ? vrsFst.DOC_ACC_GENERAL_SIGN_SUBJECT_ID.Value : System.Guid.Empty, 
                ZPerson == null ? (Guid?)null : ZPerson.SubjectID, rsenderMO == null ? (Guid?)null : rsenderMO.SubjectID);

            Envoy = new human(((null != vrsFst.DOC_ENVOY_SIGN_SUBJECT_ID) && vrsFst.IS_ENVOY_SIGN) ? vrsFst.DOC_ENVOY_SIGN_SUBJECT_ID.Value : System.Guid.Empty,
                ZPerson == null ? (Guid?)null : ZPerson.SubjectID, rsenderMO == null ? (Guid?)null : rsenderMO.SubjectID);
            
            Person NTaxPayerPerson = null;
            // Outside envoy mode, or with no envoy, the parent organisation is used in
            // main-organisation mode and the stream sender otherwise. An envoy whose warrant is of
            // the NativeWorker type leaves the sender's own person, and any other envoy makes the
            // envoy's own person the sender.
            if (!senderIsEnvoy || Envoy.isEmpty) {
                if (senderIsMainOrg && rsenderMO != null) NTaxPayerPerson = rsenderMO;
                else  NTaxPayerPerson = rstr.Sender;
            } else if (Envoy.isEmployeeOf(ZPerson.SubjectID)) NTaxPayerPerson = Person.LoadRecord(new TPersonID(EnPersonOrigin.Subject,ZPerson.SubjectID));
            else  NTaxPayerPerson = Person.LoadRecord(new TPersonID(EnPersonOrigin.Subject,Envoy.Subject.Id));
            // Преобразование информации формы
            IdPol = vrsFst.STATE_AGENCY_CODE.Trim();

            // Without an intermediary the code falls back to IdPol, so in FileName the agency code
            // then appears twice.
            codeMediator = this.expSender.IsIntermediatorPresent ? this.expSender.IntermediatorCode : "";
            if (string.IsNullOrEmpty(codeMediator)) codeMediator = IdPol;
            
            #region Отправитель Получатель
            NaimOtpr = string.IsNullOrEmpty(NTaxPayerPerson.FullName) ? "" : NTaxPayerPerson.FullName.Trim().ToUpper();
            INNYL = ZPerson.Inn.Trim();
            OGRNYL = ZPerson.Ogrn;

            TelNP = this.getPersPhone(ZPerson);

            #endregion
            #region Налогоплательщик 
            // An individual's name becomes "SURNAME,NAME,PATRONYMIC" and KPPYL is not set; an
            // organisation takes its KPP from the slot.
            if (taxPayerIsIndividual) NaimYLPol = string.Format("{0},{1},{2}",ZPerson.Surname,ZPerson.Name,ZPerson.Patronymic).ToUpper();
            else {
                KPPYL = vrsFst.REPORT_STREAM_KPP;
                NaimYLPol = string.IsNullOrEmpty(ZPerson.FullName) ? "" : ZPerson.FullName.ToUpper().Trim();
                // foreign organisation
                if (this is Export167) {
                    ForeignOrgRepTaxPayerInfo foreignP = DataPortal.Fetch<ForeignOrgRepTaxPayerInfo>(ZPerson.LegalPersonID);
                    Naim_IO_Pol = ((null != foreignP) && !string.IsNullOrEmpty(foreignP.OrgName)) ? foreignP.OrgName.ToUpper().Trim() : string.Empty;

                    strIO = ((null != foreignP) && (null != foreignP.RegCountry)) ? foreignP.RegCountry.FullName.ToUpper() : string.Empty;
                    codeStrIO = ((null != foreignP) && (null != foreignP.RegCountry)) ? foreignP.RegCountry.Alpha2.ToUpper() : string.Empty;
                    if (string.IsNullOrEmpty(Naim_IO_Pol)) Naim_IO_Pol = NaimYLPol;
                }
            }
            string senderINN = expSender.IntSenderData.Inn;
            string senderKPP = expSender.IntSenderData.Kpp;
            TelOtpr = getPersPhone(NTaxPayerPerson);
            EmailOtpr = string.IsNullOrEmpty(NTaxPayerPerson.Email) ? "" : NTaxPayerPerson.Email.ToUpper();
            // An envoy who is a physical person (NAgent warrant) replaces only the sender INN; the
            // sender KPP still comes from the sender data.
            if(senderIsEnvoy && Envoy.isPhisycalPerson()) senderINN = EnvoyINN();
            senderIsIndividual = NTaxPayerPerson.SubjType.Equals(SubjectType.PrivatePerson);
            // Overrides the full name set earlier with the comma-separated name format.
            if(senderIsIndividual) NaimOtpr = string.Format("{0},{1},{2}", NTaxPayerPerson.Surname, NTaxPayerPerson.Name, NTaxPayerPerson.Patronymic).ToUpper();
            if (this is Export291) {
                KPPOP = ZPerson.Kpp.Trim();
            }
            #endregion
            #region Extra Setting
            KND = vrsFst.KND.Trim();
            string ThisDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The sender identifier is followed by the current time as yyyyMMddHHmmss.
            idFile = formTaxPayerID(senderINN,senderKPP) + ThisDate;
            // "1" marks a primary document and "3" a correction, which also turns on the НомерКорр
            // line.
            PrizVidDoc = vrsFst.DOC_CORRECTION_NUMBER == 0 ? "1" : "3";
            NomerCorr = vrsFst.DOC_CORRECTION_NUMBER;
            PrizPeriodOtch = getPrizPeriodOtch(vrsFst.REPORT_PERIOD_LEVEL_TYPE, vrsFst.REPORT_PERIOD_LEVEL_ALIAS);
            NomerPeriodOtch = getNomerPeriodOtch(vrsFst.REPORT_PERIOD_LEVEL_TYPE, vrsFst.REPORT_PERIOD_BEGIN_DATE);
            GodPeriodOtch = vrsFst.REPORT_PERIOD_BEGIN_DATE.Year.ToString();
            // Общий номер передачи
            string strnum = getUploadsCount();
            // Uses the taxpayer's INN and KPP, not the sender's, followed by the period year and
            // the eight-digit delivery number.
            IdDoc = formTaxPayerID(INNYL,ZPerson.Kpp.Trim()) + this.GodPeriodOtch + strnum;
            DocPredst = kbContainer.GetValue(docPredstCell);
            // An empty value is printed as "-".
            if(string.IsNullOrEmpty(DocPredst)) DocPredst = "-";
            if (this is Export278) {
                NomerPor = kbContainer.GetValue("6000004000020000000000000000");
            }

            // Made of "O", the sender INN, the sender KPP with "_" (left out when it is nine
            // asterisks), codeMediator and IdPol, the two-digit year of the period start, and the
            // delivery number, joined by "_" as shown, with ".txt" at the end.
            FileName = "O" + senderINN + "_" + 
                    (emptyKPP.Equals(senderKPP) ? "" : senderKPP + "_") + codeMediator + IdPol + "_" + 
                    vrsFst.REPORT_PERIOD_BEGIN_DATE.ToString("yy") + "_" + strnum + ".txt";
            // Runs last so an override sees every shared value.
            InitHeader();
            #endregion
        }
        private string getPersPhone(Person p) {
            string pp = p.Phone.Trim();
            // Falls back to the work phone when the main phone is empty after trimming.
            if (string.IsNullOrEmpty(pp)) pp = p.WorkPhone.Trim();            
            return pp;
        }
		protected string EnvoyINN() {
			// Uses the envoy subject's INN, and when it is empty uses INN12, which can also take
			// the INN from the warrant agent.
			string IPInn = Envoy.EnvoyINN;
			if (string.IsNullOrEmpty(IPInn)) IPInn = Envoy.INN12;
            return IPInn;
		}
        #endregion
        #endregion
        //------------------------------
    }
}
