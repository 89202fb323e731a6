/*
 * Specializes FileRangesMap with AffectedArea as its value type.
 */
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Export
{
	public class ExchangeFileMap : FileRangesMap<AffectedArea>
	{
		public ExchangeFileMap()
		{
		}
	}

}
