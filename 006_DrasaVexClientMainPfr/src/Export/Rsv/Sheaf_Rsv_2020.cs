/*
 * Writes one XML report file of insurance contribution calculations, with the format version
 * chosen from the reporting period. BeforeStartSheaf sets fVer, and the schema name, header,
 * taxpayer block and section output all branch on it. DoStartSheaf reads the liquidation flag,
 * place code, period and options, then opens the file in Windows-1251. It writes the Файл and
 * Документ headers, opens РасчетСВ and adds the engine-built sections. ExportSheet then appends
 * one ПерсСвСтрахЛиц node per person record, and DoEndOfSheetAdding closes the three open nodes in
 * reverse order of opening.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
  /// <summary>
  /// дАННЫЕ ДЛЯ формирования обязательного пакета электронной учетной и отчетной документации U.SP.EP.RSV
  /// </summary>
  internal class Sheaf_Rsv_2020 : PfrExportSheafBase
  {
    /// <summary>
    /// Form versions the export can target. None is only the default value, and every switch on
    /// fVer treats it like 5.03, while Write_Taxpayer's explicit v503 check treats it otherwise.
    /// </summary>
    protected enum EnVer
    { 
      None = 0,
      v502 = 502,
      v503 = 503
    }
    
    protected const string cFormVersion502 = "5.02";
    protected const string cFormVersion503 = "5.03";
    protected const string cKnd = "1151111";

    /// <summary>
    /// Typed view of Master, set in DoStartSheaf; if Master is not a Master_Rsv_2020, the cast
    /// yields null and reading KprCells throws.
    /// </summary>
    protected Master_Rsv_2020 fMyMaster;
      
    protected IKprCellsStorage fKprCells;
    
    protected string fFileID;
    /// <summary>
    /// True whenever the liquidation cell holds any non-empty string; it drives the period code and
    /// the reorganisation block.
    /// </summary>
    protected bool fIsLiquidation;  
    protected string fPlaceCode;
    protected int fPeriodYear;
    protected string fPeriodCode;
    /// <summary>
    /// Stays false unless OptionsRec exists and enables it; when true, every month of every record
    /// is written, even with zero sums.
    /// </summary>
    protected bool fExportAllMonths;
    protected bool fIsCorrection;
    protected EnVer fVer;
    
    protected override void BeforeStartSheaf()
    {
      base.BeforeStartSheaf();

      // The period's timer is compared with the Q4 2020 timer: for example, Q3 2020 is earlier and
      // gets 5.02, while Q4 2020 and any later period get 5.03.
      var vTimer = Master.Doc.Period.GetTimer();
      if (vTimer < PeriodsDict.YMTimer(2020, B2WMonth.Quartal4)) { fVer = EnVer.v502; return; }
      fVer = EnVer.v503;      
    }
    
    protected override void FillSchemaInfo()
    {
      base.FillSchemaInfo();
      
      switch (fVer)
      {
        // The schema file name must match the ВерсФорм written in WriteHeader, since both come
        // from the same fVer.
        case EnVer.v502: { Result.Schema = "NO_RASCHSV_1_162_00_05_02_07.xsd"; break; }
        default: { Result.Schema = "NO_RASCHSV_1_162_00_05_03_03.xsd"; break; }
      }       
      Result.SchemaCheckMethod = SchemaCheckMethod.Schematron;
    }

    protected override void DoStartSheaf(object aAddInfo)
    {
      fMyMaster = Master as Master_Rsv_2020;
      
      fKprCells = fMyMaster.KprCells;
      
      // Cell coordinates are passed as they stand; only emptiness of this cell matters here.
      fIsLiquidation = fKprCells.GetString(60, 5, 2, 0, 0).NotNullOrEmpty();
      fPlaceCode = fKprCells.GetString(60, 610, 2, 0, 0);
  
      fPeriodYear = Master.Doc.Period.Year;
      // Needs fIsLiquidation already read, because liquidation switches to a separate code table.
      fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature);
      
      fIsCorrection = Master.Doc.IsCorrection();
              
      // Reset first so a missing OptionsRec leaves the non-zero-only mode.
      fExportAllMonths = false;
      if (fMyMaster.OptionsRec != null)
      {
        fExportAllMonths = fMyMaster.OptionsRec.ExportAllMonths;
      }
      
      // The same ID serves as the file name and as the ИдФайл attribute in WriteHeader.
      fFileID = GenerateFileIDForImns("NO_RASCHSV_");
      
      string vPath = Path.Combine(Master.Folder, fFileID + ".xml");
      OpenXml(vPath, Stuff.Windows1251);
      fXml.StartXml();
      
      // WriteHeader leaves Файл and Документ open so that РасчетСВ and all later person nodes nest
      // inside them until DoEndOfSheetAdding.
      WriteHeader();
      fXml.OpenNode("РасчетСВ");
      WriteSections12();
    }

    protected override void DoEndOfSheetAdding()
    {
      fXml.CloseNode("РасчетСВ");
      fXml.CloseNode("Документ");            
      fXml.CloseNode("Файл");            
      fXml.EndXml();
    }
    
    public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
    {
      // A record of another type gives null here, and the next use of vRec would then throw.
      var vRec = aRecord as DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020.RootRec;
      
      bool vIsP2Deleted = false; // ИСКЛ.ДОК
      // A cancelling record is marked as annulled only in a correction document; in a primary
      // document it is exported in full.
      if ((fIsCorrection) && (vRec.IsCancelling))
      {
        vIsP2Deleted = true;
      }
      
      // All person output is written inside the range opened for this subdocument ID and ends when
      // the using block disposes it.
      using (OpenSubdocRange(aSubDocID, "main"))      
      {
        fXml.OpenNode("ПерсСвСтрахЛиц");      
        if (vIsP2Deleted) { fXml.AddAttribute("ПрАннулир", "1"); }
        
        fXml.OpenNode("ДанФЛПолуч");      
        fXml.AddAttributeN("ИННФЛ", vRec.Inn);                          
        fXml.AddAttribute("СНИЛС", vRec.Snils);
        fXml.AddAttribute("ДатаРожд", vRec.BirthDate.StableToString());                                

        fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(vRec.CitizenshipID));        

        fXml.AddAttribute("Пол", GenderToCode(vRec.Gender));
        fXml.AddAttribute("КодВидДок", PassportTypesDict.GetCodeByID(vRec.CertType));                
        fXml.AddAttribute("СерНомДок", vRec.SeriesNumber);                
               
        WriteFioForImns(vRec.Surname, vRec.Name, vRec.Patronymic, EnWriteFio.wfRRN);                        
        fXml.CloseNode();      
        
        // An annulled person carries only identity data, with no payment block.
        if (!vIsP2Deleted) { WritePayments(vRec); }
        
        fXml.CloseNode();
      }        
    }   	

    /// <summary>
    /// Male maps to "1" and Female to "2"; any other value writes an empty Пол attribute.
    /// </summary>
    static string GenderToCode(BioGender aValue)
    {
      switch (aValue)
      {
        case BioGender.Male: return "1";
        case BioGender.Female: return "2";
        default: return "";
      }      
    }
    
    private void WriteHeader()
    {
      fXml.OpenNode("Файл");
      
      switch (fVer)
      {
        case EnVer.v502: { fXml.AddAttribute("ВерсФорм", cFormVersion502); break; }
        default: { fXml.AddAttribute("ВерсФорм", cFormVersion503); break; }
      }
      
      fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
      fXml.AddAttribute("ИдФайл", fFileID);
            
      fXml.OpenNode("Документ");
      fXml.AddAttribute("КНД", cKnd);
      fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
      fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber.StableToString());
      fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
      fXml.AddAttribute("Период", fPeriodCode);
      fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
      fXml.AddAttribute("ПоМесту", fPlaceCode);                  

      Write_Taxpayer();
      WriteSigner();
    }
    
    /// <summary>
    /// Returns a period code: for a normal report Q3 gives "33"; for liquidation a legal person in
    /// Q4 gives "90" and a private person in Q1 gives "83". Any other month, or any nature other
    /// than these two, falls through to "00".
    /// </summary>
    string GetPeriodCode(Period aPeriod, bool aIsLiquidation, PersonNature aNature)
    {
      if (!aIsLiquidation) 
      {
        switch (aPeriod.Month)
        {
          case B2WMonth.Quartal1: { return "21"; }
          case B2WMonth.Quartal2: { return "31"; }
          case B2WMonth.Quartal3: { return "33"; }
          case B2WMonth.Quartal4: { return "34"; }
          default: { break; }
        }
      }      
      else
      {
        switch (aNature)
        {
          case PersonNature.LegalPerson: 
          {
            switch (aPeriod.Month)
            {
              case B2WMonth.Quartal1: { return "51"; }
              case B2WMonth.Quartal2: { return "52"; }
              case B2WMonth.Quartal3: { return "53"; }
              case B2WMonth.Quartal4: { return "90"; }
            }
            break;
          }
          case PersonNature.PrivatePerson:
          {
            switch (aPeriod.Month)
            {
              case B2WMonth.Quartal1: { return "83"; }
              case B2WMonth.Quartal2: { return "84"; }
              case B2WMonth.Quartal3: { return "85"; }
              case B2WMonth.Quartal4: { return "86"; }
            }
            break;
          }
        }        
      }
      
      return "00";
    }
    
    private void Write_Taxpayer()
    {      
      fXml.OpenNode("СвНП");
      
      // The average headcount attribute exists only in 5.03, so a 5.02 report omits it.
      if (fVer == EnVer.v503)
      {
        fXml.AddAttributeN("СрЧисл", fKprCells.GetNuInt(60, 21, 2, 0, 0));
      }
      
      fXml.AddAttribute("ОКВЭД", Master.Subjects.Tp.OKVED);
      fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);
      
      // A nature other than legal or private person writes neither НПЮЛ nor НПФЛ, leaving СвНП
      // with only its attributes.
      switch (Master.Subjects.Tp.Nature)
      {
        case PersonNature.LegalPerson: 
        {
          Write_Taxpayer_Legal();
          break;
        }
        case PersonNature.PrivatePerson:
        {
          Write_Taxpayer_PrivatePerson();
          break;
        }
      }
      fXml.CloseNode();                       
    }
    
    private void Write_Taxpayer_Legal()
    {      
      fXml.OpenNode("НПЮЛ");
      fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);      
      fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);                
      fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);
      // The reorganisation details, with form, INN and KPP read from report cells, are nested only
      // in a liquidation report.
      if (fIsLiquidation)
      {
        fXml.OpenNode("СвРеоргЮЛ");        
        fXml.AddAttribute("ФормРеорг", fKprCells.GetString(60, 7, 2, 0, 0));
        fXml.AddAttributeN("ИННЮЛ", fKprCells.GetString(60, 8, 2, 0, 0));
        fXml.AddAttributeN("КПП", fKprCells.GetString(60, 10, 2, 0, 0));
        fXml.CloseNode();      
      }
      fXml.CloseNode();              
    }

    private void Write_Taxpayer_PrivatePerson()
    {
      fXml.OpenNode("НПФЛ");    
      fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);                
      WriteFioForImns(Master.Subjects.Tp.Fio, "ФИО", EnWriteFio.wfRRN);
      fXml.CloseNode();              
    }
    
    /// <summary>
    /// Пишет данные об одном подписанте; заметим, что в кпр 2020 может быть только ОДИН подписант,
    /// поэтому мы берем 1-го попавшегося.
    /// </summary>
    private void WriteSigner()
    {
      fXml.OpenNode("Подписант");
      
      // Only the first signer is used, and any further ones are ignored.
      ExchangeSubjects.DocSign vSign = Master.Subjects.Signers.FirstOrDefault();
      
      if (vSign != null)
      {
        // The taxpayer signing in person gets sign "1" with a required name; anyone else gets "2",
        // an optional name, and a СвПред node naming the authorising document.
        if (vSign.SignerType == KprSignType.Taxpayer)
        {
          fXml.AddAttribute("ПрПодп", "1");       
          WriteFioForImns(vSign.Fio, EnWriteFio.wfRRN);
        }
        else
        {
          fXml.AddAttribute("ПрПодп", "2");       
          if (!vSign.Fio.IsEmpty())
          {
            WriteFioForImns(vSign.Fio, EnWriteFio.wfRRN);            
          }
          fXml.OpenNode("СвПред");
          fXml.AddAttribute("НаимДок", vSign.PresentDoc);
          fXml.AddAttributeN("НаимОрг", vSign.PresentOrgName);          
          fXml.CloseNode();      
        }
      }
      else
      {
        // Without a signer, only a warning is recorded, and an empty Подписант node is still
        // written and closed.
        AddError(DrasaVex.Enums.ErrorLevel.Warning, "В документе отсутствуют подписи.", ErrorFlags.None);
      }

      fXml.CloseNode();                    
    }
    
    private void WritePayments(RootRec aRecord)
    {
      bool vExportMains;
      bool vExportAdds;
      // In all-months mode any record counts; otherwise a record counts only if at least one of
      // months 1 to 3 has a non-zero sum.
      if (fExportAllMonths)
      {
        vExportMains = aRecord.MainRecs.Count > 0;
        vExportAdds = aRecord.AddRecs.Count > 0;
      }
      else 
      {            
        // Сначала проверим наличие ненулевых значений, чтобы избежать выгрузки "пустых" тегов
        vExportMains = aRecord.MainRecs.Any(x => (!x.IsMonthContainsOnlyZeroSums(1)) 
                                              || (!x.IsMonthContainsOnlyZeroSums(2)) 
                                              || (!x.IsMonthContainsOnlyZeroSums(3)));

        vExportAdds = aRecord.AddRecs.Any(x => (!x.IsMonthContainsOnlyZeroSums(1)) 
                                            || (!x.IsMonthContainsOnlyZeroSums(2)) 
                                            || (!x.IsMonthContainsOnlyZeroSums(3)));        
      }
      // With nothing to write, the whole СвВыплСВОПС node is skipped instead of emitting empty
      // tags.
      if ((!vExportMains) && (!vExportAdds))
      {
        return;
      }
      
      fXml.OpenNode("СвВыплСВОПС");                  

      // СвВыпл is opened whenever the section is, and holds one СвВыплМК per qualifying month of
      // each main record.
      fXml.OpenNode("СвВыпл");
      foreach (var vMain in aRecord.MainRecs)
      {
        // Months 1 to 3 are the months within the reported quarter.
        for (int vMonth = 1; vMonth <= 3; vMonth++)
        {
          if ((fExportAllMonths) || (!vMain.IsMonthContainsOnlyZeroSums(vMonth)))
          { 
            fXml.OpenNode("СвВыплМК");

            fXml.AddAttribute("Месяц", vMonth.StableToString());
            fXml.AddAttribute("КодКатЛиц", vMain.Code);

            // СумВыпл is always written; the base, civil-contract base and charged contribution
            // attributes appear only when non-zero.
            fXml.AddAttribute("СумВыпл", vMain.GetFees(vMonth).StableToString(2, true));            
            if (vMain.GetBase(vMonth) != 0) fXml.AddAttribute("ВыплОПС", vMain.GetBase(vMonth).StableToString(2, true));
            if (vMain.GetCivilBase(vMonth) != 0) fXml.AddAttribute("ВыплОПСДог", vMain.GetCivilBase(vMonth).StableToString(2, true));            
            if (vMain.GetTax(vMonth) != 0) fXml.AddAttribute("НачислСВ", vMain.GetTax(vMonth).StableToString(2, true));            
            
            fXml.CloseNode();                      
          }
        }
      }      
      fXml.CloseNode();

      // Unlike СвВыпл, the additional-rate block is opened only when at least one additional
      // record qualifies.
      if (vExportAdds)
      {
        fXml.OpenNode("ВыплСВДоп");
        foreach (var vAdd in aRecord.AddRecs)
        {
          for (int vMonth = 1; vMonth <= 3; vMonth++)
          {
            if ((fExportAllMonths) || (!vAdd.IsMonthContainsOnlyZeroSums(vMonth)))
            { 
              fXml.OpenNode("ВыплСВДопМТ");
              fXml.AddAttribute("Месяц", vMonth.StableToString());
              fXml.AddAttribute("КодСтрахЛиц", vAdd.Code);
              fXml.AddAttribute("ВыплСВ", vAdd.GetFees(vMonth).StableToString(2, true));   
              // For additional-rate records, both payment and charge are written even when their
              // value is zero.
              fXml.AddAttribute("НачислСВ", vAdd.GetTax(vMonth).StableToString(2, true));
              fXml.CloseNode();                      
            }
          }
        }
        fXml.CloseNode();
      }
      
      fXml.CloseNode();     
    }

    private void WriteSections12()
    {
      // Both versions export the same two paths through the KPR engine and differ only in the
      // numeric engine ID passed.
      switch (fVer)
      {
        case EnVer.v502: 
        {
          this.ExportSubTagsByKprEngine(779, "/Файл/Документ/РасчетСВ/ОбязПлатСВ",  "/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ"  ); 
          break;
        }
        default: 
        {
          this.ExportSubTagsByKprEngine(100779, "/Файл/Документ/РасчетСВ/ОбязПлатСВ",  "/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ"  ); 
          break;
        }
      }      
    }
  }
}
