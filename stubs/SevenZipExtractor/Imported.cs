// Stand-in for SevenZipExtractor: the SevenZip namespace the parts import without using a type from it.
namespace SevenZip { internal static class Imported { } }
