/*
 * Looks up the identifier of a current warrant for a subject through the CSLA data portal. The
 * static Execute builds a command from the subject, a receiver type, an envoy flag and an optional
 * principal. It passes the command to DataPortal.Execute, which hands it to the object factory
 * named in the class attribute. It then reads WarrantId from the instance the portal returns.
 * Subject, IsEnvoy and PrincipalId are fixed by the constructor, while WarrantId and ContoraType
 * can also be assigned later.
 */
using System;
using System.Security;

using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
    /// <summary>
    /// Команда. Получить действующую доверенность
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.GetActiveWarrantCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetActiveWarrantCommand : CommandBase<GetActiveWarrantCommand>
    {

        #region Свойства

        /// <summary>
        /// Идентификатор субъекта
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectProperty = RegisterProperty<Guid>(c => c.Subject);
        /// <summary>
        /// Идентификатор субъекта
        /// </summary>
        public Guid Subject
        {
            get { return ReadProperty(SubjectProperty); }
        }

        /// <summary>
        /// Идентификатор доверенности
        /// </summary>
        public static readonly PropertyInfo<System.Guid?> WarrantIdProperty = RegisterProperty<System.Guid?>(c => c.WarrantId);
        /// <summary>
        /// Идентификатор доверенности
        /// </summary>
        public System.Guid? WarrantId
        {
            // The constructor never loads this value, so it reads as null until something assigns
            // it.
            get { return ReadProperty(WarrantIdProperty); }
            // LoadProperty writes the value directly, bypassing CSLA authorization and business
            // rules.
            set { LoadProperty(WarrantIdProperty, value); }
        }

        /// <summary>
        /// Это представитель
        /// </summary>
        public static readonly PropertyInfo<bool> IsEnvoyProperty = RegisterProperty<bool>(c => c.IsEnvoy);
        /// <summary>
        /// Это представитель
        /// </summary>
        public bool IsEnvoy
        {
            get { return ReadProperty(IsEnvoyProperty); }
        }

        /// <summary>
        /// Идентификатор представляемого / предъявителя доверенности
        /// </summary>
        public static readonly PropertyInfo<System.Guid?> PrincipalIdProperty = RegisterProperty<System.Guid?>(c => c.PrincipalId);
        /// <summary>
        /// Идентификатор представляемого / предъявителя доверенности
        /// </summary>
        public System.Guid? PrincipalId
        {
            // Null whenever Execute is called without principalId, because that parameter defaults
            // to null.
            get { return ReadProperty(PrincipalIdProperty); }
        }

        /// <summary>
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public static readonly PropertyInfo<int> ContoraTypeProperty = RegisterProperty<int>(c => c.ContoraType);
        /// <summary>
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public int ContoraType
        {
            // Held as a plain int here, unlike the WarrantContoraType enum used by
            // MakeActiveWarrantCommand, so a caller holding that enum must cast it before passing
            // it in.
            get { return ReadProperty(ContoraTypeProperty); }
            set { LoadProperty(ContoraTypeProperty, value); }
        }
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public GetActiveWarrantCommand(Guid subjectId, int cType, bool isEnvoy, Guid? principalId)
        {
            // LoadProperty lets the constructor fill properties that have no public setter.
            // WarrantId is deliberately left unloaded.
            LoadProperty(SubjectProperty, subjectId);
            LoadProperty(IsEnvoyProperty, isEnvoy);
            LoadProperty(PrincipalIdProperty, principalId);
            LoadProperty(ContoraTypeProperty, cType);
        }
        #endregion

        #region Правила авторизации
        /// <summary>
        /// Проерка прав доступа к команде
        /// </summary>
        public static bool CanExecuteCommand()
        {
            // Returns true for every call, so the guard in Execute never throws.
            return true;
        }

        #endregion

        #region Выполнение команды

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static Guid? Execute(Guid subjectId, int cType, bool isEnvoy, Guid? principalId = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды DeleteWarrantCommand");

            var cmd = new GetActiveWarrantCommand(subjectId, cType, isEnvoy, principalId);

            // The portal may return a different instance than the one passed in, for example after
            // serialization across a boundary, so cmd is reassigned before the result is read.
            cmd = DataPortal.Execute(cmd);
            // Null when nothing assigned WarrantId during execution.
            return cmd.WarrantId;
        }
        #endregion
    }
}
