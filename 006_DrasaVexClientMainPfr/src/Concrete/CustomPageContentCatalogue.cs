/*
 * Maps a content-type string to a new registry box for a specific report kind and year. The match
 * is an exact, case-sensitive string comparison. Every call returns a fresh control instance.
 */
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Concrete
{
	internal static class CustomPageContentCatalogue
	{
		public static ICustomPageContentControl CreateContentControl(PfrCustomBoxControl aParent, string aContentType, XElement aXmlNode)
		{
			switch (aContentType)
			{
				case "ndfl2_reestr": return new Concrete.Ndfl.Ndfl_2015.ReestrBox();
				case "ndfl6_2021_reestr": return new Concrete.Ndfl.Ndfl_2021.ReestrBox();
				case "ndfl6_2022_reestr": return new Concrete.Ndfl.Ndfl_2022.ReestrBox();
				case "ndfl6_2024_reestr": return new Concrete.Ndfl.Ndfl_2024.ReestrBox();
				case "rsv_2023_reestr": return new Concrete.Rsv.Rsv_2023.ReestrBox();
				case "rsv_2025_reestr": return new Concrete.Rsv.Rsv_2025.ReestrBox();
				case "rsv_2026_reestr": return new Concrete.Rsv.Rsv_2026.ReestrBox();
				case "szvm_2023_reestr": return new Concrete.SzvM.SzvM_2023.ReestrBox();
				// Unknown content types return null, so callers must handle a missing control.
				default: return null;
			}
		}
	}
}
