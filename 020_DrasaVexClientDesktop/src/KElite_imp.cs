/*
 * Implements IKElite as a thin adapter, passing install checks and level lookups to static KELite
 * members and document removal to a newly created B2KELite.
 */
using System;

using DrasaVex.Domain.Enums;
using DrasaVex.Client.Desktop.Module.Interface;

namespace DrasaVex.Client.Desktop
{
    public class KElite_imp : IKElite
    {
        public bool Installed() { return KELite.installed; }
        public byte DocumentKonStatus_Level(DocumentKonStatus konStatus) { return KELite.DocumentKonStatus_Level(konStatus); }
        /// <summary>
        /// Creates a new B2KELite on every call and passes all five arguments, including the
        /// defaulted flags, through unchanged.
        /// </summary>
        public void Remove_DC(String docKonGuid, Guid? docId, DocumentKonStatus status, Boolean change_status = false, Boolean needWaitForm = true) { (new B2KELite()).Remove_DC(docKonGuid, docId, status, change_status, needWaitForm); }
    }
}
