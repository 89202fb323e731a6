namespace DrasaVex.CoreLib.Extentions
{
	/// <summary>B2NPermBlock.BlockType values (as Domain's PermissionBlockType numbers them).</summary>
	public enum PermBlockTypeEnum
	{
		/// <summary>Block of taxpayer permissions (3).</summary>
		TaxPayer_D1 = 3,
	}
}
