/*
 * Passes a Contex, Code and Type to the server-side factory named in the ObjectFactory attribute
 * as a CSLA command and gives nothing back. Execute loads the three values into a new command
 * through the private constructor, sends it through DataPortal.Execute, and runs AfterServer on
 * the returned object. It takes the same inputs as CheckFufloLicCommand minus Kpp and has no
 * output property. Any server-side failure therefore reaches the caller only as an exception from
 * DataPortal.Execute.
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
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Others.Command.RegFufloLicCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RegFufloLicCommand: CommandBase<RegFufloLicCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<string> ContexProperty = RegisterProperty<string>(c => c.Contex);
        public static readonly PropertyInfo<short> TypeProperty = RegisterProperty<short>(c => c.Type);
        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);

        #endregion

        #region Авторизация
        
        /// <summary>
        /// Execute throws SecurityException before any server call when this returns false; as
        /// written it returns true.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Фабричные методы

        /// <summary>
        /// The argument order is (contex, code, type). Contex and code are both strings, so
        /// swapping them compiles without error.
        /// </summary>
        public static void Execute(string contex, string code, short type)
        {
            if (! CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var cmd = new RegFufloLicCommand(contex, code, type);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        private RegFufloLicCommand(string contex, string code, short type)
        {
            LoadProperty(ContexProperty, contex);
            LoadProperty(TypeProperty, type);
            LoadProperty(CodeProperty, code);
        }
        #endregion

        #region Методы


        public string Contex
        {
            get { return ReadProperty(ContexProperty); }
            private set { LoadProperty(ContexProperty, value); }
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
