/*
 * Read-only CSLA object that describes who signs a document. It covers four signer roles (head,
 * chief accountant, executor and envoy), each with a flag, an id, a name and a position, plus the
 * linked employee or envoy objects and a signing date. The class has no setters, so values arrive
 * through the data portal factory named in its ObjectFactory attribute. The private
 * signerPrivatePerson getter picks one person from the flags in a fixed priority. The three public
 * signer name properties read surname, first name and patronymic from that person, and return an
 * empty string when no one is picked.
 */
using System;
using DrasaVex.Domain.Document.Info;
using Csla;
using Csla.Server;
using Csla.Serialization;

using System.Data.SqlClient;

using Csla.Core;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Envoy.Info;

namespace DrasaVex.Domain.Document.Info
{
    /// <summary>
    /// ObjectFactory makes the CSLA data portal hand fetches of this type to the named factory type
    /// in the server assembly, instead of to DataPortal_ methods on this class.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Info.DocumentSignerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentSignerInfo : ReadOnlyBase<DocumentSignerInfo>
    {        
        /// <summary>
        /// signerPrivatePerson checks this flag first, so if more than one role flag is set the
        /// head always wins.
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignProperty = RegisterProperty<bool>(c=>c.IsHeadSign);
        public bool IsHeadSign
        {
            get { return GetProperty(IsHeadSignProperty); }
        }

        public static readonly PropertyInfo<Guid> HeadSignIdProperty = RegisterProperty<Guid>(c => c.HeadSignId);
        public Guid HeadSignId
        {
            get { return GetProperty(HeadSignIdProperty); }
        }

        public static readonly PropertyInfo<string> HeadSignNameProperty = RegisterProperty<string>(c=>c.HeadSignName);
        public string HeadSignName
        {
            get { return GetProperty(HeadSignNameProperty); }
        }

        public static readonly PropertyInfo<string> HeadSignPositionProperty = RegisterProperty<string>(c => c.HeadSignPosition);
        public string HeadSignPosition
        {
            get { return GetProperty(HeadSignPositionProperty); }
        }

        public static readonly PropertyInfo<bool> IsEnvoySignProperty = RegisterProperty<bool>(c=>c.IsEnvoySign);
        public bool IsEnvoySign
        {
            get { return GetProperty(IsEnvoySignProperty); }
        }

        public static readonly PropertyInfo<Guid> EnvoySignIdProperty = RegisterProperty<Guid>(c => c.EnvoySignId);
        public Guid EnvoySignId
        {
            get { return GetProperty(EnvoySignIdProperty); }
        }

        /// <summary>
        /// When this is null, the envoy branch of signerPrivatePerson does not run, even if
        /// IsEnvoySign is true, and the getter returns null.
        /// </summary>
        public static readonly PropertyInfo<EnvoyInfo> EnvoyProperty = RegisterProperty<EnvoyInfo>(c => c.Envoy);
        public EnvoyInfo Envoy
        {
            get { return GetProperty(EnvoyProperty); }
        }

        public static readonly PropertyInfo<string> EnvoySignNameProperty = RegisterProperty<string>(c => c.EnvoySignName);
        public string EnvoySignName
        {
            get { return GetProperty(EnvoySignNameProperty); }
        }

        public static readonly PropertyInfo<string> EnvoySignPositionProperty = RegisterProperty<string>(c => c.EnvoySignPosition);
        public string EnvoySignPosition
        {
            get { return GetProperty(EnvoySignPositionProperty); }
        }

        public static readonly PropertyInfo<bool> IsAccGeneralSignProperty = RegisterProperty<bool>(c=>c.IsAccGeneralSign);
        public bool IsAccGeneralSign
        {
            get { return GetProperty(IsAccGeneralSignProperty); }
        }

        public static readonly PropertyInfo<Guid> AccGeneralSignIdProperty = RegisterProperty<Guid>(c => c.AccGeneralSignId);
        public Guid AccGeneralSignId
        {
            get { return GetProperty(AccGeneralSignIdProperty); }
        }

        public static readonly PropertyInfo<string> AccGeneralSignNameProperty = RegisterProperty<string>(c => c.AccGeneralSignName);
        public string AccGeneralSignName
        {
            get { return GetProperty(AccGeneralSignNameProperty); }
        }

        public static readonly PropertyInfo<string> AccGeneralSignPositionProperty = RegisterProperty<string>(c => c.AccGeneralSignPosition);
        public string AccGeneralSignPosition
        {
            get { return GetProperty(AccGeneralSignPositionProperty); }
        }

        public static readonly PropertyInfo<bool> IsExecutorSignProperty = RegisterProperty<bool>(c=>c.IsExecutorSign);
        public bool IsExecutorSign
        {
            get { return GetProperty(IsExecutorSignProperty); }
        }

        public static readonly PropertyInfo<Guid> ExecutorSignIdProperty = RegisterProperty<Guid>(c => c.ExecutorSignId);
        public Guid ExecutorSignId
        {
            get { return GetProperty(ExecutorSignIdProperty); }
        }

        public static readonly PropertyInfo<string> ExecutorSignNameProperty = RegisterProperty<string>(c => c.ExecutorSignName);
        public string ExecutorSignName
        {
            get { return GetProperty(ExecutorSignNameProperty); }
        }

        public static readonly PropertyInfo<string> ExecutorSignPositionProperty = RegisterProperty<string>(c => c.ExecutorSignPosition);
        public string ExecutorSignPosition
        {
            get { return GetProperty(ExecutorSignPositionProperty); }
        }

        /// <summary>
        /// Nullable, so code reading it must handle the case where no date was loaded.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> SigningDateProperty = RegisterProperty<DateTime?>(c=>c.SigningDate);
        public DateTime? SigningDate
        {
            get { return GetProperty(SigningDateProperty); }
        }

        /// <summary>
        /// signerPrivatePerson dereferences Head without a null check, so whenever IsHeadSign is
        /// true this must be loaded or the name properties throw NullReferenceException.
        /// </summary>
        public static readonly PropertyInfo<EmployeeInfo> HeadProperty = RegisterProperty<EmployeeInfo>(c => c.Head);
        public EmployeeInfo Head
        {
            get { return GetProperty(HeadProperty); }
        }

        /// <summary>
        /// Same precondition as Head: this must be non-null whenever IsAccGeneralSign is true.
        /// </summary>
        public static readonly PropertyInfo<EmployeeInfo> ChiefAccProperty = RegisterProperty<EmployeeInfo>(c => c.ChiefAcc);
        public EmployeeInfo ChiefAcc
        {
            get { return GetProperty(ChiefAccProperty); }
        }

        /// <summary>
        /// Same precondition as Head: this must be non-null whenever IsExecutorSign is true.
        /// </summary>
        public static readonly PropertyInfo<EmployeeInfo> ExecutorProperty = RegisterProperty<EmployeeInfo>(c => c.Executor);
        public EmployeeInfo Executor
        {
            get { return GetProperty(ExecutorProperty); }
        }

        /// <summary>
        /// Picks the person from the first flag that is set, in the order head, chief accountant,
        /// executor, envoy. For example, with IsHeadSign false, IsAccGeneralSign true and
        /// IsExecutorSign true, the result is ChiefAcc.PrivatePerson. The getter is evaluated again
        /// on every access, so each name property below runs the selection twice.
        /// </summary>
        PrivatePersonInfo signerPrivatePerson {
            get {
                if (IsHeadSign) {
                    return Head.PrivatePerson;
                } else if (IsAccGeneralSign) {
                    return ChiefAcc.PrivatePerson;
                } else if (IsExecutorSign) {
                    return Executor.PrivatePerson;
                } else if (IsEnvoySign && this.Envoy != null) {
                    if (this.Envoy.PrivatePerson != null)
                        return this.Envoy.PrivatePerson;
                    else
                        return this.Envoy.EnvoyPrivatePerson;
                }
                // Reached when no flag is set, or when only IsEnvoySign is set and Envoy is null.
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no signer is picked; otherwise it passes
        /// LastName through unchanged.
        /// </summary>
        public string signerSurname {
            get {
                if (signerPrivatePerson == null) {
                    return string.Empty;
                }

                return signerPrivatePerson.LastName;
            }
        }

        /// <summary>
        /// Same rule as signerSurname, applied to FirstName.
        /// </summary>
        public string signerName {
            get {
                if (signerPrivatePerson == null) {
                    return string.Empty;
                }

                return signerPrivatePerson.FirstName;
            }
        }

        /// <summary>
        /// Same rule as signerSurname, applied to PatrName.
        /// </summary>
        public string signerPatronymic {
            get {
                if (signerPrivatePerson == null) {
                    return string.Empty;
                }

                return signerPrivatePerson.PatrName;
            }
        }
    }
}
