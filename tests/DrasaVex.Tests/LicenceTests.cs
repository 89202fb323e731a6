/*
 * Runs the licence engine inside the test process, with the server's database calls answered by a
 * proxy. The static constructor puts a DbPortal transparent proxy into the server portal's private
 * static fServer field, then opens a WCF host for the query service on a local port so the
 * client's SolverRequest can reach it. Ask goes straight to WcfSolverPortal.SingleCall.
 * DocsInPeriod is state shared between the tests and the proxy: a test sets it before asking, and
 * the proxy reads it on every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using DrasaVex.InternalServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DrasaVex.Client.Solver;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Solver;
using DrasaVex.Server.Solver.WcfQueryDispatcher;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>
    /// The licence engine (002) run in-process behind its query dispatcher, with the database side
    /// answered by a test portal that holds one taxpayer's FNS and PFR streams and no licence; the client (010)
    /// turns the engine's answers into its limits and messages. No key, no TestNewLics value.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// The answer to GetDocTypesCountInPeriod. It is static, so it keeps whatever the last test
        /// set; tests that depend on it set it first.
        /// </summary>
        static int DocsInPeriod;
        /// <summary>
        /// Both stream ids appear in the proxy's stream table with the same INN and KPP; one is an
        /// FNS stream and the other a PFR stream.
        /// </summary>
        static readonly Guid Stream = new Guid("6f1c2d1e-0000-4000-8000-000000000001");
        static readonly Guid PfrStream = new Guid("6f1c2d1e-0000-4000-8000-000000000002");

        /// <summary>What the server's database would answer: one FNS stream, no licence records.</summary>
        class DbPortal : RealProxy
        {
            /// <summary>
            /// Queries listed here are answered with an empty table of string columns, named by
            /// splitting the entry at spaces.
            /// </summary>
            static readonly Dictionary<string, string> Tables = new Dictionary<string, string> {
                { "GetAllPeriodsList", "ID Year MonthID BegDate EndDate LevelID" },
                { "GetTemplatesList", "ID TemplTypeID BegDate EndDate DocFormNum CanCorrect CanInstantiate ExportFormatType AltName ScatterToTemplTypeID AttachmentsSet Disabled SignExec ReceiverType" },
                { "GetTemplatesFoldersList", "TemplateID FolderID" },
                { "GetTemplTypesList", "ID TypeName Description RegularName KND IsAccumulable ScaleIndex GroupNo OrderNum" },
            };
            public DbPortal() : base(typeof(ISolverToServerQueries)) { }
            /// <summary>
            /// Answers are chosen by method name first, then by return type. DateTime gives now,
            /// List&lt;&gt; a new empty list, OiDataTable an empty table, and any other value type
            /// its default (zero, false, an empty Guid). void and every other reference type give
            /// null.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var m = (MethodInfo)call.MethodBase;
                object ret = null;
                if (m.Name == "GetAccStreamsForSolver" || m.Name == "GetAccStreamsForMapSolver")
                {
                    // AddRow fills the columns by position, so each row must give its 13 values in
                    // the order of the 13 columns declared here.
                    var t = new OiDataTable("AccStreamID", typeof(Guid), "Nature", typeof(int), "AccStreamName", typeof(string),
                        "Inn", typeof(string), "Kpp", typeof(string), "Category", typeof(int), "Giin", typeof(string),
                        "AccStreamType", typeof(int), "TaxpayerName", typeof(string), "ContoraCode1", typeof(string),
                        "ContoraCode2", typeof(string), "LastYear", typeof(int), "LastMonth", typeof(int));
                    t.AddRow(Stream, (int)PersonNature.LegalPerson, "ООО Тест", "7707083893", "770701001", (int)TaxPayerTypeEnum.Osno,
                        "", (int)ReportStreamType.Fns, "ООО Тест", "7707", "", 0, 0);
                    // Differs from the FNS row only in id, stream type and first office code.
                    t.AddRow(PfrStream, (int)PersonNature.LegalPerson, "ООО Тест", "7707083893", "770701001", (int)TaxPayerTypeEnum.Osno,
                        "", (int)ReportStreamType.Pfr, "ООО Тест", "087001", "", 0, 0);
                    ret = t;
                }
                else if (Tables.TryGetValue(m.Name, out var cols))
                {
                    var t = new OiDataTable();
                    foreach (var c in cols.Split(' ')) t.AddColumn(c, typeof(string));
                    ret = t;
                }
                else if (m.Name == "GetDocTypesCountInPeriod") ret = DocsInPeriod;
                else if (m.ReturnType == typeof(DateTime)) ret = DateTime.Now;
                else if (m.ReturnType.IsGenericType && m.ReturnType.GetGenericTypeDefinition() == typeof(List<>)) ret = Activator.CreateInstance(m.ReturnType);
                else if (m.ReturnType == typeof(OiDataTable)) ret = new OiDataTable();
                else if (m.ReturnType.IsValueType && m.ReturnType != typeof(void)) ret = Activator.CreateInstance(m.ReturnType);
                // The message carries the return value and no out arguments.
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        static LicenceTests()
        {
            // GetType with true throws if the type is not found. GetField returns null for a
            // missing field, and SetValue on that null fails at once. The null target is what sets
            // a static field.
            var portal = typeof(WcfSolverPortal).Assembly.GetType("DrasaVex.Server.Solver.Server.SolverToServerPortal", true);
            portal.GetField("fServer", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new DbPortal().GetTransparentProxy());
            // The host is opened once per process, by the static constructor. It takes streamed
            // messages of any size up to int.MaxValue and uses no security.
            var host = new ServiceHost(typeof(B2WcfQueries));
            host.AddServiceEndpoint(typeof(IB2WcfQueries), new NetTcpBinding(SecurityMode.None) { TransferMode = TransferMode.Streamed,
                MaxReceivedMessageSize = int.MaxValue }, "net.tcp://127.0.0.1:19931/server/WcfQueries");
            host.Open(); // the client side (010) reaches the engine through its own query path (App.config)
        }

        /// <summary>
        /// SingleCall returns an object array whose first element is the answer; a wrong T makes
        /// the cast throw.
        /// </summary>
        static T Ask<T>(QueryType aType, params object[] aArgs) => (T)((object[])WcfSolverPortal.SingleCall((int)aType, aArgs))[0];

        /// <summary>
        /// Asks for March of the previous year on the FNS stream.
        /// </summary>
        static TrSolvRequestData Request(Guid aTemplType) => new TrSolvRequestData
            { AccStreamID = Stream, PeriodYear = DateTime.Today.Year - 1, PeriodMonthID = B2WMonth.Month03, TemplTypeID = aTemplType };

        [Fact]
        public void EngineRefusesALicenceWhoseSignatureDoesNotVerify()
        {
            // The record carries the same INN and KPP as the FNS stream the proxy answers. The
            // refusal is expected as IsBad together with a non-empty ErrorMessage.
            var rec = new SolvRecord { ID = Guid.NewGuid(), MainType = (int)SolvMainType.Imns, BindType = (int)SolvBindType.Inn_Kpp,
                SubType = (int)SolvSubType.Imns_Osno, Inn = "7707083893", Kpp = "770701001", UsersCount = 5,
                TermYear = DateTime.Today.Year + 1, TermMonth = 12, KeyNum = 1, Signature = Convert.ToBase64String(new byte[64]) };
            var answer = Ask<SolvRecord>(QueryType.Solver_ValidateLic, rec);
            Assert.True(answer.IsBad);
            // the licence dictionaries hold one caption per kind under the names the engine uses
            Assert.Equal("Отчетность в ФНС", DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.MtImns));
            Assert.Equal("FATCA 8966: ПРОФ", DrasaVex.Solver.LicsCommon.SolvDicts.GetSubTypeName(SolvSubType.ClubFatcaCorrByTurn));
            Assert.False(string.IsNullOrEmpty(answer.ErrorMessage));
        }

        [Fact]
        public void WithoutALicenceThePeriodIsInBaseModeAndTheClientSaysSo()
        {
            Assert.True(SolverEngine.IsEngineEnabled());
            // Guid.Empty is passed as the template type for the period-only question.
            var power = Ask<TrSolvResponse>(QueryType.Solver_SolvePeriodForDecoration, Request(Guid.Empty)).Power;
            Assert.NotEqual(SolvPower.Full, power);

            // grid rows: the engine's limits for a big VAT document, and the message 010 builds from them
            var dyn = Ask<TrSolvDynResponse>(QueryType.Solver_SolveDynamicsForDocument, Request(B2DocForms.NdsBig.Type_Guid));
            Assert.NotEqual(SolvPower.Full, dyn.Power);
            // The limit must be a real bound, above 0 and below 10^9, and the client's message
            // must quote it after "не более".
            Assert.True(dyn.RowsLimit > 0 && dyn.RowsLimit < 1000000000, "rows limit " + dyn.RowsLimit);
            var text = SolvMessages.GetMessage_DynamicExceededOnImport(SolvMessage.CanNotRows, dyn);
            Console.WriteLine("engine: {0}, rows {1}, sheets {2}; client: {3}", dyn.Power, dyn.RowsLimit, dyn.SheetsLimit, text);
            Assert.Contains("не более " + dyn.RowsLimit, text);
        }
    
        [Fact]
        public void WithoutALicenceTheDocumentCountInAPeriodIsLimited()
        {
            var request = Request(Guid.NewGuid());
            request.PeriodYear = DateTime.Today.Year; // base mode covers the current periods only
            request.PeriodMonthID = B2WMonth.Month01 + (DateTime.Today.Month - 1);
            request.PeriodID = Guid.NewGuid();
            // With 0 documents already in the period the creation is granted in Gray power; after
            // setting 1000 the same request is refused with a limit message.
            DocsInPeriod = 0;
            var first = Ask<TrSolvOperResponse>(QueryType.Solver_SolveDocCreate, request);
            Assert.True(first.IsGranted);
            Assert.Equal(SolvPower.Gray, first.Power);
            DocsInPeriod = 1000;
            var over = Ask<TrSolvOperResponse>(QueryType.Solver_SolveDocCreate, request);
            Assert.False(over.IsGranted);
            Assert.Contains("не более", over.ErrorMessage);
            Console.WriteLine("engine: " + over.ErrorMessage);
            // The client's caption for the refused answer's power must be the Gray limit caption.
            Assert.Equal(SolvMessages.cStdCaptionLimit_Gray, SolvMessages.GetCaption_StdLimit(over.Power));
        }

        [Fact]
        public void WithoutALicenceAPfrDocumentHoldsOnePersonInFull()
        {
            // Month01 + (Month − 1) maps today's month onto the enum; in May, for example, it
            // gives Month01 + 4.
            var month = B2WMonth.Month01 + (DateTime.Today.Month - 1);
            var answer = Ask<TrSolvResponse>(QueryType.SolverSolvePeriodAndDocument,
                new TrSolvRequestData { AccStreamID = PfrStream, PeriodYear = DateTime.Today.Year, PeriodMonthID = month, TemplTypeID = Guid.NewGuid() });
            Assert.Equal(SolvPower.Gray, answer.Power);
            // what the SZV-M editor and its export ask (010 SolverRequest): base mode's one person
            Assert.Equal(1, new SolverRequest(true).GetPfrWorkersLimit(PfrStream, DateTime.Today.Year, month, Guid.NewGuid()));
            // Two persons in the editor against the engine's answer: the warning text must say the
            // count is limited to 1.
            SolvMessages.GetMessage_SubDocsLimitExceededWarningInEditor(answer.Power, answer.WorkersCount, 2, out var text, out var caption);
            Assert.Contains("ограничено 1.", text);
        }
    
        [Fact]
        public void TheClientsOwnRequestGetsTheBaseModeLimitsFromTheServer()
        {
            // This request goes through the client's own query path to the host opened above. For
            // the current period it must give Basic power with a row limit of 1, and a period
            // three years back must not get Full power.
            var request = new SolverRequest(true);
            var dyn = request.GetDynamicsLimits(Stream, DateTime.Today.Year, B2WMonth.Month01 + (DateTime.Today.Month - 1), B2DocForms.NdsBig.Type_Guid);
            Assert.Equal(SolvPower.Basic, dyn.Power);
            Assert.Equal(1, dyn.RowsLimit);
            Assert.NotEqual(SolvPower.Full, request.SolvePeriodForDecoration(Stream, DateTime.Today.Year - 3, B2WMonth.Month03));

            // Set again here because the value is shared and read on each call; with 1000
            // documents the client must refuse and fill ErrorMessage.
            DocsInPeriod = 1000; // the document count in the period, as the database answers it
            Assert.False(request.CanCreateDocument(Stream, DateTime.Today.Year, B2WMonth.Month01 + (DateTime.Today.Month - 1), Guid.NewGuid()));
            Assert.Contains("не более", request.ErrorMessage);
        }
    }
}
