/*
 * Creates, loads, inserts and deletes license rows (B2NVlic) in a PostgreSQL Entity Framework
 * context for the CSLA data portal, converting between them and the editable LicenseEdit object.
 * Update chooses insert, update or delete from the object's deleted, new and dirty flags, then
 * resets those flags. The object holds small index codes, while the row holds concrete counts and
 * months, so the Decode and Encode tables convert in each direction. Inserting or deleting a type
 * 4 license also sets the SecurityMode setting row, which is saved in the same SaveChanges call.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.License.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.License.Edit
{
    public class LicenseEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run Create on the calling side, with no database access.
        /// The -1 values are the "none" code, which the insert path turns into 0 for quarter,
        /// subtype-based worker count and user count.
        /// </summary>
        [RunLocal]
        public LicenseEdit Create()
        {
            LicenseEdit obj = new LicenseEdit
            {
                Id = Guid.NewGuid(),
                LicenseTypeInt = (short)9,
                Sid = string.Empty,
                Cardinality = 1,
                Network = 1,
                LicenseSubType = -1,
                Quarter = -1,
                UserCount = -1
            };

            return obj;
        }

        [RunLocal]
        public LicenseEdit Update(LicenseEdit obj)
        {
            // A deleted object that was never saved has no row, so nothing is done for it. An
            // existing one has its row removed and is then marked new, because it no longer exists
            // in storage.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the helpers read properties during persistence
                    // without authorization and business rule checks firing.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    MarkNew(obj);
                }
            }
            else
                if (obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        InsertObject(obj);
                    }
                    // MarkOld clears the new and dirty flags, so a second Update call on the
                    // unchanged object takes no branch instead of inserting the row again.
                    MarkOld(obj);
                }
                else
                    if (obj.IsDirty)
                    {
                        using (BypassPropertyChecks(obj))
                        {
                            UpdateObject(obj);
                        }
                        MarkOld(obj);
                    }

            return obj;
        }

        /// <summary>
        /// Обновление лицензии не предусмотрено.
        /// </summary>
        private void UpdateObject(LicenseEdit obj)
        {
            throw new NotImplementedException("Обновление лицензии не предусмотрено.");
        }

        private void InsertObject(LicenseEdit obj)
        {
            // Obtains the context manager for the named connection; it is disposed when the using
            // block ends.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var vlist = ctx.DbContext.B2NVlic;
                // Quarter codes 0 to 3 become the last month of the quarter, so code 1 gives
                // (1+1)*3 = 6, and -1 gives month 0. A missing Year or ReportStreamCount is stored
                // as 0. Only type 2 licenses get a worker count decoded from LicenseSubType; every
                // other type stores 0.
                var dto = new B2NVlic
                {
                    Id = obj.Id,
                    Contex = obj.Context,
                    Ltype = obj.LicenseTypeInt,
                    Lkey = obj.LicenseKey,
                    Lsubtype = obj.LicenseSubType,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    TaxPayerType = null,
                    Lyear = obj.Year ?? 0,
                    Lmonth = obj.Quarter == -1 ? 0 : (obj.Quarter + 1) * 3,
                    WorkerCount = obj.LicenseTypeInt == 2 ? DecodeWorkerCount(obj.LicenseSubType) : 0,
                    UserCount = DecodeUserCount(obj.UserCount),
                    KppCount = 0,
                    StreamCount = obj.ReportStreamCount ?? 0,
                    Lsid = obj.Sid
                };

                vlist.Add(dto);
                // For a type 4 license, SecurityMode is forced to "1", and the setting row is
                // created if it does not exist. Both changes go into the same context, so one
                // SaveChanges writes the license and the setting together.
                if (obj.LicenseTypeInt == 4)
                {
                    var smode = ctx.DbContext.B2NSettings.FirstOrDefault(s => s.Key == "SecurityMode");
                    if (smode == null)
                    {
                        ctx.DbContext.B2NSettings.Add(new B2NSettings
                        {
                            Key = "SecurityMode",
                            Value = "1",
                            DisplayName = "Режим безопасности"
                        });
                    }
                    else
                    {
                        smode.Value = "1";
                    }
                }

                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Maps a user-count code to the stored number: -1 gives 0, codes 0 through 5 give 3, 6, 9,
        /// 15, 20 and 30, and any other code gives int.MaxValue.
        /// </summary>
        private static int DecodeUserCount(int userCount)
        {
            switch (userCount)
            {
                case -1:
                    return 0;
                case 0:
                    return 3;
                case 1:
                    return 6;
                case 2:
                    return 9;
                case 3:
                    return 15;
                case 4:
                    return 20;
                case 5:
                    return 30;
                default:
                    return int.MaxValue;
            }
        }

        /// <summary>
        /// Maps a worker-count code from -1 through 10 to the stored number, so code 3 gives 50.
        /// Any other code gives int.MaxValue.
        /// </summary>
        private static int DecodeWorkerCount(int workerCount)
        {
            switch (workerCount)
            {
                case -1:
                    return 0;
                case 0:
                    return 5;
                case 1:
                    return 10;
                case 2:
                    return 20;
                case 3:
                    return 50;
                case 4:
                    return 100;
                case 5:
                    return 200;
                case 6:
                    return 500;
                case 7:
                    return 1000;
                case 8:
                    return 10000;
                case 9:
                    return 50000;
                case 10:
                    return 100000;
                default:
                    return int.MaxValue;
            }
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If no row has this id, nothing changes and nothing is saved.
                var lic = ctx.DbContext.B2NVlic.FirstOrDefault(p => p.Id == id);
                if (lic != null)
                {
                    ctx.DbContext.B2NVlic.Remove(lic);
                    if (lic.Ltype == 4)
                    {
                        // Remove only marks the row in the context, so this database query can
                        // still see the row being deleted; the id comparison excludes it.
                        // SecurityMode goes back to "0" only when no other type 4 license remains.
                        // A setting row that does not exist is not created here.
                        var pro = ctx.DbContext.B2NVlic.Any(l => l.Id!=id && l.Ltype == 4);
                        if (!pro)
                        {
                            var smode = ctx.DbContext.B2NSettings.FirstOrDefault(s => s.Key == "SecurityMode");
                            if (smode != null)
                            {
                                smode.Value = "0";
                            }
                        }
                    }
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns null when no row has the id. Otherwise the values are loaded straight into the
        /// properties without rule checks, and MarkOld flags the object as existing and unchanged.
        /// </summary>
        public LicenseEdit Fetch(Guid id)
        {
            LicenseEdit objLicenseEdit = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var lic = ctx.DbContext.B2NVlic.FirstOrDefault(l => l.Id == id);
                if (lic != null)
                {
                    objLicenseEdit = new LicenseEdit();
                    LoadProperty(objLicenseEdit, LicenseEdit.IdProperty, lic.Id);
                    LoadProperty(objLicenseEdit, LicenseEdit.ContextProperty, lic.Contex);
                    LoadProperty(objLicenseEdit, LicenseEdit.LicenseTypeIntProperty, lic.Ltype);
                    LoadProperty(objLicenseEdit, LicenseEdit.LicenseKeyProperty, lic.Lkey);
                    LoadProperty(objLicenseEdit, LicenseEdit.LicenseSubTypeProperty, lic.Lsubtype);
                    LoadProperty(objLicenseEdit, LicenseEdit.InnProperty, lic.Inn); 
                    LoadProperty(objLicenseEdit, LicenseEdit.KppProperty, lic.Kpp);
                    LoadProperty(objLicenseEdit, LicenseEdit.YearProperty, lic.Lyear == 0 ? (int?)null : lic.Lyear);
                    // Reverses the insert mapping: month 0 gives quarter -1, and month 9 gives
                    // 9/3-1 = 2. A year or stream count of 0 comes back as null.
                    LoadProperty(objLicenseEdit, LicenseEdit.QuarterProperty, lic.Lmonth == 0 ? -1 : lic.Lmonth / 3 - 1);
                    // Any stored user count outside the table maps to code 6. So int.MaxValue,
                    // which is written for unknown codes, reads back as 6, and DecodeUserCount
                    // turns 6 into int.MaxValue again.
                    LoadProperty(objLicenseEdit, LicenseEdit.UserCountProperty, EncodeUserCount(lic.UserCount));
                    LoadProperty(objLicenseEdit, LicenseEdit.ReportStreamCountProperty, lic.StreamCount == 0 ? (int?)null : lic.StreamCount);
                    LoadProperty(objLicenseEdit, LicenseEdit.SidProperty, lic.Lsid);
                    MarkOld(objLicenseEdit);
                }
            }
            return objLicenseEdit;
        }

        /// <summary>
        /// Reverses DecodeWorkerCount. Any value not in the table, including int.MaxValue, gives
        /// 11.
        /// </summary>
        private static int EncodeWorkerCount(int workerCount)
        {
            switch (workerCount)
            {
                case 0:
                    return -1;
                case 5:
                    return 0;
                case 10:
                    return 1;
                case 20:
                    return 2;
                case 50:
                    return 3;
                case 100:
                    return 4;
                case 200:
                    return 5;
                case 500:
                    return 6;
                case 1000:
                    return 7;
                case 10000:
                    return 8;
                case 50000:
                    return 9;
                case 100000:
                    return 10;
            }
            return 11;
        }

        private static int EncodeUserCount(int userCount)
        {
            switch (userCount)
            {
                case 0:
                    return -1;
                case 3:
                    return 0;
                case 6:
                    return 1;
                case 9:
                    return 2;
                case 15:
                    return 3;
                case 20:
                    return 4;
                case 30:
                    return 5;
            }
            return 6;
        }

    }
}
