/*
 * Asks the server whether a check passes for a given Contex, Kpp, Code and Type, and returns the
 * answer as a bool. Execute loads the four inputs into a new command and runs it through
 * DataPortal.Execute on the server-side factory named in the ObjectFactory attribute. It then
 * reads Rez from the object that comes back. The inputs have private setters, while Rez has a
 * public setter and is the only value read after the call.
 */
using System;
using Csla;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security ;
using DrasaVex.Domain;

namespace DrasaVex.Domain.Others.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Others.Command.CheckFufloLicCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CheckFufloLicCommand: CommandBase<CheckFufloLicCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<string> ContexProperty = RegisterProperty<string>(c => c.Contex);
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public static readonly PropertyInfo<short> TypeProperty = RegisterProperty<short>(c => c.Type);
        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);

        /// <summary>
        /// The constructor never loads Rez, so it stays false unless the server side sets it.
        /// </summary>
        public static readonly PropertyInfo<bool> RezProperty = RegisterProperty<bool>(c => c.Rez);
        #endregion

        #region Авторизация
        
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Фабричные методы

        /// <summary>
        /// The argument order is (contex, kpp, code, type), matching the constructor. All three of
        /// contex, kpp and code are strings, so passing them in the wrong order compiles without
        /// error and silently swaps values.
        /// </summary>
        public static bool Execute(string contex, string kpp, string code, short type)
        {
            if (! CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var cmd = new CheckFufloLicCommand(contex, kpp, code, type);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();

            // Reading Rez from the returned cmd, not the locally built one, is what carries the
            // server's answer back to the caller.
            return cmd.Rez;
        }

        private CheckFufloLicCommand(string contex, string kpp, string code, short type)
        {
            LoadProperty(ContexProperty, contex);
            LoadProperty(TypeProperty, type);
            LoadProperty(CodeProperty, code);
            LoadProperty(KppProperty, kpp);
        }
        #endregion

        #region Методы


        public string Contex
        {
            get { return ReadProperty(ContexProperty); }
            private set { LoadProperty(ContexProperty, value); }
        }

        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
            private set { LoadProperty(KppProperty, value); }
        }

        public short Type
        {
            get { return ReadProperty(TypeProperty); }
            private set { LoadProperty(TypeProperty, value); }
        }

        public string Code
        {
            get { return ReadProperty(CodeProperty); }
            private set { LoadProperty(CodeProperty, value); }
        }

        public bool Rez
		{
			get { return ReadProperty(RezProperty); }
			set { LoadProperty(RezProperty, value); }
		}
        
         /// <summary>
        /// Code to run on the client before the code on the server is run
        /// </summary>
        private void BeforeServer()
        {
           
        }
        /// <summary>
        /// Code to run on the client after the code on the server has been run
        /// </summary>
        private void AfterServer()
        {
           
            
        }

        #endregion
    }
}
