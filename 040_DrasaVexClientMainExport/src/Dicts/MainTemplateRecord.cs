/*
 * Holds one report form record and connects it to its exchange branches. TemplateType supplies Knd
 * and three flags through properties that return an empty string or false when no type is set. The
 * owning dictionary calls PostProcess once the record and its branches are filled. Only after that
 * do the branches point back to this record, and only then does FindAddTemplatesForDate return
 * them in StartDate order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Client.Main.Common;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Dicts
  {
  /// <summary>
  /// Словарная запись - информация об отчетной форме
  /// </summary>
  internal class MainTemplateRecord
    {
    public Int32 Num;
    public String Name;
    public String FullName;
    public MainTemplateTypeRecord TemplateType;
    public DateTime StartDate;
    public DateTime EndDate;
    public Boolean CorrectionsAllowed;
    /// <summary>
    /// The field is readonly, so the list is filled in place through AddExchangeBranch and
    /// reordered in place by PostProcess.
    /// </summary>
    public readonly List<ExchangeBranch> AdditionalExchangeBranches = new List<ExchangeBranch>();
    public ExchangeBranch DefaultExchangeBranch;

    public String Knd
      {
      get { return TemplateType == null ? "" : TemplateType.Knd; }
      }

    public Boolean InstancesAllowed
      {
      get { return TemplateType == null ? false : TemplateType.InstancesAllowed; }
      }

    public Boolean IsBuhDoc
      {
      get { return TemplateType == null ? false : TemplateType.IsBuhDoc; }
      }

    public Boolean Accumulative
      {
      get { return TemplateType == null ? false : TemplateType.Accumulative; }
      }

    /// <summary>
    /// Returns the branch it received so the caller can go on setting it up; the same branch can be
    /// added twice.
    /// </summary>
    public ExchangeBranch AddExchangeBranch(ExchangeBranch aItem)
      {
      AdditionalExchangeBranches.Add(aItem);
      return aItem;
      }

    internal void PostProcess()
      {
      if (DefaultExchangeBranch != null)
        {
        DefaultExchangeBranch.MainTemplate = this;
        DefaultExchangeBranch.PostProcess();
        }

      foreach (var branch in AdditionalExchangeBranches)
        {
        branch.MainTemplate = this;
        branch.PostProcess();
        }
      
      // List.Sort is not stable, so branches that share a StartDate can change places.
      AdditionalExchangeBranches.Sort((x, y) => x.StartDate.CompareTo(y.StartDate));
      }

    public List<ExchangeBranch> FindAddTemplatesForDate(DateTime aDate)
      {
      return AdditionalExchangeBranches.Where(x => aDate.BetweenDates(x.StartDate, x.EndDate)).ToList();
      }
    }
  }
