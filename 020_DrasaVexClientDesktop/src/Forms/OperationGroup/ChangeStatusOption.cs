/*
 * Holds optional identifiers, four sign-from-stream flags and an optional date, all set through
 * one constructor whose parameters all have defaults.
 */
using System;

namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    public class ChangeStatusOption
    {
        /// <summary>
        /// Each Guid? stays null unless passed in or set later through its public setter.
        /// </summary>
        public Guid? HeadSignId { get; set; }
        public Guid? AccGenSignId { get; set; }
        public Guid? AccGenWarnId { get; set; }
        public Guid? EnvoySignId { get; set; }
        public Guid? EnvoyWarnId { get; set; }
        public Guid? ExecSignId { get; set; }
        /// <summary>
        /// These four flags are false unless the matching argument is passed.
        /// </summary>
        public bool SignFromStreamHead { get; set; }
        public bool SignFromStreamAccGen { get; set; }
        public bool SignFromStreamEnvoy { get; set; }
        public bool SignFromStreamExec { get; set; }
        /// <summary>
        /// No date is filled in by default; it stays null unless given.
        /// </summary>
        public DateTime? SignDate { get; set; }

        /// <summary>
        /// All parameters are optional, so new ChangeStatusOption(execSignId: id) leaves every
        /// other member null or false; nothing is checked here.
        /// </summary>
        public ChangeStatusOption(
            Guid? headSignId = null,
            Guid? accGenSignId = null,
            Guid? accGenWarnId = null,
            Guid? envoySignId = null,
            Guid? envoyWarnId = null,
            Guid? execSignId = null,
            bool signFromStreamHead = false,
            bool signFromStreamAccGen = false,
            bool signFromStreamEnvoy = false,
            bool signFromStreamExec = false,
            DateTime? signDate = null)
        {
            HeadSignId = headSignId;
            AccGenSignId = accGenSignId;
            AccGenWarnId = accGenWarnId;
            EnvoySignId = envoySignId;
            EnvoyWarnId = envoyWarnId;
            ExecSignId = execSignId;
            SignFromStreamHead = signFromStreamHead;
            SignFromStreamAccGen = signFromStreamAccGen;
            SignFromStreamEnvoy = signFromStreamEnvoy;
            SignFromStreamExec = signFromStreamExec;
            SignDate = signDate;
        }
    }
}
