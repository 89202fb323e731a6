/*
 * Exercises business objects and converters directly, with no server. Validation rules on private
 * persons, documents, self-employed taxpayers and report streams are checked by setting properties
 * and reading GetBrokenRules. The report period and status converters are checked against fixed
 * codes and texts. Two tests set up real WCF pieces, first a typed serializer in memory and then a
 * net.tcp host with an echo service, to check that argument types survive the trip. The factory
 * loader runs in a separate AppDomain so that its config file can choose the PgSql factories, and
 * the migration connection is checked to stay null when the old program's database is absent.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Csla;
using Csla.Rules;
using Csla.Server;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Version.Command;
using DrasaVex.Server.Factory.Base;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>029 business objects: a rule refusing a bad value; period and status logic of report streams; factory names (027).</summary>
    public class DomainTests
    {
        [Fact]
        public void PrivatePersonInnRuleRefusesBadMaskAndWarnsOnChecksum()
        {
            // The object is created through the data portal, as the application creates it, rather
            // than with new, so its create-time defaults and rules are in place.
            var p = DataPortal.Create<PrivatePersonEdit>();
            p.LastName = "Иванов";
            // Five digits fail the mask, which gives an Error, so IsValid turns false.
            p.Inn = "12345";
            Assert.False(p.IsValid);
            Assert.Contains(p.GetBrokenRules(), r => r.Property == "Inn" && r.Severity == RuleSeverity.Error);

            // Twelve digits pass the mask; the test expects only a Warning for this value's check
            // digits, and a Warning leaves IsValid true.
            p.Inn = "500100732258";
            Assert.True(p.IsValid);
            Assert.Contains(p.GetBrokenRules(), r => r.Property == "Inn" && r.Severity == RuleSeverity.Warning);

            // This value differs from the previous one only in its last digit, and with it no Inn
            // rule is broken at all.
            p.Inn = "500100732259";
            Assert.True(p.IsValid);
            Assert.DoesNotContain(p.GetBrokenRules(), r => r.Property == "Inn");

            // A digit in the surname raises a Warning on LastName, not an Error.
            p.LastName = "Иванов2";
            Assert.Contains(p.GetBrokenRules(), r => r.Property == "LastName" && r.Severity == RuleSeverity.Warning);
        }

        [Fact]
        public void ClearingASignatureFlagClearsItsErrorOnEveryDocument()
        {
            new DocumentLightEdit().CheckBusinessRules();             // the type's rules come with the first object
            // The initializer sets the flag before any rule is checked, so CheckBusinessRules is
            // called explicitly on the next line.
            var d = new DocumentLightEdit { IsEnvoySign = true };
            d.CheckBusinessRules();
            Assert.Contains(d.GetBrokenRules(), r => r.Property == "EnvoySignId");
            // Setting the property back lets the property-change rule run clear EnvoySignId, with
            // no further CheckBusinessRules call.
            d.IsEnvoySign = false;
            Assert.DoesNotContain(d.GetBrokenRules(), r => r.Property == "EnvoySignId");   // it stayed on all but the first
        }

        [Fact]
        public void EntrepreneurOktmoRuleTakesEightOrElevenDigits()
        {
            var tp = SelfEmployedTaxPayerEdit.CreateTaxPayer();
            // Eight digits are one of the two accepted lengths.
            tp.Oktmo = "45383000";
            Assert.DoesNotContain(tp.GetBrokenRules(), r => r.Property == "Oktmo");
            // Nine digits are neither eight nor eleven, so the rule reports an Error.
            tp.Oktmo = "453830001";
            Assert.Contains(tp.GetBrokenRules(), r => r.Property == "Oktmo" && r.Severity == RuleSeverity.Error);
        }

        [Fact]
        public void StreamOfTheWizardsEntrepreneurNeedsNoDeliveryKpp()
        {
            // An Osno stream with no delivery KPP set breaks the DeliveryKpp rule.
            var s = new ReportStreamEdit { TaxPayerTypeValue = TaxPayerTypeEnum.Osno };
            s.CheckBusinessRules();                                   // as the stream form's save does
            Assert.Contains(s.GetBrokenRules(), r => r.Property == "DeliveryKpp");
            s.TaxPayerTypeValue = TaxPayerTypeEnum.Individual;      // the wizard's choice, as 021 stores it
            // The rules are checked again as a save would, so the result does not depend on
            // property-change rule chaining.
            s.CheckBusinessRules();
            Assert.DoesNotContain(s.GetBrokenRules(), r => r.Property == "DeliveryKpp");
        }

        [Fact]
        public void ReportPeriodCodes()
        {
            // The arguments are start, end, a flag and the level name; the expected codes are
            // pinned as the converter returns them for a month, the second quarter and the fourth
            // quarter.
            Assert.Equal("37", B2NConvert.ConvertPeriodB2NB2W(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), false, "Month"));
            Assert.Equal("31", B2NConvert.ConvertPeriodB2NB2W(new DateTime(2024, 4, 1), new DateTime(2024, 6, 30), false, "Quarter"));
            Assert.Equal("34", B2NConvert.ConvertPeriodB2NB2W(new DateTime(2024, 10, 1), new DateTime(2024, 12, 31), false, "Quarter"));
            // The same second-quarter span gives a different code when the flag is true.
            Assert.Equal("50", B2NConvert.ConvertPeriodB2NB2W(new DateTime(2024, 4, 1), new DateTime(2024, 6, 30), true, "Quarter"));
            // A month span that crosses a year boundary yields an empty string, not an exception.
            Assert.Equal("", B2NConvert.ConvertPeriodB2NB2W(new DateTime(2023, 12, 1), new DateTime(2024, 1, 31), false, "Month"));
        }

        [Fact]
        public void ReportStreamStatusTexts()
        {
            // Status texts come from two sources: a dictionary keyed by DocumentStatus and a
            // method for TKS statuses.
            Assert.Equal("Сдан", B2NConvert.DocumentStatusDictionary[DocumentStatus.Passed]);
            Assert.Equal("Отправлен", B2NConvert.TksStatusToString(TKSDocStatusEnum.Sent));
            Assert.Equal("Принят", B2NConvert.TksStatusToString(TKSDocStatusEnum.Accepted));
            // Zero is not a named TKS status and maps to an empty string.
            Assert.Equal("", B2NConvert.TksStatusToString(0));
            // Converting enum to string and back yields Pfr again, so the two converters are
            // inverses for this value.
            Assert.Equal(StateAgencyType.Pfr, B2NConvert.StateAgencyStringToEnum(B2NConvert.StateAgencyEnumToString(StateAgencyType.Pfr)));
            // An unknown string is refused with ArgumentException rather than mapped to a default.
            Assert.Throws<ArgumentException>(() => B2NConvert.StateAgencyStringToEnum("fns"));
        }

        [Fact]
        public void PersonRecordWithoutAPreviousCopyIsSentOnlyWhenNew()
        {
            Assert.True(new TrPfrPerson().MarkChanges(null));                       // no id yet: sent, not a NullReferenceException
            // With an id set and no previous copy to compare, the record is not marked for
            // sending.
            Assert.False(new TrPfrPerson { Id = Guid.NewGuid() }.MarkChanges(null));
        }

        [Fact]
        public void WcfQueryArgumentsKeepTheirTypes()
        {
            // The serializer is used on its own for the parameter named aArgs, so the round trip
            // needs no service.
            var s = new DrasaVex.InternalServices.UseNetDataContractAttribute.TypedSerializer("aArgs", "http://tempuri.org/");
            // The array mixes a domain type, a boxed int, a Guid, a null and a string array, and
            // each one must come back as the same type.
            var args = new object[] { new TwoString("k", "v"), 5, Guid.Empty, null, new[] { "a", "b" } };
            var ms = new MemoryStream();
            s.WriteObject(ms, args);
            // The stream is rewound, or ReadObject would start reading at its end.
            ms.Position = 0;
            var back = (object[])s.ReadObject(ms);
            Assert.Equal("v", ((TwoString)back[0]).Value_V);
            // Comparing 5 with an object passes only when the boxed value is an Int32.
            Assert.Equal(5, back[1]);
            Assert.Equal(Guid.Empty, back[2]);
            Assert.Null(back[3]);
            Assert.Equal(new[] { "a", "b" }, back[4]);

            // A null argument must also round-trip to null.
            ms = new MemoryStream();
            s.WriteObject(ms, null);
            ms.Position = 0;
            Assert.Null(s.ReadObject(ms));
        }

        /// <summary>
        /// ServiceHost is given one instance, and WCF accepts that only with
        /// InstanceContextMode.Single.
        /// </summary>
        [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
        public class EchoQueries : DrasaVex.InternalServices.IB2WcfQueries
        {
            /// <summary>
            /// Echoes the query type and the arguments, so the client sees what the server received
            /// after deserialization.
            /// </summary>
            public object SingleCall(int aQueryType, object aArgs) => new object[] { aQueryType, aArgs };
            public object SingleSolverCall(int aQueryType, object aArgs) => aArgs;
        }

        [Fact]
        public void WcfQueriesCarryTypedArgumentsOverNetTcp()
        {
            // Next(20000) gives 0 to 19999, so the port lies in 20000–39999, which lowers the
            // chance of clashing with another run.
            var address = "net.tcp://127.0.0.1:" + (20000 + new Random().Next(20000)) + "/q";
            // The same binding with SecurityMode.None serves host and client, so no credentials or
            // certificates are needed.
            var binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None);
            var host = new System.ServiceModel.ServiceHost(new EchoQueries());
            host.AddServiceEndpoint(typeof(DrasaVex.InternalServices.IB2WcfQueries), binding, address);
            host.Open();
            try
            {
                var client = new DrasaVex.Domain.WcfQueries.Base.B2WcfQueriesClient(binding, new System.ServiceModel.EndpointAddress(address));
                // r[1] is the argument array as the server received it and sent it back, so it has
                // crossed the wire twice.
                var r = (object[])client.SingleCall(7, new object[] { new TwoString("k", "v"), 3 });
                client.Close();
                Assert.Equal(7, r[0]);
                Assert.Equal("k", ((TwoString)((object[])r[1])[0]).Value_K);
            }
            finally
            {
                // Closing the host in finally frees the port even when an assertion fails.
                host.Close();
            }
        }

        /// <summary>Runs the 027 loader in a domain whose config file sets RdbmsServer = pgsql.</summary>
        public class LoaderProbe : MarshalByRefObject
        {
            /// <summary>
            /// Returns the type's full name and its assembly's simple name, in the shape of a
            /// factory type name, or null when the loader finds no type.
            /// </summary>
            public string Resolve(string name)
            {
                // This runs inside the probe's domain, so the loader reads that domain's config
                // file.
                var t = new ObjectFactoryLoader().GetFactoryType(name);
                return t == null ? null : t.FullName + ", " + t.Assembly.GetName().Name;
            }
        }

        [Fact]
        public void FactoryNameResolvesToPgSqlFactory()
        {
            // The name is taken from the command's ObjectFactory attribute, so the test follows
            // whatever the command declares.
            var name = typeof(GetAppServerVersionCommand).GetCustomAttribute<ObjectFactoryAttribute>().FactoryTypeName;
            var config = Path.GetTempFileName();
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"RdbmsServer\" value=\"pgsql\"/></appSettings></configuration>");
            // A new AppDomain is how a different config file is applied; it shares the base
            // directory so the test assemblies load there.
            var domain = AppDomain.CreateDomain("pgsql", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // LoaderProbe derives from MarshalByRefObject, so a proxy comes back and Resolve
                // runs inside the new domain.
                var probe = (LoaderProbe)domain.CreateInstanceAndUnwrap(typeof(LoaderProbe).Assembly.FullName, typeof(LoaderProbe).FullName);
                Assert.Equal("DrasaVex.Server.Factory.Main.PgSql.Version.GetAppServerVersionCommandFactory, DrasaVex.Server.Factory.Main.PgSql", probe.Resolve(name));
                // A name outside the PgSql factory set is refused with ArgumentException, not
                // resolved to null.
                Assert.Throws<ArgumentException>(() => probe.Resolve("RENBERIO.Other.Factory, Other"));
            }
            finally
            {
                // The domain is unloaded first, so the config file is no longer in use when it is
                // deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void WithoutTheOldProgramsDatabaseTheMigrationConnectsToNothingAndTheProgramGoesOn()
        {
            Assert.False(B2WConnection.Connect());                     // no old program installed
            Assert.False(B2WConnection.Connect(Programs.TempDir()));   // a folder without its database
            // A full collection with finalizers run makes the finalizers of the failed connections
            // run now, inside the test.
            GC.Collect();
            GC.WaitForPendingFinalizers();                             // no connection's finalizer throws on Mono
            // After both failed attempts, no connection is kept.
            Assert.Null(B2WConnection.GetConnection());
        }
    }
}
