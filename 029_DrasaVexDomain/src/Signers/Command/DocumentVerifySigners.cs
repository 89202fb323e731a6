/*
 * Sends a document id with its current signer and warrant ids to a server-side factory through the
 * CSLA data portal and writes the ids the server returns back into the caller's variables. Execute
 * loads the values through the private constructor and runs BeforeServer, DataPortal.Execute and
 * AfterServer in that order. It then copies six values from the returned instance into its ref
 * parameters. It carries the same signer and warrant fields as DocumentChangeStatusAndSigning but
 * no status or sign date.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Signers.Criteria;

namespace DrasaVex.Domain.Signers.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Signers.Command.DocumentVerifySignersFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentVerifySigners : CommandBase<DocumentVerifySigners>
    {
        public static readonly PropertyInfo<Guid?> HeadSignProperty =
            RegisterProperty<Guid?>(c => c.HeadSign);

        public Guid? HeadSign
        {
            get { return ReadProperty(HeadSignProperty) as Guid?; }
            set { LoadProperty(HeadSignProperty, value); }
        }

        /// <summary>
        /// The registered name comes from the lambda, AccGen, not from the field name
        /// AccGenSignProperty.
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

        /// <summary>
        /// Returns true, so the authorization check in Execute never throws.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// The six ids are ref parameters: their incoming values form the request, and each is then
        /// overwritten with the server's value, null included. For example, if envoySign held a
        /// Guid and the server returns null, the caller's variable becomes null. docId is passed by
        /// value and not read back.
        /// </summary>
        public static void Execute(Guid docId, ref Guid? envoyWarrant, ref Guid? accGenWarrant, ref Guid? headSign, ref Guid? accGenSign, ref Guid? envoySign, ref Guid? executorSign)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new DocumentVerifySigners(docId, envoyWarrant, accGenWarrant, headSign
                , accGenSign, envoySign, executorSign);
            cmd.BeforeServer();
            // The reads below must use the instance the portal returned, since with a remote
            // portal the server's changes exist only on that copy.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            headSign = cmd.HeadSign;
            // The property AccGen feeds the accGenSign argument; the names differ on purpose of
            // registration, so keep this pairing when editing.
            accGenSign = cmd.AccGen;
            accGenWarrant = cmd.AccGenWarrantId;
            envoySign = cmd.EnvoySign;
            envoyWarrant = cmd.EnvoyWarrantId;
            executorSign = cmd.ExecutorSign;

        }

        /// <summary>
        /// The arguments are positional Guid? values, so swapping two of them still compiles but
        /// sends the ids to the wrong fields.
        /// </summary>
        private DocumentVerifySigners(Guid docId, Guid? envoyWarrant, Guid? accGenWarrant, Guid? headSign, Guid? accGenSign, Guid? envoySign, Guid? executorSign)
        {
            LoadProperty(HeadSignProperty, headSign);
            LoadProperty(AccGenSignProperty, accGenSign);
            LoadProperty(EnvoySignProperty, envoySign);
            LoadProperty(ExecutorSignProperty, executorSign);
            LoadProperty(DocumentIdProperty, docId);
            LoadProperty(EnvoyWarrantIdProperty, envoyWarrant);
            LoadProperty(AccGenWarrantIdProperty, accGenWarrant);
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
