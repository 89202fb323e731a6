using System;
using DrasaVex.Client.Interface.Verify;

namespace DrasaVex.Client.Interface.Pfr
{
    /// <summary>The pension-fund (PFR) forms engine, loaded by name by the layers below it.</summary>
    public interface IPfrEngine
    {
        bool IsPfrDocForm(int aFormNum);
        bool IsPfrDocForm(string aFormNum);
        /// <summary>Caption of the check results tab for the form; null when the form has no PFR checks.</summary>
        string GetPfrErrorsTabName(string aFormNum);
        /// <param name="aProgressBlock">an IProgressBlock or null.</param>
        void CheckDocument(Guid aDocID, IB2VerifyProcessResult aResult, object aProgressBlock);
        void CheckDocument(Guid aDocID, Guid aReportID, IB2VerifyProcessResult aResult, object aProgressBlock);
    }

    /// <summary>Values an implementer keeps with one open document editor.</summary>
    public interface IPropertyStorage
    {
        object this[string aName] { get; set; }
        void Clear();
    }

    /// <summary>The PFR side of a document editor form: its pages, controls, menus and check errors.</summary>
    public interface IPfrEditorSide
    {
        IPropertyStorage CustomData { get; }
        /// <param name="aFormDocument">the editor form (IFormDocument2).</param>
        void Init(Guid aDocID, Guid aMemoryReportID, object aFormDocument);
        void OnFormOpen();
        void OnFormActivated();
        void OnFormDeactivated();
        bool CloseQuery();
        void OnFormClosing();
        void OnRecreateDocument(Guid aDocID, Guid aMemoryReportID);
        /// <param name="aPfrControl">an IPfrControl of the page.</param>
        void RegisterControl(string aCode, string aPageCode, object aPfrControl);
        /// <param name="aDxPage">the page's tab document (a DevExpress BaseDocument).</param>
        void RegisterPage(string aCode, object aDxPage);
        void CommitEditing();
        bool CanRecalc();
        bool DoRecalc(out string rErrorMessage);
        void SetVerifyResult(IB2VerifyProcessResult aResult);
        void SelectSubDoc(long aSubDocID);
    }
}
