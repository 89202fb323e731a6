// Stand-in for EntityFramework6.Npgsql (EF6 provider for PostgreSQL): the provider manifest, i.e. the store types.
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Text;
using System.Xml;

namespace EntityFramework6.Npgsql
{
    internal sealed class PgManifest : DbXmlEnabledProviderManifest
    {
        const string Str = "<MaxLength Minimum=\"1\" Maximum=\"10485760\" DefaultValue=\"10485760\" Constant=\"false\"/><Unicode DefaultValue=\"true\" Constant=\"true\"/><FixedLength DefaultValue=\"{0}\" Constant=\"true\"/>";
        const string Prec = "<Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\"/>";
        /// <summary>
        /// Declares only this small set of store types and no store functions, while the real
        /// provider's manifest also declares PostgreSQL store functions and more types.
        /// </summary>
        static readonly string Xml = "<ProviderManifest Namespace=\"Npgsql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + T("bool", "Boolean") + T("int2", "Int16") + T("int4", "Int32") + T("int8", "Int64") + T("float4", "Single") + T("float8", "Double")
            + T("numeric", "Decimal", "<Precision Minimum=\"1\" Maximum=\"1000\" DefaultValue=\"28\" Constant=\"false\"/><Scale Minimum=\"0\" Maximum=\"1000\" DefaultValue=\"0\" Constant=\"false\"/>")
            + T("varchar", "String", string.Format(Str, "false")) + T("bpchar", "String", string.Format(Str, "true"))
            + T("text", "String", string.Format(Str, "false"))
            + T("uuid", "Guid") + T("date", "DateTime", Prec) + T("timestamp", "DateTime", Prec) + T("timestamptz", "DateTimeOffset", Prec) + T("bytea", "Binary",
                "<MaxLength Minimum=\"1\" Maximum=\"2147483647\" DefaultValue=\"2147483647\" Constant=\"false\"/><FixedLength DefaultValue=\"false\" Constant=\"true\"/>")
            + "</Types><Functions/></ProviderManifest>";

        static string T(string name, string kind, string facets = null) =>
            "<Type Name=\"" + name + "\" PrimitiveTypeKind=\"" + kind + "\">" + (facets == null ? "" : "<FacetDescriptions>" + facets + "</FacetDescriptions>") + "</Type>";

        public PgManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        /// <summary>
        /// Throws for every information type in this stub, while the real manifest returns the
        /// store schema definition and mapping readers that EF asks for by these names.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) => throw new System.Data.Entity.Core.ProviderIncompatibleException("No " + informationType + " in this provider");

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter) { escapeCharacter = '\\'; return true; }

        public override string EscapeLikeArgument(string argument)
        {
            var sb = new StringBuilder();
            foreach (var c in argument) { if (c == '\\' || c == '%' || c == '_') sb.Append('\\'); sb.Append(c); }
            return sb.ToString();
        }

        public override bool SupportsInExpression() => true;

        static bool Facet(TypeUsage t, string name, out object value)
        {
            value = null;
            if (!t.Facets.TryGetValue(name, false, out var f) || f.IsUnbounded || f.Value == null) return false;
            value = f.Value; return true;
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var st = (PrimitiveType)storeType.EdmType;
            var edm = PrimitiveType.GetEdmPrimitiveType(st.PrimitiveTypeKind);
            switch (st.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return Facet(storeType, "MaxLength", out var len)
                        ? TypeUsage.CreateStringTypeUsage(edm, true, st.Name == "bpchar", (int)len)
                        : TypeUsage.CreateStringTypeUsage(edm, true, st.Name == "bpchar");
                case PrimitiveTypeKind.Decimal:
                    return Facet(storeType, "Precision", out var p) && Facet(storeType, "Scale", out var s)
                        ? TypeUsage.CreateDecimalTypeUsage(edm, (byte)p, (byte)s) : TypeUsage.CreateDecimalTypeUsage(edm);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var map = StoreTypeNameToStorePrimitiveType;
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    return Facet(edmType, "MaxLength", out var len)
                        ? TypeUsage.CreateStringTypeUsage(map["varchar"], true, false, (int)len)
                        : TypeUsage.CreateStringTypeUsage(map["text"], true, false);
                case PrimitiveTypeKind.Decimal:
                    return Facet(edmType, "Precision", out var p) && Facet(edmType, "Scale", out var s)
                        ? TypeUsage.CreateDecimalTypeUsage(map["numeric"], (byte)p, (byte)s) : TypeUsage.CreateDecimalTypeUsage(map["numeric"]);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(map["bytea"], false);
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte:
                    return TypeUsage.CreateDefaultTypeUsage(map["int2"]);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(map[PgSql.StoreName(kind)]);
            }
        }
    }
}
