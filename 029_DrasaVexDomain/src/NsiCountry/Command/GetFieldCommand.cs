/*
 * Client-side command that sends three strings, Field, Val and FieldRez, through the data portal
 * to the factory named in its attribute and returns the Rez string the server side sets. Callers
 * use only the static Execute. It builds the command, runs the client hooks around the portal call
 * and reads Rez from the returned object.
 */
using Csla;
using Csla.Data;
using Csla.DataPortalClient;
using Csla.Security;
using Csla.Server;
using Csla.Serialization.Mobile;
using System;

namespace DrasaVex.Domain.NsiCountry.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCountry.Command.GetFieldCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetFieldCommand : CommandBase<GetFieldCommand>
    {
        public static readonly PropertyInfo<string> FieldProperty = RegisterProperty<string>(c => c.Field);
        public static readonly PropertyInfo<string> ValProperty = RegisterProperty<string>(c => c.Val);
        public static readonly PropertyInfo<string> FieldRezProperty = RegisterProperty<string>(c => c.FieldRez);
        public static readonly PropertyInfo<string> RezProperty = RegisterProperty<string>(c => c.Rez);

        public static bool CanExecuteCommand()
        {

            return true;
        }


        public static string Execute(string field, string val,  string fieldrez)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new GetFieldCommand(field, val,  fieldrez);
            cmd.BeforeServer();
            // The portal may return a different instance than the one sent, so cmd is reassigned;
            // reading Rez from the old reference would miss the server's result, and AfterServer
            // runs on the returned object.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Rez;
        }


        /// <summary>
        /// Private, so Execute is the only way in; values go in through LoadProperty, which skips
        /// authorization and rule checks.
        /// </summary>
        private GetFieldCommand(string field, string val,string fieldrez)
        {
            LoadProperty(FieldProperty, field);
            LoadProperty(ValProperty, val);
            LoadProperty(FieldRezProperty, fieldrez);
        }

        public string Field
        {
            // ReadProperty reads the field without the per-property read authorization that
            // GetProperty applies.
            get { return (string)ReadProperty(FieldProperty); }
            private set { LoadProperty(FieldProperty, value); }
        }
        public string Val
        {
            get { return (string)ReadProperty(ValProperty); }
            private set { LoadProperty(ValProperty, value); }
        }
        public string FieldRez
        {
            get { return (string)ReadProperty(FieldRezProperty); }
            private set { LoadProperty(FieldRezProperty, value); }
        }

        public string Rez
        {
            get { return (string)ReadProperty(RezProperty); }
            // Unlike the inputs, this setter is public, so code outside the class can place the
            // result on the command.
            set { LoadProperty(RezProperty, value); }
        }



        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
