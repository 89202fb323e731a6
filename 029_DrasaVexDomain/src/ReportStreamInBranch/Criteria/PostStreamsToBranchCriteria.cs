/*
 * Carries criteria values across the CSLA data portal: four identifiers fixed by the constructor,
 * plus four key-template strings, a main-organisation method and a flag that callers assign after
 * construction. Every value is stored with LoadProperty and read with ReadProperty, so setting or
 * reading these properties runs no business rules and no authorization checks. Nothing in the
 * class validates or combines the values; it only holds them for whatever operation receives the
 * criteria.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
namespace DrasaVex.Domain.ReportStreamInBranch.Criteria
{
    /// <summary>
    /// Serializable lets the data portal copy the criteria between client and server, so every
    /// stored type (Guid, string and the enum) has to remain serializable.
    /// </summary>
    [Serializable]
    public class PostStreamsToBranchCriteria : CriteriaBase<PostStreamsToBranchCriteria>
    {
        /// <summary>
        /// HeadTaxPayerId, HeadDocId, DocFormNum and ReportStreamId expose only getters, so callers
        /// cannot change them after the constructor has loaded them.
        /// </summary>
        public static readonly PropertyInfo<Guid> HeadTaxPayerIdProperty = RegisterProperty(c => c.HeadTaxPayerId);
        public Guid HeadTaxPayerId
        {
            get { return ReadProperty(HeadTaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<Guid> HeadDocIdProperty = RegisterProperty(c => c.HeadDocId);
        public Guid HeadDocId
        {
            get { return ReadProperty(HeadDocIdProperty); }
        }

        /// <summary>
        /// The four key-template strings are assigned by the caller after construction; until then
        /// they keep their registered default, so readers must handle the unset case.
        /// </summary>
        public static readonly PropertyInfo<string> ReportPartKeyTmplProperty = RegisterProperty(c => c.ReportPartKeyTmpl);
        public string ReportPartKeyTmpl
        {
            get { return ReadProperty(ReportPartKeyTmplProperty); }
            set { LoadProperty(ReportPartKeyTmplProperty, value); }
        }

        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty(c => c.DocFormNum);
        public string DocFormNum
        {
            get { return ReadProperty(DocFormNumProperty); }
        }

        public static readonly PropertyInfo<string> BranchKppKeyTmplProperty = RegisterProperty(c => c.BranchKppKeyTmpl);
        public string BranchKppKeyTmpl
        {
            get { return ReadProperty(BranchKppKeyTmplProperty); }
            set { LoadProperty(BranchKppKeyTmplProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchNameKeyTmplProperty = RegisterProperty(c => c.BranchNameKeyTmpl);
        public string BranchNameKeyTmpl
        {
            get { return ReadProperty(BranchNameKeyTmplProperty); }
            set { LoadProperty(BranchNameKeyTmplProperty, value); }
        }

        public static readonly PropertyInfo<string> ReceiverCodeKeyTmplProperty = RegisterProperty(c => c.ReceiverCodeKeyTmpl);
        public string ReceiverCodeKeyTmpl
        {
            get { return ReadProperty(ReceiverCodeKeyTmplProperty); }
            set { LoadProperty(ReceiverCodeKeyTmplProperty, value); }
        }

        public static readonly PropertyInfo<string> OktmoKeyTmplProperty = RegisterProperty(c => c.OktmoKeyTmpl);
        public string OktmoKeyTmpl
        {
            get { return ReadProperty(OktmoKeyTmplProperty); }
            set { LoadProperty(OktmoKeyTmplProperty, value); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        /// <summary>
        /// MainOrgMethod and CalcFlag are also optional and assigned after construction; an unset
        /// MainOrgMethod reads as the enum's default value.
        /// </summary>
        public static readonly PropertyInfo<ScatterMainOrgMethod> MainOrgMethodProperty = RegisterProperty(c => c.MainOrgMethod);
        public ScatterMainOrgMethod MainOrgMethod
        {
            get { return ReadProperty(MainOrgMethodProperty); }
            set { LoadProperty(MainOrgMethodProperty, value); }
        }

        public static readonly PropertyInfo<string> CalcFlagProperty = RegisterProperty(c => c.CalcFlag);
        public string CalcFlag
        {
            get { return ReadProperty(CalcFlagProperty); }
            set { LoadProperty(CalcFlagProperty, value); }
        }

        /// <summary>
        /// Loads the identifying values directly with LoadProperty, so an empty Guid or a null form
        /// number is accepted here without any validation.
        /// </summary>
        public PostStreamsToBranchCriteria(
            Guid headDocId,
            Guid headTaxPayerId,
            string docFormNum,
            Guid reportStreamId
            )
        {
            LoadProperty(HeadDocIdProperty, headDocId);
            LoadProperty(HeadTaxPayerIdProperty, headTaxPayerId);
            LoadProperty(DocFormNumProperty, docFormNum);
            LoadProperty(ReportStreamIdProperty, reportStreamId);
        }
    }
}
