// Mappings of the SQL Server tables that had no configuration: table and column names from the entities' generated
// comments (else the PostgreSQL twin's names in capitals), keys and relations from the same comments.
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.ComponentModel.DataAnnotations.Schema;

    // B2N_BIG_DATA_CELL
    public class B2NBigDataCellConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataCell>
    {
        /// <summary>
        /// Chains to the schema constructor with "dbo", SQL Server's default schema, so the table
        /// resolves to dbo.B2N_BIG_DATA_CELL. Every configuration class below offers the same pair
        /// of constructors and differs only in the table it maps.
        /// </summary>
        public B2NBigDataCellConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Builds the whole mapping inside the constructor. EF reads it only once the instance is
        /// added to a model builder's configurations, and EF6 caches the built model per context
        /// type by default, so the schema passed here holds for as long as that cached model lives.
        /// </summary>
        public B2NBigDataCellConfiguration(string schema)
        {
            // The schema is joined to the table name with a dot, and EF's ToTable splits the
            // dotted name back into schema and table.
            ToTable(schema + ".B2N_BIG_DATA_CELL");
            HasKey(x => x.Id);
            // With Identity, SQL Server fills ID on insert and EF reads the value back after
            // SaveChanges, so an Id set in code before the insert is not sent. The column is
            // bigint, while the part and row IDs are int, so cells can number past 2,147,483,647.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // NOT NULL foreign key to B2N_BIG_DATA_ROW.ID. Both columns are int, which the
            // relationship below needs, because EF requires the dependent and principal key types
            // to match.
            Property(x => x.RowId).HasColumnName("ROW_ID").IsRequired().HasColumnType("int");
            // smallint bounds the column number to −32,768 through 32,767. Nothing in the mapping
            // rejects zero or negative numbers.
            Property(x => x.ColNum).HasColumnName("COL_NUM").IsRequired().HasColumnType("smallint");
            // varchar(max) with IsUnicode(false) stores text in the column collation's single-byte
            // code page, so characters outside that code page are not kept. EF also sends
            // parameters for this column as varchar rather than nvarchar, which avoids an implicit
            // conversion when filtering on it.
            Property(x => x.CellValue).HasColumnName("CELL_VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Required cell-to-row link with cascade delete off. Deleting a row that still has
            // cells fails instead of removing them, so cells go first. When a new row and its
            // cells are saved together through this navigation, EF inserts the row first and
            // copies its generated ID into each cell's RowId.
            HasRequired(a => a.B2NBigDataRow).WithMany(b => b.B2NBigDataCell).HasForeignKey(c => c.RowId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BIG_DATA_PART
    public class B2NBigDataPartConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataPart>
    {
        /// <summary>
        /// Defaults to dbo. Any other schema is reachable only through the string constructor.
        /// </summary>
        public B2NBigDataPartConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the top of the part, row and cell chain configured above and below: rows point here
        /// through PART_ID, and a part points at nothing that EF knows of.
        /// </summary>
        public B2NBigDataPartConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BIG_DATA_PART");
            HasKey(x => x.Id);
            // The int identity is assigned by the database. The highest ID an int key can reach is
            // 2,147,483,647, after which inserts fail.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // DOCUMENT_ID is a NOT NULL uniqueidentifier, but no relationship is configured for
            // it. EF therefore neither checks that the document exists nor does anything to parts
            // when a document is deleted.
            Property(x => x.DocumentId).HasColumnName("DOCUMENT_ID").IsRequired().HasColumnType("uniqueidentifier");
        }
    }

    // B2N_BIG_DATA_ROW
    public class B2NBigDataRowConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBigDataRow>
    {
        public B2NBigDataRowConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the middle level of the chain: each row belongs to exactly one part and is the
        /// parent that cell rows name in ROW_ID.
        /// </summary>
        public B2NBigDataRowConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BIG_DATA_ROW");
            HasKey(x => x.Id);
            // Because the int ID is generated, a new row's key exists only after SaveChanges.
            // Cells added in the same save through their row navigation receive it automatically.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // NOT NULL int, the same type as B2N_BIG_DATA_PART.ID, which the required relationship
            // below depends on.
            Property(x => x.PartId).HasColumnName("PART_ID").IsRequired().HasColumnType("int");
            // Nullable bigint, the same width as B2N_BIG_DATA_CELL.ID. No relationship is
            // configured for it, so EF checks it against nothing, and null is allowed.
            Property(x => x.ParentCellId).HasColumnName("PARENT_CELL_ID").IsOptional().HasColumnType("bigint");
            Ignore(x => x.B2NBigDataCell);
            // Required link with cascade off: deleting a part that still has rows fails. A full
            // clean-up therefore removes cells first, then rows, then the part.
            HasRequired(a => a.B2NBigDataPart).WithMany(b => b.B2NBigDataRow).HasForeignKey(c => c.PartId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BRANCH_OFFICE
    public class B2NBranchOfficeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBranchOffice>
    {
        public B2NBranchOfficeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a link table whose two NOT NULL columns both point at B2N_SUBJECT, one as parent
        /// and one as child. The table has its own surrogate ID.
        /// </summary>
        public B2NBranchOfficeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BRANCH_OFFICE");
            HasKey(x => x.Id);
            // DatabaseGeneratedOption.None makes the application responsible for the Guid, and EF
            // sends whatever value the property holds. Two new rows given the same Id in one
            // context fail when saved.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Only ID is a key, so nothing in this mapping stops PARENT_ID and CHILD_ID from
            // naming the same subject, or the same parent/child pair from appearing in several
            // rows.
            Property(x => x.ParentId).HasColumnName("PARENT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ChildId).HasColumnName("CHILD_ID").IsRequired().HasColumnType("uniqueidentifier");
            // Two relationships to one principal type need distinct navigation pairs, hence the
            // _ChildId and _ParentId suffixes. Each pair is tied to its own foreign key, so EF
            // keeps the two relationships apart instead of inferring one.
            HasRequired(a => a.B2NSubject_ChildId).WithMany(b => b.B2NBranchOffice_ChildId).HasForeignKey(c => c.ChildId).WillCascadeOnDelete(false);
            // Cascade is off on this side too. A subject named as either parent or child cannot be
            // deleted until every branch office row naming it is gone.
            HasRequired(a => a.B2NSubject_ParentId).WithMany(b => b.B2NBranchOffice_ParentId).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_BUDGET_ORG
    public class B2NBudgetOrgConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NBudgetOrg>
    {
        public B2NBudgetOrgConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps an extension row keyed by its own Guid that hangs off a legal person through a
        /// required link.
        /// </summary>
        public B2NBudgetOrgConfiguration(string schema)
        {
            ToTable(schema + ".B2N_BUDGET_ORG");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL uniqueidentifier, the same type as B2N_LEGAL_PERSON.ID, which the
            // relationship below targets.
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsRequired().HasColumnType("uniqueidentifier");
            // RBS_NAME and RBS_CODE are unbounded ANSI strings, so EF validation applies no length
            // check. Only the column's code page limits which characters survive.
            Property(x => x.RbsName).HasColumnName("RBS_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.RbsCode).HasColumnName("RBS_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Required link with cascade off: a legal person that still has budget organisation
            // rows cannot be deleted. Nothing here limits a legal person to a single such row.
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NBudgetOrg).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CERTIFICATE
    public class B2NCertificateConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificate>
    {
        public B2NCertificateConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps certificate records. Other mappings point here through PASSPORT_ID,
        /// IDENTITY_CARD_ID and INN_REG_CERTIFICATE_ID, while a certificate itself refers only to
        /// its type.
        /// </summary>
        public B2NCertificateConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CERTIFICATE");
            HasKey(x => x.Id);
            // The Guid key is not generated, so it must be set before the entity is added; EF
            // inserts exactly the value held.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int matching B2N_CERTIFICATE_TYPE.ID. A null TYPE_ID leaves the certificate
            // without a type, which the optional relationship below allows.
            Property(x => x.TypeId).HasColumnName("TYPE_ID").IsOptional().HasColumnType("int");
            Property(x => x.Series).HasColumnName("SERIES").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Number).HasColumnName("NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The datetime type, unlike datetime2, cannot hold DateTime.MinValue, so an unset
            // DateTime fails to save. Times are also rounded to steps of about 3 ms, so a value
            // ending in .001 s reads back ending in .000.
            Property(x => x.IssueDate).HasColumnName("ISSUE_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.IssueOrgCode).HasColumnName("ISSUE_ORG_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IssueOrg).HasColumnName("ISSUE_ORG").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocTypeName).HasColumnName("DOC_TYPE_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Ignore(x => x.B2NLegalPerson);
            Ignore(x => x.B2NPfrPersons);
            Ignore(x => x.B2NPrivatePerson);
            // Optional link with cascade off. Deleting a certificate type sets TYPE_ID to null on
            // the certificates EF is tracking; rows not loaded into the context are not touched by
            // EF.
            HasOptional(a => a.B2NCertificateType).WithMany(b => b.B2NCertificate).HasForeignKey(c => c.TypeId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CERTIFICATE_GROUP
    public class B2NCertificateGroupConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificateGroup>
    {
        public B2NCertificateGroupConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the top of the group, type and certificate hierarchy: types point here through
        /// GROUP_ID, and groups reference nothing.
        /// </summary>
        public B2NCertificateGroupConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CERTIFICATE_GROUP");
            HasKey(x => x.Id);
            // Without DatabaseGeneratedOption.None, EF6's convention would make a single int key
            // an identity column. With it, the application chooses the group IDs and must keep
            // them unique.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_CERTIFICATE_TYPE
    public class B2NCertificateTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCertificateType>
    {
        public B2NCertificateTypeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the middle of that hierarchy: a type may name one group and may be named by many
        /// certificates.
        /// </summary>
        public B2NCertificateTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CERTIFICATE_TYPE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_CERTIFICATE_GROUP.ID. Null means the type belongs
            // to no group.
            Property(x => x.GroupId).HasColumnName("GROUP_ID").IsOptional().HasColumnType("int");
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SeriePatern).HasColumnName("SERIE_PATERN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumberPattern).HasColumnName("NUMBER_PATTERN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // ORDER_NUM is optional and has no uniqueness configured, so two types can share a
            // position or have none.
            Property(x => x.OrderNum).HasColumnName("ORDER_NUM").IsOptional().HasColumnType("int");
            Property(x => x.AbbrevName).HasColumnName("ABBREV_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // With cascade off, deleting a group sets GroupId to null on tracked types and leaves
            // untracked ones to the database.
            HasOptional(a => a.B2NCertificateGroup).WithMany(b => b.B2NCertificateType).HasForeignKey(c => c.GroupId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CRS_SHEET_CELL
    public class B2NCrsSheetCellConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCrsSheetCell>
    {
        public B2NCrsSheetCellConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps sheet cells as key/value rows. A cell is identified by its sheet together with its
        /// key text; there is no surrogate ID.
        /// </summary>
        public B2NCrsSheetCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CRS_SHEET_CELL");
            // Composite key. The anonymous type's member order puts CrsSheetId first, so Find
            // takes (sheetId, cellKey). A sheet holds at most one row per CellKey: saving (7,
            // "A1") twice collides on the key.
            HasKey(x => new { x.CrsSheetId, x.CellKey });
            // This key part is supplied by the application and is also the foreign key below. EF6
            // refuses to change key values of a tracked entity, so moving a cell to another sheet
            // means deleting it and adding a new one.
            Property(x => x.CrsSheetId).HasColumnName("CRS_SHEET_ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Required unbounded varchar and second key part. A null CellKey fails EF validation
            // before any SQL is sent.
            Property(x => x.CellKey).HasColumnName("CELL_KEY").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CellValue).HasColumnName("CELL_VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Required link with cascade off: a sheet cannot be deleted while cells still
            // reference it, so its cells must be removed first.
            HasRequired(a => a.B2NCrsSheet).WithMany(b => b.B2NCrsSheetCell).HasForeignKey(c => c.CrsSheetId).WillCascadeOnDelete(false);
        }
    }

    // B2N_CRS_SHEET
    public class B2NCrsSheetConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NCrsSheet>
    {
        public B2NCrsSheetConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a sheet header that owns cells through CRS_SHEET_ID and may belong to a document.
        /// </summary>
        public B2NCrsSheetConfiguration(string schema)
        {
            ToTable(schema + ".B2N_CRS_SHEET");
            HasKey(x => x.Id);
            // The int key is not generated, so the application must assign unique sheet IDs; cells
            // then use them as the first part of their own key.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable uniqueidentifier. A null DOC_ID leaves the sheet unattached to any
            // document.
            Property(x => x.DocId).HasColumnName("DOC_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocRefId).HasColumnName("DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CORR_DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // tinyint maps to byte, so MODE_WORK accepts only 0 through 255 and no negatives.
            Property(x => x.ModeWork).HasColumnName("MODE_WORK").IsOptional().HasColumnType("tinyint");
            Property(x => x.PayerNo).HasColumnName("PAYER_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Caption).HasColumnName("CAPTION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FormVersion).HasColumnName("FORM_VERSION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumSheet).HasColumnName("NUM_SHEET").IsOptional().HasColumnType("int");
            // Nullable bit. EXCLUDED can be NULL as well as true or false, so readers must decide
            // how to treat a missing flag.
            Property(x => x.Excluded).HasColumnName("EXCLUDED").IsOptional().HasColumnType("bit");
            // With cascade off, deleting a document sets DocId to null on tracked sheets instead
            // of deleting them.
            HasOptional(a => a.B2NDocument).WithMany(b => b.B2NCrsSheet).HasForeignKey(c => c.DocId).WillCascadeOnDelete(false);
        }
    }

    // B2N_DICT_ATTACHMENT_SET
    public class B2NDictAttachmentSetConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDictAttachmentSet>
    {
        public B2NDictAttachmentSetConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Lookup table with only an ID and a name. No other mapping here refers to it, so EF
        /// enforces no link to it.
        /// </summary>
        public B2NDictAttachmentSetConfiguration(string schema)
        {
            ToTable(schema + ".B2N_DICT_ATTACHMENT_SET");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_ICRS_ADDRESS
    public class B2NIcrsAddressConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsAddress>
    {
        public B2NIcrsAddressConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps address rows that can hang off an ICRS legal person, an ICRS private person, both,
        /// or neither. Both links are nullable, and nothing here forces exactly one owner.
        /// </summary>
        public B2NIcrsAddressConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_ADDRESS");
            HasKey(x => x.Id);
            // The int key is chosen by the application, as in every ICRS table.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_ICRS_LEGAL_PERSON.ID.
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsOptional().HasColumnType("int");
            // Nullable int, the same type as B2N_ICRS_PRIVATE_PERSON.ID.
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.AddressType).HasColumnName("ADDRESS_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("ADDRESS_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("ADDRESS_FIX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("ADDRESS_FIX_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("ADDRESS_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Optional link with cascade off: deleting an ICRS legal person sets LegalPersonId to
            // null on tracked addresses, leaving them orphaned rather than deleted.
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            // Works the same way for the private-person owner. An address held by both owners
            // keeps the other link when one owner is deleted.
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_ICRS_CITIZENSHIP
    public class B2NIcrsCitizenshipConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsCitizenship>
    {
        public B2NIcrsCitizenshipConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps citizenship rows with the same two nullable owner links as the address table. A
        /// person can therefore have several citizenships, each with its own TIN data.
        /// </summary>
        public B2NIcrsCitizenshipConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_CITIZENSHIP");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("int");
            // Country and TIN codes are unbounded ANSI strings, and nothing here checks them
            // against the country lookup table.
            Property(x => x.CountryCode).HasColumnName("COUNTRY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCode).HasColumnName("TIN_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTin).HasColumnName("REASON_NO_TIN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTinDesc).HasColumnName("REASON_NO_TIN_DESC").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Idtype).HasColumnName("IDTYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCode).HasColumnName("RESULT_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCodeOffshore).HasColumnName("RESULT_CODE_OFFSHORE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // tinyint maps to byte, so values run from 0 to 255.
            Property(x => x.ForeignStateConnection).HasColumnName("FOREIGN_STATE_CONNECTION").IsOptional().HasColumnType("tinyint");
            // With cascade off, deleting either owner type nulls only the matching column on the
            // rows EF is tracking.
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_ICRS_CONTROL_PERSON
    public class B2NIcrsControlPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsControlPerson>
    {
        public B2NIcrsControlPersonConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the widest ICRS child table. Address, birth and tax details are held as flat
        /// strings in the row itself rather than as links to other tables, so each row carries its
        /// own copy.
        /// </summary>
        public B2NIcrsControlPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_CONTROL_PERSON");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_ICRS_PRIVATE_PERSON.ID. Together with
            // LEGAL_PERSON_ID it allows either owner, both or neither.
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.PersonType).HasColumnName("PERSON_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CountryCode).HasColumnName("COUNTRY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCode).HasColumnName("TIN_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTin).HasColumnName("REASON_NO_TIN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoTinDesc).HasColumnName("REASON_NO_TIN_DESC").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonType).HasColumnName("NAME_PERSON_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePerson).HasColumnName("NAME_PERSON").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressType).HasColumnName("ADDRESS_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("ADDRESS_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("ADDRESS_FIX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("ADDRESS_FIX_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("ADDRESS_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirthDatePlace).HasColumnName("BIRTH_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoBirthDatePlace).HasColumnName("REASON_NO_BIRTH_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("REASON_NO_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // tinyint, 0 to 255; it is not a bit, so values other than 0 and 1 are accepted.
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("CONFIRM_DIFF_COUNTRY_CODE").IsOptional().HasColumnType("tinyint");
            Property(x => x.LegalPersonAbsId).HasColumnName("LEGAL_PERSON_ABS_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ForeighPhone).HasColumnName("FOREIGH_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressPostRestante).HasColumnName("ADDRESS_POST_RESTANTE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonCyr).HasColumnName("NAME_PERSON_CYR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The column here is IDTYPE, while the ICRS private person table uses ID_TYPE. Each
            // mapping's string must match its own table's column exactly.
            Property(x => x.Idtype).HasColumnName("IDTYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DetectionCode).HasColumnName("DETECTION_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ResultCode).HasColumnName("RESULT_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Dul).HasColumnName("DUL").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Another tinyint code, 0 to 255, with no range check in the mapping.
            Property(x => x.TranslitType).HasColumnName("TRANSLIT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.ResultCodeOffshore).HasColumnName("RESULT_CODE_OFFSHORE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Optional links with cascade off: a deleted owner leaves tracked control persons with
            // a null owner column, not deleted.
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsControlPerson).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsControlPerson).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_ICRS_DUL
    public class B2NIcrsDulConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsDul>
    {
        public B2NIcrsDulConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Unlike the other ICRS child tables, this one links only to private persons.
        /// </summary>
        public B2NIcrsDulConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_DUL");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_ICRS_PRIVATE_PERSON.ID; null leaves the row
            // ownerless.
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.Dul).HasColumnName("DUL").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Deleting the private person sets PrivatePersonId to null on tracked rows, since
            // cascade is off.
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsDul).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_ICRS_LEGAL_PERSON
    public class B2NIcrsLegalPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsLegalPerson>
    {
        public B2NIcrsLegalPersonConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the principal for the ICRS address, citizenship, control-person and third-party
        /// tables. It references nothing itself, so it can be inserted before any of its children.
        /// </summary>
        public B2NIcrsLegalPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_LEGAL_PERSON");
            HasKey(x => x.Id);
            // The int key is supplied by the application. Children must reference these exact
            // values through their nullable LEGAL_PERSON_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccountType).HasColumnName("ACCOUNT_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoType).HasColumnName("ACCOUNT_NO_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNo).HasColumnName("ACCOUNT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AcctcontractType).HasColumnName("ACCTCONTRACT_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // datetime has no time zone and rounds to about 3 ms. An unset DateTime
            // (DateTime.MinValue) is outside its range and fails on save.
            Property(x => x.OpenDate).HasColumnName("OPEN_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.Category).HasColumnName("CATEGORY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountState).HasColumnName("ACCOUNT_STATE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Flags such as ENFORCE_ACCOUNT_CLOSED and ACCOUNT_JOINT are tinyint rather than bit,
            // so any value from 0 to 255 is stored.
            Property(x => x.EnforceAccountClosed).HasColumnName("ENFORCE_ACCOUNT_CLOSED").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountJoint).HasColumnName("ACCOUNT_JOINT").IsOptional().HasColumnType("tinyint");
            // decimal(18,4) keeps 14 digits before the point and 4 after: 12345.67891 is stored as
            // 12345.6789, and a value of 100,000,000,000,000 (15 integer digits) cannot be stored.
            Property(x => x.AmountRest).HasColumnName("AMOUNT_REST").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            // Each amount's currency is a separate unbounded varchar. EF does not pair it with the
            // amount, so either can be null while the other is set.
            Property(x => x.AmountRestCurr).HasColumnName("AMOUNT_REST_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AmountDiv).HasColumnName("AMOUNT_DIV").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDivCurr).HasColumnName("AMOUNT_DIV_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Each payment date sits beside its amount and currency, and all three are
            // independently optional.
            Property(x => x.PayDateDiv).HasColumnName("PAY_DATE_DIV").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountInt).HasColumnName("AMOUNT_INT").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountIntCurr).HasColumnName("AMOUNT_INT_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateInt).HasColumnName("PAY_DATE_INT").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountTotal).HasColumnName("AMOUNT_TOTAL").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotalCurr).HasColumnName("AMOUNT_TOTAL_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateTotal).HasColumnName("PAY_DATE_TOTAL").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountOthers).HasColumnName("AMOUNT_OTHERS").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthersCurr).HasColumnName("AMOUNT_OTHERS_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateOthers).HasColumnName("PAY_DATE_OTHERS").IsOptional().HasColumnType("datetime");
            Property(x => x.ThirdParty).HasColumnName("THIRD_PARTY").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientType).HasColumnName("CLIENT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.Pbojul).HasColumnName("PBOJUL").IsOptional().HasColumnType("tinyint");
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("REASON_NO_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrganizationType).HasColumnName("ORGANIZATION_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameOrgType).HasColumnName("NAME_ORG_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitType).HasColumnName("TRANSLIT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.NameOrgLat).HasColumnName("NAME_ORG_LAT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitNameOrgLat).HasColumnName("TRANSLIT_NAME_ORG_LAT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameOrgCyr).HasColumnName("NAME_ORG_CYR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("CONFIRM_DIFF_COUNTRY_CODE").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountAbsId).HasColumnName("ACCOUNT_ABS_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LegalPersonAbsId).HasColumnName("LEGAL_PERSON_ABS_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocRefId).HasColumnName("DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CORR_DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // CHANGE_SIGN is an optional tinyint, 0 to 255.
            Property(x => x.ChangeSign).HasColumnName("CHANGE_SIGN").IsOptional().HasColumnType("tinyint");
            Property(x => x.QueryResult).HasColumnName("QUERY_RESULT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PlaceIncorporation).HasColumnName("PLACE_INCORPORATION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.MainOfficeAddress).HasColumnName("MAIN_OFFICE_ADDRESS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BossAddress).HasColumnName("BOSS_ADDRESS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.JustForExclusion).HasColumnName("JUST_FOR_EXCLUSION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.InclusionSign).HasColumnName("INCLUSION_SIGN").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientNo).HasColumnName("CLIENT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("CLIENT_CURATOR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("CLIENT_CATEGORY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CloseDate).HasColumnName("CLOSE_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.AccountAbsIdOld).HasColumnName("ACCOUNT_ABS_ID_OLD").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoOld).HasColumnName("ACCOUNT_NO_OLD").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // MIGRATION_DATE sits beside ACCOUNT_ABS_ID_OLD and ACCOUNT_NO_OLD as one more
            // independently optional datetime.
            Property(x => x.MigrationDate).HasColumnName("MIGRATION_DATE").IsOptional().HasColumnType("datetime");
        }
    }

    // B2N_ICRS_PRIVATE_PERSON
    public class B2NIcrsPrivatePersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsPrivatePerson>
    {
        public B2NIcrsPrivatePersonConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the individual-person counterpart of the ICRS legal person. It is the principal for
        /// ICRS addresses, citizenships, control persons, third parties and DUL rows.
        /// </summary>
        public B2NIcrsPrivatePersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_PRIVATE_PERSON");
            HasKey(x => x.Id);
            // The application assigns the int key, and the five child tables store it in
            // PRIVATE_PERSON_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccountType).HasColumnName("ACCOUNT_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoType).HasColumnName("ACCOUNT_NO_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNo).HasColumnName("ACCOUNT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AcctcontractType).HasColumnName("ACCTCONTRACT_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OpenDate).HasColumnName("OPEN_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.Category).HasColumnName("CATEGORY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountState).HasColumnName("ACCOUNT_STATE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.EnforceAccountClosed).HasColumnName("ENFORCE_ACCOUNT_CLOSED").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountJoint).HasColumnName("ACCOUNT_JOINT").IsOptional().HasColumnType("tinyint");
            // The same decimal(18,4) rule applies to every amount column: four decimal places and
            // at most 14 integer digits.
            Property(x => x.AmountRest).HasColumnName("AMOUNT_REST").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountRestCurr).HasColumnName("AMOUNT_REST_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AmountDiv).HasColumnName("AMOUNT_DIV").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDivCurr).HasColumnName("AMOUNT_DIV_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateDiv).HasColumnName("PAY_DATE_DIV").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountInt).HasColumnName("AMOUNT_INT").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountIntCurr).HasColumnName("AMOUNT_INT_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateInt).HasColumnName("PAY_DATE_INT").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountTotal).HasColumnName("AMOUNT_TOTAL").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotalCurr).HasColumnName("AMOUNT_TOTAL_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateTotal).HasColumnName("PAY_DATE_TOTAL").IsOptional().HasColumnType("datetime");
            Property(x => x.AmountOthers).HasColumnName("AMOUNT_OTHERS").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthersCurr).HasColumnName("AMOUNT_OTHERS_CURR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PayDateOthers).HasColumnName("PAY_DATE_OTHERS").IsOptional().HasColumnType("datetime");
            Property(x => x.ThirdParty).HasColumnName("THIRD_PARTY").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientType).HasColumnName("CLIENT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoInn).HasColumnName("REASON_NO_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonType).HasColumnName("NAME_PERSON_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TranslitType).HasColumnName("TRANSLIT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.NamePersonLat).HasColumnName("NAME_PERSON_LAT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NamePersonCyr).HasColumnName("NAME_PERSON_CYR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirthDatePlace).HasColumnName("BIRTH_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoBirthDatePlace).HasColumnName("REASON_NO_BIRTH_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ConfirmDiffCountryCode).HasColumnName("CONFIRM_DIFF_COUNTRY_CODE").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountAbsId).HasColumnName("ACCOUNT_ABS_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LegalPersonAbsId).HasColumnName("LEGAL_PERSON_ABS_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.DocRefId).HasColumnName("DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CorrDocRefId).HasColumnName("CORR_DOC_REF_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ChangeSign).HasColumnName("CHANGE_SIGN").IsOptional().HasColumnType("tinyint");
            Property(x => x.QueryResult).HasColumnName("QUERY_RESULT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReasonNoContractHolder).HasColumnName("REASON_NO_CONTRACT_HOLDER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // This table's column is ID_TYPE, whereas the control person and citizenship mappings
            // use IDTYPE.
            Property(x => x.IdType).HasColumnName("ID_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ForeighPhone).HasColumnName("FOREIGH_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.StandingOrder).HasColumnName("STANDING_ORDER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Warrant).HasColumnName("WARRANT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressPostRestante).HasColumnName("ADDRESS_POST_RESTANTE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.JustForExclusion).HasColumnName("JUST_FOR_EXCLUSION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // INCLUSION_SIGN is a tinyint, not a bit, so EF accepts any byte value.
            Property(x => x.InclusionSign).HasColumnName("INCLUSION_SIGN").IsOptional().HasColumnType("tinyint");
            Property(x => x.ClientNo).HasColumnName("CLIENT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("CLIENT_CURATOR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("CLIENT_CATEGORY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CloseDate).HasColumnName("CLOSE_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.AccountAbsIdOld).HasColumnName("ACCOUNT_ABS_ID_OLD").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccountNoOld).HasColumnName("ACCOUNT_NO_OLD").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.MigrationDate).HasColumnName("MIGRATION_DATE").IsOptional().HasColumnType("datetime");
        }
    }

    // B2N_ICRS_THIRDPARTY
    public class B2NIcrsThirdpartyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIcrsThirdparty>
    {
        public B2NIcrsThirdpartyConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps third-party rows with the same dual nullable owner links as the other ICRS child
        /// tables.
        /// </summary>
        public B2NIcrsThirdpartyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ICRS_THIRDPARTY");
            HasKey(x => x.Id);
            // The int key is supplied by the application and is not an identity.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsOptional().HasColumnType("int");
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("int");
            // INN, KPP and SHORT_NAME are unbounded strings with no format check in this mapping.
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Cascade off: deleting either owner nulls the matching column on tracked third-party
            // rows.
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsThirdparty).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsThirdparty).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IFATCA_CITIZENSHIP
    public class B2NIfatcaCitizenshipConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaCitizenship>
    {
        public B2NIfatcaCitizenshipConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps citizenship rows for an IFATCA subject; each row names one country code.
        /// </summary>
        public B2NIfatcaCitizenshipConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_CITIZENSHIP");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_IFATCA_SUBJECT.ID, which the relationship below
            // targets.
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("int");
            Property(x => x.CountryCode).HasColumnName("COUNTRY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Optional link with cascade off: deleting the subject sets SubjectId to null on
            // tracked rows instead of deleting them.
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaCitizenship).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IFATCA_COUNTRY
    public class B2NIfatcaCountryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaCountry>
    {
        public B2NIfatcaCountryConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Has the same shape as the citizenship table but is a separate table with its own
        /// navigation collection on the subject. Rows do not move between the two.
        /// </summary>
        public B2NIfatcaCountryConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_COUNTRY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int pointing at B2N_IFATCA_SUBJECT.ID; null leaves the row without a
            // subject.
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("int");
            Property(x => x.CountryCode).HasColumnName("COUNTRY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaCountry).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IFATCA_OWNER
    public class B2NIfatcaOwnerConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaOwner>
    {
        public B2NIfatcaOwnerConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps owner rows for an IFATCA subject, each holding its own flat address, citizenship
        /// and tax data.
        /// </summary>
        public B2NIfatcaOwnerConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_OWNER");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("int");
            Property(x => x.OwnerType).HasColumnName("OWNER_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("ADDRESS_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("ADDRESS_FIX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("ADDRESS_FIX_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("ADDRESS_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Citizenship).HasColumnName("CITIZENSHIP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The column name BIRT_DATE_PLACE is passed exactly as written and must match the
            // database column.
            Property(x => x.BirtDatePlace).HasColumnName("BIRT_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ItinSsnEin).HasColumnName("ITIN_SSN_EIN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TaxCountryCode).HasColumnName("TAX_COUNTRY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Cascade off, as in every relationship in these mappings: deleting the subject nulls
            // SubjectId on tracked owners.
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaOwner).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IFATCA_SUBJECT
    public class B2NIfatcaSubjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaSubject>
    {
        public B2NIfatcaSubjectConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the principal for the IFATCA citizenship, country, owner and TIN tables. All of
        /// them reference it through a nullable int SUBJECT_ID, and it references nothing.
        /// </summary>
        public B2NIfatcaSubjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_SUBJECT");
            HasKey(x => x.Id);
            // Children store this application-assigned int, so it must be unique before any child
            // is saved.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReceiverType).HasColumnName("RECEIVER_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrganizationType).HasColumnName("ORGANIZATION_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NameType).HasColumnName("NAME_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ReceiverName).HasColumnName("RECEIVER_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BirtDatePlace).HasColumnName("BIRT_DATE_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressType).HasColumnName("ADDRESS_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressCountry).HasColumnName("ADDRESS_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFix).HasColumnName("ADDRESS_FIX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFixFree).HasColumnName("ADDRESS_FIX_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AddressFree).HasColumnName("ADDRESS_FREE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // tinyint, not bit, so CLOSED_SIGN can hold any value from 0 to 255.
            Property(x => x.ClosedSign).HasColumnName("CLOSED_SIGN").IsOptional().HasColumnType("tinyint");
            Property(x => x.AccountNo).HasColumnName("ACCOUNT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Amounts are decimal(18,4), with one CURRENCY_CODE shared by all of them rather than
            // one currency per amount as in the ICRS tables.
            Property(x => x.AmountRest).HasColumnName("AMOUNT_REST").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountDiv).HasColumnName("AMOUNT_DIV").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountInt).HasColumnName("AMOUNT_INT").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountTotal).HasColumnName("AMOUNT_TOTAL").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.AmountOthers).HasColumnName("AMOUNT_OTHERS").IsOptional().HasColumnType("decimal").HasPrecision(18, 4);
            Property(x => x.CurrencyCode).HasColumnName("CURRENCY_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OpenDate).HasColumnName("OPEN_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.CloseDate).HasColumnName("CLOSE_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.IdentificationReason).HasColumnName("IDENTIFICATION_REASON").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // DATE_CONSENT is an optional datetime, so null is stored as NULL; a non-null value is
            // subject to datetime's range and rounding.
            Property(x => x.DateConsent).HasColumnName("DATE_CONSENT").IsOptional().HasColumnType("datetime");
            Property(x => x.ContractDetails).HasColumnName("CONTRACT_DETAILS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientNo).HasColumnName("CLIENT_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCurator).HasColumnName("CLIENT_CURATOR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ClientCategory).HasColumnName("CLIENT_CATEGORY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_IFATCA_TIN
    public class B2NIfatcaTinConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NIfatcaTin>
    {
        public B2NIfatcaTinConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps tax identification rows for an IFATCA subject, one row per TIN and country pair.
        /// </summary>
        public B2NIfatcaTinConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IFATCA_TIN");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_IFATCA_SUBJECT.ID.
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("int");
            Property(x => x.TinCode).HasColumnName("TIN_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TinCountry).HasColumnName("TIN_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // With cascade off, deleting the subject sets SubjectId to null on tracked TIN rows.
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaTin).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_IMPORT_LINK_B2W
    public class B2NImportLinkB2WConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NImportLinkB2W>
    {
        public B2NImportLinkB2WConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a cross-reference table pairing a Guid with an int for a given object type. It has
        /// no relationships, so EF verifies neither side.
        /// </summary>
        public B2NImportLinkB2WConfiguration(string schema)
        {
            ToTable(schema + ".B2N_IMPORT_LINK_B2W");
            // Three-part key in the order B2NId, B2WId, ObjectType, which is also the argument
            // order for Find. The same Guid and int pair may appear once per object type: (g, 5,
            // 1) and (g, 5, 2) coexist, but a second (g, 5, 1) collides.
            HasKey(x => new { x.B2NId, x.B2WId, x.ObjectType });
            // All three key columns use None and are set by the application. EF6 refuses to change
            // a tracked key value, so re-pointing a link means deleting it and adding a new row.
            Property(x => x.B2NId).HasColumnName("B2N_ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.B2WId).HasColumnName("B2W_ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // tinyint key part, so object types run from 0 to 255.
            Property(x => x.ObjectType).HasColumnName("OBJECT_TYPE").IsRequired().HasColumnType("tinyint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // The only non-key column; it is optional and unbounded.
            Property(x => x.ObjectContext).HasColumnName("OBJECT_CONTEXT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_INSURANCE
    public class B2NInsuranceConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NInsurance>
    {
        public B2NInsuranceConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps insurance registration rows that may belong to a legal person.
        /// </summary>
        public B2NInsuranceConfiguration(string schema)
        {
            ToTable(schema + ".B2N_INSURANCE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable uniqueidentifier, the same type as B2N_LEGAL_PERSON.ID.
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.RegNumber).HasColumnName("REG_NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Optional link with cascade off: deleting a legal person sets LegalPersonId to null
            // on tracked insurance rows.
            HasOptional(a => a.B2NLegalPerson).WithMany(b => b.B2NInsurance).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_KE_ACCOUNT
    public class B2NKeAccountConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeAccount>
    {
        public B2NKeAccountConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps account rows with no relationships. CERTIFICATE_SN is plain text, so EF does not
        /// tie it to any certificate row.
        /// </summary>
        public B2NKeAccountConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_ACCOUNT");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccName).HasColumnName("ACC_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccInn).HasColumnName("ACC_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.AccKpp).HasColumnName("ACC_KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CertificateSn).HasColumnName("CERTIFICATE_SN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // KE_ACC_ID is a separate unbounded string identifier, independent of the Guid key.
            Property(x => x.KeAccId).HasColumnName("KE_ACC_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KE_CERTIFICATES
    public class B2NKeCertificatesConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeCertificates>
    {
        public B2NKeCertificatesConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps certificate rows with a validity window. Both ends are optional, and the mapping
        /// does not check that DATE_FROM precedes DATE_TO.
        /// </summary>
        public B2NKeCertificatesConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_CERTIFICATES");
            HasKey(x => x.Id);
            // The Guid key must be set before insert, because the database does not generate it.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Owner).HasColumnName("OWNER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Both datetime columns round to about 3 ms and reject DateTime.MinValue.
            Property(x => x.DateFrom).HasColumnName("DATE_FROM").IsOptional().HasColumnType("datetime");
            Property(x => x.DateTo).HasColumnName("DATE_TO").IsOptional().HasColumnType("datetime");
            Property(x => x.Fio).HasColumnName("FIO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Sn).HasColumnName("SN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.UlInn).HasColumnName("UL_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Issuer).HasColumnName("ISSUER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // SERVER_TYPE is a smallint, so its range is −32,768 through 32,767.
            Property(x => x.ServerType).HasColumnName("SERVER_TYPE").IsOptional().HasColumnType("smallint");
        }
    }

    // B2N_KE_ORGANIZATION
    public class B2NKeOrganizationConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKeOrganization>
    {
        public B2NKeOrganizationConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps organisation rows. ACCOUNT_ID and CERTIFICATE_SN are stored as text, and no
        /// relationship is configured for them.
        /// </summary>
        public B2NKeOrganizationConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KE_ORGANIZATION");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.OrgName).HasColumnName("ORG_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrgInn).HasColumnName("ORG_INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OrgKpp).HasColumnName("ORG_KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // ACCOUNT_ID is held as unbounded varchar, so EF compares and stores it as text.
            Property(x => x.AccountId).HasColumnName("ACCOUNT_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CertificateSn).HasColumnName("CERTIFICATE_SN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.KeOrgId).HasColumnName("KE_ORG_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KLADR_ABBREVS
    public class B2NKladrAbbrevsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKladrAbbrevs>
    {
        public B2NKladrAbbrevsConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the abbreviation lookup that KLADR object rows reference through ABBREV_ID.
        /// </summary>
        public B2NKladrAbbrevsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KLADR_ABBREVS");
            HasKey(x => x.Id);
            // smallint key, supplied by the application. Objects hold the same smallint type in
            // ABBREV_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("smallint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_KLADR_OBJECTS
    public class B2NKladrObjectsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NKladrObjects>
    {
        public B2NKladrObjectsConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a tree of objects: each row may name an abbreviation and a parent row in the same
        /// table.
        /// </summary>
        public B2NKladrObjectsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_KLADR_OBJECTS");
            HasKey(x => x.Id);
            // The int key is supplied by the application, and children store it in PARENT_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectName).HasColumnName("OBJECT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable smallint, the same type as B2N_KLADR_ABBREVS.ID.
            Property(x => x.AbbrevId).HasColumnName("ABBREV_ID").IsOptional().HasColumnType("smallint");
            // LEVEL is a tinyint, 0 to 255. The mapping does not check it against the depth
            // implied by PARENT_ID.
            Property(x => x.Level).HasColumnName("LEVEL").IsOptional().HasColumnType("tinyint");
            // Nullable int pointing back into this table. Null marks a root, and nothing here
            // prevents a row from naming itself or forming a cycle.
            Property(x => x.ParentId).HasColumnName("PARENT_ID").IsOptional().HasColumnType("int");
            Property(x => x.PostIndex).HasColumnName("POST_INDEX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.GniNum).HasColumnName("GNI_NUM").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okato).HasColumnName("OKATO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Optional link with cascade off: deleting an abbreviation sets AbbrevId to null on
            // tracked objects.
            HasOptional(a => a.B2NKladrAbbrevs).WithMany(b => b.B2NKladrObjects).HasForeignKey(c => c.AbbrevId).WillCascadeOnDelete(false);
            // Self-referencing relationship whose two navigations sit on the same type,
            // distinguished by the 1 and 2 suffixes. Deleting a parent sets ParentId to null on
            // tracked children, making them roots; untracked children are not changed by EF.
            HasOptional(a => a.B2NKladrObjects1).WithMany(b => b.B2NKladrObjects2).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_LEGAL_PERSON
    public class B2NLegalPersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NLegalPerson>
    {
        public B2NLegalPersonConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps legal persons with links to a subject, two addresses and an INN registration
        /// certificate, all optional.
        /// </summary>
        public B2NLegalPersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_LEGAL_PERSON");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.RegAddressId).HasColumnName("REG_ADDRESS_ID").IsOptional().HasColumnType("uniqueidentifier");
            // IS_SAME_ADDRESS is a nullable bit, and the mapping does not tie it to whether the
            // two address IDs are equal.
            Property(x => x.IsSameAddress).HasColumnName("IS_SAME_ADDRESS").IsOptional().HasColumnType("bit");
            // REG_ADDRESS_ID and POST_ADDRESS_ID both point at the address table; either may be
            // null independently.
            Property(x => x.PostAddressId).HasColumnName("POST_ADDRESS_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Ogrn).HasColumnName("OGRN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.PfrNumber).HasColumnName("PFR_NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okpo).HasColumnName("OKPO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IndustryName).HasColumnName("INDUSTRY_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Phone).HasColumnName("PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Fax).HasColumnName("FAX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Email).HasColumnName("EMAIL").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // LP_CATEGORY is the only required non-key column here, so the row cannot be saved
            // with a null category.
            Property(x => x.LpCategory).HasColumnName("LP_CATEGORY").IsRequired().HasColumnType("int");
            Property(x => x.Ocogu).HasColumnName("OCOGU").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Okato).HasColumnName("OKATO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FssRegNumber).HasColumnName("FSS_REG_NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FssAddCode).HasColumnName("FSS_ADD_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Oktmo).HasColumnName("OKTMO").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable uniqueidentifier, the same type as B2N_CERTIFICATE.ID, which the
            // relationship below targets.
            Property(x => x.InnRegCertificateId).HasColumnName("INN_REG_CERTIFICATE_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.OkvedCode).HasColumnName("OKVED_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkvedName).HasColumnName("OKVED_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkfsCode).HasColumnName("OKFS_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkfsName).HasColumnName("OKFS_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkopfCode).HasColumnName("OKOPF_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.OkopfName).HasColumnName("OKOPF_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BookRegNum).HasColumnName("BOOK_REG_NUM").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.BookOrderNum).HasColumnName("BOOK_ORDER_NUM").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Ignore(x => x.B2NBudgetOrg);
            // Two relationships to the address type need separate navigation pairs, hence the
            // _PostAddressId and _RegAddressId suffixes. Each is bound to its own foreign key so
            // EF keeps them apart.
            HasOptional(a => a.B2NAddress_PostAddressId).WithMany(b => b.B2NLegalPerson_PostAddressId).HasForeignKey(c => c.PostAddressId).WillCascadeOnDelete(false);
            // Cascade off: deleting an address nulls RegAddressId on tracked legal persons that
            // use it.
            HasOptional(a => a.B2NAddress_RegAddressId).WithMany(b => b.B2NLegalPerson_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
            // Optional certificate link; deleting the certificate sets InnRegCertificateId to null
            // on tracked rows.
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.InnRegCertificateId).WillCascadeOnDelete(false);
            // Optional subject link with cascade off, unlike the required subject links in the
            // private person and state agency mappings.
            HasOptional(a => a.B2NSubject).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_LICENSES
    public class B2NLicensesConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NLicenses>
    {
        public B2NLicensesConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps licence records that reference no other table.
        /// </summary>
        public B2NLicensesConfiguration(string schema)
        {
            ToTable(schema + ".B2N_LICENSES");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // MAIN_TYPE, SUB_TYPE, TERM_YEAR and TERM_MONTH are NOT NULL ints, and the mapping
            // does not limit TERM_MONTH to any range.
            Property(x => x.MainType).HasColumnName("MAIN_TYPE").IsRequired().HasColumnType("int");
            Property(x => x.SubType).HasColumnName("SUB_TYPE").IsRequired().HasColumnType("int");
            Property(x => x.TermYear).HasColumnName("TERM_YEAR").IsRequired().HasColumnType("int");
            Property(x => x.TermMonth).HasColumnName("TERM_MONTH").IsRequired().HasColumnType("int");
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Sid).HasColumnName("SID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The three counts are required ints with no lower bound in the mapping, so negative
            // values are accepted.
            Property(x => x.UsersCount).HasColumnName("USERS_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.BranchesCount).HasColumnName("BRANCHES_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.ItemsCount).HasColumnName("ITEMS_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.Anchor).HasColumnName("ANCHOR").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.KeyNum).HasColumnName("KEY_NUM").IsRequired().HasColumnType("int");
            // SIGNATURE is stored as unbounded ANSI text, so it must fit the column's code page to
            // survive intact.
            Property(x => x.Signature).HasColumnName("SIGNATURE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // DONT_REMIND_LATER is a required int, not a bit, so any int value is stored.
            Property(x => x.DontRemindLater).HasColumnName("DONT_REMIND_LATER").IsRequired().HasColumnType("int");
            Property(x => x.UniqueHash).HasColumnName("UNIQUE_HASH").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // BIND_TYPE is a NOT NULL int code.
            Property(x => x.BindType).HasColumnName("BIND_TYPE").IsRequired().HasColumnType("int");
        }
    }

    // B2N_NSI_CBC
    public class B2NNsiCbcConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCbc>
    {
        public B2NNsiCbcConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a code lookup that history rows reference through ID_CBC.
        /// </summary>
        public B2NNsiCbcConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CBC");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application and is the value history rows must
            // store.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // ID_B2W is a nullable int with no relationship configured, so EF does not check it.
            Property(x => x.IdB2W).HasColumnName("ID_B2W").IsOptional().HasColumnType("int");
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The optional validity dates are datetime: rounded to about 3 ms, and unable to hold
            // DateTime.MinValue.
            Property(x => x.BeginDate).HasColumnName("BEGIN_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.EndDate).HasColumnName("END_DATE").IsOptional().HasColumnType("datetime");
        }
    }

    // B2N_NSI_CBC_HISTORY
    public class B2NNsiCbcHistoryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCbcHistory>
    {
        public B2NNsiCbcHistoryConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps history rows for a CBC code, each optionally linked to its code.
        /// </summary>
        public B2NNsiCbcHistoryConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CBC_HISTORY");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable uniqueidentifier, the same type as B2N_NSI_CBC.ID.
            Property(x => x.IdCbc).HasColumnName("ID_CBC").IsOptional().HasColumnType("uniqueidentifier");
            // The three nullable int ID columns have no relationships configured, so EF checks
            // them against nothing.
            Property(x => x.Bqb2WId).HasColumnName("BQB2W_ID").IsOptional().HasColumnType("int");
            Property(x => x.Bqcrb2WId).HasColumnName("BQCRB2W_ID").IsOptional().HasColumnType("int");
            Property(x => x.Bqdsb2WId).HasColumnName("BQDSB2W_ID").IsOptional().HasColumnType("int");
            // BUDGET_CODE is a smallint, −32,768 through 32,767.
            Property(x => x.BudgetCode).HasColumnName("BUDGET_CODE").IsOptional().HasColumnType("smallint");
            // Cascade off: deleting a CBC row sets IdCbc to null on tracked history rows, keeping
            // them.
            HasOptional(a => a.B2NNsiCbc).WithMany(b => b.B2NNsiCbcHistory).HasForeignKey(c => c.IdCbc).WillCascadeOnDelete(false);
        }
    }

    // B2N_NSI_COUNTRY
    public class B2NNsiCountryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiCountry>
    {
        public B2NNsiCountryConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the country lookup. Private persons, PFR persons, warrant subjects and FATCA
        /// country-currency rows reference its int key.
        /// </summary>
        public B2NNsiCountryConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_COUNTRY");
            HasKey(x => x.Id);
            // The int key is supplied by the application, and referencing tables store it in
            // nullable int columns.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.NumberCode).HasColumnName("NUMBER_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Alpha2).HasColumnName("ALPHA2").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Alpha3).HasColumnName("ALPHA3").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // VISIBLE is a smallint rather than a bit, so any value in smallint's range is stored.
            Property(x => x.Visible).HasColumnName("VISIBLE").IsOptional().HasColumnType("smallint");
            Property(x => x.Comment).HasColumnName("COMMENT").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // ORDER_NUM is NOT NULL, so every country needs a position; no uniqueness is
            // configured.
            Property(x => x.OrderNum).HasColumnName("ORDER_NUM").IsRequired().HasColumnType("int");
            Property(x => x.EngName).HasColumnName("ENG_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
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

        /// <summary>
        /// Maps the currency lookup referenced by FATCA country-currency rows.
        /// </summary>
        public B2NNsiCurrencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_CURRENCY");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.NumberCode).HasColumnName("NUMBER_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.IsoCode).HasColumnName("ISO_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CurrName).HasColumnName("CURR_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.EngCurrName).HasColumnName("ENG_CURR_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_FATCA_COUNTRY_CURRENCY
    public class B2NNsiFatcaCountryCurrencyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiFatcaCountryCurrency>
    {
        public B2NNsiFatcaCountryCurrencyConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps rows pairing an optional country with an optional currency, plus a required flag.
        /// </summary>
        public B2NNsiFatcaCountryCurrencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_FATCA_COUNTRY_CURRENCY");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application. Only this key is unique, so the same
            // country and currency pair may appear in several rows.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable int, the same type as B2N_NSI_CURRENCY.ID.
            Property(x => x.CurrencyId).HasColumnName("CURRENCY_ID").IsOptional().HasColumnType("int");
            // Nullable int, the same type as B2N_NSI_COUNTRY.ID.
            Property(x => x.CountryId).HasColumnName("COUNTRY_ID").IsOptional().HasColumnType("int");
            // CRS_INFO_EXCHANGE is a NOT NULL bit, so the row cannot be saved with it null.
            Property(x => x.CrsInfoExchange).HasColumnName("CRS_INFO_EXCHANGE").IsRequired().HasColumnType("bit");
            // Cascade off: deleting a country sets CountryId to null on tracked rows and keeps the
            // currency link.
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CountryId).WillCascadeOnDelete(false);
            // Deleting a currency likewise nulls only CurrencyId on tracked rows.
            HasOptional(a => a.B2NNsiCurrency).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CurrencyId).WillCascadeOnDelete(false);
        }
    }

    // B2N_NSI_FATCA_FFI
    public class B2NNsiFatcaFfiConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiFatcaFfi>
    {
        public B2NNsiFatcaFfiConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a lookup keyed directly by its GIIN text rather than by a surrogate number.
        /// </summary>
        public B2NNsiFatcaFfiConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_FATCA_FFI");
            // Single string key. EF's change tracker compares it ordinally, while SQL Server
            // compares with the column collation, so "abc" and "ABC" are distinct in EF but may
            // collide in the database under a case-insensitive collation.
            HasKey(x => x.Giin);
            // The key is required, so null fails validation. It is also unbounded varchar with
            // None, so the application supplies the full text.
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

        /// <summary>
        /// Maps a code/name lookup with an application-assigned int key and no relationships.
        /// </summary>
        public B2NNsiOkatoConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKATO");
            HasKey(x => x.Id);
            // Because of None, EF6 does not treat this single int key as an identity column.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKEI
    public class B2NNsiOkeiConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkei>
    {
        public B2NNsiOkeiConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a code/name lookup with an optional category and no relationships.
        /// </summary>
        public B2NNsiOkeiConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKEI");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // CATEGORY is a nullable int, and nothing here links it to another table.
            Property(x => x.Category).HasColumnName("CATEGORY").IsOptional().HasColumnType("int");
        }
    }

    // B2N_NSI_OKFS
    public class B2NNsiOkfsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkfs>
    {
        public B2NNsiOkfsConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a code/name lookup with no relationships.
        /// </summary>
        public B2NNsiOkfsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKFS");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Pos).HasColumnName("POS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CompileAlg).HasColumnName("COMPILE_ALG").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_OKOPF
    public class B2NNsiOkopfConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkopf>
    {
        public B2NNsiOkopfConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a code/name lookup whose key is wider than most in these mappings.
        /// </summary>
        public B2NNsiOkopfConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKOPF");
            HasKey(x => x.Id);
            // bigint key with None, so the application assigns 64-bit IDs.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Pos).HasColumnName("POS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SoleName).HasColumnName("SOLE_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.CompileAlg).HasColumnName("COMPILE_ALG").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // GNIVC_ID is a nullable bigint with no relationship configured.
            Property(x => x.GnivcId).HasColumnName("GNIVC_ID").IsOptional().HasColumnType("bigint");
        }
    }

    // B2N_NSI_OKP
    public class B2NNsiOkpConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiOkp>
    {
        public B2NNsiOkpConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a tree of codes that are their own keys, with the parent named by code text.
        /// </summary>
        public B2NNsiOkpConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKP");
            // String key; the change-tracker versus collation comparison noted for the GIIN key
            // applies here too.
            HasKey(x => x.Code);
            Property(x => x.Code).HasColumnName("CODE").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Column names in this table are mixed case, passed exactly as written. ParentCode has
            // no relationship configured, so EF does not check that it matches an existing CODE.
            Property(x => x.ParentCode).HasColumnName("ParentCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // ContolNumber is passed verbatim as both property and column name; it is a nullable
            // tinyint, 0 to 255.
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

        /// <summary>
        /// Maps a second code tree keyed by code text, like the OKP table but without the
        /// control-number column.
        /// </summary>
        public B2NNsiOkpd2Configuration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKPD2");
            // The key is the code string itself and is supplied by the application; renaming a
            // code means deleting the row and inserting a new one.
            HasKey(x => x.Code);
            Property(x => x.Code).HasColumnName("CODE").IsRequired().HasColumnType("varchar").IsUnicode(false).IsMaxLength().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ParentCode).HasColumnName("ParentCode").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // IsDown is a nullable tinyint, not a bit.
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

        /// <summary>
        /// Maps a lookup that keeps division and subdivision codes as plain strings beside its int
        /// key.
        /// </summary>
        public B2NNsiOkvedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_OKVED");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DivCode).HasColumnName("DIV_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.SubdivCode).HasColumnName("SUBDIV_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Description).HasColumnName("DESCRIPTION").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_NSI_REGION
    public class B2NNsiRegionConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiRegion>
    {
        public B2NNsiRegionConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a region lookup with a required display order.
        /// </summary>
        public B2NNsiRegionConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_REGION");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Abbrev).HasColumnName("ABBREV").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // ORDER_NUM is NOT NULL with no uniqueness, so ties are allowed.
            Property(x => x.OrderNum).HasColumnName("ORDER_NUM").IsRequired().HasColumnType("int");
        }
    }

    // B2N_NSI_TNVED
    public class B2NNsiTnvedConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NNsiTnved>
    {
        public B2NNsiTnvedConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a tree of rows linked through an int ParentId.
        /// </summary>
        public B2NNsiTnvedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_NSI_TNVED");
            HasKey(x => x.Id);
            // The int key is supplied by the application, and children store it in ParentId.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // RowType is a NOT NULL smallint, −32,768 through 32,767.
            Property(x => x.RowType).HasColumnName("RowType").IsRequired().HasColumnType("smallint");
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable int pointing back into this table. Null marks a root, and nothing here
            // prevents cycles.
            Property(x => x.ParentId).HasColumnName("ParentId").IsOptional().HasColumnType("int");
            // Self-reference with cascade off: deleting a row sets ParentId to null on tracked
            // children, making them roots, while untracked children are not changed by EF.
            HasOptional(a => a.B2NNsiTnved1).WithMany(b => b.B2NNsiTnved2).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PERM_BLOCK
    public class B2NPermBlockConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermBlock>
    {
        public B2NPermBlockConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps permission block rows that may belong to a role.
        /// </summary>
        public B2NPermBlockConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_BLOCK");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable uniqueidentifier, the same type as B2N_ROLE.ID.
            Property(x => x.RoleId).HasColumnName("ROLE_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.BlockType).HasColumnName("BLOCK_TYPE").IsOptional().HasColumnType("int");
            Property(x => x.AreaType).HasColumnName("AREA_TYPE").IsOptional().HasColumnType("int");
            Property(x => x.OrderNum).HasColumnName("ORDER_NUM").IsOptional().HasColumnType("int");
            // M1 to V5 are five pairs of nullable ints with no relationships or range checks in
            // this mapping.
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
            // Cascade off: deleting a role sets RoleId to null on tracked permission blocks,
            // keeping them.
            HasOptional(a => a.B2NRole).WithMany(b => b.B2NPermBlock).HasForeignKey(c => c.RoleId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PERM_CONNECT
    public class B2NPermConnectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermConnect>
    {
        public B2NPermConnectConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps connection grants by user and domain name, with no relationships.
        /// </summary>
        public B2NPermConnectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_CONNECT");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application. No uniqueness is configured on user and
            // domain, so one pair can have several rows.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // HasMaxLength(512) makes EF validation reject a 513-character user name before any
            // SQL is sent; the same limit applies to DOMAIN_NAME.
            Property(x => x.UserName).HasColumnName("USER_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(512);
            Property(x => x.DomainName).HasColumnName("DOMAIN_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(512);
            // GRANT_CONNECT is a NOT NULL bit, so every row states true or false.
            Property(x => x.GrantConnect).HasColumnName("GRANT_CONNECT").IsRequired().HasColumnType("bit");
        }
    }

    // B2N_PERM_DOC_TYPE
    public class B2NPermDocTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPermDocType>
    {
        public B2NPermDocTypeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a join between a multi-block and a document type, using a surrogate key rather than
        /// a composite one.
        /// </summary>
        public B2NPermDocTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_DOC_TYPE");
            HasKey(x => x.Id);
            // Only this Guid is a key, so the same multi-block and document type pair can be
            // stored more than once.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Both foreign keys are NOT NULL uniqueidentifiers, matching the required
            // relationships below.
            Property(x => x.PermMultiBlockId).HasColumnName("PERM_MULTI_BLOCK_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DocTypeId).HasColumnName("DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            // Required link with cascade off: a document type still referenced here cannot be
            // deleted.
            HasRequired(a => a.B2NDocType).WithMany(b => b.B2NPermDocType).HasForeignKey(c => c.DocTypeId).WillCascadeOnDelete(false);
            // Works the same way for the multi-block side: its join rows must be removed before it
            // is deleted.
            HasRequired(a => a.B2NPermMultiBlock).WithMany(b => b.B2NPermDocType).HasForeignKey(c => c.PermMultiBlockId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_PERSONS
    public class B2NPfrPersonsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrPersons>
    {
        public B2NPfrPersonsConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps PFR person rows owned by a required tax payer, with optional links to a
        /// certificate, two countries and two PFR addresses.
        /// </summary>
        public B2NPfrPersonsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_PERSONS");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application. Subdocument rows may store it in
            // PFR_PERSON_ID, although no relationship is configured there.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL uniqueidentifier matching the required tax payer relationship below.
            Property(x => x.EmployerTpId).HasColumnName("EMPLOYER_TP_ID").IsRequired().HasColumnType("uniqueidentifier");
            // Name columns are capped at 100 characters by HasMaxLength, so a 101-character
            // surname fails EF validation.
            Property(x => x.Surname).HasColumnName("SURNAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Patronymic).HasColumnName("PATRONYMIC").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.TabNumber).HasColumnName("TAB_NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            // SNILS and INN are capped at 12 characters; a 13-character value fails validation.
            Property(x => x.Snils).HasColumnName("SNILS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            // IS_DISMISSED is a required bit and DISMISS_DATE is optional. The mapping does not
            // tie one to the other.
            Property(x => x.IsDismissed).HasColumnName("IS_DISMISSED").IsRequired().HasColumnType("bit");
            Property(x => x.DismissDate).HasColumnName("DISMISS_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.BirthDate).HasColumnName("BIRTH_DATE").IsOptional().HasColumnType("datetime");
            // BIRTH_PLACE_TYPE is a NOT NULL tinyint, 0 to 255.
            Property(x => x.BirthPlaceType).HasColumnName("BIRTH_PLACE_TYPE").IsRequired().HasColumnType("tinyint");
            Property(x => x.BirthCountry).HasColumnName("BIRTH_COUNTRY").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.BirthRegion).HasColumnName("BIRTH_REGION").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(200);
            Property(x => x.BirthDistrict).HasColumnName("BIRTH_DISTRICT").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.BirthCity).HasColumnName("BIRTH_CITY").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.Gender).HasColumnName("GENDER").IsOptional().HasColumnType("tinyint");
            Property(x => x.CitizenshipId).HasColumnName("CITIZENSHIP_ID").IsOptional().HasColumnType("int");
            Property(x => x.RegAddressId).HasColumnName("REG_ADDRESS_ID").IsOptional().HasColumnType("uniqueidentifier");
            // IS_ACTUAL_ADDRESS is a required tinyint, not a bit, and is not tied to whether
            // ACTUAL_ADDRESS_ID is set.
            Property(x => x.IsActualAddress).HasColumnName("IS_ACTUAL_ADDRESS").IsRequired().HasColumnType("tinyint");
            Property(x => x.ActualAddressId).HasColumnName("ACTUAL_ADDRESS_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.HomePhone).HasColumnName("HOME_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.WorkPhone).HasColumnName("WORK_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.ResidentStatus).HasColumnName("RESIDENT_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.ForeignCountryId).HasColumnName("FOREIGN_COUNTRY_ID").IsOptional().HasColumnType("int");
            // FOREIGN_ADDRESS is capped at 300 characters, and INN_FOREIGN at 50.
            Property(x => x.ForeignAddress).HasColumnName("FOREIGN_ADDRESS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(300);
            Property(x => x.InnForeign).HasColumnName("INN_FOREIGN").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.PassportId).HasColumnName("PASSPORT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.USurname).HasColumnName("U_SURNAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.UName).HasColumnName("U_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.UPatronymic).HasColumnName("U_PATRONYMIC").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.CustomId).HasColumnName("CUSTOM_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            // Optional certificate link through PassportId; deleting the certificate nulls it on
            // tracked persons.
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.PassportId).WillCascadeOnDelete(false);
            // Two relationships to the country type are kept apart by the _CitizenshipId and
            // _ForeignCountryId suffixes. Each nullable int matches B2N_NSI_COUNTRY.ID.
            HasOptional(a => a.B2NNsiCountry_CitizenshipId).WithMany(b => b.B2NPfrPersons_CitizenshipId).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry_ForeignCountryId).WithMany(b => b.B2NPfrPersons_ForeignCountryId).HasForeignKey(c => c.ForeignCountryId).WillCascadeOnDelete(false);
            // Two links to the PFR address type, separated the same way. Deleting an address nulls
            // only the column that pointed at it.
            HasOptional(a => a.B2NPfrAddress_ActualAddressId).WithMany(b => b.B2NPfrPersons_ActualAddressId).HasForeignKey(c => c.ActualAddressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NPfrAddress_RegAddressId).WithMany(b => b.B2NPfrPersons_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
            // Required employer link with cascade off: a tax payer with PFR persons cannot be
            // deleted until those persons are removed or moved.
            HasRequired(a => a.B2NTaxPayer).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.EmployerTpId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_SUBDOC
    public class B2NPfrSubdocConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrSubdoc>
    {
        public B2NPfrSubdocConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps subdocument rows that belong to a required volume and may name a PFR person.
        /// </summary>
        public B2NPfrSubdocConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_SUBDOC");
            HasKey(x => x.Id);
            // bigint key with None, so the application assigns 64-bit IDs.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("bigint").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL int, the same type as B2N_PFR_VOLUME.ID, which the relationship below
            // targets.
            Property(x => x.VolumeId).HasColumnName("VOLUME_ID").IsRequired().HasColumnType("int");
            // Nullable uniqueidentifier, the same type as B2N_PFR_PERSONS.ID. No relationship is
            // configured, so EF checks it against nothing.
            Property(x => x.PfrPersonId).HasColumnName("PFR_PERSON_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.SubdocType).HasColumnName("SUBDOC_TYPE").IsRequired().HasColumnType("smallint");
            // Name columns here are capped at 55 characters, shorter than the 100 used for PFR
            // persons, so copying a longer name from a person fails validation.
            Property(x => x.Surname).HasColumnName("SURNAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            Property(x => x.Patronymic).HasColumnName("PATRONYMIC").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(55);
            // REPYEAR is a smallint and REPMONTH a tinyint; neither is range-checked against
            // calendar values.
            Property(x => x.Repyear).HasColumnName("REPYEAR").IsOptional().HasColumnType("smallint");
            Property(x => x.Repmonth).HasColumnName("REPMONTH").IsOptional().HasColumnType("tinyint");
            Property(x => x.Corrtype).HasColumnName("CORRTYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.Num).HasColumnName("NUM").IsOptional().HasColumnType("int");
            // DATA1 to DATA3 are optional strings of up to 150 characters each.
            Property(x => x.Data1).HasColumnName("DATA1").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Data2).HasColumnName("DATA2").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Data3).HasColumnName("DATA3").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(150);
            Property(x => x.Snils).HasColumnName("SNILS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(12);
            Property(x => x.Birthdate).HasColumnName("BIRTHDATE").IsOptional().HasColumnType("datetime");
            Property(x => x.PaspType).HasColumnName("PASP_TYPE").IsOptional().HasColumnType("int");
            // Passport series and number are capped at 15 characters each.
            Property(x => x.PaspSeries).HasColumnName("PASP_SERIES").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.PaspNumber).HasColumnName("PASP_NUMBER").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.CustomId).HasColumnName("CUSTOM_ID").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            // Required volume link with cascade off: a volume cannot be deleted while subdocuments
            // reference it.
            HasRequired(a => a.B2NPfrVolume).WithMany(b => b.B2NPfrSubdoc).HasForeignKey(c => c.VolumeId).WillCascadeOnDelete(false);
        }
    }

    // B2N_PFR_VOLUME
    public class B2NPfrVolumeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPfrVolume>
    {
        public B2NPfrVolumeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps volumes that own subdocuments and carry a required document ID.
        /// </summary>
        public B2NPfrVolumeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_VOLUME");
            HasKey(x => x.Id);
            // The int key is supplied by the application and must exist before subdocuments
            // referencing it are saved.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL uniqueidentifier with no relationship configured, so EF does not check the
            // document.
            Property(x => x.DocId).HasColumnName("DOC_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
        }
    }

    // B2N_PRIVATE_PERSON
    public class B2NPrivatePersonConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NPrivatePerson>
    {
        public B2NPrivatePersonConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps private persons that require a subject and may link to an address, a certificate
        /// and a citizenship country.
        /// </summary>
        public B2NPrivatePersonConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PRIVATE_PERSON");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application. Self-employed rows reference it through
            // PRIVATE_PERSON_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Name parts are capped at 50 characters, so a 51-character first name fails EF
            // validation.
            Property(x => x.FirstName).HasColumnName("FIRST_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.PatrName).HasColumnName("PATR_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            Property(x => x.LastName).HasColumnName("LAST_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(50);
            // NOT NULL uniqueidentifier matching the required subject relationship below.
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            // GENDER is a required tinyint, 0 to 255.
            Property(x => x.Gender).HasColumnName("GENDER").IsRequired().HasColumnType("tinyint");
            Property(x => x.BirthDate).HasColumnName("BIRTH_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.BirthPlace).HasColumnName("BIRTH_PLACE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.CitizenshipId).HasColumnName("CITIZENSHIP_ID").IsOptional().HasColumnType("int");
            Property(x => x.IdentityCardId).HasColumnName("IDENTITY_CARD_ID").IsOptional().HasColumnType("uniqueidentifier");
            // The column name HOME_ADRESS_ID is passed exactly as written and must match the
            // database column.
            Property(x => x.HomeAdressId).HasColumnName("HOME_ADRESS_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.HomePhone).HasColumnName("HOME_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.WorkPhone).HasColumnName("WORK_PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            Property(x => x.ForeignAddress).HasColumnName("FOREIGN_ADDRESS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(300);
            Property(x => x.Email).HasColumnName("EMAIL").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100);
            // SNILS is capped at 20 characters here, not the 12 used in the PFR tables.
            Property(x => x.Snils).HasColumnName("SNILS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            // Optional address link; deleting the address nulls HomeAdressId on tracked persons.
            HasOptional(a => a.B2NAddress).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.HomeAdressId).WillCascadeOnDelete(false);
            // Optional certificate link through IdentityCardId, with the same null-on-delete
            // behaviour for tracked rows.
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.IdentityCardId).WillCascadeOnDelete(false);
            // Nullable int, the same type as B2N_NSI_COUNTRY.ID; deleting the country nulls
            // CitizenshipId on tracked persons.
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            // Required subject link with cascade off: a subject with private persons cannot be
            // deleted until they are removed.
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_REPORT_STREAM_LICENSE
    public class B2NReportStreamLicenseConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamLicense>
    {
        public B2NReportStreamLicenseConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps licence rows that may belong to a report stream and to a licence type.
        /// </summary>
        public B2NReportStreamLicenseConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM_LICENSE");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReportStreamId).HasColumnName("REPORT_STREAM_ID").IsOptional().HasColumnType("uniqueidentifier");
            // LICENSE_NO and LICENSE_ISSUER are capped at 255 characters.
            Property(x => x.LicenseNo).HasColumnName("LICENSE_NO").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            // BEGIN_DATE and END_DATE are both optional, and their order is not checked.
            Property(x => x.BeginDate).HasColumnName("BEGIN_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.EndDate).HasColumnName("END_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.LicenseIssuer).HasColumnName("LICENSE_ISSUER").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            // Nullable int, the same type as B2N_REPORT_STREAM_OFRLICTYPE.ID.
            Property(x => x.ReportStreamOfrlictypeId).HasColumnName("REPORT_STREAM_OFRLICTYPE_ID").IsOptional().HasColumnType("int");
            // Cascade off: deleting the report stream sets ReportStreamId to null on tracked
            // licences.
            HasOptional(a => a.B2NReportStream).WithMany(b => b.B2NReportStreamLicense).HasForeignKey(c => c.ReportStreamId).WillCascadeOnDelete(false);
            // Deleting a licence type likewise nulls ReportStreamOfrlictypeId on tracked licences
            // and keeps them.
            HasOptional(a => a.B2NReportStreamOfrlictype).WithMany(b => b.B2NReportStreamLicense).HasForeignKey(c => c.ReportStreamOfrlictypeId).WillCascadeOnDelete(false);
        }
    }

    // B2N_REPORT_STREAM_OFRLICTYPE
    public class B2NReportStreamOfrlictypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamOfrlictype>
    {
        public B2NReportStreamOfrlictypeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps the licence-type lookup that report stream licences reference.
        /// </summary>
        public B2NReportStreamOfrlictypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM_OFRLICTYPE");
            HasKey(x => x.Id);
            // The int key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // CODE is capped at 15 characters, and the two names at 1,000 each.
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
        }
    }

    // B2N_REPORT_STREAM_TYPE
    public class B2NReportStreamTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NReportStreamType>
    {
        public B2NReportStreamTypeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps report stream types with a required numeric code.
        /// </summary>
        public B2NReportStreamTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM_TYPE");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TypeName).HasColumnName("TYPE_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            // CODE is a NOT NULL int with no uniqueness configured, so two types may share a code.
            Property(x => x.Code).HasColumnName("CODE").IsRequired().HasColumnType("int");
        }
    }

    // B2N_ROLE
    public class B2NRoleConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NRole>
    {
        public B2NRoleConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps roles, which permission blocks reference through ROLE_ID.
        /// </summary>
        public B2NRoleConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ROLE");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.Comment).HasColumnName("COMMENT").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            // ROLE_TYPE is a nullable int, and DISABLED a nullable bit, so a role can have no
            // stated type and no stated disabled flag.
            Property(x => x.RoleType).HasColumnName("ROLE_TYPE").IsOptional().HasColumnType("int");
            Property(x => x.Disabled).HasColumnName("DISABLED").IsOptional().HasColumnType("bit");
        }
    }

    // B2N_SELF_EMPLOYED
    public class B2NSelfEmployedConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NSelfEmployed>
    {
        public B2NSelfEmployedConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps self-employed rows that may belong to a private person, with every code held as
        /// capped text.
        /// </summary>
        public B2NSelfEmployedConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SELF_EMPLOYED");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Each code column has its own cap; for example, OGRNIP allows 15 characters, and a
            // 16-character value fails EF validation.
            Property(x => x.Ogrnip).HasColumnName("OGRNIP").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(15);
            Property(x => x.PfrRegnum).HasColumnName("PFR_REGNUM").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(14);
            Property(x => x.PfrRegnumSelf).HasColumnName("PFR_REGNUM_SELF").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(6);
            Property(x => x.FssRegnum).HasColumnName("FSS_REGNUM").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.FssRegnumSelf).HasColumnName("FSS_REGNUM_SELF").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(5);
            Property(x => x.OkvedCode).HasColumnName("OKVED_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.OkvedName).HasColumnName("OKVED_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(400);
            Property(x => x.Okpo).HasColumnName("OKPO").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(10);
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("uniqueidentifier");
            // OKFS_CODE allows only 2 characters, so "123" fails validation before reaching the
            // database.
            Property(x => x.OkfsCode).HasColumnName("OKFS_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(2);
            Property(x => x.OkfsName).HasColumnName("OKFS_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            Property(x => x.OkopfCode).HasColumnName("OKOPF_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(5);
            Property(x => x.OkopfName).HasColumnName("OKOPF_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(255);
            // BOOK_REG_NUM and BOOK_ORDER_NUM allow 1,000 characters each, while the legal person
            // mapping leaves the same columns unbounded.
            Property(x => x.BookRegNum).HasColumnName("BOOK_REG_NUM").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.BookOrderNum).HasColumnName("BOOK_ORDER_NUM").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(1000);
            Property(x => x.Oktmo).HasColumnName("OKTMO").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(11);
            // Optional link with cascade off: deleting the private person sets PrivatePersonId to
            // null on tracked rows.
            HasOptional(a => a.B2NPrivatePerson).WithMany(b => b.B2NSelfEmployed).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
        }
    }

    // B2N_SETTINGS
    public class B2NSettingsConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NSettings>
    {
        public B2NSettingsConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps a key/value settings table keyed by the setting name.
        /// </summary>
        public B2NSettingsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SETTINGS");
            // String key; EF compares it ordinally in the change tracker, while the database uses
            // the column collation.
            HasKey(x => x.Key);
            // The key is required and capped at 100 characters, so a 101-character key fails
            // validation. The application supplies it.
            Property(x => x.Key).HasColumnName("KEY").IsRequired().HasColumnType("varchar").IsUnicode(false).HasMaxLength(100).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // VALUE and DISPLAY_NAME are optional and capped at 500 characters each.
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

        /// <summary>
        /// Maps stored objects with a capped code, a capped comment and an unbounded value.
        /// </summary>
        public B2NSlobObjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SLOB_OBJECT");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // OBJ_CODE allows 64 characters and OBJ_COMMENT 2,000, while OBJ_VALUE is varchar(max)
            // with no EF length check.
            Property(x => x.ObjCode).HasColumnName("OBJ_CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(64);
            Property(x => x.ObjComment).HasColumnName("OBJ_COMMENT").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(2000);
            Property(x => x.ObjValue).HasColumnName("OBJ_VALUE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_STATE_AGENCY
    public class B2NStateAgencyConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateAgency>
    {
        public B2NStateAgencyConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps state agencies, each tied to a required subject and referenced by offices.
        /// </summary>
        public B2NStateAgencyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_AGENCY");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application; offices store it in STATE_AGENCY_ID.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            // NOT NULL uniqueidentifier matching the required subject relationship below.
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            // TYPE is a NOT NULL int code.
            Property(x => x.Type).HasColumnName("TYPE").IsRequired().HasColumnType("int");
            Property(x => x.Alias).HasColumnName("ALIAS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            // Required subject link with cascade off: a subject with agencies cannot be deleted
            // until they are removed.
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NStateAgency).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_STATE_AGENCY_OFFICE
    public class B2NStateAgencyOfficeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateAgencyOffice>
    {
        public B2NStateAgencyOfficeConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps agency offices, each tied to a required agency and a required subject of its own.
        /// Nothing here makes the office's subject match the agency's subject.
        /// </summary>
        public B2NStateAgencyOfficeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_AGENCY_OFFICE");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL uniqueidentifier, the same type as B2N_STATE_AGENCY.ID.
            Property(x => x.StateAgencyId).HasColumnName("STATE_AGENCY_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Code).HasColumnName("CODE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(20);
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Address).HasColumnName("ADDRESS").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            Property(x => x.Phone).HasColumnName("PHONE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            Property(x => x.Email).HasColumnName("EMAIL").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(250);
            // END_DATE is optional; null is stored as NULL.
            Property(x => x.EndDate).HasColumnName("END_DATE").IsOptional().HasColumnType("datetime");
            Property(x => x.ShowOrder).HasColumnName("SHOW_ORDER").IsOptional().HasColumnType("int");
            // ISLOCAL is a NOT NULL bit.
            Property(x => x.Islocal).HasColumnName("ISLOCAL").IsRequired().HasColumnType("bit");
            // Required agency link with cascade off: an agency with offices cannot be deleted
            // until its offices are.
            HasRequired(a => a.B2NStateAgency).WithMany(b => b.B2NStateAgencyOffice).HasForeignKey(c => c.StateAgencyId).WillCascadeOnDelete(false);
            // A subject is thus reachable from both agencies and offices. Deleting it fails while
            // either still references it.
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NStateAgencyOffice).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

    // B2N_STATE_DC
    public class B2NStateDcConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NStateDc>
    {
        public B2NStateDcConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps state rows keyed by Guid, each with a required bigint SUBDOC_ID and no
        /// relationships.
        /// </summary>
        public B2NStateDcConfiguration(string schema)
        {
            ToTable(schema + ".B2N_STATE_DC");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // NOT NULL bigint with no relationship configured, so EF does not check it against any
            // subdocument.
            Property(x => x.SubdocId).HasColumnName("SUBDOC_ID").IsRequired().HasColumnType("bigint");
            // DC_COOKIE is capped at 40 characters, so a 41-character value fails EF validation.
            Property(x => x.DcCookie).HasColumnName("DC_COOKIE").IsOptional().HasColumnType("varchar").IsUnicode(false).HasMaxLength(40);
            // DC_TYPE, DC_STATE and LEGACY_FLAG are NOT NULL int codes with no range checks in
            // this mapping.
            Property(x => x.DcType).HasColumnName("DC_TYPE").IsRequired().HasColumnType("int");
            Property(x => x.DcState).HasColumnName("DC_STATE").IsRequired().HasColumnType("int");
            Property(x => x.LegacyFlag).HasColumnName("LEGACY_FLAG").IsRequired().HasColumnType("int");
        }
    }

    // B2N_V_NAV_PERIOD
    public class B2NVNavPeriodConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVNavPeriod>
    {
        public B2NVNavPeriodConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps navigation-period rows keyed by PERIOD_ID, with no relationships configured.
        /// </summary>
        public B2NVNavPeriodConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_NAV_PERIOD");
            // The key is PeriodId rather than an Id property, so Find takes the period's Guid.
            HasKey(x => x.PeriodId);
            // LEVEL_ID, REPORT_STREAM_ID and TAX_PAYER_ID are required uniqueidentifiers with no
            // relationships, so EF does not check them.
            Property(x => x.PeriodId).HasColumnName("PERIOD_ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LevelId).HasColumnName("LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.LevelType).HasColumnName("LEVEL_TYPE").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LevelName).HasColumnName("LEVEL_NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LevelAlias).HasColumnName("LEVEL_ALIAS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // PERIOD_INDEX is a nullable smallint.
            Property(x => x.PeriodIndex).HasColumnName("PERIOD_INDEX").IsOptional().HasColumnType("smallint");
            Property(x => x.PeriodAlias).HasColumnName("PERIOD_ALIAS").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable uniqueidentifier with no relationship configured; EF does not check it
            // against any row.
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

        /// <summary>
        /// Maps licence rows with required type, period and count fields and no relationships.
        /// </summary>
        public B2NVlicConfiguration(string schema)
        {
            ToTable(schema + ".B2N_VLIC");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Contex).HasColumnName("CONTEX").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // LTYPE is a required smallint and LSUBTYPE a required int, so the two codes have
            // different ranges.
            Property(x => x.Ltype).HasColumnName("LTYPE").IsRequired().HasColumnType("smallint");
            Property(x => x.Lsubtype).HasColumnName("LSUBTYPE").IsRequired().HasColumnType("int");
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.TaxPayerType).HasColumnName("TAX_PAYER_TYPE").IsOptional().HasColumnType("int");
            // LYEAR and LMONTH are required ints, not checked against calendar ranges.
            Property(x => x.Lyear).HasColumnName("LYEAR").IsRequired().HasColumnType("int");
            Property(x => x.Lmonth).HasColumnName("LMONTH").IsRequired().HasColumnType("int");
            Property(x => x.Lkey).HasColumnName("LKEY").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // The four counts are required ints with no lower bound in this mapping.
            Property(x => x.WorkerCount).HasColumnName("WORKER_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.UserCount).HasColumnName("USER_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.KppCount).HasColumnName("KPP_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.StreamCount).HasColumnName("STREAM_COUNT").IsRequired().HasColumnType("int");
            Property(x => x.Lsid).HasColumnName("LSID").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
        }
    }

    // B2N_WRNT_SUBJECT
    public class B2NWrntSubjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NWrntSubject>
    {
        public B2NWrntSubjectConfiguration() : this("dbo")
        {
        }

        /// <summary>
        /// Maps warrant subjects that may link to an address, a passport certificate and a
        /// citizenship country.
        /// </summary>
        public B2NWrntSubjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WRNT_SUBJECT");
            HasKey(x => x.Id);
            // The Guid key is supplied by the application.
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Column names in this table mix upper case (INN, SURNAME) with mixed case
            // (PersonType, FullName). Each is passed exactly as written and must match the
            // database column.
            Property(x => x.PersonType).HasColumnName("PersonType").IsOptional().HasColumnType("int");
            Property(x => x.FullName).HasColumnName("FullName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Inn).HasColumnName("INN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Kpp).HasColumnName("KPP").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Ogrn).HasColumnName("OGRN").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable uniqueidentifier used by the address relationship below; null leaves the
            // subject without an address.
            Property(x => x.AddressId).HasColumnName("AddressId").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.LeaderSurname).HasColumnName("LeaderSurname").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderName).HasColumnName("LeaderName").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderPatronymic).HasColumnName("LeaderPatronymic").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderInn).HasColumnName("LeaderInn").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.LeaderPost).HasColumnName("LeaderPost").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Surname).HasColumnName("SURNAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Name).HasColumnName("NAME").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            Property(x => x.Patronymic).HasColumnName("PATRONYMIC").IsOptional().HasColumnType("varchar").IsUnicode(false).IsMaxLength();
            // Nullable int, the same type as B2N_NSI_COUNTRY.ID.
            Property(x => x.CitizenshipId).HasColumnName("CitizenshipId").IsOptional().HasColumnType("int");
            Property(x => x.BirthDate).HasColumnName("BirthDate").IsOptional().HasColumnType("datetime");
            Property(x => x.PassportId).HasColumnName("PassportId").IsOptional().HasColumnType("uniqueidentifier");
            // Optional address link with cascade off: deleting the address nulls AddressId on
            // tracked subjects.
            HasOptional(a => a.B2NAddress).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.AddressId).WillCascadeOnDelete(false);
            // Optional certificate link through PassportId; deleting the certificate nulls it on
            // tracked subjects.
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.PassportId).WillCascadeOnDelete(false);
            // Country link with the same behaviour: deleting the country sets CitizenshipId to
            // null on tracked rows.
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NWrntSubject).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
        }
    }

}
