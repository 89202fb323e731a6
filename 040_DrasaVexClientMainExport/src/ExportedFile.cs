/*
 * Holds one output file produced for an ExportedDocument: its type, name, caption tags, the schema
 * or schema set it is validated against, its own error list and a file map. The constructors
 * enable the map only when the owning document has an ExportResult parent with BuildFileMap set.
 * The copy constructor, reached through Duplicate, copies every field and shares the map object.
 * Schema information comes either from SchemaSet, which wins whenever it is non-null, or from the
 * single Schema string. That choice drives the schema messages, IsSchemaDefined and
 * AddUsedSchemasTo. Reports are written either to an ExchangeReportFormer or to an
 * ExlogGridBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export {
  public class ExportedFile {
    public ExportedDocument Parent;
    public FileType Type;
    public string FileName="";
    public string TypeCaption="";
    public string Tags="";

    public SchemaCheckMethod SchemaCheckMethod;
    public string Schema { get; set; }
    public List<ExportedSchema> SchemaSet;
    public bool IsCheckedBySchema;

    public readonly ExchangeErrorsList Errors = new ExchangeErrorsList(400);
    public readonly ExchangeFileMap Map = new ExchangeFileMap();

    public bool IsCompleted;


    private ExportedFile() {
      InitFileMap();
    }

    internal ExportedFile(ExportedDocument aParent) {
      Parent = aParent;
      InitFileMap();
    }

    internal ExportedFile(ExportedDocument aParent, FileType aType, string aFileName="" ) {
      Parent = aParent;
      Type = aType;
      FileName = aFileName;
      InitFileMap();
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    internal ExportedFile( ExportedFile aSrc, bool aCloneErrors = false ) {
      Parent = aSrc.Parent;
      Type = aSrc.Type;
      FileName = aSrc.FileName;
      TypeCaption = aSrc.TypeCaption;
      Tags = aSrc.Tags;
      SchemaCheckMethod = aSrc.SchemaCheckMethod;
      Schema = aSrc.Schema;
      // A new list is made, but it holds the same ExportedSchema objects as the source.
      SchemaSet = aSrc.SchemaSet != null ? new List<ExportedSchema>(aSrc.SchemaSet) : null;
      IsCheckedBySchema = aSrc.IsCheckedBySchema;
      IsCompleted = aSrc.IsCompleted;
      // The source's map object is shared, not copied, and InitFileMap is not called, so the copy
      // keeps the source's Enabled state.
      Map = aSrc.Map;
      Errors.AssignFrom(aSrc.Errors, aCloneErrors);
    }

    /// <summary>
    /// Reads BuildFileMap through document to ExportResult. A missing link at either level leaves
    /// the map disabled.
    /// </summary>
    private void InitFileMap() {
      bool newFileMapEnabled = false;
      if ( Parent != null && Parent.Parent != null ) {
        newFileMapEnabled = Parent.Parent.BuildFileMap;
      }
      Map.Enabled = newFileMapEnabled;
    }

    public ErrorLevel MaxErrorLevel() {
      return Errors.MaxErrorLevel();
    }

    public ExchangeError GetFirstCriticalError() {
      return Errors.GetFirstCriticalError();
    }

    public bool HasCriticalError() {
      return Errors.HasCriticalError();
    }

    public bool HasFatalError() {
      return Errors.HasFatalError();
    }


    public AffectedArea CurrentAffectedArea {
      get {
        return Errors.CurrentAffectedArea;
      }
      set {
        Errors.CurrentAffectedArea = value;
      }
    }

    /// <summary>
    /// A null aNewParent keeps the source's parent.
    /// </summary>
    internal ExportedFile Duplicate( ExportedDocument aNewParent, bool aCloneErrors = false ) {
      ExportedFile res = new ExportedFile(this, aCloneErrors);
      if ( aNewParent != null )
        res.Parent = aNewParent;
      return res;
    }

    /// <summary>
    /// The HasSchemaFileMessages check stops a second message from being added on repeated calls. A
    /// non-null SchemaSet is used even when empty, and the Schema string is then ignored.
    /// </summary>
    internal void GenerateSchemaFilesMessages() {
      string msg = null;
      if ( SchemaSet != null ) {
        if ( !Errors.HasSchemaFileMessages() ) {
          if ( SchemaSet.Count > 1 )
            msg = "Для проверки используются схемы: ";
          else
            msg = "Для проверки используется схема: ";
          msg = msg + string.Join("; ", SchemaSet.Select(x => Stuff.Combine(x.NamespaceUrn, ":", x.SchemaFile))) + ".";
          Errors.Add( ErrorLevel.None, msg, "", ErrorFlags.ForceOverThreshold | ErrorFlags.SchemaFileMessage );
        }
      } else {
        if ( Schema.NotNullOrEmpty() && !Errors.HasSchemaFileMessages() ) {
          msg = "Для проверки используется схема: " + Schema + ".";
          Errors.Add( ErrorLevel.None, msg, "", ErrorFlags.ForceOverThreshold | ErrorFlags.SchemaFileMessage );
        }
      }
    }

    /// <summary>
    /// Appends to the caller's list without clearing it. Set entries with an empty SchemaFile are
    /// skipped, whereas GenerateSchemaFilesMessages lists every entry.
    /// </summary>
    internal void AddUsedSchemasTo( List<string> aResList ) {
      if ( SchemaSet != null ) {
        foreach ( ExportedSchema schema in SchemaSet ) {
          if ( schema.SchemaFile.NotNullOrEmpty() ) {
            aResList.Add(Stuff.Combine(schema.NamespaceUrn, ":", schema.SchemaFile));
          }
        }
      } else {
        if ( Schema.NotNullOrEmpty() ) {
          aResList.Add(Schema);
        }
      }
    }

    internal void WriteToReport( ExchangeReportFormer X, bool aNeedsFileHeader ) {
      string sCaption = GetTypeCaption();
      if ( aNeedsFileHeader )
        X.WriteExportedFileBanner(sCaption, FileName, IsCompleted);
      Errors.WriteToReport(X);
    }

    internal void WriteToExlogBuilder( ExlogGridBuilder X, bool aNeedsFileHeader ) {
      string sCaption = GetTypeCaption();
      if ( aNeedsFileHeader ) {
        string sBanner = sCaption.CaseNullOrEmpty("Файл") + ": " + FileName;
        ExlogGridGroup fileGroup = X.CreateFileErrorsGroup(this, sBanner);
        fileGroup.HtmlText = "<color=#1080ff>" + sCaption.CaseNullOrEmpty("Файл") + "</color>: " + FileName;
      }

      // The "not exported" warning is added only while the highest error level is at most
      // Critical.
      if ( !IsCompleted && Errors.MaxErrorLevel() <= ErrorLevel.Critical )
        X.AddCustomError(ErrorLevel.WarningRed, "Файл не был выгружен или выгружен не полностью.");

      X.AppendErrorsList(Errors, IsCompleted);
    }

    /// <summary>
    /// An explicit TypeCaption overrides the type-based text. Tags are then appended in
    /// parentheses; for example, MainFile with Tags "A" combines "Основной файл", " " and "(A)".
    /// </summary>
    public string GetTypeCaption() {
      string sCaption;
      if ( TypeCaption.NotNullOrEmpty() ) {
        sCaption = TypeCaption;
      } else {
        switch ( Type ) {
          case FileType.MainFile:
            sCaption = "Основной файл";
            break;
          case FileType.SubFile:
            sCaption = "Дополнительный файл";
            break;
          case FileType.Warrant:
            sCaption = "Файл доверенности";
            break;
          case FileType.Attachment:
            sCaption = "Файл прилагаемого документа";
            break;
          default:
            sCaption = "";
            break;
        } //switch
      }
      if ( Tags.NotNullOrEmpty() )
        sCaption = Stuff.Combine(sCaption, " ", "(" + Tags + ")");
      return sCaption;
    }


    /// <summary>
    /// Wraps the error list's checkpoint so callers can record the error state and later restore
    /// it. MakeErrorsCheckpoint must fill it before RollbackErrorsToCheckpoint uses it.
    /// </summary>
    internal struct Checkpoint {
      public ExchangeErrorsList.Checkpoint ErrorsState;
    }

    internal void MakeErrorsCheckpoint( ref Checkpoint rState ) {
      Errors.MakeCheckpoint( ref rState.ErrorsState);
    }

    internal void RollbackErrorsToCheckpoint( ref Checkpoint aState ) {
      Errors.RollbackToCheckpoint( ref aState.ErrorsState );
    }

    internal void AddErrorsEpilogue() {
      Errors.AddEpilogue();
    }

    /// <summary>
    /// When SchemaSet is non-null, only its first entry is checked, and the Schema string is never
    /// consulted, even if the set is empty.
    /// </summary>
    public bool IsSchemaDefined() {
      if ( SchemaSet != null ) {
        return SchemaSet.Count > 0 && SchemaSet[0].SchemaFile.NotNullOrEmpty();
      } else {
        return Schema.NotNullOrEmpty();
      }
    }

    /// <summary>
    /// A file without a name counts as having something to show even with no errors, yet
    /// GetErrorToShow then returns an empty string.
    /// </summary>
    public bool HasErrorToShow() {
      if ( Errors.HasFatalError() )
        return true;
      if ( (FileName ?? "").IsNullOrEmpty() || Errors.HasCriticalError() )
        return true;
      return false;
    }

    public string GetErrorToShow() {
      ExchangeError err = null;
      err = Errors.GetFirstFatalError();
      if ( err != null )
        return err.Message;
      err = Errors.GetFirstCriticalError();
      if ( err != null )
        return err.Message;
      return "";
    }

    /// <summary>
    /// Counts the file as 1 by its name alone; IsCompleted is not checked.
    /// </summary>
    public int AllCompletedFilesCount() {
      if ( (FileName ?? "").NotNullOrEmpty() )
        return 1;
      else
        return 0;
    }

    public string GetMessageAboutUsedSchemas() {
      List<string> resNames = new List<string>();
      AddUsedSchemasTo(resNames);
      if ( resNames.Count == 0 ) return null;
      if ( resNames.Count == 1 ) return "Для проверки используется схема: " + resNames[0] + ".";
      string sNames = string.Join("; ", resNames);
      return "Для проверки используются схемы: " + sNames + ".";
    }

    public string GetFolder() {
      if ( (FileName ?? "").IsNullOrEmpty() ) return null;
      return Stuff.SplitFileName(FileName, EnSplitFilePart.Path);
    }

    /// <summary>
    /// The epilogue is added before the report is formed. An HTML report with an explicit encoding
    /// uses HtmlExchangeReportFormer directly; every other combination goes through the factory.
    /// The file header is always written.
    /// </summary>
    public string BuildLogReportText(ExchangeReportFormat aFormat, Encoding aEncoding=null) {
      AddErrorsEpilogue();
      ExchangeReportFormer X;
      if ( aFormat == ExchangeReportFormat.Html && aEncoding != null )
        X = new HtmlExchangeReportFormer(aEncoding);
      else
        X = ExchangeReportFormer.CreateReportFormer(aFormat);
      X.StartReport(ExchangeReportTheme.Export);
      WriteToReport(X, true);
      X.EndReport();
      return X.Text;
    }
  }
}
