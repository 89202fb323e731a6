/*
 * Exposes a fixed two-string array through a property that builds a new array on every read.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
namespace DevExpress.UserSkins
{
	public class LannoZo
	{
		public LannoZo()
		{
		}
		public string[] SkinInfo1
		{
			get
			{
				// Each get returns a fresh array, so a caller's edits never reach later reads.
				return new string[] { "LannoZo", "lannozo." };
			}
		}
	}
}
