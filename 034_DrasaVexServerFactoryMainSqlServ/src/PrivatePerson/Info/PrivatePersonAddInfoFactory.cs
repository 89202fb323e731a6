/*
 * Builds a read-only summary of a private person: citizenship, identity card, home address, SNILS
 * and, when one exists, self-employment registration data. The Guid overload does all the loading.
 * The subject-criteria overload only resolves a subject id to a person id and hands off to it. The
 * object is unlocked before its properties are loaded and locked again before it is returned.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info
{
  public class PrivatePersonAddInfoFactory : ObjectFactory
  {
    /// <summary>
    /// If no person has this Id, the object is still returned, locked and with nothing loaded.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo Fetch(Guid personId)
    {
      DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo personInfo = new DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo();
      // The object is unlocked here so its properties can be loaded, and it is locked again just
      // before the return.
      SetIsReadOnly(personInfo, false);

      B2NPrivatePerson b2npp;
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
        b2npp = ctx.DbContext.B2NPrivatePerson.Include(s => s.B2NNsiCountry)
                                              .Include(s => s.B2NAddress)
                                              .Include(s => s.B2NCertificate)
                                              .Include(s => s.B2NSelfEmployed)
          .FirstOrDefault(lp => lp.Id == personId);

      if (b2npp != null)
      {
        LoadProperty(personInfo, PrivatePersonAddInfo.IdProperty, b2npp.Id);
        // Country is optional. When no country is linked, both citizenship fields keep their
        // defaults.
        if( b2npp.B2NNsiCountry != null)
        {
          LoadProperty(personInfo, PrivatePersonAddInfo.CitizenshipProperty, b2npp.B2NNsiCountry.ShortName);
          LoadProperty(personInfo, PrivatePersonAddInfo.CitizenshipCodeProperty, b2npp.B2NNsiCountry.NumberCode);
        }
       
        // The certificate and address are fetched through the data portal by the ids stored on the
        // person row. These are separate calls and do not use the included entities.
        LoadProperty(personInfo, PrivatePersonAddInfo.CertificateProperty, Csla.DataPortal.Fetch<DrasaVex.Domain.Certificate.Info.CertificateInfo>( b2npp.IdentityCardId));
        LoadProperty(personInfo, PrivatePersonAddInfo.AddressProperty, Csla.DataPortal.Fetch<DrasaVex.Domain.Address.Info.AddressInfo>(b2npp.HomeAdressId));
        // SNILS is the person's own, with or without a self-employed row.
        LoadProperty(personInfo, PrivatePersonAddInfo.SnilsProperty, b2npp.Snils);
        // Only the first self-employed row is read, with no ordering applied. Without such a row,
        // the fields that follow stay at their defaults.
        B2NSelfEmployed b2nSE = b2npp.B2NSelfEmployed.FirstOrDefault();
        if (b2nSE != null)
        {
          LoadProperty(personInfo, PrivatePersonAddInfo.OgrnipProperty, b2nSE.Ogrnip);
          LoadProperty(personInfo, PrivatePersonAddInfo.PfrRegnumProperty, b2nSE.PfrRegnum);
          LoadProperty(personInfo, PrivatePersonAddInfo.PfrRegnumSelfProperty, b2nSE.PfrRegnumSelf);
          LoadProperty(personInfo, PrivatePersonAddInfo.FssRegnumProperty, b2nSE.FssRegnum);
          LoadProperty(personInfo, PrivatePersonAddInfo.FssRegnumselfProperty, b2nSE.FssRegnumSelf);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkvedCodeProperty, b2nSE.OkvedCode);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkvedNameProperty, b2nSE.OkvedName);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkpoProperty, b2nSE.Okpo);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkfsCodeProperty, b2nSE.OkfsCode);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkfsNameProperty, b2nSE.OkfsName);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkopfCodeProperty, b2nSE.OkopfCode);
          LoadProperty(personInfo, PrivatePersonAddInfo.OkopfNameProperty, b2nSE.OkopfName);
          LoadProperty(personInfo, PrivatePersonAddInfo.BookRegNumProperty, b2nSE.BookRegNum);
          LoadProperty(personInfo, PrivatePersonAddInfo.BookOrderNumProperty, b2nSE.BookOrderNum);
        }

        

      }

      SetIsReadOnly(personInfo, true);

      return personInfo;
    }

    /// <summary>
    /// Resolves a subject id to a person id and then delegates. When nothing matches, it returns a
    /// new object that has never been passed through SetIsReadOnly.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo Fetch(PrivatePersonBySubjectID aCriteria)
    {
      DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo personInfo =new DrasaVex.Domain.PrivatePerson.Info.PrivatePersonAddInfo();

      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var item = ctx.DbContext.B2NPrivatePerson.FirstOrDefault(f => f.SubjectId == aCriteria.SubjectID);
        if (item != null)
        {
          System.Guid id = item.Id;
          // The delegated call opens its own context manager under the same name while this one is
          // still open.
          personInfo = this.Fetch(id);
        }
      }

      return personInfo;
    }
  }
}
