/*
 * Fills the warrant Word template. getTranspon maps each template field expression to its text,
 * drawing dates, origin-party fields, agent details and the permission list from the Warrant
 * loader held by the Word base. Agent fields are filled only for an agent carrying PersonType 7,
 * which Warrant.PAgent assigns on load; otherwise they are empty strings. Result files go to the
 * temp folder under a name built from the warrant series and number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Core.C_Loader;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.Warrant.Info;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Export.Word
{
    public class WordWarrant : Word
    {
        public WordWarrant(Guid warrantID, string dotx)
            : base(warrantID, dotx)
        {}

        /// <summary>
        /// Example: series AB, number 123 and suffix "2" give the fixed prefix followed by AB123_2
        /// and then resultExt, inside Path.GetTempPath(). A null or empty suffix drops the
        /// underscore part.
        /// </summary>
        protected override string createResultFileName(string suffix)
        {
            string name = Path.Combine(Path.GetTempPath(), string.Format("Доверенность_{0}{1}{2}{3}",
                 warrant.W.WarrantSeries,
                 warrant.W.WarrantyNumber,
                 string.IsNullOrEmpty(suffix) ? string.Empty : "_" + suffix, 
                 resultExt));
            return name;
        }

        private WarrantSubjectEdit _WarrantRepresent;
        private WarrantEdit _W;
        private WarrantSubjectEdit _Agent;

        /// <summary>
        /// Every value is computed when the dictionary is built, so the warrant and party fetches
        /// happen here. Keys must stay unique, because a repeated key in the collection initializer
        /// makes Add throw ArgumentException.
        /// </summary>
        protected override Dictionary<string, string> getTranspon()
        {
            return new Dictionary<string, string>
            {
                //Доверенность общая для юридических и физических лиц
                {"OBJ(;WarrantNumber)", warrantNum()},
                {"UCase(DPRO(OBJ(;DateBeg));1)", YearToStr.dateToStr(warrant.W.BeginDate)},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;FullName);)", originFullName()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Ogrn);)", originOgrn()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Inn);)", originInn()},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;Kpp);)", originKpp()},
                {"IF(OBJ(Origin;PersonType);=;2;ADR(Origin.Address);)", originAddress()},
                {"Sclon(IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;LeaderPost););;м;р)", sclon(originLeaderPost(), "р")},
                {"Sclon(IF(OBJ(Origin;PersonType);=;2;FIO(Origin;Leader););;;р)", sclon(originLeaderFIO(), "р")},
                {"Sclon(FIO(NAgent);;;д)", sclon(nagentFIO(), "д")},
                {"OBJ(NAgent;Inn)", nagentInn()},
                {"OBJ(NAgent.Citizenship;FullName)", nagentCitizenship()},
                {"OBJ(NAgent;BirthDate)", nagentBirthDate()},
                {"ADR(NAgent.Address)", nagentAddress()},
                {"OBJ(NAgent.Passport.IdentityType;TheName)", nagentCertTypeName()},
                {"UDL(NAgent.Passport)", nagentPassport()},
                {"PermissionList", permissionList()},
                {"UCase(DPRO(OBJ(;DateEnd));1)", YearToStr.dateToStr(warrant.W.EndDate)},
                {"IF(OBJ(Origin;PersonType);=;2;OBJ(Origin;LeaderPost);)", originLeaderPost()},
                {"IF(OBJ(Origin;PersonType);=;2;FIO(Origin;Leader);)", originLeaderFIO()},
            };
        }

        /// <summary>
        /// Reorders the arguments for _Lib2.Sclon, which receives the text, a single-space
        /// argument, the gender and then pdg. Callers pass "р" or "д" as pdg, and the gender
        /// defaults to "м".
        /// </summary>
        private String sclon(String str, String pdg, String gndr = "м")
        {
            return _Lib2.Sclon(str, " ", gndr, pdg);
        }

        /// <summary>
        /// Each nagent* helper returns the agent's value only when PAgent exists and carries
        /// PersonType 7; in every other case it returns an empty string, which blanks the template
        /// field.
        /// </summary>
        private String nagentFIO()
        {
            return (null != warrant.PAgent && 7 == warrant.PAgent.PersonType) ? wsubjFIO(warrant.PAgent) : string.Empty;
        }

        private String nagentCitizenship()
        {
            return (null != warrant.PAgent && 7 == warrant.PAgent.PersonType) ? wsubjCitizenship(warrant.PAgent) : string.Empty;
        }

        private String nagentInn()
        {
            return (null != warrant.PAgent && 7 == warrant.PAgent.PersonType) ? wsubjInn(warrant.PAgent) : string.Empty;
        }

        private String nagentBirthDate()
        {
            return (null != warrant.PAgent && 7 == warrant.PAgent.PersonType) ? wsubjBirthDate(warrant.PAgent) : string.Empty;
        }

        private String nagentAddress()
        {
            return (null != warrant.PAgent && 7 == warrant.PAgent.PersonType) ? wsubjAddress(warrant.PAgent) : string.Empty;
        }

        private String nagentPassport()
        {
            return (null == warrant.PAgent || 7 != warrant.PAgent.PersonType) ? string.Empty : wsubjPassport(warrant.PAgent);
        }

        private string nagentCertTypeName()
        {
            return (null == warrant.PAgent || 7 != warrant.PAgent.PersonType) ? string.Empty : wsubjCertTypeName(warrant.PAgent);
        }

        /// <summary>
        /// Appends "name; " for each permission and then cuts the final two characters. Names A and
        /// B build "A; B; " (6 chars) and return "A; B", while an empty list returns an empty
        /// string.
        /// </summary>
        private string permissionList()
        {
            string str = string.Empty;
            lstPermissions.ForEach(p =>
            {
                str += string.Format("{0}; ", p.Name);
            });
            return (str.Length > 2) ? str.Substring(0, str.Length - 2) : str;
        }
    }
}
