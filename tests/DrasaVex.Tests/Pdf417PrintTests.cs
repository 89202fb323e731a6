using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>030: /iscom reports whether the barcode printing component can be created.</summary>
    public class Pdf417PrintTests
    {
        [Fact]
        public void IsComAnswersOneWhereTheComponentIsMissing()
        {
            Assert.Equal(1, Programs.Run("Pdf417Print.exe", null, "/iscom").Code);
        }
    }
}
