/*
 * Runs a set of SQL Server stored procedures that clear, copy and create document and reference
 * records, and exposes each one as a typed method on the Entity Framework context. Every method
 * follows the same path. It turns each argument into a SqlParameter, mapping null to DBNull.Value,
 * and adds an output parameter for the procedure's integer return status. It then runs one EXEC
 * statement through Database.ExecuteSqlCommand and returns that status to the caller. The methods
 * share no state beyond the context's Database connection and do not call one another, so any
 * order between them is up to the caller.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2SqlDbContext: IB2SqlDbContext
    {
        /// <summary>
        /// Runs BDCalc_UpdateListData_14_1_1078 for one document and part, and returns the
        /// procedure's integer return status. dbName and tbNo reach the procedure only as varchar
        /// parameter values. The EXEC text itself is fixed and is never built from them.
        /// </summary>
        public int BdCalcUpdateListData1411078(Guid? docId, int? partId, string dbName, string tbNo)
        {
            // The (object) cast boxes the nullable Guid, and a Guid? with no value boxes to null.
            // The ?? then swaps in DBNull.Value, which is how SqlClient represents SQL NULL. Every
            // input parameter in this class uses the same pattern, so a missing argument reaches
            // the procedure as NULL and is not rejected here.
            var docIdParam = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)docId) ?? DBNull.Value
            };
            // SqlClient uses Precision and Scale for decimal types, so for an Int they do not
            // change the value sent. An int? of 5 goes as 5, and an int? with no value goes as
            // NULL.
            var partIdParam = new SqlParameter
            {
                ParameterName = "@partId",
                SqlDbType = SqlDbType.Int,
                Direction = ParameterDirection.Input,
                Value = ((object)partId) ?? DBNull.Value,
                Precision = 10,
                Scale = 0
            };
            // Size 50 caps what is sent. SqlClient trims a longer input string to its first 50
            // characters without raising an error, so a 60-character name arrives cut short.
            var dbNameParam = new SqlParameter
            {
                ParameterName = "@DbName",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)dbName) ?? DBNull.Value,
                Size = 50
            };
            // The ParameterName values tie these objects to the names in the EXEC text, so
            // renaming one means changing the SQL string as well. An empty string is sent as an
            // empty varchar, not as NULL; only a null reference becomes NULL.
            var tbNoParam = new SqlParameter
            {
                ParameterName = "@TbNo",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)tbNo) ?? DBNull.Value,
                Size = 50
            };
            // Output-only int. It needs no Size because int is fixed length. SqlClient fills its
            // Value only after the command has run.
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // EXEC @procResult = ... captures the procedure's RETURN status, not a row count, and
            // ExecuteSqlCommand's own rows-affected result is discarded. The arguments are
            // positional, so their order in this text must follow the procedure's declared
            // parameter order. The order of the array does not matter, because parameters bind by
            // name. Database errors surface here as exceptions, before anything is returned.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[BDCalc_UpdateListData_14_1_1078] @docId, @partId, @DbName, @TbNo",
                new []{ docIdParam, partIdParam, dbNameParam, tbNoParam, procResultParam });
                
            // Unboxing needs a boxed int. A procedure without an explicit RETURN gives status 0,
            // so a successful EXEC @var = ... supplies one.
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs ClearCrsTable for a document with two bit flags and returns its status. A flag left
        /// null is sent as NULL, not as false, so the procedure alone decides what an unset flag
        /// means.
        /// </summary>
        public int ClearCrsTable(Guid? docId, bool? isClearTable, bool? isAddData)
        {
            var docIdParam = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)docId) ?? DBNull.Value
            };
            // A bool? reaches the server in three distinct states: true as bit 1, false as bit 0,
            // and no value as NULL.
            var isClearTableParam = new SqlParameter
            {
                ParameterName = "@isClearTable",
                SqlDbType = SqlDbType.Bit,
                Direction = ParameterDirection.Input,
                Value = ((object)isClearTable) ?? DBNull.Value
            };
            var isAddDataParam = new SqlParameter
            {
                ParameterName = "@isAddData",
                SqlDbType = SqlDbType.Bit,
                Direction = ParameterDirection.Input,
                Value = ((object)isAddData) ?? DBNull.Value
            };
            // Same return-status holder as in the other methods. Nothing here reads it before
            // ExecuteSqlCommand has finished.
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Three positional arguments in the order docId, isClearTable, isAddData. Swapping the
            // two flags in this text would silently swap their meaning, because both are bits.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[ClearCrsTable] @docId, @isClearTable, @isAddData",
                new []{ docIdParam, isClearTableParam, isAddDataParam, procResultParam });
                
            // Returns the status unchanged. Whether nonzero means failure is decided by the
            // procedure, not by this method.
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs ClearDocument for a single report id and returns its status. A null id is passed
        /// through as NULL instead of being checked here, so any guard against clearing with no id
        /// has to live in the procedure.
        /// </summary>
        public int ClearDocument(Guid? reportId)
        {
            // The C# name reportId and the SQL name @reportId must match the procedure's call text
            // below. The procedure's own parameter name is not used, because the argument is
            // passed by position.
            var reportIdParam = new SqlParameter
            {
                ParameterName = "@reportId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)reportId) ?? DBNull.Value
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // The statement has a single positional argument, so only the procedure's first
            // parameter receives a value.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[ClearDocument] @reportId",
                new []{ reportIdParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CopyCrsData from one document id to another. It also passes a reference string and
        /// two string lists as table-valued parameters, and returns the procedure's status.
        /// </summary>
        public int CopyCrsData(Guid? oldDocId, Guid? newDocId, string docRefId, System.Data.DataTable cells, System.Data.DataTable notcells)
        {
            var oldDocIdParam = new SqlParameter
            {
                ParameterName = "@oldDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)oldDocId) ?? DBNull.Value
            };
            var newDocIdParam = new SqlParameter
            {
                ParameterName = "@newDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)newDocId) ?? DBNull.Value
            };
            // Size 30 caps the reference id. A 35-character value would reach the procedure as its
            // first 30 characters, with no error raised on the client.
            var docRefIdParam = new SqlParameter
            {
                ParameterName = "@docRefId",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)docRefId) ?? DBNull.Value,
                Size = 30
            };
            // SqlDbType.Structured with TypeName makes SqlClient send the DataTable rows as a
            // value of the dbo.StringListType table type. The DataTable's columns must therefore
            // line up with that type's columns in count, order and compatible types, or execution
            // fails. A DataTable with zero rows is still sent as a table value.
            var cellsParam = new SqlParameter
            {
                ParameterName = "@cells",
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                Value = ((object)cells) ?? DBNull.Value,
                TypeName = "dbo.StringListType"
            };
            // notcells uses the same table type as cells. The procedure tells the two lists apart
            // only by their position in the EXEC text, so swapping them there would exchange their
            // roles without any error.
            var notcellsParam = new SqlParameter
            {
                ParameterName = "@notcells",
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                Value = ((object)notcells) ?? DBNull.Value,
                TypeName = "dbo.StringListType"
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Five positional arguments followed by the output status. The two table-valued
            // parameters are read-only inputs on the server side.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CopyCrsData] @oldDocId, @newDocId, @docRefId, @cells, @notcells",
                new []{ oldDocIdParam, newDocIdParam, docRefIdParam, cellsParam, notcellsParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CopyDocumentData for an old and a new document id and returns its status. Neither
        /// id is checked here for null, equality or existence before the call.
        /// </summary>
        public int CopyDocumentData(Guid? oldDocId, Guid? newDocId)
        {
            var oldDocIdParam = new SqlParameter
            {
                ParameterName = "@oldDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)oldDocId) ?? DBNull.Value
            };
            // Built exactly like oldDocIdParam. The two differ only by name, so the EXEC text
            // alone decides which id is the source and which is the target.
            var newDocIdParam = new SqlParameter
            {
                ParameterName = "@newDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)newDocId) ?? DBNull.Value
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // The order oldDocId then newDocId in this text sets which procedure parameter
            // receives each id.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CopyDocumentData] @oldDocId, @newDocId",
                new []{ oldDocIdParam, newDocIdParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateAddress with an id and twelve address fields and returns its status. Each
        /// string field has its own Size cap, so overlong values are shortened per field rather
        /// than rejected.
        /// </summary>
        public int CreateAddress(Guid? id, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string building, string block, string apartment, string nonStruct)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)id) ?? DBNull.Value
            };
            var kladrCodeParam = new SqlParameter
            {
                ParameterName = "@KLADR_CODE",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)kladrCode) ?? DBNull.Value,
                Size = 25
            };
            // Country and region ids are nullable ints. An unset one becomes NULL, not 0.
            var countryIdParam = new SqlParameter
            {
                ParameterName = "@COUNTRY_ID",
                SqlDbType = SqlDbType.Int,
                Direction = ParameterDirection.Input,
                Value = ((object)countryId) ?? DBNull.Value,
                Precision = 10,
                Scale = 0
            };
            // Size 6 limits the zip code. The 7-character input 1234567 would be sent as 123456.
            var zipCodeParam = new SqlParameter
            {
                ParameterName = "@ZIP_CODE",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)zipCode) ?? DBNull.Value,
                Size = 6
            };
            var regionIdParam = new SqlParameter
            {
                ParameterName = "@REGION_ID",
                SqlDbType = SqlDbType.Int,
                Direction = ParameterDirection.Input,
                Value = ((object)regionId) ?? DBNull.Value,
                Precision = 10,
                Scale = 0
            };
            var areaParam = new SqlParameter
            {
                ParameterName = "@AREA",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)area) ?? DBNull.Value,
                Size = 50
            };
            var cityParam = new SqlParameter
            {
                ParameterName = "@CITY",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)city) ?? DBNull.Value,
                Size = 50
            };
            var localityParam = new SqlParameter
            {
                ParameterName = "@LOCALITY",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)locality) ?? DBNull.Value,
                Size = 50
            };
            var streetParam = new SqlParameter
            {
                ParameterName = "@STREET",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)street) ?? DBNull.Value,
                Size = 50
            };
            // Building, block and apartment are each capped at 20 characters by their Size
            // settings.
            var buildingParam = new SqlParameter
            {
                ParameterName = "@BUILDING",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)building) ?? DBNull.Value,
                Size = 20
            };
            var blockParam = new SqlParameter
            {
                ParameterName = "@BLOCK",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)block) ?? DBNull.Value,
                Size = 20
            };
            var apartmentParam = new SqlParameter
            {
                ParameterName = "@APARTMENT",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)apartment) ?? DBNull.Value,
                Size = 20
            };
            // The free-form NON_STRUCT text has the largest cap here, at 255 characters.
            var nonStructParam = new SqlParameter
            {
                ParameterName = "@NON_STRUCT",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)nonStruct) ?? DBNull.Value,
                Size = 255
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Thirteen positional arguments. Adding a field takes three matching edits: a new
            // SqlParameter, its name at the right place in this text, and an entry in the array.
            // Leaving the name out of the text shifts every later argument by one position.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateAddress] @ID, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @BUILDING, @BLOCK, @APARTMENT, @NON_STRUCT",
                new []{ idParam, kladrCodeParam, countryIdParam, zipCodeParam, regionIdParam, areaParam, cityParam, localityParam, streetParam, buildingParam, blockParam, apartmentParam, nonStructParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateBank for a bank record tied to a legal person id and returns its status.
        /// </summary>
        public int CreateBank(Guid? id, Guid? legalPersonId, string regNumber, string bik, string mfo, string reportReceiver)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)id) ?? DBNull.Value
            };
            var legalPersonIdParam = new SqlParameter
            {
                ParameterName = "@LEGAL_PERSON_ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)legalPersonId) ?? DBNull.Value
            };
            var regNumberParam = new SqlParameter
            {
                ParameterName = "@REG_NUMBER",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)regNumber) ?? DBNull.Value,
                Size = 10
            };
            // Size 9 caps the BIK value. Longer input is trimmed to nine characters and never
            // rejected here.
            var bikParam = new SqlParameter
            {
                ParameterName = "@BIK",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)bik) ?? DBNull.Value,
                Size = 9
            };
            var mfoParam = new SqlParameter
            {
                ParameterName = "@MFO",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)mfo) ?? DBNull.Value,
                Size = 10
            };
            // The report receiver text may be up to 500 characters before SqlClient trims it.
            var reportReceiverParam = new SqlParameter
            {
                ParameterName = "@REPORT_RECEIVER",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)reportReceiver) ?? DBNull.Value,
                Size = 500
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Six positional arguments in the declared order, with the return status captured in
            // @procResult.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateBank] @ID, @LEGAL_PERSON_ID, @REG_NUMBER, @BIK, @MFO, @REPORT_RECEIVER",
                new []{ idParam, legalPersonIdParam, regNumberParam, bikParam, mfoParam, reportReceiverParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateBranchOffice linking three ids and returns its status. All three are Guid?
        /// and may reach the procedure as NULL.
        /// </summary>
        public int CreateBranchOffice(Guid? id, Guid? branchSubjectId, Guid? headTaxPayerId)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)id) ?? DBNull.Value
            };
            // The mixed-case name @Branch_SUBJECT_ID must be spelled the same in the EXEC text for
            // the parameter to bind.
            var branchSubjectIdParam = new SqlParameter
            {
                ParameterName = "@Branch_SUBJECT_ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)branchSubjectId) ?? DBNull.Value
            };
            var headTaxPayerIdParam = new SqlParameter
            {
                ParameterName = "@HEAD_TAX_PAYER_ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)headTaxPayerId) ?? DBNull.Value
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // The argument order is ID, branch subject, then head taxpayer, which fixes how the
            // procedure reads each Guid.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateBranchOffice] @ID, @Branch_SUBJECT_ID, @HEAD_TAX_PAYER_ID",
                new []{ idParam, branchSubjectIdParam, headTaxPayerIdParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateBudgetOrg for a legal person id with a name and a code, and returns its
        /// status.
        /// </summary>
        public int CreateBudgetOrg(Guid? id, Guid? legalPersonId, string rbsName, string rbsCode)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)id) ?? DBNull.Value
            };
            var legalPersonIdParam = new SqlParameter
            {
                ParameterName = "@LEGAL_PERSON_ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)legalPersonId) ?? DBNull.Value
            };
            // The name is capped at 500 characters.
            var rbsNameParam = new SqlParameter
            {
                ParameterName = "@RBS_NAME",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)rbsName) ?? DBNull.Value,
                Size = 500
            };
            // The code is capped at 32 characters. A longer value would be cut to its first 32
            // characters before it reaches the server.
            var rbsCodeParam = new SqlParameter
            {
                ParameterName = "@RBS_CODE",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)rbsCode) ?? DBNull.Value,
                Size = 32
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateBudgetOrg] @ID, @LEGAL_PERSON_ID, @RBS_NAME, @RBS_CODE",
                new []{ idParam, legalPersonIdParam, rbsNameParam, rbsCodeParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateCertificate with an id, type, series, number, issue date and issuing
        /// organisation, and returns its status.
        /// </summary>
        public int CreateCertificate(Guid? id, int? typeId, string series, string number, DateTime? issueDate, string issueOrgCode, string issueOrg)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "@ID",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)id) ?? DBNull.Value
            };
            var typeIdParam = new SqlParameter
            {
                ParameterName = "@TYPE_ID",
                SqlDbType = SqlDbType.Int,
                Direction = ParameterDirection.Input,
                Value = ((object)typeId) ?? DBNull.Value,
                Precision = 10,
                Scale = 0
            };
            // Series and number have separate caps of 15 and 25 characters.
            var seriesParam = new SqlParameter
            {
                ParameterName = "@SERIES",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)series) ?? DBNull.Value,
                Size = 15
            };
            var numberParam = new SqlParameter
            {
                ParameterName = "@NUMBER",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)number) ?? DBNull.Value,
                Size = 25
            };
            // DateTime2 covers the full .NET DateTime range. DateTime.MinValue, in year 1, can
            // therefore be sent, whereas SqlDbType.DateTime would reject anything before 1753 on
            // the client. A null issueDate is sent as NULL.
            var issueDateParam = new SqlParameter
            {
                ParameterName = "@ISSUE_DATE",
                SqlDbType = SqlDbType.DateTime2,
                Direction = ParameterDirection.Input,
                Value = ((object)issueDate) ?? DBNull.Value
            };
            var issueOrgCodeParam = new SqlParameter
            {
                ParameterName = "@ISSUE_ORG_CODE",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)issueOrgCode) ?? DBNull.Value,
                Size = 20
            };
            // The issuing organisation is capped at 250 characters, while its code is capped at
            // 20.
            var issueOrgParam = new SqlParameter
            {
                ParameterName = "@ISSUE_ORG",
                SqlDbType = SqlDbType.VarChar,
                Direction = ParameterDirection.Input,
                Value = ((object)issueOrg) ?? DBNull.Value,
                Size = 250
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Seven positional arguments. Changing the order in this text alters which procedure
            // parameter each value lands in, even though the array stays the same.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateCertificate] @ID, @TYPE_ID, @SERIES, @NUMBER, @ISSUE_DATE, @ISSUE_ORG_CODE, @ISSUE_ORG",
                new []{ idParam, typeIdParam, seriesParam, numberParam, issueDateParam, issueOrgCodeParam, issueOrgParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateCorrDocCrs for an old and a new document id and returns its status. It takes
        /// the same two arguments as CopyDocumentData but calls a different procedure.
        /// </summary>
        public int CreateCorrDocCrs(Guid? oldDocId, Guid? newDocId)
        {
            var oldDocIdParam = new SqlParameter
            {
                ParameterName = "@oldDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)oldDocId) ?? DBNull.Value
            };
            var newDocIdParam = new SqlParameter
            {
                ParameterName = "@newDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)newDocId) ?? DBNull.Value
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // Argument order is oldDocId then newDocId, with the status captured the same way as
            // in the other methods.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateCorrDocCrs] @oldDocId, @newDocId",
                new []{ oldDocIdParam, newDocIdParam, procResultParam });
                
            return (int) procResultParam.Value;
        }

        /// <summary>
        /// Runs CreateCorrectedDocument and returns only the procedure's status. newDocId is an
        /// input that the caller supplies, not an output, so the method never hands back a
        /// generated id.
        /// </summary>
        public int CreateCorrectedDocument(Guid? oldDocId, bool? copyPrevData, Guid? newDocId)
        {
            var oldDocIdParam = new SqlParameter
            {
                ParameterName = "@oldDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)oldDocId) ?? DBNull.Value
            };
            // copyPrevData has three states: true, false, or NULL when left unset. An unset value
            // leaves its handling to the procedure.
            var copyPrevDataParam = new SqlParameter
            {
                ParameterName = "@copyPrevData",
                SqlDbType = SqlDbType.Bit,
                Direction = ParameterDirection.Input,
                Value = ((object)copyPrevData) ?? DBNull.Value
            };
            var newDocIdParam = new SqlParameter
            {
                ParameterName = "@newDocId",
                SqlDbType = SqlDbType.UniqueIdentifier,
                Direction = ParameterDirection.Input,
                Value = ((object)newDocId) ?? DBNull.Value
            };
            var procResultParam = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = ParameterDirection.Output
            };
            
            // The text puts copyPrevData between the two ids, so the order here differs from the
            // other copy methods and has to follow this procedure's own parameter list.
            Database.ExecuteSqlCommand(
            	@"EXEC @procResult = [dbo].[CreateCorrectedDocument] @oldDocId, @copyPrevData, @newDocId",
                new []{ oldDocIdParam, copyPrevDataParam, newDocIdParam, procResultParam });
                
            // Returns the status once execution completes. The cast relies on the return value
            // being a boxed int.
            return (int) procResultParam.Value;
        }
    }
}
