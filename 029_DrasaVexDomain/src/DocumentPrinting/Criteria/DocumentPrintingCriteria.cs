/*
 * Carries the keys that a print request needs as a serializable CSLA criteria object for fetching
 * print data. These are the document, registrar, taxpayer and stream ids, plus a flag for loading
 * street-directory cells and an optional XML fragment. All values are set once in the constructor
 * through LoadProperty. They are exposed as getter-only properties read with ReadProperty, so they
 * cannot change after construction.
 */
using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocumentPrinting.Criteria
{
    /// <summary>
    /// Критерий получения информации для печати документа
    /// </summary>
    [Serializable]
    public class DocumentPrintingCriteria : CriteriaBase<DocumentPrintingCriteria>
    {
        /// <summary>
        /// ID документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        /// <summary>
        /// ID регистратора
        /// </summary>
        public static readonly PropertyInfo<Guid> StateAgencyIdProperty = RegisterProperty<Guid>(c => c.StateAgencyId);
        public Guid StateAgencyId
        {
            get { return ReadProperty(StateAgencyIdProperty); }
        }

        /// <summary>
        /// ID НП
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        /// <summary>
        /// ID потока
        /// </summary>
        public static readonly PropertyInfo<Guid> StreamIdProperty = RegisterProperty<Guid>(c => c.StreamId);
        public Guid StreamId
        {
            get { return ReadProperty(StreamIdProperty); }
        }

        /// <summary>
        /// Загружать ячейки справочника улиц Барнаула
        /// </summary>
        public static readonly PropertyInfo<bool> LoadCellsProperty = RegisterProperty<bool>(c => c.LoadCells);
        public bool LoadCells
        {
            get { return ReadProperty(LoadCellsProperty); }
        }

        /// <summary>
        /// Часть xml файла
        /// </summary>
        public static readonly PropertyInfo<string> DynamicPartProperty = RegisterProperty<string>(c => c.DynamicPart);
        public string DynamicPart
        {
            get { return ReadProperty(DynamicPartProperty); }
        }

        // Для статики
        public DocumentPrintingCriteria(Guid docId, Guid taxId, Guid stagId, Guid streamId, bool loadCells, string dynamicPart = null)
        {
            // The parameters come in the order docId, taxId, stagId, streamId, which differs from
            // the property order. The second argument goes to TaxPayerId and the third to
            // StateAgencyId. Callers that swap them get no compile error, since both are Guid.
            LoadProperty(DocIdProperty, docId);
            LoadProperty(StateAgencyIdProperty, stagId);
            LoadProperty(TaxPayerIdProperty, taxId);
            LoadProperty(StreamIdProperty, streamId);
            LoadProperty(LoadCellsProperty, loadCells);

            // A null dynamicPart leaves DynamicPart unloaded, so its getter returns the property's
            // registered default and no null is stored.
            if (dynamicPart != null)
            {
                LoadProperty(DynamicPartProperty, dynamicPart);
            }
        }
    }
}
