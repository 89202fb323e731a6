/*
 * Calls three SQL Server stored procedures through Entity Framework's raw SQL command API, one per
 * method, and returns each procedure's integer return status. Each method turns every argument
 * into a typed SqlParameter, sends SQL NULL for any null argument, and runs an EXEC statement that
 * writes the procedure's return code into an output parameter. The only state the methods share is
 * the context's Database connection. The shown code imposes no order between the calls, and each
 * one runs independently of the others.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Runs [dbo].[CreateInsurance] with three arguments and returns the integer the procedure
        /// RETURNs. Any of the three may be null; each null reaches the procedure as SQL NULL, so
        /// how nulls are handled is up to the procedure. If the command fails, the exception
        /// propagates from ExecuteSqlCommand and no value is returned.
        /// </summary>
        public int CreateInsurance(Guid? id, Guid? legalPersonId, String regNumber)
        {
            // This output parameter receives the procedure's return status through the "EXEC
            // @procResult = ..." form, not through a result set. T-SQL sets a procedure's return
            // status to 0 when it ends without an explicit RETURN value, so this parameter is
            // filled after any normal completion.
            var returnValue = new SqlParameter {ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output};
            // The "?? new Guid()" fallback only exists so the initializer compiles for a nullable
            // argument. When id is null, the if-statement on the same line replaces it with DBNull
            // at once, so the fallback never reaches the server. Every nullable Guid, bool, byte
            // and int parameter below uses the same two-step pattern.
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(id??new Guid())}; if(id==null){idParam.Value=DBNull.Value;}
            var legalPersonIdParam = new SqlParameter { ParameterName = "@LEGAL_PERSON_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(legalPersonId??new Guid())}; if(legalPersonId==null){legalPersonIdParam.Value=DBNull.Value;}
            // A string parameter whose Value is left as null counts in ADO.NET as not supplied,
            // and the server would reject the call, so a null regNumber is swapped for DBNull to
            // send SQL NULL. With an explicit Size, SqlClient sends at most that many characters
            // of an input string. A 12-character regNumber therefore arrives as its first 10
            // characters, with no error raised.
            var regNumberParam = new SqlParameter { ParameterName = "@REG_NUMBER", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)regNumber, Size=10}; if(regNumberParam.Value==null){regNumberParam.Value=DBNull.Value;}
            // The names after the procedure are matched to its parameters by position, so their
            // order must follow the procedure's declared parameter list. The SqlParameter objects
            // that follow are bound by name, so their order in the argument list does not matter.
            // EF6 runs this command inside a transaction when none is already open.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateInsurance] @ID, @LEGAL_PERSON_ID, @REG_NUMBER", idParam, legalPersonIdParam, regNumberParam, returnValue);
            // Value is only filled after ExecuteSqlCommand returns, so this read must come after
            // the call. The cast relies on the return status always being an int.
            return (int)returnValue.Value;
        }

        /// <summary>
        /// Runs [dbo].[CreateLegalPerson] with 27 arguments, in the same order as the EXEC text
        /// below, and returns the procedure's return status. Five arguments are Guid? values,
        /// probably keys of other rows; this method does not check that those rows exist, so any
        /// such check happens in the database.
        /// </summary>
        public int CreateLegalPerson(Guid? id, Guid? subjectId, Guid? regAddressId, Boolean? isSameAddress, Guid? postAddressId, String ogrn, String pfrNumber, String okpo, String industryName, String okvedCode, String okvedName, String phone, String fax, String email, Int32? lpCategory, String ocogu, String okato, String fssRegNumber, String fssAddCode, String oktmo, Guid? innRegCertificateId, String okfsCode, String okfsName, String okopfCode, String okopfName, String bookRegNum, String bookOrderNum)
        {
            var returnValue = new SqlParameter {ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output};
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(id??new Guid())}; if(id==null){idParam.Value=DBNull.Value;}
            var subjectIdParam = new SqlParameter { ParameterName = "@SUBJECT_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(subjectId??new Guid())}; if(subjectId==null){subjectIdParam.Value=DBNull.Value;}
            var regAddressIdParam = new SqlParameter { ParameterName = "@REG_ADDRESS_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(regAddressId??new Guid())}; if(regAddressId==null){regAddressIdParam.Value=DBNull.Value;}
            // isSameAddress maps to a Bit parameter. true sends 1, false sends 0 and null sends
            // SQL NULL, so the procedure can tell "not specified" apart from false.
            var isSameAddressParam = new SqlParameter { ParameterName = "@IS_SAME_ADDRESS", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value=(object)(isSameAddress??false)}; if(isSameAddress==null){isSameAddressParam.Value=DBNull.Value;}
            var postAddressIdParam = new SqlParameter { ParameterName = "@POST_ADDRESS_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(postAddressId??new Guid())}; if(postAddressId==null){postAddressIdParam.Value=DBNull.Value;}
            // Size=13 caps ogrn at 13 characters. A longer string is cut to its first 13
            // characters on the way to the server, not rejected. The same silent cut applies to
            // every other VarChar below at its own Size. For example, an email of 120 characters
            // would be sent as its first 100.
            var ogrnParam = new SqlParameter { ParameterName = "@OGRN", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)ogrn, Size=13}; if(ogrnParam.Value==null){ogrnParam.Value=DBNull.Value;}
            var pfrNumberParam = new SqlParameter { ParameterName = "@PFR_NUMBER", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)pfrNumber, Size=40}; if(pfrNumberParam.Value==null){pfrNumberParam.Value=DBNull.Value;}
            var okpoParam = new SqlParameter { ParameterName = "@OKPO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okpo, Size=10}; if(okpoParam.Value==null){okpoParam.Value=DBNull.Value;}
            var industryNameParam = new SqlParameter { ParameterName = "@INDUSTRY_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)industryName, Size=255}; if(industryNameParam.Value==null){industryNameParam.Value=DBNull.Value;}
            var okvedCodeParam = new SqlParameter { ParameterName = "@OKVED_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okvedCode, Size=10}; if(okvedCodeParam.Value==null){okvedCodeParam.Value=DBNull.Value;}
            var okvedNameParam = new SqlParameter { ParameterName = "@OKVED_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okvedName, Size=255}; if(okvedNameParam.Value==null){okvedNameParam.Value=DBNull.Value;}
            var phoneParam = new SqlParameter { ParameterName = "@PHONE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)phone, Size=200}; if(phoneParam.Value==null){phoneParam.Value=DBNull.Value;}
            var faxParam = new SqlParameter { ParameterName = "@FAX", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)fax, Size=200}; if(faxParam.Value==null){faxParam.Value=DBNull.Value;}
            var emailParam = new SqlParameter { ParameterName = "@EMAIL", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)email, Size=100}; if(emailParam.Value==null){emailParam.Value=DBNull.Value;}
            // lpCategory goes over as a SQL int, and a null category becomes SQL NULL rather than
            // 0. The Precision and Scale values do not change how a whole int is sent.
            var lpCategoryParam = new SqlParameter { ParameterName = "@LP_CATEGORY", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value=(object)(lpCategory??0), Precision=10, Scale=0}; if(lpCategory==null){lpCategoryParam.Value=DBNull.Value;}
            var ocoguParam = new SqlParameter { ParameterName = "@OCOGU", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)ocogu, Size=50}; if(ocoguParam.Value==null){ocoguParam.Value=DBNull.Value;}
            var okatoParam = new SqlParameter { ParameterName = "@OKATO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okato, Size=50}; if(okatoParam.Value==null){okatoParam.Value=DBNull.Value;}
            var fssRegNumberParam = new SqlParameter { ParameterName = "@FSS_REG_NUMBER", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)fssRegNumber, Size=10}; if(fssRegNumberParam.Value==null){fssRegNumberParam.Value=DBNull.Value;}
            var fssAddCodeParam = new SqlParameter { ParameterName = "@FSS_ADD_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)fssAddCode, Size=50}; if(fssAddCodeParam.Value==null){fssAddCodeParam.Value=DBNull.Value;}
            var oktmoParam = new SqlParameter { ParameterName = "@OKTMO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)oktmo, Size=50}; if(oktmoParam.Value==null){oktmoParam.Value=DBNull.Value;}
            // innRegCertificateId is the only Guid? that appears among the string arguments. It
            // uses the same null-to-DBNull replacement as the other ids, so a missing certificate
            // is stored as NULL.
            var innRegCertificateIdParam = new SqlParameter { ParameterName = "@INN_REG_CERTIFICATE_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(innRegCertificateId??new Guid())}; if(innRegCertificateId==null){innRegCertificateIdParam.Value=DBNull.Value;}
            var okfsCodeParam = new SqlParameter { ParameterName = "@OKFS_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okfsCode, Size=10}; if(okfsCodeParam.Value==null){okfsCodeParam.Value=DBNull.Value;}
            var okfsNameParam = new SqlParameter { ParameterName = "@OKFS_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okfsName, Size=255}; if(okfsNameParam.Value==null){okfsNameParam.Value=DBNull.Value;}
            var okopfCodeParam = new SqlParameter { ParameterName = "@OKOPF_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okopfCode, Size=10}; if(okopfCodeParam.Value==null){okopfCodeParam.Value=DBNull.Value;}
            var okopfNameParam = new SqlParameter { ParameterName = "@OKOPF_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)okopfName, Size=255}; if(okopfNameParam.Value==null){okopfNameParam.Value=DBNull.Value;}
            var bookRegNumParam = new SqlParameter { ParameterName = "@BOOK_REG_NUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)bookRegNum, Size=32}; if(bookRegNumParam.Value==null){bookRegNumParam.Value=DBNull.Value;}
            var bookOrderNumParam = new SqlParameter { ParameterName = "@BOOK_ORDER_NUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)bookOrderNum, Size=32}; if(bookOrderNumParam.Value==null){bookOrderNumParam.Value=DBNull.Value;}
            // Twenty-seven placeholders are listed here, and each one must have a matching
            // parameter object in the list after the SQL text. Adding or removing a procedure
            // argument means changing the method signature, the parameter construction, this EXEC
            // text and the argument list together.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateLegalPerson] @ID, @SUBJECT_ID, @REG_ADDRESS_ID, @IS_SAME_ADDRESS, @POST_ADDRESS_ID, @OGRN, @PFR_NUMBER, @OKPO, @INDUSTRY_NAME, @OKVED_CODE, @OKVED_NAME, @PHONE, @FAX, @EMAIL, @LP_CATEGORY, @OCOGU, @OKATO, @FSS_REG_NUMBER, @FSS_ADD_CODE, @OKTMO, @INN_REG_CERTIFICATE_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM", idParam, subjectIdParam, regAddressIdParam, isSameAddressParam, postAddressIdParam, ogrnParam, pfrNumberParam, okpoParam, industryNameParam, okvedCodeParam, okvedNameParam, phoneParam, faxParam, emailParam, lpCategoryParam, ocoguParam, okatoParam, fssRegNumberParam, fssAddCodeParam, oktmoParam, innRegCertificateIdParam, okfsCodeParam, okfsNameParam, okopfCodeParam, okopfNameParam, bookRegNumParam, bookOrderNumParam, returnValue);
            // The return code is handed back unchanged; the caller has to interpret any value the
            // procedure returns.
            return (int)returnValue.Value;
        }

        /// <summary>
        /// Runs [dbo].[CreatePfrAddress] with 21 arguments and returns its return status. The
        /// arguments form two parallel groups of address parts: the plain fields (area, city,
        /// locality, street, house, build, apartment) and the "ab"-prefixed fields, plus a
        /// free-text nonStruct value.
        /// </summary>
        public int CreatePfrAddress(Guid? id, Byte? addressType, String kladrCode, Int32? countryId, String zipCode, Int32? regionId, String area, String city, String locality, String street, String house, String build, String apartment, String abArea, String abCity, String abLocality, String abStreet, String abHouse, String abBuild, String abApartment, String nonStruct)
        {
            var returnValue = new SqlParameter {ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output};
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value=(object)(id??new Guid())}; if(id==null){idParam.Value=DBNull.Value;}
            // addressType is a Byte?, so it fits the 0–255 range of TinyInt without overflow. A
            // null addressType is sent as NULL rather than as 0.
            var addressTypeParam = new SqlParameter { ParameterName = "@ADDRESS_TYPE", SqlDbType = SqlDbType.TinyInt, Direction = ParameterDirection.Input, Value=(object)(addressType??0), Precision=3, Scale=0}; if(addressType==null){addressTypeParam.Value=DBNull.Value;}
            var kladrCodeParam = new SqlParameter { ParameterName = "@KLADR_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)kladrCode, Size=25}; if(kladrCodeParam.Value==null){kladrCodeParam.Value=DBNull.Value;}
            // countryId and regionId (two lines below) are sent as SQL int. A null in either one
            // becomes NULL and is never turned into 0.
            var countryIdParam = new SqlParameter { ParameterName = "@COUNTRY_ID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value=(object)(countryId??0), Precision=10, Scale=0}; if(countryId==null){countryIdParam.Value=DBNull.Value;}
            // Size=6 means a longer zipCode is cut to its first 6 characters. For example,
            // "1234567" arrives as "123456".
            var zipCodeParam = new SqlParameter { ParameterName = "@ZIP_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)zipCode, Size=6}; if(zipCodeParam.Value==null){zipCodeParam.Value=DBNull.Value;}
            var regionIdParam = new SqlParameter { ParameterName = "@REGION_ID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value=(object)(regionId??0), Precision=10, Scale=0}; if(regionId==null){regionIdParam.Value=DBNull.Value;}
            var areaParam = new SqlParameter { ParameterName = "@AREA", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)area, Size=50}; if(areaParam.Value==null){areaParam.Value=DBNull.Value;}
            var cityParam = new SqlParameter { ParameterName = "@CITY", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)city, Size=50}; if(cityParam.Value==null){cityParam.Value=DBNull.Value;}
            var localityParam = new SqlParameter { ParameterName = "@LOCALITY", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)locality, Size=50}; if(localityParam.Value==null){localityParam.Value=DBNull.Value;}
            var streetParam = new SqlParameter { ParameterName = "@STREET", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)street, Size=50}; if(streetParam.Value==null){streetParam.Value=DBNull.Value;}
            var houseParam = new SqlParameter { ParameterName = "@HOUSE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)house, Size=20}; if(houseParam.Value==null){houseParam.Value=DBNull.Value;}
            var buildParam = new SqlParameter { ParameterName = "@BUILD", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)build, Size=20}; if(buildParam.Value==null){buildParam.Value=DBNull.Value;}
            var apartmentParam = new SqlParameter { ParameterName = "@APARTMENT", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)apartment, Size=20}; if(apartmentParam.Value==null){apartmentParam.Value=DBNull.Value;}
            var abAreaParam = new SqlParameter { ParameterName = "@AB_AREA", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abArea, Size=50}; if(abAreaParam.Value==null){abAreaParam.Value=DBNull.Value;}
            // Every "ab"-prefixed field, from here through abApartment, is capped at 10
            // characters. This is shorter than its plain counterpart (50 for
            // area/city/locality/street and 20 for house/build/apartment), so longer text is cut
            // to 10 characters without warning.
            var abCityParam = new SqlParameter { ParameterName = "@AB_CITY", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abCity, Size=10}; if(abCityParam.Value==null){abCityParam.Value=DBNull.Value;}
            var abLocalityParam = new SqlParameter { ParameterName = "@AB_LOCALITY", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abLocality, Size=10}; if(abLocalityParam.Value==null){abLocalityParam.Value=DBNull.Value;}
            var abStreetParam = new SqlParameter { ParameterName = "@AB_STREET", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abStreet, Size=10}; if(abStreetParam.Value==null){abStreetParam.Value=DBNull.Value;}
            var abHouseParam = new SqlParameter { ParameterName = "@AB_HOUSE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abHouse, Size=10}; if(abHouseParam.Value==null){abHouseParam.Value=DBNull.Value;}
            var abBuildParam = new SqlParameter { ParameterName = "@AB_BUILD", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abBuild, Size=10}; if(abBuildParam.Value==null){abBuildParam.Value=DBNull.Value;}
            var abApartmentParam = new SqlParameter { ParameterName = "@AB_APARTMENT", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)abApartment, Size=10}; if(abApartmentParam.Value==null){abApartmentParam.Value=DBNull.Value;}
            // nonStruct allows up to 255 characters, the widest of this method's string
            // parameters.
            var nonStructParam = new SqlParameter { ParameterName = "@NON_STRUCT", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value=(object)nonStruct, Size=255}; if(nonStructParam.Value==null){nonStructParam.Value=DBNull.Value;}
            // The 21 placeholders must follow the order of the procedure's own parameter list. The
            // returnValue parameter at the end of the argument list is bound only by its name,
            // @procResult.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreatePfrAddress] @ID, @ADDRESS_TYPE, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @HOUSE, @BUILD, @APARTMENT, @AB_AREA, @AB_CITY, @AB_LOCALITY, @AB_STREET, @AB_HOUSE, @AB_BUILD, @AB_APARTMENT, @NON_STRUCT", idParam, addressTypeParam, kladrCodeParam, countryIdParam, zipCodeParam, regionIdParam, areaParam, cityParam, localityParam, streetParam, houseParam, buildParam, apartmentParam, abAreaParam, abCityParam, abLocalityParam, abStreetParam, abHouseParam, abBuildParam, abApartmentParam, nonStructParam, returnValue);
            // Read only after the command has finished, because that is when SqlClient copies the
            // procedure's return status into the output parameter.
            return (int)returnValue.Value;
        }
    }
}
