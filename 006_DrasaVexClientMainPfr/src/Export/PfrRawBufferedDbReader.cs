using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Export {
    /// <summary>Bufered data reader for content of sub-docs of PFR</summary>
    internal class PfrRawBufferedDbReader :
                            BufferedEntityReaderBase<long, PfrRawBufferedDbReader.TSubDocContext,
                                                      TPfrPersonAndRootRecord> {
        /// <summary>
        /// Sub-doc content paired with its buffered person; the person is null when none is found.
        /// </summary>
        internal class TSubDocContext: PfrSubDocContent {
            public PfrBufferedPerson PfrPerson;

            public TSubDocContext( PfrSubDocContent aSubDocContext, PfrBufferedPerson aPerson )
            {
                SubDocID = aSubDocContext.SubDocID;
                SubDocType = aSubDocContext.SubDocType;
                PfrPersonID = aSubDocContext.PfrPersonID;
                ExFields = aSubDocContext.ExFields;
                Cells = aSubDocContext.Cells;
                PfrPerson = aPerson;
            }
        }

        #region Internals
        /// <summary>Context of PFR-document</summary>
        private PfrDocContext fDocContext;
        /// <summary>Sign: To unleash sub-docs at reading: tracking, track status, volume of creation</summary>
        private bool fIsUnleashed;
        #endregion

        #region Constructors
        /// <summary>Create reader</summary>
        /// <param name="aDocContext">Doc context for reading</param>
        /// <param name="aSubDocIDs">Identifiers of sub-docs</param>
        /// <param name="aIsUnleashed">To unleash sub-docs at reading: tracking, track status, volume of creation</param>
        public PfrRawBufferedDbReader( PfrDocContext aDocContext, IReadOnlyList<long> aSubDocIDs, bool aIsUnleashed )
            : base( aSubDocIDs )
        {
            fDocContext = aDocContext;
            fIsUnleashed = aIsUnleashed;
        }

        /// <summary>Create reader</summary>
        /// <param name="aDocContext">Doc context for reading</param>
        /// <param name="aSubDocIDs">Identifiers of sub-docs</param>
        /// <param name="aIsUnleashed">To unleash sub-docs at reading: tracking, track status, volume of creation</param>
        /// <param name="aChunkSize">Chunk size</param>
        public PfrRawBufferedDbReader( PfrDocContext aDocContext, IReadOnlyList<long> aSubDocIDs, bool aIsUnleashed,
                                       int aChunkSize )
            : base( aSubDocIDs, aChunkSize )
        {
            fDocContext = aDocContext;
            fIsUnleashed = aIsUnleashed;
        }

        /// <summary>Create reader</summary>
        /// <param name="aDocContext">Doc context for reading</param>
        /// <param name="aQueriedSubDocs">Queried specifications of sub-docs</param>
        /// <param name="aIsUnleashed">To unleash sub-docs at reading: tracking, track status, volume of creation</param>
        public PfrRawBufferedDbReader( PfrDocContext aDocContext,
                                       PfrDocContext.QuerySubdocsCollection aQueriedSubDocs, bool aIsUnleashed )
        {
            // These constructors fill the ID list themselves instead of passing it to the base
            // constructor.
            fIdItems = QueriedSubDocsToIdList( aQueriedSubDocs );
            fDocContext = aDocContext;
            fIsUnleashed = aIsUnleashed;
        }

        /// <summary>Create reader</summary>
        /// <param name="aDocContext">Doc context for reading</param>
        /// <param name="aQueriedSubDocs">Queried specifications of sub-docs</param>
        /// <param name="aIsUnleashed">To unleash sub-docs at reading: tracking, track status, volume of creation</param>
        /// <param name="aChunkSize">Chunk size</param>
        public PfrRawBufferedDbReader( PfrDocContext aDocContext, PfrDocContext.QuerySubdocsCollection aQueriedSubDocs,
                                       bool aIsUnleashed, int aChunkSize )
        {
            fIdItems = QueriedSubDocsToIdList( aQueriedSubDocs );
            fChunkSize = aChunkSize;
            fDocContext = aDocContext;
            fIsUnleashed = aIsUnleashed;
        }

        /// <summary>Convert queried specifications of sub-docs to id-list for buffered reader</summary>
        protected static List<long> QueriedSubDocsToIdList( PfrDocContext.QuerySubdocsCollection aQueriedSubDocs )
        {
            List<long> lst = new List<long> ( aQueriedSubDocs.Count );
            lst.AddRange( aQueriedSubDocs.Select( x => x.ID ) );
            return lst;
        }
        #endregion

        protected override int DefaultChunkSize()
        {
            // Twenty sub-docs are read per database round trip unless a chunk size is given.
            return 20;
        }

        /// <summary>
        /// aChunk is filled at positions 0 to aCount-1 with IDs taken from aIdIndex onward; the
        /// sub-doc list is indexed in the same order as the IDs.
        /// </summary>
        protected override void PhysicalReadChunk( int aIdIndex, int aCount, TSubDocContext[] aChunk )
        {
            List<long> ids = new List<long> ( aCount );
            for ( int i = 0; i < aCount; i++ )
                ids.Add( fIdItems[aIdIndex + i] );
            List<PfrSubDocContent> subdocs = fDocContext.BufferedReadSubDocs( ids );
            // All persons of the chunk come in one query and are matched to sub-docs by sub-doc
            // ID.
            OiDataList<PfrBufferedPerson> persons = WcfPfrDocQueries.GetPfrPersonsBySubdocsBuffered
                                                                     ( fDocContext.DbName, ids );
            for ( int i = 0; i < aCount; i++ ) {
                TSubDocContext item = new TSubDocContext( subdocs[i], null );
                // Sub-docs with an empty person ID are not looked up; any person that is not found
                // stays null.
                if ( Stuff.NotEmpty(item.PfrPersonID) ) {
                    int j = persons.FindIndex( x => x.SubDocID == item.SubDocID );
                    if ( j >= 0 )
                        item.PfrPerson = persons[j];
                }
                aChunk[i] = item;
            }
        }

        protected override TPfrPersonAndRootRecord ConvertContentToEntity( TSubDocContext aContent )
        {
            // Each record is built from buffered content, with unleashing as chosen at
            // construction.
            ISDRootRecord rec = fDocContext.ReadSubDoc( aContent, fIsUnleashed );
            return new TPfrPersonAndRootRecord() {
                PfrPerson = aContent.PfrPerson,
                Record = rec
            };
        }
    }
}
