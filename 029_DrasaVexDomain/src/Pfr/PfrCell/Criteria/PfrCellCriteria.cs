/*
 * Holds the four values that identify a cell lookup: database name, document Guid, volume id and
 * sub-document id. They are set once in the constructor and exposed through getters only, so a
 * criteria object cannot change after it is built.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;

namespace DrasaVex.Domain.Pfr.PfrCell.Criteria
{
    [Serializable()]
    public class PfrCellCriteria : CriteriaBase<PfrCellCriteria>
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


        public static readonly PropertyInfo<int> VolumeIdProperty = RegisterProperty<int>(c => c.VolumeId);
        public int VolumeId
        {
            get { return ReadProperty(VolumeIdProperty); }
        }


        /// <summary>
        /// SubdocId is an int here but an Int64 in PfrCell and SelectPfrCellCommand, so a caller
        /// holding an Int64 id must narrow it to build this criteria.
        /// </summary>
        public static readonly PropertyInfo<int> SubdocIdProperty = RegisterProperty<int>(c => c.SubdocId);
        public int SubdocId
        {
            get { return ReadProperty(SubdocIdProperty); }
        }

        #endregion

        /// <summary>
        /// Arguments go in the order name, Guid, volume, sub-document.
        /// </summary>
        public PfrCellCriteria(string baseName, Guid documentId, int volumeId, int subdocId)
        {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(VolumeIdProperty, volumeId);
            LoadProperty(SubdocIdProperty, subdocId);
        }
    }
}
