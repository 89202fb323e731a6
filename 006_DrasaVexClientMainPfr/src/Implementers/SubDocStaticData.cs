/*
 * Holds one kind of sub-document's settings: a special flag, a caption rule and caption text, and
 * a sort weight. Empty is one shared instance left at default values.
 */
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
	internal class SubDocStaticData
	{
		public bool IsSpecial;
		public SubDocCaptionRule CaptionRule;
		public string Caption;

		public int SortWeight;

		public static readonly SubDocStaticData Empty = new SubDocStaticData();
	}
}
