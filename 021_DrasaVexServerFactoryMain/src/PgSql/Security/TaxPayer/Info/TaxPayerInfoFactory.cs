using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.TaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.TaxPayer.Info
{
   /// <summary>
   /// Фабрика для получения объекта "TaxPayerInfo"
   /// </summary>
   public class TaxPayerInfoFactory : ObjectFactory
   {
      /// <summary>
      /// Метод выполняет получение объекта "TaxPayerInfo"
      /// </summary>
      /// <param name="id">Id объекта "налогоплательщик"</param>
      /// <returns>Возвращает объект "TaxPayerInfo"</returns>
      [RunLocal]
      public TaxPayerInfo Fetch(Guid id)
      {
         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            // The subject and its branch links are loaded eagerly because the DTO overload reads
            // the subject after this context is gone. SingleOrDefault throws if more than one
            // taxpayer has the same Id.
            var dto = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).SingleOrDefault(t => t.Id == id);

            if (dto != null)
            {
               return DataPortal.Fetch<TaxPayerInfo>(dto);
            }
         }

         // An unknown Id gives null, not an exception.
         return null;
      }

      /// <summary>
      /// Метод выполняет получение объекта "TaxPayerInfo"
      /// </summary>
      /// <param name="dto">Объект сервера "B2NTaxPayer"</param>
      /// <returns>Возвращает объект "TaxPayerInfo"</returns>
      [Csla.RunLocal]
      public TaxPayerInfo Fetch(B2NTaxPayer dto)
      {
         // Загружаем сущность
         var rt = new TaxPayerInfo();

         LoadProperty(rt, TaxPayerInfo.IdProperty, (Guid)dto.Id);

         // A person always shows the full name; other subjects show the short name, falling back
         // to the full name when the short name is blank.
         string name = dto.B2NSubject.Type == (int)SubjectType.PrivatePerson
                              ? dto.B2NSubject.FullName
                              : (string.IsNullOrWhiteSpace(dto.B2NSubject.ShortName)
                                    ? dto.B2NSubject.FullName
                                    : dto.B2NSubject.ShortName);

         // Загружаем ComplexTPName по заданым данным
         string complexName;

         if (dto.B2NSubject.Type == (int)SubjectType.LegalPerson)
         {
            // A legal entity's label holds both INN and KPP, e.g. "[INN/KPP] Name"; a person's
            // holds only the INN.
            complexName = string.Format("[{0}/{1}] {2}", dto.B2NSubject.Inn, dto.B2NSubject.Kpp, name);
         }
         else if (dto.B2NSubject.Type == (int)SubjectType.PrivatePerson)
         {
            complexName = string.Format("[{0}] {1}", dto.B2NSubject.Inn, name);
         }
         else
         {
            // Any other subject type gets a fixed label instead of identifiers.
            complexName = "Неизвестный налогоплательщик";
         }

         LoadProperty(rt, TaxPayerInfo.ComplexNameProperty, complexName);

         // Перегрузка данных (Только для иерархии в выборке налогоплательщиков для роли)
         LoadProperty(rt, TaxPayerInfo.IsUseInRoleProperty, false);

         // TaxPayerType is read with .Value, so a null type throws.
         LoadProperty(rt, TaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)(int)dto.TaxPayerType.Value);

         return rt;
      }
   }
}
