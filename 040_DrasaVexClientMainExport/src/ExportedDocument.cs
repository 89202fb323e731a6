/*
 * Collects the outcome of exporting one document: its DocSlot, the ExportedFile entries created
 * through AddFile, and the errors that belong to no single file, held in CommonErrors. Error
 * queries check CommonErrors first and then each file in the order it was added, so a
 * document-level error is found before any file error. Reports are written either to an
 * ExchangeReportFormer or to an ExlogGridBuilder. Both paths pick their layout from the parent
 * ExportResult's Action and fall back to Export when there is no parent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export {

  public class ExportedDocument {

    public readonly DocSlot Doc;

    /// <summary>
    /// Returns a read-only wrapper over the live list, so later AddFile calls show up in a wrapper
    /// obtained earlier, while callers outside the assembly cannot add or remove entries.
    /// </summary>
    public ReadOnlyCollection<ExportedFile> Files {
      get { return fFiles.AsReadOnly(); }
    }
    internal readonly List<ExportedFile> fFiles = new List<ExportedFile>();


    public readonly ExchangeErrorsList CommonErrors = new ExchangeErrorsList(400);

    public bool IsCompleted;
    public string PostStatistics;

    public readonly ExportResult Parent;

    internal ExportedDocument( ExportResult aParent, DocSlot aDoc ) {
      Parent = aParent;
      Doc = aDoc;
    }

    public ExportedFile AddFile() {
      ExportedFile res = new ExportedFile(this);
      fFiles.Add(res);
      return res;
    }

    public ExportedFile AddFile( FileType aType, string aFileName = "" ) {
      ExportedFile res = new ExportedFile(this, aType, aFileName);
      fFiles.Add(res);
      return res;
    }

    internal ExportedFile AddDuplicatedFile( ExportedFile aSrc ) {
      ExportedFile resFile = aSrc.Duplicate(this);
      fFiles.Add(resFile);
      return resFile;
    }
    
    /// <summary>
    /// Starts from the CommonErrors level and compares levels as integers, so a file wins only when
    /// its level casts to a larger number. With no files the result is the CommonErrors level.
    /// </summary>
    public ErrorLevel MaxErrorLevel() {
      int max = (int)CommonErrors.MaxErrorLevel();
      foreach ( ExportedFile file in fFiles ) {
        if ( (int)file.MaxErrorLevel() > max )
          max = (int)file.MaxErrorLevel();
      } //for
      return (ErrorLevel)max;
    }

    /// <summary>
    /// The search order is CommonErrors first, then files in insertion order; null means no
    /// critical error anywhere.
    /// </summary>
    public ExchangeError GetFirstCriticalError() {
      ExchangeError err = CommonErrors.GetFirstCriticalError();
      if ( err != null )
        return err;
      foreach ( ExportedFile file in fFiles ) {
        err = file.GetFirstCriticalError();
        if ( err != null )
          return err;
      } //for
      return null;
    }

    public string GetFirstCriticalErrorText() {
      ExchangeError err = GetFirstCriticalError();
      if ( err != null )
        return err.Message;
      return null;
    }

    public bool HasCriticalError() {
      if ( CommonErrors.HasCriticalError() )
        return true;
      foreach ( ExportedFile file in fFiles ) {
        if ( file.HasCriticalError() )
          return true;
      } //for
      return false;
    }

    public bool HasFatalError() {
      if ( CommonErrors.HasFatalError() )
        return true;
      foreach ( ExportedFile file in fFiles ) {
        if ( file.HasFatalError() )
          return true;
      } //for
      return false;
    }

    public int FilesCount() {
      return fFiles.Count;
    }

    /// <summary>
    /// A null FileName is turned into an empty string first, so a file flagged IsCompleted but
    /// never given a name is not counted.
    /// </summary>
    public int CompletedFilesCount() {
      return fFiles.Where(t => t.IsCompleted && ( t.FileName ?? "" ).NotNullOrEmpty()).Count();
    }

    /// <summary>
    /// Unlike CompletedFilesCount, this ignores FileName, so an incomplete file without a name
    /// still counts. An empty list gives false.
    /// </summary>
    public bool HasIncompleteFiles() {
      return fFiles.Any(t => !t.IsCompleted);
    }

    public List<string> FileNames() {
      return fFiles.Where(t => ( t.FileName ?? "" ).NotNullOrEmpty()).Select(t => t.FileName).ToList();
    }

    public List<string> CompletedFileNames() {
      return fFiles.Where(t => t.IsCompleted && ( t.FileName ?? "" ).NotNullOrEmpty()).Select(t => t.FileName).ToList();
    }

    /// <summary>
    /// Returns the name of the first Warrant file even if that name is empty. It returns null only
    /// when there is no Warrant file.
    /// </summary>
    public string WarrantFileName() {
      return fFiles.Where(t => t.Type == FileType.Warrant).Select(t => t.FileName).FirstOrDefault();
    }


    public ExportedFile GetFirstFileOfType( FileType aType ) {
      return Files.FirstOrDefault(x => x.Type == aType);
    }

    public string GetFirstFileNameOfType( FileType aType ) {
      ExportedFile exFile = GetFirstFileOfType(aType);
      if ( exFile != null )
        return exFile.FileName;
      return null;
    }

    internal void GenerateSchemaFilesMessages() {
      foreach ( ExportedFile file in Files ) {
        file.GenerateSchemaFilesMessages();
      }
    }

    /// <summary>
    /// With aFirstOnly, the MainFile entries are scanned in order and only the first name from the
    /// first one that contributes any is reported. If none contributes, the list is still empty and
    /// every file is then collected. For example, two files using schemas A and B give "…схемы: A;
    /// B.". Repeated names are not removed.
    /// </summary>
    public string GetMessageAboutUsedSchemas( bool aFirstOnly ) {
      List<string> resNames = new List<string>();
      if ( aFirstOnly ) {
        foreach ( ExportedFile file in Files.Where(x => x.Type == FileType.MainFile) ) {
          file.AddUsedSchemasTo(resNames);
          if ( resNames.Count > 0 )
            break;
        }
        if ( resNames.Count > 0 )
          return "Для проверки используется схема: " + resNames[0] + ".";
      }
      foreach ( ExportedFile file in Files ) {
        file.AddUsedSchemasTo(resNames);
      }
      if ( resNames.Count == 0 ) return null;
      if ( resNames.Count == 1 ) return "Для проверки используется схема: " + resNames[0] + ".";
      string sNames = string.Join("; ", resNames);
      return "Для проверки используются схемы: " + sNames + ".";
    }

    

    /// <summary>
    /// Any exception from File.Delete is caught and ignored so the remaining files are still tried.
    /// The entries stay in fFiles with their names unchanged.
    /// </summary>
    public void DeleteAllFilesFromDisk() {
      foreach ( ExportedFile file in fFiles ) {
        if ( (file.FileName ?? "").NotNullOrEmpty() )
          try {
            System.IO.File.Delete(file.FileName);
          } catch {
          }
      }
    }

    /// <summary>
    /// The banner needs Doc, because it reads Doc.Stream.Sender and Doc.Stream.Name.
    /// </summary>
    internal void WriteToReport( ExchangeReportFormer X, bool aNeedsDocHeader ) {
      if ( aNeedsDocHeader && Doc != null ) {
        X.WriteExportedDocBanner(
                                 "Документ: " + Doc.Caption(true, true)
                                 + "\n" + Doc.Stream.Sender.Caption(Person.CaptionType.Alt, Person.CaptionInn.Simple) + "\n"
                                 + Doc.Stream.Name, IsCompleted);
      }
      if ( CommonErrors.Count > 0 ) {
        CommonErrors.WriteToReport(X);
      }
      // A file is worth writing if it has a name or carries errors. This list only decides the
      // empty case; the branches below iterate over all of fFiles.
      List<ExportedFile> filesToWrite = fFiles.Where(dFile => !(dFile.FileName??"").IsNullOrEmpty() || dFile.Errors.Count > 0).ToList();
      if ( filesToWrite.Count == 0 ) {
        // If the document-level errors reach Critical, the document itself failed; otherwise it
        // simply produced no files. SwitchAction is given one wording for exporting and one for
        // checking.
        if ( (int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Critical ) {
          X.WriteEmptyListBanner(ExportResult.SwitchAction(GetAction(), "Документ не был выгружен.", "Документ не был сформирован для проверки."));
        } else {
          X.WriteEmptyListBanner(ExportResult.SwitchAction(GetAction(), "Выгруженные файлы отсутствуют.", "Сформированные файлы отсутствуют."));
        }
      } else {
        // Any action other than Export or Check writes nothing for the files.
        switch ( GetAction() ) {
          case ExportAction.Export:
            foreach ( ExportedFile file in fFiles ) {
              file.WriteToReport(X,true);
            }
            break;
          case ExportAction.Check:
            WriteFilesToXsdCheckReport(X, fFiles);
            break;
        } //switch
      }
    }

    /// <summary>
    /// Main and sub files are always listed during a check, and other types only when their errors
    /// reach Info. File headers appear only when more than one file is listed. For example, one
    /// MainFile plus a Warrant without such errors lists only the main file, with no header.
    /// </summary>
    private void WriteFilesToXsdCheckReport( ExchangeReportFormer X, List<ExportedFile> aFiles ) {
      List<ExportedFile> filesToShow = new List<ExportedFile>();
      foreach ( ExportedFile file in aFiles ) {
        switch ( file.Type ) {
          case FileType.MainFile:
          case FileType.SubFile:
            filesToShow.Add(file);
            break;
          default:
            if ( (int)file.MaxErrorLevel() >= (int)ErrorLevel.Info )
              filesToShow.Add(file);
            break;
        } //switch
      } // for
      bool needsFileHeaders = filesToShow.Count > 1;
      foreach ( ExportedFile file in filesToShow ) {
        file.WriteToReport(X, needsFileHeaders);
      } //for
    }

    /// <summary>
    /// Applies the same file selection and header rule as WriteFilesToXsdCheckReport, but writes to
    /// the grid builder.
    /// </summary>
    private void WriteFilesToXsdCheckExlogBuilder( ExlogGridBuilder X, List<ExportedFile> aFiles ) {
      List<ExportedFile> filesToShow = new List<ExportedFile>();
      foreach ( ExportedFile file in aFiles ) {
        switch ( file.Type ) {
          case FileType.MainFile:
          case FileType.SubFile:
            filesToShow.Add(file);
            break;
          default:
            if ( (int)file.MaxErrorLevel() >= (int)ErrorLevel.Info )
              filesToShow.Add(file);
            break;
        } //switch
      } // for
      bool needsFileHeaders = filesToShow.Count > 1;
      foreach ( ExportedFile file in filesToShow ) {
        file.WriteToExlogBuilder(X, needsFileHeaders);
      } //for
    }

    private ExportAction GetAction() {
      if ( Parent != null )
        return Parent.Action;
      return ExportAction.Export;
    }

    internal void AddErrorsEpilogue() {
      CommonErrors.AddEpilogue();
      foreach ( ExportedFile file in fFiles ) {
        file.AddErrorsEpilogue();
      }
    }



    /// <summary>
    /// Mirrors WriteToReport for the grid view. The difference is that an incomplete document gets
    /// a red warning inside a common-errors group, and that group is created even when CommonErrors
    /// is empty.
    /// </summary>
    internal void WriteToExlogBuilder( ExlogGridBuilder X, bool aNeedsDocHeader ) {
      if ( aNeedsDocHeader && Doc != null ) {
        string sDocBanner = "Документ: " + Doc.Caption(true, true)
                 + "\n" + Doc.Stream.Sender.Caption(Person.CaptionType.Alt, Person.CaptionInn.Simple) + "\n"
                 + Doc.Stream.Name;
        X.CreateDocumentGroup(this, sDocBanner);
      }
      if ( CommonErrors.Count > 0 ) {
        X.CreateDocumentCommonErrorsGroup(this);
        X.AppendErrorsList(CommonErrors);
        if ( aNeedsDocHeader && !IsCompleted )
          X.AddCustomError(ErrorLevel.WarningRed, "Документ не выгружен или выгружен не полностью.");
      } else {
        if ( aNeedsDocHeader && !IsCompleted ) {
          X.CreateDocumentCommonErrorsGroup(this);
          X.AddCustomError(ErrorLevel.WarningRed, "Документ не выгружен или выгружен не полностью.");
        }
      }
      List<ExportedFile> filesToWrite = fFiles.Where(dFile => !(dFile.FileName ?? "").IsNullOrEmpty() || dFile.Errors.Count > 0).ToList();
      if ( filesToWrite.Count == 0 ) {
        // The common-errors group is created here whether or not one was already created above,
        // and the empty-result message is added to it.
        X.CreateDocumentCommonErrorsGroup(this);
        if ( (int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Critical ) {
          X.AddCustomError(ErrorLevel.WarningRed, ExportResult.SwitchAction(GetAction(), "Документ не был выгружен.", "Документ не был сформирован для проверки."));
        } else {
          X.AddCustomError(ErrorLevel.WarningRed, ExportResult.SwitchAction(GetAction(), "Выгруженные файлы отсутствуют.", "Сформированные файлы отсутствуют."));
        }
      } else {
        switch ( GetAction() ) {
          case ExportAction.Export:
            foreach ( ExportedFile file in fFiles ) {
              file.WriteToExlogBuilder(X, true);
            }
            break;
          case ExportAction.Check:
            WriteFilesToXsdCheckExlogBuilder(X, fFiles);
            break;
        } //switch
      }
    }
  }
}
