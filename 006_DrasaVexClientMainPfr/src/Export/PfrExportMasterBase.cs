/*
 * Drives one export or check run of a PFR document. ExportDocument stores the document, its
 * context, sender, exchange subjects and a sheaf manager on the instance, then reads volume and
 * solver limits, and stops early when the solver check fails. Otherwise it resets the solver
 * counters, lets the subclass's DoExport write content, fills and notifies the sheafs, and marks
 * the result complete; the finally block finalizes the sheafs whatever happens. Known failures
 * become entries in the result's common errors instead of propagating. BreakExport lets nested
 * code abort the run without adding an error.
 */
using System;
using System.Linq;
using System.IO;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Solver.LicsCommon;

namespace DrasaVex.Client.Main.Pfr.Export {
    /// <summary>Am abstract master of export</summary>
    internal abstract class PfrExportMasterBase : IPfrExportMaster, IPfrSolvSubDocsChecker {
        #region Common properties
        public DocSlot Doc { get; protected set; }
        public PfrDocContext DocContext { get; protected set; }
        public bool ForChecking { get; protected set; }
        /// <summary>
        /// In checking mode with no folder given, ExportDocument replaces this with the system temp
        /// path, so later code can write files there.
        /// </summary>
        public string Folder { get; protected set; }
        public ExportingParams ExportingParams { get; protected set; }
        public bool CheckBySchema { get; protected set; }
        public ExportedDocument Result { get; protected set; }
        /// <summary>
        /// Stays null until EnsureKprCellsLoaded runs, because the property only returns the field.
        /// </summary>
        public IKprCellsStorage KprCells { get { return fKprCells; } }
        public SenderProperties Sender { get; protected set; }
        public ExchangeSubjects Subjects { get; protected set; }
        /// <summary>Sheafs of output files</summary>
        public ExportSheafManager Sheafs { get; protected set; }
        #endregion
        #region Fields
        /// <summary>General volume identifier; or sub-doc</summary>
        protected int fMainVolumeID;
        /// <summary>Signature cells from documents</summary>
        protected IKprCellsStorage fKprCells;
        #endregion
        /// <summary>
        /// Set first in ExportDocument. A stub is created when the params carry none, so subclasses
        /// can report progress without a null check.
        /// </summary>
        protected IProgressBlock fProgressBlock;
        /// <summary>Powar of solver</summary>
        protected SolvPower fSolvPower;
        /// <summary>Limits of worker (threads)</summary>
        protected int fWorkersLimit;
        /// <summary>Number of all exported sub-documents</summary>
        protected int fAllExportedSubDocsCount;
        /// <summary>Number of exported sub-documents which can be reported</summary><remarks>Not more then Solver limit!</remarks>
        protected int fUsableExportedSubDocsCount;
        /// <summary>Flag sign: Export was aborted by solver with error IDError_SubDocsLimitExceeded</summary>
        protected bool fIsAbortedBySolver;


        void IPfrExportMaster.ExportDocument( bool aForChecking, DocSlot aDoc, string aFolder,
                                              ExportingParams aParams, ExportedDocument aResult )
        {
            // Progress is set up before any document state, so InitializeProgressBlock overrides
            // can't rely on Doc or DocContext yet.
            fProgressBlock = aParams.ProgressBlock ?? ProgressManager.CreateStubProgressBlock();
            InitializeProgressBlock();
            //
            Doc = aDoc;
            DocContext = PfrDocContextProvider.GetDocContext( Doc );
            // Drops values the shared context cached earlier, so this run reads the current state
            // of the document.
            DocContext.InvalidateCache();
            ForChecking = aForChecking;
            Folder = aFolder;
            if ( aForChecking && Stuff.IsNullOrEmpty(Folder) )
                Folder = Path.GetTempPath();
            ExportingParams = aParams;
            CheckBySchema = aParams.CheckSchema;
            Result = aResult;
            Sender = ExportingParams.Sender ?? new SenderProperties();
            // Passes ImitateSignaturesIfAbsent through, so the subjects can be built even when
            // signatures are missing.
            Subjects = ExchangeSubjects.CreateFromDocSlot( Doc, Sender, ExportingParams.ImitateSignaturesIfAbsent );
            Sheafs = new ExportSheafManager(this);
            //
            LoadVolumesInfo();
            // Must run before SolverStartCheck, which reads fSolvPower and fWorkersLimit set here.
            LoadSolverInfo();
            //
            if ( ! SolverStartCheck() ) {
                // The check has already added its own critical error, so the sheafs are only
                // finalized before returning.
                FinalizeExport();
                return;
            }
            //
            try {
                try {
                    if ( Stuff.NotNullOrEmpty(Folder) && ! Directory.Exists(Folder) )
                        Directory.CreateDirectory( Folder );
                    // Counters are cleared right before DoExport, so OnSubDocsExceeded and the
                    // subclass count only this run.
                    ResetSolverCounts();
                    DoExport();
                    // Sheafs still open after DoExport are filled here, so the notify call and the
                    // empty check below see the final set.
                    Sheafs.FillAllNonfilledSheafs();
                    Sheafs.NotifyAboutExportComplete();
                    if ( Sheafs.AllSheafs.Count == 0 )
                        OnNoSheafsCreated();
                    CompleteExport();
                }
                catch ( OiCriticalErrorException c ) {
                    Result.CommonErrors.Add( ErrorLevel.Critical, c.Message );
                }
                catch ( OiProcessingException ) {
                    // Ничего не делать
                }
                catch ( IOException e ) {
                    // The message gets a Russian prefix about file handling, and EndWith is
                    // applied to the IO message with ".".
                    Result.CommonErrors.Add( ErrorLevel.Critical, 
                                             "Ошибка при работе с файлами: " + e.Message.EndWith(".") );
                }
            }
            finally {
                // Runs on success, on the caught errors and on any other exception, so no sheaf is
                // left unfinalized.
                FinalizeExport();
            }
        }

        /// <summary>Break an exporting up from any location</summary>
        protected void BreakExport()
        {
            throw new OiProcessingException();
        }

        protected abstract void DoExport();

        protected virtual void InitializeProgressBlock()
        {
        }

        protected virtual void LoadVolumesInfo()
        {
            // The "main" volume is looked up by code; subclasses can override this to load more
            // volumes.
            fMainVolumeID = DocContext.FindVolumeByCode( "main" );
        }

        protected virtual void OnNoSheafsCreated()
        {
        }

        protected virtual void CompleteExport()
        {
            // The result counts as complete only if no file is incomplete and no critical error
            // was recorded. The Error-level entry from OnSubDocsExceeded alone doesn't block
            // completion.
            Result.IsCompleted = ! Result.HasIncompleteFiles()  &&  ! Result.HasCriticalError();
        }

        protected virtual void FinalizeExport()
        {
            // Sheafs can still be null if this is reached before ExportDocument assigned them.
            if ( Sheafs != null )
                Sheafs.FinalizeAll();
        }

        /// <summary>Check min required AccStream fields for PFR</summary>
        protected void EnsurePfrAttributesPresent()
        {
            string msg;
            // On failure the message from the check becomes an ExchangeCriticalErrorException and
            // is thrown.
            if ( ! PfrUtils.CheckAccStreamForPfrAttributes( Doc.Stream, out msg ) )
                throw CriticalError(msg);
        }

        /// <summary>Ensure signature cells loaded</summary>
        protected void EnsureKprCellsLoaded()
        {
            if ( fKprCells == null )
                fKprCells = RoCellsStorage.LoadFromDoc( Doc );
        }

        /// <summary>A debugging feature for saving of ranges of exported data to individual file*.map files</summary>
        protected void DumpFileMaps()
        {
            // Each file that has both a name and a map gets its dump written to the same path with
            // ".map" appended. An existing dump is overwritten.
            foreach ( var file in Result.Files ) {
                if ( Stuff.NotNullOrEmpty(file.FileName)  &&  file.Map != null ) {
                    string narrative = file.Map.Dump();
                    string fname = file.FileName + ".map";
                    File.WriteAllText( fname, narrative );
                }
            }
        }

        /// <summary>Load info of solver limitations</summary>
        private void LoadSolverInfo()
        {
            // A missing document or an empty ID leaves the power NotSpecified, which makes
            // SolverStartCheck fail.
            if ( Doc == null  ||  Stuff.IsEmpty(Doc.ID) ) {
                fWorkersLimit = 0;
                fSolvPower = SolvPower.NotSpecified;
                return;
            }
            SolverRequest sreq = new SolverRequest();
            sreq.GetPfrWorkersLimitEx( Doc.Stream.ID, Doc.Period.ID, Doc.DocForm.ID, out fWorkersLimit, out fSolvPower );
        }

        /// <summary>Check, can solver end work, if it started</summary>
        /// <remarks>If it can not, than it must warn user about the fact</remarks>
        protected virtual bool SolverStartCheck()
        {
            // && binds tighter than ||, so the check fails for NotSpecified, or for Present with a
            // limit of 0. For example, Present with a limit of 4 passes, and any other power
            // passes whatever its limit.
            if ( fSolvPower == SolvPower.NotSpecified  ||  fSolvPower == SolvPower.Present  &&  fWorkersLimit == 0 ) {
                string msg = null;
                if ( ForChecking )
                    msg = "Для выполнения форматно-логического контроля ";
                else
                    msg = "Для выгрузки ";
                // The message starts with a checking or export phrase, then names the license for
                // the QueryStrings solver type.
                msg = msg + "требуется лицензия \"" + SolvDicts.GetMainTypeName(SolvMainType.QueryStrings) + "\".";
                Result.CommonErrors.Add( ErrorLevel.Critical, msg, "", ErrorFlags.AssumeErrOnSolver );
                return false;
            }
            return true;
        }

        /// <summary>Reset any solver counters before make exporting of new pack of documents</summary>
        protected virtual void ResetSolverCounts()
        {
            fIsAbortedBySolver = false;
            fAllExportedSubDocsCount = 0;
            fUsableExportedSubDocsCount = 0;
        }
        void IPfrSolvSubDocsChecker.OnSubDocsExceeded( SolvPower aPower, int aSubDocsLimit, int aProcessed, int aRemains )
        {
            // Reached when the solver limit on sub-docs is exceeded. The message is built from the
            // power, the limit, checking mode and the remaining count.
            string msg = SolvMessages.GetMessage_SubDocsLimitExceededOnExport( aPower, aSubDocsLimit, ForChecking,
                                                                               aRemains );
            Result.CommonErrors.Add( ErrorLevel.Error, msg, "", ErrorFlags.AssumeErrOnSolver );
            // The error is only at Error level and nothing is thrown here; the subclass must read
            // fIsAbortedBySolver to stop.
            fIsAbortedBySolver = true;
        }                                          
        #region Convenient wrappers for errors raising and sheafs operation

        /// <summary>
        /// Only builds the exception; callers must throw it themselves, as
        /// EnsurePfrAttributesPresent does.
        /// </summary>
        protected ExchangeCriticalErrorException CriticalError( string aMessage )
        {
            return new ExchangeCriticalErrorException( aMessage );
        }

        protected ExchangeCriticalErrorException CriticalError( string aMessage, Exception aInnerException )
        {
            return new ExchangeCriticalErrorException( aMessage, aInnerException );
        }

        protected void AddError( ErrorLevel aLevel, string aMessage, ErrorFlags aFlags = ErrorFlags.None )
        {
            // Always goes to the document-wide common errors, with an empty third argument.
            Result.CommonErrors.Add( aLevel, aMessage, "", aFlags );
        }
        #endregion
    }
}       
