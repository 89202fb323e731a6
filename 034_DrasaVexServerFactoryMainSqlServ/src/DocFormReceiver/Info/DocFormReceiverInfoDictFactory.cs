/*
 * Builds a read-only dictionary that maps each document form id to its receiver's agency and
 * office text, loading every form with its receiver in one query.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;

using DrasaVex.Domain;
using DrasaVex.Domain.DocFormReceiver.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocFormReceiver.Info
{
  public class DocFormReceiverInfoDictFactory : ObjectFactory
  {
    [RunLocal]
    public DocFormReceiverInfoDict Fetch()
    {
      var result = new DocFormReceiverInfoDict();
      SetIsReadOnly(result, false);
      IList<B2NDocForm> items;
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        items = man.DbContext.B2NDocForm.Include(f => f.B2NDocFormReceiver).ToList();
      }
      var dict = new Dictionary<Guid, DocFormReceiverInfo>();
      foreach (var item in items)
      {
        DocFormReceiverInfo info = new DocFormReceiverInfo();
        SetIsReadOnly(info, false);
        // A form without a receiver gets empty agency and office strings. Otherwise every "ИФНС"
        // in the agency text is replaced by "ФНС".
        LoadProperty(info, DocFormReceiverInfo.AgencyProperty, item.B2NDocFormReceiver == null ? string.Empty : item.B2NDocFormReceiver.Agency.Replace("ИФНС","ФНС"));
        LoadProperty(info, DocFormReceiverInfo.OfficeProperty, item.B2NDocFormReceiver == null ? string.Empty : item.B2NDocFormReceiver.Office);
        SetIsReadOnly(info, true);
        // The indexer assignment overwrites an existing key instead of throwing.
        dict[item.Id] = info;
      }
      LoadProperty(result, Domain.DocFormReceiver.Info.DocFormReceiverInfoDict.DictProperty, dict);
      SetIsReadOnly(result, true);
      return result;
    }
  }
}
