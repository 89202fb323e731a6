/*
 * Runs an external converter program for a document and reads back the files it produced. Install
 * data is looked up once per process into static fields: a folder from the registry, the
 * executable in it, and a manifest that is queried by form number.
 * RunImporterByExcelConectorToDocument checks support, makes a temp working folder, writes a task
 * XML and passes this object to ExconWaitForm. It then reads the outcome that StartConverter,
 * WaitForConverterFinished and RegisterUserBreak recorded to decide whether to parse the result
 * XML.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;

using System.Xml.Linq;
using System.Xml;

namespace DrasaVex.Client.Main.Export.ExcelConnectors
  {
  internal class ExcelConnector
    {
    private const String cStdTitle = "Загрузка из Excel";
    /// <summary>
    /// These fields are static, so every connector instance shares the install lookup. The flag is
    /// set even when the lookup found nothing, so the lookup is not repeated while this process
    /// runs.
    /// </summary>
    private static Boolean fIsManifestLazyLoaded;
    private static String fConverterFolder;
    private static String fExeFileName;
    private static ExconManifest fManifest;

    internal String WorkingFolder;
    internal String TaskFile;
    internal String ResultFileName;
    internal ExconResult Result;
    private EnProcessState fProcessState;
    private Process fProcess;
    private EnFinishResult fFinishResult;
    private String fLastError;

    private static void EnsureManifestLazyLoaded()
      {
      if (!fIsManifestLazyLoaded)
        {
        PerformLazyLoading();
        fIsManifestLazyLoaded = true;
        }
      }

    /// <summary>
    /// Stops at the first missing piece and leaves the later fields null. With no registry path,
    /// nothing is set. With no executable, the folder also stays unset. With no manifest file, or
    /// when LoadFromFile returns null, the folder and executable are kept but the manifest is not.
    /// CheckCanRunForDocument tells these cases apart by which fields are null.
    /// </summary>
    private static void PerformLazyLoading()
      {
      fManifest = null;
      fExeFileName = null;
      fConverterFolder = null;

      String path;
      path = Stuff.GetRegValue_String(true, "SOFTWARE\\Wow6432Node\\Sample Vendor\\B2ConverterPlugin", "Path", null, StuffRegistry.None);
      if (path.IsNullOrEmpty())
        {
        return;
        }

      var exeFileName = Path.Combine(path, "B2ConverterPlugin.exe");
      if (!File.Exists(exeFileName))
        {
        return;
        }

      fExeFileName = exeFileName;
      fConverterFolder = path;

      var manifFileName = Path.Combine(path, "Manifest.xml");
      if (!File.Exists(manifFileName))
        {
        return;
        }

      var manif = ExconManifest.LoadFromFile(manifFileName);
      if (manif == null)
        {
        return;
        }

      fManifest = manif;
      }

    /// <summary>
    /// Converts the form number text with StableToInt, passing 0 as the default, and hands the
    /// result to the integer overload.
    /// </summary>
    public static Boolean CanRunForDocument(String aFormNum)
      {
      return CanRunForDocument(aFormNum.StableToInt(0));
      }

    /// <summary>
    /// Returns false whenever no manifest was loaded and gives no reason; CheckCanRunForDocument
    /// supplies the reason.
    /// </summary>
    public static Boolean CanRunForDocument(Int32 aFormNum)
      {
      EnsureManifestLazyLoaded();

      if (fManifest == null)
        {
        return false;
        }

      return fManifest.CanRunForDocument(aFormNum);
      }

    /// <summary>
    /// Returns null in every failure or cancel case, first showing a message box when there is text
    /// to show. A non-null result can still have IsCompleted false, so the caller has to check it.
    /// </summary>
    public ExconResult RunImporterByExcelConectorToDocument(DocSlot aDoc)
      {
      String message = null;
      EnsureManifestLazyLoaded();

      if (!CheckCanRunForDocument(aDoc, out message))
        {
        OiDialogs.ErrorMsgBox(message, cStdTitle);
        return null;
        }

      WorkingFolder = Stuff.CreateFolderInTempFolder("B2ConvPlugin", true, out message);
      if (WorkingFolder.IsNullOrEmpty())
        {
        OiDialogs.ErrorMsgBox(message, cStdTitle);
        return null;
        }

      if (!CreateTaskFileSafe(aDoc, out message))
        {
        OiDialogs.ErrorMsgBox(message, cStdTitle);
        return null;
        }

      // Resets the run state and blocks until the wait form returns. The switch below reads
      // fFinishResult as the form left it; None means no outcome was recorded.
      RunWaitFormAndStartConverter();

      switch (fFinishResult)
        {
        case EnFinishResult.None:
        case EnFinishResult.UserBreak:
          return null;

        case EnFinishResult.Error:
          if (fLastError.NotNullOrEmpty())
            {
            OiDialogs.ErrorMsgBox(fLastError, cStdTitle);
            }

          return null;

        case EnFinishResult.Completed:
          var res = ParseResultFile(out message);
          if (res == null)
            {
            if (message.NotNullOrEmpty())
              {
              OiDialogs.ErrorMsgBox(message, cStdTitle);
              }

            return null;
            }

          return res;
        }

      return null;
      }

    private Boolean CheckCanRunForDocument(DocSlot aDoc, out String rErrorMessage)
      {
      rErrorMessage = null;
      EnsureManifestLazyLoaded();

      if (fConverterFolder.IsNullOrEmpty() || fExeFileName.IsNullOrEmpty())
        {
        rErrorMessage = "Приложение коннектора не установлено или не найдено на данном компьютере.";
        return false;
        }

      if (fManifest == null)
        {
        rErrorMessage = "Не найден интерфейсный файл коннектора. Возможно, приложение коннектора установлено некорректно.";
        return false;
        }

      if (!CanRunForDocument(aDoc.DocForm.FormNum))
        {
        rErrorMessage = "Импорт коннектором Excel для данной отчетной формы не реализован.";
        return false;
        }

      return true;
      }

    /// <summary>
    /// Fails by two routes: Stuff.SafeIO returns false with its own message, or CreateTaskFile
    /// returns false with the message it set. Either route returns false.
    /// </summary>
    private Boolean CreateTaskFileSafe(DocSlot aDoc, out String rErrorMessage)
      {
      Boolean dRes1 = false;
      String dErrorMessage = null;

      Boolean doRes0 = Stuff.SafeIO(
        () => { dRes1 = CreateTaskFile(aDoc, out dErrorMessage); },
        out rErrorMessage);

      if (!doRes0)
        {
        return false;
        }

      if (!dRes1)
        {
        rErrorMessage = dErrorMessage;
        return false;
        }

      return true;
      }

    private Boolean CreateTaskFile(DocSlot aDoc, out String rErrorMessage)
      {
      rErrorMessage = null;

      // One token names both files so that a task and its result pair up; token T gives
      // B2ConvTask-T.xml and B2ConvResult-T.xml.
      String token = Stuff.NewGuidAsToken();
      String taskFile = Path.Combine(WorkingFolder, String.Concat("B2ConvTask-", token, ".xml"));
      String resultFile = String.Concat("B2ConvResult-", token, ".xml");

      XmlFormer fm = XmlFormer.CreateForFileWriting(taskFile, null);
      fm.StartXml();

      fm.OpenNode("Root");
      fm.AddAttribute("Task", "ImportToEditingDocument");
      fm.AddAttribute("Template", aDoc.DocForm.FormNum.ToString());
      fm.AddAttribute("PeriodYear", aDoc.Period.Year.ToString());
      fm.AddAttribute("PeriodMonth", aDoc.Period.B2WMonthID.ToString());
      fm.AddAttribute("XsdPath", TemplateProvider.GetSchemaFilesFolder());
      fm.AddAttribute("UserFolder", WorkingFolder);
      // Only the bare result name goes into the task, with the folder given separately as
      // UserFolder. ResultFileName below keeps the full path, which ParseResultFile checks.
      fm.AddAttribute("ResultFile", resultFile);
      fm.CloseNode();

      fm.EndXml();

      TaskFile = taskFile;
      ResultFileName = Path.Combine(WorkingFolder, resultFile);

      return true;
      }

    /// <summary>
    /// Starts the process at most once per run: any state other than None returns true without
    /// starting again. An exception at launch records Error with its message and returns false.
    /// </summary>
    internal Boolean StartConverter()
      {
      if (fProcessState != EnProcessState.None)
        {
        return true;
        }

      fProcess = null;
      try
        {
        fProcess = Process.Start(fExeFileName, "-f \"" + TaskFile + "\"");
        }
      catch (Exception ex)
        {
        fProcessState = EnProcessState.Finished;
        fFinishResult = EnFinishResult.Error;
        fLastError = "Ошибка при запуске программы коннектора " + fExeFileName + ":\r\n" + ex.Message;
        return false;
        }

      fProcessState = EnProcessState.Started;
      return true;
      }

    /// <summary>
    /// Returns true when there is nothing left to wait for, including when no process was started
    /// or a wait error was recorded, and false only when the timeout runs out. An exit is recorded
    /// as Completed without reading the exit code; ParseResultFile judges the outcome from the
    /// result file.
    /// </summary>
    internal Boolean WaitForConverterFinished(Int32 aMilliseconds)
      {
      if (fProcessState != EnProcessState.Started || fProcess == null)
        {
        return true;
        }

      Boolean res = true;
      try
        {
        res = fProcess.WaitForExit(aMilliseconds);
        }
      catch (Exception ex)
        {
        fProcessState = EnProcessState.Finished;
        fFinishResult = EnFinishResult.Error;
        fLastError = "Ошибка при ожидании завершения работы коннектора " + fExeFileName + ":\r\n" + ex.Message;
        return true;
        }

      if (res)
        {
        fProcessState = EnProcessState.Finished;
        fFinishResult = EnFinishResult.Completed;
        return true;
        }

      return false;
      }

    /// <summary>
    /// Sets UserBreak as the outcome in any state but moves only Started to Finished. The process
    /// itself is not stopped here. Once the state is Finished, StartConverter and
    /// WaitForConverterFinished do nothing.
    /// </summary>
    internal void RegisterUserBreak()
      {
      if (fProcessState == EnProcessState.Started)
        {
        fProcessState = EnProcessState.Finished;
        }

      fFinishResult = EnFinishResult.UserBreak;
      }

    private void RunWaitFormAndStartConverter()
      {
      // Resets every run field so a reused connector does not carry the previous outcome into this
      // run.
      fLastError = null;
      fProcessState = EnProcessState.None;
      fProcess = null;
      fFinishResult = EnFinishResult.None;
      ExconWaitForm.Execute(this);

      // Dispose errors are swallowed so that cleanup cannot replace the outcome already recorded.
      if (fProcess != null)
        {
        try
          {
          fProcess.Dispose();
          }
        catch { }

        fProcess = null;
        }
      }

    /// <summary>
    /// Returns null with a message when the file is missing, cannot be loaded, or is not rooted at
    /// Root. Otherwise it returns a result, even when IsCompleted is false or no element qualifies.
    /// </summary>
    private ExconResult ParseResultFile(out String rErrorMessage)
      {
      rErrorMessage = null;

      if (!File.Exists(ResultFileName))
        {
        rErrorMessage = "Не найден результат работы конвертера. Загрузка невозможна.";
        return null;
        }

      XDocument doc = null;

      try
        {
        doc = XDocument.Load(ResultFileName);
        }
      catch (XmlException ex)
        {
        rErrorMessage = "Ошибка XML в файле результата работы конвертера: " + ex.Message;
        return null;
        }
      catch (Exception ex)
        {
        rErrorMessage = "Ошибка чтения файла результата работы конвертера: " + ex.Message;
        return null;
        }

      if (doc.Root.Name != "Root")
        {
        rErrorMessage = "Ошибка в файле результата работы конвертера: ожидается узел Root.";
        return null;
        }

      var isCompleted = doc.Root.BoolAttribute("IsCompleted", false);

      var res = new ExconResult();

      if (isCompleted)
        {
        res.IsCompleted = true;
        }
      else
        {
        res.IsCompleted = false;
        }

      // A DocFile is kept only if it has Type DocForImport, a non-empty FileName, and a Format of
      // Official or Internal. The continue inside the switch moves on to the next element.
      foreach (var item in doc.Root.Elements("DocFile"))
        {
        if (item.StringAttribute("Type", "") != "DocForImport")
          {
          continue;
          }

        var fileItem = new ExconFile();
        fileItem.FileName = item.StringAttribute("FileName", "");
        if (fileItem.FileName.IsNullOrEmpty())
          {
          continue;
          }
        // The name is taken relative to WorkingFolder; Path.Combine returns it unchanged if it is
        // already rooted.
        fileItem.FileName = Path.Combine(WorkingFolder, fileItem.FileName);
        fileItem.IsMain = item.BoolAttribute("IsMain", false);

        switch (item.StringAttribute("Format", ""))
          {
          case "Official":
            fileItem.Format = ExconFileFormat.Official;
            break;

          case "Internal":
            fileItem.Format = ExconFileFormat.Raw;
            break;

          default:
            continue;
          }

        res.AddFileToImport(fileItem);
        }		

      return res;
      }

    private enum EnProcessState
      {
      None = 0,
      Started = 1,
      Finished = 2
      }

    private enum EnFinishResult
      {
      None = 0,
      Completed = 1,
      UserBreak = 2,
      Error = 3
      }
    }
  }
