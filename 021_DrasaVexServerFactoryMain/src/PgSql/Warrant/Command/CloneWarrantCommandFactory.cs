/*
 * Clones a warrant and the rows it refers to into new database rows, all through one EF6 context.
 * Execute reads the source warrant without tracking, gives it a fresh Guid that is also stored on
 * the command, and marks it inactive. Each referenced subject is then copied, and AddressCert
 * copies that subject's address and passport. Power place rows and their power rows are copied
 * next, with foreign keys pointed at the new ids. A single SaveChanges writes everything, and the
 * command returns the new warrant id, or null if saving fails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Warrant.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
    public class CloneWarrantCommandFactory : ObjectFactory
    {
        [RunLocal]
        public CloneWarrantCommand Execute(CloneWarrantCommand obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // AsNoTracking returns a detached entity, so after its Id is changed, Add inserts
                // it as a new row and leaves the source row alone; the related rows below are
                // copied the same way.
                var warrant = ctx.DbContext.B2NWarrant.AsNoTracking().FirstOrDefault(f => f.Id == obj.WarrantId);
                // The source id is kept because warrant.Id is overwritten next, and the power
                // place query further down still has to find rows by the old id.
                var warrantOldId = warrant.Id;

                // The new id is loaded onto the command first so the caller receives it, and the
                // next line reads it back from the command.
                LoadProperty(obj, CloneWarrantCommand.NewWarrantIdProperty, Guid.NewGuid());
                warrant.Id = obj.NewWarrantId.Value;
                warrant.IsActive = false;
                ctx.DbContext.B2NWarrant.Add(warrant);
                // Copied subjects are collected here and added together after all eight optional
                // references have been checked.
                var ls = new List<B2NWrntSubject>();
                if (warrant.LagentSubjectid != null)
                {
                    var lagentSubject = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.LagentSubjectid);
                    lagentSubject.Id = Guid.NewGuid();
                    warrant.LagentSubjectid = lagentSubject.Id;
                    // The caption is prefixed only when a lagent subject is present; for example,
                    // "Main" becomes "*Main".
                    warrant.Caption = String.Format("*{0}", warrant.Caption);
                    // The subject's address and passport are copied and its Addressid and
                    // Passportid switched to the copies before the subject itself is queued for
                    // insert.
                    AddressCert(ref lagentSubject, ctx);
                    ls.Add(lagentSubject);
                }
                if (warrant.NagentSubjectid != null)
                {
                    var nagentSubject = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.NagentSubjectid);
                    nagentSubject.Id = Guid.NewGuid();
                    warrant.NagentSubjectid = nagentSubject.Id;
                    AddressCert(ref nagentSubject, ctx);
                    ls.Add(nagentSubject);
                }
                if (warrant.PrincipalLegalId != null)
                {
                    var principalLegal = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.PrincipalLegalId);
                    principalLegal.Id = Guid.NewGuid();
                    warrant.PrincipalLegalId = principalLegal.Id;
                    AddressCert(ref principalLegal, ctx);
                    ls.Add(principalLegal);
                }
                if (warrant.PrincipalPrivateId != null)
                {
                    var principalPrivate = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.PrincipalPrivateId);
                    principalPrivate.Id = Guid.NewGuid();
                    warrant.PrincipalPrivateId = principalPrivate.Id;
                    AddressCert(ref principalPrivate, ctx);
                    ls.Add(principalPrivate);                   
                }
                if (warrant.LwitnessSubjectid != null)
                {
                    var lwitnessSubject = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.LwitnessSubjectid);
                    lwitnessSubject.Id = Guid.NewGuid();
                    warrant.LwitnessSubjectid = lwitnessSubject.Id;
                    AddressCert(ref lwitnessSubject, ctx);
                    ls.Add(lwitnessSubject);
                }
                if (warrant.NwitnessSubjectid != null)
                {
                    var nwitnessSubject = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.NwitnessSubjectid);
                    nwitnessSubject.Id = Guid.NewGuid();
                    warrant.NwitnessSubjectid = nwitnessSubject.Id;
                    AddressCert(ref nwitnessSubject, ctx);
                    ls.Add(nwitnessSubject);
                }
                if (warrant.RepresentLegalId != null)
                {
                    var representLegal = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.RepresentLegalId);
                    representLegal.Id = Guid.NewGuid();
                    warrant.RepresentLegalId = representLegal.Id;
                    AddressCert(ref representLegal, ctx);
                    ls.Add(representLegal);
                }
                if (warrant.RepresentPrivateId != null)
                {
                    var representPrivate = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.RepresentPrivateId);
                    representPrivate.Id = Guid.NewGuid();
                    warrant.RepresentPrivateId = representPrivate.Id;
                    AddressCert(ref representPrivate, ctx);
                    ls.Add(representPrivate);
                }
                ctx.DbContext.B2NWrntSubject.AddRange(ls);
                // The query is deferred and runs when the foreach enumerates it; it filters on the
                // old warrant id, since the copies have not been saved yet.
                var powersPlace = ctx.DbContext.B2NWrntPowerPlace.AsNoTracking().Where(w => w.WarrantId == warrantOldId);
                // Maps each old power place id to its copy's id, so the copied powers can be moved
                // to the new place.
                var power = new Dictionary<Guid, Guid>();
                foreach (var w in powersPlace)
                {
                    var oldKeyPower = w.Id;
                    w.Id = Guid.NewGuid();
                    w.WarrantId = warrant.Id;
                    power.Add(oldKeyPower, w.Id);
                    ctx.DbContext.B2NWrntPowerPlace.Add(w);
                }
                foreach (var power1 in power)
                {
                    // Powers are looked up by the old place id (Key) and re-parented to the new
                    // one (Value); for example, powers under place A end up under A's copy.
                    var power2 = ctx.DbContext.B2NWrntPower.AsNoTracking().Where(w => w.WrntPowerPlaceId == power1.Key);
                    foreach (var p in power2)
                    {
                        p.Id = Guid.NewGuid();
                        p.WrntPowerPlaceId = power1.Value;
                        ctx.DbContext.B2NWrntPower.Add(p);
                    }
                }
                // EF6 runs SaveChanges in one transaction, so a failure writes none of the copies.
                try
                {
                    var count = ctx.DbContext.SaveChanges();
                }
                catch (Exception)
                {
                    // The exception is swallowed, and a null NewWarrantId is the only failure
                    // signal the caller gets.
                    LoadProperty(obj, CloneWarrantCommand.NewWarrantIdProperty, null);
                }
            }
            return obj;
        }

        /// <summary>
        /// Clones the address and passport rows a subject points to, if any, and rewrites the
        /// subject's keys to point at the clones; the clones are only queued on the context, not
        /// saved.
        /// </summary>
        private void AddressCert(ref B2NWrntSubject subject, DbContextManager<B2PgDbContext> ctx)
        {
            if (subject.Addressid != null)
            {
                var id = subject.Addressid;
                var address = ctx.DbContext.B2NAddress.AsNoTracking().FirstOrDefault(f => f.Id == id);
                address.Id = Guid.NewGuid();
                subject.Addressid = address.Id;
                ctx.DbContext.B2NAddress.Add(address);
            }
            if (subject.Passportid != null)
            {
                var id = subject.Passportid;
                var passport = ctx.DbContext.B2NCertificate.AsNoTracking().FirstOrDefault(f => f.Id == id);
                passport.Id = Guid.NewGuid();
                subject.Passportid = passport.Id;
                ctx.DbContext.B2NCertificate.Add(passport);
            }
        }
    }
}
