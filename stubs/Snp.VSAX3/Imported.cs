// Stand-in for Snp.VSAX3: namespaces the parts import without using a type from them.
namespace Snp.VSAX3.Contract.Xml { internal static class Imported { } }
namespace Snp.VSAX3.Contract.Xml.Linq { internal static class Imported { } }
namespace Snp.VSAX3.Contract.Xml.Schema.Schematron { internal static class Imported { } }
namespace Snp.VSAX3.Contract.Xml.Schema.Schematron.Extensions { internal static class Imported { } }
namespace Snp.VSAX3.BF.Xml.Schema.Schematron.Extensions { internal static class Imported { } }
namespace Snp.VSAX3.Contract.ExceptionHandling.B2NextExceptions { internal static class Imported { } }
namespace VSAX3 { internal static class Imported { } }
