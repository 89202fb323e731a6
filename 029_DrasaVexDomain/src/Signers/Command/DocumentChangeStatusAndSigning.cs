/*
 * Sends a document's id, a new status, an optional sign date and optional signer and warrant ids
 * to the server through the CSLA data portal. The static Execute builds the command through the
 * private constructor and calls BeforeServer. It then calls DataPortal.Execute and afterwards
 * AfterServer. The instance the portal returns is used only for AfterServer, so nothing the server
 * computes comes back to the caller. The ObjectFactory attribute routes the server-side work to
 * the named factory class in a separate SqlServer factory assembly, not to a method on this class.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Signers.Criteria;

namespace DrasaVex.Domain.Signers.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Signers.Command.DocumentChangeStatusAndSigningFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentChangeStatusAndSigning : CommandBase<DocumentChangeStatusAndSigning>
    {
        /// <summary>
        /// Each value lives in CSLA's field manager through a registered PropertyInfo, which is
        /// what the portal serializer carries with the command.
        /// </summary>
        public static readonly PropertyInfo<Guid?> HeadSignProperty =
            RegisterProperty<Guid?>(c => c.HeadSign);

        public Guid? HeadSign
        {
            get { return ReadProperty(HeadSignProperty) as Guid?; }
            // LoadProperty stores the value without running authorization or business rules, so
            // setting any of these properties cannot be refused by a rule.
            set { LoadProperty(HeadSignProperty, value); }
        }

        /// <summary>
        /// The lambda names AccGen, so the registered property is called AccGen even though the
        /// field is AccGenSignProperty; lookups by property name must use AccGen.
        /// </summary>
        public static readonly PropertyInfo<Guid?> AccGenSignProperty =
            RegisterProperty<Guid?>(c => c.AccGen);

        public Guid? AccGen
        {
            get { return ReadProperty(AccGenSignProperty) as Guid?; }
            set { LoadProperty(AccGenSignProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EnvoySignProperty =
            RegisterProperty<Guid?>(c => c.EnvoySign);

        public Guid? EnvoySign
        {
            get { return ReadProperty(EnvoySignProperty) as Guid?; }
            set { LoadProperty(EnvoySignProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ExecutorSignProperty =
            RegisterProperty<Guid?>(c => c.ExecutorSign);

        public Guid? ExecutorSign
        {
            get { return ReadProperty(ExecutorSignProperty) as Guid?; }
            set { LoadProperty(ExecutorSignProperty, value); }
        }

        public static readonly PropertyInfo<Enums.DocumentStatus> NewDocumentStatusProperty =
            RegisterProperty<Enums.DocumentStatus>(c => c.NewDocumentStatus);

        public Enums.DocumentStatus NewDocumentStatus
        {
            get { return ReadProperty(NewDocumentStatusProperty); }
            set { LoadProperty(NewDocumentStatusProperty, value); }
        }

        /// <summary>
        /// DocumentId is the only non-nullable Guid and the first required argument of Execute;
        /// every signer and warrant id may be null.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty =
            RegisterProperty<Guid>(c => c.DocumentId);

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EnvoyWarrantIdProperty =
            RegisterProperty<Guid?>(c => c.EnvoyWarrantId);

        public Guid? EnvoyWarrantId
        {
            get { return ReadProperty(EnvoyWarrantIdProperty) as Guid?; }
            set { LoadProperty(EnvoyWarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> AccGenWarrantIdProperty =
            RegisterProperty<Guid?>(c => c.AccGenWarrantId);

        public Guid? AccGenWarrantId
        {
            get { return ReadProperty(AccGenWarrantIdProperty) as Guid?; }
            set { LoadProperty(AccGenWarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<DateTime?> SignDateProperty =
            RegisterProperty<DateTime?>(c => c.SignDate);

        public DateTime? SignDate
        {
            get { return ReadProperty(SignDateProperty) as DateTime?; }
            set { LoadProperty(SignDateProperty, value); }
        }

        /// <summary>
        /// Returns true, so the check in Execute passes and the SecurityException is not thrown.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Everything after signDate defaults to null. For example, Execute(id, status, null) sends
        /// both warrant ids and all four signer ids as null. Positional callers must keep the order
        /// envoy warrant, accGen warrant, then head, accGen, envoy and executor signers.
        /// </summary>
        public static void Execute(Guid docId, Enums.DocumentStatus docStatus, DateTime? signDate, Guid? envoyWarrant = null,
            Guid? accGenWarrant = null, Guid? headSign = null, Guid? accGenSign = null, Guid? envoySign = null, Guid? executorSign = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new DocumentChangeStatusAndSigning(docId, docStatus, signDate, envoyWarrant, accGenWarrant, headSign
                , accGenSign, envoySign, executorSign);
            cmd.BeforeServer();
            // cmd is reassigned because a remote portal hands back a deserialized copy, and
            // AfterServer should run on that copy.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        /// <summary>
        /// Being private, this constructor leaves Execute as the way outside code builds and sends
        /// the command. The order of the LoadProperty calls does not matter, since each value goes
        /// to its own field.
        /// </summary>
        private DocumentChangeStatusAndSigning(Guid docId, Enums.DocumentStatus docStatus, DateTime? signDate, Guid? envoyWarrant = null,
            Guid? accGenWarrant = null, Guid? headSign = null, Guid? accGenSign = null, Guid? envoySign = null, Guid? executorSign = null)
        {
            LoadProperty(NewDocumentStatusProperty, docStatus);
            LoadProperty(HeadSignProperty, headSign);
            LoadProperty(AccGenSignProperty, accGenSign);
            LoadProperty(EnvoySignProperty, envoySign);
            LoadProperty(ExecutorSignProperty, executorSign);
            LoadProperty(DocumentIdProperty, docId);
            LoadProperty(EnvoyWarrantIdProperty, envoyWarrant);
            LoadProperty(AccGenWarrantIdProperty, accGenWarrant);
            LoadProperty(SignDateProperty, signDate);
        }

        #region server side code

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        #endregion
    }
}
