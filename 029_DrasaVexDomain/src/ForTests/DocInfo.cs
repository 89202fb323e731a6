/*
 * Read-only CSLA object holding three values: a Guid Id, a form name and a document number. Each
 * value sits in CSLA's field manager under its registered PropertyInfo, and the class offers
 * getters only, so callers can read these values but never change them.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ForTests
{
    public class DocInfo : ReadOnlyBase<DocInfo>
    {
        #region Propertis

        public static readonly PropertyInfo<System.Guid> propId = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(propId); }
        }

        public static readonly PropertyInfo<string> propFormName = RegisterProperty<string>(c => c.formName);
        public string formName
        {
            get { return GetProperty(propFormName); }
        }

        public static readonly PropertyInfo<int> propDocNum = RegisterProperty<int>(c => c.docNum);
        public int docNum
        {
            get { return GetProperty(propDocNum); }
        }

        #endregion
    }
}
