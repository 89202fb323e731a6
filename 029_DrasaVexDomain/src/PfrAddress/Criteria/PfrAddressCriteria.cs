/*
 * Bundles a DocumentId and a BaseName into a serializable CSLA criteria object. Both values are
 * set only through the constructor and exposed read-only.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Core;

namespace DrasaVex.Domain.PfrAddress.Criteria
{
    [Serializable]
    public class PfrAddressCriteria : CriteriaBase<PfrAddressCriteria>
    {
        public static readonly PropertyInfo<String> BaseNameProperty = RegisterProperty<string>(c => c.BaseName);
        public String BaseName { get { return ReadProperty(BaseNameProperty); } }


        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId { get { return ReadProperty(DocumentIdProperty); } }


        /// <summary>
        /// The constructor takes the document Id first, the reverse of the order in which the
        /// properties are declared.
        /// </summary>
        public PfrAddressCriteria(Guid documentId, string baseName)
        {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(DocumentIdProperty, documentId);
        }
    }
}
