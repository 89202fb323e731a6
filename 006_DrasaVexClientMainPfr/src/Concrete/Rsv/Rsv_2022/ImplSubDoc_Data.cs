/*
 * Defines the per-person data subdoc of the 2022 RSV. It creates this subdoc's record and cached
 * box, fills a new subdoc for a person, maps stored cells back to a person for linking, and hands
 * raw export to Raw_Rsv. PopulateNewSubDoc loads the options subdoc into a cache that batch calls
 * can reuse. In a correction document with CopyCorrOrigin set, it copies the person's preceding
 * corrected subdoc; otherwise it copies the options defaults. Identity fields from the TrPfrPerson
 * are then written over either source.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Module.Interface;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
  {
  class ImplSubDoc_Data : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
    {
    #region Описатели



    public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
      {
      // One RootBox per class name is reused from the cache; false is the non-options flag,
      // matching CreateRecord.
      return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(false));
      }

    public ISDRootRecord CreateRecord()
      {
      var dResult = new RootRec(false);
      return dResult;
      }

    /// <summary>
    /// Lookups reused across PopulateNewSubDoc calls; MakeNonLoaded resets all three fields to
    /// null.
    /// </summary>
    private class TPopulateCache: PopulateNewSubdocCacheBase<TPopulateCache>
      {
      public RootRec OptionsRec;
      public YearDocCorrections YearCorrCache;
      public PeriodDocCorrections PeriodCorrCache;


      protected override void MakeNonLoaded()
        {
        OptionsRec = null;
        YearCorrCache = null;
        PeriodCorrCache = null;
        }
      }


    public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocContext,
      TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
      {
      RootRec dRec = aRecord as RootRec;


      TPopulateCache dCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
      // Loads the options record only when the cache does not hold one yet; the "as" cast yields
      // null if the subdoc is missing or of another type.
      if(dCache.OptionsRec == null)
        dCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2022) as RootRec;
      // With no person, nothing is filled, but the options record is already cached for later
      // batch calls.
      if(aPfrPerson == null)
        return;

      var dOptionsRec = dCache.OptionsRec;
      bool dCorrOriginCopied = false;
      // Without an options record, the subdoc keeps its CreateRecord defaults and only the person
      // fields are set.
      if(dOptionsRec != null)
        {
        if(dOptionsRec.CopyCorrOrigin)
          {
          var dDoc = aDocContext.Doc;
          if(dDoc.IsCorrection()) // Если копирование для корректирующей отчетности
            {
            // Looks up the preceding corrected subdoc for this document, stream, period and
            // person.
            PreceededSubDocInfo dSubDocInfo = WcfPfrFormQueries.Rsv2022_GetPreceededCorrectedSubDoc(
              dDoc.ID, dDoc.Stream.ID, dDoc.Period.ID, aPfrPerson.Id,
              dCache.PeriodCorrCache);
            // If no preceding subdoc is found, dCorrOriginCopied stays false and the options
            // defaults are copied instead.
            if(dSubDocInfo != null)
              {
              PfrDocContext.ReadSubDocContentFromAnotherSubDoc(dRec, dSubDocInfo.DbNo,
                dSubDocInfo.SubDocID);
              dCorrOriginCopied = true;
              }
            }
          }

        if(!dCorrOriginCopied)
          {
          dRec.AssignFrom(dOptionsRec);
          dRec.CopyCorrOrigin = false; // Чтобы после создания не было копирования "Из основного отчета". Т.к. флаг записался в подчиненный отчет.
          // ExportAllMonths is also cleared after copying, so the option value does not carry into
          // the new subdoc.
          dRec.ExportAllMonths = false;
          }
        }

      // Заполнение ФИО, даты рождения и ИНН из Базы данных учета взносов.

      if(aPfrPerson != null)
        {
        // These fields overwrite whatever was copied above, including the content taken from the
        // correction origin.
        dRec.Surname = aPfrPerson.Surname;
        dRec.Name = aPfrPerson.Name;
        dRec.Patronymic = aPfrPerson.Patronymic;
        dRec.Inn = aPfrPerson.Inn;
        dRec.Snils = aPfrPerson.Snils;
        dRec.BirthDate = aPfrPerson.BirthDate;
        dRec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
        dRec.Gender = aPfrPerson.Gender;
        if(aPfrPerson.Passport != null)
          {
          dRec.CertType = aPfrPerson.Passport.PassportTypeId;
          // Series and number are joined with a space into the single SeriesNumber field, matching
          // PassportCombinedSerAndNum in GetFieldSet.
          dRec.SeriesNumber = Stuff.Combine(aPfrPerson.Passport.Series, " ", aPfrPerson.Passport.Number);
          }
        }
      }

    #endregion

    #region Другое

    public bool IsSpecial()
      {
      return false;
      }

    public SubDocCaptionRule CaptionRule()
      {
      // The caption comes from the person's name, so GetCaption returns null.
      return SubDocCaptionRule.Fio;
      }

    public string GetCaption(ISubDocExItem aItem = null)
      {
      return null;
      }

    public int GetSortWeight()
      {
      return 0;
      }

    public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
      {
      return true; // Клонировать подчиненные документы можно
      }


    #endregion

    #region IPfrSubDocPersonLinkingImplementer Members

    PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
      {
      // These flags match the fields FillPerson reads from the cells.
      return PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn
        | PersonLinkFieldSet.HasBirthDate | PersonLinkFieldSet.PassportCombinedSerAndNum
        | PersonLinkFieldSet.HasCitizenship | PersonLinkFieldSet.HasGender;
      }

    /// <summary>
    /// Must list every cell key that FillPerson reads; the name parts come from express fields
    /// instead.
    /// </summary>
    private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord
      = new List<PfrKey>()
        {
        PfrKey.RsvSnils, PfrKey.RsvInn, PfrKey.RsvBirthDate,
        PfrKey.RsvCitizenshipID, PfrKey.RsvGender,
        PfrKey.RsvCertType, PfrKey.RsvSeriesNumber
        };
    List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
      {
      return c__CellKeysForLoadPersonRecord;
      }

    void IPfrSubDocPersonLinkingImplementer.FillPerson(
      PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
      {
      aResPerson.Surname = aExFields.Surname;
      aResPerson.Name = aExFields.Name;
      aResPerson.Patronymic = aExFields.Patronymic;
      aResPerson.Snils = aCells.GetString(PfrKey.RsvSnils);
      aResPerson.Inn = aCells.GetString(PfrKey.RsvInn);
      aResPerson.BirthDate = aCells.GetDate(PfrKey.RsvBirthDate);
      // A missing citizenship gives null, a missing gender gives None and a missing certificate
      // type gives 0.
      aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.RsvCitizenshipID);
      aResPerson.Gender = aCells.GetEnum(PfrKey.RsvGender, BioGender.None);
      aResPerson.PassportType = aCells.GetInt(PfrKey.RsvCertType, 0);
      aResPerson.SerNum = aCells.GetString(PfrKey.RsvSeriesNumber);
      aResPerson.IsPassportSeparated = false; // !!!! ВАЖНО В РСВ всегда вместе поля Серия номер пасп.
      }
    #endregion

    #region IPfrRawSubDocExporter Members

    bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
      {
      // Raw export applies only to RsvData2022 subdocs in the "main" volume.
      return aRecord.SubDocType == PfrSubDocType.RsvData2022 && aVolumeCode == ImplDoc.cMainVolumeCode;
      }

    void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
      {
      Raw_Rsv.RawExportSubDoc_Rsv_2022(aXml, aRecord);
      }
    #endregion
    }
  }
