/*
 * Represents one signer of the exported document, such as the head, chief accountant or envoy,
 * built from a subject id. The constructor first resets every field to an empty placeholder. For a
 * non-empty id it creates a SubjectInfo with only Id set and fills personal data from
 * PrivatePersonInfo. When an organisation id is given, it also looks for an active warrant against
 * that organisation, then against the principal organisation. Text properties return upper-case
 * values, and isEmpty tells whether a non-empty id was supplied.
 */
using System;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;

using Csla;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    partial class ExtraExport {
        internal class human {
            #region Props & Methods
            private string _docUpPred;
            public string docUpPred { get { return _docUpPred; } }

            private SubjectInfo _subject;
            public SubjectInfo Subject { get { return _subject; } }

            private void clear() {
                this.orgSubjectID = null;
                this.principalOrgSubjectID = null;
                isEmpty = true;
                // The placeholders keep the field count of the filled formats: FIO ",," has three
                // parts, Credent "," two, and AddrRF nine commas for ten address parts.
                _subject = null; TelWork = emptyString; TelHome = emptyString; CredentOrgan = emptyString; CredentDate = emptyString; 
                Addr2 = emptyString; this.FIO = emptyFIO; this.Credent = ","; 
                this.AddrRF = ",,,,,,,,,"; _docUpPred = emptyString;
            }
            //--------------------------------------------------------------------
            private PrivatePersonInfo getPrivatePersonInfo() {
                // Returns null when the fetched record has an empty Id.
                PrivatePersonInfo _ppi = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(_subject.Id));

                if (_ppi.Id != System.Guid.Empty) { }
                else return null;
                return _ppi;
            }

            internal Warrant warrant;

            public bool isFIOEmpty() {
                // True for the ",," placeholder or an empty value.
                return FIO.Equals(emptyFIO) || string.IsNullOrEmpty(FIO);
            }
            public bool isINNEmpty() {
                return string.IsNullOrEmpty(this.INN12);
            }

            private void fillPPInfo(Warrant w) {
                if (null == w) return;
                WarrantSubject WSN = w.NAgent;
                // Replaces only FIO, and only when the warrant names an agent with a non-empty ID;
                // the other fields keep their values.
                if ((WSN != null) && (!Guid.Empty.Equals(WSN.ID))) {
                    FIO = string.Format("{0},{1},{2}", WSN.Surname, WSN.Name, WSN.Patronymic);
                }
            }
            private void fillPPInfo(PrivatePersonInfo p) {
                FIO = string.Format("{0},{1},{2}", p.LastName, p.FirstName, p.PatrName);
                TelWork = p.WorkPhone;
                TelHome = p.HomePhone;
                Addr2 = p.ForeignAddress.ToUpper();

                if(null != p.Certificate) {
                    // Credent reads "type,series number": certificate type 21, Series "45 01" and
                    // Number "123456" give "21,45 01 123456"; a type of 0 leaves the first part
                    // empty.
                    string passSeria = (p.Certificate.CertificateType != 0)
                                 ? p.Certificate.CertificateType.ToString() : "";
                    string passNumber =  string.IsNullOrEmpty(p.Certificate.Series) ? "" : p.Certificate.Series;
                    string passDate =  string.IsNullOrEmpty(p.Certificate.Number) ? "" : p.Certificate.Number;
                    Credent = string.Format("{0},{1}",passSeria,passNumber + " " + passDate).ToUpper();
                    CredentOrgan = p.Certificate.IssueOrg.ToUpper();
                    CredentDate = p.Certificate.IssueDate.ToString();
                }
                AddressInfo adi;
                if (p.HomeAddressId.HasValue) {
                    adi = DataPortal.Fetch<AddressInfo>(p.HomeAddressId);
                    // Ten comma-separated parts in a fixed order, so an empty part still keeps its
                    // comma.
                    if (null != adi) AddrRF = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}"
                        , adi.CountryId.ToString(), adi.ZipCode.ToString(), adi.RegionId.ToString(), adi.Area, adi.City, adi.Locality, adi.Street, adi.Building, adi.Block, adi.Apartment);
                }
            }

            private Warrant findWarrant(Guid principalSubjectID) {
                // Only private-person subjects are looked up; null means no active warrant was
                // found.
                if ((null == _subject) || !SubjectType.PrivatePerson.Equals(_subject.Type)) return null; 

                Guid? warrantID = WcfWarrantQueries.GetActiveWarrant_Solo(principalSubjectID, _subject.Id);
                if (warrantID == null) return null;

                Warrant curWarrant = null;

                curWarrant = RecordBase<Warrant, Guid>.LoadRecord(warrantID.Value);

                return curWarrant;
            }
            //------------------------------------------------------------------
            public bool isPhisycalPerson() {
                // True only when a warrant is loaded and its agent type is NAgent.
                return (null != warrant) && WarrantAgentType.NAgent.Equals(warrant.AgentType);
            }
            public bool isEmployeeOf(Guid employerSubjectID) {
                // The result depends only on the loaded warrant being of the NativeWorker type.
                return (null != warrant) && WarrantAgentType.NativeWorker.Equals(warrant.AgentType);
            }
            #endregion
            //------------------------------------------------------------------
            // orgSubjectId    -    initial subject ИП - 
            // principalOrgSubjectId    -    Учреждение как учредитель предприятия
            private Guid? orgSubjectID = null;
            private Guid? principalOrgSubjectID = null;
            // конструктор
            public human(Guid humanSubjectId, Guid? orgSubjectId = default(Guid?), Guid? principalOrgSubjectId = default(Guid?)) {
                // Reset first so that every field, even for an empty id, holds a placeholder and
                // not null.
                clear();
                orgSubjectID = orgSubjectId;
                principalOrgSubjectID = principalOrgSubjectId;
                // end of initialization 
                if (Guid.Empty != humanSubjectId) _subject = new SubjectInfo() { Id = humanSubjectId };
                if ((null != _subject) && (Guid.Empty != _subject.Id)) {
                    // Personal data is loaded only for a private-person subject with an empty KPP.
                    if ((Domain.Enums.SubjectType.PrivatePerson == _subject.Type) && Stuff.IsNullOrEmpty(_subject.Kpp)) {
                        PrivatePersonInfo _ppi = getPrivatePersonInfo();
                        if ((null != _ppi) && (Guid.Empty != _ppi.Id)) fillPPInfo(_ppi);
                    }
                    // Warrant lookup needs an organisation id; Boss is built without one.
                    if(orgSubjectId.HasValue) {
                        if (Domain.Enums.SubjectType.PrivatePerson.Equals(_subject.Type) ||
                            Domain.Enums.SubjectType.PrivatePerson.Equals(_subject.Type)) {
                            warrant = loadWarrant();
                            if (null != warrant) {
                                fillPPInfo(warrant);
                                // The warrant caption, upper-cased, becomes the envoy's document
                                // reference.
                                _docUpPred = warrant.Caption.ToUpper();
                            }
                        }
                    }
                    // Stays true when the id was Guid.Empty, which internalInitHeaderValues uses
                    // to detect a missing envoy.
                    isEmpty = false;
                }
            }

            internal Warrant loadWarrant() {
                Warrant rResult = null;
                Guid? warrantID;
                warrantID = null;
                // The organisation is tried first; the principal organisation is tried only when
                // that finds no active warrant.
                if(orgSubjectID.HasValue) warrantID = WcfWarrantQueries.GetActiveWarrant_Solo(orgSubjectID.Value, _subject.Id);
                if((null == warrantID) && principalOrgSubjectID.HasValue) warrantID = WcfWarrantQueries.GetActiveWarrant_Solo(principalOrgSubjectID.Value, _subject.Id);

                if(null != warrantID) rResult = RecordBase<Warrant,Guid>.LoadRecord(warrantID.Value);
                return rResult;
            }

            public bool isEmpty { get; set; }

            /// <summary>
            /// Upper-casing happens on read, so the stored value keeps its original case.
            /// </summary>
            public string FIO { get { return fFIO.ToUpper(); } set { fFIO = value; } }
            public string INN12 { get {
                string rINN = string.Empty;
                if(null != _subject) {
                    rINN = this._subject.Inn.ToUpper();
                    // A private person without an INN on the subject takes the INN of the
                    // warrant's agent; with no subject the result is empty.
                    if(string.IsNullOrEmpty(rINN) && (SubjectType.PrivatePerson.Equals(_subject.Type)) && (warrant != null)) {
                        rINN = this.warrant.NAgent.Inn;
                    }
                }
                return rINN;
            } }
            public string EnvoyINN { get {
                if (null == _subject) return string.Empty;
                // Unlike INN12, this has no warrant fallback.
                return _subject.Inn.ToUpper();
            } }
            public string KPP { get {
                if (null == _subject) return string.Empty;
                return _subject.Kpp.ToUpper();
            } }
            public string TelWork { get { return fTelWork.ToUpper(); } set { fTelWork = value; } }
            public string TelHome { get { return fTelHome.ToUpper(); } set { fTelHome = value; } }
            public string Credent { get { return fCredent.ToUpper(); } set { fCredent = value; } }
            public string CredentOrgan { get { return fCredentOrgan.ToUpper(); } set { fCredentOrgan = value; } }
            public string CredentDate { get { return fCredentDate.ToUpper(); } set { fCredentDate = value; } }
            public string AddrRF { get { return fAddrRF.ToUpper(); } set { fAddrRF = value; } }
            public string Addr2 { get { return fAddr2.ToUpper(); } set { fAddr2 = value; } }

            private string fFIO;
            private string fTelWork;
            private string fTelHome;
            private string fCredent;
            private string fCredentOrgan;
            private string fCredentDate;
            private string fAddrRF;
            private string fAddr2;

            /// <summary>
            /// Static placeholders shared by all instances; isFIOEmpty compares against emptyFIO.
            /// </summary>
            internal static string emptyFIO = ",,";
            internal static string emptyString = "";
        }
    }
}
