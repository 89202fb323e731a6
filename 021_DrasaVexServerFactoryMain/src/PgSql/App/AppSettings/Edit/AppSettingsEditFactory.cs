/*
 * Loads the application settings from a key/value table in PostgreSQL into an AppSettingsEdit
 * object and saves them back through an Entity Framework context. Fetch reads every row with
 * Npgsql into a dictionary keyed by each property's FriendlyName and loads only the properties
 * whose key is present, so a missing row leaves that property at its default. Update picks Delete,
 * InsertObject or UpdateObject from the object's IsDeleted, IsNew and IsDirty flags, then resets
 * those flags. Only the security mode row is written or removed; the other settings are only read
 * here.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;
using Csla.Data.EF6;
using Convert = System.Convert;

namespace DrasaVex.Server.Factory.Main.PgSql.App.AppSettings.Edit
{
    public partial class AppSettingsEditFactory : ObjectFactory
    {
        [RunLocal]
        public AppSettingsEdit Fetch()
        {
            var obj = new AppSettingsEdit();
            // The connection string is looked up by name in the application config, and the same
            // name is used for the EF context below, so both paths reach one database.
            string connStr = ConfigurationManager.ConnectionStrings["B2PgDbContext"].ConnectionString;
            using (NpgsqlConnection connection = new NpgsqlConnection(connStr))
            {
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    NpgsqlCommand cmd = new NpgsqlCommand("SELECT KEY, VALUE FROM B2N_SETTINGS", connection);

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    // An empty table skips all loading, so the object comes back with default
                    // values but is still marked old below.
                    if (reader.HasRows)
                    {
                        var kv = new Dictionary<string, string>();
                        while (reader.Read())
                        {
                            // Column 0 is the key and column 1 the value, in SELECT order. A
                            // repeated key makes Dictionary.Add throw, and a NULL value makes
                            // GetString throw, which aborts the whole fetch.
                            kv.Add(reader.GetString(0), reader.GetString(1));
                        }
                        // Enum settings are stored as integer text, for example "2", which becomes
                        // 2 and is then cast to SecurityMode. Text that is not a number makes
                        // Convert.ToInt32 throw.
                        if (kv.ContainsKey(AppSettingsEdit.SecurityModeProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.SecurityModeProperty,
                                (SecurityMode) Convert.ToInt32(kv[AppSettingsEdit.SecurityModeProperty.FriendlyName]));
                        if (kv.ContainsKey(AppSettingsEdit.PermConnectModeProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.PermConnectModeProperty,
                                (PermConnectMode)Convert.ToInt32(kv[AppSettingsEdit.PermConnectModeProperty.FriendlyName]));
                        // Only the exact text "1" gives true; "true", "0" or " 1" all give false.
                        if (kv.ContainsKey(AppSettingsEdit.NeedLogProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.NeedLogProperty,
                                kv[AppSettingsEdit.NeedLogProperty.FriendlyName] == "1");
                        if (kv.ContainsKey(AppSettingsEdit.ClearEventLogProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.ClearEventLogProperty, Convert.ToInt32(kv[AppSettingsEdit.ClearEventLogProperty.FriendlyName]));
                        // The table-name and link-name settings are copied as the stored text,
                        // with no conversion.
                        if (kv.ContainsKey(AppSettingsEdit.DbLinkNameProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.DbLinkNameProperty,
                                kv[AppSettingsEdit.DbLinkNameProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.ImportHeaderTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.ImportHeaderTableProperty,
                                kv[AppSettingsEdit.ImportHeaderTableProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.ImportCellsTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.ImportCellsTableProperty,
                                kv[AppSettingsEdit.ImportCellsTableProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.ExportHeaderTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.ExportHeaderTableProperty,
                                kv[AppSettingsEdit.ExportHeaderTableProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.ExportCellsTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.ExportCellsTableProperty,
                                kv[AppSettingsEdit.ExportCellsTableProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.RefCellTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.RefCellTableProperty,
                                kv[AppSettingsEdit.RefCellTableProperty.FriendlyName]);
                        if (kv.ContainsKey(AppSettingsEdit.RefTemplateTableProperty.FriendlyName))
                            LoadProperty(obj, AppSettingsEdit.RefTemplateTableProperty,
                                kv[AppSettingsEdit.RefTemplateTableProperty.FriendlyName]);
                    }
                }
            }

            // Marking the object old means a later save of the edited object takes the IsDirty
            // branch of Update and not the insert branch.
            MarkOld(obj);
            return obj;
        }
        [RunLocal]
        public AppSettingsEdit Update(AppSettingsEdit obj)
        {
            // A deleted object that was never saved has no row to remove, so nothing happens and
            // its flags stay as they are.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the factory read and set properties without
                    // authorization and rule checks, and it restores the checks when the scope
                    // ends.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj);
                    }
                    // MarkNew after removal means a further save of this object inserts again.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(AppSettingsEdit obj)
        {
            // The context is obtained by name, and the using block releases it after SaveChanges.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The key is the same FriendlyName that Fetch matches, so a value written here is
                // found there on the next read.
                B2NSettings b2NSettingsSecurityMode = ctx.DbContext.B2NSettings.FirstOrDefault(s => s.Key == AppSettingsEdit.SecurityModeProperty.FriendlyName);
                if (b2NSettingsSecurityMode != null)
                {
                    // The enum is stored as integer text, for example 2 becomes "2", in the form
                    // that Fetch parses back with Convert.ToInt32.
                    b2NSettingsSecurityMode.Value = Convert.ToString((int) obj.SecurityMode);
                }
                else
                {
                    // When the key has no row yet, it is created with a fixed display name, so
                    // this method serves as both insert and update.
                    ctx.DbContext.B2NSettings.Add(new B2NSettings
                    {
                        Key = AppSettingsEdit.SecurityModeProperty.FriendlyName,
                        Value = Convert.ToString((int) obj.SecurityMode),
                        DisplayName = "Режим безопасности"
                    });
                }
                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>The settings are one set of rows, so inserting writes them as an update does.</summary>
        private void InsertObject(AppSettingsEdit obj)
        {
            UpdateObject(obj);
        }

        /// <summary>Removes the row Update writes (the security mode).</summary>
        private void Delete(AppSettingsEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The same key lookup as in UpdateObject; when no row exists, nothing is removed
                // and nothing is saved.
                var row = ctx.DbContext.B2NSettings.FirstOrDefault(s => s.Key == AppSettingsEdit.SecurityModeProperty.FriendlyName);
                if (row != null)
                {
                    ctx.DbContext.B2NSettings.Remove(row);
                    ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}
