using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.RawPersons
{
  class RawPersImporter
  {
    public ImpOptions Options;
    public Person Taxpayer;

    string fCriticalError = null;
    // true, если пользователь отказался от продолжения приема данных
    bool fAbortedByUser = false;
    bool fNeedCallerRefresh = false;
    Guid fEmployerID;
    protected ExistingPersonsDict fExistingPersons; // чуть ранее загруженный словарь сотрудников
    List<TError> fErrors = new List<TError>();

    // список загруженных из файла сотрудников
    protected readonly List<ImPfrPerson> fImPersons = new List<ImPfrPerson>();
    protected readonly MultiMap<string, ImPfrPerson> fImPersonsByFio = new MultiMap<string, ImPfrPerson>();

    //------------------------------------------------------------------------

    //------------------------------------------------------------------------
    // получить от пользователя настройки импорта и импортировать сведения о сотрудниках
    // возвращает true, если что-то было импортировано и надо обновить список в кладчике
    public static bool AskAndImportPfrPersons(Person aTaxpayer)
    {
      // спросить настройки импорта
      ImpOptions opt = AskForOptions(aTaxpayer);
      if (opt == null) return false;

      // The constructor is private, so this factory is the only way to run an import.
      RawPersImporter importer = new RawPersImporter
      {
        Taxpayer = aTaxpayer,
        Options = opt,
      };
      return importer.ExecuteImport();
    }

    //------------------------------------------------------------------------
    // получить от пользователя параметры импорта
    // возвращает null, если пользователь не захотел импортировать
    static ImpOptions AskForOptions(Person aTaxpayer)
    {
      return RawPersImpOptForm.Execute();
    }


    private RawPersImporter() { }

    //------------------------------------------------------------------------
    // процедура импорта
    // возвращает = true, если надо обновить список сотрудников в вызывающем модуле
    bool ExecuteImport()
    {
      fErrors = new List<TError>();
      fCriticalError = null;

      // The taxpayer's ID scopes both the existing-person lookup and the employer of newly created
      // records.
      fEmployerID = Taxpayer.ID.ID;
      fAbortedByUser = false;
      fNeedCallerRefresh = false;

      try
      {

        // - выполнение импорта
        // - работающий по таймеру прогрессбар
        // - ловля ошибок с выдачей сообщений
        // - выдача сообщений
        ProgressManager.Execute(aProgress => IntExecuteImport(aProgress), "Импорт справочника сотрудников", null, true);
      }
      // критические ошибки
      catch (ExchangeCriticalErrorException e) { SetCriticalError(e.Message); }
      catch (ExchangeFatalErrorException e) { SetCriticalError(e.Message); }
      catch (XmlException e) { SetCriticalError("Ошибка формата XML, строка " + e.LineNumber.ToString() + ", позиция " + e.LinePosition.ToString() + ": " + e.Message); }
      catch (IOException e) { SetCriticalError("Ошибка при чтении файла: " + e.Message.EndWith(".")); }
      // пользователь прервал импорт
      catch (ExchangeUserBreakException) { fAbortedByUser = true; }

      finally
      {
        FinalizeImport();
      }

      // The summary is shown only after a save phase that was not stopped by the user. A critical
      // error during saving still shows it.
      if (fNeedCallerRefresh && !fAbortedByUser) ShowFinalResult();
      return fNeedCallerRefresh;
    } // ExecuteImport()

    //------------------------------------------------------------------------
    // этот вызов заворачивается в прогрессбар, там можно выдавать сообщения об ошибках и т.д. и отслеживать нажатие кнопки "стоп"
    void IntExecuteImport(IProgressBlock aProgress)
    {
      // помещаем название стадии и бар в первую строку (т.е. в основной статус-бар)
      aProgress.SetAppearance(true, 1, 1);

      // 1 - загружаем список сотрудников из файла
      aProgress.SubCaption = "Чтение сведений из файла";
      aProgress.Position = 0;
      aProgress.StopEnabled = true;
      LoadPersonsList(Options.FileName);
      CheckUserBreak(aProgress);

      // 2 - прочитать текущий список сотрудников
      aProgress.SubCaption = "Чтение имеющегося справочника сотрудников";
      aProgress.Position = 0.1d;
      aProgress.StopEnabled = true;
      LoadExistingPersons();
      CheckUserBreak(aProgress);

      // 3 - связать прочитанное с текущим
      aProgress.SubCaption = "Проверка и связывание с имеющимся в базе данных справочником";
      aProgress.ExecuteProjected(x => LinkLoadedPersons(x), 0.3d, 0.5d);      // 0.3 - 0.5

      // 4 - выдать проблемных сотрудников; спросить, что делать дальше
      if (!CheckAndAskForBadlyLinkedPersons(aProgress))
        return;

      // From here on the database may change, so the caller must refresh even if saving is stopped
      // or fails part way.
      fNeedCallerRefresh = true;

      // 5 - сохранить импортированные записи
      aProgress.SubCaption = "Сохранение импортированных данных";
      aProgress.ExecuteProjected(x => SaveLoadedPersons(x), 0.5d, 1d); // 0.5 - 1.0
    } // IntExecuteImport()

    //------------------------------------------------------------------------
    // загрузить имеющийся у нас список обычных сотрудников
    void LoadExistingPersons()
    {
      fExistingPersons = new ExistingPersonsDict();
      fExistingPersons.LoadFromEmployer(fEmployerID);
    } // LoadExistingPersons()

    //------------------------------------------------------------------------
    // загрузить содержимое указанного файла
    void LoadPersonsList(string aFileName)
    {
      if (!File.Exists(aFileName))
        throw CriticalError("Файл " + aFileName + " не найден.");

      XDocument doc;
      // DTD processing is ignored and no resolver is used, so the file cannot pull in external
      // entities or other resources.
      XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
      using (XmlReader reader = XmlReader.Create(aFileName, settings))
        doc = XDocument.Load(reader, LoadOptions.SetLineInfo);
      // A wrong root element ends the import before anything is read or written.
      if (doc.Root.Name != "PfrPersons")
        throw CriticalError("Ожидается корневой узел PfrPersons. Вероятно, загружаемый файл не является файлом со списком сотрудников, экспортированным из Баланса-2W.");

      foreach (XElement xpers in doc.Root.Elements("Person"))
      {
        // загружаем узел с информацией о человеке
        ImPfrPerson pers = LoadPersonFromRawNode(xpers);
        // Every person read is added to both the flat list and the full-name map. Linking walks
        // the map, while saving and the summary walk the list.
        if (pers != null) RegisterImportedPerson(pers);
      }
    }
    //------------------------------------------------------------------------
    // прочитать загружаемый раздел По-2 и сформировать запись о сотруднике
    ImPfrPerson LoadPersonFromRawNode(XElement aNode)
    {
      ImPfrPerson aPers = new ImPfrPerson(); // запись для загруженных сведений

      aPers.Surname = aNode.StringAttribute("Surname", "");
      aPers.Name = aNode.StringAttribute("Name", "");
      aPers.Patronymic = aNode.StringAttribute("Patronymic", "");
      aPers.BirthDate = aNode.DateAttribute("BirthDate");

      int gender = aNode.IntAttribute("Gender", 0);
      switch (gender)
      {
        case 1: aPers.Gender = BioGender.Male; break;
        case 2: aPers.Gender = BioGender.Female; break;
        default: aPers.Gender = BioGender.None; break;
      }

      aPers.HomePhone = aNode.StringAttribute("HomePhone", "");
      aPers.WorkPhone = aNode.StringAttribute("WorkPhone", "");
      aPers.Inn = aNode.StringAttribute("Inn", "");

      // The pension number is stored in the form UnpackSnils returns, and that form is used as the
      // lookup key in FindBySnils.
      aPers.Snils = B2Validators.UnpackSnils(aNode.StringAttribute("PfrNumber", ""));
      aPers.TabNumber = aNode.StringAttribute("TabNumber", "");

      aPers.Passport.DocType = PassportTypesDict.GetIDByB2WID(aNode.IntAttribute("PType", 0));
      aPers.Passport.Series = aNode.StringAttribute("PSeries", "");
      aPers.Passport.Number = aNode.StringAttribute("PNumber", "");
      aPers.Passport.IssueDate = aNode.DateAttribute("PDate");
      aPers.Passport.IssueOrg = aNode.StringAttribute("POrg", "");

      // Any birthplace code other than 0 or 1 falls back to Code0, unlike the resident status,
      // which falls back to None.
      int bpt = aNode.IntAttribute("BPT", 0);
      switch (bpt)
      {
        case 0: aPers.BirthPlaceType = PfrBirthPlaceType.Standard; break;
        case 1: aPers.BirthPlaceType = PfrBirthPlaceType.NonStandard; break;
        default: aPers.BirthPlaceType = PfrBirthPlaceType.Standard; break;
      }
      aPers.BirthCountry = aNode.StringAttribute("BP4", "");
      aPers.BirthRegion = aNode.StringAttribute("BP3", "");
      aPers.BirthDistrict = aNode.StringAttribute("BP2", "");
      aPers.BirthCity = aNode.StringAttribute("BP1", "");


      aPers.CitizenshipCountryId = CountriesDict.RecognizeCountryAndGetId(aNode.StringAttribute("CitizCode", ""));

      int rstat = aNode.IntAttribute("ResidentStatus", 0);
      switch (rstat)
      {
        case 0: aPers.ResidentStatus = PfrResidentStatus.Resident; break;
        case 1: aPers.ResidentStatus = PfrResidentStatus.NonResident; break;
        case 2: aPers.ResidentStatus = PfrResidentStatus.NRSpecialist; break;
        case 3: aPers.ResidentStatus = PfrResidentStatus.NRAssistant; break;
        case 4: aPers.ResidentStatus = PfrResidentStatus.NRRefugee; break;
        case 5: aPers.ResidentStatus = PfrResidentStatus.Patent; break;
        case 6: aPers.ResidentStatus = PfrResidentStatus.ResSpecialist; break;
        case 7: aPers.ResidentStatus = PfrResidentStatus.Remote; break;
        case 8: aPers.ResidentStatus = PfrResidentStatus.NREaes; break;
        case 20: aPers.ResidentStatus = PfrResidentStatus.ForAgent; break;
        default: aPers.ResidentStatus = PfrResidentStatus.None; break;
      }

      aPers.DismissDate = aNode.DateAttribute("DismissDate");

      LoadRawPersonAddress(aNode, "Reg-", aPers.RegAddress);
      aPers.IsActualAddress = aNode.BoolAttribute("IsActAddr", false);
      // The actual address is read only when the flag is set; otherwise ActualAddress is left as
      // the record was created.
      if (aPers.IsActualAddress) LoadRawPersonAddress(aNode, "Act-", aPers.ActualAddress);

      aPers.ForeignCountryId = CountriesDict.RecognizeCountryAndGetId(aNode.StringAttribute("ForeignCountryCode", ""));
      aPers.ForeignAddress = aNode.StringAttribute("ForeignAddress", "");

      return aPers;
    }

    //------------------------------------------------------------------------
    // загружает содержимое аддреса специфичного типа из данных, считанных из По-2
    void LoadRawPersonAddress(XElement aNode, string aPrefix, ImPfrAddress aRec)
    {
      // 1 - РФ; 2 - Зарубежный; 3 - НСА
      int addressType = aNode.IntAttribute(aPrefix + "Type", 0);
      // Any type other than 1..3, including a missing attribute, leaves the address record
      // untouched.
      switch (addressType)
      {
        case 1:
          aRec.AddressType = PfrAddressType.Kladr;
          aRec.ZipCode = aNode.StringAttribute(aPrefix + "PostIndex", "");
          aRec.RegionId = RegionsDict.RegionIdByRegionCode(aNode.StringAttribute(aPrefix + "RegionCode", ""));
          aRec.Area = aNode.StringAttribute(aPrefix + "Area", "");
          aRec.City = aNode.StringAttribute(aPrefix + "City", "");
          aRec.Locality = aNode.StringAttribute(aPrefix + "Point", "");
          aRec.Street = aNode.StringAttribute(aPrefix + "Street", "");
          aRec.House = aNode.StringAttribute(aPrefix + "House", "");
          aRec.Build = aNode.StringAttribute(aPrefix + "Build", "");
          aRec.Apartment = aNode.StringAttribute(aPrefix + "Flat", "");
          aRec.AbArea = aNode.StringAttribute(aPrefix + "AbArea", "");
          aRec.AbCity = aNode.StringAttribute(aPrefix + "AbCity", "");
          aRec.AbLocality = aNode.StringAttribute(aPrefix + "AbPoint", "");
          aRec.AbStreet = aNode.StringAttribute(aPrefix + "AbStreet", "");
          break;
        case 2:
          aRec.AddressType = PfrAddressType.Foreign;
          aRec.ZipCode = aNode.StringAttribute(aPrefix + "PostIndex", "");
          // The country code is read without the prefix, so registration and actual foreign
          // addresses share one attribute.
          aRec.CountryId = CountriesDict.RecognizeCountryAndGetId(aNode.StringAttribute("CountryCode", ""));
          aRec.NonStruct = aNode.StringAttribute(aPrefix + "NonStruct", "");
          break;
        case 3:
          aRec.AddressType = PfrAddressType.NonStruct;
          aRec.ZipCode = aNode.StringAttribute(aPrefix + "PostIndex", "");
          aRec.NonStruct = aNode.StringAttribute(aPrefix + "NonStruct", "");
          break;
      }
    } // LoadRawPersonAddress()

    //------------------------------------------------------------------------
    // связать загруженных сотрудников с имеющимися в базе данных
    void LinkLoadedPersons(IProgressBlock aProgress)
    {
      LinkPersonsBySnils(aProgress);
    } // LinkLoadedPersons()

    //------------------------------------------------------------------------
    // сохранить загруженных сотрудников
    void SaveLoadedPersons(IProgressBlock aProgress)
    {
      aProgress.StopEnabled = true;

      int maxCnt = fImPersons.Count;
      int cnt = 0; // текущий итем
      foreach (ImPfrPerson impPers in fImPersons)
      {
        cnt++;
        // Dividing by maxCnt + 1 keeps the position below 1.0 even on the last item; for example,
        // 4 people give 0.2 … 0.8. ExecuteProjected maps this onto the 0.5–1.0 part of the bar.
        aProgress.Position = (double)cnt / (maxCnt + 1);
        // Stopping during saving leaves the people already saved in the database. ExecuteImport
        // then skips the summary but still returns true, so the caller refreshes.
        CheckUserBreak(aProgress);
        SaveImportedPerson(impPers);
      }
    }

    //------------------------------------------------------------------------
    // выдать итог по выполнению процедуры импорта
    // внимание, это вызывается уже после блока с прогрессбаром
    void ShowFinalResult()
    {
      string msg = "";

      msg = "Всего сотрудников в загружаемом файле: " + fImPersons.Count.ToString() + "\r\n";
      msg += "Не импортировано проблемных сотрудников: " + fImPersons.Count(x => x.IsBad).ToString() + "\r\n";

      msg += "Импортировано с созданием новых записей в БД: " + fImPersons.Count(x => x.SaveResult == EnImPersonResult.CreatedNew).ToString() + "\r\n";

      switch (Options.CollisionAction)
      {
        case EnPersCollision.DontImport:
          msg += "Не импортировано ввиду нахождения такого же сотрудника в БД: " + fImPersons.Count(x => x.SaveResult == EnImPersonResult.Skipped).ToString() + "\r\n";
          break;

        case EnPersCollision.Replace:
          msg += "Импортировано с заменой сведений об имеющемся в БД сотруднике: " + fImPersons.Count(x => x.SaveResult == EnImPersonResult.Replaced).ToString() + "\r\n";
          break;

        case EnPersCollision.Enrich:
          msg += "Импортировано с заполнением пустых полей в сведениях об имеющемся в БД сотруднике: " + fImPersons.Count(x => x.SaveResult == EnImPersonResult.Enriched).ToString() + "\r\n";
          break;
      }

      msg += "Всего импортировано сведений о сотрудниках: " + fImPersons.Count(x => x.SaveResult == EnImPersonResult.CreatedNew || x.SaveResult == EnImPersonResult.Replaced || x.SaveResult == EnImPersonResult.Enriched).ToString() + "\r\n";

      OiDialogs.InfoMsgBox(msg, "Результаты импорта справочника сотрудников");
    } // ShowFinalResult()

    //------------------------------------------------------------------------
    // завершение по всякому, т.е. в том числе и по ошибке
    void FinalizeImport()
    {
    } // FinalizeImport()

    //------------------------------------------------------------------------
    // выбросить критическую ошибку, после которой надо прервать экспорт, но выдать минимальное сообщение и закрыть диалоги
    protected ExchangeCriticalErrorException CriticalError(string aMessage)
    {
      return new ExchangeCriticalErrorException(aMessage);
    }

    //------------------------------------------------------------------------
    // добавить ошибку
    protected void AddError(string aMessage)
    {
      fErrors.Add(new TError { Message = aMessage });
    }

    //------------------------------------------------------------------------
    // запомнить факт критической ошибки, для обработки в владельце
    protected void SetCriticalError(string aMessage)
    {
      fCriticalError = aMessage;
    }

    //------------------------------------------------------------------------
    // проверить, не нажал ли пользователь стоп
    void CheckUserBreak(IProgressBlock aProgress)
    {
      if (aProgress == null) return;

      // Throwing here unwinds IntExecuteImport at once. ExecuteImport catches the exception and
      // returns without the summary.
      if (aProgress.IsStopPressed(true))
      {
        fAbortedByUser = true;
        throw new ExchangeUserBreakException();
      }
    } // CheckUserBreak()

    //------------------------------------------------------------------------
    // установка связей импортированных сотрудников с существующими сотрудниками методом уточнения
    protected void LinkPersonsBySnils(IProgressBlock aProgress)
    {
      aProgress.StopEnabled = true;
      int maxCnt = fImPersonsByFio.AllCoupledCount();
      int cnt = 0; // текущий итем

      // Groups are keyed by upper-cased "surname|name|patronymic", so every imported person is
      // visited exactly once, inside the group of people who share their full name within the
      // file.
      foreach (IMultiMapItem<ImPfrPerson> grp in fImPersonsByFio.AllCoupledValues())
      {
        cnt++;
        // The same +1 trick. The position stays within 0..1 of the 0.3–0.5 projected range.
        aProgress.Position = (double)cnt / (maxCnt + 1);
        CheckUserBreak(aProgress);

        // в импортируемом файле только один сотрудник с такой фамилией, именем и отчеством
        if (grp.Count == 1)
          LinkPersonsBySnils_SingleWithThisFio(grp[0]);

        // сложный случай - в группе несколько сотрудников с такой же фамилией, именем и отчеством
        else if (grp.Count > 1)
          LinkPersonsBySnils_SeveralWithThisFio(grp);
      }
    }

    // обработать загружаемого  сотрудника с фамилией, именем, отчеством в составе группы сотрудников, где такая фамилия, имя и отчество - значит группу из одного элемента
    void LinkPersonsBySnils_SingleWithThisFio(ImPfrPerson aImPerson)
    {
      ImPfrPerson impPerson = aImPerson;
      bool hasInn = impPerson.Inn.NotNullOrEmpty();
      bool hasSnils = impPerson.Snils.NotNullOrEmpty();

      // Lookup order is pension number, then tax number, then full name. The first hit wins, and
      // only the first of several database matches is taken as the candidate.
      if (hasSnils)
      {
        IReadOnlyList<FoundPfrPerson2> r = fExistingPersons.FindBySnils(impPerson.Snils);
        if (r.Count > 0)
        {
          impPerson.Candidate2 = r[0];
          return;
        }
      }
      if (hasInn)
      {
        IReadOnlyList<FoundPfrPerson2> r = fExistingPersons.FindByInn(impPerson.Inn);
        if (r.Count > 0)
        {
          impPerson.Candidate2 = r[0];
          return;
        }
      }

      if (impPerson.Surname.NotNullOrEmpty())
      {
        IReadOnlyList<FoundPfrPerson2> r = fExistingPersons.FindByFio(impPerson.Surname, impPerson.Name, impPerson.Patronymic);
        if (r.Count == 1)
        {
          FoundPfrPerson2 dbPerson = r[0];

          // A single database namesake whose pension number is filled in is treated as a different
          // person: a pension-number match would already have returned above. New records get
          // CreateAction = Create; linked ones keep Candidate2 and go through the collision option
          // when saving.
          if (hasSnils && dbPerson.Snils.NotNullOrEmpty())
          {
            impPerson.CreateAction = EnImPersonAction.Create;
            return;
          }

          // The same reasoning for the tax number. Both numbers filled on both sides but not
          // matching means a new person, not an update of the namesake.
          if (hasInn && dbPerson.Inn.NotNullOrEmpty())
          {
            impPerson.CreateAction = EnImPersonAction.Create;
            return;
          }

          // The namesake is taken as the same person only when at least one identifying number is
          // missing on one side.
          impPerson.Candidate2 = dbPerson;
        }

        // в базе данных нет сотрудника с такими же фамилией, именем и отчеством - означает, что загруженного сотрудника можно смело добавлять
        else if (r.Count == 0)
        {
          impPerson.CreateAction = (EnImPersonAction.Create);
        }

        // наиболее неприятный случай - в базе данных несколько сотрудников с такой же фамилией, именем и отчеством, а у загружаемого сотрудника либо отсутствует СНИЛС,
        // либо у кого-то из найденных он не заполнен;
        // приходится признать запись подозрительной
        else
        {
          // With several database namesakes, the imported person can only be added as new when it
          // has a pension number and every namesake has one too. Then none of them can be this
          // person, since the pension-number lookup found nothing.
          bool foundPersonsHaveNoSnils = r.Any(x => x.Snils.IsNullOrEmpty());
          if (hasSnils && !foundPersonsHaveNoSnils)
          {
            impPerson.CreateAction = EnImPersonAction.Create;
            return;
          }

          // A flagged person stays in fImPersons but SaveImportedPerson skips it. The summary
          // counts such people as not imported.
          impPerson.IsBad = true;

          string msg = "Сотрудник " + Stuff.Fio(impPerson.Surname, impPerson.Name, impPerson.Patronymic) + ": ";
          if (hasSnils)
          {
            if (foundPersonsHaveNoSnils)
              msg += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но без СНИЛС. Таким образом, нет возможности установить, имеет ли отношение загружаемый сотрудник к тому, что присутствует в базе данных. ";
            else
              msg += "в ипортируемом файле присутствует СНИЛС; в базе данных нет сотрудника с указанным СНИЛС; в базе данных присутствует несколько сотрудников с такими же фамилиями, именами и отчествами. ";
          }
          else
          {
            msg += "в импортируемом файле отсутствует СНИЛС, поэтому идентификация возможна только по фамилии, имени и отчеству. Однако в базе данных имеется несколько сотрудников с точно такой же фамилией, именем и отчеством. ";
          }
          msg += "Ввиду указанной неоднозначности сотрудник импортирован не будет. Данные по нему необходимо ввести вручную.";

          impPerson.BadMessage = msg;
        }
      }

      // нет фамилии и СНИЛС - ну не бывает такой строки у нас, значит и не импортируем
      else
      {
        // This branch is reached whenever the surname is empty, even if a pension or tax number is
        // present but found no match.
        impPerson.IsBad = true;
        impPerson.BadMessage = "У сотрудника отсутствует фамилия и СНИЛС. Данные по сотруднику импортировать невозможно.";
      }
    }


    // обработать загружаемого  сотрудника с фамилией, именем, отчеством в составе группы сотрудников, где такая фамилия, имя и отчество - elements у нее > 1
    void LinkPersonsBySnils_SeveralWithThisFio(IReadOnlyList<ImPfrPerson> aImPersons)
    {
      List<ImPfrPerson> unclearPersons = null;
      foreach (ImPfrPerson impPerson in aImPersons)
      {
        bool hasInn = impPerson.Inn.NotNullOrEmpty();
        bool hasSnils = impPerson.Snils.NotNullOrEmpty();

        if (hasSnils)
        {
          IReadOnlyList<FoundPfrPerson2> r = fExistingPersons.FindBySnils(impPerson.Snils);
          if (r.Count > 0)
          {
            impPerson.Candidate2 = r[0];
            continue;
          }
        }
        if (hasInn)
        {
          IReadOnlyList<FoundPfrPerson2> r = fExistingPersons.FindByInn(impPerson.Inn);
          if (r.Count > 0)
          {
            impPerson.Candidate2 = r[0];
            continue;
          }
        }

        // People in the group already linked by pension or tax number are done. Only the rest need
        // the full-name check against the database.
        if (unclearPersons == null) unclearPersons = new List<ImPfrPerson>();
        unclearPersons.Add(impPerson);
      }

      if (unclearPersons != null)
      {
        ImPfrPerson firstPers = aImPersons[0];

        // All members of the group share the same key, so the first person's name stands for the
        // whole group in the database lookup.
        IReadOnlyList<FoundPfrPerson2> r2 = fExistingPersons.FindByFio(firstPers.Surname, firstPers.Name, firstPers.Patronymic);

        // в базе данных нет сотрудников с такими же фамилией, именем и отчеством - означает, что загруженных сотрудников можно смело добавлять
        if (r2.Count == 0)
        {
          // With no database namesakes, every member of the group not already linked above is
          // marked Create. Linked people keep Candidate2 and go through the collision option.
          foreach (ImPfrPerson impPerson in unclearPersons)
            impPerson.CreateAction = EnImPersonAction.Create;
        }

        else
        {
          bool foundPersonsHaveNoSnils = r2.Any(x => x.Snils.IsNullOrEmpty());
          // в базе данных есть сотрудники с такой же фамилией, именем и отчеством, и у всех заполнен СНИЛС:
          // - если СНИЛС в загружаемом файле есть, то сотрудник будет добавлен
          // - если СНИЛС отсутствует, сотрудник помечается как некорректный
          if (!foundPersonsHaveNoSnils)
          {
            foreach (ImPfrPerson impPerson in unclearPersons)
            {
              if (impPerson.Snils.NotNullOrEmpty())
                impPerson.CreateAction = EnImPersonAction.Create;
            }

            // Removing the resolved people leaves only those to be flagged. Anyone left without a
            // pension number is always flagged.
            unclearPersons.RemoveAll(x => x.CreateAction == EnImPersonAction.Create);
          }

          foreach (ImPfrPerson impPerson in unclearPersons)
          {
            impPerson.IsBad = true;

            string msg = "Сотрудник " + Stuff.Fio(impPerson.Surname, impPerson.Name, impPerson.Patronymic) + " (ИНН " + (impPerson.Inn.NotNullOrEmpty() ? impPerson.Inn : "отсутствует") + ", " + (impPerson.RegAddress.IsEmpty() ? "адрес отсутствует" : "адрес " + impPerson.RegAddress.FineAddressString()) + "): ";

            // r2.Count is always above zero inside this else, so the final else branch never runs.
            if (r2.Count > 0)
            {
              if (impPerson.Snils.IsNullOrEmpty())
                msg += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, а у загружаемого сотрудника отсутствует СНИЛС. Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
              else if (foundPersonsHaveNoSnils)
                msg += "в базе данных присутствует сотрудник с такой же фамилией, именем и отчеством, но с отсутствующим СНИЛС. Нет возможности установить, имеет ли загружаемый сотрудник отношение к тому, что присутствует в базе данных. ";
              else
                msg += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
            }
            else
            {
              msg += "не удается уверенно связать данного сотрудника с тем, что есть в базе данных. ";
            }


            msg += "Сотрудник импортирован не будет. Данные по нему необходимо ввести вручную.";

            impPerson.BadMessage = msg;
          }

        }
      }
    } // LinkPersonsBySnils_SeveralWithThisFio()


    // получить сотрудников, что-то с которыми не так (толком не связались со старыми сотрудниками)
    protected List<ImPfrPerson> GetBadPersons()
    {
      return fImPersons.Where(x => x.IsBad).ToList();
    }

    // сгенерить ключ для загруженного сотрудника в словаре fImPersonsByFio
    protected static string FioKey(string aSurname, string aName, string aPatronymic)
    {
      // Upper-casing makes full names that differ only in letter case fall into the same group.
      // The separator keeps "AB|C" apart from "A|BC".
      return Stuff.XToUpper(aSurname + "|" + aName + "|" + aPatronymic);
    }

    //------------------------------------------------------------------------
    // почистить список для сотрудников
    protected void ClearImportedPersons()
    {
      fImPersons.Clear();
      fImPersonsByFio.Clear();
    }

    //------------------------------------------------------------------------
    // поместить запись сотрудника в два списка и вернуть ее
    protected ImPfrPerson RegisterImportedPerson(ImPfrPerson aPerson)
    {
      string fioKey = FioKey(aPerson.Surname, aPerson.Name, aPerson.Patronymic);
      fImPersons.Add(aPerson);
      fImPersonsByFio.Add(fioKey, aPerson);
      return aPerson;
    } // RegisterImportedPerson()


    //------------------------------------------------------------------------
    // проверить, что все его сотрудники сопоставлены со словарем старых сотрудников
    //  и если что-то есть проблемное, то ругнуться и спросить пользователя, что дальше делать;
    // возвращает false, если пользователь решил прервать операцию
    protected bool CheckAndAskForBadlyLinkedPersons(IProgressBlock aProgress)
    {
      List<ImPfrPerson> badPersons = GetBadPersons();
      int cntFound = badPersons.Count;

      if (cntFound == 0)  // нет проблемных сотрудников
        return true;

      string logText = LogBadlyLinkedPersons(badPersons);
      CheckUserBreak(aProgress);


      // если попадаются проблемные сотрудники, спросим у пользователя
      bool dResult = false;

      // Unreachable with a non-empty list, since LogBadlyLinkedPersons always appends the total
      // line.
      if (Stuff.IsNullOrEmpty(logText)) return true;      // строка с описанием проблем может и не сформироваться - тогда продолжаем без вопроса

      // вызываем форму с предупреждением о проблемных сотрудниках в основном потоке
      aProgress.InvokeInMainThread(delegate
      {
        dResult = RawPersCollisionsForm.Execute(logText);
      });

      // Declining the dialog stops before saving, so fNeedCallerRefresh stays false and the
      // database stays as it was.
      if (!dResult) return false;

      return true;
    }


    //------------------------------------------------------------------------
    // заметки по проблемным сотрудникам
    string LogBadlyLinkedPersons(List<ImPfrPerson> aBadPersons)
    {
      int cntFound = aBadPersons.Count;

      if (cntFound == 0)  // нет проблемных сотрудников
        return null;

      int et = 0;
      StringBuilder collisionsLogSb = new StringBuilder();
      foreach (ImPfrPerson badPers in aBadPersons)
      {
        et++;
        // Only the first 200 messages are listed, then a note about the limit. The total below
        // always counts every flagged person.
        if (et <= 200)
        {
          collisionsLogSb.Append(badPers.BadMessage);
          collisionsLogSb.Append("\r\n\r\n");
        }
        else
        {
          collisionsLogSb.Append("Подробная информация по проблемным сотрудникам ограничена 200 записями.");
          collisionsLogSb.Append("\r\n\r\n");
          break;
        }
      }

      collisionsLogSb.Append("Всего проблемных сотрудников: " + aBadPersons.Count.ToString() + ".\r\n\r\n");
      return collisionsLogSb.ToString();
    } // LogBadlyLinkedPersons()

    //------------------------------------------------------------------------
    // сохранить импортированного сотрудника
    // возвращает false, если сотрудник помечен как проблемный
    protected bool SaveImportedPerson(ImPfrPerson aPerson)
    {
      // Flagged people are never written, whatever collision option was chosen.
      if (aPerson.IsBad) return false;

      // если запись не была сохранена, сохраняем
      if (!aPerson.IsSaved)
      {
        // если просто надо создать новую запись, то создаем
        if (aPerson.CreateAction == EnImPersonAction.Create)
        {
          aPerson.Candidate2 = CreateNewPerson(aPerson);
          // Resetting the action means that a repeat call would go through the collision branch
          // rather than create a second copy.
          aPerson.CreateAction = EnImPersonAction.None;
          aPerson.SaveResult = EnImPersonResult.CreatedNew;
          aPerson.IsSaved = true;
        }

        // сохраняем согласно критерию коллизий
        else switch (Options.CollisionAction)
          {
            case EnPersCollision.DontImport:
              aPerson.SaveResult = EnImPersonResult.Skipped;
              break;

            case EnPersCollision.Enrich:
              EnrichExistingPerson(aPerson);
              aPerson.SaveResult = EnImPersonResult.Enriched;
              aPerson.IsSaved = true;
              break;

            case EnPersCollision.Replace:
              ReplaceExistingPerson(aPerson);
              aPerson.SaveResult = EnImPersonResult.Replaced;
              aPerson.IsSaved = true;
              break;

          }
      }

      return true;
    }

    //------------------------------------------------------------------------
    // сохранить импортированного сотрудника как новый
    FoundPfrPerson2 CreateNewPerson(ImPfrPerson aImPerson)
    {
      TrPfrPerson record = new TrPfrPerson(fEmployerID);
      aImPerson.SaveToRecord(record);
      // Every field is marked changed so that the new record is saved in full.
      record.MarkAllChanged(true);
      Guid gid = WcfPfrPersonQueries.SavePfrPerson_Solo(record, false);

      // The returned FoundPfrPerson2 mirrors the saved record and becomes Candidate2.
      FoundPfrPerson2 r = new FoundPfrPerson2
      {
        ID = gid,
        Surname = record.Surname,
        Name = record.Name,
        Patronymic = record.Patronymic,
        Inn = record.Inn,
        Snils = record.Snils,
        PassportCertType = record.Passport !=null ? record.Passport.PassportTypeId.Denull() : 0,
        PassportSeries = record.Passport != null ? record.Passport.Series : null,
        PassportNumber = record.Passport != null ? record.Passport.Number : null
      };
      return r;
    }

    //------------------------------------------------------------------------
    // обогатить существующего сотрудника
    void EnrichExistingPerson(ImPfrPerson aImPerson)
    {
      if (aImPerson.Candidate2 != null && !aImPerson.Candidate2.ID.IsEmpty())
      {
        TrPfrPerson record = TrPfrPerson.LoadRecord(aImPerson.Candidate2.ID, true, true);
        if (record == null) return;

        // The copy taken before the changes lets PopAndMarkChanges tell whether anything differs.
        // Unchanged records are not saved.
        record.PushCopy();

        aImPerson.EnrichRecord(record);

        if (record.PopAndMarkChanges())
        {
          Guid resultingGid = record.Save(true);
          // Save may return a different ID, so the candidate is updated to point at the stored
          // record.
          aImPerson.Candidate2.ID = resultingGid;
        }
      }
    }

    //------------------------------------------------------------------------
    // заменить существующего сотрудника
    void ReplaceExistingPerson(ImPfrPerson aImPerson)
    {
      if (aImPerson.Candidate2 != null && !aImPerson.Candidate2.ID.IsEmpty())
      {
        TrPfrPerson record = TrPfrPerson.LoadRecord(aImPerson.Candidate2.ID, true, true);
        if (record == null) return;

        record.PushCopy();

        // Unlike EnrichRecord, SaveToRecord writes all imported fields over the loaded record.
        aImPerson.SaveToRecord(record);

        if (record.PopAndMarkChanges())
        {
          Guid resultingGid = record.Save(true);
          aImPerson.Candidate2.ID = resultingGid;
        }
      }
    }
    //========================================================================
    private class TError
    {
      public string Message;
    }

  }
}
