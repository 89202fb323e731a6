/*
 * Two update calls on the database context each run one stored procedure in the dbo schema and
 * hand back its integer return status. Each method builds one typed input SqlParameter per
 * argument, then an output parameter for the status. It then runs a single EXEC statement through
 * the context's Database.ExecuteSqlCommand and reads the status once the command has finished. The
 * methods share no state beyond the context's connection, and neither depends on being called
 * before or after the other.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using NLog;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // Context for B2Next db
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
		
		/// <summary>
		/// Sends every argument, unchanged, to the UpdatePfrPerson procedure and returns that
		/// procedure's RETURN value rather than a row count. No argument is checked here, so a null
		/// for any of them reaches the procedure as SQL NULL. For example, a null dismissDate with
		/// isDismissed true is passed as NULL and 1, and how that combination is handled rests with
		/// the procedure.
		/// </summary>
		public int UpdatePfrPerson(Guid? id, Guid? employerTpId, string surname, string name, string patronymic, string tabNumber, string snils, string inn, bool? isDismissed, DateTime? dismissDate, DateTime? birthDate, byte? birthPlaceType, string birthCountry, string birthRegion, string birthDistrict, string birthCity, byte? gender, int? citizenshipId, Guid? regAddressId, byte? isActualAddress, Guid? actualAddressId, string homePhone, string workPhone, byte? residentStatus, int? foreignCountryId, string foreignAddress, string innForeign, Guid? passportId, string customId)
		{
			// Nullable value types are tested with != null and unboxed through .Value; the
			// (object) cast lets both branches of the conditional share one type. Without it the
			// Guid and DBNull branches would not compile together, and SQL NULL needs
			// DBNull.Value, not a C# null.
			var _id = new SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (id != null) ? (object)id.Value: DBNull.Value};
			var _employerTpId = new SqlParameter {ParameterName = "@EMPLOYER_TP_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (employerTpId != null) ? (object)employerTpId.Value: DBNull.Value};
			// For strings the ?? operator maps a C# null to DBNull.Value. An empty string is not
			// null and is sent as an empty varchar. Size caps how many characters SqlClient
			// transmits, so a 60-character surname reaches the procedure as its first 50.
			var _surname = new SqlParameter {ParameterName = "@SURNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = surname ?? (object)DBNull.Value, Size = 50};
			var _name = new SqlParameter {ParameterName = "@NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = name ?? (object)DBNull.Value, Size = 50};
			var _patronymic = new SqlParameter {ParameterName = "@PATRONYMIC", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = patronymic ?? (object)DBNull.Value, Size = 50};
			var _tabNumber = new SqlParameter {ParameterName = "@TAB_NUMBER", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tabNumber ?? (object)DBNull.Value, Size = 50};
			var _snils = new SqlParameter {ParameterName = "@SNILS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = snils ?? (object)DBNull.Value, Size = 50};
			// The INN limit is 20 characters, narrower than the 50 used for the other identity
			// strings in this method.
			var _inn = new SqlParameter {ParameterName = "@INN", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = inn ?? (object)DBNull.Value, Size = 20};
			// A bool maps to bit, so true is sent as 1, false as 0 and null as NULL.
			var _isDismissed = new SqlParameter {ParameterName = "@IS_DISMISSED", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = (isDismissed != null) ? (object)isDismissed.Value: DBNull.Value};
			// SqlDbType.Date carries only the calendar day. Any time of day on the DateTime is not
			// kept, so 2000-01-01 15:30 arrives as 2000-01-01.
			var _dismissDate = new SqlParameter {ParameterName = "@DISMISS_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = (dismissDate != null) ? (object)dismissDate.Value: DBNull.Value};
			var _birthDate = new SqlParameter {ParameterName = "@BIRTH_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = (birthDate != null) ? (object)birthDate.Value: DBNull.Value};
			// Precision 3 matches the digit count of tinyint's largest value, 255. Because the C#
			// type is byte, only 0 to 255 can ever be supplied here.
			var _birthPlaceType = new SqlParameter {ParameterName = "@BIRTH_PLACE_TYPE", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = (birthPlaceType != null) ? (object)birthPlaceType.Value: DBNull.Value, Precision = 3, Scale = 0};
			var _birthCountry = new SqlParameter {ParameterName = "@BIRTH_COUNTRY", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = birthCountry ?? (object)DBNull.Value, Size = 200};
			var _birthRegion = new SqlParameter {ParameterName = "@BIRTH_REGION", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = birthRegion ?? (object)DBNull.Value, Size = 200};
			var _birthDistrict = new SqlParameter {ParameterName = "@BIRTH_DISTRICT", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = birthDistrict ?? (object)DBNull.Value, Size = 200};
			var _birthCity = new SqlParameter {ParameterName = "@BIRTH_CITY", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = birthCity ?? (object)DBNull.Value, Size = 200};
			var _gender = new SqlParameter {ParameterName = "@GENDER", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = (gender != null) ? (object)gender.Value: DBNull.Value, Precision = 3, Scale = 0};
			// Precision 10 matches the ten digits of int's largest value, 2147483647.
			var _citizenshipId = new SqlParameter {ParameterName = "@CITIZENSHIP_ID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = (citizenshipId != null) ? (object)citizenshipId.Value: DBNull.Value, Precision = 10, Scale = 0};
			var _regAddressId = new SqlParameter {ParameterName = "@REG_ADDRESS_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (regAddressId != null) ? (object)regAddressId.Value: DBNull.Value};
			var _isActualAddress = new SqlParameter {ParameterName = "@IS_ACTUAL_ADDRESS", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = (isActualAddress != null) ? (object)isActualAddress.Value: DBNull.Value, Precision = 3, Scale = 0};
			var _actualAddressId = new SqlParameter {ParameterName = "@ACTUAL_ADDRESS_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (actualAddressId != null) ? (object)actualAddressId.Value: DBNull.Value};
			var _homePhone = new SqlParameter {ParameterName = "@HOME_PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = homePhone ?? (object)DBNull.Value, Size = 100};
			var _workPhone = new SqlParameter {ParameterName = "@WORK_PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = workPhone ?? (object)DBNull.Value, Size = 100};
			var _residentStatus = new SqlParameter {ParameterName = "@RESIDENT_STATUS", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = (residentStatus != null) ? (object)residentStatus.Value: DBNull.Value, Precision = 3, Scale = 0};
			var _foreignCountryId = new SqlParameter {ParameterName = "@FOREIGN_COUNTRY_ID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = (foreignCountryId != null) ? (object)foreignCountryId.Value: DBNull.Value, Precision = 10, Scale = 0};
			// The foreign address limit here is 250 characters, while UpdatePrivatePerson allows
			// 500 for the same field name.
			var _foreignAddress = new SqlParameter {ParameterName = "@FOREIGN_ADDRESS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = foreignAddress ?? (object)DBNull.Value, Size = 250};
			var _innForeign = new SqlParameter {ParameterName = "@INN_FOREIGN", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = innForeign ?? (object)DBNull.Value, Size = 50};
			var _passportId = new SqlParameter {ParameterName = "@PASSPORT_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (passportId != null) ? (object)passportId.Value: DBNull.Value};
			var _customId = new SqlParameter {ParameterName = "@CUSTOM_ID", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = customId ?? (object)DBNull.Value, Size = 250};
			// This output parameter receives the value captured by the EXEC @procResult = form.
			// SQL Server always yields an integer return status, 0 when the procedure has no
			// explicit RETURN, so the later cast has a value to read.
			var procResult = new SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};

			// Arguments follow the procedure name positionally, so their order in this string must
			// match the procedure's own parameter order. The @names only bind each placeholder to
			// the SqlParameter objects, whose order in the argument list does not matter. Adding
			// or reordering a procedure parameter therefore means editing this string in step.
			// Without an explicit transactional behavior, EF6 runs this command inside a
			// transaction when none is already open.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdatePfrPerson] @ID, @EMPLOYER_TP_ID, @SURNAME, @NAME, @PATRONYMIC, @TAB_NUMBER, @SNILS, @INN, @IS_DISMISSED, @DISMISS_DATE, @BIRTH_DATE, @BIRTH_PLACE_TYPE, @BIRTH_COUNTRY, @BIRTH_REGION, @BIRTH_DISTRICT, @BIRTH_CITY, @GENDER, @CITIZENSHIP_ID, @REG_ADDRESS_ID, @IS_ACTUAL_ADDRESS, @ACTUAL_ADDRESS_ID, @HOME_PHONE, @WORK_PHONE, @RESIDENT_STATUS, @FOREIGN_COUNTRY_ID, @FOREIGN_ADDRESS, @INN_FOREIGN, @PASSPORT_ID, @CUSTOM_ID", _id, _employerTpId, _surname, _name, _patronymic, _tabNumber, _snils, _inn, _isDismissed, _dismissDate, _birthDate, _birthPlaceType, _birthCountry, _birthRegion, _birthDistrict, _birthCity, _gender, _citizenshipId, _regAddressId, _isActualAddress, _actualAddressId, _homePhone, _workPhone, _residentStatus, _foreignCountryId, _foreignAddress, _innForeign, _passportId, _customId, procResult);
			// The output value is only populated after ExecuteSqlCommand returns. The row count
			// that ExecuteSqlCommand itself returns is discarded, and the procedure's status is
			// unboxed to int instead.
			return (int) procResult.Value;
		}
		
		/// <summary>
		/// Follows the same pattern as UpdatePfrPerson for the UpdatePrivatePerson procedure, with
		/// its own field set and size limits. It returns the procedure's status code rather than
		/// rows affected, and null arguments become SQL NULL.
		/// </summary>
		public int UpdatePrivatePerson(Guid? id, string firstName, string patrName, string lastName, Guid? subjectId, byte? gender, DateTime? birthDate, string birthPlace, int? citizenshipId, Guid? identityCardId, Guid? homeAdressId, string homePhone, string workPhone, string foreignAddress, string email, string snils)
		{
			// The same nullable-to-DBNull mapping applies here; a null id reaches the procedure as
			// NULL and is not rejected in C#.
			var _id = new SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (id != null) ? (object)id.Value: DBNull.Value};
			// Name parts here allow 100 characters each, twice the 50 used for the name fields in
			// UpdatePfrPerson.
			var _firstName = new SqlParameter {ParameterName = "@FIRST_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = firstName ?? (object)DBNull.Value, Size = 100};
			var _patrName = new SqlParameter {ParameterName = "@PATR_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = patrName ?? (object)DBNull.Value, Size = 100};
			var _lastName = new SqlParameter {ParameterName = "@LAST_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = lastName ?? (object)DBNull.Value, Size = 100};
			var _subjectId = new SqlParameter {ParameterName = "@SUBJECT_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (subjectId != null) ? (object)subjectId.Value: DBNull.Value};
			var _gender = new SqlParameter {ParameterName = "@GENDER", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = (gender != null) ? (object)gender.Value: DBNull.Value, Precision = 3, Scale = 0};
			var _birthDate = new SqlParameter {ParameterName = "@BIRTH_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = (birthDate != null) ? (object)birthDate.Value: DBNull.Value};
			// Birth place is a single 500-character string here, where UpdatePfrPerson splits it
			// into country, region, district and city fields of 200 each.
			var _birthPlace = new SqlParameter {ParameterName = "@BIRTH_PLACE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = birthPlace ?? (object)DBNull.Value, Size = 500};
			var _citizenshipId = new SqlParameter {ParameterName = "@CITIZENSHIP_ID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = (citizenshipId != null) ? (object)citizenshipId.Value: DBNull.Value, Precision = 10, Scale = 0};
			var _identityCardId = new SqlParameter {ParameterName = "@IDENTITY_CARD_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (identityCardId != null) ? (object)identityCardId.Value: DBNull.Value};
			// The HOME_ADRESS_ID spelling must stay as written in both the parameter name and the
			// EXEC string, since the placeholder binds by exact name.
			var _homeAdressId = new SqlParameter {ParameterName = "@HOME_ADRESS_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = (homeAdressId != null) ? (object)homeAdressId.Value: DBNull.Value};
			var _homePhone = new SqlParameter {ParameterName = "@HOME_PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = homePhone ?? (object)DBNull.Value, Size = 100};
			var _workPhone = new SqlParameter {ParameterName = "@WORK_PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = workPhone ?? (object)DBNull.Value, Size = 100};
			var _foreignAddress = new SqlParameter {ParameterName = "@FOREIGN_ADDRESS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = foreignAddress ?? (object)DBNull.Value, Size = 500};
			var _email = new SqlParameter {ParameterName = "@EMAIL", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = email ?? (object)DBNull.Value, Size = 100};
			// SNILS is capped at 14 characters here but at 50 in UpdatePfrPerson. A 20-character
			// value is therefore sent whole by that method and cut to its first 14 characters by
			// this one.
			var _snils = new SqlParameter {ParameterName = "@SNILS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = snils ?? (object)DBNull.Value, Size = 14};
			// As in UpdatePfrPerson, this output parameter collects the integer status from the
			// EXEC assignment.
			var procResult = new SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};

			// The sixteen placeholders after the procedure name are positional and must stay in
			// the procedure's declared order. The trailing procResult argument is bound through
			// the @procResult assignment, not passed as a procedure argument.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdatePrivatePerson] @ID, @FIRST_NAME, @PATR_NAME, @LAST_NAME, @SUBJECT_ID, @GENDER, @BIRTH_DATE, @BIRTH_PLACE, @CITIZENSHIP_ID, @IDENTITY_CARD_ID, @HOME_ADRESS_ID, @HOME_PHONE, @WORK_PHONE, @FOREIGN_ADDRESS, @EMAIL, @SNILS", _id, _firstName, _patrName, _lastName, _subjectId, _gender, _birthDate, _birthPlace, _citizenshipId, _identityCardId, _homeAdressId, _homePhone, _workPhone, _foreignAddress, _email, _snils, procResult);
			// The result is read only after execution completes and is the procedure's return
			// status, not the number of rows changed.
			return (int) procResult.Value;
		}
	}
}
