/*
 * Calls two SQL Server stored procedures that create person records, one per method, through the
 * Entity Framework Database of this DbContext. Each method turns every argument into a typed,
 * named input SqlParameter and replaces a null argument with DBNull.Value so that the procedure
 * receives SQL NULL. It then adds one output parameter and runs an EXEC statement that stores the
 * procedure's RETURN value in it. The integer read back from that output parameter is the method's
 * result. The two methods share no state beyond the context's Database, and neither depends on the
 * other being called first.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {    
        /// <summary>
        /// Creates a person through [dbo].[CreatePfrPerson], passing 29 arguments in the
        /// procedure's positional order and returning its RETURN status. Nullable value arguments
        /// left null, and string arguments that are null, reach the procedure as NULL. An empty
        /// string is not null and arrives as an empty varchar. If ExecuteSqlCommand throws, the
        /// exception propagates and no status is returned.
        /// </summary>
        public int CreatePfrPerson(System.Nullable<System.Guid> id, System.Nullable<System.Guid> employerTpId, string surname, string name, string patronymic, string tabNumber, string snils, string inn, System.Nullable<bool> isDismissed, System.Nullable<System.DateTime> dismissDate, System.Nullable<System.DateTime> birthDate, System.Nullable<byte> birthPlaceType, string birthCountry, string birthRegion, string birthDistrict, string birthCity, System.Nullable<byte> gender, System.Nullable<int> citizenshipId, System.Nullable<System.Guid> regAddressId, System.Nullable<byte> isActualAddress, System.Nullable<System.Guid> actualAddressId, string homePhone, string workPhone, System.Nullable<byte> residentStatus, System.Nullable<int> foreignCountryId, string foreignAddress, string innForeign, System.Nullable<System.Guid> passportId, string customId)
        {
            // Nullable value arguments use a conditional: when a value is present the boxed value
            // is sent, and otherwise DBNull.Value is sent. The (object) cast gives both branches a
            // common type. SqlClient treats a parameter whose Value is plain null as not supplied,
            // so the procedure would then use its default or fail instead of receiving NULL.
            var id_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  id != null ? (object)id.Value: System.DBNull.Value
            };
    
            // EMPLOYER_TP_ID follows the same Guid-or-NULL rule as @ID.
            var employerTpId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@EMPLOYER_TP_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  employerTpId != null ? (object)employerTpId.Value: System.DBNull.Value
            };
    
            // String arguments are assigned directly and patched to DBNull below. Size 50 caps
            // what SqlClient sends: a 60-character surname reaches the procedure as its first 50
            // characters, without an error. VarChar is non-Unicode, so characters outside the
            // server's code page can be altered in conversion.
            var surname_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@SURNAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  surname,
                Size = 50
            };
            // Applies the same null-to-DBNull substitution as the conditionals above, done after
            // construction because the string is stored as-is. Only null is replaced, so an empty
            // string passes through unchanged.
            if (surname_parameter.Value == null)
            {
                surname_parameter.Value = System.DBNull.Value;
            }
    
            var name_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  name,
                Size = 50
            };
            if (name_parameter.Value == null)
            {
                name_parameter.Value = System.DBNull.Value;
            }
    
            var patronymic_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@PATRONYMIC",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  patronymic,
                Size = 50
            };
            if (patronymic_parameter.Value == null)
            {
                patronymic_parameter.Value = System.DBNull.Value;
            }
    
            var tabNumber_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@TAB_NUMBER",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  tabNumber,
                Size = 50
            };
            if (tabNumber_parameter.Value == null)
            {
                tabNumber_parameter.Value = System.DBNull.Value;
            }
    
            // SNILS allows 50 characters here, far more than the 14 in CreatePrivatePerson, so the
            // same string can be truncated in one path and not in the other.
            var snils_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@SNILS",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  snils,
                Size = 50
            };
            if (snils_parameter.Value == null)
            {
                snils_parameter.Value = System.DBNull.Value;
            }
    
            // INN is capped at 20 characters, narrower than the other identifiers here; longer
            // input is cut to its first 20 characters before it reaches the procedure.
            var inn_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@INN",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  inn,
                Size = 20
            };
            if (inn_parameter.Value == null)
            {
                inn_parameter.Value = System.DBNull.Value;
            }
    
            // Bit maps the bool to 1 or 0; a null isDismissed is sent as NULL, which is neither.
            var isDismissed_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@IS_DISMISSED",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value =  isDismissed != null ? (object)isDismissed.Value: System.DBNull.Value
            };
    
            // SqlDbType.Date carries only the calendar day, so any time-of-day part of dismissDate
            // is dropped; a value at 14:30 arrives as that day with no time.
            var dismissDate_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@DISMISS_DATE",
                SqlDbType = System.Data.SqlDbType.Date,
                Direction = System.Data.ParameterDirection.Input,
                Value =  dismissDate != null ? (object)dismissDate.Value: System.DBNull.Value
            };
    
            // As with DISMISS_DATE, only the date portion of birthDate is sent.
            var birthDate_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_DATE",
                SqlDbType = System.Data.SqlDbType.Date,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthDate != null ? (object)birthDate.Value: System.DBNull.Value
            };
    
            // TinyInt matches byte's 0–255 range exactly, so every byte value fits. Precision 3 is
            // the digit count of that range, and Scale 0 marks a whole number.
            var birthPlaceType_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_PLACE_TYPE",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthPlaceType != null ? (object)birthPlaceType.Value: System.DBNull.Value,
                Precision = 3,
                Scale = 0
            };
    
            // The four birth-place text parameters share a 200-character cap, and each is cut
            // independently.
            var birthCountry_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_COUNTRY",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthCountry,
                Size = 200
            };
            if (birthCountry_parameter.Value == null)
            {
                birthCountry_parameter.Value = System.DBNull.Value;
            }
    
            var birthRegion_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_REGION",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthRegion,
                Size = 200
            };
            if (birthRegion_parameter.Value == null)
            {
                birthRegion_parameter.Value = System.DBNull.Value;
            }
    
            var birthDistrict_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_DISTRICT",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthDistrict,
                Size = 200
            };
            if (birthDistrict_parameter.Value == null)
            {
                birthDistrict_parameter.Value = System.DBNull.Value;
            }
    
            var birthCity_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_CITY",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthCity,
                Size = 200
            };
            if (birthCity_parameter.Value == null)
            {
                birthCity_parameter.Value = System.DBNull.Value;
            }
    
            var gender_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@GENDER",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value =  gender != null ? (object)gender.Value: System.DBNull.Value,
                Precision = 3,
                Scale = 0
            };
    
            // Int with Precision 10 matches the ten digits of int's largest value, 2147483647, so
            // any int passes without conversion.
            var citizenshipId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@CITIZENSHIP_ID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value =  citizenshipId != null ? (object)citizenshipId.Value: System.DBNull.Value,
                Precision = 10,
                Scale = 0
            };
    
            // Address references travel as UniqueIdentifier. Only their presence or NULL is
            // decided here; this method does not check that the referenced rows exist.
            var regAddressId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@REG_ADDRESS_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  regAddressId != null ? (object)regAddressId.Value: System.DBNull.Value
            };
    
            // Sent as TinyInt rather than Bit, so any byte from 0 to 255 is passed through, not
            // only 0 and 1.
            var isActualAddress_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@IS_ACTUAL_ADDRESS",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value =  isActualAddress != null ? (object)isActualAddress.Value: System.DBNull.Value,
                Precision = 3,
                Scale = 0
            };
    
            var actualAddressId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@ACTUAL_ADDRESS_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  actualAddressId != null ? (object)actualAddressId.Value: System.DBNull.Value
            };
    
            // Both phone parameters are capped at 100 characters.
            var homePhone_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@HOME_PHONE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  homePhone,
                Size = 100
            };
            if (homePhone_parameter.Value == null)
            {
                homePhone_parameter.Value = System.DBNull.Value;
            }
    
            var workPhone_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@WORK_PHONE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  workPhone,
                Size = 100
            };
            if (workPhone_parameter.Value == null)
            {
                workPhone_parameter.Value = System.DBNull.Value;
            }
    
            // RESIDENT_STATUS is a raw byte; no range narrower than 0–255 is enforced here.
            var residentStatus_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@RESIDENT_STATUS",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value =  residentStatus != null ? (object)residentStatus.Value: System.DBNull.Value,
                Precision = 3,
                Scale = 0
            };
    
            // A null foreignCountryId becomes NULL; zero is a real value and is sent as 0.
            var foreignCountryId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@FOREIGN_COUNTRY_ID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value =  foreignCountryId != null ? (object)foreignCountryId.Value: System.DBNull.Value,
                Precision = 10,
                Scale = 0
            };
    
            // FOREIGN_ADDRESS is capped at 250 here, while CreatePrivatePerson allows 500 for its
            // parameter of the same name. A 300-character value is cut here but passes whole
            // there.
            var foreignAddress_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@FOREIGN_ADDRESS",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  foreignAddress,
                Size = 250
            };
            if (foreignAddress_parameter.Value == null)
            {
                foreignAddress_parameter.Value = System.DBNull.Value;
            }
    
            // INN_FOREIGN allows 50 characters, more than the 20 given to INN.
            var innForeign_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@INN_FOREIGN",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  innForeign,
                Size = 50
            };
            if (innForeign_parameter.Value == null)
            {
                innForeign_parameter.Value = System.DBNull.Value;
            }
    
            // PASSPORT_ID uses the same Guid-or-NULL conditional as the other identifiers.
            var passportId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@PASSPORT_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  passportId != null ? (object)passportId.Value: System.DBNull.Value
            };
    
            // CUSTOM_ID is the last argument in the EXEC list. A new procedure argument must be
            // placed in the matching position in both the statement text and the procedure's
            // parameter list.
            var customId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@CUSTOM_ID",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  customId,
                Size = 250
            };
            if (customId_parameter.Value == null)
            {
                customId_parameter.Value = System.DBNull.Value;
            }
    
            // This output parameter has no value set; the EXEC text assigns the procedure's RETURN
            // status to it. SQL Server returns 0 from a procedure that ends without an explicit
            // RETURN, so after a successful call the parameter holds an int.
            var procResult_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
        
            // The procedure's arguments are positional in the EXEC text, so their order must match
            // the procedure's declared parameter order. The SqlParameter objects, by contrast, are
            // bound by name and may be passed in any order. In EF6, ExecuteSqlCommand opens the
            // connection if needed and, when no transaction exists, runs the statement in a new
            // one. Its own return value, the affected row count, is discarded; only the RETURN
            // status is used.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreatePfrPerson] @ID, @EMPLOYER_TP_ID, @SURNAME, @NAME, @PATRONYMIC, @TAB_NUMBER, @SNILS, @INN, @IS_DISMISSED, @DISMISS_DATE, @BIRTH_DATE, @BIRTH_PLACE_TYPE, @BIRTH_COUNTRY, @BIRTH_REGION, @BIRTH_DISTRICT, @BIRTH_CITY, @GENDER, @CITIZENSHIP_ID, @REG_ADDRESS_ID, @IS_ACTUAL_ADDRESS, @ACTUAL_ADDRESS_ID, @HOME_PHONE, @WORK_PHONE, @RESIDENT_STATUS, @FOREIGN_COUNTRY_ID, @FOREIGN_ADDRESS, @INN_FOREIGN, @PASSPORT_ID, @CUSTOM_ID", id_parameter, employerTpId_parameter, surname_parameter, name_parameter, patronymic_parameter, tabNumber_parameter, snils_parameter, inn_parameter, isDismissed_parameter, dismissDate_parameter, birthDate_parameter, birthPlaceType_parameter, birthCountry_parameter, birthRegion_parameter, birthDistrict_parameter, birthCity_parameter, gender_parameter, citizenshipId_parameter, regAddressId_parameter, isActualAddress_parameter, actualAddressId_parameter, homePhone_parameter, workPhone_parameter, residentStatus_parameter, foreignCountryId_parameter, foreignAddress_parameter, innForeign_parameter, passportId_parameter, customId_parameter, procResult_parameter);
            // This line runs after execution, once SqlClient has filled the output parameter, and
            // the cast unboxes the int. An exception from the call above skips this line entirely.
            return (int)procResult_parameter.Value;
        }
        
        /// <summary>
        /// Creates a person through [dbo].[CreatePrivatePerson] with 16 arguments, using the same
        /// parameter pattern and RETURN-status result as CreatePfrPerson. Parameter names, sizes
        /// and argument order differ between the two procedures.
        /// </summary>
        public int CreatePrivatePerson(System.Nullable<System.Guid> id, string firstName, string patrName, string lastName, System.Nullable<System.Guid> subjectId, System.Nullable<byte> gender, System.Nullable<System.DateTime> birthDate, string birthPlace, System.Nullable<int> citizenshipId, System.Nullable<System.Guid> identityCardId, System.Nullable<System.Guid> homeAdressId, string homePhone, string workPhone, string foreignAddress, string email, string snils)
        {
            // A null id is sent as NULL; this method does not generate one.
            var id_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  id != null ? (object)id.Value: System.DBNull.Value
            };
    
            // Name parts are capped at 100 characters each, twice the 50 used by CreatePfrPerson.
            // The method's argument order (first, patronymic, last) is also the order in the EXEC
            // text.
            var firstName_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@FIRST_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  firstName,
                Size = 100
            };
            // Only null becomes DBNull; empty or whitespace-only names are sent as given.
            if (firstName_parameter.Value == null)
            {
                firstName_parameter.Value = System.DBNull.Value;
            }
    
            var patrName_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@PATR_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  patrName,
                Size = 100
            };
            if (patrName_parameter.Value == null)
            {
                patrName_parameter.Value = System.DBNull.Value;
            }
    
            var lastName_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@LAST_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  lastName,
                Size = 100
            };
            if (lastName_parameter.Value == null)
            {
                lastName_parameter.Value = System.DBNull.Value;
            }
    
            var subjectId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@SUBJECT_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  subjectId != null ? (object)subjectId.Value: System.DBNull.Value
            };
    
            // Uses the same TinyInt mapping as CreatePfrPerson, so every byte value from 0 to 255
            // is sent unchanged.
            var gender_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@GENDER",
                SqlDbType = System.Data.SqlDbType.TinyInt,
                Direction = System.Data.ParameterDirection.Input,
                Value =  gender != null ? (object)gender.Value: System.DBNull.Value,
                Precision = 3,
                Scale = 0
            };
    
            // Date drops the time of day from birthDate, so only the calendar day reaches the
            // procedure.
            var birthDate_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_DATE",
                SqlDbType = System.Data.SqlDbType.Date,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthDate != null ? (object)birthDate.Value: System.DBNull.Value
            };
    
            // Birth place is a single 500-character field here, unlike the four 200-character
            // parts in CreatePfrPerson.
            var birthPlace_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@BIRTH_PLACE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  birthPlace,
                Size = 500
            };
            if (birthPlace_parameter.Value == null)
            {
                birthPlace_parameter.Value = System.DBNull.Value;
            }
    
            // CITIZENSHIP_ID is an Int like its counterpart in CreatePfrPerson; 0 is sent as 0,
            // and only null becomes NULL.
            var citizenshipId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@CITIZENSHIP_ID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value =  citizenshipId != null ? (object)citizenshipId.Value: System.DBNull.Value,
                Precision = 10,
                Scale = 0
            };
    
            // IDENTITY_CARD_ID and HOME_ADRESS_ID follow the Guid-or-NULL rule used for @ID.
            var identityCardId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@IDENTITY_CARD_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  identityCardId != null ? (object)identityCardId.Value: System.DBNull.Value
            };
    
            // The ParameterName must equal the name used in the EXEC text, spelling included, or
            // binding fails.
            var homeAdressId_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@HOME_ADRESS_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value =  homeAdressId != null ? (object)homeAdressId.Value: System.DBNull.Value
            };
    
            var homePhone_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@HOME_PHONE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  homePhone,
                Size = 100
            };
            if (homePhone_parameter.Value == null)
            {
                homePhone_parameter.Value = System.DBNull.Value;
            }
    
            var workPhone_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@WORK_PHONE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  workPhone,
                Size = 100
            };
            if (workPhone_parameter.Value == null)
            {
                workPhone_parameter.Value = System.DBNull.Value;
            }
    
            // FOREIGN_ADDRESS is capped at 500 here versus 250 in CreatePfrPerson.
            var foreignAddress_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@FOREIGN_ADDRESS",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  foreignAddress,
                Size = 500
            };
            if (foreignAddress_parameter.Value == null)
            {
                foreignAddress_parameter.Value = System.DBNull.Value;
            }
    
            // EMAIL is capped at 100 characters, and its format is not checked before sending.
            var email_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@EMAIL",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  email,
                Size = 100
            };
            if (email_parameter.Value == null)
            {
                email_parameter.Value = System.DBNull.Value;
            }
    
            // SNILS is capped at 14 characters here against 50 in CreatePfrPerson. A 20-character
            // value passes whole there but reaches this procedure as its first 14 characters.
            var snils_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@SNILS",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value =  snils,
                Size = 14
            };
            if (snils_parameter.Value == null)
            {
                snils_parameter.Value = System.DBNull.Value;
            }
    
            // Receives the RETURN status in the same way as in CreatePfrPerson.
            var procResult_parameter = new System.Data.SqlClient.SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };
        
            // Sixteen positional arguments follow in the procedure's order; the trailing
            // procResult parameter is bound only through the @procResult assignment at the start
            // of the statement.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreatePrivatePerson] @ID, @FIRST_NAME, @PATR_NAME, @LAST_NAME, @SUBJECT_ID, @GENDER, @BIRTH_DATE, @BIRTH_PLACE, @CITIZENSHIP_ID, @IDENTITY_CARD_ID, @HOME_ADRESS_ID, @HOME_PHONE, @WORK_PHONE, @FOREIGN_ADDRESS, @EMAIL, @SNILS", id_parameter, firstName_parameter, patrName_parameter, lastName_parameter, subjectId_parameter, gender_parameter, birthDate_parameter, birthPlace_parameter, citizenshipId_parameter, identityCardId_parameter, homeAdressId_parameter, homePhone_parameter, workPhone_parameter, foreignAddress_parameter, email_parameter, snils_parameter, procResult_parameter);
            // Unboxes the RETURN status as CreatePfrPerson does. An exception from
            // ExecuteSqlCommand skips this line, so the method either returns that status or
            // throws.
            return (int)procResult_parameter.Value;
        }
    }
}
