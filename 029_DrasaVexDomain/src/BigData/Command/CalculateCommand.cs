/*
 * Sends a calculation request for one document to the server through the CSLA data portal and
 * hands back whatever the server side produced. The static Execute builds the command with the
 * private constructor, which loads every argument into a managed property. DataPortal.Execute then
 * passes it to the factory named in the ObjectFactory attribute, and the instance it returns is
 * read for output. Output comes back either as a list of strings in Result or as a table in
 * ResultTable, and Execute picks one. The input properties have getters only, so their values can
 * be set only through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;


namespace DrasaVex.Domain.BigData.Command
{
    /// <summary>
    /// Serializable lets the data portal carry the command to the factory and back. The factory is
    /// located from this assembly-qualified string at run time, so moving or renaming that class
    /// means changing the string too.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.CalculateCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CalculateCommand : CommandBase<CalculateCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(p => p.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);
        public string DbName
        {
            get { return ReadProperty(DbNameProperty); }
        }


        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(p => p.TbName);
        public string TbName
        {
            get { return ReadProperty(TbNameProperty); }
        }

        public static readonly PropertyInfo<string> ContexProperty = RegisterProperty<string>(c => c.Contex);
        public string Contex
        {
            get { return ReadProperty(ContexProperty); }
        }

        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
        }

        public static readonly PropertyInfo<int> PartIdProperty = RegisterProperty<int>(c => c.PartId);
        public int PartId
        {
            get { return ReadProperty(PartIdProperty); }
        }

        public static readonly PropertyInfo<List<string>> ParametersProperty = RegisterProperty<List<string>>(c => c.Parameters);
        public List<string> Parameters
        {
            get { return ReadProperty(ParametersProperty); }
        }

        public static readonly PropertyInfo<List<TwoString>> ParamListProperty = RegisterProperty<List<TwoString>>(c => c.ParamList);
        public List<TwoString> ParamList
        {
            get { return ReadProperty(ParamListProperty); }
        }

        /// <summary>
        /// Unlike the inputs, this has a public setter so the server side can write output into it.
        /// It starts as the result argument of Execute, which is null by default.
        /// </summary>
        public static readonly PropertyInfo<List<string>> ResultProperty = RegisterProperty<List<string>>(p => p.Result);
        public List<string> Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public static readonly PropertyInfo<OiDataTable> ResultTableProperty = RegisterProperty<OiDataTable>(p => p.ResultTable);
        public OiDataTable ResultTable
        {
            get { return ReadProperty(ResultTableProperty); }
            set { LoadProperty(ResultTableProperty, value); }
        }

        /// <summary>
        /// Precision and Scale default to 30 and 2 in Execute. Their private setters mean that
        /// after construction only code inside this class can change them.
        /// </summary>
        public static readonly PropertyInfo<short> PrecisionProperty = RegisterProperty<short>(c => c.Precision);
        public short Precision
        {
            get { return ReadProperty(PrecisionProperty); }
            private set { LoadProperty(PrecisionProperty, value); }
        }

        public static readonly PropertyInfo<short> ScaleProperty = RegisterProperty<short>(c => c.Scale);
        public short Scale
        {
            get { return ReadProperty(ScaleProperty); }
            private set { LoadProperty(ScaleProperty, value); }
        }



        #endregion

        #region Авторизация

        /// <summary>
        /// Execute calls this before building the command and throws SecurityException when it
        /// returns false.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Execute

        public static object Execute(Guid doc, string dbName, string tbName, string contex, List<string> parameters = null, int? partId = null, string partCode = null, List<TwoString> paramList = null, OiDataTable rt = null, short precison = 30, short scale = 2, List<string> result = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new CalculateCommand(doc, dbName, tbName, contex, parameters, partId, partCode, paramList, rt, precison, scale, result);

            // BeforeServer runs on the instance about to be sent. AfterServer runs on the instance
            // the data portal returns, because cmd is reassigned in between.
            cmd.BeforeServer();
            cmd = DataPortal.Execute<CalculateCommand>(cmd);
            cmd.AfterServer();

            // Both branches are cast to object because List<string> and OiDataTable have no common
            // type for the conditional operator. For example, a returned Result of three strings
            // gives that list. A null or empty Result gives ResultTable instead, which may itself
            // be null.
            return (cmd.Result != null && cmd.Result.Any()) ? (object) cmd.Result : (object) cmd.ResultTable;
        }

        private CalculateCommand(Guid doc, string dbName, string tbName, string contex, List<string> parameters, int? partId = null, string partCode = null, List<TwoString> paramList = null, OiDataTable rt = null, short precison = 30, short scale = 2, List<string> result = null)
        {
            LoadProperty(DocIdProperty, doc);
            LoadProperty(DbNameProperty, dbName);
            LoadProperty(TbNameProperty, tbName);
            LoadProperty(ContexProperty, contex);
            LoadProperty(PartCodeProperty, partCode);
            // partId is nullable but the property is int, so it is loaded only when a value is
            // given. Otherwise PartId keeps its default of 0, which looks the same as an explicit
            // 0.
            if (partId != null)    LoadProperty(PartIdProperty, (int)partId);
            LoadProperty(ParametersProperty, parameters);
            LoadProperty(ParamListProperty, paramList);
            LoadProperty(ResultTableProperty, rt);
            LoadProperty(PrecisionProperty, precison);
            LoadProperty(ScaleProperty, scale);
            LoadProperty(ResultProperty, result);
        }
        
        
        #endregion

        #region Серверная часть

        #region Поля


        #endregion

        #region Конструкторы

        #endregion

        #region Валидация

        #endregion

        #region Страых партий

        #endregion




        #region DataPortal

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {

        }
        #endregion




        #endregion
    }
}
