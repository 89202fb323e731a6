/*
 * Loads and saves application settings kept as key/value text rows in dbo.B2N_SETTINGS, matching
 * each row to an AppSettingsEdit property through that property's FriendlyName. Fetch reads all
 * rows with plain ADO.NET and converts the values it recognises. Update follows the Csla pattern
 * of choosing delete, insert or update from the object's IsDeleted, IsNew and IsDirty flags.
 * Insert and update both go through UpdateObject, which writes only the security-mode row, and
 * Delete removes that same row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Server.Factory.Main.SqlServer.App.AppSettings.Edit
{
    public partial class AppSettingsEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps the fetch in the calling process; the returned object is marked old, so a
        /// later save takes the update branch.
        /// </summary>
        [RunLocal]
        public AppSettingsEdit Fetch()
        {
            AppSettingsEdit rez = new AppSettingsEdit();
            string connectionString =
                System.Configuration.ConfigurationManager.ConnectionStrings["B2SqlDbContext"].ConnectionString;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    SqlCommand command = new SqlCommand("SELECT [KEY], [VALUE] FROM dbo.B2N_SETTINGS",
                        connection);
                    SqlDataReader reader = command.ExecuteReader();

                    // An empty table skips all conversions and leaves every property at its
                    // default.
                    if (reader.HasRows)
                    {
                        var res = new Dictionary<string, string>();
                        while (reader.Read())
                        {
                            // Dictionary.Add throws on a duplicate key, and GetString throws when
                            // KEY or VALUE is NULL; neither exception is caught here, so the fetch
                            // fails.
                            res.Add(reader.GetString(0), reader.GetString(1));
                        }
                        // Numeric settings are stored as text: the value "2" becomes SecurityMode
                        // 2 through Convert.ToInt32, and non-numeric text throws FormatException.
                        if (res.ContainsKey(AppSettingsEdit.SecurityModeProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.SecurityModeProperty,
                                (SecurityMode)Convert.ToInt32(res[AppSettingsEdit.SecurityModeProperty.FriendlyName]));
                        }

                        if (res.ContainsKey(AppSettingsEdit.PermConnectModeProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.PermConnectModeProperty,
                                (PermConnectMode)Convert.ToInt32(res[AppSettingsEdit.PermConnectModeProperty.FriendlyName]));
                        }
                        // Only the exact text "1" turns NeedLog on; "0", "true" or any other text
                        // gives false.
                        if (res.ContainsKey(AppSettingsEdit.NeedLogProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.NeedLogProperty,
                                res[AppSettingsEdit.NeedLogProperty.FriendlyName] == "1");
                        }
                        if (res.ContainsKey(AppSettingsEdit.ClearEventLogProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.ClearEventLogProperty,
                                Convert.ToInt32(res[AppSettingsEdit.ClearEventLogProperty.FriendlyName]));
                        }
                        // The remaining keys are copied across as plain strings.
                        if (res.ContainsKey(AppSettingsEdit.DbLinkNameProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.DbLinkNameProperty,
                                res[AppSettingsEdit.DbLinkNameProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.ImportHeaderTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.ImportHeaderTableProperty,
                                res[AppSettingsEdit.ImportHeaderTableProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.ImportCellsTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.ImportCellsTableProperty,
                                res[AppSettingsEdit.ImportCellsTableProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.ExportHeaderTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.ExportHeaderTableProperty,
                                res[AppSettingsEdit.ExportHeaderTableProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.ExportCellsTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.ExportCellsTableProperty,
                                res[AppSettingsEdit.ExportCellsTableProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.RefCellTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.RefCellTableProperty,
                                res[AppSettingsEdit.RefCellTableProperty.FriendlyName]);
                        }
                        if (res.ContainsKey(AppSettingsEdit.RefTemplateTableProperty.FriendlyName))
                        {
                            LoadProperty(rez, AppSettingsEdit.RefTemplateTableProperty,
                                res[AppSettingsEdit.RefTemplateTableProperty.FriendlyName]);
                        }
                    }
                }
            }

            // MarkOld clears the new and dirty flags, even when no row matched.
            MarkOld(rez);
            return rez;
        }

        /// <summary>
        /// A deleted object that was never saved needs no database work. A deleted saved object
        /// loses its row and is marked new, so it could be saved again. A new object is inserted,
        /// and an unchanged old one is returned without any write. BypassPropertyChecks lets the
        /// helpers read properties without authorization or business-rule checks.
        /// </summary>
        [RunLocal]
        public AppSettingsEdit Update(AppSettingsEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj);
                    }

                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }

                // MarkOld after a write clears IsNew and IsDirty, so saving again does nothing
                // until a property changes.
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

        /// <summary>
        /// Upserts the security-mode row, storing the enum as its integer text; for example,
        /// SecurityMode value 1 is saved as "1", which is what Fetch parses back. A missing row is
        /// added with a fixed display name, and no other property of the object is written.
        /// </summary>
        private void UpdateObject(AppSettingsEdit obj)
        {
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var b2NSettings = context.DbContext.B2NSettings.FirstOrDefault(s => s.Key == AppSettingsEdit.SecurityModeProperty.FriendlyName);
                if (b2NSettings != null)
                {
                    b2NSettings.Value = Convert.ToString((int) obj.SecurityMode);
                }
                else
                {
                    context.DbContext.B2NSettings.Add(new B2NSettings()
                    {
                        Key = AppSettingsEdit.SecurityModeProperty.FriendlyName,
                        Value = Convert.ToString((int)obj.SecurityMode),
                        DisplayName = "Режим безопасности"
                    });
                }
                context.DbContext.SaveChanges();
            }
        }

        private void InsertObject(AppSettingsEdit obj)
        {
            // Insert reuses the upsert, so inserting when the row already exists overwrites its
            // value instead of adding a second row with the same key.
            UpdateObject(obj);
        }

        /// <summary>Removes the row Update writes (the security mode).</summary>
        private void Delete(AppSettingsEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Nothing happens if the row is already gone; SaveChanges runs only after a
                // removal.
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
