/*
 * Criteria for loading the sub-documents of one document: the document Guid and the database name,
 * optionally narrowed to a list of Int64 sub-document ids. All values are set in the constructor
 * and are read-only afterwards.
 */
using System;
using System.Collections.Generic;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Rules;
using System.Security.Permissions;
using System.ComponentModel.DataAnnotations;

namespace DrasaVex.Domain.Pfr.PfrSubdoc.Criteria
{
    [Serializable()]
    public class DocPfrSubdocCriteria : CriteriaBase<DocPfrSubdocCriteria>
    {
        #region Декларация свойств и методов

        public static readonly PropertyInfo<string> BaseNameProperty = RegisterProperty<string>(c => c.BaseName);
        public string BaseName
        {
            get { return ReadProperty(BaseNameProperty); }
        }


        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
        }


        /// <summary>
        /// Holds null when the constructor got no list, so consumers must tell null (no list given)
        /// apart from an empty list.
        /// </summary>
        public static readonly PropertyInfo<List<Int64>> ListSubdocumentIdProperty = RegisterProperty<List<Int64>>(c => c.ListSubdocumentId);
        public List<Int64> ListSubdocumentId
        {
            get { return ReadProperty(ListSubdocumentIdProperty); }
        }


        #endregion

        /// <summary>
        /// Arguments go Guid first, then name, the reverse of PfrCellCriteria's name-then-Guid
        /// order; passing them positionally in the wrong order fails to compile only because the
        /// types differ.
        /// </summary>
        public DocPfrSubdocCriteria(Guid documentId, string baseName, List<Int64> listSubdocumentId = null)
        {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(ListSubdocumentIdProperty, listSubdocumentId);
        }
    }
}
