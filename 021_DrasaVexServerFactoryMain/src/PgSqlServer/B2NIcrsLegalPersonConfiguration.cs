/*
 * Maps B2NIcrsLegalPerson onto table b2n_icrs_legal_person for Entity Framework 6. The constructor
 * declares an application-assigned int4 key and then lists every other column as nullable, each
 * with a fixed varchar length, numeric precision, or date or int2 type. No relationship is
 * configured here. The entity's B2NIcrsCitizenship collection is linked from the citizenship
 * configuration, which makes this row the optional parent.
 */
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration.Conventions;

    public class B2NIcrsLegalPersonConfiguration : EntityTypeConfiguration<B2NIcrsLegalPerson>
    {
        /// <summary>
        /// Without an argument the schema comes from B2PgDbContext.PgSchema, so this table lands in
        /// the same schema as the citizenship table mapped the same way.
        /// </summary>
        public B2NIcrsLegalPersonConfiguration() : this(B2PgDbContext.PgSchema) { }
        public B2NIcrsLegalPersonConfiguration(string schema)
        {
            ToTable("b2n_icrs_legal_person", schema);

            HasKey(x => x.Id);
            // No database generation is declared, so EF inserts the Id it is given and callers
            // must supply a unique value.
            Property(x => x.Id).HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None).HasColumnName(@"id");
            Property(x => x.AccountType).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"account_type");
            Property(x => x.AccountNoType).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"account_no_type");
            Property(x => x.AccountNo).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"account_no");
            Property(x => x.AcctcontractType).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"acctcontract_type");
            // Mapped as PostgreSQL date, so only the calendar day is stored and any time of day on
            // the value is not kept.
            Property(x => x.OpenDate).HasColumnType("date").IsOptional().HasColumnName(@"open_date");
            Property(x => x.Category).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"category");
            Property(x => x.AccountState).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"account_state");
            // int2 columns hold 16-bit integers, so a stored value must fall between -32768 and
            // 32767.
            Property(x => x.EnforceAccountClosed).HasColumnType("int2").IsOptional().HasColumnName(@"enforce_account_closed");
            Property(x => x.AccountJoint).HasColumnType("int2").IsOptional().HasColumnName(@"account_joint");
            // numeric(20,2) keeps two decimal places and 20 digits in all, which leaves 18 digits
            // before the point, so the largest value is 999999999999999999.99.
            Property(x => x.AmountRest).HasColumnType("numeric").IsOptional().HasPrecision(20,2).HasColumnName(@"amount_rest");
            // AmountRest has its own currency column but no payment date. Each of the four amounts
            // below has both a currency and a payment date, and none of them is required.
            Property(x => x.AmountRestCurr).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"amount_rest_curr");
            Property(x => x.AmountDiv).HasColumnType("numeric").IsOptional().HasPrecision(20,2).HasColumnName(@"amount_div");
            Property(x => x.AmountDivCurr).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"amount_div_curr");
            Property(x => x.PayDateDiv).HasColumnType("date").IsOptional().HasColumnName(@"pay_date_div");
            Property(x => x.AmountInt).HasColumnType("numeric").IsOptional().HasPrecision(20,2).HasColumnName(@"amount_int");
            Property(x => x.AmountIntCurr).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"amount_int_curr");
            Property(x => x.PayDateInt).HasColumnType("date").IsOptional().HasColumnName(@"pay_date_int");
            Property(x => x.AmountTotal).HasColumnType("numeric").IsOptional().HasPrecision(20,2).HasColumnName(@"amount_total");
            Property(x => x.AmountTotalCurr).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"amount_total_curr");
            Property(x => x.PayDateTotal).HasColumnType("date").IsOptional().HasColumnName(@"pay_date_total");
            Property(x => x.AmountOthers).HasColumnType("numeric").IsOptional().HasPrecision(20,2).HasColumnName(@"amount_others");
            Property(x => x.AmountOthersCurr).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"amount_others_curr");
            Property(x => x.PayDateOthers).HasColumnType("date").IsOptional().HasColumnName(@"pay_date_others");
            Property(x => x.ThirdParty).HasColumnType("int2").IsOptional().HasColumnName(@"third_party");
            Property(x => x.ClientType).HasColumnType("int2").IsOptional().HasColumnName(@"client_type");
            Property(x => x.Pbojul).HasColumnType("int2").IsOptional().HasColumnName(@"pbojul");
            // Inn allows 12 characters and Kpp 9, and EF validation on save rejects longer
            // strings, so a 13-character Inn fails before it reaches the database.
            Property(x => x.Inn).HasColumnType("varchar").IsOptional().HasMaxLength(12).HasColumnName(@"inn");
            Property(x => x.ReasonNoInn).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"reason_no_inn");
            Property(x => x.Kpp).HasColumnType("varchar").IsOptional().HasMaxLength(9).HasColumnName(@"kpp");
            Property(x => x.OrganizationType).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"organization_type");
            Property(x => x.NameOrgType).HasColumnType("varchar").IsOptional().HasMaxLength(10).HasColumnName(@"name_org_type");
            Property(x => x.TranslitType).HasColumnType("int2").IsOptional().HasColumnName(@"translit_type");
            Property(x => x.NameOrgLat).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"name_org_lat");
            Property(x => x.TranslitNameOrgLat).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"translit_name_org_lat");
            Property(x => x.NameOrgCyr).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"name_org_cyr");
            Property(x => x.ConfirmDiffCountryCode).HasColumnType("int2").IsOptional().HasColumnName(@"confirm_diff_country_code");
            Property(x => x.AccountAbsId).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"account_abs_id");
            Property(x => x.LegalPersonAbsId).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"legal_person_abs_id");
            Property(x => x.DocRefId).HasColumnType("varchar").IsOptional().HasMaxLength(60).HasColumnName(@"doc_ref_id");
            // CorrDocRefId has the same 60-character limit as DocRefId, so a value copied from one
            // always fits the other.
            Property(x => x.CorrDocRefId).HasColumnType("varchar").IsOptional().HasMaxLength(60).HasColumnName(@"corr_doc_ref_id");
            Property(x => x.ChangeSign).HasColumnType("int2").IsOptional().HasColumnName(@"change_sign");
            Property(x => x.QueryResult).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"query_result");
            Property(x => x.PlaceIncorporation).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"place_incorporation");
            // The two address columns allow 4000 characters, the widest limit on this table.
            Property(x => x.MainOfficeAddress).HasColumnType("varchar").IsOptional().HasMaxLength(4000).HasColumnName(@"main_office_address");
            Property(x => x.BossAddress).HasColumnType("varchar").IsOptional().HasMaxLength(4000).HasColumnName(@"boss_address");
            Property(x => x.JustForExclusion).HasColumnType("varchar").IsOptional().HasMaxLength(1000).HasColumnName(@"just_for_exclusion");
            Property(x => x.InclusionSign).HasColumnType("int2").IsOptional().HasColumnName(@"inclusion_sign");
            Property(x => x.ClientNo).HasColumnType("varchar").IsOptional().HasMaxLength(100).HasColumnName(@"client_no");
            Property(x => x.ClientCurator).HasColumnType("varchar").IsOptional().HasMaxLength(100).HasColumnName(@"client_curator");
            Property(x => x.ClientCategory).HasColumnType("varchar").IsOptional().HasMaxLength(100).HasColumnName(@"client_category");
            Property(x => x.CloseDate).HasColumnType("date").IsOptional().HasColumnName(@"close_date");
            // The Old columns carry the same 30-character limits as AccountAbsId and AccountNo, so
            // a current value always fits when it is copied across.
            Property(x => x.AccountAbsIdOld).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"account_abs_id_old");
            Property(x => x.AccountNoOld).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"account_no_old");
            // Like OpenDate and CloseDate, this is a date column and stores only the day.
            Property(x => x.MigrationDate).HasColumnType("date").IsOptional().HasColumnName(@"migration_date");
        }
    }
}
