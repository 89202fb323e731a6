/*
 * Sets a profile for one B2NDocForm: a TaxPayerType, AllowedHead and AllowedBranch flags, and a
 * StateAgencyType that the constructor starts at 0, which is its default anyway.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocFormProfile
    {
        public B2NDocFormProfile()
        {
            this.StateAgencyType = 0;
        }
    
        public System.Guid DocFormId { get; set; }
        public short TaxPayerType { get; set; }
        public bool AllowedHead { get; set; }
        public bool AllowedBranch { get; set; }
        public short StateAgencyType { get; set; }
        public virtual B2NDocForm B2NDocForm { get; set; }
    }
}
