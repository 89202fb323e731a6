namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
	/// <summary>A book helper as the MEF catalogue exports it (contract names and metadata keys in ExpBooks).</summary>
	public interface IBookHelper
	{
	}

	/// <summary>Contract names and metadata keys of the exported book helpers.</summary>
	public static class ExpBooks
	{
		public const string imp_Book = "DrasaVex.Books.Book";
		public const string imp_BookAddSucc = "DrasaVex.Books.BookAddSucc";
		public const string md_FormatUid = "FormatUid";
		public const string md_BookUid = "BookUid";
		public const string md_BookPartUid = "BookPartUid";
		public const string md_BookAddPartUid = "BookAddPartUid";
		public const string md_XlsName = "XlsName";
		public const string md_Primary = "Primary";
		public const string SaleBook_uid = "1300004005";
		public const string SaleBooksPart_uid = "130000400501";
	}
}
