/*
 * Works out where an entity sits in the tax payer and branch hierarchy and returns those ids in
 * one info object. The criteria's entity type picks a branch of the switch. TaxPayer and
 * ReportStream look up the related branch office and then share the tail step. That step swaps in
 * the tax payer of the branch's parent. Doc gets every id from a single GetDocGenealogy call and
 * returns straight away, without the tail step.
 */
using System;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Context.B2NEntity.Info;
using DrasaVex.Domain.Security.Context.B2NEntity.Criteria;
using DrasaVex.Domain.Security.Enum;
using System.Linq;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Context.B2NEntity.Info
{
  public class B2NEntityInfoFactory : Csla.Server.ObjectFactory
  {
    // ################# FETCH ###################
    [Csla.RunLocalAttribute()]
    public B2NEntityInfo Fetch(GenealogyCriteria criteria)
    {
      B2NEntityInfo res = new B2NEntityInfo();

      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        B2NBranchOffice branch = null;

        switch (criteria.EntityType)
        {
          // NoDoc gives null rather than an empty info object, so callers must handle both.
          case B2NEntityType.NoDoc:
             return null;

          case B2NEntityType.TaxPayer:
            {
              LoadProperty(res, B2NEntityInfo.TaxPayerIdProperty, criteria.Id);

              var dto = man.DbContext.B2NTaxPayer
                .Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
                .FirstOrDefault(t => t.Id == criteria.Id);

              // Only the first branch-office row linked to the subject is used; a subject with
              // none leaves branch null, which skips the tail step.
              if (dto != null && dto.B2NSubject.B2NBranchOffice_ChildId.Any())
              {
                branch = dto.B2NSubject.B2NBranchOffice_ChildId.First();
              }
              break;
            }

          case B2NEntityType.ReportStream:
            {
              LoadProperty(res, B2NEntityInfo.ReportStreamIdProperty, criteria.Id);

              var dto = man.DbContext.B2NReportStream
                .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                .FirstOrDefault(rs => rs.Id == criteria.Id);

              if (dto != null)
              {
                if (dto.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any())
                {
                  branch = dto.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.First();
                }

                // The tax payer id comes from the stream's SenderId, which replaces nothing set
                // earlier in this case.
                LoadProperty(res, B2NEntityInfo.TaxPayerIdProperty, dto.SenderId);
              }

              break;
            }

          case B2NEntityType.Doc:
            {
              Guid? docType;
              Guid? taxPayer;
              Guid? reportStream;
              Guid? branchId;
              Guid? docTaxPayer;

              man.DbContext.GetDocGenealogy(criteria.Id, out docType, out taxPayer, out reportStream, out branchId, out docTaxPayer);

              // With no document type, the empty info object is returned and no other ids are
              // loaded.
              if (docType == null)
              {
                return res;
              }

              LoadProperty(res, B2NEntityInfo.DocTypeIdProperty, docType);
              LoadProperty(res, B2NEntityInfo.TaxPayerIdProperty, taxPayer);
              LoadProperty(res, B2NEntityInfo.ReportStreamIdProperty, reportStream);

              // For a document in a branch, TaxPayerId set just above is overwritten with
              // docTaxPayer.
              if (branchId != null)
              {
                LoadProperty(res, B2NEntityInfo.IsBranchProperty, true);
                LoadProperty(res, B2NEntityInfo.BranchIdProperty, branchId.Value);
                LoadProperty(res, B2NEntityInfo.TaxPayerIdProperty, docTaxPayer);
              }

              return res;
            }
        }

        // Example: tax payer T1's subject is the child in branch office B whose ParentId is P.
        // IsBranch becomes true and BranchId becomes B.Id. TaxPayerId then becomes the tax payer
        // whose SubjectId is P, or stays T1 if none exists.
        if (res.TaxPayerId != Guid.Empty && branch != null)
        {
          LoadProperty(res, B2NEntityInfo.IsBranchProperty, true);
          LoadProperty(res, B2NEntityInfo.BranchIdProperty, branch.Id);

          var taxPayer = man.DbContext.B2NTaxPayer
            .FirstOrDefault(tp => tp.SubjectId == branch.ParentId);
          if (taxPayer != null)
          {
            LoadProperty(res, B2NEntityInfo.TaxPayerIdProperty, taxPayer.Id);
          }
        }
      }

      return res;
    }
  }
}
