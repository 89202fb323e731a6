#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_WARRANT"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWarrantConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NWarrant>
    {
        public B2NWarrantConfiguration() : this("dbo")
        {
        }

        public B2NWarrantConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WARRANT");
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.SubjectId)
                .HasColumnName("SubjectID")
                .IsRequired()
                .HasColumnType("uniqueidentifier");
            Property(x => x.Caption)
                .HasColumnName("CAPTION")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(250);
            Property(x => x.ShowInBranch)
                .HasColumnName("SHOW_IN_BRANCH")
                .IsRequired()
                .HasColumnType("bit");
            Property(x => x.IsActive)
                .HasColumnName("IS_ACTIVE")
                .IsRequired()
                .HasColumnType("bit");
            Property(x => x.WrntNumber)
                .HasColumnName("WRNT_NUMBER")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(250);
            Property(x => x.DateBegin)
                .HasColumnName("DATE_BEGIN")
                .IsOptional()
                .HasColumnType("date");
            Property(x => x.DateEnd)
                .HasColumnName("DATE_END")
                .IsOptional()
                .HasColumnType("date");
            Property(x => x.OriginSubjectId)
                .HasColumnName("ORIGIN_SUBJECT_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.PrincipalLegalId)
                .HasColumnName("PRINCIPAL_LEGAL_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.PrincipalPrivateId)
                .HasColumnName("PRINCIPAL_PRIVATE_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.LAgentSubjectId)
                .HasColumnName("LAgent_SubjectID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.NAgentSubjectId)
                .HasColumnName("NAgent_SubjectID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.LWitnessSubjectId)
                .HasColumnName("LWitness_SubjectID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.NWitnessSubjectId)
                .HasColumnName("NWitness_SubjectID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.AutoCaption)
                .HasColumnName("AUTO_CAPTION")
                .IsRequired()
                .HasColumnType("bit");
            Property(x => x.WrntSeries)
                .HasColumnName("WRNT_SERIES")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(250);
            Property(x => x.SmartBranchData)
                .HasColumnName("SMART_BRANCH_DATA")
                .IsRequired()
                .HasColumnType("bit");
            Property(x => x.SmartKppSusbst)
                .HasColumnName("SMART_KPP_SUSBST")
                .IsRequired()
                .HasColumnType("bit");
            Property(x => x.WarrantType)
                .HasColumnName("WARRANT_TYPE")
                .IsRequired()
                .HasColumnType("smallint");
            Property(x => x.PrincipalType)
                .HasColumnName("PRINCIPAL_TYPE")
                .IsRequired()
                .HasColumnType("smallint");
            Property(x => x.AgentType)
                .HasColumnName("AGENT_TYPE")
                .IsRequired()
                .HasColumnType("smallint");
            Property(x => x.WitnessType)
                .HasColumnName("WITNESS_TYPE")
                .IsRequired()
                .HasColumnType("smallint");
            Property(x => x.RepresentPrivateId)
                .HasColumnName("REPRESENT_PRIVATE_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.RepresentLegalId)
                .HasColumnName("REPRESENT_LEGAL_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.EmployeeId)
                .HasColumnName("EMPLOYEE_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.WarrantGuid)
                .HasColumnName("WARRANT_GUID")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(250);
            Property(x => x.ContoraType)
                .HasColumnName("CONTORA_TYPE")
                .IsRequired()
                .HasColumnType("tinyint");
            Property(x => x.FormatVersion)
                .HasColumnName("FORMAT_VERSION")
                .IsOptional()
                .HasColumnType("smallint");

            // Foreign keys
            HasOptional(a => a.B2NEmployee).WithMany(b => b.B2NWarrant).HasForeignKey(c => c.EmployeeId);
            HasOptional(a => a.B2NSubject_OriginSubjectId).WithMany(b => b.B2NWarrant_OriginSubjectId).HasForeignKey(c => c.OriginSubjectId);
            HasOptional(a => a.B2NWrntSubject_LAgentSubjectId).WithMany(b => b.B2NWarrant_LAgentSubjectId).HasForeignKey(c => c.LAgentSubjectId);
            HasOptional(a => a.B2NWrntSubject_LWitnessSubjectId).WithMany(b => b.B2NWarrant_LWitnessSubjectId).HasForeignKey(c => c.LWitnessSubjectId);
            HasOptional(a => a.B2NWrntSubject_NAgentSubjectId).WithMany(b => b.B2NWarrant_NAgentSubjectId).HasForeignKey(c => c.NAgentSubjectId);
            HasOptional(a => a.B2NWrntSubject_NWitnessSubjectId).WithMany(b => b.B2NWarrant_NWitnessSubjectId).HasForeignKey(c => c.NWitnessSubjectId);
            HasOptional(a => a.B2NWrntSubject_PrincipalLegalId).WithMany(b => b.B2NWarrant_PrincipalLegalId).HasForeignKey(c => c.PrincipalLegalId);
            HasOptional(a => a.B2NWrntSubject_PrincipalPrivateId).WithMany(b => b.B2NWarrant_PrincipalPrivateId).HasForeignKey(c => c.PrincipalPrivateId);
            HasOptional(a => a.B2NWrntSubject_RepresentLegalId).WithMany(b => b.B2NWarrant_RepresentLegalId).HasForeignKey(c => c.RepresentLegalId);
            HasOptional(a => a.B2NWrntSubject_RepresentPrivateId).WithMany(b => b.B2NWarrant_RepresentPrivateId).HasForeignKey(c => c.RepresentPrivateId);
            HasRequired(a => a.B2NSubject_SubjectId).WithMany(b => b.B2NWarrant_SubjectId).HasForeignKey(c => c.SubjectId);
        }
    }

}
#pragma warning restore 1591
