using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        public int CreateReportStream(System.Guid? id, string name, System.Guid? senderId, System.Guid? receiverId, System.Guid? receiverId2, string kpp, int? reportStreamTypeCode, string okato, string oktmo, string fssSubcode, string tfomsNumber, System.DateTime? clientTodate, bool? isHeadSign, System.Guid? headSignId, bool? isEnvoySign, System.Guid? envoySignId, bool? isAccGeneralSign, System.Guid? accGeneralSignId, bool? isExecutorSign, System.Guid? executorSignId, bool? autoName, string ofrAbonentCode, byte? ofrDeclarantType, string swiftCode, string ofrNationalBic, string ofrForeignTaxCode, string tfomsNumberSelf, string ofrForeignName, bool? issecondreceiver, string rfmidentifier, int? lastMonth, int? lastYear)
        {
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var nameParam = new SqlParameter { ParameterName = "@NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = name ?? (object) DBNull.Value, Size = 500 };
            var senderIdParam = new SqlParameter { ParameterName = "@SENDER_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = senderId ?? (object) DBNull.Value };
            var receiverIdParam = new SqlParameter { ParameterName = "@RECEIVER_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = receiverId ?? (object) DBNull.Value };
            var receiverId2Param = new SqlParameter { ParameterName = "@RECEIVER_ID2", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = receiverId2 ?? (object) DBNull.Value };
            var kppParam = new SqlParameter { ParameterName = "@KPP", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = kpp ?? (object) DBNull.Value, Size = 9 };
            var reportStreamTypeCodeParam = new SqlParameter { ParameterName = "@REPORT_STREAM_TYPE_CODE", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value = reportStreamTypeCode ?? (object) DBNull.Value, Precision = 10, Scale = 0 };
            var okatoParam = new SqlParameter { ParameterName = "@OKATO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okato ?? (object) DBNull.Value, Size = 11 };
            var oktmoParam = new SqlParameter { ParameterName = "@OKTMO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = oktmo ?? (object) DBNull.Value, Size = 11 };
            var fssSubcodeParam = new SqlParameter { ParameterName = "@FSS_SUBCODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = fssSubcode ?? (object) DBNull.Value, Size = 5 };
            var tfomsNumberParam = new SqlParameter { ParameterName = "@TFOMS_NUMBER", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = tfomsNumber ?? (object) DBNull.Value, Size = 15 };
            var clientTodateParam = new SqlParameter { ParameterName = "@client_todate", SqlDbType = SqlDbType.Date, Direction = ParameterDirection.Input, Value = clientTodate ?? (object) DBNull.Value };
            var isHeadSignParam = new SqlParameter { ParameterName = "@IsHeadSign", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = isHeadSign ?? (object) DBNull.Value };
            var headSignIdParam = new SqlParameter { ParameterName = "@HeadSignId", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = headSignId ?? (object) DBNull.Value };
            var isEnvoySignParam = new SqlParameter { ParameterName = "@IsEnvoySign", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = isEnvoySign ?? (object) DBNull.Value };
            var envoySignIdParam = new SqlParameter { ParameterName = "@EnvoySignId", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = envoySignId ?? (object) DBNull.Value };
            var isAccGeneralSignParam = new SqlParameter { ParameterName = "@IsAccGeneralSign", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = isAccGeneralSign ?? (object) DBNull.Value };
            var accGeneralSignIdParam = new SqlParameter { ParameterName = "@AccGeneralSignId", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = accGeneralSignId ?? (object) DBNull.Value };
            var isExecutorSignParam = new SqlParameter { ParameterName = "@IsExecutorSign", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = isExecutorSign ?? (object) DBNull.Value };
            var executorSignIdParam = new SqlParameter { ParameterName = "@ExecutorSignId", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = executorSignId ?? (object) DBNull.Value };
            var autoNameParam = new SqlParameter { ParameterName = "@AutoName", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = autoName ?? (object) DBNull.Value };
            var ofrAbonentCodeParam = new SqlParameter { ParameterName = "@OFR_ABONENT_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = ofrAbonentCode ?? (object) DBNull.Value, Size = 50 };
            var ofrDeclarantTypeParam = new SqlParameter { ParameterName = "@OFR_DECLARANT_TYPE", SqlDbType = SqlDbType.TinyInt, Direction = ParameterDirection.Input, Value = ofrDeclarantType ?? (object) DBNull.Value, Precision = 3, Scale = 0 };
            var swiftCodeParam = new SqlParameter { ParameterName = "@SWIFT_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = swiftCode ?? (object) DBNull.Value, Size = 50 };
            var ofrNationalBicParam = new SqlParameter { ParameterName = "@OFR_NATIONAL_BIC", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = ofrNationalBic ?? (object) DBNull.Value, Size = 50 };
            var ofrForeignTaxCodeParam = new SqlParameter { ParameterName = "@OFR_FOREIGN_TAX_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = ofrForeignTaxCode ?? (object) DBNull.Value, Size = 50 };
            var tfomsNumberSelfParam = new SqlParameter { ParameterName = "@TFOMS_NUMBER_SELF", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = tfomsNumberSelf ?? (object) DBNull.Value, Size = 15 };
            var ofrForeignNameParam = new SqlParameter { ParameterName = "@OFR_FOREIGN_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = ofrForeignName ?? (object) DBNull.Value, Size = 150 };
            var issecondreceiverParam = new SqlParameter { ParameterName = "@ISSECONDRECEIVER", SqlDbType = SqlDbType.Bit, Direction = ParameterDirection.Input, Value = issecondreceiver ?? (object) DBNull.Value };
            var rfmidentifierParam = new SqlParameter { ParameterName = "@RFMIDENTIFIER", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = rfmidentifier ?? (object) DBNull.Value, Size = 40 };
            var lastMonthParam = new SqlParameter { ParameterName = "@LastMonth", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value = lastMonth ?? (object) DBNull.Value, Precision = 10, Scale = 0 };
            var lastYearParam = new SqlParameter { ParameterName = "@LastYear", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Input, Value = lastYear ?? (object) DBNull.Value, Precision = 10, Scale = 0 };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateReportStream] @ID, @NAME, @SENDER_ID, @RECEIVER_ID, @RECEIVER_ID2, @KPP, @REPORT_STREAM_TYPE_CODE, @OKATO, @OKTMO, @FSS_SUBCODE, @TFOMS_NUMBER, @client_todate, @IsHeadSign, @HeadSignId, @IsEnvoySign, @EnvoySignId, @IsAccGeneralSign, @AccGeneralSignId, @IsExecutorSign, @ExecutorSignId, @AutoName, @OFR_ABONENT_CODE, @OFR_DECLARANT_TYPE, @SWIFT_CODE, @OFR_NATIONAL_BIC, @OFR_FOREIGN_TAX_CODE, @TFOMS_NUMBER_SELF, @OFR_FOREIGN_NAME, @ISSECONDRECEIVER, @RFMIDENTIFIER, @LastMonth, @LastYear", idParam, nameParam, senderIdParam, receiverIdParam, receiverId2Param, kppParam, reportStreamTypeCodeParam, okatoParam, oktmoParam, fssSubcodeParam, tfomsNumberParam, clientTodateParam, isHeadSignParam, headSignIdParam, isEnvoySignParam, envoySignIdParam, isAccGeneralSignParam, accGeneralSignIdParam, isExecutorSignParam, executorSignIdParam, autoNameParam, ofrAbonentCodeParam, ofrDeclarantTypeParam, swiftCodeParam, ofrNationalBicParam, ofrForeignTaxCodeParam, tfomsNumberSelfParam, ofrForeignNameParam, issecondreceiverParam, rfmidentifierParam, lastMonthParam, lastYearParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int CreateSelfEmployed(System.Guid? id, string ogrnip, string pfrRegnum, string pfrRegnumSelf, string fssRegnum, string fssRegnumSelf, string okvedCode, string okvedName, string okpo, System.Guid? privatePersonId, string okfsCode, string okfsName, string okopfCode, string okopfName, string bookRegNum, string bookOrderNum, string oktmo)
        {
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var ogrnipParam = new SqlParameter { ParameterName = "@OGRNIP", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = ogrnip ?? (object) DBNull.Value, Size = 15 };
            var pfrRegnumParam = new SqlParameter { ParameterName = "@PFR_REGNUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = pfrRegnum ?? (object) DBNull.Value, Size = 14 };
            var pfrRegnumSelfParam = new SqlParameter { ParameterName = "@PFR_REGNUM_SELF", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = pfrRegnumSelf ?? (object) DBNull.Value, Size = 14 };
            var fssRegnumParam = new SqlParameter { ParameterName = "@FSS_REGNUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = fssRegnum ?? (object) DBNull.Value, Size = 10 };
            var fssRegnumSelfParam = new SqlParameter { ParameterName = "@FSS_REGNUM_SELF", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = fssRegnumSelf ?? (object) DBNull.Value, Size = 10 };
            var okvedCodeParam = new SqlParameter { ParameterName = "@OKVED_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okvedCode ?? (object) DBNull.Value, Size = 10 };
            var okvedNameParam = new SqlParameter { ParameterName = "@OKVED_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okvedName ?? (object) DBNull.Value, Size = 255 };
            var okpoParam = new SqlParameter { ParameterName = "@OKPO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okpo ?? (object) DBNull.Value, Size = 10 };
            var privatePersonIdParam = new SqlParameter { ParameterName = "@PRIVATE_PERSON_ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = privatePersonId ?? (object) DBNull.Value };
            var okfsCodeParam = new SqlParameter { ParameterName = "@OKFS_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okfsCode ?? (object) DBNull.Value, Size = 50 };
            var okfsNameParam = new SqlParameter { ParameterName = "@OKFS_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okfsName ?? (object) DBNull.Value, Size = 255 };
            var okopfCodeParam = new SqlParameter { ParameterName = "@OKOPF_CODE", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okopfCode ?? (object) DBNull.Value, Size = 50 };
            var okopfNameParam = new SqlParameter { ParameterName = "@OKOPF_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = okopfName ?? (object) DBNull.Value, Size = 255 };
            var bookRegNumParam = new SqlParameter { ParameterName = "@BOOK_REG_NUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = bookRegNum ?? (object) DBNull.Value, Size = 32 };
            var bookOrderNumParam = new SqlParameter { ParameterName = "@BOOK_ORDER_NUM", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = bookOrderNum ?? (object) DBNull.Value, Size = 32 };
            var oktmoParam = new SqlParameter { ParameterName = "@OKTMO", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = oktmo ?? (object) DBNull.Value, Size = 50 };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateSelfEmployed] @ID, @OGRNIP, @PFR_REGNUM, @PFR_REGNUM_SELF, @FSS_REGNUM, @FSS_REGNUM_SELF, @OKVED_CODE, @OKVED_NAME, @OKPO, @PRIVATE_PERSON_ID, @OKFS_CODE, @OKFS_NAME, @OKOPF_CODE, @OKOPF_NAME, @BOOK_REG_NUM, @BOOK_ORDER_NUM, @OKTMO", idParam, ogrnipParam, pfrRegnumParam, pfrRegnumSelfParam, fssRegnumParam, fssRegnumSelfParam, okvedCodeParam, okvedNameParam, okpoParam, privatePersonIdParam, okfsCodeParam, okfsNameParam, okopfCodeParam, okopfNameParam, bookRegNumParam, bookOrderNumParam, oktmoParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int CreateSubject(System.Guid? id, string inn, string kpp, string shortName, short? type, string fullName)
        {
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var innParam = new SqlParameter { ParameterName = "@INN", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = inn ?? (object) DBNull.Value, Size = 12 };
            var kppParam = new SqlParameter { ParameterName = "@KPP", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = kpp ?? (object) DBNull.Value, Size = 9 };
            var shortNameParam = new SqlParameter { ParameterName = "@SHORT_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = shortName ?? (object) DBNull.Value, Size = 500 };
            var typeParam = new SqlParameter { ParameterName = "@TYPE", SqlDbType = SqlDbType.SmallInt, Direction = ParameterDirection.Input, Value = type ?? (object) DBNull.Value, Precision = 5, Scale = 0 };
            var fullNameParam = new SqlParameter { ParameterName = "@FULL_NAME", SqlDbType = SqlDbType.VarChar, Direction = ParameterDirection.Input, Value = fullName ?? (object) DBNull.Value, Size = 500 };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateSubject] @ID, @INN, @KPP, @SHORT_NAME, @TYPE, @FULL_NAME", idParam, innParam, kppParam, shortNameParam, typeParam, fullNameParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int CreateTaxPayer(System.Guid? id, System.Guid? subjectId, short? taxPayerType)
        {
            var idParam = new SqlParameter { ParameterName = "@id", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var subjectIdParam = new SqlParameter { ParameterName = "@subject_id", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = subjectId ?? (object) DBNull.Value };
            var taxPayerTypeParam = new SqlParameter { ParameterName = "@tax_payer_type", SqlDbType = SqlDbType.SmallInt, Direction = ParameterDirection.Input, Value = taxPayerType ?? (object) DBNull.Value, Precision = 5, Scale = 0 };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateTaxPayer] @id, @subject_id, @tax_payer_type", idParam, subjectIdParam, taxPayerTypeParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int DeleteBank(System.Guid? id)
        {
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteBank] @ID", idParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int DeleteDocument(System.Guid? reportId)
        {
            var reportIdParam = new SqlParameter { ParameterName = "@reportId", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = reportId ?? (object) DBNull.Value };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteDocument] @reportId", reportIdParam, procResultParam);
            return (int) procResultParam.Value;
        }

        public int DeleteEmployee(System.Guid? id)
        {
            var idParam = new SqlParameter { ParameterName = "@ID", SqlDbType = SqlDbType.UniqueIdentifier, Direction = ParameterDirection.Input, Value = id ?? (object) DBNull.Value };
            var procResultParam = new SqlParameter { ParameterName = "@procResult", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteEmployee] @ID", idParam, procResultParam);
            return (int) procResultParam.Value;
        }

    }

}
