/*
 * Builds a read-only list of signers for one taxpayer from the PostgreSQL Entity Framework
 * context. The list holds employees (type 1) and envoys (type 2). Each entry gets the active
 * warrant that matches its subject, the issuing subject and the requested document receiver, if
 * one exists. If the taxpayer is a branch, its head office's employees and envoys that are flagged
 * to show in branches are added too. The list is unlocked while it is filled and locked again
 * before it is returned.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.Signers.Info;
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Signers.Info
{
    public class SignerInfoListFactory : ObjectFactory
    {
        public SignerInfoList Fetch(Domain.Signers.Criteria.SignersCriteria criteria)
        {
            SignerInfoList signerInfoList = new SignerInfoList();
            // The list must be writable while items are added. It is locked again once loading is
            // done.
            SetIsReadOnly(signerInfoList, false);

            // The context is taken by the name "B2PgDbContext" and is disposed when the using
            // block ends.
            using (var ctx = Csla.Data.EF6.DbContextManager<Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If the taxpayer is not a branch, this stays Guid.Empty. The head-office clauses
                // below then match only rows whose employer or principal id is Guid.Empty.
                Guid headId = Guid.Empty;
                var branches = ctx.DbContext.B2NBranchOffice.Include(s => s.Child).Where(b => b.Child.Id == criteria.TaxPayerId);
                    
                if (branches.Count() > 0)
                    headId = branches.FirstOrDefault().ParentId;

                // Employees are loaded for every Type except 2. For example, Type 0 runs both this
                // block and the envoy block.
                if (criteria.Type != 2)
                {
                    var q = ctx.DbContext.B2NEmployee.Include(e => e.B2NPrivatePerson.B2NSubject).Include(e=>e.B2NEnvoy);
                    

                    var employeeList = q.Where(w => 
                                        w.EmployerId == criteria.TaxPayerId || 
                                        (w.EmployerId == headId && w.ShowInBranches.HasValue && w.ShowInBranches.Value)).ToList();
                    
                    foreach (var dto in employeeList)
                    {
                        SignerInfo info = new SignerInfo();
                        LoadProperty(info, SignerInfo.IdProperty, dto.Id);
                        LoadProperty(info, SignerInfo.TypeProperty, 1);

                        // An employee that is also an envoy gets the id of its first envoy record.
                        if (dto.B2NEnvoy.Count > 0)
                            LoadProperty(info, SignerInfo.EnvoyIdProperty, dto.B2NEnvoy.FirstOrDefault().Id);

                        LoadProperty(info, SignerInfo.NameProperty, dto.B2NPrivatePerson.B2NSubject.FullName);

                        // This runs one query per employee. FirstOrDefault takes a single warrant
                        // even if several are active for the same receiver. Without a match, the
                        // warrant fields are left unset.
                        var warrant =
                            ctx.DbContext.B2NWarrant.FirstOrDefault(f =>
                                                            f.Subjectid == dto.B2NPrivatePerson.B2NSubject.Id
                                                            && f.IsActive
                                                            && f.OriginSubjectId == dto.EmployerId
                                                            && f.ContoraType == criteria.DocFormReceiver);

                        if (warrant != null)
                        {
                            LoadProperty(info, SignerInfo.WarrantNameProperty, warrant.Caption);
                            LoadProperty(info, SignerInfo.WarrantIdProperty, warrant.Id);
                        }

                        signerInfoList.Add(info);
                    }
                }
                    
                // Envoys are loaded for every Type except 1.
                if(criteria.Type != 1)
                { 
                     var envoys = ctx.DbContext.B2NEnvoy.Include(su => su.Subject);

                    // Only envoys whose subject has the Envoy subject type are included.
                    var matchingEnvoys = envoys.Where(w =>
                                        (w.Subject.Type == (int)DrasaVex.Domain.Enums.SubjectType.Envoy) &&
                                        (w.PrincipalId == criteria.TaxPayerId || 
                                        (w.PrincipalId == headId && w.ShowInBranches.HasValue && w.ShowInBranches.Value))).ToList();
                    
                    foreach (var dto in matchingEnvoys)
                    {
                        SignerInfo info = new SignerInfo();
                        LoadProperty(info, SignerInfo.IdProperty, dto.Id);
                        LoadProperty(info, SignerInfo.TypeProperty, 2);
                        // For envoys, Id and EnvoyId hold the same value.
                        LoadProperty(info, SignerInfo.EnvoyIdProperty, dto.Id);
                        // The short name is preferred. The full name is used when the short name
                        // is null or whitespace.
                        LoadProperty(info, SignerInfo.NameProperty, 
                                    string.IsNullOrWhiteSpace(dto.Subject.ShortName) ? dto.Subject.FullName : dto.Subject.ShortName);
                        // Here the issuing subject is matched against the envoy's EmployeeId,
                        // whereas the employee block matches against EmployerId.
                        var warrant =
                            ctx.DbContext.B2NWarrant.FirstOrDefault(f =>
                                                            f.Subjectid == dto.Subject.Id
                                                            && f.IsActive
                                                            && f.OriginSubjectId == dto.EmployeeId
                                                            && f.ContoraType == criteria.DocFormReceiver);

                        if (warrant != null)
                        {
                            LoadProperty(info, SignerInfo.WarrantNameProperty, warrant.Caption);
                            LoadProperty(info, SignerInfo.WarrantIdProperty, warrant.Id);
                        }

                        signerInfoList.Add(info);
                    }
                }
            }
            // The list is locked before it is handed out, so callers receive it read-only.
            SetIsReadOnly(signerInfoList, true);
            return signerInfoList;
        }
    }
}
