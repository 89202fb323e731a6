// Stand-in for DevExpress WinForms (not served): images, tool tips and small helpers, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	[Serializable]
	public class ImageCollectionStreamer
	{
		public List<Image> Images = new List<Image>();
	}

	/// <summary>The images of an image collection, each with an optional key name.</summary>
	public class ImageCollectionImages : List<Image>
	{
		readonly Dictionary<string, int> keys = new Dictionary<string, int>();
		public void SetKeyName(int index, string name) { keys[name] = index; }
		public Image this[string name] => keys.TryGetValue(name, out var i) && i < Count ? this[i] : null;
		public new Image this[int index] { get => base[index]; set => base[index] = value; }
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }
		public ImageCollectionImages Images { get; } = new ImageCollectionImages();
		public Size ImageSize { get; set; } = new Size(16, 16);
		public ImageCollectionStreamer ImageStream
		{
			get { var s = new ImageCollectionStreamer(); s.Images.AddRange(Images); return s; }
			set { Images.Clear(); if (value != null) Images.AddRange(value.Images); }
		}

		public void InsertImage(Image image, string name, Type resourceType, int index)
		{
			while (Images.Count < index) Images.Add(null);
			if (index >= Images.Count) Images.Add(image); else Images.Insert(index, image);
			if (name != null) Images.SetKeyName(index, name);
		}

		public void InsertImage(Image image, string name, Type resourceType, int index, string resourceName) { InsertImage(image, name, resourceType, index); }
		public void InsertGalleryImage(string name, string galleryName, Image image, int index) { InsertImage(image, name, null, index); }
		public int Count => Images.Count;

		/// <summary>A WinForms ImageList holding the same images, for the controls that take one.</summary>
		public ImageList ToImageList()
		{
			var l = new ImageList { ImageSize = ImageSize, ColorDepth = ColorDepth.Depth32Bit };
			foreach (var i in Images) l.Images.Add(i ?? new Bitmap(ImageSize.Width, ImageSize.Height));
			return l;
		}
	}

	public abstract class BaseToolTipItem { }
	public class ToolTipItem : BaseToolTipItem
	{
		public string Text { get; set; }
		public Image Image { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
	public class ToolTipTitleItem : ToolTipItem { }
	public class ToolTipSeparatorItem : BaseToolTipItem { }

	public class ToolTipItemCollection : List<BaseToolTipItem>
	{
		public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
	}

	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
		public int MaxWidth { get; set; }
		public override string ToString()
		{
			var parts = new List<string>();
			foreach (var i in Items) if (i is ToolTipItem t && !string.IsNullOrEmpty(t.Text)) parts.Add(t.Text);
			return string.Join(Environment.NewLine, parts);
		}
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo() { }
		public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
		public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
		public object Object { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public SuperToolTip SuperTip { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object obj, ToolTipControlInfo info, Point position)
		{ SelectedControl = control; SelectedObject = obj; Info = info; ControlMousePosition = position; }
		public Control SelectedControl { get; }
		public object SelectedObject { get; }
		public ToolTipControlInfo Info { get; set; }
		public Point ControlMousePosition { get; }
	}
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>Shows tips over controls that ask it (GetActiveObjectInfo on mouse move), through a WinForms ToolTip.</summary>
	public class ToolTipController : Component
	{
		readonly ToolTip tip = new ToolTip();
		string shown;
		public ToolTipController() { }
		public ToolTipController(IContainer container) { container?.Add(this); }
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		/// <summary>Called by a control on mouse move; shows the text the handlers give.</summary>
		public void ProcessMouseMove(Control control, Point p, object obj)
		{
			var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, obj, null, p);
			GetActiveObjectInfo?.Invoke(this, e);
			// A super tip is shown here as plain text: its text items, titles included, are joined
			// by line breaks, and images and separators are dropped. The library draws super tips
			// in a formatted window.
			string text = e.Info == null ? null : e.Info.Text ?? e.Info.SuperTip?.ToString();
			if (text == shown) return;
			shown = text;
			if (string.IsNullOrEmpty(text)) tip.Hide(control);
			else tip.Show(e.Info.Title == null ? text : e.Info.Title + Environment.NewLine + text, control, p.X + 12, p.Y + 18);
		}

		public void SetToolTip(Control c, string text) { tip.SetToolTip(c, text); }
		protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
	}

	public struct PointFloat
	{
		public PointFloat(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
	}

	public class KeyShortcut
	{
		public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; }
		public bool IsExist => Key != Keys.None;
	}

	public class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
		public bool Handled { get; set; }
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
		{
			return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
		}
	}

	public class ThumbnailImageEventArgs : EventArgs
	{
		public ThumbnailImageEventArgs(int dataSourceIndex, Size size) { DataSourceIndex = dataSourceIndex; DesiredThumbnailSize = size; }
		public int DataSourceIndex { get; }
		public Size DesiredThumbnailSize { get; }
		public Image ThumbnailImage { get; set; }
		public Image CreateThumbnailImage(Image image, Size size) => image == null ? null : new Bitmap(image, size);
		public Image CreateThumbnailImage(Image image)
		{
			if (image == null) return null;
			var s = DesiredThumbnailSize.IsEmpty ? new Size(96, 96) : DesiredThumbnailSize;
			return new Bitmap(image, s);
		}
	}
	public delegate void ThumbnailImageEventHandler(object sender, ThumbnailImageEventArgs e);

	public class HyperlinkClickEventArgs : EventArgs
	{
		public string Link { get; set; }
		public string Text { get; set; }
	}
	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

	public class DpiProvider
	{
		public static DpiProvider Default { get; } = new DpiProvider();
		public float DpiScaleFactor
		{
			get { using (var b = new Bitmap(1, 1)) using (var g = Graphics.FromImage(b)) return g.DpiX / 96f; }
		}
	}
}

namespace DevExpress.Utils.Behaviors
{
	/// <summary>Holds behaviors attached at design time; none are used at run time here.</summary>
	public class BehaviorManager : Component, ISupportInitialize
	{
		public BehaviorManager() { }
		public BehaviorManager(IContainer container) { container?.Add(this); }
		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.Utils.Serializing
{
	public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, Reference, SimpleCollection, NameCollection }
	[AttributeUsage(AttributeTargets.Property)]
	public class XtraSerializablePropertyAttribute : Attribute
	{
		public XtraSerializablePropertyAttribute() { }
		/// <summary>
		/// This stub drops the visibility and flag arguments, and the attribute exposes nothing.
		/// The library's attribute keeps them for its layout serializer.
		/// </summary>
		public XtraSerializablePropertyAttribute(XtraSerializationVisibility v) { }
		public XtraSerializablePropertyAttribute(bool b) { }
	}
}

namespace DevExpress.Images
{
	/// <summary>Gallery images by path; the gallery is not served, so each is a blank image of the size the name says.</summary>
	public class ImageResourceCache
	{
		public static ImageResourceCache Default { get; } = new ImageResourceCache();
		readonly Dictionary<string, Image> cache = new Dictionary<string, Image>();
		public Image GetImage(string path)
		{
			if (!cache.TryGetValue(path, out var img))
			{
				// The library returns the stored gallery picture for the path. This stub returns a
				// blank bitmap: 32 or 48 pixels square when the path contains 32x32 or 48x48, and
				// 16 otherwise. Every later call with the same path gets the same instance.
				int s = path.Contains("32x32") ? 32 : path.Contains("48x48") ? 48 : 16;
				cache[path] = img = new Bitmap(s, s);
			}
			return img;
		}
	}
}
