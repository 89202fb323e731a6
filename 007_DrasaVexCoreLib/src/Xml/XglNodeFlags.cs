using System;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
	[Flags]
	public enum XglNodeFlags
	{
		None = 0,
		TextNode = 1,
		LoadAsDom = 2,
		// names the import models (006) use for nodes their handlers read as elements
		DomNecessaryElement = LoadAsDom, SinglePath = LoadAsDom, NoChildrenContext = LoadAsDom, AttributesOnly = LoadAsDom
	}
}
