/*
 * Fills three caller-supplied lists of B2ExportRow from the server for one document. Execute packs
 * the document id, the IsUtoch flag, the three lists and the optional part code, database name and
 * table name into a command. It sends the command through the CSLA data portal to the named
 * factory. It then appends the rows carried by the returned command onto the caller's own list
 * instances. Nothing is returned; results arrive only through those lists.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Csla.Serialization;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.ExportList;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.GetExportListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetExportListCommand : CommandBase<GetExportListCommand>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(p => p.DocId);
        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);
        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(p => p.TbName);
        /// <summary>
        /// The three list properties travel both ways: they go to the server with the caller's
        /// contents and come back holding whatever the factory left in them.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<B2ExportRow>> List1Property = RegisterProperty<OiDataList<B2ExportRow>>(c => c.List1);
        public static readonly PropertyInfo<OiDataList<B2ExportRow>> List2Property = RegisterProperty<OiDataList<B2ExportRow>>(c => c.List2);
        public static readonly PropertyInfo<OiDataList<B2ExportRow>> List3Property = RegisterProperty<OiDataList<B2ExportRow>>(c => c.List3);
        public static readonly PropertyInfo<bool> IsUtochProperty = RegisterProperty<bool>(c => c.IsUtoch);
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// list1 to list3 must not be null, since AddRange is called on each after the round trip.
        /// partCode, dbName and tbName default to null and are sent as null when omitted.
        /// </summary>
        public static void Execute(Guid docId, OiDataList<B2ExportRow> list1, OiDataList<B2ExportRow> list2, OiDataList<B2ExportRow> list3, bool isUtoch, string partCode = null, string dbName = null, string tbName = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            // The constructor takes isUtoch second and the names last, in a different order from
            // Execute. Arguments are matched by position, so reordering either signature can
            // silently swap values of the same type.
            var cmd = new GetExportListCommand(docId, isUtoch, list1, list2, list3, partCode, dbName, tbName);

            cmd.BeforeServer();
            
            // The returned command, not the one built above, holds the server's lists, so it
            // replaces cmd before they are read.
            cmd = DataPortal.Execute<GetExportListCommand>(cmd);
            
            cmd.AfterServer();

            // Appending rather than replacing keeps any rows the caller already held and keeps the
            // caller's list references valid. With a remote portal the returned lists are separate
            // copies.
            list1.AddRange(cmd.List1);
            list2.AddRange(cmd.List2);
            list3.AddRange(cmd.List3);
        }

        private GetExportListCommand(Guid docId, bool isUtoch, OiDataList<B2ExportRow> list1,
            OiDataList<B2ExportRow> list2, OiDataList<B2ExportRow> list3, string partCode, string dbName, string tbName)        {
            LoadProperty<Guid>(DocIdProperty, docId);
            LoadProperty<string>(DbNameProperty, dbName);
            LoadProperty<string>(TbNameProperty, tbName);
            LoadProperty<bool>(IsUtochProperty, isUtoch);
            LoadProperty<OiDataList<B2ExportRow>>(List1Property, list1);
            LoadProperty<OiDataList<B2ExportRow>>(List2Property, list2);
            LoadProperty<OiDataList<B2ExportRow>>(List3Property, list3);
            LoadProperty<string>(PartCodeProperty, partCode);
        }

        /// <summary>
        /// DocId, DbName and TbName have no setter, so only the constructor fixes them. IsUtoch and
        /// PartCode can be changed only inside this class.
        /// </summary>
        public Guid DocId { get { return this.ReadProperty(DocIdProperty); } }
        public string DbName { get { return this.ReadProperty(DbNameProperty); } }
        public string TbName { get { return this.ReadProperty(TbNameProperty); } }
        public OiDataList<B2ExportRow> List1 { get { return this.ReadProperty(List1Property); } set { LoadProperty<OiDataList<B2ExportRow>>(List1Property, value); } }
        public OiDataList<B2ExportRow> List2 { get { return this.ReadProperty(List2Property); } set { LoadProperty<OiDataList<B2ExportRow>>(List2Property, value); } }
        public OiDataList<B2ExportRow> List3 { get { return this.ReadProperty(List3Property); } set { LoadProperty<OiDataList<B2ExportRow>>(List3Property, value); } }
        public bool IsUtoch { get { return this.ReadProperty(IsUtochProperty); } private set { LoadProperty<bool>(IsUtochProperty, value); } }
        public string PartCode { get { return this.ReadProperty(PartCodeProperty); } private set { LoadProperty<string>(PartCodeProperty, value); } }



        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
