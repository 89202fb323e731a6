// The tests reach the part's internal registry (ImplementersProvider) and document context.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DrasaVex.Tests")]
