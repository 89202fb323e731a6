/*
 * Maps the warrant entity onto the b2n_warrant table for Entity Framework 6. It sets each
 * property's PostgreSQL column name, type, nullability and length, then wires eleven foreign-key
 * associations. The parameterless constructor only forwards the context's schema constant to the
 * schema constructor, where all mapping happens. One required reference (Subjectid) and ten
 * optional ones link the warrant to other entities, each with its own inverse collection and with
 * cascading deletes turned off.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
     // <summary>
     // EntityTypeConfiguration for b2n_warrant table
     // </summary>
    public class B2NWarrantConfiguration : EntityTypeConfiguration<B2NWarrant>
    {
        /// <summary>
        /// Used when no schema is given, so the mapping targets B2PgDbContext.PgSchema; apart from
        /// the schema, both constructors give the same mapping.
        /// </summary>
        public B2NWarrantConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        /// <summary>
        /// The schema goes only to ToTable, so the same mapping can target another PostgreSQL
        /// schema; no property or relationship rule below depends on it.
        /// </summary>
        public B2NWarrantConfiguration(string schema)
        {
            this.ToTable("b2n_warrant", schema);

            this.HasKey(x => x.Id);

            // With DatabaseGeneratedOption.None, EF sends the Id as set on the entity and reads
            // nothing back, so callers must assign a fresh Guid before insert; two warrants left
            // at Guid.Empty would collide on the key.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.Subjectid).HasColumnName("subjectid").HasColumnType("uuid").IsRequired();
            // Nullable varchar limited to 250 characters; WrntNumber, WrntSeries and WarrantGuid
            // follow the same rule.
            Property(x => x.Caption).HasColumnName("caption").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            // Required bool columns, like is_active, auto_caption and the two smart_ flags, are
            // NOT NULL, so every inserted row carries a value for each.
            Property(x => x.ShowInBranch).HasColumnName("show_in_branch").HasColumnType("bool").IsRequired();
            Property(x => x.IsActive).HasColumnName("is_active").HasColumnType("bool").IsRequired();
            Property(x => x.WrntNumber).HasColumnName("wrnt_number").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            // A PostgreSQL date holds only the calendar day, so any time of day on DateBegin or
            // DateEnd is not kept after a save and reload.
            Property(x => x.DateBegin).HasColumnName("date_begin").HasColumnType("date").IsOptional();
            Property(x => x.DateEnd).HasColumnName("date_end").HasColumnType("date").IsOptional();
            Property(x => x.OriginSubjectId).HasColumnName("origin_subject_id").HasColumnType("uuid").IsOptional();
            Property(x => x.PrincipalLegalId).HasColumnName("principal_legal_id").HasColumnType("uuid").IsOptional();
            Property(x => x.PrincipalPrivateId).HasColumnName("principal_private_id").HasColumnType("uuid").IsOptional();
            Property(x => x.LagentSubjectid).HasColumnName("lagent_subjectid").HasColumnType("uuid").IsOptional();
            Property(x => x.NagentSubjectid).HasColumnName("nagent_subjectid").HasColumnType("uuid").IsOptional();
            Property(x => x.LwitnessSubjectid).HasColumnName("lwitness_subjectid").HasColumnType("uuid").IsOptional();
            Property(x => x.NwitnessSubjectid).HasColumnName("nwitness_subjectid").HasColumnType("uuid").IsOptional();
            Property(x => x.AutoCaption).HasColumnName("auto_caption").HasColumnType("bool").IsRequired();
            Property(x => x.WrntSeries).HasColumnName("wrnt_series").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            Property(x => x.SmartBranchData).HasColumnName("smart_branch_data").HasColumnType("bool").IsRequired();
            Property(x => x.SmartKppSusbst).HasColumnName("smart_kpp_susbst").HasColumnType("bool").IsRequired();
            // int2 is PostgreSQL's 2-byte smallint, so this and the other int2 columns hold values
            // from -32768 to 32767; all are required except FormatVersion.
            Property(x => x.WarrantType).HasColumnName("warrant_type").HasColumnType("int2").IsRequired();
            Property(x => x.PrincipalType).HasColumnName("principal_type").HasColumnType("int2").IsRequired();
            Property(x => x.AgentType).HasColumnName("agent_type").HasColumnType("int2").IsRequired();
            Property(x => x.WitnessType).HasColumnName("witness_type").HasColumnType("int2").IsRequired();
            Property(x => x.RepresentPrivateId).HasColumnName("represent_private_id").HasColumnType("uuid").IsOptional();
            Property(x => x.RepresentLegalId).HasColumnName("represent_legal_id").HasColumnType("uuid").IsOptional();
            Property(x => x.EmployeeId).HasColumnName("employee_id").HasColumnType("uuid").IsOptional();
            Property(x => x.WarrantGuid).HasColumnName("warrant_guid").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            Property(x => x.ContoraType).HasColumnName("contora_type").HasColumnType("int2").IsRequired();
            Property(x => x.FormatVersion).HasColumnName("format_version").HasColumnType("int2").IsOptional();

            // Foreign keys
            this.HasOptional(a => a.B2NEmployee).WithMany(b => b.B2NWarrant).HasForeignKey(c => c.EmployeeId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_employee
            // Each reference names its own inverse collection on the other side, so every
            // foreign-key column gets an association of its own, and those collections don't mix
            // warrants from different roles.
            this.HasOptional(a => a.LagentSubject).WithMany(b => b.B2NWarrant_LagentSubjectid).HasForeignKey(c => c.LagentSubjectid).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_lagent
            this.HasOptional(a => a.LwitnessSubject).WithMany(b => b.B2NWarrant_LwitnessSubjectid).HasForeignKey(c => c.LwitnessSubjectid).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_lwitness
            this.HasOptional(a => a.NagentSubject).WithMany(b => b.B2NWarrant_NagentSubjectid).HasForeignKey(c => c.NagentSubjectid).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_nagent
            this.HasOptional(a => a.NwitnessSubject).WithMany(b => b.B2NWarrant_NwitnessSubjectid).HasForeignKey(c => c.NwitnessSubjectid).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_nwitness
            this.HasOptional(a => a.OriginSubject).WithMany(b => b.B2NWarrant_OriginSubjectId).HasForeignKey(c => c.OriginSubjectId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_subject_origin
            this.HasOptional(a => a.PrincipalLegal).WithMany(b => b.B2NWarrant_PrincipalLegalId).HasForeignKey(c => c.PrincipalLegalId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_principal_legal
            this.HasOptional(a => a.PrincipalPrivate).WithMany(b => b.B2NWarrant_PrincipalPrivateId).HasForeignKey(c => c.PrincipalPrivateId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_principal_private
            this.HasOptional(a => a.RepresentLegal).WithMany(b => b.B2NWarrant_RepresentLegalId).HasForeignKey(c => c.RepresentLegalId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_represent_legal
            this.HasOptional(a => a.RepresentPrivate).WithMany(b => b.B2NWarrant_RepresentPrivateId).HasForeignKey(c => c.RepresentPrivateId).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_wrnt_subject_represent_private
            // Subject is the only required reference: with a non-null Subjectid, no warrant can be
            // saved without one, and deleting the subject does not cascade to its warrants.
            this.HasRequired(a => a.Subject).WithMany(b => b.B2NWarrant_Subjectid).HasForeignKey(c => c.Subjectid).WillCascadeOnDelete(false); // FK_b2n_warrant_b2n_subject
        }
    }
}
