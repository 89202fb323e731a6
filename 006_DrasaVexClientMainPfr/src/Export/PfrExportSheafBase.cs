/*
 * Base for one output file ("sheaf") of a PFR export, with small helpers that turn gender and
 * correction-type enums into raw codes. StartSheaf binds the sheaf to its master, registers an
 * ExportedFile in the master's result and then calls the subclass hooks. The subclass opens the
 * XML writer through OpenXml, which links the file map to the writer's position; EndOfSheetAdding
 * and FinalizeExport unlink it again. Shared helpers write FIO and address nodes, build file IDs
 * and names, pick the document date, hand tags to the Kpr export engine and route errors to the
 * file or to the master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using FileType = DrasaVex.Client.Main.Export.FileType;

namespace DrasaVex.Client.Main.Pfr.Export {
    #region Small auxiliary utils

    internal static class PfrExportUtils {
        public static string GenderToRawCode( BioGender aValue )
        {
            switch ( aValue ) {
                case BioGender.Male:
                    // Only Male and Female map to a code; any other value returns null.
                    return "m";
                case BioGender.Female:
                    return "f";
                default:
                    return null;
            }
        }

        public static string PfrCorrTypeToRawCode( PfrCorrType aValue )
        {
            switch ( aValue ) {
                case PfrCorrType.Source:
                    return "src";
                case PfrCorrType.Correcting:
                    return "corr";
                case PfrCorrType.Cancelling:
                    return "cancel";
                case PfrCorrType.Additional:
                    return "add";
                case PfrCorrType.PensionSetting:
                    return "pens";
                case PfrCorrType.Especial:
                    return "spec";
                case PfrCorrType.OssPayment:
                    return "oss_pay";
                default:
                    // Values not listed fall back to their integer written by
                    // Stable.StableToString, so a new enum member still gets a code.
                    return Stable.StableToString( (int)aValue );
            }
        }
    }
    #endregion                                                  
    /// <summary>An abstract sheaf of a ExportedFile during export PFR report</summary>
    internal abstract class PfrExportSheafBase {
        /// <summary>
        /// Holds one sheet's data in the same shape as the ExportSheet parameters, with the record,
        /// sub-doc ID and type, person ID and extra info.
        /// </summary>
        internal class TSheet {
            public ISDRootRecord Record;
            public long SubDocID;
            public PfrSubDocType SubDocType;
            public Guid PersonID;
            public object AddInfo;
        }

        #region Common properties
        /// <summary>Sheaf master</summary>
        public PfrExportMasterBase Master { get; protected set; }
        /// <summary>File type caption</summary>
        public string FileTypeCaption { get; protected set; }
        /// <summary>File tags</summary>
        public string FileTags { get; protected set; }
        /// <summary>Result sub-sheaf</summary>
        public ExportedFile Result { get; protected set; }
        /// <summary>End form type</summary>
        public PfrEndFormType EndFormType;
        /// <summary>Limit of stored sheets</summary>
        public int SheetsLimit;
        /// <summary>Count of stored sheets</summary>
        public int SheetsCount;
        /// <summary>Filled till the end</summary>
        public bool IsFilled;
        #endregion
        #region Internals
        /// <summary>
        /// Guards EndOfSheetAdding so the subclass hook runs at most once per started sheaf;
        /// StartSheaf resets it.
        /// </summary>
        protected bool fIsEndedSheetAdding;
        /// <summary>
        /// Null until OpenXml creates the writer, and null again after FinalizeExport terminates
        /// it.
        /// </summary>
        protected XmlFormer fXml;
        #endregion

        /// <summary>Start a sheaf of a file</summary>
        /// <param name="aMaster">Export master</param>
        /// <param name="aFileTypeCaption">File type caption</param>
        /// <param name="aTags">File tags</param>
        /// <param name="aAddInfo">Additional data</param>
        public void StartSheaf( PfrExportMasterBase aMaster, string aFileTypeCaption, string aTags, object aAddInfo )
        {
            Master = aMaster;
            FileTypeCaption = aFileTypeCaption;
            FileTags = aTags;
            fIsEndedSheetAdding = false;
            // BeforeStartSheaf runs before Result exists, so overrides must not touch Result
            // there.
            BeforeStartSheaf();
            // Result is created before DoStartSheaf, so a subclass calling OpenXml there gets the
            // file name and map writer attached.
            CreateFileResult();
            FillSchemaInfo();
            DoStartSheaf( aAddInfo );
        }

        /// <summary>Export a sheet</summary>
        /// <param name="aRecord">PfrSubDoc</param>
        /// <param name="aSubDocID">Sub-doc database ID</param>
        /// <param name="aSubDocType">Sub-doc type</param>
        /// <param name="aPersonID">Person database ID</param>
        /// <param name="aAddInfo">Additional data</param>
        public abstract void ExportSheet( ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType,
                                          Guid aPersonID, object aAddInfo = null );

        protected virtual void BeforeStartSheaf()
        {
        }

        protected virtual void DoStartSheaf( object aAddInfo )
        {
        }

        protected virtual void CreateFileResult()
        {
            // Adds a MainFile entry with an empty name to the master's result; OpenXml later sets
            // the real name.
            Result = Master.Result.AddFile( FileType.MainFile, "" );
            Result.TypeCaption = FileTypeCaption;
            Result.Tags = FileTags;
        }

        protected virtual void FillSchemaInfo()
        {
        }

        /// <summary>A sign: a sheaf receive no more sheets</summary>
        public void EndOfSheetAdding()
        {
            if ( ! fIsEndedSheetAdding ) {
                DoEndOfSheetAdding();
                fIsEndedSheetAdding = true;
                // Unhooking the writer stops the file map from taking positions from the XML after
                // the last sheet.
                if ( Result != null )
                    Result.Map.PosProvider = null;
            }
        }

        protected virtual void DoEndOfSheetAdding()
        {
        }

        /// <summary>Complete exporting of a sheaf</summary>
        public void CompleteExport()
        {
            // The file is marked complete only when the subclass hook returns true and a result
            // file exists.
            if ( DoCompleteExport()  &&  Result != null )
                Result.IsCompleted = true;
        }

        protected virtual bool DoCompleteExport()
        {
            return true;
        }

        /// <summary>Forcing finalize exporting of a sheaf</summary>
        public void FinalizeExport()
        {
            // Terminating and clearing the writer lets a later OpenXml create a new one, and makes
            // a second FinalizeExport call skip this step.
            if ( fXml != null ) {
                fXml.Terminate();
                fXml = null;
            }
            if ( Result != null )
                Result.Map.PosProvider = null;
            DoFinalizeExport();
        }

        protected virtual void DoFinalizeExport()
        {
        }

        #region Wrappers for a file stuff
        /// <summary>Open a file</summary>
        protected void OpenXml( string aFileName, Encoding aEncoding = null )
        {
            // Only the first call opens a file; while a writer exists, later calls with another
            // name are ignored.
            if ( fXml == null ) {
                fXml = XmlFormer.CreateForFileWriting( aFileName, aEncoding );
                if ( Result != null ) {
                    Result.FileName = aFileName;
                    // From here the file map reads positions from the writer, which
                    // OpenSubdocRange ranges rely on.
                    Result.Map.PosProvider = fXml;
                }
            }
        }

        #endregion
        #region ExportSubTagsByKprEngine
        protected void ExportSubTagsByKprEngine( int aExportTemplateNum, params string[] aTagPaths )
        {
            // The cast is needed so the IEnumerable overload is chosen; without it the call would
            // bind to this params overload again and recurse.
            ExportSubTagsByKprEngine( aExportTemplateNum, (IEnumerable<string>)aTagPaths );
        }

        protected void ExportSubTagsByKprEngine( int aExportTemplateNum, IEnumerable<string> aTagPaths )
        {
            // Copies the master's document, params, sender, subjects, folder and Kpr cells, plus
            // this sheaf's Result and current fXml. A stub progress block is passed, so this inner
            // step doesn't report to the master's progress.
            Exporter.ExportSubTagParams prms = new Exporter.ExportSubTagParams() {
                Doc = Master.Doc,
                ExParams = Master.ExportingParams,
                Sender = Master.Sender,
                Subjects = Master.Subjects,
                ForChecking = Master.ForChecking,
                Folder = Master.Folder,
                CellsStorage = Master.KprCells,
                ExportTemplateNum = aExportTemplateNum,
                TagsToExport = aTagPaths.ToList(),
                ResFile = Result,
                Xml = fXml,
                ProgressBlock = ProgressManager.CreateStubProgressBlock()
            };
            Exporter.ExportSubTagsByKprEngine(prms);
        }
        #endregion
        #region Conveniet wrappers for exporting
        [Flags]
        protected enum EnWriteFio {
            /// <summary>
            /// The three "required" values are 0, so they add nothing when combined; a part counts
            /// as required when its bit is clear.
            /// </summary>
            wzSurnameRequired   = 0x000,
            wzNameRequired      = 0x000,
            wzPatronymicRequired= 0x000,
            wzSurnameNotRequired= 0x001,
            wzNameNotRequired   = 0x002,
            wzPatronymicNotRequired= 0x004,
            zzzSurnameReqMask   = 0x001,
            zzzNameReqMask      = 0x002,
            zzzPatronymicReqMask= 0x004,
            /// <summary>
            /// Shares bit 0x004 with wzPatronymicNotRequired, so this default makes only the
            /// patronymic optional; wfNNN sets all three bits.
            /// </summary>
            wfRRN               = 0x004,
            wfNNN               = 0x007,
        }               
        #region Convenient wrappers for errors raising and sheafs operation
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
            if ( Result != null )
                Result.Errors.Add( aLevel, aMessage, "", aFlags );
            else
            if ( Master != null  &&  Master.Result != null )
                Master.Result.CommonErrors.Add( aLevel, aMessage, "", aFlags );
        }
        #endregion

        /// <summary>Генерация уникального идентификатора файла отчета (по утвержденным ИМНС правилам)</summary>
        protected string GenerateFileIDForImns( string aPrefix )
        {
            // Joins the prefix, the OverImns and ToImns codes, the sender's INN and KPP, today as
            // yyyyMMdd in Stable.Culture and a new GUID. Each call therefore gives a different ID.
            string fileId = aPrefix + Master.Subjects.Receiver.OverImns + "_" + Master.Subjects.Receiver.ToImns
                            + "_" + Master.Subjects.Sender.GetSenderInn() + Master.Subjects.Sender.GetSenderKpp()
                            + "_" + DateTime.Today.ToString( "yyyyMMdd", Stable.Culture ) + "_" + Guid.NewGuid().ToString();
            return fileId;
        }

        /// <summary>Return an file name according to document-exchange specification for PFR</summary>
        protected string GenerateFileNameForPfr( string aFormCode, Guid aFileGuid )
        {
            // Hyphens are removed from the PFR receiver code and the result is trimmed before it
            // goes into the name.
            string regNumber = Stuff.Denull( Master.Doc.Stream.ReceiverCodeOfType(StateAgencyType.Pfr)
                                       ).Replace( "-", "" ).Trim();
            // The date here is formatted with the current culture, unlike GenerateFileIDForImns,
            // which passes Stable.Culture.
            string fname = "ПФР_" + Master.Doc.Stream.Sender.PfrNumber + "_" + regNumber + "_" + aFormCode
                           + "_" + DateTime.Today.ToString( "yyyyMMdd" ) + "_" + aFileGuid.ToString() + ".xml";
            return fname;
        }

        #region WriteFioForImns
        protected void WriteFioForImns( string aSurname, string aName, string aPatronymic,
                                        EnWriteFio aOptions = EnWriteFio.wfRRN )
        {
            WriteFioForImns( aSurname, aName, aPatronymic, "ФИО", aOptions );
        }

        protected void WriteFioForImns( string aSurname, string aName, string aPatronymic, string aNodeName,
                                        EnWriteFio aOptions = EnWriteFio.wfRRN )
        {
            bool ZSnReq = (aOptions & EnWriteFio.wzSurnameNotRequired) == EnWriteFio.wzSurnameNotRequired;
            bool ZNReq = (aOptions & EnWriteFio.wzNameNotRequired) == EnWriteFio.wzNameNotRequired;
            // The patronymic test uses the wfRRN bit 0x004. Under the default option, surname and
            // name are always written and the patronymic only when non-empty.
            bool ZPReq = (aOptions & EnWriteFio.wfRRN) == EnWriteFio.wfRRN;
            fXml.OpenNode( aNodeName );
            // A part whose bit is set is skipped only when its value is null or empty. Otherwise
            // it is written even if empty.
            if ( ! ZSnReq  ||  aSurname.NotNullOrEmpty() )
                fXml.AddAttribute( "Фамилия", aSurname );
            if ( ! ZNReq  ||  aName.NotNullOrEmpty() )
                fXml.AddAttribute( "Имя", aName );
            if ( ! ZPReq  ||  aPatronymic.NotNullOrEmpty() )
                fXml.AddAttribute( "Отчество", aPatronymic );
            fXml.CloseNode();
        }

        protected void WriteFioForImns( ExchangeSubjects.FIO aFio, EnWriteFio aOptions = EnWriteFio.wfRRN )
        {
            WriteFioForImns( aFio.Surname, aFio.Name, aFio.Patronymic, aOptions );
        }

        protected void WriteFioForImns( ExchangeSubjects.FIO aFio, string aNodeName,
                                        EnWriteFio aOptions = EnWriteFio.wfRRN )
        {
            WriteFioForImns( aFio.Surname, aFio.Name, aFio.Patronymic, aNodeName, aOptions );
        }
        #endregion
        #region WriteFioForPfr
        protected void WriteFioForPfr( string aSurname, string aName, string aPatronymic,
                                       EnWriteFio aOptions = EnWriteFio.wfRRN,
                                       string aOuterTagPrefix = null, string aInnerTagPrefix = null )
        {
            bool ZSnReq = (aOptions & EnWriteFio.wzSurnameNotRequired) == EnWriteFio.wzSurnameNotRequired;
            bool ZNReq = (aOptions & EnWriteFio.wzNameNotRequired) == EnWriteFio.wzNameNotRequired;
            bool ZPReq = (aOptions & EnWriteFio.wzPatronymicNotRequired) == EnWriteFio.wzPatronymicNotRequired;
            // Writes child elements, each with an optional namespace prefix, instead of attributes
            // as WriteFioForImns does. The default wfRRN again makes only the patronymic optional.
            fXml.OpenNode( aOuterTagPrefix, "ФИО" );
            if ( ! ZSnReq  ||  aSurname.NotNullOrEmpty() )
                fXml.SimpleNode( aInnerTagPrefix, "Фамилия", aSurname );
            if ( ! ZNReq  ||  aName.NotNullOrEmpty() )
                fXml.SimpleNode( aInnerTagPrefix, "Имя", aName );
            if ( ! ZPReq  ||  aPatronymic.NotNullOrEmpty() )
                fXml.SimpleNode( aInnerTagPrefix, "Отчество", aPatronymic );
            fXml.CloseNode();
        }
        #endregion
        #region WriteAddressForImns
        protected void WriteAddressForImns( ExchangeSubjects.Address aAddr, string aNodeName )
        {
            fXml.OpenNode( aNodeName );
            // Only the region code uses AddAttribute; all other address parts use AddAttributeN.
            fXml.AddAttributeN( "Индекс", aAddr.ZipCode );
            fXml.AddAttribute( "КодРегион", aAddr.RegionCode );
            fXml.AddAttributeN( "Район", aAddr.Area );
            fXml.AddAttributeN( "Город", aAddr.City );
            fXml.AddAttributeN( "НаселПункт", aAddr.Locality );
            fXml.AddAttributeN( "Улица", aAddr.Street );
            fXml.AddAttributeN( "Дом", aAddr.House );
            fXml.AddAttributeN( "Корпус", aAddr.Building );
            fXml.AddAttributeN( "Кварт", aAddr.Apartment );
            fXml.CloseNode();
        }
        #endregion
        /// <summary>Open an area-keeper of type AffectedArea for nearest range of a sub-doc</summary>
        /// <param name="aSubDoc">Sub-doc ID (not range-guard, but ranges-keeper)</param>
        /// <param name="aVolume">Volume name</param>
        protected FileRangesMap<AffectedArea>.RangeKeeper OpenSubdocRange( long aSubDoc, string aVolume = "main" )
        {
            // Result must exist, since the range is opened in its file map for one sub-doc in the
            // given volume, "main" by default.
            return Result.Map.OpenBalanced( AffectedArea.NewOnePfrSubDoc(aSubDoc, aVolume) );
        }
        #region WriteDataForImns: DateDoc, NaimDoc
        /// <summary>Известная из экспорта дата подписания документа</summary>
        protected DateTime DateDoc()
        {
            // The inner else binds to the inner if. The sign date wins; a completed document with
            // signature imitation falls back to the period end date; every other case, including a
            // missing document, returns today.
            if ( Master != null  &&  Master.Doc != null )                          
                if ( Master != null  &&  Master.Doc.SignDate != null )
                    return Master.Doc.SignDate.Value;
                else
                if ( Master.Doc.Status == EnDocStatus.Completed  &&  Master.ExportingParams != null
                     &&  Master.ExportingParams.ImitateSignaturesIfAbsent
                     &&  Master.Doc.Period != null  &&  Master.Doc.Period.EndDate != null )
                    return Master.Doc.Period.EndDate.Value;
            return DateTime.Today;
        }

        protected string NaimDoc( ExchangeSubjects.DocSign aSign )
        {
            // A non-empty warrant GUID is returned as the document name; otherwise PresentDoc is
            // returned as it is.
            string p = aSign.WarrantGUID;
            if ( p.NotNullOrEmpty () )
                return p;
            return aSign.PresentDoc;
        }
        #endregion
        #endregion
    }
}
