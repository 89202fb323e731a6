namespace DevExpress.UserSkins
{
	/// <summary>
	/// The program's own skin as the client registers it (SkinManager.RegisterAssembly on this assembly,
	/// then the skin chosen by name): its name and resource prefix, as LannoZo gives its own.
	/// </summary>
	public class B2Next
	{
		public string[] SkinInfo1
		{
			get { return new string[] { "B2Next", "b2next." }; }
		}
	}
}
