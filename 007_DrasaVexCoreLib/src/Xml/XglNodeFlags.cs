/*
 * Combinable bit flags TextNode and LoadAsDom; None means neither.
 */
using System;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
	[Flags]
	public enum XglNodeFlags
	{
		None = 0,
		TextNode = 1,
		LoadAsDom = 2
	}
}
