using System.Runtime.CompilerServices;

// The client solver (010) shares this assembly's licence classes (License, OiLicFile) instead of
// carrying its own copy of them.
[assembly: InternalsVisibleTo("DrasaVex.Client.Solver")]
