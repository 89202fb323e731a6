/*
 * Creates, loads, inserts and deletes single license records as CSLA business objects, mapping
 * LicenseEdit onto B2NVlic rows through an Entity Framework context. Update picks Delete,
 * InsertObject or UpdateObject from the object's IsDeleted, IsNew and IsDirty flags, then resets
 * those flags with MarkNew or MarkOld. Several fields are stored in a different form than the
 * object holds them. Quarter is stored as an end month, user and worker counts as totals looked up
 * from an index, and a missing year or stream count as 0. Inserting or deleting a type 4 license
 * also writes the SecurityMode setting in the same SaveChanges as the license row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla.Data.EF6;
using DrasaVex.Domain.License.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.License.Edit
{
  public class LicenseEditFactory : Csla.Server.ObjectFactory
  {
    [Csla.RunLocalAttribute]
    public LicenseEdit Create()
    {
      // Runs locally without touching the database. InsertObject maps Quarter -1 to Lmonth 0 and
      // UserCount -1 to 0, while LicenseSubType -1 is stored unchanged.
      var docObj = new LicenseEdit
        {
          Id = Guid.NewGuid() 
          ,LicenseTypeInt = 9
          ,Sid = ""
          ,Cardinality = 1
          ,Network = 1
          ,LicenseSubType = -1 //не указано
          ,Quarter = -1 //не указано
          ,UserCount = -1 //не указано
        };

      return docObj;
    }

    [Csla.RunLocalAttribute]
    public LicenseEdit Update(LicenseEdit obj)
    {
      // если весь объект помечен как "к удалению"      
      if (obj.IsDeleted)
      {
        // если объект не "новый", то его необходимо удалить
        if (!obj.IsNew)
        {
          // и даже если объект помечен как "не будет сохранятся", то все равно его необходимо грохнуть
          using (BypassPropertyChecks(obj))
          {
            // Removes the row and may reset SecurityMode. A deleted object that was never saved
            // skips this branch, so nothing is written for it.
            this.Delete(obj.Id);
          }
          // ну и все, что грохается, то к сохранению не подлежит
          this.MarkNew(obj);
        }
      }
      else // иначе объект уже заменен или будет заменен или не будет заменен.... :)
      {
        // если объект новый, то вставляем...
        if (obj.IsNew)
        {
          using (BypassPropertyChecks(obj))
          {
            // Writes the row and commits it before MarkOld, so the object is flagged as saved only
            // after SaveChanges returns without an exception.
            this.InsertObject(obj);
          }
          // ничего, что мы его вставляем как есть, а потом ставим флаг, что он сохранен?!!
          // это потому, что свойства в этом объекте принудительно делали "нечитаемыми", а
          // PropertyHasChanged срабатывает только на чтение...
          this.MarkOld(obj);
        }
        // это на случай, если его приходится менять... может произойти когда редактируешь 
        // объект в таблице UniGrid
        else if (obj.IsDirty)
        {
          // все тоже самое, что и для вставки
          using (BypassPropertyChecks(obj))
          {
            // UpdateObject throws NotImplementedException, so saving a changed existing license
            // ends here with that exception and MarkOld below is not reached.
            this.UpdateObject(obj);
          }          
          this.MarkOld(obj);
        }
      }
      // An existing object that is not dirty passes through both branches and is returned
      // unchanged.
      return obj;
    }

    private void UpdateObject(LicenseEdit obj)
    {
      throw new NotImplementedException("Обновление лицензии не предусмотрено.");
    }

    void InsertObject(LicenseEdit obj)
    {
      // One context and one SaveChanges cover both the license row and the setting change, so they
      // are committed together or not at all.
      using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var licenseSet = context.DbContext.B2NVlic;
        var licenseDto = new B2NVlic();
        licenseDto.Id = obj.Id;
        licenseDto.Contex = obj.Context;
        licenseDto.Ltype = obj.LicenseTypeInt;
        licenseDto.Lkey = obj.LicenseKey;
        licenseDto.Lsubtype = obj.LicenseSubType;
        licenseDto.Inn = obj.Inn;
        licenseDto.Kpp = obj.Kpp;
        licenseDto.TaxPayerType = null;
        // A null Year is stored as 0, which Fetch turns back into null.
        licenseDto.Lyear = obj.Year != null ? obj.Year.GetValueOrDefault() : 0;
        // The quarter index becomes the last month of that quarter: 0 gives 3 and 3 gives 12,
        // while -1 (unset) gives 0. Fetch reverses this with Lmonth / 3 - 1.
        licenseDto.Lmonth = obj.Quarter == -1 ? 0 : (obj.Quarter + 1) * 3;
        // Only type 2 licenses get a worker count, decoded from LicenseSubType (for example,
        // subtype 3 gives 50). Every other type stores 0.
        licenseDto.WorkerCount = obj.LicenseTypeInt == 2 ? DecodeWorkerCount(obj.LicenseSubType) : 0;
        // UserCount index 2 gives 9 users, and -1 gives 0.
        licenseDto.UserCount = DecodeUserCount(obj.UserCount);
        licenseDto.KppCount = 0;
        licenseDto.StreamCount = obj.ReportStreamCount != null ? obj.ReportStreamCount.GetValueOrDefault() : 0;
        licenseDto.Lsid = obj.Sid;
        licenseSet.Add(licenseDto);

        // если это лицензия на Б2Net, то меняем настройку режима доступа
        if (obj.LicenseTypeInt == 4)
        {
          var settingsSet = context.DbContext.B2NSettings;
          var settingSecurityMode = settingsSet.FirstOrDefault(s => s.Key == "SecurityMode");

          // For type 4, SecurityMode is set to "1", and the setting row is created if it does not
          // exist yet.
          if(settingSecurityMode == null)
            context.DbContext.B2NSettings.Add(
              new B2NSettings
                {
                  Key = "SecurityMode",
                  Value = "1",
                  DisplayName = "Режим безопасности"
                });
          else
            settingSecurityMode.Value = "1";
        }

        context.DbContext.SaveChanges();
      }
    }

    static int DecodeUserCount(int userCount)
    {
      switch (userCount)
      {
        case 0 : return 3;
        case 1 : return 6;
        case 2 : return 9;
        case 3 : return 15;
        case 4 : return 20;
        case 5 : return 30;
        case -1 : return 0;
      }
      // Any index outside -1..5 maps to int.MaxValue, which EncodeUserCount maps back to 6.
      return int.MaxValue; // default
    }

    static int DecodeWorkerCount(int workerCount)
    {
      switch (workerCount)
      {
        case 0 : return  5;
        case 1 : return 10;
        case 2 : return 20;
        case 3 : return 50;
        case 4 : return 100;
        case 5 : return 200;
        case 6 : return 500;
        case 7 : return 1000;
        case 8 : return 10000;
        case 9 : return 50000;
        case 10: return 100000;
        case -1: return 0;
      }
      // Any index outside -1..10 maps to int.MaxValue.
      return int.MaxValue; // default
    }

    void Delete(Guid id)
    {
      // If no row has this id, nothing is changed or saved.
      var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");
      try
      {
        var license = context.DbContext.B2NVlic.FirstOrDefault(p => p.Id == id);

        if (license != null)
        {
          context.DbContext.B2NVlic.Remove(license);

          // если это было последняя лицензия на Б2Net, снимаем блокировку безопасности
          if (license.Ltype == 4)
          {
            // The removed row stays in the database until SaveChanges, so it is excluded by id
            // here. SecurityMode drops to "0" only when no other type 4 license remains, and
            // nothing is created if the setting row is absent.
            var isAnyB2NetLicensesKeepUsed = context.DbContext.B2NVlic.Any(l => l.Id != id && l.Ltype == 4);
            if (!isAnyB2NetLicensesKeepUsed)
            {
              var settingsSet = context.DbContext.B2NSettings;
              var settingSecurityMode = settingsSet.FirstOrDefault(s => s.Key == "SecurityMode");
              if(settingSecurityMode != null)
                settingSecurityMode.Value = "0";
            }
          }

          context.DbContext.SaveChanges();
        }
      }
      finally
      {
        context.Dispose();
      }
    }

    /// <summary>
    /// Returns null when no row matches. Values go through LoadProperty, so the object is not
    /// marked dirty, and MarkOld leaves it as existing and clean, so an unedited Update writes
    /// nothing.
    /// </summary>
    public LicenseEdit Fetch(Guid id)
    {
      LicenseEdit docObj = null;
      var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");
      try
      {
        var bo = context.DbContext.B2NVlic.FirstOrDefault(l => l.Id == id);

        if (bo != null)
        {
          docObj = new LicenseEdit();
          LoadProperty(docObj, LicenseEdit.IdProperty, bo.Id);
          LoadProperty(docObj, LicenseEdit.ContextProperty, bo.Contex);
          LoadProperty(docObj, LicenseEdit.LicenseTypeIntProperty, bo.Ltype);
          LoadProperty(docObj, LicenseEdit.LicenseKeyProperty, bo.Lkey);
          LoadProperty(docObj, LicenseEdit.LicenseSubTypeProperty, bo.Lsubtype);
          LoadProperty(docObj, LicenseEdit.InnProperty, bo.Inn);
          LoadProperty(docObj, LicenseEdit.KppProperty, bo.Kpp);
          LoadProperty(docObj, LicenseEdit.YearProperty, bo.Lyear == 0 ? null : (int?) bo.Lyear);
          // Reverses InsertObject: Lmonth 9 gives 2, and Lmonth 0 gives -1 (unset).
          LoadProperty(docObj, LicenseEdit.QuarterProperty, bo.Lmonth == 0 ? -1 : bo.Lmonth / 3 - 1);
          // A stored user count of 15 loads as index 3. Any count outside the table, including
          // int.MaxValue, loads as 6.
          LoadProperty(docObj, LicenseEdit.UserCountProperty, EncodeUserCount(bo.UserCount));
          LoadProperty(docObj, LicenseEdit.ReportStreamCountProperty, bo.StreamCount == 0 ? null : (int?)bo.StreamCount);
          LoadProperty(docObj, LicenseEdit.SidProperty, bo.Lsid);
         
          MarkOld(docObj);
        }
      }
      finally
      {
        context.Dispose();
      }

      return docObj;
    }

    /// <summary>
    /// Inverse of DecodeWorkerCount: 0 gives -1, 50 gives 3, and any other total gives 11.
    /// </summary>
    static int EncodeWorkerCount(int workerCount)
    {
      switch (workerCount)
      {
        case  0 : return -1;
        case  5 : return 0;
        case 10 : return 1;
        case 20 : return 2;
        case 50 : return 3;
        case 100: return 4;
        case 200: return 5;
        case 500: return 6;
        case 1000: return 7;
        case 10000: return 8;
        case 50000: return 9;
        case 100000: return 10;
      }
      return 11; // default
    }

    static int EncodeUserCount(int userCount)
    {
      switch (userCount)
      {
        case 0: return -1;
        case 3: return 0;
        case 6: return 1;
        case 9: return 2;
        case 15: return 3;
        case 20: return 4;
        case 30: return 5;
      }
      return 6; // default
    }
  }
}
