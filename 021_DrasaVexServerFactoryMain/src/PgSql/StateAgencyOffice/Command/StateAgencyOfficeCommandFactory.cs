/*
 * Builds three tables on the command from the database: one row per state agency, one per
 * non-local office, and one subject row for each agency and each office. Each table's column list
 * is declared first, and every later AddRow array must follow that same column order. The subject
 * rows of agencies and offices all go into the one Subject table, with no duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.StateAgencyOffice.Command;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.StateAgencyOffice.Command
{
    public class StateAgencyOfficeCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the CSLA data portal to run this method where it is called rather than
        /// send it on to a remote server.
        /// </summary>
        [RunLocal]
        public StateAgencyOfficeCommand Execute(StateAgencyOfficeCommand cmd)
        {
            // Columns are given as name/type pairs. The values in each AddRow below must be in
            // exactly this order: Id, Code, SubjectId, Type, Alias.
            cmd.StateAgency = new OiDataTable(new object[]
                {
                    "Id", typeof (Guid),
                    "Code", typeof (string),
                    "SubjectId", typeof (Guid),
                    "Type", typeof (Int32),
                    "Alias", typeof (string)
                });

            // StateOffice rows are added in this column order. Because of the Islocal filter
            // below, IsLocal is always false here.
            cmd.StateOffice = new OiDataTable(new object[]
                {
                    "Id", typeof (Guid),
                    "StateAgensyId", typeof (Guid),
                    "Code", typeof (string),
                    "SubjectId", typeof (Guid),
                    "Address", typeof (string),
                    "Phone", typeof (string),
                    "EMail", typeof (string),
                    "EndDate", typeof (DateTime),
                    "ShowOrder", typeof (int),
                    "IsLocal", typeof (bool),
                });

            // Subject rows come from both loops. A subject linked to two agencies, or to an agency
            // and an office, gets one row per link.
            cmd.Subject = new OiDataTable(new object[]
                {
                    "Id", typeof (Guid),
                    "Inn", typeof (string),
                    "Kpp", typeof (string),
                    "ShortName", typeof (string),
                    "Type", typeof (System.Int16),
                    "FullName", typeof (string)
                });

            // The context manager is looked up by the name "B2PgDbContext" and is disposed when
            // the block ends.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads each agency's subject in the same query. The loop then reads
                // B2NSubject without a null check.
                List<B2NStateAgency> agencies = ctx.DbContext.B2NStateAgency
                    .Include(i => i.B2NSubject)
                    .ToList();

                foreach (var sa in agencies)
                {
                    cmd.StateAgency.AddRow(new object[]{
                                    sa.Id,
                                    sa.Code,
                                    sa.SubjectId,
                                    sa.Type,
                                    sa.Alias
                                });

                    cmd.Subject.AddRow(new object[]
                        {
                            sa.B2NSubject.Id,
                            sa.B2NSubject.Inn,
                            sa.B2NSubject.Kpp,
                            sa.B2NSubject.ShortName,
                            sa.B2NSubject.Type,
                            sa.B2NSubject.FullName
                        });
                }

                // Only offices whose Islocal is false are read. Their subjects are loaded eagerly,
                // as for the agencies.
                List<B2NStateAgencyOffice> agencyOffices = ctx.DbContext.B2NStateAgencyOffice
                    .Include(i => i.B2NSubject)
                    .Where(w => w.Islocal == false)
                    .ToList();

                foreach (var sao in agencyOffices)
                {

                    cmd.StateOffice.AddRow(new object[]{
                            sao.Id,
                            sao.StateAgencyId,
                            sao.Code,
                            sao.SubjectId,
                            sao.Address,
                            sao.Phone,
                            sao.Email,
                            sao.EndDate,
                            sao.ShowOrder,
                            sao.Islocal
                        });

                    cmd.Subject.AddRow(new object[]
                        {
                            sao.B2NSubject.Id,
                            sao.B2NSubject.Inn,
                            sao.B2NSubject.Kpp,
                            sao.B2NSubject.ShortName,
                            sao.B2NSubject.Type,
                            sao.B2NSubject.FullName
                        });
                }
            }

            // The same command instance is returned, now carrying the three filled tables.
            return cmd;
        }
    }
}
