// Stand-in for DevExpress WinForms (not served): look-and-feel, skins (a skin is a name; Mono's WinForms draws) and the painter hooks the callers override; written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
	public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	/// <summary>A control's look: a style and a skin name; the default one is shared by all that use it.</summary>
	public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
	{
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
		LookAndFeelStyle style = LookAndFeelStyle.Skin;
		string skinName = "DevExpress Style";
		public bool UseDefaultLookAndFeel { get; set; } = true;
		UserLookAndFeel Active => UseDefaultLookAndFeel && this != Default ? Default : this;
		/// <summary>
		/// Setting Style or SkinName notifies nothing, unlike DevExpress, whose look-and-feel
		/// raises StyleChanged so controls repaint.
		/// </summary>
		public LookAndFeelStyle Style { get => style; set { style = value; } }
		public string SkinName { get => skinName; set { skinName = value; } }
		public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)Active.style;
		public string ActiveSkinName => Active.skinName;
		public UserLookAndFeel ActiveLookAndFeel => Active;
		public void SetSkinStyle(string name) { style = LookAndFeelStyle.Skin; SkinName = string.IsNullOrEmpty(name) ? skinName : name; }
		public void Assign(UserLookAndFeel source) { style = source.style; skinName = source.skinName; UseDefaultLookAndFeel = source.UseDefaultLookAndFeel; }
		string DevExpress.Skins.ISkinProvider.SkinName => ActiveSkinName;
	}

	public class DefaultLookAndFeel : System.ComponentModel.Component
	{
		public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider { string SkinName { get; } }

	public class SkinContainer
	{
		public SkinContainer(string name, Assembly assembly) { SkinName = name; Assembly = assembly; }
		public string SkinName { get; }
		public Assembly Assembly { get; }
	}

	public class SkinContainerCollection : List<SkinContainer>
	{
		public SkinContainer this[string name] => Find(s => s.SkinName == name);
	}

	/// <summary>Known skins by name: the built-in ones, the bonus set, and those assemblies register.</summary>
	public class SkinManager
	{
		public static SkinManager Default { get; } = new SkinManager();
		public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
		SkinManager() { foreach (var n in new[] { "DevExpress Style", "Office 2013", "Office 2016 Colorful", "Visual Studio 2013 Light", "Seven Classic" }) Register(n, null); }
		public static bool FormSkinsEnabled { get; private set; }
		public static void EnableFormSkins() { FormSkinsEnabled = true; }
		/// <summary>
		/// Does nothing here, while DevExpress turns on skinned MDI child forms.
		/// </summary>
		public static void EnableMdiFormSkins() { }

		internal void Register(string name, Assembly a) { if (Skins[name] == null) Skins.Add(new SkinContainer(name, a)); }

		/// <summary>Registers the skins a skin assembly describes: each public class with a string[] SkinInfo… property (name first).</summary>
		public void RegisterAssembly(Assembly assembly)
		{
			foreach (var t in assembly.GetExportedTypes())
			{
				if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) continue;
				foreach (var p in t.GetProperties())
					if (p.Name.StartsWith("SkinInfo") && p.PropertyType == typeof(string[]) && p.GetValue(Activator.CreateInstance(t)) is string[] info && info.Length > 0)
						Register(info[0], assembly);
			}
		}

		public Skin GetSkin(string product, ISkinProvider provider) => new Skin(provider?.SkinName);
	}

	public enum SkinProductId { Common, Grid, Editors, Form, Bars, Ribbon }

	public class SkinPaddingEdges
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width => Left + Right;
		public int Height => Top + Bottom;
		public Padding ToPadding() => new Padding(Left, Top, Right, Bottom);
	}

	public class SkinElement
	{
		public SkinPaddingEdges ContentMargins { get; } = new SkinPaddingEdges();
	}

	public class SkinColors
	{
		/// <summary>
		/// Gives fixed system colors for these keys and the window color for any other key, unlike
		/// DevExpress, which reads the colors of the active skin.
		/// </summary>
		public Color this[string key] => key == CommonColors.DisabledControl ? SystemColors.Control : key == CommonColors.DisabledText ? SystemColors.GrayText : key == CommonColors.Highlight ? SystemColors.Highlight : SystemColors.Window;
	}

	public class Skin
	{
		public Skin(string name) { Name = name; }
		public string Name { get; }
		public SkinColors Colors { get; } = new SkinColors();
		/// <summary>
		/// Gives a new element with zero content margins for any name, unlike DevExpress, which
		/// returns the skin's own element.
		/// </summary>
		public SkinElement this[string element] => new SkinElement();
		public Color TranslateColor(Color c) => c;
	}

	public static class CommonColors
	{
		public const string DisabledControl = "DisabledControl", DisabledText = "DisabledText", Highlight = "Highlight", Window = "Window", WindowText = "WindowText", Control = "Control";
	}

	public static class CommonSkins { public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Common", provider); }
	public static class GridSkins { public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Grid", provider); }
	public static class EditorsSkins { public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Editors", provider); }
	public static class FormSkins
	{
		public const string SkinFormCaption = "FormCaption", SkinFormFrameLeft = "FormFrameLeft";
		public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin("Form", provider);
	}

	/// <summary>
	/// Always null here, unlike DevExpress, which returns the skin's preview image.
	/// </summary>
	public static class SkinCollectionHelper { public static Image GetSkinIcon(string skinName) => null; }

	/// <summary>Lays out a group control's caption; subclasses adjust the text size and bounds.</summary>
	public class SkinGroupObjectPainter : ObjectPainter
	{
		public SkinGroupObjectPainter(DevExpress.XtraEditors.IPanelControlOwner owner, ISkinProvider provider) { Owner = owner; Provider = provider; }
		public DevExpress.XtraEditors.IPanelControlOwner Owner { get; }
		public ISkinProvider Provider { get; }
		protected virtual Size CalcCaptionTextSize(GroupObjectInfoArgs info)
			=> info.AppearanceCaption.CalcTextSize(info.Cache, info.AppearanceCaption.GetStringFormat(GetTextOptions()), info.Caption, info.Bounds.Width).ToSize();
		protected virtual void CalcCaptionElementsNormal(GroupObjectInfoArgs info, Rectangle caption)
		{
			var s = CalcCaptionTextSize(info);
			info.TextBounds = new Rectangle(caption.X + 4, caption.Y + (caption.Height - s.Height) / 2, s.Width, s.Height);
		}
		protected void CalcContentMargins(GroupObjectInfoArgs info, out int left, out int top, out int right, out int bottom) { left = right = 4; top = bottom = 2; }
		protected bool IsVerticalCaption(GroupObjectInfoArgs info) => info.CaptionLocation == Locations.Left || info.CaptionLocation == Locations.Right;
		protected TextOptions GetTextOptions() => new TextOptions();
	}
}

namespace DevExpress.Skins.XtraForm
{
	public enum FormCaptionButtonKind { None, Close, Minimize, Maximize, Help }
	public class FormCaptionButton : ObjectInfoArgs { public FormCaptionButton(FormCaptionButtonKind kind) { Kind = kind; } public FormCaptionButtonKind Kind { get; } }

	/// <summary>Describes a skinned form's frame; here the frame is the system's.</summary>
	public class FormPainter
	{
		public FormPainter(Control owner, ISkinProvider provider) { Owner = owner; Provider = provider; }
		public Control Owner { get; }
		public ISkinProvider Provider { get; }
		/// <summary>
		/// Built from system frame metrics, not from the skin's frame elements as in DevExpress.
		/// </summary>
		public SkinPaddingEdges Margins => new SkinPaddingEdges { Left = SystemInformation.FrameBorderSize.Width, Right = SystemInformation.FrameBorderSize.Width, Bottom = SystemInformation.FrameBorderSize.Height, Top = SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height };
		public AppearanceDefault GetDefaultAppearance() => new AppearanceDefault(SystemColors.ActiveCaptionText, SystemColors.ActiveCaption) { Font = SystemFonts.CaptionFont };
	}

	public class FormCaptionButtonSkinPainter : ObjectPainter
	{
		public FormCaptionButtonSkinPainter(FormPainter owner) { }
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) => new Rectangle(Point.Empty, SystemInformation.CaptionButtonSize);
	}
}

namespace DevExpress.UserSkins
{
	public static class BonusSkins
	{
		public static void Register() { foreach (var n in new[] { "Caramel", "Coffee", "Darkroom", "Foggy", "Glass Oceans", "Lilian", "Money Twins", "Office 2007 Blue", "Seven", "Sharp", "Springtime", "Summer 2008", "Valentine", "Xmas 2008 Blue" }) DevExpress.Skins.SkinManager.Default.Register(n, typeof(BonusSkins).Assembly); }
	}
}

