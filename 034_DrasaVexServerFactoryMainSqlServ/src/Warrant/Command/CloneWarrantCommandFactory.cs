/*
 * Copies a warrant and the rows hanging off it into new records: the warrant itself, each subject
 * it references, each subject's address and certificate, its power places and the powers under
 * them. Every copy is read with AsNoTracking, given a fresh Guid and then added, so Entity
 * Framework inserts it as a new row instead of updating the source. Foreign keys on the copies are
 * re-pointed to the new ids as they are made, and AddressCert does the same one level down for a
 * subject. When the save fails, the new id on the command is reset to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command
{
    public class CloneWarrantCommandFactory : ObjectFactory
    {
        [RunLocal]
        public CloneWarrantCommand Execute(CloneWarrantCommand obj)
        {
            using (DbContextManager<B2SqlDbContext> ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The warrant is read untracked, so changing its Id and adding it below inserts a
                // copy and leaves the stored original untouched.
                B2NWarrant warrant = ctx.DbContext.B2NWarrant.AsNoTracking().FirstOrDefault(f => f.Id == obj.WarrantId);

                // The old id is kept because power places are looked up by it after warrant.Id has
                // been overwritten.
                Guid warrantOldId = warrant.Id;

                LoadProperty(obj, CloneWarrantCommand.NewWarrantIdProperty, Guid.NewGuid());
                warrant.Id = obj.NewWarrantId.Value;
                // The copy starts inactive whatever the source's state.
                warrant.IsActive = false;

                // The warrant is added before its subject keys are rewritten; because it is in the
                // Added state, those later changes are still written when SaveChanges detects
                // changes.
                ctx.DbContext.B2NWarrant.Add(warrant);

                var listWarrantSuject = new List<B2NWrntSubject>();

                //клонэ представителя гос. органа
                if (warrant.LAgentSubjectId != null)
                {
                    B2NWrntSubject subjectLAgent = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.LAgentSubjectId);
                    // Each referenced subject follows the same pattern: read it untracked, give it
                    // a new Guid, point the warrant's key at it, clone its address and
                    // certificate, then queue it for AddRange.
                    subjectLAgent.Id = Guid.NewGuid();
                    warrant.LAgentSubjectId = subjectLAgent.Id;
                    warrant.Caption = string.Format("*{0}", warrant.Caption);//у клона вначале капшена ставлю звездочку  
                    // This runs before the subject is added, so the address and certificate ids it
                    // rewrites are already set when the subject is inserted.
                    AddressCert(ref subjectLAgent, ctx);
                    listWarrantSuject.Add(subjectLAgent);
                }

                //клонэ представителя юр. лица
                if (warrant.NAgentSubjectId != null)
                {
                    B2NWrntSubject subjectNAgent =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.NAgentSubjectId);
                    subjectNAgent.Id = Guid.NewGuid();
                    warrant.NAgentSubjectId = subjectNAgent.Id;
                    AddressCert(ref subjectNAgent, ctx);
                    listWarrantSuject.Add(subjectNAgent);
                }

                //клонэ принципала для юр. лица
                if(warrant.PrincipalLegalId != null)
                {
                    B2NWrntSubject subjectPrincipalLegal =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.PrincipalLegalId);
                    subjectPrincipalLegal.Id = Guid.NewGuid();
                    warrant.PrincipalLegalId = subjectPrincipalLegal.Id;
                    AddressCert(ref subjectPrincipalLegal, ctx);
                    listWarrantSuject.Add(subjectPrincipalLegal);
                }

                //клонэ принципала для физ. лица
                if (warrant.PrincipalPrivateId != null)
                {
                    B2NWrntSubject subjectPrincipalPrivate =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.PrincipalPrivateId);
                    subjectPrincipalPrivate.Id = Guid.NewGuid();
                    warrant.PrincipalPrivateId = subjectPrincipalPrivate.Id;
                    AddressCert(ref subjectPrincipalPrivate, ctx);
                    listWarrantSuject.Add(subjectPrincipalPrivate);
                }


                //клонэ свидетеля гос. органа
                if (warrant.LWitnessSubjectId != null)
                {
                    B2NWrntSubject subjectLWitness = ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.LWitnessSubjectId);
                    subjectLWitness.Id = Guid.NewGuid();
                    warrant.LWitnessSubjectId = subjectLWitness.Id;
                    AddressCert(ref subjectLWitness, ctx);
                    listWarrantSuject.Add(subjectLWitness);
                }

                //клонэ свидетеля юр. лица
                if (warrant.NWitnessSubjectId != null)
                {
                    B2NWrntSubject subjectNWitness =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.NWitnessSubjectId);
                    subjectNWitness.Id = Guid.NewGuid();
                    warrant.NWitnessSubjectId = subjectNWitness.Id;
                    AddressCert(ref subjectNWitness, ctx);
                    listWarrantSuject.Add(subjectNWitness);
                }

                //клонэ представителя для юр. лица
                if (warrant.RepresentLegalId != null)
                {
                    B2NWrntSubject subjectRepresentLegal =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.RepresentLegalId);
                    subjectRepresentLegal.Id = Guid.NewGuid();
                    warrant.RepresentLegalId = subjectRepresentLegal.Id;
                    AddressCert(ref subjectRepresentLegal, ctx);
                    listWarrantSuject.Add(subjectRepresentLegal);
                }

                //клонэ представителя для физ. лица
                if (warrant.RepresentPrivateId != null)
                {
                    B2NWrntSubject subjectRepresentPrivate =
                        ctx.DbContext.B2NWrntSubject.AsNoTracking().FirstOrDefault(f => f.Id == warrant.RepresentPrivateId);
                    subjectRepresentPrivate.Id = Guid.NewGuid();
                    warrant.RepresentPrivateId = subjectRepresentPrivate.Id;
                    AddressCert(ref subjectRepresentPrivate, ctx);
                    listWarrantSuject.Add(subjectRepresentPrivate);
                }

                // All subject copies are added together; a warrant with only a principal and a
                // representative set yields two new subject rows.
                ctx.DbContext.B2NWrntSubject.AddRange(listWarrantSuject);
                //клонэ мест полномочий
                var powerPlaceList = ctx.DbContext.B2NWrntPowerPlace.AsNoTracking().Where(w => w.WarrantId == warrantOldId);
                //ключ-старый ИД, значение-новый ИД
                var powerPlaceIdHash = new Dictionary<Guid, Guid>();
                // This loop fills the old-to-new place id map, so the loop below can find powers
                // by their old place id and attach them to the new one.
                foreach (B2NWrntPowerPlace pPlace in powerPlaceList)
                {
                    var pPlaceOldId = pPlace.Id;
                    pPlace.Id = Guid.NewGuid();
                    pPlace.WarrantId = warrant.Id;
                    powerPlaceIdHash.Add(pPlaceOldId, pPlace.Id);
                    ctx.DbContext.B2NWrntPowerPlace.Add(pPlace);
                }

                //клонэ полномочий
                foreach (KeyValuePair<Guid,Guid> power1 in powerPlaceIdHash)
                {
                    //по old ключу дергаю полномочия, заменяю id полномочия и id мпц полномочия
                    var powers = ctx.DbContext.B2NWrntPower.AsNoTracking().Where(w => w.WrntPowerPlaceId == power1.Key);
                    foreach (B2NWrntPower pw in powers)
                    {
                        pw.Id = Guid.NewGuid();
                        // For example, a place copied from id A to id B has each of its powers
                        // read by A and re-pointed to B, so two places with three powers each add
                        // six power rows.
                        pw.WrntPowerPlaceId = power1.Value;
                        ctx.DbContext.B2NWrntPower.Add(pw);
                    }
                }

                try
                {
                    // All queued inserts, covering the warrant, subjects, addresses, certificates,
                    // places and powers, go to the database in this one call.
                    ctx.DbContext.SaveChanges();
                }
                catch (Exception)
                {
                    // The exception is swallowed; callers learn of the failure only from
                    // NewWarrantId being null.
                    LoadProperty(obj, CloneWarrantCommand.NewWarrantIdProperty, null);
                }
            }
            return obj;
        }


        /// <summary>
        /// Takes the subject by ref and rewrites its AddressId and PassportId in place. Each
        /// present reference gets an untracked copy of the address or certificate row with a new
        /// Guid, which is added to the context; a null reference is left as it is.
        /// </summary>
        private void AddressCert(ref B2NWrntSubject subject, DbContextManager<B2SqlDbContext> ctx)
        {
            if (subject.AddressId != null)
            {
                var id = subject.AddressId;
                var subjectAddress = ctx.DbContext.B2NAddress.AsNoTracking().FirstOrDefault(f => f.Id == id);

                subjectAddress.Id = Guid.NewGuid();
                subject.AddressId = subjectAddress.Id;
                ctx.DbContext.B2NAddress.Add(subjectAddress);
            }

            //клонэ сертификата
            if (subject.PassportId != null)
            {
                var id = subject.PassportId;
                var subjectCert =
                    ctx.DbContext.B2NCertificate.AsNoTracking().FirstOrDefault(f => f.Id == id);

                subjectCert.Id = Guid.NewGuid();

                subject.PassportId = subjectCert.Id;
                ctx.DbContext.B2NCertificate.Add(subjectCert);
            }
        }
    }
}
