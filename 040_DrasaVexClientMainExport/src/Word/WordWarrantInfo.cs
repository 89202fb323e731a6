/*
 * Fills the information-message Word template for a warrant. getTranspon maps each template field
 * expression to text covering the origin party, the legal and private principal, agent and
 * witness, one mark per permission code, and a set of Powers fields. Party values come from the
 * Warrant loader held by the Word base and are formatted through its wsubj* helpers, so building
 * the table triggers the lazy fetches in Warrant. Private-origin fields are filled only when the
 * origin subject's type is PrivatePerson. Result files go to the temp folder, named from the
 * warrant series and number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Word
{
    public class WordWarrantInfo : Word
    {
        public WordWarrantInfo(Guid warrantID, string dotx)
            : base(warrantID, dotx)
        {}

        /// <summary>
        /// Uses the same naming scheme as WordWarrant with a different fixed prefix: series, then
        /// number, then "_" plus the suffix when one is given, then resultExt.
        /// </summary>
        protected override string createResultFileName(string suffix)
        {
            string name = Path.Combine(Path.GetTempPath(), string.Format("Информационное_сообщение_{0}{1}{2}{3}",
                warrant.W.WarrantSeries,
                warrant.W.WarrantyNumber, 
                string.IsNullOrEmpty(suffix) ? string.Empty : "_" + suffix,
                resultExt));
            return name;
        }

        /// <summary>
        /// All entries are evaluated eagerly when the dictionary is created, and a repeated key
        /// would make construction throw ArgumentException. The legal-origin block reuses helpers
        /// shared with WordWarrant, the fiz* block covers a private-person origin, and the
        /// principal, agent and witness blocks follow after it.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> getTranspon()
        {
            return new Dictionary<string, string>()
            {
                {"AccStream(TaxOffice;Code)", taxOfficeCode()},
                {"OBJ(;DateBeg)", dateToStr(warrant.W.BeginDate)},
                {"OBJ(;DateEnd)", dateToStr(warrant.W.EndDate)},
                {"OBJ(;WarrantNumber)", warrantNum()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;FullName);)", originFullName()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Inn);)", originInn()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Kpp);)", originKpp()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Ogrn);)", originOgrn()},
                {"IF(OBJ(Origin;PersonType);=;2;ADR(Origin.Address);)", originAddress()},
                {"IF(OBJ(Origin;PersonType);=;2;FIO(Origin;Leader);)", originLeaderFIO()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;LeaderInn);)", originLeaderINN()},

                {"IF(OBJ(Origin;PersonType);=;2;;FIO(Origin))", fizFIO()},
                {"IF(OBJ(Origin;PersonType);=;2;;OBJ(Origin;Inn))", fizINN()},
                {"IF(OBJ(Origin;PersonType);=;2;;OBJ(Origin;Ogrn))", fizOgrnIP()},
                {"IF(OBJ(Origin;PersonType);=;2;;ADR(Origin.Address))", fizAddress()},
                {"IF(OBJ(Origin;PersonType);=;2;;OBJ(Origin.Citizenship;Code))", fizCiizenshipCode()},
                {"IF(OBJ(Origin;PersonType);=;2;;OBJ(Origin;BirthDate))", fizBirthDate()},
                {"IF(OBJ(Origin;PersonType);=;2;;OBJ(Origin.Passport.IdentityType;Code))", fizPassportIdentityTypeCode()},
                {"IF(OBJ(Origin;PersonType);=;2;;UDL(Origin.Passport))", fizPassport()},

                {"SUM(OBJ(;PrincipalType);1)", principalType()},
                {"OBJ(LPrincipal;FullName)", lprincipalFullName()},
                {"OBJ(LPrincipal;Inn)", lprincipalInn()},
                {"OBJ(LPrincipal;Kpp)", lprincipalKpp()},
                {"OBJ(LPrincipal;Ogrn)", lprincipalOgrn()},
                {"ADR(LPrincipal.Address)", lprincipalAddress()},
                {"FIO(LPrincipal;Leader)", lprincipalLeaderFIO()},
                {"FIO(NPrincipal)", nprincipalFIO()},
                {"OBJ(NPrincipal;Inn)", nprincipalINN()},
                {"OBJ(NPrincipal;Ogrn)", nprincipalOGRN()},
                {"ADR(NPrincipal.Address)", nprincipalAddress()},
                {"OBJ(NPrincipal.Citizenship;Code)", nprincipalCitizenshipCode()},
                {"OBJ(NPrincipal;BirthDate)", nprincipalBirthDate()},
                {"OBJ(NPrincipal.Passport.IdentityType;Code)", nprincipalPassportCode()},
                {"UDL(NPrincipal.Passport)", nprincipalPassport()},

                {"OBJ(LAgent;FullName)", lagentFullName()},
                {"OBJ(LAgent;Inn)", lagentINN()},
                {"OBJ(LAgent;Kpp)", lagentKpp()},
                {"OBJ(LAgent;Ogrn)", lagentOgrn()},
                {"ADR(LAgent.Address)", lagentAddress()},
                {"FIO(LAgent;Leader)", lagentLeaderFIO()},
                {"FIO(NAgent)", nagentFIO()},
                {"OBJ(NAgent;Inn)", nagentInn()},
                {"OBJ(NAgent;Ogrn)", nagentOgrn()},
                {"ADR(NAgent.Address)", nagentAddress()},
                {"OBJ(NAgent.Citizenship;Code)", nagentCitizenshipCode()},
                {"OBJ(NAgent;BirthDate)", nagentBirthDate()},
                {"OBJ(NAgent.Passport.IdentityType;Code)", nagentPassportIdentityTypeCode()},
                {"UDL(NAgent.Passport)", nagentPassport()},

                {"OBJ(LWitness;FullName)", lwitnessFullName()},
                {"OBJ(LWitness;Inn)", lwitnessInn()},
                {"OBJ(LWitness;Kpp)", lwitnessKpp()},
                {"OBJ(LWitness;Ogrn)", lwitnessOgrn()},
                {"ADR(LWitness.Address)", lwitnessAddress()},
                {"FIO(LWitness;Leader)", lwitnessLeaderFIO()},
                {"OBJ(NWitness;Inn)", nwitnessInn()},
                {"ADR(NWitness.Address)", nwitnessAddress()},
                {"OBJ(NWitness.Citizenship;Code)", nwitnessCitizenshipCode()},
                {"OBJ(NWitness;BirthDate)", nwitnessBirthDate()},
                {"OBJ(NWitness.Passport.IdentityType;Code)", nwitnessPassportIdentityTypeCode()},
                {"UDL(NWitness.Passport)", nwitnessPassport()},

                {"CHK(Powers(*).Permissions;Code;01;V;-)", SignPermission("01")},
                {"CHK(Powers(*).Permissions;Code;02;V;-)", SignPermission("02")},
                {"CHK(Powers(*).Permissions;Code;03;V;-)", SignPermission("03")},
                {"CHK(Powers(*).Permissions;Code;04;V;-)", SignPermission("04")},
                {"CHK(Powers(*).Permissions;Code;05;V;-)", SignPermission("05")},
                {"CHK(Powers(*).Permissions;Code;06;V;-)", SignPermission("06")},
                {"CHK(Powers(*).Permissions;Code;07;V;-)", SignPermission("07")},
                {"CHK(Powers(*).Permissions;Code;08;V;-)", SignPermission("08")},
                {"CHK(Powers(*).Permissions;Code;09;V;-)", SignPermission("09")},
                {"CHK(Powers(*).Permissions;Code;10;V;-)", SignPermission("10")},
                {"CHK(Powers(*).Permissions;Code;11;V;-)", SignPermission("11")},
                {"CHK(Powers(*).Permissions;Code;12;V;-)", SignPermission("12")},
                {"CHK(Powers(*).Permissions;Code;13;V;-)", SignPermission("13")},
                {"CHK(Powers(*).Permissions;Code;14;V;-)", SignPermission("14")},
                {"CHK(Powers(*).Permissions;Code;15;V;-)", SignPermission("15")},
                {"CHK(Powers(*).Permissions;Code;16;V;-)", SignPermission("16")},
                {"CHK(Powers(*).Permissions;Code;17;V;-)", SignPermission("17")},
                {"CHK(Powers(*).Permissions;Code;18;V;-)", SignPermission("18")},
                {"CHK(Powers(*).Permissions;Code;19;V;-)", SignPermission("19")},
                {"CHK(Powers(*).Permissions;Code;20;V;-)", SignPermission("20")},
                {"CHK(Powers(*).Permissions;Code;21;V;-)", SignPermission("21")},
                {"CHK(Powers(*).Permissions;Code;22;V;-)", SignPermission("22")},
                {"CHK(Powers(*).Permissions;Code;99;V;-)", SignPermission("99")},

                {"OBJ(Powers(*);Inn)", powersInn()},
                {"OBJ(Powers(*);Kpp)", powersKpp()},
                {"OBJ(Powers(*);Okato)", powersOkato()},
                {"Powers(1)", Powers(1)},
                {"Powers(2)", Powers(2)},
                {"Powers(3)", Powers(3)},
                {"Powers(4)", Powers(4)},
            };
        }

        protected string taxOfficeCode()
        {
            return string.Empty;
        }

        protected string powersInn()
        {
            return string.Empty;
        }

        protected string powersKpp()
        {
            return string.Empty;
        }

        protected string powersOkato()
        {
            return string.Empty;
        }

        protected string Powers(int code)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the literal "Да" when any loaded permission has exactly this Code, otherwise an
        /// empty string. Codes are compared as strings, so "1" would not match "01"; getTranspon
        /// asks for codes 01 to 22 and 99.
        /// </summary>
        protected string SignPermission(string code)
        {
            return (null != lstPermissions.FirstOrDefault(p => code == p.Code)) ? "Да" : string.Empty;
        }

        /// <summary>
        /// The lagent* helpers pass warrant.LAgent straight to the wsubj* formatters. LAgent is
        /// null when the warrant has no LagentSubjectId, and no PersonType test is made here,
        /// unlike the agent helpers in WordWarrant.
        /// </summary>
        protected string lagentFullName()
        {
            return wsubjFullName(warrant.LAgent);
        }

        protected string lagentINN()
        {
            return wsubjInn(warrant.LAgent);
        }

        protected string lagentKpp()
        {
            return wsubjKpp(warrant.LAgent);
        }

        protected string lagentOgrn()
        {
            return wsubjOgrn(warrant.LAgent);
        }

        protected string lagentAddress()
        {
            return wsubjAddress(warrant.LAgent);
        }

        protected string lagentLeaderFIO()
        {
            return wsubjLeaderFIO(warrant.LAgent);
        }

        /// <summary>
        /// Agent values come from warrant.PAgent, which is fetched only when NagentSubjectId is
        /// set; otherwise it is passed on to the formatter as null.
        /// </summary>
        protected string nagentFIO()
        {
            return wsubjFIO(warrant.PAgent);
        }

        protected string nagentInn()
        {
            return wsubjInn(warrant.PAgent);
        }

        protected string nagentOgrn()
        {
            return wsubjOgrn(warrant.PAgent);
        }

        protected string nagentAddress()
        {
            return wsubjAddress(warrant.PAgent);
        }

        protected string nagentCitizenshipCode()
        {
            return wsubjCitizenshipCode(warrant.PAgent);
        }

        protected string nagentBirthDate()
        {
            return wsubjBirthDate(warrant.PAgent);
        }

        protected string nagentPassportIdentityTypeCode()
        {
            return wsubjPassportIdentityTypeCode(warrant.PAgent);
        }

        protected string nagentPassport()
        {
            return wsubjPassport(warrant.PAgent);
        }

        /// <summary>
        /// Witness helpers read LWitness and NWitness, each fetched by its id on first read and
        /// null when the id is absent.
        /// </summary>
        protected string lwitnessFullName()
        {
            return wsubjFullName(warrant.LWitness);
        }

        protected string lwitnessInn()
        {
            return wsubjInn(warrant.LWitness);
        }

        protected string lwitnessKpp()
        {
            return wsubjKpp(warrant.LWitness);
        }

        protected string lwitnessOgrn()
        {
            return wsubjOgrn(warrant.LWitness);
        }

        protected string lwitnessAddress()
        {
            return wsubjAddress(warrant.LWitness);
        }

        protected string lwitnessLeaderFIO()
        {
            return wsubjLeaderFIO(warrant.LWitness);
        }

        /// <summary>
        /// The private witness has no name entry in the table; only its Inn, address, citizenship
        /// code, birth date and identity-document fields are filled.
        /// </summary>
        protected string nwitnessInn()
        {
            return wsubjInn(warrant.NWitness);
        }

        protected string nwitnessAddress()
        {
            return wsubjAddress(warrant.NWitness);
        }

        protected string nwitnessCitizenshipCode()
        {
            return wsubjCitizenshipCode(warrant.NWitness);
        }

        protected string nwitnessBirthDate()
        {
            return wsubjBirthDate(warrant.NWitness);
        }

        protected string nwitnessPassportIdentityTypeCode()
        {
            return wsubjPassportIdentityTypeCode(warrant.NWitness);
        }

        protected string nwitnessPassport()
        {
            return wsubjPassport(warrant.NWitness);
        }

        /// <summary>
        /// The nprincipal* helpers read PrincipalPrivate and the lprincipal* helpers read
        /// PrincipalLegal. Both are null when the warrant stores no matching id, and the name here
        /// is produced by wsubjFullName.
        /// </summary>
        protected string nprincipalFIO()
        {
            return wsubjFullName(warrant.PrincipalPrivate);
        }

        protected string nprincipalINN()
        {
            return wsubjInn(warrant.PrincipalPrivate);
        }

        protected string nprincipalOGRN()
        {
            return wsubjOgrn(warrant.PrincipalPrivate);
        }

        protected string nprincipalAddress()
        {
            return wsubjAddress(warrant.PrincipalPrivate);
        }

        /// <summary>
        /// Citizenship is emitted as a code through wsubjCitizenshipCode, whereas WordWarrant
        /// prints it through wsubjCitizenship.
        /// </summary>
        protected string nprincipalCitizenshipCode()
        {
            return wsubjCitizenshipCode(warrant.PrincipalPrivate);
        }

        protected string nprincipalBirthDate()
        {
            return wsubjBirthDate(warrant.PrincipalPrivate);
        }

        protected string nprincipalPassportCode()
        {
            return wsubjPassportIdentityTypeCode(warrant.PrincipalPrivate);
        }

        protected string nprincipalPassport()
        {
            return wsubjPassport(warrant.PrincipalPrivate);
        }

        protected string lprincipalFullName()
        {
            return wsubjFullName(warrant.PrincipalLegal);
        }

        protected string lprincipalInn()
        {
            return wsubjInn(warrant.PrincipalLegal);
        }

        protected string lprincipalKpp()
        {
            return wsubjKpp(warrant.PrincipalLegal);
        }

        protected string lprincipalOgrn()
        {
            return wsubjOgrn(warrant.PrincipalLegal);
        }

        protected string lprincipalAddress()
        {
            return wsubjAddress(warrant.PrincipalLegal);
        }

        protected string lprincipalLeaderFIO()
        {
            return wsubjLeaderFIO(warrant.PrincipalLegal);
        }

        /// <summary>
        /// Collapses PrincipalType into the template's code: 1 or 2 give "2", 3 or 4 give "3", and
        /// any other value gives "1". An empty string comes back only when W is null. Example:
        /// PrincipalType 4 fails the first three tests, matches the fourth and gives "3".
        /// </summary>
        protected string principalType()
        {
            return (null != warrant.W) ? (1 == warrant.W.PrincipalType) ? "2" : ((2 == warrant.W.PrincipalType) ? "2" :
                    ((3 == warrant.W.PrincipalType) ? "3" : ((4 == warrant.W.PrincipalType) ? "3" : "1"))) : string.Empty;
        }

        /// <summary>
        /// The fiz* helpers fill the private-origin fields only when the origin subject's Type is
        /// SubjectType.PrivatePerson, reading PrivateRepresent. That is either the explicit
        /// representative or one built from the origin's private-person record; for any other
        /// origin type these helpers return an empty string.
        /// </summary>
        protected string fizFIO()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? warrant.PrivateRepresent.FullName : string.Empty;
        }

        protected string fizINN()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? warrant.PrivateRepresent.Inn : string.Empty;
        }

        protected string fizOgrnIP()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? warrant.PrivateRepresent.Ogrn : string.Empty;
        }

        protected string fizAddress()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? wsubjAddress(warrant.PrivateRepresent) : string.Empty;
        }

        protected string fizCiizenshipCode()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? wsubjCitizenshipCode(warrant.PrivateRepresent) : string.Empty;
        }

        protected string fizBirthDate()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? wsubjBirthDate(warrant.PrivateRepresent) : string.Empty;
        }

        protected string fizPassportIdentityTypeCode()
        {
            return wsubjPassportIdentityTypeCode(warrant.PrivateRepresent);
        }

        protected string fizPassport()
        {
            return (SubjectType.PrivatePerson == warrant.OriginSubjectInfo.Type) ? wsubjPassport(warrant.PrivateRepresent) : string.Empty;
        }
    }
}
