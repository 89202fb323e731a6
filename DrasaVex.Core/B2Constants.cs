using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace DrasaVex.Core
{
    /// <summary>
    /// Document types the program treats specially (ids of the form catalogue, DrasaVex.Domain.Enums.B2DocForms),
    /// and the addresses of outside web pages, which the .config may set (appSettings key = member name).
    /// </summary>
    public static class B2Constants
    {
        public static readonly Guid NDSType = new Guid("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D");
        public static readonly Guid NDSBDType = new Guid("7CDC6BF2-A9C2-4637-8C79-6DFADD905618");

        /// <summary>Machine-readable warrants (MChD) of every kind.</summary>
        public static readonly HashSet<Guid> TrustB2B = Guids("E8663E4E-BFC0-41E1-86F3-33EA82A732FD", "B43A0B74-AFD6-4EB6-B019-EAA0AACEE133",
            "C2CF4A0E-1C41-4C4C-85D4-E4498074AD5E", "B2CE4782-BB90-4C61-8FC1-624245F6CD01", "5DFA4FB8-D586-4E71-B264-D711F11D5F3B",
            "1E4A412A-059B-475B-B32D-6BB0247963E7", "3496F17F-02A8-4339-A657-ED30C6F757FA", "B7B7521C-BB72-4AD2-98B2-932D352BE3BE",
            "F47019C2-1C62-41C6-8B2A-B9ED6889A615");

        /// <summary>EFS-1 (the social fund's single form) and its employment part, sent to the social fund.</summary>
        public static readonly HashSet<Guid> Efs1TypeId = Guids("5A424CA8-962E-436D-9494-CCBDE2193AE2", "D257B728-690A-4618-9A81-E624E1E61470");
        public static readonly HashSet<Guid> EfsTypes = Efs1TypeId;

        /// <summary>Documents that several users edit in turn (debug mode only): the VAT returns.</summary>
        public static readonly HashSet<Guid> DocsCollabTypes = Guids("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D", "7CDC6BF2-A9C2-4637-8C79-6DFADD905618");

        // Types and the office below are not in the form catalogue; the database scripts create them with these ids.
        /// <summary>Confirmation of the main activity (OKVED) to the social insurance fund, and to the social fund that replaced it.</summary>
        public static readonly Guid FssConfirmOkvedTypeId = new Guid("6C1B2E57-3F0A-4D8E-9B71-2A5E0C4F8D13");
        public static readonly Guid SfrConfirmOkvedTypeId = new Guid("9E4D7A21-58C3-4B6F-A0D2-7F1C3E6B5A94");
        /// <summary>The receiver of documents sent business-to-business rather than to a state agency.</summary>
        public static readonly Guid B2BStateAgencyOfficeId = new Guid("3A8F5C12-6D4E-4B97-8E21-C5B0F7A9D346");

        /// <summary>Order of the navigator's folders; a folder not listed comes after them.</summary>
        public static readonly Dictionary<string, int> NavDirOrderDict = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Version of the running program, written into exported files.</summary>
        public static readonly string FullProgVersion = (Assembly.GetEntryAssembly() ?? typeof(B2Constants).Assembly).GetName().Version.ToString();

        // Outside pages; $GD$ is the warrant's GUID, $IP$ and $IR$ the INN of the principal and of the representative.
        public static readonly string McdTrust = Url(nameof(McdTrust), "mchd/?guid=$GD$&principal=$IP$&representative=$IR$");
        public static readonly string McdTrustGuid = Url(nameof(McdTrustGuid), "mchd/?guid=$GD$");
        public static readonly string FnsTrustsB2B = Url(nameof(FnsTrustsB2B), "mchd/");
        /// <summary>Company card by INN: the INN is appended.</summary>
        public static readonly string KonturFocus = Url(nameof(KonturFocus), "focus/?query=");
        public static readonly string CreateIrsAccountLink = Url(nameof(CreateIrsAccountLink), "fatca/registration");
        public static readonly string B2WhatsNew = Url(nameof(B2WhatsNew), "news/");
        /// <summary>Register of bankruptcy notices, searched by the INN appended.</summary>
        public static readonly string BankruptSearch = Url(nameof(BankruptSearch), "bankrupt/?query=");

        public enum InspectorType { Fss }

        public static class Enums
        {
            public enum NameOfForms { InstantiatorTabbedForm }
        }

        private static HashSet<Guid> Guids(params string[] ids)
        {
            var set = new HashSet<Guid>();
            foreach (var id in ids) set.Add(new Guid(id));
            return set;
        }

        private static string Url(string key, string path)
        {
            string value = null;
            try { value = ConfigurationManager.AppSettings[key]; }
            catch (ConfigurationErrorsException) { }
            return string.IsNullOrEmpty(value) ? "http://localhost/" + path : value;
        }
    }
}
