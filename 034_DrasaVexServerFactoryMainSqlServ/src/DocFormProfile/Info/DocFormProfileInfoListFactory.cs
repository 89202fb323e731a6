/*
 * Builds lists of document form profiles, each pairing a form, a tax payer type and a state agency
 * type with flags for whether head and branch are allowed. Fetch reads stored profiles, optionally
 * for one form, copies them into info objects, and returns the list read-only.
 * StateAgencyPayerType instead produces a default grid with one profile per state agency and
 * non-None tax payer type. Every profile in that grid is disallowed and tied to no form, and each
 * is passed through the Tupler holder and tupler2DocFormProfile.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Csla.Serialization;
using Csla.Data.EF6;
using DrasaVex.Domain.DocFormProfile.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocFormProfile.Info
{
  public class DocFormProfileInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// Mutable holder for one profile's values before they are copied into an info object.
    /// </summary>
    private class Tupler
    {
      public int TaxPayerType { get; set; }

      public bool AllowedHead { get; set; }

      public bool AllowedBranch { get; set; }

      public string StateAgencyAlias { get; set; }

      public int StateAgencyType { get; set; }

      public string StateAgencyShortName { get; set; }

      public string StateAgencyFullName { get; set; }

      public string StateAgencyCode { get; set; }

      public Guid? DocFormId { get; set; }
    }


    /// <summary>
    /// Loads every state agency with its subject and pairs it with each TaxPayerTypeEnum value
    /// except None. For example, 3 agencies and an enum of None plus two values give 6 profiles.
    /// With no agencies, list is never created and null is returned.
    /// </summary>
    private Domain.DocFormProfile.Info.DocFormProfileInfoList StateAgencyPayerType()
    {
      Domain.DocFormProfile.Info.DocFormProfileInfoList list = null;
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        List<B2NStateAgency> items = man.DbContext.B2NStateAgency.Include(s => s.B2NSubject).ToList();
        // One Tupler is reused for every pair. This works because tupler2DocFormProfile copies the
        // current values into a new info object before the next pass overwrites them.
        var tuples = new Tupler();
        if (items.Any())
        {
          list = new DrasaVex.Domain.DocFormProfile.Info.DocFormProfileInfoList();
          SetIsReadOnly(list, false);
        }
        foreach (var e in items)
        {
          foreach (DrasaVex.Domain.Enums.TaxPayerTypeEnum value in Enum.GetValues(typeof(DrasaVex.Domain.Enums.TaxPayerTypeEnum)))
          {
            if (value != DrasaVex.Domain.Enums.TaxPayerTypeEnum.None)
            {
              tuples.StateAgencyAlias = e.Alias;
              tuples.StateAgencyShortName = e.B2NSubject.ShortName;
              tuples.StateAgencyFullName = e.B2NSubject.FullName;
              tuples.StateAgencyCode = e.Code;
              tuples.AllowedBranch = false;
              tuples.AllowedHead = false;
              tuples.StateAgencyType = e.Type;
              tuples.TaxPayerType = (int)value;
              tuples.DocFormId = null;
              list.Add(tupler2DocFormProfile(tuples));
            }
          }
        }
      }
      return list;
    }


    public Domain.DocFormProfile.Info.DocFormProfileInfoList Fetch(Guid? FormId)
    {
      var result = new Domain.DocFormProfile.Info.DocFormProfileInfoList();
      // The list is unlocked and its change events are held off while it is filled; both are
      // restored before return.
      SetIsReadOnly(result, false);
      result.RaiseListChangedEvents = false;
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // A null or Guid.Empty FormId returns the profiles of all forms; otherwise only that
        // form's rows are returned. Rows are ordered by form, then tax payer type, then state
        // agency type. AsNoTracking fits because the rows are only read.
        var items = man.DbContext.B2NDocFormProfile.OrderBy(o => o.DocFormId).ThenBy(o => o.TaxPayerType).ThenBy(o => o.StateAgencyType).AsNoTracking().Where
          (
            w =>
              FormId == null
              || FormId == Guid.Empty
              || w.DocFormId == FormId
          ).ToList();
        if (items.Any())
        {
          foreach (var item in items)
          {
            var profile = new Domain.DocFormProfile.Info.DocFormProfileInfo();
            LoadProperty(profile, Domain.DocFormProfile.Info.DocFormProfileInfo.propDocFormId, item.DocFormId);
            LoadProperty(profile, Domain.DocFormProfile.Info.DocFormProfileInfo.propTaxPayerType, (int)item.TaxPayerType);
            LoadProperty(profile, Domain.DocFormProfile.Info.DocFormProfileInfo.propAllowedHead, item.AllowedHead);
            LoadProperty(profile, Domain.DocFormProfile.Info.DocFormProfileInfo.propAllowedBranch, item.AllowedBranch);
            // Unlike the default grid, these profiles carry no state agency alias, names or code.
            LoadProperty(profile, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyType, (int)item.StateAgencyType);
            result.Add(profile);
          }
        }
      }
      result.RaiseListChangedEvents = true;
      SetIsReadOnly(result, true);
      return result;
    }

    /// <summary>
    /// Copies every Tupler field into a new info object, including the agency alias, names and code
    /// that Fetch does not load.
    /// </summary>
    private Domain.DocFormProfile.Info.DocFormProfileInfo tupler2DocFormProfile(Tupler t)
    {
      var result = new Domain.DocFormProfile.Info.DocFormProfileInfo();
      SetIsReadOnly(result, false);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propDocFormId, t.DocFormId);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propAllowedHead, t.AllowedHead);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propAllowedBranch, t.AllowedBranch);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propTaxPayerType, t.TaxPayerType);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyType, t.StateAgencyType);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyAlias, t.StateAgencyAlias);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyShortName, t.StateAgencyShortName);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyFullName, t.StateAgencyFullName);
      LoadProperty(result, Domain.DocFormProfile.Info.DocFormProfileInfo.propStateAgencyCode, t.StateAgencyCode);
      return result;
    }
  }
}
