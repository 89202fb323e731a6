// Stand-in for DevExpress WinForms (not served): wizard control with pages, header and Back/Next/Finish/Cancel buttons, written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
	public enum Direction { Forward, Backward }
	public enum WizardStyle { Wizard97, WizardAero }

	public class BaseWizardPage : Panel
	{
		bool allowNext = true, allowBack = true, allowCancel = true, allowFinish = true;
		internal WizardControl Owner;
		public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; BackColor = SystemColors.Window; }
		public bool AllowNext { get => allowNext; set { allowNext = value; Owner?.UpdateButtons(); } }
		public bool AllowBack { get => allowBack; set { allowBack = value; Owner?.UpdateButtons(); } }
		public bool AllowCancel { get => allowCancel; set { allowCancel = value; Owner?.UpdateButtons(); } }
		public bool AllowFinish { get => allowFinish; set { allowFinish = value; Owner?.UpdateButtons(); } }
		public event WizardPageValidatingEventHandler PageValidating;
		public event EventHandler PageInit, PageCommit, PageRollback;
		internal bool Validate(Direction d)
		{
			var e = new WizardPageValidatingEventArgs(d);
			PageValidating?.Invoke(this, e);
			if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(FindForm(), e.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return e.Valid;
		}
		internal void RaiseInit() { PageInit?.Invoke(this, EventArgs.Empty); }
		internal void RaiseCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
		internal void RaiseRollback() { PageRollback?.Invoke(this, EventArgs.Empty); }
	}

	public class WizardPage : BaseWizardPage
	{
		public string DescriptionText { get; set; } = "";
	}

	public class WelcomeWizardPage : BaseWizardPage
	{
		readonly Label intro = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		readonly Label title = new Label { Dock = DockStyle.Top, Height = 44, Padding = new Padding(12, 12, 12, 0), Font = new Font(Control.DefaultFont.FontFamily, 13f, FontStyle.Bold) };
		public WelcomeWizardPage() { Controls.Add(intro); Controls.Add(title); AllowBack = false; }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); title.Text = Text; }
		public string IntroductionText { get => intro.Text; set => intro.Text = value; }
		/// <summary>
		/// ProceedText is kept but never shown in this stub, while DevExpress draws it near the
		/// bottom of the welcome page.
		/// </summary>
		public string ProceedText { get; set; } = "";
	}

	public class CompletionWizardPage : BaseWizardPage
	{
		readonly Label finish = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		readonly Label title = new Label { Dock = DockStyle.Top, Height = 44, Padding = new Padding(12, 12, 12, 0), Font = new Font(Control.DefaultFont.FontFamily, 13f, FontStyle.Bold) };
		public CompletionWizardPage() { Controls.Add(finish); Controls.Add(title); }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); title.Text = Text; }
		public string FinishText { get => finish.Text; set => finish.Text = value; }
		/// <summary>
		/// ProceedText is kept but never shown here, while DevExpress draws it near the bottom of
		/// the completion page.
		/// </summary>
		public string ProceedText { get; set; } = "";
	}

	public class WizardPageCollection : CollectionBase
	{
		readonly WizardControl owner;
		internal WizardPageCollection(WizardControl o) { owner = o; }
		public BaseWizardPage this[int index] => (BaseWizardPage)List[index];
		public int Add(BaseWizardPage page) { int i = List.Add(page); owner.Attach(page); return i; }
		public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
		public void Insert(int index, BaseWizardPage page) { List.Insert(index, page); owner.Attach(page); }
		public void Remove(BaseWizardPage page) { List.Remove(page); }
		public int IndexOf(BaseWizardPage page) => List.IndexOf(page);
		public bool Contains(BaseWizardPage page) => List.Contains(page);
	}

	/// <summary>A command button of the wizard as the CustomizeCommandButtons handlers see it.</summary>
	public class WizardButton
	{
		internal readonly Button Button;
		internal WizardButton(Button b) { Button = b; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get => Button.Enabled; set => Button.Enabled = value; }
		public string Text { get => Button.Text; set => Button.Text = value; }
		public Image Image { get => Button.Image; set => Button.Image = value; }
	}

	public class CustomizeCommandButtonsEventArgs : EventArgs
	{
		internal CustomizeCommandButtonsEventArgs(BaseWizardPage page, WizardButton prev, WizardButton next, WizardButton finish, WizardButton cancel, WizardButton help)
		{ Page = page; PrevButton = prev; NextButton = next; FinishButton = finish; CancelButton = cancel; HelpButton = help; }
		public BaseWizardPage Page { get; }
		public WizardButton PrevButton { get; }
		public WizardButton NextButton { get; }
		public WizardButton FinishButton { get; }
		public WizardButton CancelButton { get; }
		public WizardButton HelpButton { get; }
	}
	public delegate void WizardCustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

	public class WizardPageChangingEventArgs : EventArgs
	{
		public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
		public BaseWizardPage PrevPage { get; }
		public BaseWizardPage Page { get; set; }
		public Direction Direction { get; }
		public bool Cancel { get; set; }
	}
	public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

	public class WizardPageChangedEventArgs : EventArgs
	{
		public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
		public BaseWizardPage PrevPage { get; }
		public BaseWizardPage Page { get; }
		public Direction Direction { get; }
	}
	public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

	public class WizardCommandButtonClickEventArgs : EventArgs
	{
		public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
		public BaseWizardPage Page { get; }
		public bool Handled { get; set; }
	}
	public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

	public class WizardPageValidatingEventArgs : EventArgs
	{
		public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; }
		public Direction Direction { get; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}
	public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

	/// <summary>Shows one page at a time under a header (page title and description), with a button bar below.</summary>
	public class WizardControl : Control, ISupportInitialize
	{
		readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 58, BackColor = SystemColors.Window };
		readonly Label title = new Label { Location = new Point(14, 8), AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
		readonly Label description = new Label { Location = new Point(26, 28), AutoSize = true };
		readonly PictureBox headerImage = new PictureBox { Dock = DockStyle.Right, Width = 58, SizeMode = PictureBoxSizeMode.CenterImage };
		readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 42, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6, 8, 6, 6) };
		readonly Button back = new Button { Text = "< Назад", Width = 85 }, next = new Button { Text = "Далее >", Width = 85 }, finish = new Button { Text = "Готово", Width = 85 }, cancel = new Button { Text = "Отмена", Width = 85 }, help = new Button { Text = "Справка", Width = 85, Visible = false };
		readonly WizardButton wBack, wNext, wFinish, wCancel, wHelp;
		BaseWizardPage selected;
		int initLock;

		public WizardControl()
		{
			Pages = new WizardPageCollection(this);
			Dock = DockStyle.Fill;
			header.Controls.Add(headerImage); header.Controls.Add(title); header.Controls.Add(description);
			bar.Controls.AddRange(new Control[] { cancel, finish, next, back, help });
			Controls.Add(bar); Controls.Add(header);
			wBack = new WizardButton(back); wNext = new WizardButton(next); wFinish = new WizardButton(finish); wCancel = new WizardButton(cancel); wHelp = new WizardButton(help);
			back.Click += (s, e) => Prev();
			next.Click += (s, e) => Next();
			finish.Click += (s, e) => Finish();
			cancel.Click += (s, e) => CancelWizard();
		}

		public WizardPageCollection Pages { get; }
		public string CancelText { get => cancel.Text; set => cancel.Text = value; }
		public string NextText { get => next.Text; set => next.Text = value; }
		public string PreviousText { get => back.Text; set => back.Text = value; }
		public string FinishText { get => finish.Text; set => finish.Text = value; }
		public string HelpText { get => help.Text; set => help.Text = value; }
		/// <summary>
		/// Image, AllowHtmlText, WizardStyle and Appearance are only stored and nothing here reads
		/// them. In DevExpress they set the image on the welcome and completion pages, HTML
		/// formatting of texts, the Wizard97 or Aero layout, and the control's look.
		/// </summary>
		public Image Image { get; set; }
		public Image HeaderImage { get => headerImage.Image; set => headerImage.Image = value; }
		public bool AllowHtmlText { get; set; }
		public WizardStyle WizardStyle { get; set; }
		public bool UseCancelButton { get; set; } = true;
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public event WizardCustomizeCommandButtonsEventHandler CustomizeCommandButtons;
		public event WizardPageChangingEventHandler SelectedPageChanging;
		public event WizardPageChangedEventHandler SelectedPageChanged;
		public event CancelEventHandler FinishClick, CancelClick;
		/// <summary>
		/// HelpClick is never raised in this stub, because the help button gets no Click handler,
		/// so clicking it does nothing. DevExpress raises HelpClick when its Help button is
		/// clicked.
		/// </summary>
		public event WizardCommandButtonClickEventHandler NextClick, PrevClick, HelpClick;

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (selected == null && Pages.Count > 0) SelectedPage = Pages[0];
			foreach (BaseWizardPage p in Pages) p.Visible = p == selected;
			PerformLayout();
		}
		public void BeginInit() { initLock++; }
		public void EndInit() { if (--initLock <= 0 && selected == null && Pages.Count > 0) SelectedPage = Pages[0]; }

		internal void Attach(BaseWizardPage page)
		{
			page.Owner = this;
			if (page.Parent != this) Controls.Add(page);
			page.Visible = page == selected;
			page.BringToFront();
			if (initLock == 0 && selected == null) SelectedPage = page;
		}

		public BaseWizardPage SelectedPage
		{
			get => selected;
			set
			{
				if (value == null || value == selected) return;
				int from = selected == null ? -1 : Pages.IndexOf(selected), to = Pages.IndexOf(value);
				var dir = to >= from ? Direction.Forward : Direction.Backward;
				var ch = new WizardPageChangingEventArgs(selected, value, dir);
				if (selected != null) SelectedPageChanging?.Invoke(this, ch);
				if (ch.Cancel || ch.Page == null) return;
				var prev = selected;
				if (prev != null) prev.Visible = false;
				selected = ch.Page;
				if (selected.Parent != this) Controls.Add(selected);
				selected.Visible = true;
				selected.BringToFront();
				selected.RaiseInit();
				UpdateButtons();
				SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selected, dir));
			}
		}

		public int SelectedPageIndex { get => selected == null ? -1 : Pages.IndexOf(selected); set => SelectedPage = Pages[value]; }

		/// <summary>Sets the page Next goes to from the current one.</summary>
		public void SetNextPage() { Next(); }
		public void SetPreviousPage() { Prev(); }

		internal void UpdateButtons()
		{
			if (selected == null) return;
			bool welcome = selected is WelcomeWizardPage, completion = selected is CompletionWizardPage;
			header.Visible = !(welcome || completion);
			title.Text = selected.Text;
			description.Text = (selected as WizardPage)?.DescriptionText ?? "";
			int i = Pages.IndexOf(selected);
			wBack.Visible = true; wNext.Visible = !completion && i < Pages.Count - 1; wFinish.Visible = completion || i == Pages.Count - 1; wCancel.Visible = UseCancelButton; wHelp.Visible = false;
			back.Enabled = selected.AllowBack && i > 0; next.Enabled = selected.AllowNext; finish.Enabled = selected.AllowFinish; cancel.Enabled = selected.AllowCancel;
			CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(selected, wBack, wNext, wFinish, wCancel, wHelp));
			back.Visible = wBack.Visible; next.Visible = wNext.Visible; finish.Visible = wFinish.Visible; cancel.Visible = wCancel.Visible; help.Visible = wHelp.Visible;
			(finish.Visible ? finish : next).NotifyDefault(true);
		}

		void Next()
		{
			if (selected == null || !selected.AllowNext) return;
			var e = new WizardCommandButtonClickEventArgs(selected);
			NextClick?.Invoke(this, e);
			if (e.Handled || !selected.Validate(Direction.Forward)) return;
			selected.RaiseCommit();
			int i = Pages.IndexOf(selected);
			if (i + 1 < Pages.Count) SelectedPage = Pages[i + 1];
		}

		void Prev()
		{
			if (selected == null) return;
			var e = new WizardCommandButtonClickEventArgs(selected);
			PrevClick?.Invoke(this, e);
			if (e.Handled) return;
			selected.RaiseRollback();
			int i = Pages.IndexOf(selected);
			if (i > 0) SelectedPage = Pages[i - 1];
		}

		void Finish()
		{
			if (selected != null && !selected.Validate(Direction.Forward)) return;
			var e = new CancelEventArgs();
			FinishClick?.Invoke(this, e);
			if (e.Cancel) return;
			var f = FindForm();
			if (f != null) { if (f.Modal) f.DialogResult = DialogResult.OK; else f.Close(); }
		}

		void CancelWizard()
		{
			var e = new CancelEventArgs();
			CancelClick?.Invoke(this, e);
			if (e.Cancel) return;
			var f = FindForm();
			if (f != null) { if (f.Modal) f.DialogResult = DialogResult.Cancel; else f.Close(); }
		}
	}
}
