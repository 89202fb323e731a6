// Stand-in for DevExpress WinForms (not served): wait forms and splash screens shown by a manager, written from the callers.
// The form shows modeless on the UI thread (Mono's WinForms runs one UI thread); calls from other threads are marshalled to it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashForm
{
	public class SplashFormBase : XtraForm
	{
		public SplashFormBase() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterScreen; ShowInTaskbar = false; }
		public virtual void ProcessCommand(Enum cmd, object arg) { }
	}
}

namespace DevExpress.XtraWaitForm
{
	public enum ShowFormOnTopMode { Default, ObsoleteAboveParent, AboveParent, AboveAll }
	public enum WaitAnimationType { Default, Ring, Line, Bar }

	public class WaitForm : DevExpress.XtraSplashForm.SplashFormBase
	{
		public ShowFormOnTopMode ShowOnTopMode { get; set; }
		public virtual void SetCaption(string caption) { }
		public virtual void SetDescription(string description) { }
		public override void ProcessCommand(Enum cmd, object arg) { }
		public bool AllowControlsInImageMode { get; set; }
	}

	/// <summary>A turning mark with a caption and a description beside it.</summary>
	public class ProgressPanel : Control
	{
		readonly Timer timer = new Timer { Interval = 100 };
		int step;
		string caption = "Please Wait", description = "Loading ...";
		public ProgressPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			timer.Tick += (s, e) => { step = (step + 1) % 12; Invalidate(); };
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
		public string Caption { get => caption; set { caption = value; Invalidate(); } }
		public string Description { get => description; set { description = value; Invalidate(); } }
		public bool ShowCaption { get; set; } = true;
		public bool ShowDescription { get; set; } = true;
		public bool AutoWidth { get; set; }
		public bool AutoHeight { get; set; }
		public int ImageHorzOffset { get; set; } = 20;
		public int AnimationToTextDistance { get; set; } = 8;
		public int BarAnimationElementThickness { get; set; } = 5;
		public int CaptionToDescriptionDistance { get; set; }
		public int RingAnimationDiameter { get; set; } = 30;
		public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleLeft;
		/// <summary>
		/// WaitAnimationType, ContentAlignment, AutoWidth and AutoHeight are stored but OnPaint
		/// never reads them, so it always draws a ring of twelve dots at the left. DevExpress draws
		/// the chosen animation kind and lays the panel out by these settings.
		/// </summary>
		public WaitAnimationType WaitAnimationType { get; set; }
		protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); timer.Enabled = Visible; }
		protected override void Dispose(bool disposing) { if (disposing) timer.Dispose(); base.Dispose(disposing); }

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			int d = RingAnimationDiameter, cx = ImageHorzOffset + d / 2, cy = Height / 2;
			for (int i = 0; i < 12; i++)
			{
				double a = i * Math.PI / 6;
				int alpha = 40 + 215 * ((i - step + 12) % 12) / 12;
				using (var b = new SolidBrush(Color.FromArgb(alpha, SystemColors.Highlight)))
					g.FillEllipse(b, (float)(cx + Math.Cos(a) * d / 2.6 - 2.5), (float)(cy + Math.Sin(a) * d / 2.6 - 2.5), 5, 5);
			}
			int x = ImageHorzOffset + d + AnimationToTextDistance;
			var cf = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font.FontFamily, 12f);
			var df = AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font;
			var r = new RectangleF(x, 0, Math.Max(10, Width - x - Padding.Right), Height);
			var ch = ShowCaption ? g.MeasureString(caption ?? "", cf, (int)r.Width).Height : 0;
			var dh = ShowDescription ? g.MeasureString(description ?? "", df, (int)r.Width).Height : 0;
			float y = (Height - ch - dh - CaptionToDescriptionDistance) / 2;
			using (var b = new SolidBrush(ForeColor))
			{
				if (ShowCaption) g.DrawString(caption, cf, b, new RectangleF(x, y, r.Width, ch));
				if (ShowDescription) g.DrawString(description, df, b, new RectangleF(x, y + ch + CaptionToDescriptionDistance, r.Width, dh));
			}
		}
	}
}

namespace DevExpress.XtraSplashScreen
{
	public enum SplashFormStartPosition { Default, Manual }
	public enum ParentFormState { Locked, Unlocked }

	/// <summary>Shows a wait form or splash screen of a given type; Default is the one showing now.</summary>
	public class SplashScreenManager : System.ComponentModel.Component
	{
		readonly Form parent;
		readonly Type formType;
		Form form;
		public SplashScreenManager() { }
		public SplashScreenManager(Type formType) { this.formType = formType; }
		/// <summary>
		/// useFadeIn and useFadeOut are ignored here, so the form appears and closes at once,
		/// whereas DevExpress fades it in and out when they are true.
		/// </summary>
		public SplashScreenManager(Form parent, Type formType, bool useFadeIn, bool useFadeOut) { this.parent = parent; this.formType = formType; }

		public static SplashScreenManager Default { get; private set; }
		/// <summary>
		/// ClosingDelay is stored but never read, so CloseWaitForm closes the form at once rather
		/// than after the delay DevExpress waits.
		/// </summary>
		public int ClosingDelay { get; set; }
		public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;
		public Form SplashForm => form;
		public Type ActiveSplashFormTypeInfo => formType;

		public void ShowWaitForm()
		{
			if (IsSplashFormVisible || formType == null) return;
			form = (Form)Activator.CreateInstance(formType);
			form.StartPosition = parent != null && parent.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
			if (parent != null && parent.Visible) { form.StartPosition = FormStartPosition.Manual; form.Location = new Point(parent.Left + (parent.Width - form.Width) / 2, parent.Top + (parent.Height - form.Height) / 2); }
			form.TopMost = true;
			form.ShowInTaskbar = false;
			form.Show();
			form.Refresh();
			Default = this;
		}

		public void CloseWaitForm()
		{
			var f = form;
			form = null;
			if (Default == this) Default = null;
			if (f == null || f.IsDisposed) return;
			Run(f, () => { f.Close(); f.Dispose(); });
		}

		static void Run(Form f, Action a)
		{
			if (f.IsDisposed) return;
			if (f.InvokeRequired) f.BeginInvoke(a); else a();
		}

		public void SetWaitFormCaption(string caption) { var f = form; if (f is DevExpress.XtraWaitForm.WaitForm w) Run(w, () => { w.SetCaption(caption); w.Refresh(); }); }
		public void SetWaitFormDescription(string description) { var f = form; if (f is DevExpress.XtraWaitForm.WaitForm w) Run(w, () => { w.SetDescription(description); w.Refresh(); }); }
		public void SendCommand(Enum cmd, object arg) { var f = form; if (f is DevExpress.XtraSplashForm.SplashFormBase s) Run(s, () => s.ProcessCommand(cmd, arg)); }

		public static void ShowForm(Type type) => ShowForm(null, type, true, true, false);
		public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut) => ShowForm(null, type, useFadeIn, useFadeOut, false);
		public static void ShowForm(Form parent, Type type, bool useFadeIn, bool useFadeOut) => ShowForm(parent, type, useFadeIn, useFadeOut, false);
		public static void ShowForm(Form parent, Type type, bool useFadeIn, bool useFadeOut, bool throwIfAlreadyOpened)
		{
			if (Default != null && Default.IsSplashFormVisible)
			{
				if (throwIfAlreadyOpened) throw new InvalidOperationException("Splash form has already been displayed");
				return;
			}
			new SplashScreenManager(parent, type, useFadeIn, useFadeOut).ShowWaitForm();
		}
		/// <summary>
		/// The ParentFormState argument is dropped, so the parent form stays usable. DevExpress
		/// disables the parent while the form shows when the state is Locked.
		/// </summary>
		public static void ShowForm(Form parent, Type type, bool useFadeIn, bool useFadeOut, bool throwIfAlreadyOpened, ParentFormState state) => ShowForm(parent, type, useFadeIn, useFadeOut, throwIfAlreadyOpened);
		public static void CloseForm() => Default?.CloseWaitForm();
		public static void CloseForm(bool fadeOut) => Default?.CloseWaitForm();
		/// <summary>
		/// fadeOut, closingDelay and parent are ignored, and the form held by Default closes at
		/// once.
		/// </summary>
		public static void CloseForm(bool fadeOut, int closingDelay, Form parent) => Default?.CloseWaitForm();
		public static void CloseDefaultSplashScreen() => Default?.CloseWaitForm();
		public static void ShowDefaultWaitForm() => ShowForm(typeof(DefaultWaitForm));
		public static void ShowDefaultWaitForm(string caption, string description) { ShowDefaultWaitForm(); Default?.SetWaitFormCaption(caption); Default?.SetWaitFormDescription(description); }
		protected override void Dispose(bool disposing) { if (disposing) CloseWaitForm(); base.Dispose(disposing); }

	}

	/// <summary>The stock wait form: a progress panel.</summary>
	public class DefaultWaitForm : DevExpress.XtraWaitForm.WaitForm
	{
		readonly DevExpress.XtraWaitForm.ProgressPanel panel = new DevExpress.XtraWaitForm.ProgressPanel { Dock = DockStyle.Fill };
		public DefaultWaitForm() { Size = new Size(260, 66); Controls.Add(panel); }
		public override void SetCaption(string caption) { panel.Caption = caption; }
		public override void SetDescription(string description) { panel.Description = description; }
	}
}
