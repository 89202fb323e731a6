/*
 * Checks the four signer ids on a document command against the signers allowed for the document's
 * tax-payer subject, and swaps an id for an allowed entry that belongs to the same private person.
 * Execute loads the document, fetches the warrant-person list and the employee list into fields,
 * then loads each signer entity and passes it to VerifySign with a role code from 0 to 3.
 * VerifySign reads those fields, so it depends on Execute having filled them first in the same
 * call.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Signers.Command;
using DrasaVex.Domain.WarrantPerson.Info;
using DrasaVex.Domain.Employee.Info;
using System.Data.Entity;
using DrasaVex.Domain.Employee.Criteria;

namespace DrasaVex.Server.Factory.Main.SqlServer.Signers.Command
{
    public class DocumentVerifySignersFactory : ObjectFactory
    {
        /// <summary>
        /// These fields are per-call state, written by Execute and read by VerifySign.
        /// </summary>
        B2NDocument _doc;
        WarrantPersonInfoList _envoyList;
        EmployeeInfoList _empList;

        Guid _taxPayerSub;

        public DocumentVerifySigners Execute(DocumentVerifySigners cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                _doc =
                (from u in ctx.DbContext.B2NDocument.Include(i => i.B2NTaxPayer.B2NSubject).Include(i => i.B2NDocForm)
                 where u.Id == cmd.DocumentId
                 select u).FirstOrDefault();

                // A document that is not found leaves the command unchanged.
                if (_doc == null)
                    return cmd;

                _taxPayerSub = _doc.B2NTaxPayer.SubjectId;

                _envoyList = DataPortal.Fetch<WarrantPersonInfoList>(_taxPayerSub);
                // A document form with no receiver id is queried with receiver 0.
                _empList = DataPortal.Fetch<EmployeeInfoList>(new DocSignCriteria(_taxPayerSub, _doc.B2NDocForm.DocFormReceiverId ?? 0));

                if (_doc != null)
                {
                    if (cmd.HeadSign != null)
                    {
                        var head =
                            (from f in ctx.DbContext.B2NEmployee.Include(i => i.B2NPrivatePerson.B2NSubject).Include(i => i.B2NEmployeePosition)
                             where f.Id == cmd.HeadSign.Value
                             select f).FirstOrDefault();
                        var p = cmd.HeadSign;
                        // Roles 0 and 3 never change the warrant, so this placeholder value is
                        // discarded.
                        Guid? warr = Guid.Empty;

                        // The id is written back only when VerifySign returns true. Otherwise the
                        // submitted id is kept.
                        if (VerifySign(ref p, ref warr, 0, head))
                            cmd.HeadSign = p;
                    }
                    else
                    {
                        cmd.HeadSign = null;
                    }

                    if (cmd.AccGen != null)
                    {
                        var acc =
                            (from f in ctx.DbContext.B2NEmployee.Include(i => i.B2NPrivatePerson.B2NSubject).Include(i => i.B2NEmployeePosition)
                             where f.Id == cmd.AccGen.Value
                             select f).FirstOrDefault();

                        var p = cmd.AccGen;
                        var warr = cmd.AccGenWarrantId;

                        // For the accountant, the warrant id resolved from the matching employee
                        // is copied back together with the id.
                        if (VerifySign(ref p, ref warr, 1, acc))
                        {
                            cmd.AccGen = p;
                            cmd.AccGenWarrantId = warr;
                        }
                    }
                    else
                    {
                        cmd.AccGen = null;
                    }

                    if (cmd.EnvoySign != null)
                    {
                        var envoy =
                            (from f in ctx.DbContext.B2NEnvoy
                             .Include(i => i.B2NSubject_PrincipalId)
                             .Include(i => i.B2NEmployee)
                             .Include(i => i.B2NSubject_SubjectId.B2NPrivatePerson)
                             .Include(i => i.B2NSubject_SubjectId.B2NLegalPerson)
                             where f.Id == cmd.EnvoySign.Value
                             select f).FirstOrDefault();

                        var p = cmd.EnvoySign;
                        var warr = cmd.EnvoyWarrantId;

                        // The envoy is passed as the second optional argument, with no employee,
                        // because role 2 is checked against the warrant-person list.
                        if (VerifySign(ref p, ref warr, 2, null, envoy))
                        {
                            cmd.EnvoySign = p;
                            cmd.EnvoyWarrantId = warr;
                        }
                    }
                    else
                    {
                        cmd.EnvoySign = null;
                    }

                    if (cmd.ExecutorSign != null)
                    {
                        var executor =
                            (from f in ctx.DbContext.B2NEmployee.Include(i => i.B2NPrivatePerson.B2NSubject).Include(i => i.B2NEmployeePosition)
                             where f.Id == cmd.ExecutorSign.Value
                             select f).FirstOrDefault();

                        var p = cmd.ExecutorSign;
                        Guid? warr = Guid.Empty;

                        if (VerifySign(ref p, ref warr, 3, executor))
                            cmd.ExecutorSign = p;
                    }
                    else
                    {
                        cmd.ExecutorSign = null;
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// Example: HeadSign X is not in the employee list, but entry Y has the same
        /// PrivatePersonId as employee X. Then sign becomes Y and the method returns true. An id
        /// already in its list returns false and is left as it is. A role-1 match also takes that
        /// employee's warrant id.
        /// </summary>
        bool VerifySign(ref Guid? sign, ref Guid? warrant, short type, B2NEmployee emp = null, B2NEnvoy env = null)
        {
            bool ret = false;

            // For role 2 this condition is false, so control always goes to the envoy branch
            // below.
            if ((type != 2 && !_empList.Select(s => s.Id).Contains(sign.Value)))
            {
                EmployeeInfo findEmp = _empList.FirstOrDefault(f => f.PrivatePersonId == emp.B2NPrivatePerson.Id);

                if (findEmp != null)
                {
                    sign = findEmp.Id;

                    if (type == 1)
                    {
                        warrant = findEmp.ActivaWarantId;
                    }
                }
                else
                {
                    return ret;
                }
                ret = true;
            }
            else
            {
                if (type == 2 && !_envoyList.Select(s => s.Id).Contains(sign.Value))
                {
                    if (env.B2NEmployee == null)
                    {
                        // An envoy with no linked employee returns true with sign and warrant
                        // unchanged, so Execute writes back the same values.
                        return true;
                    }

                    // Entries with a null PrivatePersonId are skipped. If the envoy's subject has
                    // no private person, the null-conditional yields null and nothing matches.
                    WarrantPersonInfo findEnv = _envoyList.FirstOrDefault(f => f.PrivatePersonId != null && f.PrivatePersonId == env.B2NSubject_SubjectId.B2NPrivatePerson.FirstOrDefault()?.Id);

                    if (findEnv != null)
                    {
                        sign = findEnv.Id;
                        warrant = findEnv.ActiveWarrantId;
                    }
                    else
                    {
                        return ret;
                    }
                    ret = true;
                }
            }
            return ret;
        }
    }


}
