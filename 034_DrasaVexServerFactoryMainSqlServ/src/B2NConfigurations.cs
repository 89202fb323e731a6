// Mappings of the SQL Server tables that had no configuration: table and column names from the entities' generated
// comments (else the PostgreSQL twin's names in capitals), keys and relations from the same comments.
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.ComponentModel.DataAnnotations.Schema;

    // B2N_BIG_DATA_CELL
    public class B2NBigDataCellConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataCell>
    {
        public B2NBigDataCellConfiguration() : this("dbo")
        {
        }

        public B2NBigDataCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BIG_DATA_CELL");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.RowId).HasColumnName("ROW_ID").IsRequired().HasColumnType("int");
            Property(x => x.ColNum).HasColumnName("COL_NUM").IsRequired().HasColumnType("smallint");
            Property(x => x.CellValue).HasColumnName("CELL_VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasRequired(a => a.B2NBigDataRow).WithMany(b => b.B2NBigDataCell).HasForeignKey(c => c.RowId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BIG_DATA_PART
    public class B2NBigDataPartConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataPart>
    {
        public B2NBigDataPartConfiguration() : this("dbo")
        {
        }

        public B2NBigDataPartConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BIG_DATA_PART");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocumentId).HasColumnName("DOCUMENT_ID").IsRequired().HasColumnType("uniqueidentifier");
        }
    }

    // B2N_BIG_DATA_ROW
    public class B2NBigDataRowConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataRow>
    {
        public B2NBigDataRowConfiguration() : this("dbo")
        {
        }

        public B2NBigDataRowConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BIG_DATA_ROW");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.PartId).HasColumnName("PART_ID").IsRequired().HasColumnType("int");
            Property(x => x.ParentCellId).HasColumnName("PARENT_CELL_ID").IsOptional().HasColumnType("bigint");
            Ignore(x => x.B2NBigDataCell);
            HasRequired(a => a.B2NBigDataPart).WithMany(b => b.B2NBigDataRow).HasForeignKey(c => c.PartId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BranchOffice
    public class B2NBranchOfficeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBranchOffice>
    {
        public B2NBranchOfficeConfiguration() : this("dbo")
        {
        }

        public B2NBranchOfficeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BranchOffice");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ParentId).HasColumnName("ParentId").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ChildId).HasColumnName("ChildId").IsRequired().HasColumnType("uniqueidentifier");
            HasRequired(a => a.B2NSubject_ChildId).WithMany(b => b.B2NBranchOffice_ChildId).HasForeignKey(c => c.ChildId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NSubject_ParentId).WithMany(b => b.B2NBranchOffice_ParentId).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BUDGET_ORG
    public class B2NBudgetOrgConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBudgetOrg>
    {
        public B2NBudgetOrgConfiguration() : this("dbo")
        {
        }

        public B2NBudgetOrgConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BUDGET_ORG");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ORG_ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.RbsName).HasColumnName("RBS_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.RbsCode).HasColumnName("RBS_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NBudgetOrg).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_Certificate
    public class B2NCertificateConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificate>
    {
        public B2NCertificateConfiguration() : this("dbo")
        {
        }

        public B2NCertificateConfiguration(string schema)
        {
            ToTable(schema + ".B2N_Certificate");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TypeId).HasColumnName("TypeId").IsOptional().HasColumnType("int");
            Property(x => x.Series).HasColumnName("Series").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Number).HasColumnName("Number").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IssueDate).HasColumnName("IssueDate").IsOptional().HasColumnType("datetime");
            Property(x => x.IssueOrgCode).HasColumnName("IssueOrgCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IssueOrg).HasColumnName("IssueOrg").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocTypeName).HasColumnName("DocTypeName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Ignore(x => x.B2NLegalPerson);
            Ignore(x => x.B2NPfrPersons);
            Ignore(x => x.B2NPrivatePerson);
            HasOptional(a => a.B2NCertificateType).WithMany(b => b.B2NCertificate).HasForeignKey(c => c.TypeId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CertificateGroup
    public class B2NCertificateGroupConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificateGroup>
    {
        public B2NCertificateGroupConfiguration() : this("dbo")
        {
        }

        public B2NCertificateGroupConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CertificateGroup");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_CertificateType
    public class B2NCertificateTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificateType>
    {
        public B2NCertificateTypeConfiguration() : this("dbo")
        {
        }

        public B2NCertificateTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CertificateType");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.GroupId).HasColumnName("GroupId").IsOptional().HasColumnType("int");
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SeriePatern).HasColumnName("SeriePatern").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumberPattern).HasColumnName("NumberPattern").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrderNum).HasColumnName("OrderNum").IsOptional().HasColumnType("int");
            Property(x => x.AbbrevName).HasColumnName("AbbrevName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NCertificateGroup).WithMany(b => b.B2NCertificateType).HasForeignKey(c => c.GroupId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CrsSheetCell
    public class B2NCrsSheetCellConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCrsSheetCell>
    {
        public B2NCrsSheetCellConfiguration() : this("dbo")
        {
        }

        public B2NCrsSheetCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CrsSheetCell");
            HasKey(x => new { x.CrsSheetId, x.CellKey });
            Property(x => x.CrsSheetId).HasColumnName("CrsSheetId").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CellKey).HasColumnName("CellKey").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CellValue).HasColumnName("CellValue").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasRequired(a => a.B2NCrsSheet).WithMany(b => b.B2NCrsSheetCell).HasForeignKey(c => c.CrsSheetId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CrsSheet
    public class B2NCrsSheetConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCrsSheet>
    {
        public B2NCrsSheetConfiguration() : this("dbo")
        {
        }

        public B2NCrsSheetConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CrsSheet");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocId).HasColumnName("DocId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocRefId).HasColumnName("DocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CorrDocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ModeWork).HasColumnName("ModeWork").IsOptional().HasColumnType("tinyint");
            Property(x => x.PayerNo).HasColumnName("PayerNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Caption).HasColumnName("Caption").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FormVersion).HasColumnName("FormVersion").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumSheet).HasColumnName("NumSheet").IsOptional().HasColumnType("int");
            Property(x => x.Excluded).HasColumnName("Excluded").IsOptional().HasColumnType("bit");
            HasOptional(a => a.B2NDocument).WithMany(b => b.B2NCrsSheet).HasForeignKey(c => c.DocId).WillCascadeOnDelete(false);
        }
    }

    // B2N_DictAttachmentSet
    public class B2NDictAttachmentSetConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDictAttachmentSet>
    {
        public B2NDictAttachmentSetConfiguration() : this("dbo")
        {
        }

        public B2NDictAttachmentSetConfiguration(string schema)
        {
            ToTable(schema + ".B2N_DictAttachmentSet");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2NIcrsAddress
    public class B2NIcrsAddressConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsAddress>
    {
        public B2NIcrsAddressConfiguration() : this("dbo")
        {
        }

        public B2NIcrsAddressConfiguration(string schema)
        {
            ToTable(schema + ".B2NIcrsAddress");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LegalPersonId").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonId").IsOptional().HasColumnType("int");
            Property(x => x.AddressType).HasColumnName("AddressType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("AddressCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("AddressFix").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("AddressFixFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("AddressFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2NIcrsCitizenship
    public class B2NIcrsCitizenshipConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsCitizenship>
    {
        public B2NIcrsCitizenshipConfiguration() : this("dbo")
        {
        }

        public B2NIcrsCitizenshipConfiguration(string schema)
        {
            ToTable(schema + ".B2NIcrsCitizenship");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LegalPersonId").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonId").IsOptional().HasColumnType("int");
            Property(x => x.CountryCode).HasColumnName("CountryCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCode).HasColumnName("TinCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTin).HasColumnName("ReasonNoTin").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTinDesc).HasColumnName("ReasonNoTinDesc").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Idtype).HasColumnName("IDType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCode).HasColumnName("ResultCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCodeOffshore).HasColumnName("ResultCodeOffshore").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ForeignStateConnection).HasColumnName("ForeignStateConnection").IsOptional().HasColumnType("tinyint");
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2NIcrsControlPerson
    public class B2NIcrsControlPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsControlPerson>
    {
        public B2NIcrsControlPersonConfiguration() : this("dbo")
        {
        }

        public B2NIcrsControlPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2NIcrsControlPerson");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LegalPersonId").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonId").IsOptional().HasColumnType("int");
            Property(x => x.PersonType).HasColumnName("PersonType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CountryCode).HasColumnName("CountryCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCode).HasColumnName("TinCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTin).HasColumnName("ReasonNoTin").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTinDesc).HasColumnName("ReasonNoTinDesc").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonType).HasColumnName("NamePersonType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePerson).HasColumnName("NamePerson").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressType).HasColumnName("AddressType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("AddressCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("AddressFix").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("AddressFixFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("AddressFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirthDatePlace).HasColumnName("BirthDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoBirthDatePlace).HasColumnName("ReasonNoBirthDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Inn).HasColumnName("Inn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("ReasonNoInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("ConfirmDiffCountryCode").IsOptional().HasColumnType("tinyint");
            Property(x => x.LegalPersonAbsId).HasColumnName("LegalPersonAbsId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ForeighPhone).HasColumnName("ForeighPhone").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressPostRestante).HasColumnName("AddressPostRestante").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonCyr).HasColumnName("NamePersonCyr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Idtype).HasColumnName("IDType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DetectionCode).HasColumnName("DetectionCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCode).HasColumnName("ResultCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Dul).HasColumnName("DUL").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitType).HasColumnName("TranslitType").IsOptional().HasColumnType("tinyint");
            Property(x => x.ResultCodeOffshore).HasColumnName("ResultCodeOffshore").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsControlPerson).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsControlPerson).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2NIcrsDul
    public class B2NIcrsDulConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsDul>
    {
        public B2NIcrsDulConfiguration() : this("dbo")
        {
        }

        public B2NIcrsDulConfiguration(string schema)
        {
            ToTable(schema + ".B2NIcrsDul");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonId").IsOptional().HasColumnType("int");
            Property(x => x.Dul).HasColumnName("DUL").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsDul).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_ICRS_LEGAL_PERSON
    public class B2NIcrsLegalPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsLegalPerson>
    {
        public B2NIcrsLegalPersonConfiguration() : this("dbo")
        {
        }

        public B2NIcrsLegalPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_LEGAL_PERSON");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccountType).HasColumnName("AccountType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoType).HasColumnName("AccountNoType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNo).HasColumnName("AccountNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AcctcontractType).HasColumnName("ACCTCONTRACTTYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OpenDate).HasColumnName("OpenDate").IsOptional().HasColumnType("datetime");
            Property(x => x.Category).HasColumnName("Category").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountState).HasColumnName("AccountState").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.EnforceAccountClosed).HasColumnName("EnforceAccountClosed").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountJoint).HasColumnName("AccountJoint").IsOptional().HasColumnType("tinyint");
            Property(x => x.AmountRest).HasColumnName("AmountRest").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountRestCurr).HasColumnName("AmountRestCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AmountDiv).HasColumnName("AmountDiv").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDivCurr).HasColumnName("AmountDivCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateDiv).HasColumnName("PayDateDiv").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountInt).HasColumnName("AmountInt").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountIntCurr).HasColumnName("AmountIntCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateInt).HasColumnName("PayDateInt").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountTotal).HasColumnName("AmountTotal").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotalCurr).HasColumnName("AmountTotalCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateTotal).HasColumnName("PayDateTotal").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountOthers).HasColumnName("AmountOthers").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthersCurr).HasColumnName("AmountOthersCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateOthers).HasColumnName("PayDateOthers").IsOptional().HasColumnType("datetime");
            Property(x => x.ThirdParty).HasColumnName("ThirdParty").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientType).HasColumnName("ClientType").IsOptional().HasColumnType("tinyint");
            Property(x => x.Pbojul).HasColumnName("PBOJUL").IsOptional().HasColumnType("tinyint");
            Property(x => x.Inn).HasColumnName("Inn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("ReasonNoInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("Kpp").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrganizationType).HasColumnName("OrganizationType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameOrgType).HasColumnName("NameOrgType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitType).HasColumnName("TranslitType").IsOptional().HasColumnType("tinyint");
            Property(x => x.NameOrgLat).HasColumnName("NameOrgLat").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitNameOrgLat).HasColumnName("TranslitNameOrgLat").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameOrgCyr).HasColumnName("NameOrgCyr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("ConfirmDiffCountryCode").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountAbsId).HasColumnName("AccountAbsId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LegalPersonAbsId).HasColumnName("LegalPersonAbsId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocRefId).HasColumnName("DocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CorrDocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ChangeSign).HasColumnName("ChangeSign").IsOptional().HasColumnType("tinyint");
            Property(x => x.QueryResult).HasColumnName("QueryResult").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PlaceIncorporation).HasColumnName("PlaceIncorporation").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.MainOfficeAddress).HasColumnName("MainOfficeAddress").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BossAddress).HasColumnName("BossAddress").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.JustForExclusion).HasColumnName("JustForExclusion").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.InclusionSign).HasColumnName("InclusionSign").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientNo).HasColumnName("ClientNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("ClientCurator").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("ClientCategory").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CloseDate).HasColumnName("CloseDate").IsOptional().HasColumnType("datetime");
            Property(x => x.AccountAbsIdOld).HasColumnName("AccountAbsIdOld").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoOld).HasColumnName("AccountNoOld").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.MigrationDate).HasColumnName("MigrationDate").IsOptional().HasColumnType("datetime");
        }
    }

    // B2N_ICRS_PRIVATE_PERSON
    public class B2NIcrsPrivatePersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsPrivatePerson>
    {
        public B2NIcrsPrivatePersonConfiguration() : this("dbo")
        {
        }

        public B2NIcrsPrivatePersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_PRIVATE_PERSON");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccountType).HasColumnName("AccountType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoType).HasColumnName("AccountNoType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNo).HasColumnName("AccountNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AcctcontractType).HasColumnName("ACCTCONTRACTTYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OpenDate).HasColumnName("OpenDate").IsOptional().HasColumnType("datetime");
            Property(x => x.Category).HasColumnName("Category").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountState).HasColumnName("AccountState").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.EnforceAccountClosed).HasColumnName("EnforceAccountClosed").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountJoint).HasColumnName("AccountJoint").IsOptional().HasColumnType("tinyint");
            Property(x => x.AmountRest).HasColumnName("AmountRest").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountRestCurr).HasColumnName("AmountRestCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AmountDiv).HasColumnName("AmountDiv").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDivCurr).HasColumnName("AmountDivCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateDiv).HasColumnName("PayDateDiv").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountInt).HasColumnName("AmountInt").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountIntCurr).HasColumnName("AmountIntCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateInt).HasColumnName("PayDateInt").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountTotal).HasColumnName("AmountTotal").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotalCurr).HasColumnName("AmountTotalCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateTotal).HasColumnName("PayDateTotal").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountOthers).HasColumnName("AmountOthers").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthersCurr).HasColumnName("AmountOthersCurr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateOthers).HasColumnName("PayDateOthers").IsOptional().HasColumnType("datetime");
            Property(x => x.ThirdParty).HasColumnName("ThirdParty").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientType).HasColumnName("ClientType").IsOptional().HasColumnType("tinyint");
            Property(x => x.Inn).HasColumnName("Inn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("ReasonNoInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonType).HasColumnName("NamePersonType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitType).HasColumnName("TranslitType").IsOptional().HasColumnType("tinyint");
            Property(x => x.NamePersonLat).HasColumnName("NamePersonLat").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonCyr).HasColumnName("NamePersonCyr").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirthDatePlace).HasColumnName("BirthDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoBirthDatePlace).HasColumnName("ReasonNoBirthDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("ConfirmDiffCountryCode").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountAbsId).HasColumnName("AccountAbsId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LegalPersonAbsId).HasColumnName("LegalPersonAbsId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocRefId).HasColumnName("DocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CorrDocRefId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ChangeSign).HasColumnName("ChangeSign").IsOptional().HasColumnType("tinyint");
            Property(x => x.QueryResult).HasColumnName("QueryResult").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoContractHolder).HasColumnName("ReasonNoContractHolder").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IdType).HasColumnName("IDType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ForeighPhone).HasColumnName("ForeighPhone").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.StandingOrder).HasColumnName("StandingOrder").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Warrant).HasColumnName("Warrant").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressPostRestante).HasColumnName("AddressPostRestante").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.JustForExclusion).HasColumnName("JustForExclusion").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.InclusionSign).HasColumnName("InclusionSign").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientNo).HasColumnName("ClientNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("ClientCurator").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("ClientCategory").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CloseDate).HasColumnName("CloseDate").IsOptional().HasColumnType("datetime");
            Property(x => x.AccountAbsIdOld).HasColumnName("AccountAbsIdOld").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoOld).HasColumnName("AccountNoOld").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.MigrationDate).HasColumnName("MigrationDate").IsOptional().HasColumnType("datetime");
        }
    }

    // B2NIcrsThirdparty
    public class B2NIcrsThirdpartyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsThirdparty>
    {
        public B2NIcrsThirdpartyConfiguration() : this("dbo")
        {
        }

        public B2NIcrsThirdpartyConfiguration(string schema)
        {
            ToTable(schema + ".B2NIcrsThirdparty");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LegalPersonId").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonId").IsOptional().HasColumnType("int");
            Property(x => x.Inn).HasColumnName("Inn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("Kpp").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsThirdparty).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsThirdparty).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2NIfatcaCitizenship
    public class B2NIfatcaCitizenshipConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaCitizenship>
    {
        public B2NIfatcaCitizenshipConfiguration() : this("dbo")
        {
        }

        public B2NIfatcaCitizenshipConfiguration(string schema)
        {
            ToTable(schema + ".B2NIfatcaCitizenship");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsOptional().HasColumnType("int");
            Property(x => x.CountryCode).HasColumnName("CountryCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaCitizenship).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2NIfatcaCountry
    public class B2NIfatcaCountryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaCountry>
    {
        public B2NIfatcaCountryConfiguration() : this("dbo")
        {
        }

        public B2NIfatcaCountryConfiguration(string schema)
        {
            ToTable(schema + ".B2NIfatcaCountry");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsOptional().HasColumnType("int");
            Property(x => x.CountryCode).HasColumnName("CountryCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaCountry).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2NIfatcaOwner
    public class B2NIfatcaOwnerConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaOwner>
    {
        public B2NIfatcaOwnerConfiguration() : this("dbo")
        {
        }

        public B2NIfatcaOwnerConfiguration(string schema)
        {
            ToTable(schema + ".B2NIfatcaOwner");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsOptional().HasColumnType("int");
            Property(x => x.OwnerType).HasColumnName("OwnerType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("AddressCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("AddressFix").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("AddressFixFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("AddressFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Citizenship).HasColumnName("Citizenship").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirtDatePlace).HasColumnName("BirtDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ItinSsnEin).HasColumnName("ITIN_SSN_EIN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TaxCountryCode).HasColumnName("TaxCountryCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaOwner).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IFATCA_SUBJECT
    public class B2NIfatcaSubjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaSubject>
    {
        public B2NIfatcaSubjectConfiguration() : this("dbo")
        {
        }

        public B2NIfatcaSubjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_SUBJECT");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReceiverType).HasColumnName("ReceiverType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrganizationType).HasColumnName("OrganizationType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameType).HasColumnName("NameType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReceiverName).HasColumnName("ReceiverName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirtDatePlace).HasColumnName("BirtDatePlace").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressType).HasColumnName("AddressType").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("AddressCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("AddressFix").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("AddressFixFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("AddressFree").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClosedSign).HasColumnName("ClosedSign").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountNo).HasColumnName("AccountNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AmountRest).HasColumnName("AmountRest").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDiv).HasColumnName("AmountDiv").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountInt).HasColumnName("AmountInt").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotal).HasColumnName("AmountTotal").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthers).HasColumnName("AmountOthers").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.CurrencyCode).HasColumnName("CurrencyCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OpenDate).HasColumnName("OpenDate").IsOptional().HasColumnType("datetime");
            Property(x => x.CloseDate).HasColumnName("CloseDate").IsOptional().HasColumnType("datetime");
            Property(x => x.IdentificationReason).HasColumnName("IdentificationReason").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DateConsent).HasColumnName("DateConsent").IsOptional().HasColumnType("datetime");
            Property(x => x.ContractDetails).HasColumnName("ContractDetails").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientNo).HasColumnName("ClientNo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("ClientCurator").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("ClientCategory").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_IFATCA_TIN
    public class B2NIfatcaTinConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaTin>
    {
        public B2NIfatcaTinConfiguration() : this("dbo")
        {
        }

        public B2NIfatcaTinConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_TIN");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SubjectId").IsOptional().HasColumnType("int");
            Property(x => x.TinCode).HasColumnName("TinCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCountry).HasColumnName("TinCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaTin).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IMPORT_LINK_B2W
    public class B2NImportLinkB2WConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NImportLinkB2W>
    {
        public B2NImportLinkB2WConfiguration() : this("dbo")
        {
        }

        public B2NImportLinkB2WConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IMPORT_LINK_B2W");
            HasKey(x => new { x.B2NId, x.B2WId, x.ObjectType });
            Property(x => x.B2NId).HasColumnName("B2NId").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.B2WId).HasColumnName("B2WId").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectType).HasColumnName("ObjectType").IsRequired().HasColumnType("tinyint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectContext).HasColumnName("ObjectContext").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_INSURANCE
    public class B2NInsuranceConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NInsurance>
    {
        public B2NInsuranceConfiguration() : this("dbo")
        {
        }

        public B2NInsuranceConfiguration(string schema)
        {
            ToTable(schema + ".B2N_INSURANCE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LegalPersonId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.RegNumber).HasColumnName("RegNumber").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NLegalPerson).WithMany(b => b.B2NInsurance).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_KE_ACCOUNT
    public class B2NKeAccountConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeAccount>
    {
        public B2NKeAccountConfiguration() : this("dbo")
        {
        }

        public B2NKeAccountConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_ACCOUNT");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccName).HasColumnName("AccName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccInn).HasColumnName("AccInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccKpp).HasColumnName("AccKpp").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CertificateSn).HasColumnName("CertificateSn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.KeAccId).HasColumnName("KeAccId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KE_CERTIFICATES
    public class B2NKeCertificatesConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeCertificates>
    {
        public B2NKeCertificatesConfiguration() : this("dbo")
        {
        }

        public B2NKeCertificatesConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_CERTIFICATES");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Owner).HasColumnName("Owner").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DateFrom).HasColumnName("DateFrom").IsOptional().HasColumnType("datetime");
            Property(x => x.DateTo).HasColumnName("DateTo").IsOptional().HasColumnType("datetime");
            Property(x => x.Fio).HasColumnName("Fio").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Sn).HasColumnName("Sn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.UlInn).HasColumnName("UlInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Issuer).HasColumnName("Issuer").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ServerType).HasColumnName("ServerType").IsOptional().HasColumnType("smallint");
        }
    }

    // B2N_KE_ORGANIZATION
    public class B2NKeOrganizationConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeOrganization>
    {
        public B2NKeOrganizationConfiguration() : this("dbo")
        {
        }

        public B2NKeOrganizationConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_ORGANIZATION");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.OrgName).HasColumnName("OrgName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrgInn).HasColumnName("OrgInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrgKpp).HasColumnName("OrgKpp").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountId).HasColumnName("AccountId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CertificateSn).HasColumnName("CertificateSn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.KeOrgId).HasColumnName("KeOrgId").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KLADR_ABBREVS
    public class B2NKladrAbbrevsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKladrAbbrevs>
    {
        public B2NKladrAbbrevsConfiguration() : this("dbo")
        {
        }

        public B2NKladrAbbrevsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KLADR_ABBREVS");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("smallint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KLADR_OBJECTS
    public class B2NKladrObjectsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKladrObjects>
    {
        public B2NKladrObjectsConfiguration() : this("dbo")
        {
        }

        public B2NKladrObjectsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KLADR_OBJECTS");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectName).HasColumnName("ObjectName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AbbrevId).HasColumnName("AbbrevId").IsOptional().HasColumnType("smallint");
            Property(x => x.Level).HasColumnName("Level").IsOptional().HasColumnType("tinyint");
            Property(x => x.ParentId).HasColumnName("ParentId").IsOptional().HasColumnType("int");
            Property(x => x.PostIndex).HasColumnName("PostIndex").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.GniNum).HasColumnName("GniNum").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okato).HasColumnName("Okato").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NKladrAbbrevs).WithMany(b => b.B2NKladrObjects).HasForeignKey(c => c.AbbrevId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NKladrObjects1).WithMany(b => b.B2NKladrObjects2).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_LegalPerson
    public class B2NLegalPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NLegalPerson>
    {
        public B2NLegalPersonConfiguration() : this("dbo")
        {
        }

        public B2NLegalPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_LegalPerson");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SubjectId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.RegAddressId).HasColumnName("RegAddressId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsSameAddress).HasColumnName("IsSameAddress").IsOptional().HasColumnType("bit");
            Property(x => x.PostAddressId).HasColumnName("PostAddressId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Ogrn).HasColumnName("Ogrn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PfrNumber).HasColumnName("PfrNumber").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okpo).HasColumnName("Okpo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IndustryName).HasColumnName("IndustryName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Phone).HasColumnName("Phone").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Fax).HasColumnName("Fax").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Email).HasColumnName("Email").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LpCategory).HasColumnName("LpCategory").IsRequired().HasColumnType("int");
            Property(x => x.Ocogu).HasColumnName("Ocogu").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okato).HasColumnName("Okato").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FssRegNumber).HasColumnName("FssRegNumber").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FssAddCode).HasColumnName("FssAddCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Oktmo).HasColumnName("Oktmo").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.InnRegCertificateId).HasColumnName("InnRegCertificateId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.OkvedCode).HasColumnName("OkvedCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkvedName).HasColumnName("OkvedName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkfsCode).HasColumnName("OkfsCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkfsName).HasColumnName("OkfsName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkopfCode).HasColumnName("OkopfCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkopfName).HasColumnName("OkopfName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BookRegNum).HasColumnName("BookRegNum").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BookOrderNum).HasColumnName("BookOrderNum").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Ignore(x => x.B2NBudgetOrg);
            HasOptional(a => a.B2NAddress_PostAddressId).WithMany(b => b.B2NLegalPerson_PostAddressId).HasForeignKey(c => c.PostAddressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NAddress_RegAddressId).WithMany(b => b.B2NLegalPerson_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.InnRegCertificateId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NSubject).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_LICENSES
    public class B2NLicensesConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NLicenses>
    {
        public B2NLicensesConfiguration() : this("dbo")
        {
        }

        public B2NLicensesConfiguration(string schema)
        {
            ToTable(schema + ".B2N_LICENSES");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.MainType).HasColumnName("MainType").IsRequired().HasColumnType("int");
            Property(x => x.SubType).HasColumnName("SubType").IsRequired().HasColumnType("int");
            Property(x => x.TermYear).HasColumnName("TermYear").IsRequired().HasColumnType("int");
            Property(x => x.TermMonth).HasColumnName("TermMonth").IsRequired().HasColumnType("int");
            Property(x => x.Inn).HasColumnName("Inn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("Kpp").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Sid).HasColumnName("SID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.UsersCount).HasColumnName("UsersCount").IsRequired().HasColumnType("int");
            Property(x => x.BranchesCount).HasColumnName("BranchesCount").IsRequired().HasColumnType("int");
            Property(x => x.ItemsCount).HasColumnName("ItemsCount").IsRequired().HasColumnType("int");
            Property(x => x.Anchor).HasColumnName("Anchor").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.KeyNum).HasColumnName("KeyNum").IsRequired().HasColumnType("int");
            Property(x => x.Signature).HasColumnName("Signature").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DontRemindLater).HasColumnName("DontRemindLater").IsRequired().HasColumnType("int");
            Property(x => x.UniqueHash).HasColumnName("UniqueHash").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BindType).HasColumnName("BindType").IsRequired().HasColumnType("int");
        }
    }

    // B2N_NSI_CBC
    public class B2NNsiCbcConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCbc>
    {
        public B2NNsiCbcConfiguration() : this("dbo")
        {
        }

        public B2NNsiCbcConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CBC");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.IdB2W).HasColumnName("IdB2W").IsOptional().HasColumnType("int");
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BeginDate).HasColumnName("BeginDate").IsOptional().HasColumnType("datetime");
            Property(x => x.EndDate).HasColumnName("EndDate").IsOptional().HasColumnType("datetime");
        }
    }

    // B2N_NSI_CBC_HISTORY
    public class B2NNsiCbcHistoryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCbcHistory>
    {
        public B2NNsiCbcHistoryConfiguration() : this("dbo")
        {
        }

        public B2NNsiCbcHistoryConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CBC_HISTORY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.IdCbc).HasColumnName("IdCbc").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Bqb2WId).HasColumnName("BQB2W_ID").IsOptional().HasColumnType("int");
            Property(x => x.Bqcrb2WId).HasColumnName("BQCRB2W_ID").IsOptional().HasColumnType("int");
            Property(x => x.Bqdsb2WId).HasColumnName("BQDSB2W_ID").IsOptional().HasColumnType("int");
            Property(x => x.BudgetCode).HasColumnName("BudgetCode").IsOptional().HasColumnType("smallint");
            HasOptional(a => a.B2NNsiCbc).WithMany(b => b.B2NNsiCbcHistory).HasForeignKey(c => c.IdCbc).WillCascadeOnDelete(false);
        }
    }

    // B2N_NSI_COUNTRY
    public class B2NNsiCountryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCountry>
    {
        public B2NNsiCountryConfiguration() : this("dbo")
        {
        }

        public B2NNsiCountryConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_COUNTRY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumberCode).HasColumnName("NumberCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Alpha2).HasColumnName("Alpha2").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Alpha3).HasColumnName("Alpha3").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Visible).HasColumnName("Visible").IsOptional().HasColumnType("smallint");
            Property(x => x.Comment).HasColumnName("Comment").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrderNum).HasColumnName("OrderNum").IsRequired().HasColumnType("int");
            Property(x => x.EngName).HasColumnName("EngName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Ignore(x => x.B2NPfrPersons_CitizenshipId);
            Ignore(x => x.B2NPfrPersons_ForeignCountryId);
            Ignore(x => x.B2NPrivatePerson);
        }
    }

    // B2N_NSI_CURRENCY
    public class B2NNsiCurrencyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCurrency>
    {
        public B2NNsiCurrencyConfiguration() : this("dbo")
        {
        }

        public B2NNsiCurrencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CURRENCY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.NumberCode).HasColumnName("NumberCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IsoCode).HasColumnName("IsoCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CurrName).HasColumnName("CurrName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.EngCurrName).HasColumnName("EngCurrName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_FATCA_COUNTRY_CURRENCY
    public class B2NNsiFatcaCountryCurrencyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiFatcaCountryCurrency>
    {
        public B2NNsiFatcaCountryCurrencyConfiguration() : this("dbo")
        {
        }

        public B2NNsiFatcaCountryCurrencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_FATCA_COUNTRY_CURRENCY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CurrencyId).HasColumnName("CurrencyId").IsOptional().HasColumnType("int");
            Property(x => x.CountryId).HasColumnName("CountryId").IsOptional().HasColumnType("int");
            Property(x => x.CrsInfoExchange).HasColumnName("CrsInfoExchange").IsRequired().HasColumnType("bit");
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CountryId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCurrency).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CurrencyId).WillCascadeOnDelete(false);
        }
    }

    // B2N_NSI_FATCA_FFI
    public class B2NNsiFatcaFfiConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiFatcaFfi>
    {
        public B2NNsiFatcaFfiConfiguration() : this("dbo")
        {
        }

        public B2NNsiFatcaFfiConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_FATCA_FFI");
            HasKey(x => x.Giin);
            Property(x => x.Giin).HasColumnName("GIIN").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Fin).HasColumnName("FIN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKATO
    public class B2NNsiOkatoConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkato>
    {
        public B2NNsiOkatoConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkatoConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKATO");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKEI
    public class B2NNsiOkeiConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkei>
    {
        public B2NNsiOkeiConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkeiConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKEI");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Category).HasColumnName("Category").IsOptional().HasColumnType("int");
        }
    }

    // B2N_NSI_OKFS
    public class B2NNsiOkfsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkfs>
    {
        public B2NNsiOkfsConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkfsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKFS");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Pos).HasColumnName("Pos").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CompileAlg).HasColumnName("CompileAlg").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKOPF
    public class B2NNsiOkopfConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkopf>
    {
        public B2NNsiOkopfConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkopfConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKOPF");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Pos).HasColumnName("Pos").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SoleName).HasColumnName("SoleName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CompileAlg).HasColumnName("CompileAlg").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.GnivcId).HasColumnName("GNIVC_ID").IsOptional().HasColumnType("bigint");
        }
    }

    // B2N_NSI_OKP
    public class B2NNsiOkpConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkp>
    {
        public B2NNsiOkpConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkpConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKP");
            HasKey(x => x.Code);
            Property(x => x.Code).HasColumnName("Code").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ParentCode).HasColumnName("ParentCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ContolNumber).HasColumnName("ContolNumber").IsOptional().HasColumnType("tinyint");
            Property(x => x.IsDown).HasColumnName("IsDown").IsOptional().HasColumnType("tinyint");
            Property(x => x.OkpName).HasColumnName("OkpName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKPD2
    public class B2NNsiOkpd2Configuration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkpd2>
    {
        public B2NNsiOkpd2Configuration() : this("dbo")
        {
        }

        public B2NNsiOkpd2Configuration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKPD2");
            HasKey(x => x.Code);
            Property(x => x.Code).HasColumnName("Code").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ParentCode).HasColumnName("ParentCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IsDown).HasColumnName("IsDown").IsOptional().HasColumnType("tinyint");
            Property(x => x.OkpName).HasColumnName("OkpName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKVED
    public class B2NNsiOkvedConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkved>
    {
        public B2NNsiOkvedConfiguration() : this("dbo")
        {
        }

        public B2NNsiOkvedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKVED");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DivCode).HasColumnName("DivCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SubdivCode).HasColumnName("SubdivCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Description).HasColumnName("Description").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_REGION
    public class B2NNsiRegionConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiRegion>
    {
        public B2NNsiRegionConfiguration() : this("dbo")
        {
        }

        public B2NNsiRegionConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_REGION");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Abbrev).HasColumnName("Abbrev").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrderNum).HasColumnName("OrderNum").IsRequired().HasColumnType("int");
        }
    }

    // B2N_NSI_TNVED
    public class B2NNsiTnvedConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiTnved>
    {
        public B2NNsiTnvedConfiguration() : this("dbo")
        {
        }

        public B2NNsiTnvedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_TNVED");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.RowType).HasColumnName("RowType").IsRequired().HasColumnType("smallint");
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ParentId).HasColumnName("ParentId").IsOptional().HasColumnType("int");
            HasOptional(a => a.B2NNsiTnved1).WithMany(b => b.B2NNsiTnved2).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PERM_BLOCK
    public class B2NPermBlockConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermBlock>
    {
        public B2NPermBlockConfiguration() : this("dbo")
        {
        }

        public B2NPermBlockConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_BLOCK");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.RoleId).HasColumnName("RoleId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.BlockType).HasColumnName("BlockType").IsOptional().HasColumnType("int");
            Property(x => x.AreaType).HasColumnName("AreaType").IsOptional().HasColumnType("int");
            Property(x => x.OrderNum).HasColumnName("OrderNum").IsOptional().HasColumnType("int");
            Property(x => x.M1).HasColumnName("M1").IsOptional().HasColumnType("int");
            Property(x => x.V1).HasColumnName("V1").IsOptional().HasColumnType("int");
            Property(x => x.M2).HasColumnName("M2").IsOptional().HasColumnType("int");
            Property(x => x.V2).HasColumnName("V2").IsOptional().HasColumnType("int");
            Property(x => x.M3).HasColumnName("M3").IsOptional().HasColumnType("int");
            Property(x => x.V3).HasColumnName("V3").IsOptional().HasColumnType("int");
            Property(x => x.M4).HasColumnName("M4").IsOptional().HasColumnType("int");
            Property(x => x.V4).HasColumnName("V4").IsOptional().HasColumnType("int");
            Property(x => x.M5).HasColumnName("M5").IsOptional().HasColumnType("int");
            Property(x => x.V5).HasColumnName("V5").IsOptional().HasColumnType("int");
            HasOptional(a => a.B2NRole).WithMany(b => b.B2NPermBlock).HasForeignKey(c => c.RoleId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PERM_CONNECT
    public class B2NPermConnectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermConnect>
    {
        public B2NPermConnectConfiguration() : this("dbo")
        {
        }

        public B2NPermConnectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_CONNECT");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.UserName).HasColumnName("USER_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(512);
            Property(x => x.DomainName).HasColumnName("DOMAIN_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(512);
            Property(x => x.GrantConnect).HasColumnName("GRANT_CONNECT").IsRequired().HasColumnType("bit");
        }
    }

    // B2N_PermDocType
    public class B2NPermDocTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermDocType>
    {
        public B2NPermDocTypeConfiguration() : this("dbo")
        {
        }

        public B2NPermDocTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PermDocType");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("Id").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PermMultiBlockId).HasColumnName("PermMultiBlockId").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DocTypeId).HasColumnName("DocTypeId").IsRequired().HasColumnType("uniqueidentifier");
            HasRequired(a => a.B2NDocType).WithMany(b => b.B2NPermDocType).HasForeignKey(c => c.DocTypeId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NPermMultiBlock).WithMany(b => b.B2NPermDocType).HasForeignKey(c => c.PermMultiBlockId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_PERSONS
    public class B2NPfrPersonsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrPersons>
    {
        public B2NPfrPersonsConfiguration() : this("dbo")
        {
        }

        public B2NPfrPersonsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_PERSONS");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.EmployerTpId).HasColumnName("EmployerTpID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Surname).HasColumnName("Surname").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Patronymic).HasColumnName("Patronymic").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.TabNumber).HasColumnName("TabNumber").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.Snils).HasColumnName("SNILS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.IsDismissed).HasColumnName("IsDismissed").IsRequired().HasColumnType("bit");
            Property(x => x.DismissDate).HasColumnName("DismissDate").IsOptional().HasColumnType("datetime");
            Property(x => x.BirthDate).HasColumnName("BirthDate").IsOptional().HasColumnType("datetime");
            Property(x => x.BirthPlaceType).HasColumnName("BirthPlaceType").IsRequired().HasColumnType("tinyint");
            Property(x => x.BirthCountry).HasColumnName("BirthCountry").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.BirthRegion).HasColumnName("BirthRegion").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(200);
            Property(x => x.BirthDistrict).HasColumnName("BirthDistrict").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.BirthCity).HasColumnName("BirthCity").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Gender).HasColumnName("Gender").IsOptional().HasColumnType("tinyint");
            Property(x => x.CitizenshipId).HasColumnName("CitizenshipID").IsOptional().HasColumnType("int");
            Property(x => x.RegAddressId).HasColumnName("RegAddressID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsActualAddress).HasColumnName("IsActualAddress").IsRequired().HasColumnType("tinyint");
            Property(x => x.ActualAddressId).HasColumnName("ActualAddressID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.HomePhone).HasColumnName("HomePhone").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.WorkPhone).HasColumnName("WorkPhone").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.ResidentStatus).HasColumnName("ResidentStatus").IsOptional().HasColumnType("tinyint");
            Property(x => x.ForeignCountryId).HasColumnName("ForeignCountryID").IsOptional().HasColumnType("int");
            Property(x => x.ForeignAddress).HasColumnName("ForeignAddress").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(300);
            Property(x => x.InnForeign).HasColumnName("INNForeign").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.PassportId).HasColumnName("PassportID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.USurname).HasColumnName("USurname").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.UName).HasColumnName("UName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.UPatronymic).HasColumnName("UPatronymic").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.CustomId).HasColumnName("CustomID").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.PassportId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry_CitizenshipId).WithMany(b => b.B2NPfrPersons_CitizenshipId).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry_ForeignCountryId).WithMany(b => b.B2NPfrPersons_ForeignCountryId).HasForeignKey(c => c.ForeignCountryId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NPfrAddress_ActualAddressId).WithMany(b => b.B2NPfrPersons_ActualAddressId).HasForeignKey(c => c.ActualAddressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NPfrAddress_RegAddressId).WithMany(b => b.B2NPfrPersons_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NTaxPayer).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.EmployerTpId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_SUBDOC
    public class B2NPfrSubdocConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrSubdoc>
    {
        public B2NPfrSubdocConfiguration() : this("dbo")
        {
        }

        public B2NPfrSubdocConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_SUBDOC");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.VolumeId).HasColumnName("VolumeID").IsRequired().HasColumnType("int");
            Property(x => x.PfrPersonId).HasColumnName("PfrPersonID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.SubdocType).HasColumnName("SubdocType").IsRequired().HasColumnType("smallint");
            Property(x => x.Surname).HasColumnName("Surname").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            Property(x => x.Patronymic).HasColumnName("Patronymic").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            Property(x => x.Repyear).HasColumnName("repyear").IsOptional().HasColumnType("smallint");
            Property(x => x.Repmonth).HasColumnName("repmonth").IsOptional().HasColumnType("tinyint");
            Property(x => x.Corrtype).HasColumnName("corrtype").IsOptional().HasColumnType("tinyint");
            Property(x => x.Num).HasColumnName("Num").IsOptional().HasColumnType("int");
            Property(x => x.Data1).HasColumnName("data1").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Data2).HasColumnName("data2").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Data3).HasColumnName("data3").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Snils).HasColumnName("SNILS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Birthdate).HasColumnName("birthdate").IsOptional().HasColumnType("datetime");
            Property(x => x.PaspType).HasColumnName("PaspType").IsOptional().HasColumnType("int");
            Property(x => x.PaspSeries).HasColumnName("PaspSeries").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.PaspNumber).HasColumnName("PaspNumber").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.CustomId).HasColumnName("CustomID").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            HasRequired(a => a.B2NPfrVolume).WithMany(b => b.B2NPfrSubdoc).HasForeignKey(c => c.VolumeId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_VOLUME
    public class B2NPfrVolumeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrVolume>
    {
        public B2NPfrVolumeConfiguration() : this("dbo")
        {
        }

        public B2NPfrVolumeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_VOLUME");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocId).HasColumnName("DocID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
        }
    }

    // B2N_PrivatePerson
    public class B2NPrivatePersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPrivatePerson>
    {
        public B2NPrivatePersonConfiguration() : this("dbo")
        {
        }

        public B2NPrivatePersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PrivatePerson");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.FirstName).HasColumnName("FirstName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.PatrName).HasColumnName("PatrName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.LastName).HasColumnName("LastName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Gender).HasColumnName("Gender").IsRequired().HasColumnType("tinyint");
            Property(x => x.BirthDate).HasColumnName("BirthDate").IsOptional().HasColumnType("datetime");
            Property(x => x.BirthPlace).HasColumnName("BirthPlace").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.CitizenshipId).HasColumnName("CitizenshipID").IsOptional().HasColumnType("int");
            Property(x => x.IdentityCardId).HasColumnName("IdentityCardID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.HomeAdressId).HasColumnName("HomeAdressID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.HomePhone).HasColumnName("HomePhone").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.WorkPhone).HasColumnName("WorkPhone").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.ForeignAddress).HasColumnName("ForeignAddress").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(300);
            Property(x => x.Email).HasColumnName("Email").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Snils).HasColumnName("Snils").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            HasOptional(a => a.B2NAddress).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.HomeAdressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.IdentityCardId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_REPORT_STREAM_LICENSE
    public class B2NReportStreamLicenseConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamLicense>
    {
        public B2NReportStreamLicenseConfiguration() : this("dbo")
        {
        }

        public B2NReportStreamLicenseConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM_LICENSE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReportStreamId).HasColumnName("ReportStreamID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.LicenseNo).HasColumnName("LicenseNo").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.BeginDate).HasColumnName("BeginDate").IsOptional().HasColumnType("datetime");
            Property(x => x.EndDate).HasColumnName("EndDate").IsOptional().HasColumnType("datetime");
            Property(x => x.LicenseIssuer).HasColumnName("LicenseIssuer").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.ReportStreamOfrlictypeId).HasColumnName("ReportStreamOFRLICTYPEID").IsOptional().HasColumnType("int");
            HasOptional(a => a.B2NReportStream).WithMany(b => b.B2NReportStreamLicense).HasForeignKey(c => c.ReportStreamId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NReportStreamOfrlictype).WithMany(b => b.B2NReportStreamLicense).HasForeignKey(c => c.ReportStreamOfrlictypeId).WillCascadeOnDelete(false);
        }
    }

    // B2NReportStreamOfrlictype
    public class B2NReportStreamOfrlictypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamOfrlictype>
    {
        public B2NReportStreamOfrlictypeConfiguration() : this("dbo")
        {
        }

        public B2NReportStreamOfrlictypeConfiguration(string schema)
        {
            ToTable(schema + ".B2NReportStreamOfrlictype");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.ShortName).HasColumnName("ShortName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
        }
    }

    // B2N_REPORT_STREAM_TYPE
    public class B2NReportStreamTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamType>
    {
        public B2NReportStreamTypeConfiguration() : this("dbo")
        {
        }

        public B2NReportStreamTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM_TYPE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TypeName).HasColumnName("TypeName").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.Code).HasColumnName("code").IsRequired().HasColumnType("int");
        }
    }

    // B2N_ROLE
    public class B2NRoleConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NRole>
    {
        public B2NRoleConfiguration() : this("dbo")
        {
        }

        public B2NRoleConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ROLE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.Comment).HasColumnName("Comment").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.RoleType).HasColumnName("RoleType").IsOptional().HasColumnType("int");
            Property(x => x.Disabled).HasColumnName("disabled").IsOptional().HasColumnType("bit");
        }
    }

    // B2N_SELF_EMPLOYED
    public class B2NSelfEmployedConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NSelfEmployed>
    {
        public B2NSelfEmployedConfiguration() : this("dbo")
        {
        }

        public B2NSelfEmployedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SELF_EMPLOYED");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Ogrnip).HasColumnName("OGRNIP").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.PfrRegnum).HasColumnName("PFR_Regnum").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(14);
            Property(x => x.PfrRegnumSelf).HasColumnName("PFR_Regnum_Self").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(6);
            Property(x => x.FssRegnum).HasColumnName("FSS_Regnum").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.FssRegnumSelf).HasColumnName("FSS_Regnum_Self").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(5);
            Property(x => x.OkvedCode).HasColumnName("OKVED_Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.OkvedName).HasColumnName("OKVED_Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(400);
            Property(x => x.Okpo).HasColumnName("OKPO").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.PrivatePersonId).HasColumnName("PrivatePersonID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.OkfsCode).HasColumnName("OKFS_Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(2);
            Property(x => x.OkfsName).HasColumnName("OKFS_Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.OkopfCode).HasColumnName("OKOPF_Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(5);
            Property(x => x.OkopfName).HasColumnName("OKOPF_Name").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.BookRegNum).HasColumnName("BookRegNum").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.BookOrderNum).HasColumnName("BookOrderNum").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.Oktmo).HasColumnName("OKTMO").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(11);
            HasOptional(a => a.B2NPrivatePerson).WithMany(b => b.B2NSelfEmployed).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_SETTINGS
    public class B2NSettingsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NSettings>
    {
        public B2NSettingsConfiguration() : this("dbo")
        {
        }

        public B2NSettingsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SETTINGS");
            HasKey(x => x.Key);
            Property(x => x.Key).HasColumnName("KEY").IsRequired().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Value).HasColumnName("VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(500);
            Property(x => x.DisplayName).HasColumnName("DISPLAY_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(500);
        }
    }

    // B2N_SLOB_OBJECT
    public class B2NSlobObjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NSlobObject>
    {
        public B2NSlobObjectConfiguration() : this("dbo")
        {
        }

        public B2NSlobObjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SLOB_OBJECT");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjCode).HasColumnName("S_OBJ_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(64);
            Property(x => x.ObjComment).HasColumnName("S_OBJ_COMMENT").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(2000);
            Property(x => x.ObjValue).HasColumnName("S_OBJ_VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_STATE_AGENCY
    public class B2NStateAgencyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateAgency>
    {
        public B2NStateAgencyConfiguration() : this("dbo")
        {
        }

        public B2NStateAgencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_AGENCY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Type).HasColumnName("Type").IsRequired().HasColumnType("int");
            Property(x => x.Alias).HasColumnName("Alias").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NStateAgency).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_STATE_AGENCY_OFFICE
    public class B2NStateAgencyOfficeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateAgencyOffice>
    {
        public B2NStateAgencyOfficeConfiguration() : this("dbo")
        {
        }

        public B2NStateAgencyOfficeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_AGENCY_OFFICE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.StateAgencyId).HasColumnName("StateAgencyID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Code).HasColumnName("Code").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            Property(x => x.SubjectId).HasColumnName("SubjectID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Address).HasColumnName("Address").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            Property(x => x.Phone).HasColumnName("Phone").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            Property(x => x.Email).HasColumnName("Email").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            Property(x => x.EndDate).HasColumnName("EndDate").IsOptional().HasColumnType("datetime");
            Property(x => x.ShowOrder).HasColumnName("ShowOrder").IsOptional().HasColumnType("int");
            Property(x => x.Islocal).HasColumnName("islocal").IsRequired().HasColumnType("bit");
            HasRequired(a => a.B2NStateAgency).WithMany(b => b.B2NStateAgencyOffice).HasForeignKey(c => c.StateAgencyId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NStateAgencyOffice).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_STATE_DC
    public class B2NStateDcConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateDc>
    {
        public B2NStateDcConfiguration() : this("dbo")
        {
        }

        public B2NStateDcConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_DC");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubdocId).HasColumnName("SubdocID").IsRequired().HasColumnType("bigint");
            Property(x => x.DcCookie).HasColumnName("DCCookie").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(40);
            Property(x => x.DcType).HasColumnName("DCType").IsRequired().HasColumnType("int");
            Property(x => x.DcState).HasColumnName("DCState").IsRequired().HasColumnType("int");
            Property(x => x.LegacyFlag).HasColumnName("Flag_Pfr_Legacy").IsRequired().HasColumnType("int");
        }
    }

    // B2N_V_NAV_PERIOD
    public class B2NVNavPeriodConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVNavPeriod>
    {
        public B2NVNavPeriodConfiguration() : this("dbo")
        {
        }

        public B2NVNavPeriodConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_NAV_PERIOD");
            HasKey(x => x.PeriodId);
            Property(x => x.PeriodId).HasColumnName("PERIOD_ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LevelId).HasColumnName("LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.LevelType).HasColumnName("LEVEL_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LevelName).HasColumnName("LEVEL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LevelAlias).HasColumnName("LEVEL_ALIAS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PeriodIndex).HasColumnName("PERIOD_INDEX").IsOptional().HasColumnType("smallint");
            Property(x => x.PeriodAlias).HasColumnName("PERIOD_ALIAS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NavParentId).HasColumnName("NAV_PARENT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamId).HasColumnName("REPORT_STREAM_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.NavOrderNum).HasColumnName("NAV_ORDER_NUM").IsOptional().HasColumnType("int");
            Property(x => x.FolderName).HasColumnName("FOLDER_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TaxPayerId).HasColumnName("TAX_PAYER_ID").IsRequired().HasColumnType("uniqueidentifier");
        }
    }

    // B2N_VLIC
    public class B2NVlicConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVlic>
    {
        public B2NVlicConfiguration() : this("dbo")
        {
        }

        public B2NVlicConfiguration(string schema)
        {
            ToTable(schema + ".B2N_VLIC");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Contex).HasColumnName("CONTEX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Ltype).HasColumnName("LTYPE").IsRequired().HasColumnType("smallint");
            Property(x => x.Lsubtype).HasColumnName("LSUBTYPE").IsRequired().HasColumnType("int");
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TaxPayerType).HasColumnName("TAX_PAYER_TYPE").IsOptional().HasColumnType("int");
            Property(x => x.Lyear).HasColumnName("LYEAR").IsRequired().HasColumnType("int");
            Property(x => x.Lmonth).HasColumnName("LMONTH").IsRequired().HasColumnType("int");
            Property(x => x.Lkey).HasColumnName("LKEY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.WorkerCount).HasColumnName("WORKER_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.UserCount).HasColumnName("USER_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.KppCount).HasColumnName("KPP_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.StreamCount).HasColumnName("STREAM_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.Lsid).HasColumnName("LSID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_Warrant_Subject
    public class B2NWrntSubjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NWrntSubject>
    {
        public B2NWrntSubjectConfiguration() : this("dbo")
        {
        }

        public B2NWrntSubjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_Warrant_Subject");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PersonType).HasColumnName("PersonType").IsOptional().HasColumnType("int");
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Ogrn).HasColumnName("OGRN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressId).HasColumnName("AddressId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.LeaderSurname).HasColumnName("LeaderSurname").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderName).HasColumnName("LeaderName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderPatronymic).HasColumnName("LeaderPatronymic").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderInn).HasColumnName("LeaderInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderPost).HasColumnName("LeaderPost").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Surname).HasColumnName("SURNAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Patronymic).HasColumnName("PATRONYMIC").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CitizenshipId).HasColumnName("CitizenshipId").IsOptional().HasColumnType("int");
            Property(x => x.BirthDate).HasColumnName("BirthDate").IsOptional().HasColumnType("datetime");
            Property(x => x.PassportId).HasColumnName("PassportId").IsOptional().HasColumnType("uniqueidentifier");
            HasOptional(a => a.B2NAddress).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.AddressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.PassportId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
        }
    }

}
