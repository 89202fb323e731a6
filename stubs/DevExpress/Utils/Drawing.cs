// Stand-in for DevExpress WinForms (not served): drawing helpers the callers use (painters, info args, graphics cache), written from the callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
	public enum ImageLayoutMode { Default, Stretch, MiddleCenter, TopLeft, ZoomInside, ZoomOutside, Squeeze, StretchHorizontal, StretchVertical }

	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics g) { Graphics = g; }
		public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
		public Graphics Graphics { get; set; }
		public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
			=> Graphics.MeasureString(text ?? "", font, maxWidth > 0 ? maxWidth : int.MaxValue, format);
		public void FillRectangle(Color c, Rectangle r) { using (var b = new SolidBrush(c)) Graphics.FillRectangle(b, r); }
		public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) { Graphics.DrawString(s, f, b, r, sf); }
		/// <summary>
		/// Dispose does nothing in this stub, which caches no pens or brushes; the library's
		/// GraphicsCache frees the drawing objects it has cached.
		/// </summary>
		public void Dispose() { }
	}

	/// <summary>Gives a graphics cache for measuring when no paint is running (a screen-compatible bitmap).</summary>
	public class GraphicsInfo
	{
		Bitmap bmp; Graphics g;
		public GraphicsCache Cache { get; private set; }
		public Graphics Graphics => Cache?.Graphics;
		public void AddGraphics(Graphics graphics)
		{
			if (graphics == null) { bmp = new Bitmap(1, 1); graphics = g = Graphics.FromImage(bmp); }
			Cache = new GraphicsCache(graphics);
		}
		public void ReleaseGraphics() { g?.Dispose(); bmp?.Dispose(); g = null; bmp = null; Cache = null; }
		public static GraphicsInfo Default { get; } = new GraphicsInfo();
	}

	public class ObjectInfoArgs
	{
		public ObjectInfoArgs() { }
		public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state) { Cache = cache; Bounds = bounds; State = state; }
		public GraphicsCache Cache { get; set; }
		public Rectangle Bounds { get; set; }
		public ObjectState State { get; set; }
		public Graphics Graphics { get => Cache?.Graphics; set { if (Cache == null) Cache = new GraphicsCache(value); else Cache.Graphics = value; } }
		public virtual void Assign(ObjectInfoArgs info) { Cache = info.Cache; Bounds = info.Bounds; State = info.State; }
	}

	public class StyleObjectInfoArgs : ObjectInfoArgs
	{
		public AppearanceObject Appearance { get; set; } = new AppearanceObject();
	}

	public class HeaderObjectInfoArgs : StyleObjectInfoArgs
	{
		public string Caption { get; set; }
	}

	public class GroupObjectInfoArgs : StyleObjectInfoArgs
	{
		public AppearanceObject AppearanceCaption { get; set; } = new AppearanceObject();
		public string Caption { get; set; }
		public Rectangle TextBounds { get; set; }
		public Rectangle CaptionBounds { get; set; }
		public Locations CaptionLocation { get; set; }
	}

	public class ObjectPainter
	{
		public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) => Rectangle.Empty;
		public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) => e.Bounds;
		public virtual void DrawObject(ObjectInfoArgs e) { }
		public virtual void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format) { e.Graphics.DrawString(caption ?? "", font, brush, bounds, format); }
	}

	public static class AppearanceHelper
	{
		/// <summary>Combines appearances: for each part the first that sets it wins, then the defaults.</summary>
		public static void Combine(AppearanceObject dest, AppearanceObject[] sources, AppearanceDefault defaults)
		{
			var r = new AppearanceObject();
			for (int i = sources.Length - 1; i >= 0; i--) { var s = sources[i]; if (s == null) continue;
				if (s.Options.UseBackColor) r.BackColor = s.BackColor; if (s.Options.UseForeColor) r.ForeColor = s.ForeColor; if (s.Options.UseFont) r.Font = s.Font; }
			if (defaults != null) { if (!r.Options.UseBackColor && !defaults.BackColor.IsEmpty) r.BackColor = defaults.BackColor; if (!r.Options.UseForeColor && !defaults.ForeColor.IsEmpty) r.ForeColor = defaults.ForeColor; if (!r.Options.UseFont && defaults.Font != null) r.Font = defaults.Font; }
			dest.Assign(r);
		}
		public static void Combine(AppearanceObject dest, AppearanceObject[] sources) => Combine(dest, sources, null);
	}
}

