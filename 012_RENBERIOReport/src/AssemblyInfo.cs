// The company and description the print preview's corner tooltip reads (Directory.Build.props writes only the version).
[assembly: System.Reflection.AssemblyCompany("RENBERIO")]
[assembly: System.Reflection.AssemblyDescription("Просмотр и печать отчетов")]
