/*
 * Exposes two SQL Server stored procedures as methods on the Entity Framework context: one updates
 * a legal-person record and one updates an address. Each method turns every argument into a typed
 * SqlClient parameter and sends missing values as SQL NULL. It then runs a single EXEC statement
 * through Database.ExecuteSqlCommand and returns the integer return status the procedure produced.
 * The two methods share nothing but the context's connection and can be called in any order. Every
 * call builds fresh parameter objects, because a SqlParameter can belong to only one command's
 * collection at a time.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace DrasaVex.Server.Factory.Main.SqlServer
{   using System;
    using System.ComponentModel.DataAnnotations;
    
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        /// <summary>
        /// Sends all 27 arguments to [dbo].[UpdateLegalPerson] and returns its return status. The
        /// EXEC text does not name the procedure's parameters, so the server binds the values by
        /// position. The order in the SQL string must therefore follow the procedure's declared
        /// parameter order. Adding, removing or reordering an argument means changing four things
        /// together: the method signature, the parameter object, the placeholder in the text and
        /// the array passed to ExecuteSqlCommand. No argument is validated in this method.
        /// </summary>
        public int UpdateLegalPerson(Nullable<System.Guid> id, Nullable<System.Guid> subjectId, Nullable<System.Guid> regAddressId, Nullable<bool> isSameAddress, Nullable<System.Guid> postAddressId, string ogrn, string pfrNumber, string okpo, string industryName, string okvedCode, string okvedName, string phone, string fax, string email, Nullable<int> lpCategory, string ocogu, string okato, string fssRegNumber, string fssAddCode, string oktmo, Nullable<System.Guid> innRegCertificateId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum)
        {
            // When id is null, GetValueOrDefault fills Value with the default Guid. The next line
            // then replaces it with DBNull.Value, so a missing id reaches the server as SQL NULL
            // rather than as the default Guid. The same two-step pattern is used for every
            // nullable value-type argument below, including subjectId, regAddressId and
            // postAddressId.
            var idParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)id.GetValueOrDefault() };
            if(!id.HasValue) { idParam.Value = DBNull.Value; }
            var subjectIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@SUBJECT_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)subjectId.GetValueOrDefault() };
            if(!subjectId.HasValue) { subjectIdParam.Value = DBNull.Value; }
            var regAddressIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@REG_ADDRESS_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)regAddressId.GetValueOrDefault() };
            if(!regAddressId.HasValue) { regAddressIdParam.Value = DBNull.Value; }
            // @IS_SAME_ADDRESS is a Bit. True is sent as 1 and false as 0, and after the next line
            // null is sent as SQL NULL, so an unset flag is sent differently from false.
            var isSameAddressParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@IS_SAME_ADDRESS", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input,Value = (object)isSameAddress.GetValueOrDefault() };
            if(!isSameAddress.HasValue) { isSameAddressParam.Value = DBNull.Value; }
            var postAddressIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@POST_ADDRESS_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)postAddressId.GetValueOrDefault() };
            if(!postAddressId.HasValue) { postAddressIdParam.Value = DBNull.Value; }
            // String arguments use the null-coalescing operator instead of HasValue, so a null
            // string already becomes DBNull.Value here. Size caps the text that is sent: SqlClient
            // truncates input strings longer than Size. For example, a 15-character ogrn would
            // reach the procedure as its first 13 characters, with no error raised.
            var ogrnParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OGRN", SqlDbType = System.Data.SqlDbType.VarChar, Size = 13, Direction = System.Data.ParameterDirection.Input,Value = (object)ogrn??DBNull.Value};
            if(ogrnParam.Value == null) { ogrnParam.Value = DBNull.Value; }
            // Each string parameter carries its own Size. Here pfrNumber is cut at 40 characters
            // and okpo, on the next parameter, at 10. Widening a column on the server does not
            // help while the Size here stays smaller, because the value is truncated before it is
            // sent.
            var pfrNumberParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@PFR_NUMBER", SqlDbType = System.Data.SqlDbType.VarChar, Size = 40, Direction = System.Data.ParameterDirection.Input,Value = (object)pfrNumber??DBNull.Value};
            if(pfrNumberParam.Value == null) { pfrNumberParam.Value = DBNull.Value; }
            var okpoParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKPO", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)okpo??DBNull.Value};
            if(okpoParam.Value == null) { okpoParam.Value = DBNull.Value; }
            // Free-text names such as industryName and okvedName allow 255 characters. Code values
            // such as okvedCode are limited to 10, so a longer code loses its tail silently.
            var industryNameParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@INDUSTRY_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, Direction = System.Data.ParameterDirection.Input,Value = (object)industryName??DBNull.Value};
            if(industryNameParam.Value == null) { industryNameParam.Value = DBNull.Value; }
            var okvedCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKVED_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)okvedCode??DBNull.Value};
            if(okvedCodeParam.Value == null) { okvedCodeParam.Value = DBNull.Value; }
            var okvedNameParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKVED_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, Direction = System.Data.ParameterDirection.Input,Value = (object)okvedName??DBNull.Value};
            if(okvedNameParam.Value == null) { okvedNameParam.Value = DBNull.Value; }
            // Phone and fax both allow 200 characters, and email only 100. A 120-character email
            // would be sent as its first 100 characters.
            var phoneParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 200, Direction = System.Data.ParameterDirection.Input,Value = (object)phone??DBNull.Value};
            if(phoneParam.Value == null) { phoneParam.Value = DBNull.Value; }
            var faxParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@FAX", SqlDbType = System.Data.SqlDbType.VarChar, Size = 200, Direction = System.Data.ParameterDirection.Input,Value = (object)fax??DBNull.Value};
            if(faxParam.Value == null) { faxParam.Value = DBNull.Value; }
            var emailParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@EMAIL", SqlDbType = System.Data.SqlDbType.VarChar, Size = 100, Direction = System.Data.ParameterDirection.Input,Value = (object)email??DBNull.Value};
            if(emailParam.Value == null) { emailParam.Value = DBNull.Value; }
            // lpCategory is sent as an Int. Precision and Scale only matter for decimal
            // parameters, so only the HasValue check on the next line decides between the number
            // and SQL NULL. A category of 0 is sent as the integer 0, while a null category is
            // sent as NULL.
            var lpCategoryParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@LP_CATEGORY", SqlDbType = System.Data.SqlDbType.Int, Precision = 10, Scale = 0, Direction = System.Data.ParameterDirection.Input,Value = (object)lpCategory.GetValueOrDefault() };
            if(!lpCategory.HasValue) { lpCategoryParam.Value = DBNull.Value; }
            var ocoguParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OCOGU", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)ocogu??DBNull.Value};
            if(ocoguParam.Value == null) { ocoguParam.Value = DBNull.Value; }
            var okatoParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKATO", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)okato??DBNull.Value};
            if(okatoParam.Value == null) { okatoParam.Value = DBNull.Value; }
            var fssRegNumberParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@FSS_REG_NUMBER", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)fssRegNumber??DBNull.Value};
            if(fssRegNumberParam.Value == null) { fssRegNumberParam.Value = DBNull.Value; }
            var fssAddCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@FSS_ADD_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)fssAddCode??DBNull.Value};
            if(fssAddCodeParam.Value == null) { fssAddCodeParam.Value = DBNull.Value; }
            var oktmoParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKTMO", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)oktmo??DBNull.Value};
            if(oktmoParam.Value == null) { oktmoParam.Value = DBNull.Value; }
            // innRegCertificateId follows the same Guid-to-NULL rule as @ID. It sits between
            // string parameters in the EXEC list, and its position there matters as much as its
            // name.
            var innRegCertificateIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@INN_REG_CERTIFICATE_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)innRegCertificateId.GetValueOrDefault() };
            if(!innRegCertificateId.HasValue) { innRegCertificateIdParam.Value = DBNull.Value; }
            var okfsCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKFS_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)okfsCode??DBNull.Value};
            if(okfsCodeParam.Value == null) { okfsCodeParam.Value = DBNull.Value; }
            var okfsNameParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKFS_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, Direction = System.Data.ParameterDirection.Input,Value = (object)okfsName??DBNull.Value};
            if(okfsNameParam.Value == null) { okfsNameParam.Value = DBNull.Value; }
            var okopfCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKOPF_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)okopfCode??DBNull.Value};
            if(okopfCodeParam.Value == null) { okopfCodeParam.Value = DBNull.Value; }
            var okopfNameParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@OKOPF_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, Direction = System.Data.ParameterDirection.Input,Value = (object)okopfName??DBNull.Value};
            if(okopfNameParam.Value == null) { okopfNameParam.Value = DBNull.Value; }
            // bookRegNum and the following bookOrderNum are both capped at 32 characters.
            var bookRegNumParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@BOOK_REG_NUM", SqlDbType = System.Data.SqlDbType.VarChar, Size = 32, Direction = System.Data.ParameterDirection.Input,Value = (object)bookRegNum??DBNull.Value};
            if(bookRegNumParam.Value == null) { bookRegNumParam.Value = DBNull.Value; }
            var bookOrderNumParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@BOOK_ORDER_NUM", SqlDbType = System.Data.SqlDbType.VarChar, Size = 32, Direction = System.Data.ParameterDirection.Input,Value = (object)bookOrderNum??DBNull.Value};
            if(bookOrderNumParam.Value == null) { bookOrderNumParam.Value = DBNull.Value; }
            // @procResult is an Output parameter with no input value. The "EXEC @procResult = ..."
            // form stores the procedure's RETURN status in it. SQL Server sets that status to 0
            // when the procedure ends without an explicit RETURN value.
            var procResultParam = new System.Data.SqlClient.SqlParameter
                 {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};

            // ExecuteSqlCommand returns a count of affected rows, which is discarded, so the
            // method's result comes only from @procResult. Placeholders in the text are matched to
            // the SqlParameter objects by ParameterName. The array order therefore need not follow
            // the text, but every placeholder needs a parameter with exactly that name. A
            // SqlException raised while running the procedure propagates out of this call, and the
            // return status is then never read.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateLegalPerson] @ID, @SUBJECT_ID, @REG_ADDRESS_ID, @IS_SAME_ADDRESS, @POST_ADDRESS_ID, @OGRN, @PFR_NUMBER, @OKPO, @INDUSTRY_NAME, @OKVED_CODE, @OKVED_NAME, @PHONE, @FAX, @EMAIL, @LP_CATEGORY, @OCOGU, @OKATO, @FSS_REG_NUMBER, @FSS_ADD_CODE, @OKTMO, @INN_REG_CERTIFICATE_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM", idParam, subjectIdParam, regAddressIdParam, isSameAddressParam, postAddressIdParam, ogrnParam, pfrNumberParam, okpoParam, industryNameParam, okvedCodeParam, okvedNameParam, phoneParam, faxParam, emailParam, lpCategoryParam, ocoguParam, okatoParam, fssRegNumberParam, fssAddCodeParam, oktmoParam, innRegCertificateIdParam, okfsCodeParam, okfsNameParam, okopfCodeParam, okopfNameParam, bookRegNumParam, bookOrderNumParam, procResultParam);
            // Value is filled only after the command completes, so this read must stay after
            // ExecuteSqlCommand. The boxed value is unboxed straight to int: a procedure that
            // executes RETURN 2 makes this method return 2.
            return (int)procResultParam.Value;
        }
        
        /// <summary>
        /// Sends 21 arguments to [dbo].[UpdatePfrAddress] the same way UpdateLegalPerson does, and
        /// returns that procedure's return status. The placeholders are again bound by position on
        /// the server, so the EXEC text must keep the procedure's parameter order. The address
        /// arrives in three forms: structured area, city, locality, street, house, build and
        /// apartment fields; a parallel set of ab-prefixed fields with their own widths; and a
        /// free-text nonStruct value.
        /// </summary>
        public int UpdatePfrAddress(Nullable<System.Guid> id, Nullable<byte> addressType, string kladrCode, Nullable<int> countryId, string zipCode, Nullable<int> regionId, string area, string city, string locality, string street, string house, string build, string apartment, string abArea, string abCity, string abLocality, string abStreet, string abHouse, string abBuild, string abApartment, string nonStruct)
        {
            var idParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input,Value = (object)id.GetValueOrDefault() };
            if(!id.HasValue) { idParam.Value = DBNull.Value; }
            // addressType is a byte sent as TinyInt, whose range of 0 to 255 matches byte exactly,
            // so no value can overflow. After the next line, null is sent as SQL NULL rather than
            // as type 0.
            var addressTypeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@ADDRESS_TYPE", SqlDbType = System.Data.SqlDbType.TinyInt, Precision = 3, Scale = 0, Direction = System.Data.ParameterDirection.Input,Value = (object)addressType.GetValueOrDefault() };
            if(!addressType.HasValue) { addressTypeParam.Value = DBNull.Value; }
            // kladrCode is cut at 25 characters before it is sent.
            var kladrCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@KLADR_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 25, Direction = System.Data.ParameterDirection.Input,Value = (object)kladrCode??DBNull.Value};
            if(kladrCodeParam.Value == null) { kladrCodeParam.Value = DBNull.Value; }
            // countryId, and regionId two parameters below, are Int values with the same null
            // rule. A value of 0 is sent as 0, not as NULL.
            var countryIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@COUNTRY_ID", SqlDbType = System.Data.SqlDbType.Int, Precision = 10, Scale = 0, Direction = System.Data.ParameterDirection.Input,Value = (object)countryId.GetValueOrDefault() };
            if(!countryId.HasValue) { countryIdParam.Value = DBNull.Value; }
            // @ZIP_CODE is capped at 6 characters. A 7-character value, for example one with a
            // trailing space, would be sent as its first 6 characters.
            var zipCodeParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@ZIP_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 6, Direction = System.Data.ParameterDirection.Input,Value = (object)zipCode??DBNull.Value};
            if(zipCodeParam.Value == null) { zipCodeParam.Value = DBNull.Value; }
            var regionIdParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@REGION_ID", SqlDbType = System.Data.SqlDbType.Int, Precision = 10, Scale = 0, Direction = System.Data.ParameterDirection.Input,Value = (object)regionId.GetValueOrDefault() };
            if(!regionId.HasValue) { regionIdParam.Value = DBNull.Value; }
            // area, city, locality and street each allow 50 characters. The house, build and
            // apartment parameters that follow allow only 20.
            var areaParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AREA", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)area??DBNull.Value};
            if(areaParam.Value == null) { areaParam.Value = DBNull.Value; }
            var cityParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@CITY", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)city??DBNull.Value};
            if(cityParam.Value == null) { cityParam.Value = DBNull.Value; }
            var localityParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@LOCALITY", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)locality??DBNull.Value};
            if(localityParam.Value == null) { localityParam.Value = DBNull.Value; }
            var streetParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@STREET", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)street??DBNull.Value};
            if(streetParam.Value == null) { streetParam.Value = DBNull.Value; }
            var houseParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@HOUSE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 20, Direction = System.Data.ParameterDirection.Input,Value = (object)house??DBNull.Value};
            if(houseParam.Value == null) { houseParam.Value = DBNull.Value; }
            var buildParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@BUILD", SqlDbType = System.Data.SqlDbType.VarChar, Size = 20, Direction = System.Data.ParameterDirection.Input,Value = (object)build??DBNull.Value};
            if(buildParam.Value == null) { buildParam.Value = DBNull.Value; }
            var apartmentParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@APARTMENT", SqlDbType = System.Data.SqlDbType.VarChar, Size = 20, Direction = System.Data.ParameterDirection.Input,Value = (object)apartment??DBNull.Value};
            if(apartmentParam.Value == null) { apartmentParam.Value = DBNull.Value; }
            // The ab-prefixed fields do not share widths with their unprefixed counterparts.
            // @AB_AREA allows 50 characters, while @AB_CITY through @AB_APARTMENT allow only 10. A
            // 12-character abCity is therefore sent as 10 characters, even though the same text
            // passed in city would be sent whole.
            var abAreaParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_AREA", SqlDbType = System.Data.SqlDbType.VarChar, Size = 50, Direction = System.Data.ParameterDirection.Input,Value = (object)abArea??DBNull.Value};
            if(abAreaParam.Value == null) { abAreaParam.Value = DBNull.Value; }
            var abCityParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_CITY", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abCity??DBNull.Value};
            if(abCityParam.Value == null) { abCityParam.Value = DBNull.Value; }
            var abLocalityParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_LOCALITY", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abLocality??DBNull.Value};
            if(abLocalityParam.Value == null) { abLocalityParam.Value = DBNull.Value; }
            var abStreetParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_STREET", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abStreet??DBNull.Value};
            if(abStreetParam.Value == null) { abStreetParam.Value = DBNull.Value; }
            var abHouseParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_HOUSE", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abHouse??DBNull.Value};
            if(abHouseParam.Value == null) { abHouseParam.Value = DBNull.Value; }
            var abBuildParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_BUILD", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abBuild??DBNull.Value};
            if(abBuildParam.Value == null) { abBuildParam.Value = DBNull.Value; }
            var abApartmentParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@AB_APARTMENT", SqlDbType = System.Data.SqlDbType.VarChar, Size = 10, Direction = System.Data.ParameterDirection.Input,Value = (object)abApartment??DBNull.Value};
            if(abApartmentParam.Value == null) { abApartmentParam.Value = DBNull.Value; }
            // nonStruct carries up to 255 characters of unstructured address text; anything longer
            // is truncated before sending.
            var nonStructParam = new System.Data.SqlClient.SqlParameter
                { ParameterName = "@NON_STRUCT", SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, Direction = System.Data.ParameterDirection.Input,Value = (object)nonStruct??DBNull.Value};
            if(nonStructParam.Value == null) { nonStructParam.Value = DBNull.Value; }
            // The return status is captured the same way as in UpdateLegalPerson, through this
            // output parameter and the "EXEC @procResult =" prefix.
            var procResultParam = new System.Data.SqlClient.SqlParameter
                 {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};

            // procResultParam must stay in the parameter array. Without it, the @procResult
            // placeholder in the text would have no matching parameter and the server would reject
            // the statement.
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdatePfrAddress] @ID, @ADDRESS_TYPE, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @HOUSE, @BUILD, @APARTMENT, @AB_AREA, @AB_CITY, @AB_LOCALITY, @AB_STREET, @AB_HOUSE, @AB_BUILD, @AB_APARTMENT, @NON_STRUCT", idParam, addressTypeParam, kladrCodeParam, countryIdParam, zipCodeParam, regionIdParam, areaParam, cityParam, localityParam, streetParam, houseParam, buildParam, apartmentParam, abAreaParam, abCityParam, abLocalityParam, abStreetParam, abHouseParam, abBuildParam, abApartmentParam, nonStructParam, procResultParam);
            // Only the integer status comes back; the address values are neither returned nor
            // re-read from the database.
            return (int)procResultParam.Value;
        }
    }
}
