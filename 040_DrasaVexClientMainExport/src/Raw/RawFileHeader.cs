/*
 * Parses the header of a B2RawDoc XML file into six nested holder objects. ReadFromXml checks the
 * root name, then looks up Source, Taxpayer, AccStream, Template, TimePeriod and Doc in turn as
 * direct children of the root. It stops with a message at the first one that is missing, and
 * holders filled before that point stay filled. Missing attributes read as empty strings or 0, and
 * text codes are mapped to enums, with unknown codes becoming None. Cell data is not read here.
 */
using System;
using System.Xml.Linq;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Raw
{
  public class RawFileHeader
  {
    /// <summary>
    /// The holders are created once and filled in place, so a second ReadFromXml overwrites the
    /// values from the first.
    /// </summary>
    public readonly TSource Source = new TSource();
    public readonly TTaxpayer Taxpayer = new TTaxpayer();
    public readonly TAccStream AccStream = new TAccStream();
    public readonly TTemplate Template = new TTemplate();
    public readonly TTimePeriod TimePeriod   = new TTimePeriod();
    public readonly TDoc Doc = new TDoc();


    public bool ReadFromXml(System.Xml.Linq.XDocument aXml, out string rErrorMessage)
    {
      XElement lNodeX = null;
      rErrorMessage = null;

      // The comparison uses a name with no namespace, so a root in any namespace is rejected;
      // FindNode looks up the children the same way.
      if (aXml.Root.Name != "B2RawDoc")
      {
        rErrorMessage = "Неверное имя корневого узла (" + aXml.Root.Name + ", ожидается B2RawDoc). Возможно, данный файл не является файлом внутреннего формата Баланса-2.";
        return false;
      }

      // FindNode replaces rErrorMessage on every call, leaving it null after a successful lookup.
      lNodeX = FindNode(aXml, "Source", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      Source.AppStr = lNodeX.StringAttribute("app", "");
      // The raw text is kept in AppStr next to the enum, so unknown app codes stay visible.
      switch (Source.AppStr)
      { 
        case "B2W": Source.App = EnRawFileSource.B2W; break;
        case "B2N": Source.App = EnRawFileSource.B2N; break;
        default:    Source.App = EnRawFileSource.None; break;
      }//switch        
      Source.Version = lNodeX.StringAttribute("version", "");
      Source.Issuer = lNodeX.StringAttribute("issuer", "");
      
      lNodeX = FindNode(aXml, "Taxpayer", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      Taxpayer.ID   = lNodeX.StringAttribute("id", "");
      Taxpayer.NatureStr = lNodeX.StringAttribute("nature", "");
      // Category, kpp and both names are read for every nature; for a private person written by
      // RawExporter they come back empty.
      Taxpayer.Category = lNodeX.StringAttribute("category", "");
      Taxpayer.Inn      = lNodeX.StringAttribute("inn", "");
      Taxpayer.Kpp      = lNodeX.StringAttribute("kpp", "");
      Taxpayer.ShortName = lNodeX.StringAttribute("short_name", "");
      Taxpayer.FullName  = lNodeX.StringAttribute("full_name", "");
      switch (Taxpayer.NatureStr)
      {
        case "lp":  Taxpayer.Nature = PersonNature.LegalPerson;  break;
        case "np":  Taxpayer.Nature = PersonNature.PrivatePerson;  break;
        default:    Taxpayer.Nature = PersonNature.None;  break;
      }//switch

      lNodeX = FindNode(aXml, "AccStream", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      AccStream.ID = lNodeX.StringAttribute("id", "");
      AccStream.AccStreamTypeStr = lNodeX.StringAttribute("type", "");
      AccStream.Name     = lNodeX.StringAttribute("name", "");
      AccStream.Kpp      = lNodeX.StringAttribute("kpp", "");
      AccStream.Contora1 = lNodeX.StringAttribute("contora1", "");
      // RawExporter does not write contora2, so files it produces yield an empty string here.
      AccStream.Contora2 = lNodeX.StringAttribute("contora2", "");
      // All seven type keys RawExporter writes have a case here; its "#n" fallback becomes None.
      switch (AccStream.AccStreamTypeStr)
      {
        case "imns":    AccStream.AccStreamType = ReportStreamType.Fns; break;
        case "ind":     AccStream.AccStreamType = ReportStreamType.Pfr; break;
        case "rosstat": AccStream.AccStreamType = ReportStreamType.RosStat; break;
        case "fss":     AccStream.AccStreamType = ReportStreamType.Fss; break;
        case "alco":    AccStream.AccStreamType = ReportStreamType.FsRar; break;
        case "rpn":     AccStream.AccStreamType = ReportStreamType.Rpn; break;
        case "ofr":     AccStream.AccStreamType = ReportStreamType.FinMarket; break;
        default:        AccStream.AccStreamType = ReportStreamType.None;    break;
      }//switch

      lNodeX = FindNode(aXml, "Template", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      Template.ID           = lNodeX.StringAttribute("id", "");
      Template.TemplateNum  = lNodeX.IntAttribute("template_num", 0);
      // RawExporter does not write template_type_num, so this is 0 for its files.
      Template.TemplateTypeNum = lNodeX.IntAttribute("template_type_num", 0);
      Template.Name         = lNodeX.StringAttribute("name", "");
      Template.Knd          = lNodeX.StringAttribute("knd", "");

      lNodeX = FindNode(aXml, "TimePeriod", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      TimePeriod.ID     = lNodeX.StringAttribute("id", "");
      TimePeriod.Year    = lNodeX.IntAttribute("year", 0);
      // The integer is cast without a range check, so any number becomes a B2WMonth value.
      TimePeriod.MonthID = (B2WMonth)lNodeX.IntAttribute("month", 0);
      TimePeriod.Name   = lNodeX.StringAttribute("name", "");

      lNodeX = FindNode(aXml, "Doc", true, out rErrorMessage);
      if (lNodeX == null)
        return false;
      Doc.ID = lNodeX.StringAttribute("id", "");
      Doc.DocEditorStr = lNodeX.StringAttribute("editor", "");
      // Both "pfr" and "2ndfl" map to Pfr; RawExporter always writes "kpr".
      switch (Doc.DocEditorStr)
      { 
        case "kpr":     Doc.DocEditor = EnRawFileDocEditor.Kpr; break;
        case "pfr":     Doc.DocEditor = EnRawFileDocEditor.Pfr; break;
        case "2ndfl":   Doc.DocEditor = EnRawFileDocEditor.Pfr; break;
        default:        Doc.DocEditor = EnRawFileDocEditor.None; break;
      }//switch
      Doc.Instance = lNodeX.IntAttribute("instance", 0);
      Doc.Correction = lNodeX.IntAttribute("correction", 0);
      // State stays as raw text; top_doc_id, bottom_doc_id and accept_date are not written by
      // RawExporter, so they read as empty for its files.
      Doc.StateStr = lNodeX.StringAttribute("state", "");
      Doc.Scale = lNodeX.IntAttribute("scale", 0);
      Doc.TopDocID    = lNodeX.StringAttribute("top_doc_id", "");
      Doc.BottomDocID = lNodeX.StringAttribute("bottom_doc_id", "");
      Doc.AcceptDateStr    = lNodeX.StringAttribute("accept_date", "");

      
      return true;
    }//method

    // Поддержка

    private XElement FindNode(XDocument aXml, string aName, bool aRequired, out string rErrorMessage)
    {
      rErrorMessage = null;
      // Only direct children of the root with no namespace are matched; with aRequired false a
      // missing node returns null without a message, though every call here passes true.
      XElement lNodeX = aXml.Root.Element(aName);
      if (lNodeX == null)
        if (aRequired)
        {
          rErrorMessage = "Не найден узел /B2RawDoc/"+aName+". Возможно, данный файл не является файлом внутреннего формата Баланса-2.";
          return null;
        }
      return lNodeX;
    }
    
    public class TSource
    {
      public EnRawFileSource App;
      public string AppStr;
      public string Version;
      public string Issuer;
      public DateTime? ExportDate = null;
    }
    public class TTaxpayer
    {
      public string ID;
      public PersonNature Nature;
      public string NatureStr;
      public string Category;
      public string Inn;
      public string Kpp;
      public string ShortName;
      public string FullName;
    }
    public class TAccStream
    {
      public string ID;
      /// <summary>
      /// Stays None until ReadFromXml maps a type key.
      /// </summary>
      public ReportStreamType AccStreamType = ReportStreamType.None;
      public string AccStreamTypeStr;
      public string Name;
      public string Kpp;
      public string Contora1;
      public string Contora2;
    }
    public class TTemplate
    {
      public string ID;
      public int TemplateNum;
      public int TemplateTypeNum;
      public string Name;
      public string Knd;
    }

    public class TTimePeriod
    {
      public string ID;
      public int Year;
      public B2WMonth MonthID;
      public string Name;
    }

    public class TDoc
    {
      public string ID;
      public EnRawFileDocEditor DocEditor;
      public string DocEditorStr;
      public int Instance;
      public int Correction;
      public string StateStr;
      public int Scale;
      public string TopDocID;
      public string BottomDocID;
      public string AcceptDateStr;
    }

  }//class RawFileHeader
}//namespace
