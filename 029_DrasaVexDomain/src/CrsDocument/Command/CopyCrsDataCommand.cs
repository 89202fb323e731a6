/*
 * Sends a source document id, a target document id, two OneString lists and a string reference to
 * a server-side factory through CSLA's data portal, and returns the target id. Execute checks
 * CanExecuteCommand, builds the command with the private constructor, and then calls BeforeServer,
 * the data portal and AfterServer in that order. All five values are exposed through getter-only
 * properties, and the class offers no setter for any of them once the constructor has loaded them.
 */
namespace DrasaVex.Domain.CrsDocument.Command
{
    using System;
    using System.Collections.Generic;
    using System.Security;
    using Csla;
    using Csla.Server;

    using DrasaVex.Domain.CrsDocument.List;


    /// <summary>
    /// The ObjectFactory attribute names the factory type that the data portal uses to carry out
    /// the command.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.CopyCrsDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CopyCrsDataCommand : CommandBase<CopyCrsDataCommand>
    {
        public static readonly PropertyInfo<Guid> NewDocIdProperty = RegisterProperty<Guid>(c => c.NewDocId);
        public static readonly PropertyInfo<Guid> OldDocIdProperty = RegisterProperty<Guid>(c => c.OldDocId);
        /// <summary>
        /// The two lists are registered as managed properties, so they go along with the command
        /// when the data portal sends it.
        /// </summary>
        public static readonly PropertyInfo<List<OneString>> MassDataProperty = RegisterProperty<List<OneString>>(c => c.MassData);
        public static readonly PropertyInfo<List<OneString>> MassData2Property = RegisterProperty<List<OneString>>(c => c.MassData2);
        public static readonly PropertyInfo<string> DocRefIdProperty = RegisterProperty<string>(c => c.DocRefId);

        
        public static bool CanExecuteCommand()
        {
            return true;
        }
        public static Guid Execute(Guid oldDocId, Guid newDocId, List<OneString> massData, string docRefId, List<OneString> massData2)
        {
            // If this check failed, a SecurityException would stop the call before any command
            // object is built.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения операции");
            var cmd = new CopyCrsDataCommand(oldDocId, newDocId, massData, docRefId, massData2);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            // The result is read from the instance the data portal returned, not from the one
            // built locally, so a NewDocId that the server-side factory loads reaches the caller.
            return cmd.NewDocId;
        }

        /// <summary>
        /// The parameter order matches Execute: old id, new id, first list, reference, second list.
        /// Both ids are Guid and both lists share a type, so passing them in the wrong order still
        /// compiles and silently swaps them.
        /// </summary>
        private CopyCrsDataCommand(Guid oldDocId, Guid newDocId, List<OneString> massData, string docRefId, List<OneString> massData2)
        {
            LoadProperty(OldDocIdProperty, oldDocId);
            LoadProperty(NewDocIdProperty, newDocId);
            LoadProperty(MassDataProperty, massData);
            LoadProperty(MassData2Property, massData2);
            LoadProperty(DocRefIdProperty, docRefId);
        
        }

        public Guid NewDocId
        {
            get { return ReadProperty(NewDocIdProperty); }
        }
        public Guid OldDocId
        {
            get { return ReadProperty(OldDocIdProperty); }
        }
        public List<OneString> MassData
        {
            get { return ReadProperty(MassDataProperty); }
        }
        public List<OneString> MassData2
        {
            get { return ReadProperty(MassData2Property); }
        }
        public string DocRefId
        {
            get { return ReadProperty(DocRefIdProperty); }
        }
        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }
        
        #region data access

        #endregion


    }
}
