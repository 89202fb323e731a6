/*
 * Checks each signer id on a DocumentVerifySigners command against the people currently allowed to
 * sign for the document's taxpayer, and either keeps the id, swaps it for a matching current entry
 * or clears it. Execute loads the document, fetches the envoy list and the employee list for the
 * taxpayer's subject, and stores them in fields that VerifySign reads. It then runs VerifySign for
 * the head, AccGen, envoy and executor slots in turn and copies the adjusted ids and warrants back
 * onto the command. If no document has the given id, the command is returned unchanged.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Signers.Command;
using DrasaVex.Domain.WarrantPerson.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Signers.Command
{
    public class DocumentVerifySignersFactory : ObjectFactory
    {
        /// <summary>
        /// These three fields are set by Execute before any VerifySign call and are read there, so
        /// VerifySign must not run before they are loaded.
        /// </summary>
        private B2NDocument _doc;
        private WarrantPersonInfoList _envoyList;
        private EmployeeInfoList _empList;
        public DocumentVerifySignersFactory()
        {
        }

        public DocumentVerifySigners Execute(DocumentVerifySigners cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {

                // The Includes load the taxpayer's subject and the form, which supply the
                // SubjectId and receiver id used for the fetches below; FirstOrDefault yields null
                // for an unknown id.
                _doc = ctx.DbContext.B2NDocument.Include(i => i.B2NTaxPayer.B2NSubject).Include(i => i.B2NDocForm).FirstOrDefault(u => u.Id == cmd.DocumentId);
                if (_doc != null)
                {
                    _envoyList = DataPortal.Fetch<WarrantPersonInfoList>(_doc.B2NTaxPayer.SubjectId);
                    // A form with no receiver id passes 0 as the receiver in the criteria.
                    _empList = DataPortal.Fetch<EmployeeInfoList>(new DocSignCriteria(_doc.B2NTaxPayer.SubjectId,
                        _doc.B2NDocForm.DocFormReceiverId ?? 0));
                    if (cmd.HeadSign != null)
                    {
                        var emp = ctx.DbContext.B2NEmployee.Include(i => i.B2NPrivatePerson.B2NSubject).Include(i => i.B2NEmployeePosition)
                           .FirstOrDefault(f => f.Id == cmd.HeadSign.Value);
                        var tempsign = cmd.HeadSign;
                        // Head and executor have no warrant on the command, so a throwaway
                        // Guid.Empty is passed and whatever VerifySign writes to it is discarded.
                        Guid? tempwarr = Guid.Empty;
                        // Slot types are 0 head, 1 AccGen, 2 envoy and 3 executor; VerifySign
                        // takes the warrant from a match only for types 1 and 2.
                        VerifySign(ref tempsign, ref tempwarr, 0, emp);
                        cmd.HeadSign = tempsign;
                    }
                    else
                    {
                        cmd.HeadSign = null;
                    }

                    if (cmd.AccGen != null)
                    {
                        var emp = ctx.DbContext.B2NEmployee.Include(i => i.B2NPrivatePerson.B2NSubject).Include(i => i.B2NEmployeePosition)
                                .FirstOrDefault(f => f.Id == cmd.AccGen);
                        var tempsign = cmd.AccGen;
                        var tempwarr = cmd.AccGenWarrantId;
                        VerifySign(ref tempsign, ref tempwarr, 1, emp);
                        cmd.AccGen = tempsign;
                        cmd.AccGenWarrantId = tempwarr;

                    }
                    else
                    {
                        cmd.AccGen = null;
                    }
                    if (cmd.EnvoySign != null)
                    {
                        // The envoy is loaded with its employee and subject persons so VerifySign
                        // can match it by private person and position.
                        var env = ctx.DbContext.B2NEnvoy.Include(i => i.Principal).Include(i=>i.B2NEmployee).Include(i=>i.Subject.B2NPrivatePerson).Include(i=>i.Subject.B2NLegalPerson).FirstOrDefault(f => f.Id == cmd.EnvoySign);
                        var tempsign = cmd.EnvoySign;
                        var tempwarr = cmd.EnvoyWarrantId;
                        VerifySign(ref tempsign, ref tempwarr, 2, null, env);
                        cmd.EnvoySign = tempsign;
                        cmd.EnvoyWarrantId = tempwarr;

                    }
                    else
                    {
                        cmd.EnvoySign = null;
                    }

                    if (cmd.ExecutorSign != null)
                    {
                        var emp = ctx.DbContext.B2NEmployee.Include(i=>i.B2NPrivatePerson.B2NSubject).Include(i=>i.B2NEmployeePosition).FirstOrDefault(f => f.Id == cmd.ExecutorSign);
                        var tempsign = cmd.ExecutorSign;
                        Guid? tempwarr = Guid.Empty;
                        VerifySign(ref tempsign, ref tempwarr, 3, emp);
                        cmd.ExecutorSign = tempsign;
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
        /// Returns true when the id was replaced or the envoy has no employee, and false when the
        /// slot was cleared or the id was already in the list; Execute ignores the result. sign
        /// must be non-null, as Value is read directly.
        /// </summary>
        private bool VerifySign(ref Guid? sign, ref Guid? warrant, short type, B2NEmployee emp = null,
            B2NEnvoy env = null)
        {
            bool res = false;
            // Types 0, 1 and 3 are checked against the employee list; an id already present is
            // left as is.
            if (type != 2 && !_empList.Select(s => s.Id).Contains(sign.Value))
            {
                if (emp == null)
                {
                    sign = null;
                    warrant = null;
                    return false;
                }
                // Matches first on private person and position, then falls back to full name with
                // surrounding spaces trimmed plus the same position, so a stored name with a
                // trailing space still matches.
                var user =
                            _empList.FirstOrDefault(
                                f =>
                                    f.PrivatePersonId == emp.B2NPrivatePerson.Id &&
                                    f.PositionId == emp.B2NEmployeePosition.Id) ??
                            _empList.FirstOrDefault(
                                f =>
                                    f.FullName.Trim() == emp.B2NPrivatePerson.B2NSubject.FullName.Trim() &&
                                    f.PositionId == emp.B2NEmployeePosition.Id);
                if (user == null)
                {
                    sign = null;
                    warrant = null;
                    return false;
                }
                sign = user.Id;
                // Only AccGen takes the matched employee's warrant; for the other employee slots
                // the warrant argument is left as it was.
                if (type == 1)
                    warrant = user.ActivaWarantId;
                res = true;
            }
            else if (type == 2 && !_envoyList.Select(s => s.Id).Contains(sign.Value))
            {
                if (env == null)
                {
                    sign = null;
                    warrant = null;
                    return false;
                }
                // An envoy with no employee keeps its current id and warrant and counts as
                // verified.
                if (env.B2NEmployee == null)
                    return true;
                
                // Uses the first private person of the envoy's subject; the PrivatePersonId null
                // check stops a missing person from matching an entry whose PrivatePersonId is
                // also null.
                var user =
                            _envoyList.FirstOrDefault(
                                f =>
                                    f.PrivatePersonId != null && f.PrivatePersonId == env.Subject.B2NPrivatePerson.FirstOrDefault()?.Id &&
                                    f.PositionId == env.B2NEmployee.PositionId) ??
                            _envoyList.FirstOrDefault(
                                f =>
                                    f.Name.Trim() == env.Subject.B2NPrivatePerson.FirstOrDefault()?.B2NSubject.FullName.Trim() &&
                                    f.PositionId == env.B2NEmployee.PositionId);
                if (user == null)
                {
                    sign = null;
                    warrant = null;
                    return false;
                }
                sign = user.Id;
                // For envoys the warrant is always replaced by the match's active warrant, even
                // when that is null.
                warrant = user.ActiveWarrantId;
                res = true;
            }
            return res;
        }
    }
}
