using System;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	public enum GGViewCtlTypes
	{
		None,
		CheckBox
	}

	/// <summary>Places a settings property in the settings grid: group, caption, editor kind and the texts shown for a flag's two states.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class GridLayoutAttribute : Attribute
	{
		public GridLayoutAttribute(string aGroup, string aCaption)
		{
			Group = aGroup;
			Caption = aCaption;
		}

		public string Group { get; private set; }
		public string Caption { get; private set; }
		public GGViewCtlTypes ggViewCtlType { get; set; }
		public bool UpdateCaptionByText { get; set; }
		public string TextForTrue { get; set; }
		public string TextForFalse { get; set; }
	}

	/// <summary>Numbers a field of a record in stored data (the number must not change).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class _SDStructSerilizerOffAttribute : Attribute
	{
		public _SDStructSerilizerOffAttribute(int aId)
		{
			Id = aId;
		}

		public int Id { get; private set; }
	}
}
